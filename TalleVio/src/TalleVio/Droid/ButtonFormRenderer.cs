/*
 * Android renderer registered for ButtonForm; it extends the stock Xamarin.Forms button renderer,
 * and its draw override only calls the base, so the button draws the same way the standard one
 * does.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using TalleVio.Droid;
using TalleVio.RenderControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ResourcesColor = Android.Resource.Color;



[assembly: ExportRenderer(typeof(ButtonForm), typeof(ButtonFormRenderer))]

namespace TalleVio.Droid
{
    public class ButtonFormRenderer : Xamarin.Forms.Platform.Android.ButtonRenderer
    {
        public ButtonFormRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
        
        }
    }
}
