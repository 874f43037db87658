/*
 * Starts the Android host with a configure step that fakes device facts (SDK level, identifiers,
 * package, screen size, accounts, paired Bluetooth devices), then reads them back through the
 * app's device services. Dev couples the two steps, so the faked state is in place before the
 * service is resolved. Some tests check effects on the host rather than return values: started
 * intents, a killed process, open Bluetooth sockets.
 */
using System;
using System.Reflection;
using Android.Accounts;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using TalleVio.Droid;
using TalleVio.Interfacce;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;

namespace TalleVio.Tests
{
    // The reflection helper and SystemDevice as DependencyService returns them, on a configured device.
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// configure runs through HostFixture.Start before DependencyService resolves the service.
        /// </summary>
        ISystemDevice Dev(Action configure = null) { HostFixture.Start(configure); return DependencyService.Get<ISystemDevice>(); }
        /// <summary>
        /// xUnit disposes the class after each test, so AppDir returns to the output folder
        /// whatever a configure step set.
        /// </summary>
        public void Dispose() => AndroidHost.AppDir = AppContext.BaseDirectory;

        [Fact]
        public void Reflection_FindsMembersByName()
        {
            HostFixture.Start();
            var r = DependencyService.Get<IReflectionHelper>();
            // '12,5' parses to 12.5 because the it-IT culture reads ',' as the decimal mark.
            Assert.Equal(12.5m, r.GetMethodInfo(typeof(ZI.GL.DataConversion), "ToDecimal").Invoke(null, new object[] { "12,5" }));
            Assert.Equal("ok", r.GetPropertyInfo(typeof(RETURN_CODE), "Message").GetValue(new RETURN_CODE { Message = "ok" }));
            Assert.Null(r.GetMethodInfo(typeof(RETURN_CODE), "Nessuno"));
            // Lookups use the exact name: 'Nessuno' doesn't exist and lowercase 'message' misses
            // Message, both giving null. 'Trim', overloaded on string, throws
            // AmbiguousMatchException instead.
            Assert.Null(r.GetPropertyInfo(typeof(RETURN_CODE), "message"));
            Assert.Throws<AmbiguousMatchException>(() => r.GetMethodInfo(typeof(string), "Trim"));
        }

        [Theory]
        [InlineData("com.lc.zippyinfinity", false)]
        [InlineData("com.lc.zippyinfinityLight", true)]
        public void Device_EditionVersionAndId(string package, bool light)
        {
            // The Light package marks the light edition; the version reads 1.0, and the unique ID
            // is 'ID' followed by ANDROID_ID.
            var dev = Dev(() => { FilesTests.Package(package); AndroidHost.AndroidId = "a1b2c3"; });
            Assert.Equal((light, "1.0", "IDa1b2c3"), (dev.GetIsVersionLight(), dev.GetVersioneApp(), dev.GetUniqueID()));
        }

        // Old rule: IMEI, MEID, SN+serial, ID+ANDROID_ID; from API 29 identifiers need a privileged permission, so ANDROID_ID.
        [Theory]
        [InlineData(28, "356938035643809", "A0000045A3C2D1", "R58M", "356938035643809")]
        [InlineData(28, " ", "A0000045A3C2D1", "R58M", "A0000045A3C2D1")]
        [InlineData(28, "0", null, "R58M", "SNR58M")]
        [InlineData(28, null, null, null, "IDa1b2c3")]
        [InlineData(33, "356938035643809", null, "R58M", "IDa1b2c3")]
        public void UniqueIdOld_Fallbacks(int sdk, string imei, string meid, string serial, string expected)
        {
            var dev = Dev(() => { AndroidHost.SdkInt = sdk; AndroidHost.Imei = imei; AndroidHost.Meid = meid; AndroidHost.Serial = serial; AndroidHost.AndroidId = "a1b2c3"; });
            // A blank IMEI falls through to MEID. An IMEI of '0' with no MEID counts as missing
            // and falls to 'SN' plus the serial. With nothing set the result is 'ID' plus
            // ANDROID_ID, and at SDK 33 even a valid IMEI is passed over.
            Assert.Equal(expected, dev.GetUniqueIDAndroidOld());
        }

