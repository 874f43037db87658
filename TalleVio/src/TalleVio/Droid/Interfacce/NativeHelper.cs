/*
 * Ends the app by killing its own process at once, so lifecycle callbacks do not run first.
 */
using TalleVio.Interfacce;
using Android.OS;
using Android.Webkit;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.NativeHelper))]

namespace TalleVio.Droid.Interfacce
{
    public class NativeHelper : INativeHelper
    {
        public void CloseApp()
        {
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }
    }
}
