// Stands in for part of the Android runtime: widgets (text, buttons, check boxes, lists with filters, search), text helpers and the web view.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }

    public class TextView : View
    {
        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
        string text = "";
        InputTypes inputType = InputTypes.ClassText;
        IInputFilter[] filters = new IInputFilter[0];
        readonly Drawable[] compound = new Drawable[4];
        public TextView(Context context) : base(context) { }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        // Setting the text runs the filters, then the text watchers synchronously (re-entrant, as on Android).
        public string Text
        {
            get => text;
            set
            {
                var old = text;
                var n = value ?? "";
                foreach (var f in filters) n = f.Filter(n);
                text = n; SelectionStart = SelectionEnd = n.Length;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        public float TextSize { get; set; } = 14;
        public Typeface Typeface { get; set; } = Typeface.Default;
        public ITransformationMethod TransformationMethod { get; set; }
        public bool SelectAllOnFocus { get; private set; }
        public InputTypes InputType
        {
            get => inputType;
            set
            {
                inputType = value;
                var v = value & (InputTypes)0xff0;
                TransformationMethod = (value & InputTypes.ClassText) != 0 && (v == InputTypes.TextVariationPassword) || (value & InputTypes.ClassNumber) != 0 && (v & InputTypes.NumberVariationPassword) != 0 ? PasswordTransformationMethod.Instance : null;
            }
        }
        /// <summary>
        /// Ignores the colors in this stub, unlike Android, which applies them to the text.
        /// </summary>
        public void SetTextColor(ColorStateList colors) { }
        /// <summary>
        /// The unit is ignored and the size is stored as given, whereas Android converts it by the
        /// unit and reports the text size in pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }
        public void SetFilters(IInputFilter[] filters) { this.filters = filters ?? new IInputFilter[0]; }
        public void SetSelectAllOnFocus(bool selectAllOnFocus) { SelectAllOnFocus = selectAllOnFocus; }
        public void SetSelection(int index) => SetSelection(index, index);
        public void SetSelection(int start, int stop)
        {
            if (start < 0 || stop > text.Length || start > text.Length) throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + stop + ") ends beyond length " + text.Length);
            SelectionStart = start; SelectionEnd = stop;
        }
        public void SelectAll() => SetSelection(0, text.Length);
        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            if (gainFocus && SelectAllOnFocus) SelectAll();
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom)
        {
            var ids = new[] { start, top, end, bottom };
            for (int i = 0; i < 4; i++)
            {
                compound[i] = ids[i] == 0 ? null : Context.GetDrawable(ids[i]);
                compound[i]?.SetBounds(0, 0, compound[i].IntrinsicWidth, compound[i].IntrinsicHeight);
            }
        }
        public Drawable[] GetCompoundDrawables() => (Drawable[])compound.Clone();
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));
        }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }

    public abstract class CompoundButton : Button
    {
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public void Toggle() => Checked = !Checked;
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class SearchView : LinearLayout
    {
        public class QueryTextChangeEventArgs : EventArgs { public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; } public bool Handled { get; set; } public string NewText { get; } }
        public class QueryTextSubmitEventArgs : EventArgs { public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; } public bool Handled { get; set; } public string Query { get; } }
        public SearchView(Context context) : base(context) { }
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
        public string Query { get; private set; } = "";
        public bool SubmitButtonEnabled { get; set; }
        /// <summary>
        /// Ignored in this stub, unlike Android, which sets whether the search field starts
        /// collapsed to an icon.
        /// </summary>
        public void SetIconifiedByDefault(bool iconified) { }
        /// <summary>
        /// The hint is dropped here, unlike Android, which shows it in the empty query field.
        /// </summary>
        public void SetQueryHint(string hint) { }
        public void SetQuery(string query, bool submit)
        {
            if (Query != (query ?? "")) { Query = query ?? ""; QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, Query)); }
            if (submit) QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, Query));
        }
    }

    public interface IAdapter { int Count { get; } Java.Lang.Object GetItem(int position); }
    public interface IListAdapter : IAdapter { }
    public interface IFilterable { Filter Filter { get; } }

    public abstract class Filter : Java.Lang.Object
    {
        protected internal abstract object PerformFiltering(string constraint);
        protected internal abstract void PublishResults(string constraint, object results);
        // Filtering runs off the main thread on Android and publishes on it: results arrive through the main queue.
        public void InvokeFilter(string constraint) { var r = PerformFiltering(constraint); AndroidHost.Post(() => PublishResults(constraint, r)); }
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        protected abstract object Item(int position);
        Java.Lang.Object IAdapter.GetItem(int position) { var o = Item(position); return o as Java.Lang.Object ?? new Java.Lang.Object(o); }
        internal event Action Changed;
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class ArrayAdapter<T> : BaseAdapter, IFilterable
    {
        readonly List<T> original; List<T> objects;
        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, (IList<T>)objects) { }
        public ArrayAdapter(Context context, int resource, IList<T> objects) { original = objects.ToList(); this.objects = original; Context = context; }
        public Context Context { get; }
        public override int Count => objects.Count;
        public T GetItem(int position) => objects[position];
        protected override object Item(int position) => objects[position];
        public Filter Filter => new ArrayFilter(this);
        // Keeps the items whose text, or one of its words, starts with the typed prefix (case-insensitive).
        sealed class ArrayFilter : Filter
        {
            readonly ArrayAdapter<T> a;
            public ArrayFilter(ArrayAdapter<T> a) { this.a = a; }
            protected internal override object PerformFiltering(string prefix)
            {
                if (string.IsNullOrEmpty(prefix)) return a.original.ToList();
                var p = prefix.ToLower();
                return a.original.Where(v => { var t = (v?.ToString() ?? "").ToLower(); return t.StartsWith(p) || t.Split(' ').Any(w => w.StartsWith(p)); }).ToList();
            }
            protected internal override void PublishResults(string constraint, object results) { a.objects = (List<T>)results; a.NotifyDataSetChanged(); }
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        protected AdapterView(Context context) : base(context) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public abstract IListAdapter Adapter { get; set; }
        public int Count => Adapter?.Count ?? 0;
        public Java.Lang.Object GetItemAtPosition(int position) => Adapter == null || position < 0 ? null : Adapter.GetItem(position);
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id)); return true;
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter adapter;
        public ListView(Context context) : base(context) { }
        public override IListAdapter Adapter
        {
            get => adapter;
            set { adapter = value; if (value is BaseAdapter b) b.Changed += () => { if (ChoiceMode != ChoiceMode.None) CheckedItemPosition = -1; }; }
        }
        public ChoiceMode ChoiceMode { get; set; }
        public bool TextFilterEnabled { get; set; }
        /// <summary>
        /// Only one position is kept, even in Multiple mode, where Android keeps a set of checked
        /// items and its getCheckedItemPosition gives -1.
        /// </summary>
        public int CheckedItemPosition { get; private set; } = -1;
        public string TextFilter { get; private set; }
        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.None) return;
            if (value) CheckedItemPosition = position; else if (CheckedItemPosition == position) CheckedItemPosition = -1;
        }
        public void SetFilterText(string filterText)
        {
            if (!TextFilterEnabled) return;
            TextFilter = filterText;
            (adapter as IFilterable)?.Filter.InvokeFilter(filterText);
        }
        public void ClearTextFilter() { if (TextFilter == null) return; TextFilter = null; (adapter as IFilterable)?.Filter.InvokeFilter(null); }
        public override bool PerformItemClick(View view, int position, long id)
        {
            // A click in Multiple mode changes no checked state here, unlike Android, which flips
            // the clicked item's checked state.
            if (ChoiceMode == ChoiceMode.Single) CheckedItemPosition = position;
            return base.PerformItemClick(view, position, id) || ChoiceMode != ChoiceMode.None;
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes { ClassText = 1, ClassNumber = 2, ClassPhone = 3, TextVariationPassword = 0x80, NumberVariationPassword = 0x10, NumberFlagSigned = 0x1000, NumberFlagDecimal = 0x2000, TextFlagCapCharacters = 0x1000 }
    public class TextChangedEventArgs : EventArgs { }
    public interface IInputFilter { string Filter(string source); }
    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter { public string Filter(string source) => source.ToUpper(); }
    public static class TextUtils { public static bool IsEmpty(string str) => string.IsNullOrEmpty(str); }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod { }
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod { public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod(); }
}

namespace Android.Webkit
{
    public enum CacheModes { Default = -1, Normal = 0, CacheElseNetwork = 1, NoCache = 2, CacheOnly = 3 }
    public class WebSettings : Java.Lang.Object
    {
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public bool JavaScriptEnabled { get; set; }
    }
    public class WebChromeClient : Java.Lang.Object { }
    public class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public WebChromeClient WebChromeClient { get; private set; }
        public string Url { get; private set; }
        public void SetWebChromeClient(WebChromeClient client) { WebChromeClient = client; }
        /// <summary>
        /// Only records the URL and loads nothing, unlike Android's WebView, which fetches and
        /// renders the page.
        /// </summary>
        public void LoadUrl(string url) { Url = url; }
        /// <summary>
        /// Keeps only the base URL and drops the data, which Android renders as the page.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { Url = baseUrl; }
    }
}
