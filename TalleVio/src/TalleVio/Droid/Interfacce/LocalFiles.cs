/*
 * Implements the shared file-system contract on Android and registers with the Xamarin.Forms
 * dependency service so shared code can resolve it. Most members pass straight through to
 * System.IO, while a few work out app storage roots from the Android context. When a plain move
 * fails, DirectoryMove falls back to copying through DirectoryMoveRecursive and then deleting the
 * source. SaveAndOpen and the two picker methods hand work to the system UI through MainActivity.
 * The pickers turn the activity-result callback into an awaitable Task through a
 * TaskCompletionSource, and each branch sets its result once.
 */
using TalleVio.Interfacce;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using System.IO;
using Android.Content;
using Android.OS;
using Uri = Android.Net.Uri;
using Android.Webkit;
using System.ComponentModel;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.LocalFiles))]

namespace TalleVio.Droid.Interfacce
{
    public class LocalFiles : ILocalFiles
    {
        /// <summary>
        /// Returns the Android asset URL scheme pointed at the localweb folder packaged in the APK,
        /// so a WebView can load pages bundled with the app.
        /// </summary>
        public string AssetBaseWeb()
        {
            return "file:///android_asset/localweb/";
        }

        /// <summary>
        /// The IsVersionLight flag picks which of the two directory names is used. The result sits
        /// under the app-specific external files root, which Android removes together with the app.
        /// </summary>
        public string ApplicationPath(string AppDirLight, string AppDir)
        {
            string ApplicationDirectory = TalleVio.Droid.AL.SystemDevice.IsVersionLight ? AppDirLight : AppDir;
            var context = Android.App.Application.Context.ApplicationContext;
            var PathPublic = context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads).Path;
            var PathPrivate = context.GetExternalFilesDir(string.Empty).AbsolutePath;
            return Path.Combine(PathPrivate, ApplicationDirectory);
        }

        /// <summary>
        /// Unlike ApplicationPath, this resolves against the root of shared external storage, not
        /// the app-specific folder.
        /// </summary>
        public string ApplicationPathInRoot(string AppDirLight, string AppDir)
        {
            string ApplicationDirectory = TalleVio.Droid.AL.SystemDevice.IsVersionLight ? AppDirLight : AppDir;
            var context = Android.App.Application.Context.ApplicationContext;
            var PathExternal = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            return Path.Combine(PathExternal, ApplicationDirectory);
        }

        public void DirectoryMove(string pathFrom, string pathTo)
        {
            try
            {
                // Directory.Move throws in cases such as a destination that already exists or a
                // move across volumes, and those cases switch to the copy fallback below.
                Directory.Move(pathFrom, pathTo);
            }
            catch
            {
                // Only a copy that this move started is undone: a folder that was already there,
                // or a complete copy whose source could not be deleted, stays.
                bool esisteva = DirectoryExist(pathTo);
                bool copiato = false;
                try
                {
                    // File.Copy is called without overwrite, so a file of the same name already in
                    // pathTo makes the copy throw partway through.
                    DirectoryMoveRecursive(pathFrom, pathTo);
                    copiato = true;
                    // Deletes the source recursively, together with everything in it.
                    DirectoryDelete(pathFrom);
                }
                catch (Exception ex)
                {
                    try
                    {
                        if (!esisteva && !copiato && DirectoryExist(pathTo))
                        {
                            DirectoryDelete(pathTo);
                        }
                    }
                    catch { }
                    // Only the message of the fallback's exception is passed on; the exception
                    // from the first Directory.Move attempt is discarded.
                    throw new Exception(ZI.GL.DataConversion.GetMessageFromException(ex));
                }
            }
        }

