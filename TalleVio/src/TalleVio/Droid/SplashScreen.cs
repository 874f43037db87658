/*
 * SplashScreen is the launcher activity. It shows the AndroidX splash, checks the runtime
 * permissions the app needs, asks for the missing ones and repeats the request through a dialog
 * until they are granted, then starts MainActivity and closes itself. The permission_list field
 * carries the last request from RichiediPermessi to OnRequestPermissionsResult. MainActivity hosts
 * the Xamarin.Forms app: it locks the screen to the orientation held at startup, initialises the
 * libraries it uses, and passes results for the DOCUMENT request code to a single stored callback.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.SplashScreen;
using Java.IO;
using Double = System.Double;
using Exception = Java.Lang.Exception;
using Math = System.Math;
using Object = System.Object;
using Point = Android.Graphics.Point;

namespace TalleVio.Droid
{
    /// <summary>
    /// As the main launcher, this activity is the app's entry point, and MainActivity is reached
    /// only through it.
    /// </summary>
    [Activity(MainLauncher = true)]
    public class SplashScreen : Activity
    {
        internal static Context CurrentContext { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The splash has to be installed before base.OnCreate runs.
            AndroidX.Core.SplashScreen.SplashScreen.InstallSplashScreen(this);
            base.OnCreate(savedInstanceState);
            if (RequestCheckPermission())
            {
                RichiediPermessi();
            }
            else
            {
                // Finishing removes the splash from the back stack, so pressing back in
                // MainActivity does not return here.
                StartActivity(typeof(MainActivity));
                Finish();
            }
        }
        /// <summary>
        /// Permissions named in the last request; its count is also used as the request code and is
        /// compared with the number of results.
        /// </summary>
        List<string> permission_list = new List<string>();

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            CurrentContext = activity;
        }

        public void OnActivityResumed(Activity activity)
        {
            CurrentContext = activity;
        }

        public void OnActivityStarted(Activity activity)
        {
            CurrentContext = activity;
        }


        /// <summary>
        /// Returns true when any required permission is missing. Below Android 6.0 (M) permissions
        /// are granted at install, so it returns false there. Camera and ReadExternalStorage are
        /// requested but never tested here, so on API 33 with only the camera refused it returns
        /// false and the app goes on.
        /// </summary>
        bool RequestCheckPermission()
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                return false;
            }

            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.S)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.BluetoothScan) != Android.Content.PM.Permission.Granted)
                {
                    return true;
                }

                if (CheckSelfPermission(Android.Manifest.Permission.BluetoothConnect) != Android.Content.PM.Permission.Granted)
                {
                    return true;
                }
            }

            if (CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted) { return true; }
            if (CheckSelfPermission(Android.Manifest.Permission.ReadPhoneState) != Android.Content.PM.Permission.Granted) { return true; }

            // SV2 is API 32; write storage is required only up to that level.
            if (Android.OS.Build.VERSION.SdkInt <= BuildVersionCodes.SV2)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted) { return true; }
            }
            if (CheckSelfPermission(Android.Manifest.Permission.GetAccounts) != Android.Content.PM.Permission.Granted) { return true; }

            return false;
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call, so a retry asks only for permissions still
        /// denied. Only a refused permission that RequestCheckPermission tests leads to a retry, so
        /// the others do not loop.
        /// </summary>
        void RichiediPermessi()
        {
            permission_list = new List<string>();
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.S)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.BluetoothScan) != Android.Content.PM.Permission.Granted)
                {
                    permission_list.Add(Android.Manifest.Permission.BluetoothScan);
                }

                if (CheckSelfPermission(Android.Manifest.Permission.BluetoothConnect) != Android.Content.PM.Permission.Granted)
                {
                    permission_list.Add(Android.Manifest.Permission.BluetoothConnect);
                }
            }

            if (CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted) { permission_list.Add(Android.Manifest.Permission.AccessFineLocation); }
            if (CheckSelfPermission(Android.Manifest.Permission.ReadPhoneState) != Android.Content.PM.Permission.Granted) { permission_list.Add(Android.Manifest.Permission.ReadPhoneState); }
            // Camera is requested whenever it is missing, though RequestCheckPermission does not
            // require it.
            if (CheckSelfPermission(Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted) { permission_list.Add(Android.Manifest.Permission.Camera); }



            if (Android.OS.Build.VERSION.SdkInt <= BuildVersionCodes.SV2)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted) { permission_list.Add(Android.Manifest.Permission.ReadExternalStorage); }
                if (CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted) { permission_list.Add(Android.Manifest.Permission.WriteExternalStorage); }
            }

            if (CheckSelfPermission(Android.Manifest.Permission.GetAccounts) != Android.Content.PM.Permission.Granted) { permission_list.Add(Android.Manifest.Permission.GetAccounts); }

            // After RequestCheckPermission returns true this list is never empty, because it
            // checks the same permissions and more, so a request is always made.
            if (permission_list.Count > 0)
            {
                // The request code equals the number of permissions asked for, for example 3, and
                // OnRequestPermissionsResult uses it as its loop bound.
                RequestPermissions(permission_list.ToArray(), permission_list.Count);
            }
        }

        /// <summary>
        /// When the result count matches the request, the first refusal found while a required
        /// permission is still missing shows a dialog whose OK button requests again and re-enters
        /// this method. Otherwise the splash closes without starting the app if anything required
        /// is still missing, or starts MainActivity if nothing is.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, String[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // A count mismatch, such as an empty result from an interrupted request, skips the
            // dialog and goes straight to the final check.
            if (grantResults.Length == permission_list.Count)
            {
                // The bound is the request code, which equals the number of permissions requested,
                // so every result is scanned; with results Granted, Denied, Granted and location
                // refused, the dialog appears at index 1.
                for (int i = 0; i < requestCode; i++)
                {
                    // A refused permission that RequestCheckPermission does not need, such as the
                    // camera, brings no dialog, so it is not asked again.
                    if (grantResults[i] != Android.Content.PM.Permission.Granted && RequestCheckPermission())
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetTitle("Avviso!!!");
                        builder.SetMessage("Per utilizzare l'app devi dare il permesso alle autorizzazioni richieste!!!");
                        builder.SetIcon(Resource.Drawable.infosito);
                        builder.SetPositiveButton("OK", (sender1, args) =>
                           {
                               RichiediPermessi();
                           });
                        builder.Show();
                        // Returns with the splash still open, waiting for the dialog's OK.
                        return;
                    }
                }
            }
            // The user has not granted a required permission and no retry dialog is open, so the
            // splash closes and the app does not start.
            if (RequestCheckPermission())
            {
                this.Finish();
                return;
            }
            // Every required permission is granted, so the app starts and the splash closes.
            StartActivity(typeof(MainActivity));
            Finish();
        }
    }


    [Activity(NoHistory = false, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Orientazione and OrientazioneRotazione are recorded once in OnCreate and kept in static
        /// fields.
        /// </summary>
        public static Android.Content.Res.Orientation Orientazione;

        public static SurfaceOrientation OrientazioneRotazione;
        /// <summary>
        /// Request code that OnActivityResult passes to the stored callback.
        /// </summary>
        public static readonly int DOCUMENT = 1;
        /// <summary>
        /// Holds a single callback: each ActivityResultAsync call replaces the one before it.
        /// </summary>
        private Action<Intent> _onResult;
        internal static MainActivity Instance { get; private set; }

        protected override void OnCreate(Bundle bundle)
        {
            // The tab and toolbar layouts are set before base.OnCreate, which uses them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            SetTheme(Resource.Style.MainTheme);
            base.OnCreate(bundle);

            Orientazione = Resources.Configuration.Orientation;
            Xamarin.Essentials.Platform.Init(this, bundle);
            var windowManager = GetSystemService(Android.Content.Context.WindowService).JavaCast<IWindowManager>();
            var device = windowManager.DefaultDisplay;
            OrientazioneRotazione = device.Rotation;
            // Locks the orientation held at startup: portrait rotated 180 degrees gives
            // ReversePortrait, landscape at 270 gives ReverseLandscape, and every other rotation
            // keeps plain Portrait or Landscape.
            if (Orientazione == global::Android.Content.Res.Orientation.Portrait)
            {
                if (OrientazioneRotazione == SurfaceOrientation.Rotation180)
                {
                    RequestedOrientation = ScreenOrientation.ReversePortrait;
                }
                else
                {
                    RequestedOrientation = ScreenOrientation.Portrait;
                }
            }
            else
            {
                if (OrientazioneRotazione == SurfaceOrientation.Rotation270)
                {
                    RequestedOrientation = ScreenOrientation.ReverseLandscape;
                }
                else
                {
                    RequestedOrientation = ScreenOrientation.Landscape;
                }
            }

            // Forms and Maps must be initialised before LoadApplication creates the App.
            Xamarin.Forms.Forms.Init(this, bundle);
            Xamarin.FormsMaps.Init(this, bundle);

            Syncfusion.XForms.Android.PopupLayout.SfPopupLayoutRenderer.Init();
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(false);
            System.Net.ServicePointManager.ServerCertificateValidationCallback = AcceptFilterCertifications;
            // Instance is set before LoadApplication, so code that runs while the app is created
            // can already reach this activity.
            Instance = this;
            LoadApplication(new App());
        }

        private static bool AcceptFilterCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None || certificate.Subject.Contains("portal.example");
        }

        /// <summary>
        /// Only DOCUMENT results reach the callback; a cancelled activity always passes null, and
        /// any other result passes the returned intent, which may itself be null.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == DOCUMENT)
            {
                if (resultCode == Result.Canceled)
                {
                    _onResult?.Invoke(null);
                    return;
                }

                _onResult?.Invoke(data);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        /// <summary>
        /// Orientation and keyboard changes are handled here instead of restarting the activity.
        /// The base handler always runs, as Android requires.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Stores the callback and then starts the activity, returning at once. The callback runs
        /// later from OnActivityResult, and only when requestCode is DOCUMENT.
        /// </summary>
        public void ActivityResultAsync(Intent intent, int requestCode, Action<Intent> onResult = null)
        {
            _onResult = onResult;
            StartActivityForResult(intent, requestCode);
        }


    }
}
