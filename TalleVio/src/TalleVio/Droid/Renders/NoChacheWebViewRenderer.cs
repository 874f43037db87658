/*
 * Replaces the renderer for every Xamarin.Forms WebView, so each native web view has its cache
 * mode turned off, JavaScript enabled and a plain WebChromeClient attached.
 */
using Android.Content;
using Android.Webkit;
using TalleVio.Droid.Renders;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(NoChacheWebViewRenderer))]

namespace TalleVio.Droid.Renders
{
    public class NoChacheWebViewRenderer : Xamarin.Forms.Platform.Android.WebViewRenderer
    {
        public NoChacheWebViewRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // The control is null when the element is being removed, so there is nothing to set.
            if (Control == null)
            {
                return;
            }



            Android.Webkit.WebView browser = this.Control;

            // NoCache makes each load go to the network instead of reusing cached responses.
            browser.Settings.CacheMode = CacheModes.NoCache;
            browser.Settings.JavaScriptEnabled = true;
            browser.SetWebChromeClient(new WebChromeClient());


        }
    }
}