        /// <summary>
        /// Despite its name, this only copies: the source tree is left unchanged. For example,
        /// pathFrom/a.txt and pathFrom/sub/b.txt become pathTo/a.txt and pathTo/sub/b.txt.
        /// Subfolders are handled by recursion after the files at each level.
        /// </summary>
        private void DirectoryMoveRecursive(string pathFrom, string pathTo)
        {
            Directory.CreateDirectory(pathTo);
            foreach (string file in Directory.GetFiles(pathFrom))
            {
                FileInfo fileInfo = new FileInfo(file);
                File.Copy(file, Path.Combine(pathTo, fileInfo.Name));
            }
            foreach (string dir in Directory.GetDirectories(pathFrom))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dir);
                Directory.CreateDirectory(Path.Combine(pathTo, directoryInfo.Name));
                DirectoryMoveRecursive(dir, Path.Combine(pathTo, directoryInfo.Name));
            }
        }

        public string PathFileLicenze(string AppDirLight, string AppDir)
        {
            // Reads DataDir, the app's private data directory, from its own ApplicationInfo. This
            // directory is not reachable by other apps.
            var applicationInfo = Android.App.Application.Context.ApplicationContext.PackageManager.GetApplicationInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0);
            string dataDir = applicationInfo.DataDir;

            if (!Directory.Exists(dataDir))
            {
                Directory.CreateDirectory(dataDir);
            }
            return dataDir;
        }

        public void CreaDirectoryIfNotExist(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public void CreaFileIfNotExist(string path)
        {
            if (!File.Exists(path))
            {
                // Creates a zero-length file. The parent directory must already exist, otherwise
                // the write throws.
                File.WriteAllText(path, "");
            }
        }

        public bool DirectoryExist(string path)
        {
            return Directory.Exists(path);
        }

        public bool FileExist(string path)
        {
            return File.Exists(path);
        }

        public void DirectoryDelete(string path)
        {
            // The true argument deletes all contents; a missing path throws instead of being
            // ignored.
            Directory.Delete(path, true);
        }

        /// <summary>
        /// Checks only the files directly in path, not those in subfolders, and returns true at the
        /// first file that cannot be opened exclusively. An empty folder returns false. Exceptions
        /// other than IOException, such as access denied, reach the caller.
        /// </summary>
        public bool ExistFileLockInFolder(string path)
        {
            foreach (string f in Directory.GetFiles(path))
            {
                FileStream fs = null;
                try
                {
                    FileInfo fi = new FileInfo(f);
                    // FileShare.None asks for exclusive access, so the open fails with IOException
                    // if any other handle holds the file.
                    fs = fi.Open(FileMode.Open, FileAccess.Read, FileShare.None);
                }
                catch (IOException)
                {
                    return true;
                }
                finally
                {
                    // On success the test handle is closed at once, so the check does not leave
                    // the file locked.
                    fs?.Close();
                }
            }
            return false;
        }

        public void FileDelete(string path)
        {
            File.Delete(path);
        }

        public void FileCopy(string from, string to)
        {
            File.Copy(from, to);
        }

        public void FileMove(string from, string to)
        {
            File.Move(from, to);
        }

        public void FileWriteAllText(string path, string content, Encoding encoding)
        {
            File.WriteAllText(path, content, encoding);
        }

        public void FileWriteAllBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }

        public string[] FileReadAllLine(string path, Encoding encoding)
        {
            return File.ReadAllLines(path, encoding);
        }

        public string FileReadAllText(string path, Encoding encoding)
        {
            return File.ReadAllText(path, encoding);
        }

        public void FileWriteAllStream(string path, Stream stream)
        {
            // Disposing the reader also disposes the stream passed in, so the caller cannot use it
            // afterwards. Copying starts from the stream's current position, not from its
            // beginning.
            using (StreamReader reader = new StreamReader(stream))
            {
                byte[] bytes = null;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    reader.BaseStream.CopyTo(memoryStream);
                    bytes = memoryStream.ToArray();
                }
                File.WriteAllBytes(path, bytes);
            }
        }

        public void FileAppendContent(string path, string content)
        {
            File.AppendAllText(path, content);
        }

        public string[] FileReadAllLine(string path)
        {
            // Without an explicit encoding, files are read as ISO-8859-1, where each byte maps to
            // exactly one character, so no byte sequence is rejected as invalid.
            return File.ReadAllLines(path, Encoding.GetEncoding("iso-8859-1"));
        }

        public string FileReadAllText(string path)
        {
            return File.ReadAllText(path, Encoding.GetEncoding("iso-8859-1"));
        }

        public byte[] FileReadAllBytes(string path)
        {
            // FileShare.ReadWrite lets this read a file that another handle still has open for
            // writing.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    fs.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }
        
        public Stream FileStream(string path)
        {
            // FileMode.Open throws if the file is missing. The returned stream stays open until
            // the caller disposes it.
            return new FileStream(path, FileMode.Open);
        }

        public Stream FileStreamCreateNew(string path)
        {
            // FileMode.Create truncates an existing file to zero length instead of failing.
            return new FileStream(path, FileMode.Create);
        }

        public string FileNameFromPath(string path)
        {
            // For "/a/b/c.txt", Name is "c.txt", Extension below is ".txt" with its dot, and
            // DirectoryName is "/a/b".
            FileInfo file = new FileInfo(path);
            if (file == null) return "";
            return file.Name;
        }

        public string DirectoryNameFromPath(string path)
        {
            DirectoryInfo directory = new DirectoryInfo(path);
            if (directory == null) return "";
            return directory.Name;
        }
        public string FileExtensionFromPath(string path)
        {
            FileInfo file = new FileInfo(path);
            if (file == null) return "";
            return file.Extension;
        }

        public System.Int64 FileLenghtFromPath(string path)
        {
            FileInfo file = new FileInfo(path);
            if (file == null) return -1;
            // Length throws FileNotFoundException when the file does not exist.
            return file.Length;
        }

        public DateTime FileLastWriteTimeFromPath(string path)
        {
            FileInfo file = new FileInfo(path);
            if (file == null) return DateTime.MinValue;
            return file.LastWriteTime;
        }

        public string PathFromFile(string path)
        {
            FileInfo file = new FileInfo(path);
            if (file == null) return "";
            return file.DirectoryName;
        }

        public string[] ListDirectory(string path)
        {
            // Returns full paths of the files at the top level only; subfolders are listed by
            // ListDirectoryInDirectory.
            return Directory.GetFiles(path);
        }

        public string[] ListDirectoryInDirectory(string path)
        {
            return Directory.GetDirectories(path);
        }

        public async Task SaveAndOpen(string filename, string contentType, MemoryStream stream)
        {
            await Task.Delay(1);
            string filepath = null;

            // Writes to the root of shared external storage when it is emulated, and to the app's
            // personal folder otherwise.
            if (global::Android.OS.Environment.IsExternalStorageEmulated)
            {
                filepath = global::Android.OS.Environment.ExternalStorageDirectory.ToString();
            }
            else
            {
                filepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }

            Java.IO.File exportDirectory = new Java.IO.File(filepath + "/export-zippy-infinity");
            // Mkdir's result is ignored, so an export folder that already exists is reused as it
            // is.
            exportDirectory.Mkdir();
            Java.IO.File file = new Java.IO.File(exportDirectory, filename);

            if (file.Exists())
            {
                file.Delete();
            }

            Java.IO.FileOutputStream outs = new Java.IO.FileOutputStream(file);
            try
            {
                // MemoryStream.ToArray returns the whole buffer whatever the stream's position, so
                // all of the content is written.
                outs.Write(stream.ToArray());

                outs.Flush();
            }
            finally
            {
                outs.Close();
            }

            if (file.Exists())
            {
                var uri = Build.VERSION.SdkInt >= BuildVersionCodes.N ? AndroidX.Core.Content.FileProvider.GetUriForFile(Android.App.Application.Context.ApplicationContext, "com.lc.zippyinfinity.fileprovider", file) : Uri.FromFile(file);

                var extension = MimeTypeMap.GetFileExtensionFromUrl(Uri.FromFile(file).ToString());

                // An extension with no known MIME mapping yields a null type, and the chooser is
                // then given the URI with no type.
                var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);

                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(uri, mimeType);

                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                    // Lets the viewer app chosen from the chooser read the content URI without
                    // needing storage permission.
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                }

                var activity = MainActivity.Instance;
                activity.StartActivity(Intent.CreateChooser(intent, "Scegli App"));
            }
        }

        public async Task<RETURN_CODE> SelectFolderAndSaveFile(string filename, MemoryStream stream, string Title = null)
        {
            return await SelectFolderSaveFile(filename, stream, Title);
        }

        public async Task<RETURN_CODE> SelectFileBackup(string Title = null)
        {
            return await SelectFileBackupZip(Title);
        }

        /// <summary>
        /// Opens the system "create document" picker with filename suggested as the name. The
        /// shared returnCode is filled in by whichever branch runs, and the task completes once the
        /// user picks or cancels.
        /// </summary>
        private Task<RETURN_CODE> SelectFolderSaveFile(string filename, MemoryStream stream, string Title)
        {
            var tcs = new TaskCompletionSource<RETURN_CODE>();
            RETURN_CODE returnCode = new RETURN_CODE();

            string action = Intent.ActionCreateDocument;
            Intent pickerIntent = new Intent(action);
            pickerIntent.AddCategory(Intent.CategoryOpenable);
            pickerIntent.SetType("*/*");
            pickerIntent.PutExtra(Intent.ExtraTitle, filename);

            MainActivity activity = null;

            try
            {
                activity = MainActivity.Instance;
                activity.ActivityResultAsync(pickerIntent, MainActivity.DOCUMENT, intent =>
                {
                    if (intent != null && intent.Data != null)
                    {
                        try
                        {
                            using (Stream outputStream = activity.ContentResolver.OpenOutputStream(intent.Data))
                            {
                                // Rewinds to the start, because the caller may have left the
                                // stream's position at its end after writing into it.
                                stream.Seek(0, SeekOrigin.Begin);
                                stream.CopyTo(outputStream);
                            }
                            returnCode.ResultOk = true;
                            // A failed name lookup does not turn a completed save into an error;
                            // ReturnValue simply stays unset.
                            try { returnCode.ReturnValue = getFileName(intent.Data, activity); } catch { }
                            tcs.SetResult(returnCode);
                        }
                        catch (Exception ex)
                        {
                            returnCode.ResultOk = false;
                            returnCode.Message = "Errore durante il salvataggio del file di backup:" + ZI.GL.DataConversion.GetMessageFromException(ex);
                            tcs.SetResult(returnCode);
                        }

                    }
                    else
                    {
                        // Cancelling is reported as success, with only Message set and no
                        // ReturnValue, so callers tell a cancel apart from a save by ReturnValue.
                        returnCode.ResultOk = true;
                        returnCode.Message = "Operazione di salvataggio files di backup annullata";
                        tcs.SetResult(returnCode);
                    }
                });
            }
            catch (Exception ex)
            {
                returnCode.ResultOk = false;
                returnCode.Message = "Errore durante la selezione del salvataggio del file di backup:" + ZI.GL.DataConversion.GetMessageFromException(ex);
                tcs.SetResult(returnCode);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Opens the system "open document" picker for any file type. On success ReturnStream is an
        /// open input stream that the caller must dispose, and ReturnValue holds the file's display
        /// name.
        /// </summary>
        private Task<RETURN_CODE> SelectFileBackupZip(string Title)
        {
            var tcs = new TaskCompletionSource<RETURN_CODE>();
            RETURN_CODE returnCode = new RETURN_CODE();

            string action = Intent.ActionOpenDocument;
            Intent pickerIntent = new Intent(action);
            pickerIntent.AddCategory(Intent.CategoryOpenable);
            pickerIntent.SetType("*/*");

            MainActivity activity = null;

            try
            {
                activity = MainActivity.Instance;
                activity.ActivityResultAsync(pickerIntent, MainActivity.DOCUMENT, intent =>
                {
                    if (intent != null && intent.Data != null)
                    {
                        try
                        {
                            returnCode.ReturnStream = activity.ContentResolver.OpenInputStream(intent.Data);
                            returnCode.ResultOk = true;
                            // Unlike the save path, a failed name lookup here makes the whole
                            // selection fail through the catch below.
                            returnCode.ReturnValue = getFileName(intent.Data, activity);
                            tcs.SetResult(returnCode);
                        }
                        catch(Exception ex)
                        {
                            returnCode.ResultOk = false;
                            returnCode.Message = "Errore durante la lettura del file di backup:" + ZI.GL.DataConversion.GetMessageFromException(ex);
                            tcs.SetResult(returnCode);
                        }

                    }
                    else 
                    {
                        returnCode.ResultOk = true;
                        returnCode.Message = "Operazione di selezione file di backup annullata";
                        tcs.SetResult(returnCode);
                    }
                });
            }
            catch (Exception ex)
            {
                returnCode.ResultOk = false;
                returnCode.Message = "Errore durante la selezione del file di backup:" + ZI.GL.DataConversion.GetMessageFromException(ex);
                tcs.SetResult(returnCode);
            }

            return tcs.Task;
        }

        /// <summary>
        /// For content URIs, the display name comes from the provider's DisplayName column. If no
        /// name is found, it falls back to the last path segment of the URI: a path of
        /// "/storage/x/backup.zip" gives "backup.zip", and a path with no slash is returned whole.
        /// </summary>
        string getFileName(Android.Net.Uri uri, Android.Content.Context context)
        {
            string result = null;

            if (uri.Scheme.Equals("content"))
            {
                var cursor = context.ContentResolver.Query(uri, null, null, null, null);

                try
                {
                    if (cursor != null && cursor.MoveToFirst())
                    {
                        result = cursor.GetString(cursor.GetColumnIndex(Android.Provider.MediaStore.Files.FileColumns.DisplayName));
                    }
                }
                finally
                {
                    cursor?.Close();
                }
            }

            if (result == null)
            {
                result = uri.Path;
                var cut = result.LastIndexOf('/');
                if (cut != -1)
                {
                    result = result.Substring(cut + 1);
                }
            }

            return result;
        }
    }
}
