// Stands in for part of the Android runtime: activities, the application, dialogs (Android.App and AndroidX AppCompat) and the splash screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
    }

    public class Application : ContextWrapper
    {
        public static Context Context => AndroidHost.App;
        public override Context ApplicationContext => this;
        // Outside an activity Android wants NEW_TASK: below SDK 24, and from 28 unless the app targets 24 to 27.
        public override void StartActivity(Intent intent)
        {
            int target = AppResources.Manifest.TargetSdk;
            if (!intent.Flags.HasFlag(ActivityFlags.NewTask) && (AndroidHost.SdkInt < 24 || AndroidHost.SdkInt >= 28 && (target < 24 || target >= 28)))
                throw new Util.AndroidRuntimeException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag. Is this really what you want?");
            base.StartActivity(intent);
        }
    }

    public class Activity : ContextWrapper
    {
        public Application Application => AndroidHost.App;
        public bool IsFinishing { get; private set; }
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public View CurrentFocus { get; internal set; }
        /// <summary>
        /// Unlike Android, where an override of onCreate or onResume that skips the base call makes
        /// the system throw SuperNotCalledException, these bodies are empty and nothing checks the
        /// call. Here only OnConfigurationChanged is checked, through PerformConfigurationChanged.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnRestart() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        bool calledBase;
        public virtual void OnConfigurationChanged(Content.Res.Configuration newConfig) { calledBase = true; }
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            AndroidHost.Finished(this);
        }
        public Permission CheckSelfPermission(string permission) => AndroidHost.Check(permission);
        public void RequestPermissions(string[] permissions, int requestCode) => AndroidHost.Request(this, permissions, requestCode);
        public void StartActivityForResult(Intent intent, int requestCode) => AndroidHost.StartForResult(this, intent, requestCode);
        internal void PerformCreate(Bundle b) { OnCreate(b); if (!IsFinishing) OnResume(); }
        internal void PerformResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal void PerformConfigurationChanged(Content.Res.Configuration config)
        {
            calledBase = false;
            OnConfigurationChanged(config);
            if (!calledBase) throw new Util.SuperNotCalledException("Activity " + GetType().FullName + " did not call through to super.onConfigurationChanged()");
        }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool canceled;
        internal readonly IBinder Token = new Binder();
        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public event EventHandler CancelEvent;
        internal View Content;
        public void SetCancelable(bool flag) { Cancelable = flag; }
        /// <summary>
        /// Only the side effect of true is kept, which on Android also makes the dialog cancelable.
        /// Passing false, which on Android stops touches outside the window from cancelling, has no
        /// effect here.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { if (cancel) Cancelable = true; }
        public void Show()
        {
            if (IsShowing) return;
            IsShowing = true; canceled = false;
            if (Content != null) Content.AttachedToken = Token;
            if (!AndroidHost.Dialogs.Contains(this)) AndroidHost.Dialogs.Add(this);
        }
        public void Hide() { IsShowing = false; }
        public void Dismiss() { IsShowing = false; if (Content != null) Content.AttachedToken = null; }
        // Like Android, the cancel listener is posted on the main queue: it runs after the caller's handler returns.
        public void Cancel()
        {
            if (!canceled) { canceled = true; AndroidHost.Post(() => CancelEvent?.Invoke(this, EventArgs.Empty)); }
            Dismiss();
        }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
        public View FindViewById(int id) => Content?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
    }

    public class AlertDialog : Dialog
    {
        internal readonly AlertParams P;
        internal AlertDialog(AlertParams p) : base(p.Context) { P = p; Content = p.Build(this); SetCancelable(p.Cancelable); }
        public int ThemeResId => P.Theme;
        public string Title => P.Title;
        public View View => P.View;
        public ListView ListView => P.List;
        public Button GetButton(int whichButton) => P.Buttons.TryGetValue(whichButton, out var b) ? b : null;
        public class Builder : AlertParams.Builder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, 0) { }
            public Builder(Context context, int themeResId) : base(context, themeResId) { }
            protected override AlertDialog Make(AlertParams p) => new AlertDialog(p);
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity { }

    public class AlertDialog : Android.App.AlertDialog
    {
        internal AlertDialog(AlertParams p) : base(p) { }
        public new class Builder : AlertParams.Builder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, 0) { }
            public Builder(Context context, int themeResId) : base(context, themeResId) { }
            protected override AlertDialog Make(AlertParams p) => new AlertDialog(p);
        }
    }
}

