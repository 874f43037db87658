/*
 * Renderer for every Xamarin.Forms SearchBar: on Android 7.0 (N) and later, a newly attached
 * element has its requested height forced to 40.
 */
using Xamarin.Forms;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using TalleVio.Droid;
using TalleVio.RenderControls;
using Android.Graphics.Drawables;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SearchBar), typeof(SearchBarFromRenderer))]

namespace TalleVio.Droid
{
    public class SearchBarFromRenderer : SearchBarRenderer
    {
        public SearchBarFromRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            // Acts only when an element is first attached; a replacement, where OldElement is set,
            // or a removal leaves the height untouched.
            if (e.OldElement != null || Element == null)
            {
                return;
            }
            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.N)
            {               
                // This overwrites any HeightRequest set in XAML or code on those versions.
                Element.HeightRequest = 40;
            }
        }
    }
}
