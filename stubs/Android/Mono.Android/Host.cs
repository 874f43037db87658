// Stands in for the Android device and system the app runs on: its configuration, the main-thread queue, activity and
// permission management, content URIs, and the app's packaged resources and manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Host
{
    public sealed record InstalledPackage(string Name, string VersionName, params string[] Activities);

    public static class AndroidHost
    {
        public const string ReadPrivilegedPhoneState = "android.permission.READ_PRIVILEGED_PHONE_STATE";
        public const int Pid = 4242;
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly AutoResetEvent posted = new AutoResetEvent(false);
        static readonly Dictionary<string, string> content = new Dictionary<string, string>();
        static int mainThread, docs;
        static string tempRoot;

        // Device configuration.
        public static string StorageRoot { get; set; }
        public static string AppDir { get; set; } = AppContext.BaseDirectory;
        public static int SdkInt { get; set; }
        public static string AndroidId, Imei, Meid, Serial;
        public static ScreenLayout ScreenSize { get; set; }
        public static Content.Res.Orientation Orientation { get; set; }
        public static SurfaceOrientation Rotation { get; set; }
        public static List<InstalledPackage> InstalledPackages { get; } = new List<InstalledPackage>();
        public static List<Account> Accounts { get; } = new List<Account>();
        public static HashSet<string> PairedDevices { get; } = new HashSet<string>();
        // The RFCOMM channel of the paired devices' serial port service.
        public static int SerialPortChannel { get; set; }
        public static HashSet<string> Granted { get; } = new HashSet<string>();
        // The user's answer to a permission request (the permissions asked -> one result each); null grants all.
        public static Func<string[], Permission[]> AnswerPermissions { get; set; }

        // What happened on the device.
        public static Application App { get; private set; }
        public static List<Activity> Activities { get; } = new List<Activity>();
        public static List<Activity> Started { get; } = new List<Activity>();
        public static List<Intent> StartedIntents { get; } = new List<Intent>();
        public static List<string[]> PermissionRequests { get; } = new List<string[]>();
        public static List<(Activity Activity, Intent Intent, int RequestCode)> PendingResults { get; } = new List<(Activity, Intent, int)>();
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        public static Dialog LastDialog => Dialogs.LastOrDefault();
        public static List<string> BluetoothConnections { get; } = new List<string>();
        public static int OpenBluetoothSockets { get; internal set; }
        public static bool SoftInputShown { get; set; }
        public static bool ProcessKilled { get; private set; }
        public static string ExternalRoot => Path.Combine(StorageRoot, "storage", "emulated", "0");
        public static bool IsMainThread => System.Environment.CurrentManagedThreadId == mainThread;

        static AndroidHost() { Reset(); }

        public static void Reset(string storageRoot = null)
        {
            lock (queue) queue.Clear();
            if (tempRoot != null) try { Directory.Delete(tempRoot, true); } catch (IOException) { }
            StorageRoot = storageRoot ?? (tempRoot = Path.Combine(Path.GetTempPath(), "android-host-" + Guid.NewGuid().ToString("N").Substring(0, 8)));
            if (storageRoot != null) tempRoot = null;
            Directory.CreateDirectory(Path.Combine(ExternalRoot, OS.Environment.DirectoryDownloads));
            SdkInt = 33; AndroidId = "9774d56d682e549c"; Imei = Meid = Serial = null;
            ScreenSize = ScreenLayout.SizeNormal; Orientation = Content.Res.Orientation.Portrait; Rotation = SurfaceOrientation.Rotation0;
            foreach (var l in new System.Collections.IList[] { InstalledPackages, Accounts, Activities, Started, StartedIntents, PermissionRequests, PendingResults, Dialogs, BluetoothConnections }) l.Clear();
            PairedDevices.Clear(); Granted.Clear(); lock (content) content.Clear();
            AnswerPermissions = null; SoftInputShown = false; ProcessKilled = false; SerialPortChannel = 1; OpenBluetoothSockets = 0;
            AppResources.Clear();
            mainThread = System.Environment.CurrentManagedThreadId;
            App = new Application();
        }

        public static void Grant(params string[] permissions) { foreach (var p in permissions) Granted.Add(p); }
        public static void Install(string packageName, string versionName = "1.0", params string[] activities) => InstalledPackages.Add(new InstalledPackage(packageName, versionName, activities));

        // Main thread: actions run in order when the host drains the queue, after the code that posted them returns.
        public static void Post(Action action) { lock (queue) { if (ProcessKilled) return; queue.Enqueue(action); } posted.Set(); }
        public static int Drain()
        {
            mainThread = System.Environment.CurrentManagedThreadId;
            for (int n = 0; ; n++)
            {
                Action a;
                lock (queue) { if (queue.Count == 0) return n; a = queue.Dequeue(); }
                a();
            }
        }
        // Drains until the condition holds (or once, without one); false when the time runs out.
        public static bool RunMainLoop(Func<bool> until = null, int timeoutMs = 10000)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (true)
            {
                Drain();
                if (until == null || until()) return true;
                var left = timeoutMs - (int)sw.ElapsedMilliseconds;
                if (left <= 0) return false;
                posted.WaitOne(Math.Min(left, 20));
            }
        }

        // Activities.
        public static void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
        // A configuration change that the activity handles itself (its ConfigurationChanges).
        public static void ChangeConfiguration(Activity activity, Content.Res.Configuration config) => activity.PerformConfigurationChanged(config);
        public static T Launch<T>() where T : Activity => (T)Launch(typeof(T));
        public static Activity Launch(Type type)
        {
            var a = (Activity)Activator.CreateInstance(type);
            Activities.Add(a); Started.Add(a);
            CallActivityOnCreate(a, null);
            return a;
        }
        /// <summary>
        /// The activity is only dropped from the list. Android would go on to run onPause, onStop
        /// and onDestroy, and none of these callbacks exist or run here.
        /// </summary>
        internal static void Finished(Activity a) => Activities.Remove(a);
        internal static void Kill()
        {
            ProcessKilled = true;
            lock (queue) queue.Clear();
            Activities.Clear();
        }

        internal static void Start(Intent intent)
        {
            // Android (device and app's target SDK 24+): a file:// URI in an intent that leaves the app, or in a chooser's EXTRA_INTENT, throws.
            for (var i = intent; i != null && SdkInt >= 24 && AppResources.Manifest.TargetSdk >= 24 && (intent.ClassName == null || intent.Package != AppResources.Manifest.Package); i = i.GetParcelableExtra(Intent.ExtraIntent) as Intent)
                if (i.Data?.Scheme == "file") throw new FileUriExposedException(i.Data + " exposed beyond app through Intent.getData()");
            if (intent.Package != null && intent.Package != AppResources.Manifest.Package)
            {
                var p = InstalledPackages.FirstOrDefault(x => x.Name == intent.Package);
                if (p == null || intent.ClassName != null && !p.Activities.Contains(intent.ClassName))
                    throw new ActivityNotFoundException("Unable to find explicit activity class {" + intent.Package + "/" + (intent.ClassName ?? "") + "}; have you declared this activity in your AndroidManifest.xml?");
            }
            // An intent with no package is always accepted and recorded, even when no installed
            // package could handle it. Android throws ActivityNotFoundException when no activity
            // resolves an implicit intent.
            StartedIntents.Add(intent);
        }
        internal static void StartForResult(Activity a, Intent intent, int requestCode) { Start(intent); PendingResults.Add((a, intent, requestCode)); }
        // Delivers the result of the last activity started for a result (e.g. the document the user picked).
        public static void DeliverResult(Result resultCode, Intent data)
        {
            if (PendingResults.Count == 0) throw new InvalidOperationException("no activity is waiting for a result");
            var p = PendingResults[PendingResults.Count - 1];
            PendingResults.RemoveAt(PendingResults.Count - 1);
            p.Activity.PerformResult(p.RequestCode, resultCode, data);
        }

        // Permissions.
        public static Permission Check(string permission)
            => AppResources.Manifest.Permissions.Contains(permission) && (SdkInt < 23 || Granted.Contains(permission)) ? Permission.Granted : Permission.Denied;
        internal static void Demand(string permission, string what)
        {
            if (Check(permission) != Permission.Granted) throw new Java.Lang.SecurityException(what + ": The user " + Pid + " does not meet the requirements to access device identifiers (" + permission + ").");
        }
        internal static void Request(Activity a, string[] permissions, int requestCode)
        {
            PermissionRequests.Add(permissions);
            Post(() =>
            {
                var asked = permissions.Where(p => !Granted.Contains(p)).ToArray();
                var answer = AnswerPermissions?.Invoke(asked) ?? asked.Select(p => Permission.Granted).ToArray();
                for (int i = 0; i < answer.Length && i < asked.Length; i++)
                    if (answer[i] == Permission.Granted && AppResources.Manifest.Permissions.Contains(asked[i])) Granted.Add(asked[i]);
                // An empty answer to a non-empty request gives an empty results array, as for a
                // request the user interrupted. Android then also passes an empty permissions
                // array, while here the requested permissions are passed unchanged.
                var results = asked.Length > 0 && answer.Length == 0 ? new Permission[0] : permissions.Select(Check).ToArray();
                a.OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }

        // Content URIs: a picked document and FileProvider URIs map to files under the storage root.
        public static Net.Uri DocumentUri(string path)
        {
            var u = Net.Uri.Parse("content://com.android.providers.downloads.documents/document/" + Interlocked.Increment(ref docs));
            lock (content) content[u.ToString()] = path;
            return u;
        }
        public static string ContentPath(Net.Uri uri, bool required = true)
        {
            string p = null;
            if (uri.Scheme == "file") p = uri.Path;
            else lock (content) content.TryGetValue(uri.ToString(), out p);
            if (p == null && required) throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            return p;
        }
        internal static Net.Uri FileProviderUri(string authority, string file)
        {
            if (!AppResources.Manifest.Providers.TryGetValue(authority, out var paths)) throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            if (paths == null) throw new Java.Lang.IllegalArgumentException("Missing android.support.FILE_PROVIDER_PATHS meta-data");
            var pkg = AppResources.Manifest.Package;
            var roots = XDocument.Load(AppResources.File("xml", paths)).Root.Elements().Select(e =>
            {
                var b = e.Name.LocalName switch
                {
                    "external-path" => ExternalRoot, "root-path" => "/", "files-path" => Path.Combine(StorageRoot, "data", "data", pkg, "files"),
                    "cache-path" => Path.Combine(StorageRoot, "data", "data", pkg, "cache"), "external-files-path" => Path.Combine(ExternalRoot, "Android", "data", pkg, "files"),
                    "external-cache-path" => Path.Combine(ExternalRoot, "Android", "data", pkg, "cache"), _ => null
                };
                return (name: (string)e.Attribute(XName.Get("name")), dir: b == null ? null : Path.GetFullPath(Path.Combine(b, (string)e.Attribute("path") ?? ".")).TrimEnd('/') + "/");
            }).Where(r => r.dir != null && file.StartsWith(r.dir)).OrderByDescending(r => r.dir.Length).ToList();
            if (roots.Count == 0) throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + file);
            var rel = file.Substring(roots[0].dir.Length);
            var u = Net.Uri.Parse("content://" + authority + "/" + Uri.EscapeDataString(roots[0].name) + "/" + string.Join("/", rel.Split('/').Select(Uri.EscapeDataString)));
            lock (content) content[u.ToString()] = file;
            return u;
        }
    }

    // The app's packaged resources (Resources/...) and manifest (Properties/AndroidManifest.xml), found under AndroidHost.AppDir;
    // ids map back to names through the app's Resource class.
    static class AppResources
    {
        internal sealed class ManifestInfo
        {
            public string Package, VersionName;
            public int TargetSdk;
            public HashSet<string> Permissions = new HashSet<string>();
            public Dictionary<string, string> Providers = new Dictionary<string, string>();
        }
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        static ManifestInfo manifest;
        static Dictionary<string, Dictionary<string, int>> ids;
        internal static void Clear() { manifest = null; ids = null; }

        internal static ManifestInfo Manifest
        {
            get
            {
                if (manifest != null) return manifest;
                var root = XDocument.Load(Path.Combine(AndroidHost.AppDir, "Properties", "AndroidManifest.xml")).Root;
                var m = new ManifestInfo { Package = (string)root.Attribute("package"), VersionName = (string)root.Attribute(A + "versionName"),
                    TargetSdk = (int?)root.Element("uses-sdk")?.Attribute(A + "targetSdkVersion") ?? 1 };
                foreach (var p in root.Elements("uses-permission")) m.Permissions.Add((string)p.Attribute(A + "name"));
                foreach (var p in root.Descendants("provider"))
                {
                    var res = (string)p.Elements("meta-data").FirstOrDefault()?.Attribute(A + "resource");
                    foreach (var a in ((string)p.Attribute(A + "authorities") ?? "").Split(';')) m.Providers[a] = res?.Substring(res.IndexOf('/') + 1);
                }
                return manifest = m;
            }
        }

        static Dictionary<string, Dictionary<string, int>> Ids
        {
            get
            {
                if (ids != null) return ids;
                var t = AndroidHost.Started.Select(a => a.GetType().Assembly).Concat(AppDomain.CurrentDomain.GetAssemblies())
                    .Where(a => !a.IsDynamic && !Framework(a.GetName().Name)).SelectMany(Types).FirstOrDefault(x => x.Name == "Resource" && x.GetNestedType("Layout") != null);
                if (t == null) throw new Resources.NotFoundException("the app's Resource class was not found");
                return ids = t.GetNestedTypes().ToDictionary(n => n.Name, n => n.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetValue(null)));
            }
        }
        static bool Framework(string n) => n == "Mono.Android" || n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("Xamarin.Forms.Core") || n.StartsWith("xunit") || n == "netstandard";
        static IEnumerable<Type> Types(Assembly a) { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } }

        internal static string Name(string kind, int id)
            => Ids.TryGetValue(kind, out var d) ? d.FirstOrDefault(p => p.Value == id).Key ?? throw NotFound($"Resource ID #0x{id:x}") : throw NotFound($"Resource ID #0x{id:x}");
        internal static int Id(string kind, string name)
            => Ids.TryGetValue(kind, out var d) && d.TryGetValue(name, out var v) ? v : throw NotFound($"Resource {kind}.{name} is not in the app's Resource class");
        static Resources.NotFoundException NotFound(string m) => new Resources.NotFoundException(m);

        static IEnumerable<string> Dirs(string type)
        {
            var r = Path.Combine(AndroidHost.AppDir, "Resources");
            return Directory.Exists(r) ? Directory.GetDirectories(r).Where(d => Path.GetFileName(d) == type || Path.GetFileName(d).StartsWith(type + "-")) : new string[0];
        }
        internal static string File(string type, string name)
            => Dirs(type).SelectMany(Directory.GetFiles).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f).Replace(".9", ""), name, StringComparison.OrdinalIgnoreCase))
               ?? throw NotFound($"File res/{type}/{name.ToLowerInvariant()} not found");
        static bool InValues(string element, string name)
            => Dirs("values").SelectMany(d => Directory.GetFiles(d, "*.xml")).Any(f => XDocument.Load(f).Root.Elements(element).Any(e => ((string)e.Attribute("name"))?.Replace('.', '_') == name));
        internal static string Style(int id)
        {
            var n = Name("Style", id);
            return InValues("style", n) ? n : throw NotFound($"Style resource ID #0x{id:x} ({n}) is not in values/styles.xml");
        }
        internal static ColorStateList Color(int id)
        {
            var n = Name("Color", id);
            try { File("color", n); } catch (Resources.NotFoundException) { if (!InValues("color", n)) throw; }
            return new ColorStateList { Name = n };
        }
    }
}
