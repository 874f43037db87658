// Stands in for part of the Android runtime: OS, build info, storage, telephony, accounts, Bluetooth and the framework's resource ids.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Host;
using Perm = Android.Manifest.Permission;

namespace Android.OS
{
    public interface IParcelable { }
    public interface IBinder { }
    public class Binder : Java.Lang.Object, IBinder { }
    public class Bundle : Java.Lang.Object { }
    public class FileUriExposedException : Java.Lang.RuntimeException { public FileUriExposedException(string message) : base(message) { } }

    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, S = 31, SV2 = 32 }

    public static class Build
    {
        public const string Unknown = "unknown";
        public static class VERSION { public static BuildVersionCodes SdkInt => (BuildVersionCodes)AndroidHost.SdkInt; }
        // Since API 29 the serial needs a privileged permission that apps don't get; before it READ_PHONE_STATE.
        public static string GetSerial()
        {
            AndroidHost.Demand(AndroidHost.SdkInt >= 29 ? AndroidHost.ReadPrivilegedPhoneState : Perm.ReadPhoneState, "getSerial");
            return AndroidHost.Serial ?? Unknown;
        }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
        /// <summary>
        /// Fixed at true in this stub; on a device it reports whether the primary external storage
        /// is emulated.
        /// </summary>
        public static bool IsExternalStorageEmulated => true;
        /// <summary>
        /// This getter creates the directory as a side effect; Android's only returns the path.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory { get { Directory.CreateDirectory(AndroidHost.ExternalRoot); return new Java.IO.File(AndroidHost.ExternalRoot); } }
    }

    public static class Process
    {
        public static int MyPid() => AndroidHost.Pid;
        /// <summary>
        /// Only the app's own pid has an effect here; Android sends the kill signal to any process
        /// that the caller's uid may kill.
        /// </summary>
        public static void KillProcess(int pid) { if (pid == AndroidHost.Pid) AndroidHost.Kill(); }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        string Read(string value, string what) { AndroidHost.Demand(AndroidHost.SdkInt >= 29 ? AndroidHost.ReadPrivilegedPhoneState : Perm.ReadPhoneState, what); return value; }
        public string Imei => Read(AndroidHost.Imei, "getImei");
        public string Meid => Read(AndroidHost.Meid, "getMeid");
    }
}

namespace Android.Accounts
{
    public class Account : Java.Lang.Object
    {
        public Account(string name, string type) { Name = name; Type = type; }
        public string Name { get; }
        public string Type { get; }
    }

    public class AccountManager : Java.Lang.Object
    {
        public static AccountManager Get(Content.Context context) => new AccountManager();
        // Without GET_ACCOUNTS an app sees no accounts of other apps' authenticators.
        public Account[] GetAccountsByType(string type)
            => AndroidHost.Check(Perm.GetAccounts) != Content.PM.Permission.Granted ? new Account[0] : AndroidHost.Accounts.Where(a => a.Type == type).ToArray();
    }
}

namespace Android.Bluetooth
{
    public class BluetoothAdapter : Java.Lang.Object
    {
        /// <summary>
        /// Never null in this stub; on a device without Bluetooth the real property is null.
        /// </summary>
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (address == null || !System.Text.RegularExpressions.Regex.IsMatch(address, "^([0-9A-F]{2}:){5}[0-9A-F]{2}$"))
                throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            return new BluetoothDevice(address);
        }
        /// <summary>
        /// Always true here, with no permission check; Android returns false when the adapter is
        /// off and requires BLUETOOTH_SCAN from API 31.
        /// </summary>
        public bool CancelDiscovery() => true;
    }

    public class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string address) { Address = address; }
        public string Address { get; }
        // Through the service record the channel is looked up (SDP); 0 stands for that lookup.
        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this, 0);
        // Hidden API, reached by the app through JNI by its Java name "createRfcommSocket".
        internal BluetoothSocket CreateRfcommSocket(int channel) => new BluetoothSocket(this, channel);
    }

    public class BluetoothSocket : Java.Lang.Object, IDisposable
    {
        readonly int channel;
        bool open;
        internal BluetoothSocket(BluetoothDevice device, int channel) { RemoteDevice = device; this.channel = channel; }
        public BluetoothDevice RemoteDevice { get; }
        public void Connect()
        {
            if (AndroidHost.SdkInt >= 31) AndroidHost.Demand(Perm.BluetoothConnect, "connect");
            if (!AndroidHost.PairedDevices.Contains(RemoteDevice.Address) || channel != 0 && channel != AndroidHost.SerialPortChannel)
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            AndroidHost.BluetoothConnections.Add(RemoteDevice.Address);
            open = true; AndroidHost.OpenBluetoothSockets++;
        }
        public void Close() { if (open) AndroidHost.OpenBluetoothSockets--; open = false; }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3 }
    public class AndroidRuntimeException : Java.Lang.RuntimeException { public AndroidRuntimeException(string message) : base(message) { } }
    public class SuperNotCalledException : AndroidRuntimeException { public SuperNotCalledException(string message) : base(message) { } }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN", BluetoothConnect = "android.permission.BLUETOOTH_CONNECT",
                AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION", ReadPhoneState = "android.permission.READ_PHONE_STATE",
                Camera = "android.permission.CAMERA", ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE",
                WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE", GetAccounts = "android.permission.GET_ACCOUNTS";
        }
    }

    // Ids of the framework's own resources (android.R).
    public sealed class Resource
    {
        public sealed class Id { public const int Message = 16908299, Button1 = 16908313; }
        public sealed class Layout { public const int SimpleListItemSingleChoice = 17367055; }
        public sealed class Color { }
    }
}
