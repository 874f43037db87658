// Stands in for the Xamarin.Forms Android platform: Forms.Init (platform services on the Android host, renderer and
// [Dependency] registration), ExportRendererAttribute, FormsAppCompatActivity and Platform.CreateRendererWithContext.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Views;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.SetIdiom(activity.Resources.Configuration.IsLayoutSizeAtLeast((int)ScreenLayout.SizeLarge) ? TargetIdiom.Tablet : TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }

        sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// Gives an empty dictionary, whereas Xamarin.Forms fills it with the platform's device
            /// styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        sealed class AndroidPlatformServices : IPlatformServices
        {
            readonly Context context;
            public AndroidPlatformServices(Context context) { this.context = context; }
            public bool IsInvokeRequired => !AndroidHost.IsMainThread;
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// Always Light here, whatever the device setting, unlike Xamarin.Forms, which reads
            /// the system's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) => AndroidHost.Post(action);
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Header: return 96;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Caption: return 12;
                    default: return typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Picker).IsAssignableFrom(targetElementType) ? 18 : 14;
                }
            }
            public Color GetNamedColor(string name) => Color.Default;
            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                using (var c = new HttpClient()) return new MemoryStream(await c.GetByteArrayAsync(uri, cancellationToken));
            }
            public void OpenUriAction(Uri uri) => context.StartActivity(new Intent(Intent.ActionView).SetData(global::Android.Net.Uri.Parse(uri.AbsoluteUri)).SetFlags(ActivityFlags.NewTask));
            // Like a handler's PostDelayed: the callback runs on the main queue and repeats while it returns true.
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer t = null;
                t = new Timer(_ => AndroidHost.Post(() => { if (callback()) t.Change(interval, Timeout.InfiniteTimeSpan); else t.Dispose(); }));
                t.Change(interval, Timeout.InfiniteTimeSpan);
            }
            public void QuitApplication() => (context as global::Android.App.Activity)?.Finish();
            /// <summary>
            /// Reports the requested width and height instead of measuring a native view, as
            /// Xamarin.Forms does.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(view.WidthRequest, view.HeightRequest));
            public Ticker CreateTicker() => throw new NotSupportedException("animations do not run on the Android host stand-in");
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("isolated storage is not available on the Android host stand-in");
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        // The renderer registered for the element's type (or its nearest base type), built with its (Context) constructor.
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context)
                ?? throw new InvalidOperationException("No renderer is registered for " + element.GetType().FullName);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        // The tab bar and toolbar layouts are inflated when the activity builds its views.
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var inflater = LayoutInflater.From(this);
            if (TabLayoutResource != 0) inflater.Inflate(TabLayoutResource, null);
            if (ToolbarResource != 0) inflater.Inflate(ToolbarResource, null);
        }

        protected void LoadApplication(Application application)
        {
            // Only sets the current application and sends it the start message, while
            // Xamarin.Forms also builds the main page and shows it in the activity.
            if (!Forms.IsInitialized) throw new InvalidOperationException("Call Forms.Init (activity, bundle) before LoadApplication");
            Xamarin.Forms.Application.Current = application ?? throw new ArgumentNullException(nameof(application));
            application.SendStart();
        }
    }
}
