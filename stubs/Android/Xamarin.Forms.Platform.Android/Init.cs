// Stands in for the Android init calls of FFImageLoading (cached image renderer) and Xamarin.Essentials.
using Android.App;
using Android.OS;

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer) { }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle) { }
    }
}