namespace AndroidX.Core.SplashScreen
{
    public sealed class SplashScreen : Java.Lang.Object
    {
        SplashScreen() { }
        /// <summary>
        /// The activity is ignored and nothing is shown, whereas the AndroidX call installs the
        /// splash screen on that activity's window.
        /// </summary>
        public static SplashScreen InstallSplashScreen(Android.App.Activity activity) => new SplashScreen();
    }
}

namespace Android.Host
{
    using Android.App;

    // What an alert dialog builder records; the dialog's views are built from it.
    public class AlertParams
    {
        internal Context Context; internal int Theme; internal bool Cancelable = true;
        internal string Title, Message; internal View View; internal string[] Items; internal int Checked = -1;
        internal EventHandler<DialogClickEventArgs> ItemHandler;
        internal readonly List<(int which, string text, EventHandler<DialogClickEventArgs> h)> ButtonDefs = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
        internal readonly Dictionary<int, Button> Buttons = new Dictionary<int, Button>();
        internal ListView List;

        internal View Build(AlertDialog d)
        {
            var root = new LinearLayout(Context);
            if (Message != null) root.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = Message });
            if (Items != null)
            {
                List = new ListView(Context) { Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItemSingleChoice, Items) };
                List.ChoiceMode = ChoiceMode.Single; List.SetItemChecked(Checked, true);
                List.ItemClick += (s, e) => ItemHandler?.Invoke(d, new DialogClickEventArgs(e.Position));
                root.AddView(List);
            }
            if (View != null) root.AddView(View);
            foreach (var (which, text, h) in ButtonDefs)
            {
                var b = new Button(Context) { Id = Android.Resource.Id.Button1 - 1 - which, Text = text };
                b.Click += (s, e) => { h?.Invoke(d, new DialogClickEventArgs(which)); d.Dismiss(); };
                Buttons[which] = b;
                root.AddView(b);
            }
            return root;
        }

        public abstract class Builder<TB, TD> : Java.Lang.Object where TB : Builder<TB, TD> where TD : AlertDialog
        {
            readonly AlertParams p = new AlertParams();
            protected Builder(Context context, int themeResId)
            {
                if (themeResId != 0) AppResources.Style(themeResId);
                p.Context = context; p.Theme = themeResId;
            }
            protected abstract TD Make(AlertParams p);
            TB Me => (TB)this;
            public Context Context => p.Context;
            public TB SetTitle(string title) { p.Title = title; return Me; }
            public TB SetMessage(string message) { p.Message = message; return Me; }
            /// <summary>
            /// The icon file is only looked up, so an unknown id throws, but it is not stored and
            /// the dialog has no icon. The Android builder keeps the icon and shows it in the
            /// title.
            /// </summary>
            public TB SetIcon(int iconId) { AppResources.File("drawable", AppResources.Name("Drawable", iconId)); return Me; }
            public TB SetView(View view) { p.View = view; return Me; }
            public TB SetCancelable(bool cancelable) { p.Cancelable = cancelable; return Me; }
            public TB SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Btn(-1, text, handler);
            public TB SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Btn(-2, text, handler);
            TB Btn(int which, string text, EventHandler<DialogClickEventArgs> h) { p.ButtonDefs.RemoveAll(b => b.which == which); p.ButtonDefs.Add((which, text, h)); return Me; }
            public TB SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) { p.Items = items; p.Checked = checkedItem; p.ItemHandler = handler; return Me; }
            public TD Create() => Make(p);
            public TD Show() { var d = Create(); d.Show(); return d; }
        }
    }
}
