/*
 * Android renderer for EntryForm. When an element is attached, it sets the background and text
 * colour and then either adds a password visibility toggle or applies the numeric, all-caps and
 * select-all options from the element. Numeric entries reformat their text on every change through
 * FormUtility, with a flag that stops the formatting's own edits from re-entering the handler.
 * OnDrawableTouchListenerPassword switches masking on and off when the trailing icon is tapped.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using TalleVio.Droid.AL;
using TalleVio.Droid;
using TalleVio.RenderControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ResolutionGroupName("TalleVio")]
[assembly: Xamarin.Forms.ExportRenderer(typeof(TalleVio.RenderControls.EntryForm), typeof(EntryFormRenderer))]

namespace TalleVio.Droid
{
    public class EntryFormRenderer : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        /// <summary>
        /// Re-entry guard: formatting changes the text, which raises TextChanged again, and this
        /// flag makes that nested call return at once.
        /// </summary>
        private bool inTextChange = false;
        public EntryFormRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Nothing is configured while the native control or the new element is missing, for
            // example when the element is being detached.
            if (Control != null && e.NewElement != null)
            {
                Control.SetBackground(Context.GetDrawable(Resource.Drawable.cellsfondomult));
                Control.SetTextColor(Context.GetColorStateList(Resource.Color.textcolor));
                // Password entries skip the numeric, all-caps and select-all options completely.
                if (e.NewElement.IsPassword)
                {
                    // Puts the eye icon in the end slot, which in left-to-right layouts is the
                    // right drawable, the one the touch listener reads at index 2.
                    Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.EyePwdOpened_36x18, 0);
                    Control.SetOnTouchListener(new OnDrawableTouchListenerPassword());


                }
                else
                {
                    if (e.NewElement.Keyboard == Keyboard.Numeric)
                    {
                        // Decimal numbers are allowed; without the signed flag the keyboard offers
                        // no minus key.
                        Control.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                        Control.TextChanged += Control_TextChangedNumeric;
                    }
                    // This cast holds because the renderer is registered only for EntryForm.
                    var customEntry = (RenderControls.EntryForm)e.NewElement;
                    if (customEntry.AllCapitalized)
                    {
                        // SetFilters replaces every existing input filter with this single caps
                        // filter.
                        Control.SetFilters(new IInputFilter[] { new InputFilterAllCaps() });
                    }
                    if (customEntry.SelectAllText)
                    {
                        Control.SetSelectAllOnFocus(true);
                    }
                }
            }
        }

        private void Control_TextChangedNumeric(object sender, Android.Text.TextChangedEventArgs e)
        {


            if (inTextChange)
                return;
            inTextChange = true;
            var editText = (EditText)sender;

            // Runs with the guard set, so the edit made by the formatter does not start another
            // pass.
            FormUtility.TextChageFormatDecimalNumber(ref editText);
            inTextChange = false;

        }
    }

    /// <summary>
    /// Touch listener for password fields: a tap that ends on the eye icon toggles between masked
    /// and plain text and swaps the icon to match.
    /// </summary>
    public class OnDrawableTouchListenerPassword : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        /// <summary>
        /// Returns true to consume the touch only when it toggles; every other touch returns false,
        /// so the EditText still moves the cursor and takes focus as usual.
        /// </summary>
        public bool OnTouch(Android.Views.View v, MotionEvent e)
        {
            if ((v is EditText) && e.Action == MotionEventActions.Up)
            {
                // The hit zone is the drawable's width plus 30 pixels from the right edge: for a
                // 600-pixel-wide field with a 36-pixel icon, a lift at x of 534 or more toggles.
                EditText editTxt = (EditText)v;
                // GetX is relative to the view, so it is measured against the view's width.
                if (e.GetX() >= (editTxt.Width - editTxt.GetCompoundDrawables()[2].Bounds.Width()) - 30)
                {
                    // A null transformation means the text is currently shown in plain form, so
                    // masking is turned back on and the opened-eye icon is restored.
                    if (editTxt.TransformationMethod is null)
                    {
                        editTxt.TransformationMethod = Android.Text.Method.PasswordTransformationMethod.Instance;
                        editTxt.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.EyePwdOpened_36x18, 0);

                    }
                    else
                    {
                        editTxt.TransformationMethod = null;
                        editTxt.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.EyePwdClosed_56x27, 0);
                    }

                    // Consuming the lift keeps the tap from also moving the cursor.
                    return true;
                }
            }


            return false;
        }
    }
}
