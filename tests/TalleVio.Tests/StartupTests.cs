/*
 * These tests drive SplashScreen through a simulated Android host and check its permission gate.
 * Each test sets which permissions are already granted and how the next prompt is answered,
 * launches the splash and runs the main loop. It then inspects what the host recorded: permission
 * requests, the last dialog, the started and live activities, and the Forms application. Because
 * that host state is static, tests that set it up themselves call AndroidHost.Reset first.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.Views;
using TalleVio.Droid;
using Xunit;
using P = Android.Manifest.Permission;

namespace TalleVio.Tests
{
    // The permission gate of SplashScreen, then MainActivity loads the Forms app.
    public class StartupTests
    {
        [Theory]
        [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation0, ScreenOrientation.Portrait)]
        [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation180, ScreenOrientation.ReversePortrait)]
        [InlineData(Orientation.Landscape, SurfaceOrientation.Rotation90, ScreenOrientation.Landscape)]
        [InlineData(Orientation.Landscape, SurfaceOrientation.Rotation270, ScreenOrientation.ReverseLandscape)]
        public void AllGranted_GoesStraightToMainActivity_WithOrientationLocked(Orientation o, SurfaceOrientation r, ScreenOrientation locked)
        {
            // The callback sets orientation and rotation before launch. The locked value follows
            // the current rotation, so a portrait device turned 180 degrees locks to
            // ReversePortrait.
            var main = HostFixture.Start(() => { AndroidHost.Orientation = o; AndroidHost.Rotation = r; });

            // With nothing left to ask, no prompt is recorded at all.
            Assert.Empty(AndroidHost.PermissionRequests);
            // The splash finishes itself once it has handed off to MainActivity.
            Assert.True(AndroidHost.Started.OfType<SplashScreen>().Single().IsFinishing);
            Assert.Equal(locked, main.RequestedOrientation);
            Assert.IsType<App>(Xamarin.Forms.Application.Current);
            Assert.NotNull(Xamarin.Forms.Application.Current.MainPage);
        }

        [Fact]
        public void OneDenied_AsksAgainAfterOk_ThenStarts()
        {
            AndroidHost.Reset();
            // These two are pre-granted, so the first prompt holds only the other four.
            AndroidHost.Grant(P.Camera, P.GetAccounts);
            // ReadPhoneState is denied only while one request is on record, which is the first
            // prompt. The retry after the dialog therefore succeeds.
            AndroidHost.AnswerPermissions = asked => asked.Select(p => p == P.ReadPhoneState && AndroidHost.PermissionRequests.Count == 1 ? Permission.Denied : Permission.Granted).ToArray();
            AndroidHost.Launch<SplashScreen>();

            // The denial raises a warning dialog and holds back MainActivity until it is answered.
            var d = HostFixture.Shown();
            Assert.Equal("Avviso!!!", d.Title);
            Assert.Empty(AndroidHost.Activities.OfType<MainActivity>());
            Assert.Equal(new[] { P.BluetoothScan, P.BluetoothConnect, P.AccessFineLocation, P.ReadPhoneState }, AndroidHost.PermissionRequests[0]);

            // Pressing OK asks again, but only for the permission still missing.
            d.Press(DialogButtonType.Positive);
            // The re-request and the start of MainActivity happen on the main loop, so it must run
            // before the checks.
            AndroidHost.RunMainLoop();
            Assert.Equal(new[] { P.ReadPhoneState }, AndroidHost.PermissionRequests[1]);
            Assert.Single(AndroidHost.Activities.OfType<MainActivity>());
            Assert.True(AndroidHost.Started.OfType<SplashScreen>().Single().IsFinishing);
        }

        // The camera, refused for good, is not needed to start: no dialog and no new request.
        [Fact]
        public void OptionalCameraRefused_StartsWithoutAskingAgain()
        {
            AndroidHost.Reset();
            // The camera is denied on every prompt.
            AndroidHost.AnswerPermissions = asked => asked.Select(p => p == P.Camera ? Permission.Denied : Permission.Granted).ToArray();
            AndroidHost.Launch<SplashScreen>();
            AndroidHost.RunMainLoop();

            Assert.Null(AndroidHost.LastDialog);
            Assert.Single(AndroidHost.PermissionRequests);
            Assert.Single(AndroidHost.Activities.OfType<MainActivity>());
        }

        // A keyboard change with the orientation locked at launch reaches the base handler, as Android demands.
        [Fact]
        public void ConfigurationChange_CallsTheBaseHandler()
        {
            var main = HostFixture.Start();
            // There is no assertion: the test passes as long as ChangeConfiguration does not
            // throw.
            AndroidHost.ChangeConfiguration(main, new Configuration { Orientation = AndroidHost.Orientation });
        }

        // A request that comes back without answers (dismissed) leaves a permission missing: the app closes.
        [Fact]
        public void StillMissing_Closes()
        {
            AndroidHost.Reset();
            // An empty answer array stands for a dismissed prompt.
            AndroidHost.AnswerPermissions = asked => new Permission[0];
            var splash = AndroidHost.Launch<SplashScreen>();
            AndroidHost.RunMainLoop();

            Assert.Single(AndroidHost.PermissionRequests);
            Assert.True(splash.IsFinishing);
            // Neither the splash nor MainActivity is left running.
            Assert.Empty(AndroidHost.Activities);
            // Unlike a plain denial, nothing offers a retry here.
            Assert.Null(AndroidHost.LastDialog);
        }
    }
}
