/*
 * Hands files to other Android apps for viewing, printing or mailing, and is registered with the
 * dependency service for the shared interface. Each method builds an intent and, where needed,
 * picks a MIME type from the file extension. From API 24 on, the path is wrapped in a content URI
 * from the app's FileProvider with a read grant, because file URIs passed to other apps are
 * rejected from that version. Every intent is started from the application context, which is why
 * each carries the new-task flag. The print methods return an empty string on success and a
 * message otherwise.
 */
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.Content;
using Java.IO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.StorageStampeEmail))]

namespace TalleVio.Droid.Interfacce
{
    public class StorageStampeEmail : IStorageStampeEmail
    {
        /// <summary>
        /// Any failure, including having no app that can show the type, is swallowed, so the caller
        /// gets no sign that nothing opened.
        /// </summary>
        public void OpenFileWithApp(string file)
        {
            try
            {
                Java.IO.File oView = new Java.IO.File(file);
                Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView);

                string mimType = "";
                FileInfo ofile = new System.IO.FileInfo(file);
                string estensione = ofile.Extension;
                // The upper-cased extension is searched for "PDF", so ".pdf" and ".Pdf" both
                // match. Any other extension, or none, is sent as plain text.
                if (estensione.ToUpper().Contains("PDF"))
                {
                    mimType = "application/pdf";
                }
                else
                {
                    mimType = "text/plain";
                }
                
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    Android.Net.Uri fileUri = AndroidX.Core.Content.FileProvider.GetUriForFile(Android.App.Application.Context.ApplicationContext, "com.lc.zippyinfinity.fileprovider", oView);
                    
                    intent.SetDataAndType(fileUri, mimType);
                    intent.SetFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop);
                    intent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }
                else
                {
                    // Below API 24 the file URI is passed directly and no permission grant is
                    // added.
                    Android.Net.Uri fileUri = Android.Net.Uri.FromFile(oView);
                    intent.SetDataAndType(fileUri, mimType);
                    intent.AddFlags(Android.Content.ActivityFlags.NewTask);
                }

