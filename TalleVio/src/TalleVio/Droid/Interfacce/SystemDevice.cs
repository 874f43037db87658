/*
 * Supplies device and app information, and a few device actions, to the shared code through the
 * dependency service. Identity comes from telephony identifiers, the hardware serial or the
 * Android ID. Version data comes from the app's own package info, and the light-build flag from
 * the AL.SystemDevice helper. Other methods act on the device: they hide the current activity's
 * soft keyboard, open the store page and end the process, or test a Bluetooth serial connection.
 */
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Java.Util;
using System;
using Xamarin.Essentials;
using TalleVio.Interfacce;
using AndroidX.AppCompat.App;
using Android.Widget;
using Android.App;
using System.Threading.Tasks;
using Android.Views.InputMethods;
using Android.Provider;
using Android.Accounts;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.SystemDevice))]

namespace TalleVio.Droid.Interfacce
{
    public class SystemDevice : ISystemDevice
    {

        public string GetCodiceApplicativo()
        {
            return "ZippyInfinity4Android";
        }
        public bool GetIsVersionLight()
        {
            return AL.SystemDevice.IsVersionLight;
        }

        /// <summary>
        /// Tries identifiers in order. First the IMEI if non-blank, else the MEID, accepted only
        /// when non-blank and not "0". Next, "SN" plus the serial when it is not "unknown". Last,
        /// "ID" plus the Android ID. If the serial lookup in the condition throws, the outer catch
        /// goes straight to the Android ID. When every step fails, the last value assigned is
        /// returned, which may be the rejected telephony value or an empty string.
        /// </summary>
        public string GetUniqueIDAndroidOld()
        {
            string uniqueID = "";
            Android.Content.Context context = Android.App.Application.Context.ApplicationContext;
            TelephonyManager tel_man = (TelephonyManager)context.GetSystemService("phone");
            bool OK = false;
            if (tel_man != null)
            {
                try
                {
                    uniqueID = tel_man.Imei != null && tel_man.Imei.Trim().Length > 0 ? tel_man.Imei : tel_man.Meid;
                    if (uniqueID != null && uniqueID.Trim().Length > 0 && uniqueID.Trim() != "0")
                    {
                        OK = true;
                    }
                }
                catch
                {
                }
            }
            if (!OK)
            {
                try
                {
                    if (Build.GetSerial() != "unknown")
                    {
                        try
                        {
                            uniqueID = "SN" + Build.GetSerial();
                        }
                        catch
                        {
                            uniqueID = "ID" + Android.Provider.Settings.Secure.GetString(context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                        }
                    }
                    else
                    {
                        uniqueID = "ID" + Android.Provider.Settings.Secure.GetString(context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                    }
                }
                catch
                {
                    try
                    {
                        uniqueID = "ID" + Android.Provider.Settings.Secure.GetString(context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                    }
                    catch
                    {
                    }
                }
            }
            return uniqueID;
        }

        /// <summary>
        /// Uses only the Android ID with the "ID" prefix, so the result differs from the older
        /// method wherever that one found a telephony value or serial. Any exception gives an empty
        /// string.
        /// </summary>
        public string GetUniqueID()
        {

            Android.Content.Context context = Android.App.Application.Context.ApplicationContext;
            try
            {
                return "ID" + Android.Provider.Settings.Secure.GetString(context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Reads this package's version name. An empty string is returned only when no package info
        /// comes back.
        /// </summary>
        public string GetVersioneApp()
        {
            string ver = "";

            PackageInfo packageInfo = Android.App.Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0);
            if (packageInfo != null)
            {
                ver = packageInfo.VersionName.ToString();
            }

            return ver;
        }

        /// <summary>
        /// Takes the name of the first account of type com.google, or an empty string when there is
        /// none.
        /// </summary>
        public string GetAccountEmailDevice()
        {
            string email = "";
            AccountManager manager = AccountManager.Get(Android.App.Application.Context);
            Account[] accounts = manager.GetAccountsByType("com.google");
            if (accounts.Length > 0)
            {
                Account account = accounts[0];
                email = account.Name;
            }
            return email;
        }

        public void HideKeyboard()
        {
            var oActivity = MainActivity.Instance;
            var inputMethodManager = oActivity.GetSystemService(Context.InputMethodService) as InputMethodManager;

            if (inputMethodManager != null && oActivity != null)
            {
                // With no focused view, the token is null and is passed on as null.
                var token = oActivity.CurrentFocus?.WindowToken;
                inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// Being async void, the method returns to the caller at the await. About half a second
        /// after the store activity starts, the app's own process is killed, so a successful start
        /// always ends the app. If the start throws, the catch swallows it and the process keeps
        /// running.
        /// </summary>
        public async void DownloadUpdateFromStore()
        {
            try
            {
                Android.Content.Intent marketIntent = new Android.Content.Intent(Android.Content.Intent.ActionView);
                marketIntent.SetData(Android.Net.Uri.Parse("market://details?id=com.lc.zippyinfinity"));
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    marketIntent.SetFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop);
                    marketIntent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }
                else
                {
                    marketIntent.AddFlags(Android.Content.ActivityFlags.NewTask);
                }
                Android.App.Application.Context.ApplicationContext.StartActivity(marketIntent);
                await Task.Delay(500);
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            }
            catch 
            {
            }
        }



        /// <summary>
        /// True only on versions older than API 23.
        /// </summary>
        public bool NotUpdateFromStore()
        {
            return Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.M;
        }

        /// <summary>
        /// Returns true once a connection is made; the socket is then closed, not kept or returned.
        /// </summary>
        public bool ConnectBluetooth(string address)
        {
            bool ok = false;
            // Ottiene il profilo bluetooth
            BluetoothAdapter oAdapter = BluetoothAdapter.DefaultAdapter;
            // The adapter lookup and GetRemoteDevice sit outside both try blocks, so their
            // exceptions reach the caller.
            BluetoothDevice obDevice = oAdapter.GetRemoteDevice(address);
            if (obDevice == null)
            {
                return false;
            }

            // UUID standard per la porta seriale
            var uuid = "00001101-0000-1000-8000-00805F9B34FB";
            UUID Id_Servizio = UUID.FromString(uuid);

            try
            {
                // First attempt: calls the device's createRfcommSocket method by name through JNI
                // with channel 1. The returned local reference is wrapped as a BluetoothSocket,
                // which takes ownership of it.
                IntPtr createMethod = JNIEnv.GetMethodID(obDevice.Class.Handle, "createRfcommSocket", "(I)Landroid/bluetooth/BluetoothSocket;");
                IntPtr socketHandle = JNIEnv.CallObjectMethod(obDevice.Handle, createMethod, new JValue[] { new JValue(1) });
                var btSocket = Java.Lang.Object.GetObject<BluetoothSocket>(socketHandle, JniHandleOwnership.TransferLocalRef);

                btSocket.Connect();
                btSocket.Close();
                return true;

            }
            catch
            {
            }

            // If the first attempt throws at any step, a second one opens an insecure RFCOMM
            // socket to the service UUID. Discovery is cancelled before connecting, because a
            // running discovery slows connections. If both attempts fail, the method returns
            // false.
            try
            {
                BluetoothSocket socket = obDevice.CreateInsecureRfcommSocketToServiceRecord(Id_Servizio);
                oAdapter.CancelDiscovery();
                socket.Connect();
                socket.Close();

                return true;
            }
            catch
            {
            }



            return ok;
        }
    }
}