        [Theory]
        [InlineData(ScreenLayout.SizeNormal, "SMARTPHONE")]
        [InlineData(ScreenLayout.SizeLarge, "TABLET_7")]
        [InlineData(ScreenLayout.SizeXlarge, "TABLET_10")]
        public void PhoneOrTabletClass(ScreenLayout size, string expected)
        {
            HostFixture.Start(() => AndroidHost.ScreenSize = size);
            // TipoDispositivo is a static property read by reflection from the app assembly:
            // normal screens give SMARTPHONE, large TABLET_7, extra large TABLET_10.
            Assert.Equal(expected, typeof(MainActivity).Assembly.GetType("TalleVio.Droid.AL.SystemDevice").GetProperty("TipoDispositivo").GetValue(null).ToString());
        }

        [Theory]
        [InlineData(true, "mario@gmail.com")]
        [InlineData(false, "")]
        public void GoogleAccount(bool google, string expected)
        {
            var dev = Dev(() =>
            {
                AndroidHost.Accounts.Add(new Account("mario@azienda.it", "com.microsoft.exchange"));
                if (google) { AndroidHost.Accounts.Add(new Account("mario@gmail.com", "com.google")); AndroidHost.Accounts.Add(new Account("altro@gmail.com", "com.google")); }
            });
            // Only com.google accounts count, and the first one added wins; the Exchange account
            // alone gives ''.
            Assert.Equal(expected, dev.GetAccountEmailDevice());
        }

        [Theory]
        [InlineData(22, true)]
        [InlineData(23, false)]
        public void StoreUpdate_OpensStorePageThenEndsTheApp(int sdk, bool notOffered)
        {
            var dev = Dev(() => AndroidHost.SdkInt = sdk);
            // NotUpdateFromStore is true at SDK 22 and false at 23. Either way
            // DownloadUpdateFromStore opens the app's market page, then kills the process within 3
            // seconds of main loop, leaving no activity.
            Assert.Equal(notOffered, dev.NotUpdateFromStore());
            dev.DownloadUpdateFromStore();
            var i = AndroidHost.StartedIntents[^1];
            Assert.Equal((Intent.ActionView, "market://details?id=com.lc.zippyinfinity"), (i.Action, i.Data.ToString()));
            Assert.True(AndroidHost.RunMainLoop(() => AndroidHost.ProcessKilled, 3000));
            Assert.Empty(AndroidHost.Activities);
        }

        [Fact]
        public void CloseApp_EndsTheProcess()
        {
            HostFixture.Start();
            DependencyService.Get<INativeHelper>().CloseApp();
            // CloseApp ends the process and its activities without any main loop being run.
            Assert.True(AndroidHost.ProcessKilled);
            Assert.Empty(AndroidHost.Activities);
        }

        // Channel 1 first, then the service record (serial port on channel 2); the socket is closed once connected.
        [Theory]
        [InlineData(true, 1)]
        [InlineData(true, 2)]
        [InlineData(false, 1)]
        public void ConnectBluetooth_PairedDeviceOnly(bool paired, int channel)
        {
            var dev = Dev(() => { if (paired) AndroidHost.PairedDevices.Add("00:11:22:AA:BB:CC"); AndroidHost.SerialPortChannel = channel; });
            // An unpaired address gives false and no connection. A paired one connects whichever
            // channel serves the serial port, and no socket stays open either way.
            Assert.Equal(paired, dev.ConnectBluetooth("00:11:22:AA:BB:CC"));
            Assert.Equal(paired, AndroidHost.BluetoothConnections.Contains("00:11:22:AA:BB:CC"));
            Assert.Equal(0, AndroidHost.OpenBluetoothSockets);
        }
    }
}
