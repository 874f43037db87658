/*
 * Exercises the local file service on the host device's storage. It covers paths that depend on
 * the installed package name, moving folders, detecting a file held open, text encodings,
 * exporting a file to a viewer and the system document picker. Each test starts a fresh device and
 * a scratch folder "t" under the external root. Dispose points the host back at the test binaries'
 * folder, undoing any Package call. Package has to run inside Start's configure step, which comes
 * before the launch, so the app starts under the rewritten manifest.
 */
using System;
using System.IO;
using System.Text;
using Android.App;
using Android.Content;
using Android.Host;
using TalleVio.Interfacce;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;

namespace TalleVio.Tests
{
    // LocalFiles as the shared code reaches it, through DependencyService, on the host's storage.
    public class FilesTests : IDisposable
    {
        readonly ILocalFiles files;
        readonly string dir;
        public FilesTests()
        {
            HostFixture.Start();
            files = DependencyService.Get<ILocalFiles>();
            // The scratch folder is created after Start, since Start resets the device first.
            dir = Path.Combine(AndroidHost.ExternalRoot, "t");
            Directory.CreateDirectory(dir);
        }
        public void Dispose() => AndroidHost.AppDir = AppContext.BaseDirectory;

        // Installs the app under another package name: a copy of its manifest with that package, beside its resources.
        internal static void Package(string name)
        {
            // Builds an app folder "apk" with a Properties subfolder in device storage;
            // Parent.FullName is the "apk" folder itself.
            var d = Directory.CreateDirectory(Path.Combine(AndroidHost.StorageRoot, "apk", "Properties")).Parent.FullName;
            // The replacement swaps only the exact package attribute text; if that text were
            // absent, the copy would keep the original package.
            File.WriteAllText(Path.Combine(d, "Properties", "AndroidManifest.xml"),
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Replace("package=\"com.lc.zippyinfinity\"", $"package=\"{name}\""));
            // Resources are linked rather than copied, so the host file system must allow symbolic
            // links, and the link path must not already exist.
            Directory.CreateSymbolicLink(Path.Combine(d, "Resources"), Path.Combine(AppContext.BaseDirectory, "Resources"));
            AndroidHost.AppDir = d;
        }

        /// <summary>
        /// The package name selects the edition folder: the plain name gives "Full", the name
        /// ending in Light gives "Light", matching the two names passed to the path methods.
        /// ApplicationPath lies under Android/data/&lt;package&gt;/files and ApplicationPathInRoot
        /// directly under the external root. The licence path is the package's data/data folder,
        /// which must exist after the call.
        /// </summary>
        [Theory]
        [InlineData("com.lc.zippyinfinity", "Full")]
        [InlineData("com.lc.zippyinfinityLight", "Light")]
        public void AppPaths_ByEdition(string package, string appDir)
        {
            HostFixture.Start(() => Package(package));
            Assert.Equal(Path.Combine(AndroidHost.ExternalRoot, "Android", "data", package, "files", appDir), files.ApplicationPath("Light", "Full"));
            Assert.Equal(Path.Combine(AndroidHost.ExternalRoot, appDir), files.ApplicationPathInRoot("Light", "Full"));
            var lic = files.PathFileLicenze("Light", "Full");
            Assert.Equal(Path.Combine(AndroidHost.StorageRoot, "data", "data", package), lic);
            Assert.True(Directory.Exists(lic));
        }

