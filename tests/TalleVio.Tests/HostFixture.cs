using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Host;
using TalleVio.Droid;
using Xunit;

// The Android host stand-in is one device per process: tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalleVio.Tests
{
    // Shared setup of the tests that run the app on the Android host stand-in.
    internal static class HostFixture
    {
        public static readonly string[] AppPermissions =
        {
            Android.Manifest.Permission.BluetoothScan, Android.Manifest.Permission.BluetoothConnect, Android.Manifest.Permission.AccessFineLocation,
            Android.Manifest.Permission.ReadPhoneState, Android.Manifest.Permission.Camera, Android.Manifest.Permission.GetAccounts
        };

        // A fresh device (configure sets it up) with the app's permissions granted, started through its launcher.
        public static MainActivity Start(Action configure = null)
        {
            AndroidHost.Reset();
            AndroidHost.Grant(AppPermissions);
            configure?.Invoke();
            AndroidHost.Launch<SplashScreen>();
            AndroidHost.RunMainLoop();
            return AndroidHost.Activities.OfType<MainActivity>().Single();
        }

        // Runs the main queue until the task ends (a dialog shown by it appears meanwhile).
        // xunit waits for async void handlers a test starts (e.g. an async button Click): let them end, or the test hangs.
        public static T Wait<T>(Task<T> task, int timeoutMs = 5000)
        {
            Assert.True(AndroidHost.RunMainLoop(() => task.IsCompleted, timeoutMs), "timed out");
            return task.Result;
        }

        // The dialog on screen, once the main queue has run.
        public static AlertDialog Shown()
        {
            AndroidHost.RunMainLoop();
            var d = Assert.IsAssignableFrom<AlertDialog>(AndroidHost.LastDialog);
            Assert.True(d.IsShowing);
            return d;
        }

        public static void Press(this AlertDialog d, DialogButtonType button) => d.GetButton((int)button).PerformClick();
    }
}