                Android.App.Application.Context.ApplicationContext.StartActivity(intent);
            }
            catch
            {
            }
        }

        public string OpenFileWithPrintHandApp(string file)
        {
            Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
            try
            {
                
                IList<PackageInfo> app_installati = Android.App.Application.Context.ApplicationContext.PackageManager.GetInstalledPackages(0);
                var applicazioni = app_installati.ToList();
                // Collects the installed packages whose name contains the target fragment. One
                // whose name also contains "premium" is preferred, otherwise the first match is
                // used. With no match, a message is returned before any intent work.
                var lApplicazioni = applicazioni.FindAll(fi => fi.ApplicationInfo.PackageName.ToLower().Contains("com.dynamixsoftware.printhand"));
                PackageInfo pck = lApplicazioni.FirstOrDefault(f => f.PackageName.ToLower().Contains("premium"));
                if (pck == null)
                {
                    pck = lApplicazioni.FirstOrDefault();
                }

                if (pck == null)
                {
                    return $"Per stampa diretta con PrintHand devi installare l'app PRINT HAND.";
                }

                // Setting the package limits the view intent to that app, instead of letting the
                // system offer other handlers.
                intent.SetPackage(pck.ApplicationInfo.PackageName);

                string mimType = "";
                FileInfo ofile = new System.IO.FileInfo(file);
                string estensione = ofile.Extension;
                if (estensione.ToUpper().Contains("PDF"))
                {
                    mimType = "application/pdf";
                }
                else
                {
                    mimType = "text/plain";
                }
                Java.IO.File oView = new Java.IO.File(file);

                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    Android.Net.Uri fileUri = AndroidX.Core.Content.FileProvider.GetUriForFile(Android.App.Application.Context.ApplicationContext, "com.lc.zippyinfinity.fileprovider", oView);
                    intent.SetDataAndType(fileUri, mimType);
                    intent.SetFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop);
                    intent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }
                else
                {
                    Android.Net.Uri fileUri = Android.Net.Uri.FromFile(oView);
                    intent.SetDataAndType(fileUri, mimType);
                    intent.AddFlags(Android.Content.ActivityFlags.NewTask);
                }

                // A failure to start gets its own message. Any other exception reaches the outer
                // catch, which appends the exception text.
                try
                {
                    Android.App.Application.Context.ApplicationContext.StartActivity(intent);
                }
                catch
                {
                    return "Non hai l'app PrintHand installata!";
                }
            }
            catch(Exception ex)
            {
                return "Errore durante la stampa diretta con PRINT HAND APP --> "+ex.Message;
            }
            return "";
        }

        public string PrintFileWithDacom(string file)
        {
            Android.Content.Intent intent = new Intent();
            // The package lookup runs outside the try, so an exception there reaches the caller
            // instead of becoming a message.
            IList<PackageInfo> app_installati = Android.App.Application.Context.ApplicationContext.PackageManager.GetInstalledPackages(0);
            var applicazioni = app_installati.ToList();
            PackageInfo pck = applicazioni.FirstOrDefault(fi => fi.ApplicationInfo.PackageName.ToLower().Contains("com.example.android.bluetoothchat"));
            if (pck == null)
            {
                return "Per stampa diretta con DACOM devi installare l'app della DACOM.";
            }

            try
            {

                string root = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, Android.OS.Environment.DirectoryDownloads);
                // The spool file sits in the public Downloads folder under a fixed name. An
                // existing copy is deleted first, so AppendText starts from an empty file rather
                // than adding to the last job.
                string sFile = Path.Combine(root, "stampa.dat");
                if (System.IO.File.Exists(sFile))
                {
                    System.IO.File.Delete(sFile);
                }
                using (StreamWriter outputFile = System.IO.File.AppendText(sFile))
                {
                    // These bytes reach the stream before anything goes through the writer, whose
                    // buffer is still empty, so they stay at the very start of the file.
                    string[] vetCar = { "FF", "1B", "6A", "04", "FF", "0F" };
                    foreach (string car in vetCar)
                    {
                        // Each value goes to the file as one byte, not through the writer's UTF-8
                        // encoding, which would make two bytes of values above 0x7F.
                        outputFile.BaseStream.WriteByte(Byte.Parse(car, NumberStyles.HexNumber));
                    }
                    using (StreamReader oStreamR = new System.IO.StreamReader(file))
                    {
                        string line;
                        // Every line is rewritten with CRLF endings, whatever the source used. A
                        // source with no lines gives just the header bytes and the four trailing
                        // CRLF pairs.
                        while ((line = oStreamR.ReadLine()) != null)
                        {
                            outputFile.Write(line + "\r\n");
                        }
                    }

                    outputFile.Write("\r\n");
                    outputFile.Write("\r\n");
                    outputFile.Write("\r\n");
                    outputFile.Write("\r\n");

                    outputFile.Flush();
                    outputFile.Close();
                }

                // The intent names an explicit activity, the found package name plus
                // ".BluetoothChat", and carries no file reference. The spool file is left at the
                // fixed path written above.
                intent.SetClassName(pck.ApplicationInfo.PackageName, pck.ApplicationInfo.PackageName + ".BluetoothChat");
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    intent.SetFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop);
                    intent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }
                else
                {
                    intent.AddFlags(Android.Content.ActivityFlags.NewTask);
                }

                Android.App.Application.Context.ApplicationContext.StartActivity(intent);
            }
            catch (Exception ex)
            {
                return "Errore durante la stampa diretta con DACOM --> " + ex.Message;
            }

            return "";
        }

        public void SendEmail(List<string> Destinatari, string Oggetto, string Corpo, string FileAllegato)
        {
            var email = new Intent(Android.Content.Intent.ActionSend);
            email.PutExtra(Android.Content.Intent.ExtraEmail, Destinatari.ToArray());
            email.PutExtra(Android.Content.Intent.ExtraSubject, Oggetto);
            email.PutExtra(Android.Content.Intent.ExtraText, Corpo);
            // An attachment is added only when FileAllegato is non-blank after trimming. Its
            // content URI always comes from the FileProvider, while the read grant is added only
            // from API 24 on.
            if (FileAllegato.Trim().Length > 0)
            {
                Java.IO.File oView = new Java.IO.File(FileAllegato);
                Android.Net.Uri fileUri = AndroidX.Core.Content.FileProvider.GetUriForFile(Android.App.Application.Context.ApplicationContext, "com.lc.zippyinfinity.fileprovider", oView);

                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    email.SetFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop);
                    email.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }

                email.PutExtra(Android.Content.Intent.ExtraStream, fileUri);
            }

            email.AddFlags(ActivityFlags.NewTask);
            email.SetType("message/rfc822");
            Android.App.Application.Context.ApplicationContext.StartActivity(email);
        }
    }
}
