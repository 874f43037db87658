// Plays the Android host: sets up the device, launches the app's launcher activity, answers the permission request,
// runs the main queue and prints what started.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content.PM;
using Android.Host;

namespace TalleVio.Start
{
    /// <summary>
    /// Static host runner; the int returned by Main is the process exit code.
    /// </summary>
    static class Program
    {
        // Usage: [storage folder] [--deny PERMISSION]  (the user refuses that permission the first time it is asked)
        static int Main(string[] args)
        {
            // Sets the current thread's culture and the defaults for new threads to Italian, so
            // text read or formatted with CurrentCulture uses a decimal comma: "12,5" parses as
            // 12.5.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("it-IT");
            // The storage folder is the first argument starting with neither "--" nor "android.".
            // With "--deny android.permission.CAMERA data", root is "data", because the permission
            // name is skipped.
            var root = args.FirstOrDefault(a => !a.StartsWith("--") && !a.StartsWith("android."));
            // The argument right after the first "--deny"; null when "--deny" is absent or is the
            // last argument.
            var deny = args.SkipWhile(a => a != "--deny").Skip(1).FirstOrDefault();
            // A relative folder becomes absolute against the working directory; with no folder,
            // Reset gets null.
            AndroidHost.Reset(root != null ? System.IO.Path.GetFullPath(root) : null);
            AndroidHost.SdkInt = 33;
            AndroidHost.AndroidId = "5e3d2c1b0a998877";
            // Each asked permission is granted, except the one equal to deny while
            // PermissionRequests holds exactly one entry. When deny is null, a non-null permission
            // never matches it.
            AndroidHost.AnswerPermissions = asked => asked.Select(p => p == deny && AndroidHost.PermissionRequests.Count == 1 ? Permission.Denied : Permission.Granted).ToArray();

            // First throws if no type carries an ActivityAttribute with MainLauncher set to true.
            var launcher = typeof(Droid.MainActivity).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Console.WriteLine($"device: SDK {AndroidHost.SdkInt}, storage {AndroidHost.StorageRoot}");
            AndroidHost.Launch(launcher);
            // At most five rounds. The && order runs RunMainLoop before the dialog is inspected,
            // and the loop stops once it returns false or no AlertDialog is showing.
            for (int i = 0; i < 5 && AndroidHost.RunMainLoop() && AndroidHost.LastDialog is AlertDialog d && d.IsShowing; i++)
            {
                // The message part prints empty when the dialog has no message TextView.
                Console.WriteLine($"dialog: {d.Title} - {d.FindViewById<Android.Widget.TextView>(Android.Resource.Id.Message)?.Text} -> OK");
                // Pressing the positive button answers the dialog before the next RunMainLoop
                // round.
                d.GetButton((int)Android.Content.DialogButtonType.Positive).PerformClick();
            }
            // One line per request, with its permissions joined by commas.
            foreach (var p in AndroidHost.PermissionRequests) Console.WriteLine("permissions asked: " + string.Join(", ", p));
            foreach (var a in AndroidHost.Started) Console.WriteLine($"activity: {a.GetType().FullName}{(a.IsFinishing ? " (finished)" : "")}");
            var app = Xamarin.Forms.Application.Current;
            Console.WriteLine($"App: {app?.GetType().FullName ?? "none"}; MainPage: {app?.MainPage?.GetType().FullName ?? "none"}");
            // Exit code 0 only when a MainActivity is still among AndroidHost.Activities and the
            // Forms app has a MainPage; otherwise 1.
            return AndroidHost.Activities.OfType<Droid.MainActivity>().Any() && app?.MainPage != null ? 0 : 1;
        }
    }
}
