/*
 * Renders the app's custom Forms controls on the Android host and drives each native view as a
 * user would: typing, focusing, touching, clicking a list row, tapping a map marker. Render starts
 * the host, creates the renderer for a Forms element and runs the main loop, so queued work is
 * done before assertions read the native control. Several tests then check both the native state
 * and the Forms element it is bound to.
 */
using System;
using System.Linq;
using Android.Gms.Maps;
using Android.Host;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using TalleVio.Droid;
using TalleVio.Droid.AL;
using TalleVio.Droid.Renders;
using TalleVio.RenderControls;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace TalleVio.Tests
{
    // The app's controls through the renderers that Forms.Init registered, created as Forms does on the host.
    public class ControlsTests
    {
        /// <summary>
        /// configure is handed to HostFixture.Start, which is how SearchBar_HeightBySdkLevel sets
        /// the SDK level. IsAssignableFrom fails the test if the renderer is not a T.
        /// </summary>
        static T Render<T>(VisualElement element, Action configure = null) where T : IVisualElementRenderer
        {
            var main = HostFixture.Start(configure);
            var r = Platform.CreateRendererWithContext(element, main);
            AndroidHost.RunMainLoop();
            return Assert.IsAssignableFrom<T>(r);
        }

        [Fact]
        public void ButtonAndListItem_GetTheAppRenderers()
        {
            // IsType demands exactly the app's renderer classes, not a subclass or a Forms
            // default.
            Assert.IsType<ButtonFormRenderer>(Render<IVisualElementRenderer>(new ButtonForm()));
            Assert.IsType<ItemRendererExt>(Render<IVisualElementRenderer>(new Syncfusion.ListView.XForms.ListViewItem()));
        }

        // Numeric entries turn '.' into the decimal comma and keep only the last mark; password fields skip numeric and caps.
        [Theory]
        [InlineData(false, true, false, "12.5", "12,5")]
        [InlineData(false, true, false, "1.234.5", "1234,5")]
        [InlineData(false, false, true, "abc.1", "ABC.1")]
        [InlineData(false, false, false, "abc.1", "abc.1")]
        [InlineData(true, true, true, "ab.c.d", "ab.c.d")]
        public void EntryForm_Typing(bool password, bool numeric, bool caps, string typed, string expected)
        {
            var entry = new EntryForm { IsPassword = password, Keyboard = numeric ? Keyboard.Numeric : Keyboard.Default, AllCapitalized = caps };
            var r = Render<EntryFormRenderer>(entry);

            // Setting Text on the native field runs the same text-change handling as typing. For
            // example, '1.234.5' drops the earlier dot and turns the last one into a comma, giving
            // '1234,5'.
            r.Control.Text = typed;

            Assert.Equal(expected, r.Control.Text);
            // The corrected text also reaches the Forms entry, so the value flows from native back
            // to Forms.
            Assert.Equal(expected, entry.Text);
        }

        [Fact]
        public void EntryForm_SelectAllOnFocus()
        {
            var r = Render<EntryFormRenderer>(new EntryForm { SelectAllText = true, Text = "ABC" });
            // Focusing with SelectAllText selects the whole 'ABC', from 0 to 3.
            r.Control.RequestFocus();
            Assert.Equal((0, 3), (r.Control.SelectionStart, r.Control.SelectionEnd));
        }

        [Fact]
        public void EntryForm_PasswordEye_TogglesOnTheEndDrawable()
        {
            var r = Render<EntryFormRenderer>(new EntryForm { IsPassword = true, Text = "segreto" });
            var t = r.Control;
            // Laid out 300 wide, the end drawable sits at the right edge, so x 290 lands on it and
            // x 100 does not.
            t.Layout(0, 0, 300, 40);
            bool Touch(float x) => t.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, x, 20, 0));
            Assert.Same(PasswordTransformationMethod.Instance, t.TransformationMethod);
            // Index 2 of GetCompoundDrawables is the right drawable, the eye icon.
            Assert.NotNull(t.GetCompoundDrawables()[2]);

            // A release away from the eye is not consumed, and the text stays masked. Each release
            // on the eye is consumed and flips masking off, then back to
            // PasswordTransformationMethod.
            Assert.False(Touch(100));
            Assert.NotNull(t.TransformationMethod);
            Assert.True(Touch(290));
            Assert.Null(t.TransformationMethod);
            Assert.True(Touch(290));
            Assert.Same(PasswordTransformationMethod.Instance, t.TransformationMethod);
        }

        [Fact]
        public void Picker_ClickOpensChoice_ItemSelects()
        {
            var picker = new Picker { Title = "Colore", Items = { "Rosso", "Verde", "Blu" } };
            var r = Render<PickerRenderer>(picker);

            // A click opens a dialog titled with the picker's Title that can't be cancelled.
            // Clicking row 1 sets SelectedIndex to 1, writes 'Verde' into the field and closes the
            // dialog.
            r.Control.PerformClick();
            var d = HostFixture.Shown();
            Assert.Equal("Colore", d.Title);
            Assert.False(d.Cancelable);
            d.ListView.PerformItemClick(null, 1, 1);

            Assert.Equal(1, picker.SelectedIndex);
            Assert.Equal("Verde", r.Control.Text);
            Assert.False(d.IsShowing);
        }

        [Fact]
        public void CustomMap_MarkersWhenVisible_IconsFollowSelection_TapRunsPinCommand()
        {
            CustomPin tapped = null;
            // Three pins, with only the middle one selected; each pin's command records the pin it
            // receives in tapped.
            var pins = new[] { (45.1, 9.1, false), (45.2, 9.2, true), (45.3, 9.3, false) }.Select((p, i) => new CustomPin
            {
                Id = "P" + i, Selezionato = p.Item3, ActionCommand = new Command<CustomPin>(c => tapped = c),
                Pin = new Pin { Position = new Position(p.Item1, p.Item2), Label = "L" + i, Address = "A" + i }
            }).ToList();
            var map = new CustomMap { CustomPins = pins, IsVisible = false, HasScrollEnabled = false };
            var gmap = ((MapView)Render<CustomMapRenderer>(map).Control).Map;
            Assert.False(gmap.UiSettings.ScrollGesturesEnabled);
            Assert.True(gmap.UiSettings.ZoomControlsEnabled);
            // While the map is hidden no markers are placed. HasScrollEnabled false turns off
            // scroll gestures, while zoom controls keep their default on.
            Assert.Empty(gmap.Markers);

            map.IsVisible = true;
            // Becoming visible places one marker per pin in list order, with Label as title and
            // Address as snippet; the selected pin gets the MarkerSelect icon.
            Assert.Equal(new[] { "L0/A0", "L1/A1", "L2/A2" }, gmap.Markers.Select(m => m.Title + "/" + m.Snippet));
            Assert.Equal(new[] { Resource.Drawable.Marker, Resource.Drawable.MarkerSelect, Resource.Drawable.Marker }, gmap.Markers.Select(m => m.Icon.ResourceId));

            pins[1].Selezionato = false; pins[2].Selezionato = true;
            // Selezionato changes are followed by IsEnabled going off and on, after which the
            // icons follow the new selection.
            map.IsEnabled = false;
            map.IsEnabled = true;
            Assert.Equal(new[] { Resource.Drawable.Marker, Resource.Drawable.Marker, Resource.Drawable.MarkerSelect }, gmap.Markers.Select(m => m.Icon.ResourceId));

            // Tapping a marker runs that pin's ActionCommand with the pin as argument and centres
            // the camera on its position.
            gmap.TapMarker(gmap.Markers[2]);
            Assert.Same(pins[2], tapped);
            Assert.Equal((45.3, 9.3), (gmap.CameraPosition.Target.Latitude, gmap.CameraPosition.Target.Longitude));
        }

        [Theory]
        [InlineData(23, -1)]
        [InlineData(24, 40)]
        public void SearchBar_HeightBySdkLevel(int sdk, double height)
        {
            var bar = new SearchBar();
            // SdkInt is set in configure, so the renderer is built under that level: 23 leaves
            // HeightRequest at the Forms default of -1, while 24 fixes it at 40.
            Render<SearchBarFromRenderer>(bar, () => AndroidHost.SdkInt = sdk);
            Assert.Equal(height, bar.HeightRequest);
        }

        [Fact]
        public void WebView_NoCache_JavaScript()
        {
            // The renderer turns the cache off, enables JavaScript, attaches a chrome client and
            // loads the source URL.
            var w = Render<NoChacheWebViewRenderer>(new Xamarin.Forms.WebView { Source = "http://127.0.0.1/report" }).Control;
            Assert.Equal(Android.Webkit.CacheModes.NoCache, w.Settings.CacheMode);
            Assert.True(w.Settings.JavaScriptEnabled);
            Assert.NotNull(w.WebChromeClient);
            Assert.Equal("http://127.0.0.1/report", w.Url);
        }

        // Thousands separators and two decimals under it-IT, the cursor after the same digits; text that is not a number stays as typed.
        [Theory]
        [InlineData("1234,5", 2, "1.234,50", 3)]
        [InlineData("1.234.567,8", 11, "1.234.567,80", 11)]
        [InlineData("abc", 1, "abc", 1)]
        public void FormUtility_ThousandsFormatting(string typed, int cursor, string expected, int expectedCursor)
        {
            var t = new EditText(Android.App.Application.Context) { Text = typed };
            t.SetSelection(cursor);
            // '1234,5' with the cursor after '12' becomes '1.234,50', with the cursor at 3, still
            // after '12'. At the end of '1.234.567,8' the cursor stays at 11, after the '8' and
            // before the added 0.
            FormUtility.TextChageFormatDecimalNumberMigliaia(ref t);
            Assert.Equal((expected, expectedCursor), (t.Text, t.SelectionStart));
        }
    }
}
