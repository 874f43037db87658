/*
 * Android renderer for the Xamarin.Forms Picker that restyles the native control and, when it is
 * tapped, shows its own single-choice AlertDialog in place of the default popup. OnElementChanged
 * applies the dropdown background and text colour once a native control exists. OnClick builds the
 * dialog from the picker's Title, Items and SelectedIndex and keeps it in the builder and dialog
 * fields. ListClicked later writes the chosen index back to the element and closes the dialog
 * through that stored field. Both button handlers and ListClicked clear builder, and a new one is
 * made each time the picker opens.
 */
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using AndroidX.AppCompat.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Picker), typeof(TalleVio.Droid.BindablePickerRenderer))]
namespace TalleVio.Droid
{
    public class BindablePickerRenderer : Xamarin.Forms.Platform.Android.PickerRenderer, Xamarin.Forms.Platform.Android.IPickerRenderer
    {
        /// <summary>
        /// Set by OnClick and cleared by the click handlers; dialog is the instance ListClicked
        /// dismisses.
        /// </summary>
        AndroidX.AppCompat.App.AlertDialog.Builder builder;
        AndroidX.AppCompat.App.AlertDialog dialog;
        public BindablePickerRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        /// <summary>
        /// Exposes the element as IElementController so ListClicked can call SetValueFromRenderer.
        /// </summary>
        IElementController ElementController => Element;


        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                // Styling is applied only when the native control exists; with a null Control the
                // default look stays.
                Control.SetBackground(Context.GetDrawable(Resource.Drawable.dropdown));
                Control.SetTextColor(Context.GetColorStateList(Resource.Color.textcolor));
            }
        }

        protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }

        /// <summary>
        /// Replaces the default picker popup with a single-choice dialog that cannot be dismissed
        /// by tapping outside it; the only ways out are a list tap or ANNULLA.
        /// </summary>
        void Xamarin.Forms.Platform.Android.IPickerRenderer.OnClick()
        {
            Picker view = base.Element;

            builder = new AlertDialog.Builder(Context, Resource.Style.DialogTheme);
            // A null Title becomes an empty title instead of being passed through.
            builder.SetTitle(view.Title ?? "");
            builder.SetNegativeButton("ANNULLA", NegativeButton);
            // A SelectedIndex of -1 shows the list with no item checked.
            builder.SetSingleChoiceItems(view.Items.ToArray(), Element.SelectedIndex, ListClicked);
            builder.SetCancelable(false);
            // Show both creates and displays the dialog, and the result is kept so ListClicked can
            // close it later.
            dialog = builder.Show();
        }

        private void PositiveButton(object s, Android.Content.DialogClickEventArgs e)
        {
            builder = null;
        }
        private void NegativeButton(object s, Android.Content.DialogClickEventArgs e)
        {
            // The dialog's button closes it on its own; this only drops the builder reference and
            // leaves the selection unchanged.
            builder = null;
        }
        private void ListClicked(object sender, Android.Content.DialogClickEventArgs e)
        {
            Picker view = base.Element;
            // e.Which indexes Items directly, because the dialog rows were built from Items in the
            // same order.
            var text = view.Items[e.Which];
            // This write is immediately followed by the index assignment below.
            ElementController.SetValueFromRenderer(Picker.SelectedIndexProperty, text);
            if (base.Element != null)
            {
                // e.Which is the tapped row's position, so tapping the third row sets
                // SelectedIndex to 2.
                Element.SelectedIndex = e.Which;
                Control?.ClearFocus();
                // The dialog closes only when a list item is tapped.
                dialog.Dismiss();
                builder = null;
            }
        }
    }
}