        // Directory.Move refuses an existing target: the copy fallback merges into it; when a file clashes it fails and both folders stay.
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(true, true)]
        public void DirectoryMove_AndItsFallback(bool targetExists, bool clash)
        {
            // The source holds a top-level file and a file in a subfolder, so the move has to
            // carry the whole tree.
            string from = Path.Combine(dir, "a"), to = Path.Combine(dir, "b");
            Directory.CreateDirectory(Path.Combine(from, "sub"));
            File.WriteAllText(Path.Combine(from, "f.txt"), "1");
            File.WriteAllText(Path.Combine(from, "sub", "g.txt"), "2");
            if (targetExists) Directory.CreateDirectory(to);
            if (clash) File.WriteAllText(Path.Combine(to, "f.txt"), "old");

            if (clash)
            {
                // Assert.Throws needs exactly the Exception type, not a subclass. After the
                // failure the target's clashing file keeps its old text and the source tree is
                // still in place.
                Assert.Throws<Exception>(() => files.DirectoryMove(from, to));
                Assert.Equal("old", File.ReadAllText(Path.Combine(to, "f.txt")));
                Assert.True(files.FileExist(Path.Combine(from, "sub", "g.txt")));
                return;
            }
            files.DirectoryMove(from, to);
            Assert.False(files.DirectoryExist(from));
            Assert.Equal("2", File.ReadAllText(Path.Combine(to, "sub", "g.txt")));
            Assert.Equal("1", File.ReadAllText(Path.Combine(to, "f.txt")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LockedFileInFolder(bool locked)
        {
            var f = Path.Combine(dir, "db.dat");
            File.WriteAllText(f, "x");
            // A null resource in using is allowed, so the unlocked case simply has no stream.
            // FileShare.None holds the file exclusively until the assertion has run.
            using (var fs = locked ? new FileStream(f, FileMode.Open, FileAccess.ReadWrite, FileShare.None) : null)
                Assert.Equal(locked, files.ExistFileLockInFolder(dir));
        }

        // Without an encoding the files are read as ISO-8859-1, the device's export format, unless a BOM says otherwise.
        [Theory]
        [InlineData("iso-8859-1", true)]
        [InlineData("utf-8 without BOM", false)]
        public void ReadWrite_Encodings(string written, bool readBackByDefault)
        {
            var f = Path.Combine(dir, "r.txt");
            // The row text "utf-8 without BOM" is not an encoding name, so that case builds
            // UTF8Encoding(false) explicitly.
            var enc = written == "utf-8 without BOM" ? new UTF8Encoding(false) : Encoding.GetEncoding(written);
            files.FileWriteAllText(f, "però\r\ncittà", enc);
            // Under the default reading, the UTF-8 file's accented letters, two bytes each, do not
            // come back as the same text, so both default reads differ from what was written.
            Assert.Equal(readBackByDefault, files.FileReadAllText(f) == "però\r\ncittà");
            Assert.Equal(readBackByDefault, files.FileReadAllLine(f)[1] == "città");
            // Read with the encoding it was written in, each file splits on CRLF into the same two
            // lines.
            Assert.Equal(new[] { "però", "città" }, files.FileReadAllLine(f, enc));
        }

        // From SDK 24 the viewer gets the FileProvider content URI (a file:// URI may not leave the app), before it the file:// URI.
        [Theory]
        [InlineData(33, "content")]
        [InlineData(23, "file")]
        public void SaveAndOpen_WritesExportAndOffersAViewer(int sdk, string scheme)
        {
            // SdkInt is set on the device before the call, and it decides the URI scheme.
            AndroidHost.SdkInt = sdk;
            files.SaveAndOpen("r.pdf", "application/pdf", new MemoryStream(new byte[] { 1, 2, 3 })).Wait();
            // The export goes to a fixed folder under the external root and keeps the given file
            // name.
            var f = Path.Combine(AndroidHost.ExternalRoot, "export-zippy-infinity", "r.pdf");
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(f));
            // The last started intent is a chooser wrapping the view intent. ContentPath maps
            // either URI kind back to a file path, so both rows check the same exported file.
            var chooser = AndroidHost.StartedIntents[^1];
            Assert.Equal(Intent.ActionChooser, chooser.Action);
            var view = (Intent)chooser.GetParcelableExtra(Intent.ExtraIntent);
            Assert.Equal((Intent.ActionView, "application/pdf", scheme, f), (view.Action, view.Type, view.Data.Scheme, AndroidHost.ContentPath(view.Data)));
        }

        // The system picker answers through MainActivity.OnActivityResult: a document, or a cancel (still ResultOk, with a message).
        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        [InlineData(false, false)]
        public void SaveToFolder_AndBackupPick(bool save, bool picked)
        {
            var doc = Path.Combine(dir, "backup.zip");
            if (!save) File.WriteAllText(doc, "zip");
            var t = save ? files.SelectFolderAndSaveFile("backup.zip", new MemoryStream(Encoding.ASCII.GetBytes("zip"))) : files.SelectFileBackup();
            // The picker request stays pending, and the task must not complete until a result is
            // delivered.
            var asked = AndroidHost.PendingResults[^1].Intent;
            Assert.Equal(save ? Intent.ActionCreateDocument : Intent.ActionOpenDocument, asked.Action);
            Assert.False(t.IsCompleted);

            // A cancel delivers Result.Canceled with no data. The task still reports ResultOk,
            // with no value and a cancel message worded for save or for open.
            AndroidHost.DeliverResult(picked ? Result.Ok : Result.Canceled, picked ? new Intent().SetData(AndroidHost.DocumentUri(doc)) : null);
            var r = HostFixture.Wait(t);
            Assert.True(r.ResultOk);
            Assert.Equal(picked ? "backup.zip" : null, r.ReturnValue);
            Assert.Equal(picked ? null : save ? "Operazione di salvataggio files di backup annullata" : "Operazione di selezione file di backup annullata", r.Message);
            // On save the picked document receives the stream's bytes; on open ReturnStream reads
            // the picked file's content.
            if (picked) Assert.Equal("zip", save ? File.ReadAllText(doc) : new StreamReader(r.ReturnStream).ReadToEnd());
            // ReturnStream is null after a cancel, hence the null-conditional dispose.
            r.ReturnStream?.Dispose();
        }
    }
}
