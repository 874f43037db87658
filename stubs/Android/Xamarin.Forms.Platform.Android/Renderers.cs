// Stands in for the Xamarin.Forms Android renderers: the renderer bases (element, native control, element and property
// change notifications) and the Entry, Picker, Button, SearchBar and WebView renderers the app derives from.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using AButton = Android.Widget.Button;
using AView = Android.Views.View;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IPickerRenderer { void OnClick(); }

    public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }
        public TElement Element { get; private set; }
        VisualElement IVisualElementRenderer.Element => Element;
        protected bool AutoPackage { get; set; } = true;
        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null) element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
            if (element != null) UpdateState();
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName || e.PropertyName == VisualElement.IsEnabledProperty.PropertyName) UpdateState();
        }

        void UpdateState()
        {
            Visibility = Element.IsVisible ? ViewStates.Visible : ViewStates.Invisible;
            Enabled = Element.IsEnabled;
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context) { }
        public TNativeView Control { get; private set; }
        /// <summary>
        /// Builds the control with its (Context) constructor, whereas the Xamarin.Forms base gives
        /// null and leaves creating the control to each renderer.
        /// </summary>
        protected virtual TNativeView CreateNativeControl() => (TNativeView)Activator.CreateInstance(typeof(TNativeView), Context);

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null) RemoveView(Control);
            Control = control;
            AddView(control);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (e.NewElement != null && Control == null) SetNativeControl(CreateNativeControl());
            base.OnElementChanged(e);
        }
    }

    // The native text and the Entry's Text follow each other; a password entry hides its text.
    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        public EntryRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null) return;
            if (e.OldElement == null) Control.TextChanged += (s, a) => { if (Element != null && Element.Text != Control.Text) ((IElementController)Element).SetValueFromRenderer(Entry.TextProperty, Control.Text); };
            // Only IsPassword and Text reach the native field here; the Xamarin.Forms renderer
            // also maps placeholder, colors, keyboard and other Entry properties.
            if (e.NewElement.IsPassword) Control.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            Control.Text = e.NewElement.Text;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Entry.TextProperty.PropertyName && Control.Text != (Element.Text ?? "")) Control.Text = Element.Text;
        }
    }

    // A click on the (not focusable) text field opens the renderer's choice (IPickerRenderer.OnClick); the field shows the
    // selected item.
    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null) return;
            if (e.OldElement == null)
            {
                Control.Focusable = false;
                // This base does not implement IPickerRenderer, so a click does nothing unless a
                // derived renderer does, unlike Xamarin.Forms, whose picker renderer opens its
                // choice dialog itself.
                Control.Click += (s, a) => (this as IPickerRenderer)?.OnClick();
            }
            UpdatePicker();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Picker.SelectedIndexProperty.PropertyName || e.PropertyName == Picker.TitleProperty.PropertyName) UpdatePicker();
        }

        void UpdatePicker()
        {
            // With no valid selection the field is left empty and the Title is never shown, while
            // Xamarin.Forms shows the title as the field's hint.
            Control.Text = Element.SelectedIndex >= 0 && Element.SelectedIndex < Element.Items.Count ? Element.Items[Element.SelectedIndex] : null;
        }
    }

    // A click on the native button clicks the Forms button (Clicked and Command).
    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        public ButtonRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null) return;
            if (e.OldElement == null) Control.Click += (s, a) => ((IButtonController)Element)?.SendClicked();
            Control.Text = e.NewElement.Text;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Button.TextProperty.PropertyName) Control.Text = Element.Text;
        }
    }

    // The typed query sets the SearchBar's Text; submitting it presses the search button.
    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
    {
        public SearchBarRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null) return;
            if (e.OldElement == null)
            {
                Control.SetIconifiedByDefault(false);
                Control.QueryTextChange += (s, a) => ((IElementController)Element)?.SetValueFromRenderer(SearchBar.TextProperty, a.NewText);
                Control.QueryTextSubmit += (s, a) => { ((ISearchBarController)Element)?.OnSearchButtonPressed(); a.Handled = true; };
            }
            Control.SetQueryHint(e.NewElement.Placeholder);
            Control.SetQuery(e.NewElement.Text, false);
        }
    }

    // The web view loads the WebView's source: a URL, or HTML with its base URL.
    public class WebViewRenderer : ViewRenderer<WebView, AWebView>
    {
        public WebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null) Load();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == WebView.SourceProperty.PropertyName) Load();
        }

        void Load()
        {
            if (Element.Source is UrlWebViewSource u && u.Url != null) Control.LoadUrl(u.Url);
            else if (Element.Source is HtmlWebViewSource h) Control.LoadDataWithBaseURL(h.BaseUrl, h.Html, "text/html", "UTF-8", null);
        }
    }
}
