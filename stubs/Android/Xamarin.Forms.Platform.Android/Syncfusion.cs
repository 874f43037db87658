// Stands in for the Syncfusion list view item (the Forms view and its Android renderer) and the popup layout's Android init.
using Android.Content;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace Syncfusion.ListView.XForms
{
    public class ListViewItem : Xamarin.Forms.Grid { }
}

namespace Syncfusion.ListView.XForms.Android
{
    // The item's native view passes its clicks to OnClick.
    public class ListViewItemRenderer : ViewRenderer<ListViewItem, global::Android.Views.ViewGroup>, AView.IOnClickListener
    {
        public ListViewItemRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<ListViewItem> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && e.OldElement == null) Control.SetOnClickListener(this);
        }

        public virtual void OnClick(AView view) { }
    }
}

namespace Syncfusion.XForms.Android.PopupLayout
{
    public static class SfPopupLayoutRenderer
    {
        public static void Init() { }
    }
}
