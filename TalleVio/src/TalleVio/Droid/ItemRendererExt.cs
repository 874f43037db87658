/*
 * Replaces the Syncfusion list view item renderer with one whose OnClick override is empty and
 * does not call the base, so the base click handling for items never runs.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using TalleVio.Droid;
using Syncfusion.ListView.XForms.Android;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.ListView.XForms.ListViewItem), typeof(ItemRendererExt))]
namespace TalleVio.Droid
{
    public class ItemRendererExt : ListViewItemRenderer
    {
        public ItemRendererExt(Context context) : base(context)
        {
        }

        public override void OnClick(Android.Views.View view)
        {
        }

    }
}
