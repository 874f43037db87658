// Stands in for part of the Android runtime: contexts, intents, packages, resources, content and providers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method", WindowService = "window", TelephonyService = "phone", AccountService = "account";
        public virtual Context ApplicationContext => Application.Context;
        public string PackageName => AppResources.Manifest.Package;
        public PackageManager PackageManager { get; } = new PackageManager();
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Resources Resources { get; } = new Resources();
        public int ThemeResId { get; private set; }
        /// <summary>
        /// The style is only checked to exist in the values files and its attributes are applied to
        /// nothing, unlike Android, where the theme styles the context's views.
        /// </summary>
        public virtual void SetTheme(int resid) { AppResources.Style(resid); ThemeResId = resid; }
        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService: return new Views.InputMethods.InputMethodManager();
                case WindowService: return new Views.WindowManager();
                case TelephonyService: return new Telephony.TelephonyManager();
                // Any other name gives null here, including AccountService, for which Android
                // returns an AccountManager.
                default: return null;
            }
        }
        public Java.IO.File GetExternalFilesDir(string type)
        {
            var d = Path.Combine(AndroidHost.ExternalRoot, "Android", "data", PackageName, "files", type ?? "");
            Directory.CreateDirectory(d);
            return new Java.IO.File(d.TrimEnd('/'));
        }
        public virtual void StartActivity(Intent intent) => AndroidHost.Start(intent);
        /// <summary>
        /// Xamarin.Android builds an intent for the type and passes it to StartActivity(Intent).
        /// Here the type is launched straight from the main queue, so the NEW_TASK check in
        /// Application and the StartedIntents record are both skipped.
        /// </summary>
        public void StartActivity(Type type) => AndroidHost.Post(() => AndroidHost.Launch(type));
        public Drawable GetDrawable(int id) => new Drawable(AppResources.File("drawable", AppResources.Name("Drawable", id)));
        public ColorStateList GetColorStateList(int id) => AppResources.Color(id);
    }

    public class ContextWrapper : Context { }

    public interface IDialogInterface { void Cancel(); void Dismiss(); }
    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }
    public class DialogClickEventArgs : EventArgs { public DialogClickEventArgs(int which) { Which = which; } public int Which { get; } }
    public class ActivityNotFoundException : Java.Lang.RuntimeException { public ActivityNotFoundException(string message) : base(message) { } }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, ClearTop = 0x4000000, NewTask = 0x10000000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND", ActionChooser = "android.intent.action.CHOOSER",
            ActionCreateDocument = "android.intent.action.CREATE_DOCUMENT", ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT",
            CategoryOpenable = "android.intent.category.OPENABLE", ExtraEmail = "android.intent.extra.EMAIL", ExtraSubject = "android.intent.extra.SUBJECT",
            ExtraText = "android.intent.extra.TEXT", ExtraStream = "android.intent.extra.STREAM", ExtraTitle = "android.intent.extra.TITLE", ExtraIntent = "android.intent.extra.INTENT";
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public string Action { get; set; }
        public Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public string Package { get; private set; }
        public string ClassName { get; private set; }
        public ICollection<string> Categories { get; } = new List<string>();
        public Intent SetData(Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetDataAndType(Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetClassName(string packageName, string className) { Package = packageName; ClassName = className; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, OS.IParcelable value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public string[] GetStringArrayExtra(string name) => extras.TryGetValue(name, out var v) ? v as string[] : null;
        public Java.Lang.Object GetParcelableExtra(string name) => extras.TryGetValue(name, out var v) ? v as Java.Lang.Object : null;
        public static Intent CreateChooser(Intent target, string title)
        {
            var i = new Intent(ActionChooser).PutExtra(ExtraTitle, title);
            i.extras[ExtraIntent] = target;
            return i;
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        public Stream OpenInputStream(Net.Uri uri) => new FileStream(AndroidHost.ContentPath(uri), FileMode.Open, FileAccess.Read);
        public Stream OpenOutputStream(Net.Uri uri) => new FileStream(AndroidHost.ContentPath(uri), FileMode.Create);
        /// <summary>
        /// Projection, selection, its arguments and sort order are all ignored. The cursor always
        /// has the display name and size columns in a single row, and a URI with no mapped file
        /// gives null.
        /// </summary>
        public Database.ICursor Query(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var path = AndroidHost.ContentPath(uri, false);
            if (path == null) return null;
            var size = File.Exists(path) ? new FileInfo(path).Length.ToString() : null;
            return new Database.Cursor(new[] { Provider.OpenableColumns.DisplayName, Provider.OpenableColumns.Size }, new[] { Path.GetFileName(path), size });
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    [Flags] public enum ConfigChanges { Orientation = 0x80, KeyboardHidden = 0x20, ScreenSize = 0x400 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, ReverseLandscape = 8, ReversePortrait = 9 }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string DataDir { get; internal set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
        public ApplicationInfo ApplicationInfo { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException(string message) : base(message) { } }
        public PackageInfo GetPackageInfo(string packageName, int flags) => GetInstalledPackages(0).FirstOrDefault(p => p.PackageName == packageName) ?? throw new NameNotFoundException(packageName);
        public ApplicationInfo GetApplicationInfo(string packageName, int flags) => GetPackageInfo(packageName, flags).ApplicationInfo;
        public IList<PackageInfo> GetInstalledPackages(int flags)
        {
            // Only the app itself and the packages added to the host are listed, while Android
            // also lists its system packages.
            var all = new List<InstalledPackage> { new InstalledPackage(AppResources.Manifest.Package, AppResources.Manifest.VersionName) };
            all.AddRange(AndroidHost.InstalledPackages);
            return all.Select(p => new PackageInfo { PackageName = p.Name, VersionName = p.VersionName,
                ApplicationInfo = new ApplicationInfo { PackageName = p.Name, DataDir = Path.Combine(AndroidHost.StorageRoot, "data", "data", p.Name) } }).ToList();
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
    [Flags] public enum ScreenLayout { SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
        public ScreenLayout ScreenLayout { get; set; }
        public bool IsLayoutSizeAtLeast(int size) => ((int)ScreenLayout & (int)ScreenLayout.SizeMask) >= size;
    }

    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Java.Lang.RuntimeException { public NotFoundException(string message) : base(message) { } }
        public Configuration Configuration => new Configuration { Orientation = AndroidHost.Orientation, ScreenLayout = AndroidHost.ScreenSize };
        public Drawable GetDrawable(int id) => new Drawable(AppResources.File("drawable", AppResources.Name("Drawable", id)));
    }

    public class ColorStateList : Java.Lang.Object { internal string Name; }
}

namespace Android.Database
{
    public interface ICursor
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        void Close();
    }

    class Cursor : Java.Lang.Object, ICursor
    {
        readonly string[] cols, row; int pos = -1;
        public Cursor(string[] cols, string[] row) { this.cols = cols; this.row = row; }
        public bool MoveToFirst() { pos = 0; return true; }
        public int GetColumnIndex(string columnName) => Array.IndexOf(cols, columnName);
        public string GetString(int columnIndex) => pos == 0 ? row[columnIndex] : throw new Java.Lang.IndexOutOfBoundsException("Index " + pos + " requested, with a size of 1");
        public void Close() { }
    }
}

namespace Android.Provider
{
    public static class OpenableColumns { public const string DisplayName = "_display_name", Size = "_size"; }
    public static class MediaStore { public static class Files { public static class FileColumns { public const string DisplayName = "_display_name"; } } }
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
            /// <summary>
            /// Names other than AndroidId give null here, whereas Android returns the stored value
            /// of that secure setting.
            /// </summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name) => name == AndroidId ? AndroidHost.AndroidId : null;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, OS.IParcelable
    {
        readonly string s;
        Uri(string s) { this.s = s; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);
        public string Scheme { get { int i = s.IndexOf(':'); return i > 0 ? s.Substring(0, i) : null; } }
        public string Authority => System.Uri.TryCreate(s, UriKind.Absolute, out var u) ? u.Authority : null;
        public string Path => System.Uri.TryCreate(s, UriKind.Absolute, out var u) ? System.Uri.UnescapeDataString(u.AbsolutePath) : s;
        public override string ToString() => s;
        public override bool Equals(object o) => o is Uri u && u.s == s;
        public override int GetHashCode() => s.GetHashCode();
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// The map knows only these extensions and any other gives null from
        /// GetMimeTypeFromExtension, while Android's map covers many more types.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string> {
            ["pdf"] = "application/pdf", ["txt"] = "text/plain", ["zip"] = "application/zip", ["xml"] = "text/xml", ["csv"] = "text/comma-separated-values",
            ["html"] = "text/html", ["json"] = "application/json", ["png"] = "image/png", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg",
            ["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" };
        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();
        public static string GetFileExtensionFromUrl(string url)
        {
            var p = url.Split('#', '?')[0];
            p = p.Substring(p.LastIndexOf('/') + 1);
            int dot = p.LastIndexOf('.');
            return dot >= 0 ? p.Substring(dot + 1) : "";
        }
        public string GetMimeTypeFromExtension(string extension) => extension != null && types.TryGetValue(extension.ToLowerInvariant(), out var t) ? t : null;
    }
}

namespace AndroidX.Core.Content
{
    public class FileProvider
    {
        public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file) => AndroidHost.FileProviderUri(authority, file.AbsolutePath);
    }
}
