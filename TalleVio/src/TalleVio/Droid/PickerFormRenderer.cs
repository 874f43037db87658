/*
 * Android Picker renderer that styles the native control and replaces its popup with a
 * non-cancelable single-choice AlertDialog that has an OK button. OnClick fills the dialog from
 * the element's Title, Items and SelectedIndex and stores both the builder and the shown dialog in
 * fields. ListClicked reads the tapped position, writes it to SelectedIndex, clears focus and
 * closes the dialog through the stored field. The button handlers and ListClicked each clear
 * builder, and OnClick builds a fresh one every time the picker is tapped.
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
using Picker = Xamarin.Forms.Picker;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Internals;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Picker),typeof(TalleVio.Droid.PickerFormRenderer))]
namespace TalleVio.Droid
{
    /// <summary>
    /// This registers for the same Picker type as BindablePickerRenderer; only one of the two
    /// registrations is used.
    /// </summary>
    public class PickerFormRenderer : Xamarin.Forms.Platform.Android.PickerRenderer, Xamarin.Forms.Platform.Android.IPickerRenderer
    {
        AndroidX.AppCompat.App.AlertDialog.Builder builder;
        /// <summary>
        /// Holds the shown dialog so ListClicked can dismiss it after a row is picked.
        /// </summary>
        AndroidX.AppCompat.App.AlertDialog dialog;
        public PickerFormRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        /// <summary>
        /// Gives access to SetValueFromRenderer, used when a row is tapped.
        /// </summary>
        IElementController ElementController => Element;
  
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                // Applied only once the native control exists, so a null Control keeps its default
                // styling.
                Control.SetBackground(Context.GetDrawable(Resource.Drawable.dropdown));
                Control.SetTextColor(Context.GetColorStateList(Resource.Color.textcolor));            }
        }

        /// <summary>
        /// This dialog has only an OK button and cannot be cancelled from outside, so OK closes it
        /// without changing the selection.
        /// </summary>
        void Xamarin.Forms.Platform.Android.IPickerRenderer.OnClick()
        {
            Picker view = base.Element;

            builder = new AlertDialog.Builder(Context, Resource.Style.DialogTheme);
            // A missing Title shows as an empty title.
            builder.SetTitle(view.Title ?? "");
            builder.SetPositiveButton("OK", PositiveButton);
            // The current SelectedIndex marks the already chosen row when the dialog opens.
            builder.SetSingleChoiceItems(view.Items.ToArray(), Element.SelectedIndex, ListClicked);
            builder.SetCancelable(false);
            // Keeping the shown dialog lets ListClicked close it without a reference from the
            // click arguments.
            dialog = builder.Show();
        }

        protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }

        private void PositiveButton(object s, Android.Content.DialogClickEventArgs e)
        {
            // OK closes the dialog through AlertDialog's own button behaviour; this only drops the
            // builder.
            builder = null;
        }
        private void NegativeButton(object s, Android.Content.DialogClickEventArgs e)
        {
            builder = null;
        }
        /// <summary>
        /// Picking an item commits it and closes the dialog straight away.
        /// </summary>
        private void ListClicked(object sender, Android.Content.DialogClickEventArgs e)
        {
            Picker view = base.Element;
            // The rows come from Items in the same order, so e.Which indexes Items directly.
            var text = view.Items[e.Which];
            ElementController.SetValueFromRenderer(Picker.SelectedIndexProperty, text);
            if (base.Element != null)
            {
                // For example, tapping the first row sets SelectedIndex to 0.
                Element.SelectedIndex = e.Which;
                Control?.ClearFocus();
                dialog.Dismiss();
                builder = null;
            }
        }
    }

}
