using TalleVio.Interfacce;
using Android.OS;
using Android.Webkit;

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
