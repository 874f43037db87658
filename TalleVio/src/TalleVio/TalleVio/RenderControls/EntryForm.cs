/*
 * Adds two bindable bool flags to a Forms Entry, AllCapitalized and SelectAllText, both false
 * unless set.
 */
using Xamarin.Forms;

namespace TalleVio.RenderControls
{
    /// <summary>
    /// An Entry whose renderer can force capitals and select all the text on focus.
    /// </summary>
    public class EntryForm : Entry
    {
        /// <summary>
        /// Both properties are registered on EntryForm with default false, so an entry that never
        /// sets them reads false.
        /// </summary>
        public static readonly BindableProperty AllCapitalizedProperty = BindableProperty.Create(nameof(AllCapitalized), typeof(bool), typeof(EntryForm), false);
        public static readonly BindableProperty SelectAllTextProperty = BindableProperty.Create(nameof(SelectAllText), typeof(bool), typeof(EntryForm), false);

        /// <summary>
        /// CLR wrapper over the bindable property, so bindings, styles and direct code read and
        /// write one stored value.
        /// </summary>
        public bool AllCapitalized
        {
            get { return (bool)GetValue(AllCapitalizedProperty); }
            set { SetValue(AllCapitalizedProperty, value); }
        }

        public bool SelectAllText
        {
            get { return (bool)GetValue(SelectAllTextProperty); }
            set { SetValue(SelectAllTextProperty, value); }
        }
    }
}
