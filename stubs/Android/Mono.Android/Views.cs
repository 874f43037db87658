// Stands in for part of the Android runtime: views, layout inflation, input events, the input method manager, window and graphics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
    public enum KeyEventActions { Down = 0, Up = 1 }
    public enum Keycode { Back = 4, Del = 67, Enter = 66, Tab = 61 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x;
        public MotionEventActions Action { get; private set; }
        /// <summary>
        /// Only the action and x are kept. The times, y and meta state are dropped, which Android's
        /// Obtain stores in the event.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent { Action = action, x = x };
        public float GetX() => x;
    }

    public class View : Java.Lang.Object
    {
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }
        public interface IOnClickListener { void OnClick(View v); }
        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
        IOnTouchListener touch; IOnClickListener clickListener;
        internal IBinder AttachedToken;
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public int Id { get; set; } = -1;
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; } = true;
        public bool IsFocused { get; private set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public IBinder WindowToken { get { var v = this; while (v.Parent != null) v = v.Parent; return v.AttachedToken; } }
        public event EventHandler Click;
        public event EventHandler<KeyEventArgs> KeyPress;
        public void Layout(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; }
        /// <summary>
        /// The background is discarded here, whereas Android draws the drawable behind the view.
        /// </summary>
        public void SetBackground(Drawable background) { }
        public void SetOnTouchListener(IOnTouchListener l) { touch = l; }
        public void SetOnClickListener(IOnClickListener l) { clickListener = l; }
        public virtual bool PerformClick()
        {
            if (Click == null && clickListener == null) return false;
            Click?.Invoke(this, EventArgs.Empty); clickListener?.OnClick(this); return true;
        }
        /// <summary>
        /// Only the touch listener is consulted here; Android also passes the event to OnTouchEvent
        /// when the listener doesn't consume it.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e) => touch != null && touch.OnTouch(this, e);
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress == null) return false;
            var a = new KeyEventArgs(true, e.KeyCode, e);
            KeyPress(this, a);
            return a.Handled;
        }
        public bool RequestFocus()
        {
            if (!Focusable || Visibility != ViewStates.Visible) return false;
            // The view that held focus before keeps IsFocused true in this stub; on Android it
            // loses focus when another view takes it.
            IsFocused = true; OnFocusChanged(true, FocusSearchDirection.Down, null);
            if (Context is App.Activity a) a.CurrentFocus = this;
            return true;
        }
        public virtual void ClearFocus()
        {
            if (!IsFocused) return;
            IsFocused = false; OnFocusChanged(false, 0, null);
            if (Context is App.Activity a && a.CurrentFocus == this) a.CurrentFocus = null;
        }
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
        protected virtual void OnDraw(Canvas canvas) { }
        public View FindViewById(int id) => Find(id);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public virtual void AddView(View child)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalArgumentException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.Parent = this; children.Add(child);
        }
        public virtual void RemoveView(View child) { if (children.Remove(child)) child.Parent = null; }
        internal override View Find(int id)
        {
            if (Id == id) return this;
            foreach (var c in children) { var f = c.Find(id); if (f != null) return f; }
            return null;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var path = AppResources.File("layout", AppResources.Name("Layout", resource));
            var v = Build(XDocument.Load(path).Root);
            if (root != null && attachToRoot) { root.AddView(v); return root; }
            return v;
        }
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        View Build(XElement e)
        {
            View v;
            switch (e.Name.LocalName)
            {
                case "LinearLayout": v = new LinearLayout(context); break;
                case "TextView": v = new TextView(context); break;
                case "EditText": v = new EditText(context); break;
                case "Button": v = new Button(context); break;
                case "CheckBox": v = new CheckBox(context); break;
                case "ListView": v = new ListView(context); break;
                case "SearchView": v = new SearchView(context); break;
                default:
                    // A name without a dot that is not in the list above throws here, whereas
                    // Android also tries the built-in framework widget packages. A dotted custom
                    // class name becomes a plain ViewGroup here, while Android instantiates that
                    // class.
                    if (!e.Name.LocalName.Contains(".")) throw new InflateException("Binary XML file: Error inflating class " + e.Name.LocalName);
                    v = new ViewGroup(context); break;
            }
            var id = (string)e.Attribute(A + "id");
            if (id != null) v.Id = AppResources.Id("Id", id.Substring(id.IndexOf('/') + 1));
            // Only the id and text attributes are applied; Android applies every attribute the
            // view supports.
            if (v is TextView t && e.Attribute(A + "text") is XAttribute tx) t.Text = tx.Value;
            if (v is ViewGroup g) foreach (var c in e.Elements()) g.AddView(Build(c));
            return v;
        }
    }

    public class InflateException : Java.Lang.RuntimeException { public InflateException(string message) : base(message) { } }

    public class Display : Java.Lang.Object { public SurfaceOrientation Rotation => AndroidHost.Rotation; }
    public interface IWindowManager : Runtime.IJavaObject { Display DefaultDisplay { get; } }
    class WindowManager : Java.Lang.Object, IWindowManager { public Display DefaultDisplay { get; } = new Display(); }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// The view and flags are not checked here and the result is always true; Android returns
        /// false when the view is not the one the input method is serving.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags) { AndroidHost.SoftInputShown = true; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { AndroidHost.SoftInputShown = !AndroidHost.SoftInputShown; }
        // A null token (no window, or no focused view) does nothing, as on Android.
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            if (windowToken == null || !AndroidHost.SoftInputShown) return false;
            AndroidHost.SoftInputShown = false; return true;
        }
    }
}

namespace Android.Graphics
{
    public class Point : Java.Lang.Object { public int X, Y; }
    public class Rect : Java.Lang.Object
    {
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left, Top, Right, Bottom;
        public int Width() => Right - Left;
    }
    public class Canvas : Java.Lang.Object { }
    public class Typeface : Java.Lang.Object
    {
        readonly string family;
        Typeface(string f) { family = f; }
        public static Typeface Default { get; } = new Typeface("sans-serif");
        public static Typeface Monospace { get; } = new Typeface("monospace");
        public override string ToString() => family;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }
        // Intrinsic size: a bitmap's image size (PNG header), a shape's <size> (density 1).
        internal Drawable(string file)
        {
            var b = System.IO.File.ReadAllBytes(file);
            if (b.Length > 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') { IntrinsicWidth = Be(b, 16); IntrinsicHeight = Be(b, 20); }
            else if (file.EndsWith(".xml") && System.Xml.Linq.XDocument.Load(file).Descendants().FirstOrDefault(e => e.Name.LocalName == "size") is System.Xml.Linq.XElement z)
            { IntrinsicWidth = Dp(z, "width"); IntrinsicHeight = Dp(z, "height"); }
        }
        static int Be(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
        static int Dp(System.Xml.Linq.XElement e, string a) => int.TryParse(new string(((string)e.Attribute(System.Xml.Linq.XName.Get(a, "http://schemas.android.com/apk/res/android")) ?? "").TakeWhile(char.IsDigit).ToArray()), out var v) ? v : -1;
        public int IntrinsicWidth { get; } = -1;
        public int IntrinsicHeight { get; } = -1;
        public Rect Bounds { get; private set; } = new Rect();
        public void SetBounds(int left, int top, int right, int bottom) { Bounds = new Rect(left, top, right, bottom); }
    }
}
