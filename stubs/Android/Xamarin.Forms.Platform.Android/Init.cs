// Stands in for the Android init calls of FFImageLoading (cached image renderer) and Xamarin.Essentials (current activity).
using Android.App;
using Android.OS;

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static bool IsInitialized { get; private set; }
        public static void Init(bool? enableFastRenderer) { IsInitialized = true; }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }
        public static void Init(Activity activity, Bundle bundle) { CurrentActivity = activity; }
    }
}
