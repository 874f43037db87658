/*
 * Checks how the print and mail service hands files to other apps on the host device, by reading
 * the intents it starts, and checks the Zebra connection factory. The constructor starts a fresh
 * device and writes a two-line file under the external root for the print and mail tests. Files
 * under the external root are expected to be shared as content URIs made of the Authority prefix
 * followed by the file name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Host;
using TalleVio.Interfacce;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;

namespace TalleVio.Tests
{
    // Print and mail hand-off of StorageStampeEmail, and the Zebra link, as DependencyService returns them.
    public class PrintTests
    {
        /// <summary>
        /// Every shared file in these tests lives at the external root, so its URI is this prefix
        /// plus the bare file name.
        /// </summary>
        const string Authority = "content://com.lc.zippyinfinity.fileprovider/external/";
        readonly IStorageStampeEmail svc;
        readonly string file;
        public PrintTests()
        {
            HostFixture.Start();
            svc = DependencyService.Get<IStorageStampeEmail>();
            file = Path.Combine(AndroidHost.ExternalRoot, "stampa.pdf");
            File.WriteAllText(file, "riga 1\nriga 2");
        }

        [Theory]
        [InlineData("doc.pdf", "application/pdf")]
        [InlineData("doc.txt", "text/plain")]
        public void OpenFileWithApp_ViewerTypeByExtension(string name, string type)
        {
            // The viewer's MIME type follows the file extension. The read-permission flag lets the
            // receiving app open the content URI.
            svc.OpenFileWithApp(Path.Combine(AndroidHost.ExternalRoot, name));
            var i = AndroidHost.StartedIntents.Single();
            Assert.Equal((Intent.ActionView, Authority + name, type), (i.Action, i.Data.ToString(), i.Type));
            Assert.True(i.Flags.HasFlag(ActivityFlags.GrantReadUriPermission));
        }

        // The premium edition is preferred over the free one; without either the user is told to install it.
        [Theory]
        [InlineData("", null)]
        [InlineData("com.dynamixsoftware.printhand", "com.dynamixsoftware.printhand")]
        [InlineData("com.dynamixsoftware.printhand,com.dynamixsoftware.printhand.premium", "com.dynamixsoftware.printhand.premium")]
        public void PrintHand(string installed, string used)
        {
            // Installs the listed packages; the empty row installs none, and the call then returns
            // the install hint and starts no intent.
            foreach (var p in installed.Split(',', System.StringSplitOptions.RemoveEmptyEntries)) AndroidHost.Install(p);
            var r = svc.OpenFileWithPrintHandApp(file);
            Assert.Equal(used == null ? "Per stampa diretta con PrintHand devi installare l'app PRINT HAND." : "", r);
            // This is the package of the single started intent, or null when nothing was started.
            Assert.Equal(used, AndroidHost.StartedIntents.SingleOrDefault()?.Package);
            if (used != null) Assert.Equal((Authority + "stampa.pdf", "application/pdf"), (AndroidHost.StartedIntents[0].Data.ToString(), AndroidHost.StartedIntents[0].Type));
        }

        // The spool file gets the printer header, the text in CRLF lines and four blank lines; the bridge app is started by class.
        [Theory]
        [InlineData(true, "", 33)]
        [InlineData(true, "", 23)]
        [InlineData(false, "Errore durante la stampa diretta con DACOM --> Unable to find explicit activity", 33)]
        public void Dacom_SpoolFileAndBridgeApp(bool withActivity, string result, int sdk)
        {
            const string pkg = "com.example.android.bluetoothchat";
            AndroidHost.SdkInt = sdk;
            // The bridge app is installed with or without its activity. Without it the start fails
            // and the returned text begins with the error prefix, but the spool file is still
            // written.
            AndroidHost.Install(pkg, "1.0", withActivity ? new[] { pkg + ".BluetoothChat" } : new string[0]);
            // An empty expected prefix matches any returned text, so the success rows accept
            // whatever the call returns.
            Assert.StartsWith(result, svc.PrintFileWithDacom(file));
            // Reading as Latin1 keeps each header byte as one character, so the comparison is byte
            // for byte.
            Assert.Equal("\u00FF\u001Bj\u0004\u00FF\u000Friga 1\r\nriga 2\r\n\r\n\r\n\r\n\r\n", File.ReadAllText(Path.Combine(AndroidHost.ExternalRoot, "Download", "stampa.dat"), Encoding.Latin1));
            Assert.Equal(withActivity ? pkg + ".BluetoothChat" : null, AndroidHost.StartedIntents.SingleOrDefault()?.ClassName);
        }

        [Fact]
        public void Dacom_AppMissing()
            => Assert.Equal("Per stampa diretta con DACOM devi installare l'app della DACOM.", svc.PrintFileWithDacom(file));

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SendEmail_WithAndWithoutAttachment(bool attach)
        {
            // A single-space attachment path gives a mail with no stream extra. Both recipients
            // travel together in one string array.
            svc.SendEmail(new List<string> { "a@b.it", "c@d.it" }, "Ordine", "Testo", attach ? file : " ");
            var i = AndroidHost.StartedIntents.Single();
            Assert.Equal((Intent.ActionSend, "message/rfc822", "Ordine", "Testo"), (i.Action, i.Type, i.GetStringExtra(Intent.ExtraSubject), i.GetStringExtra(Intent.ExtraText)));
            Assert.Equal(new[] { "a@b.it", "c@d.it" }, i.GetStringArrayExtra(Intent.ExtraEmail));
            Assert.Equal(attach ? Authority + "stampa.pdf" : null, i.GetParcelableExtra(Intent.ExtraStream)?.ToString());
        }

        [Fact]
        public void Zebra_BluetoothConnectionToTheAddress()
        {
            // The address given is the one the returned Bluetooth connection reports as its MAC
            // address.
            var c = Assert.IsType<Zebra.Sdk.Comm.BluetoothConnection>(DependencyService.Get<IZebraConnectionManager>().GetBluetoothConnection("00:11:22:AA:BB:CC"));
            Assert.Equal("00:11:22:AA:BB:CC", c.MacAddress);
        }
    }
}
