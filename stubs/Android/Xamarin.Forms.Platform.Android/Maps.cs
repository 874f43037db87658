// Stands in for the Google Maps Android API (map view, map, markers, camera) and the Xamarin.Forms Maps Android renderer
// and init. The host (or a test) taps a marker with GoogleMap.TapMarker.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Host;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId) { ResourceId = resourceId; }
        public int ResourceId { get; }
    }

    public static class BitmapDescriptorFactory
    {
        // The drawable must be one of the app's resources (Resources.NotFoundException otherwise).
        public static BitmapDescriptor FromResource(int resourceId)
        {
            global::Android.App.Application.Context.Resources.GetDrawable(resourceId);
            return new BitmapDescriptor(resourceId);
        }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        internal Marker(MarkerOptions o) { Position = o.Position ?? throw new Java.Lang.IllegalArgumentException("no position"); Title = o.Title; Snippet = o.Snippet; Icon = o.Icon; }
        public LatLng Position { get; }
        public string Title { get; }
        public string Snippet { get; }
        public BitmapDescriptor Icon { get; private set; }
        public void SetIcon(BitmapDescriptor icon) { Icon = icon; }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }
    }
}

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback { void OnMapReady(GoogleMap googleMap); }

    public sealed class CameraUpdate : Java.Lang.Object { internal CameraPosition Position; }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { Position = new CameraPosition(latLng, zoom) };
    }

    public sealed class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool ZoomGesturesEnabled { get; set; } = true;
        public bool ScrollGesturesEnabled { get; set; } = true;
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(bool handled, Marker marker) { Handled = handled; Marker = marker; }
            public bool Handled { get; set; }
            public Marker Marker { get; }
        }
        readonly List<Marker> markers = new List<Marker>();
        internal GoogleMap() { }
        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public UiSettings UiSettings { get; } = new UiSettings();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);
        public IReadOnlyList<Marker> Markers => markers;
        public Marker AddMarker(MarkerOptions options) { var m = new Marker(options); markers.Add(m); return m; }
        public void Clear() => markers.Clear();
        /// <summary>
        /// The camera jumps to the new position at once, whereas Google Maps moves it over an
        /// animation.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) { CameraPosition = update.Position; }

        // The user taps a marker that is on the map.
        public bool TapMarker(Marker marker)
        {
            if (!markers.Contains(marker)) throw new InvalidOperationException("the marker is not on the map");
            var e = new MarkerClickEventArgs(true, marker);
            MarkerClick?.Invoke(this, e);
            return e.Handled;
        }
    }

    // The map arrives on the main thread after GetMapAsync returns.
    public class MapView : global::Android.Views.ViewGroup
    {
        public MapView(Context context) : base(context) { }
        public GoogleMap Map { get; private set; }
        public void GetMapAsync(IOnMapReadyCallback callback) => AndroidHost.Post(() => callback.OnMapReady(Map ??= new GoogleMap()));
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }
        /// <summary>
        /// Only sets the flag, unlike Xamarin.Forms Maps, which also initializes the Google Maps
        /// services.
        /// </summary>
        public static void Init(global::Android.App.Activity activity, Bundle bundle) { IsInitialized = true; }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    // Asks its MapView for the map; OnMapReady keeps it as NativeMap and copies the Forms map's zoom and scroll flags.
    public class MapRenderer : ViewRenderer<Map, MapView>, IOnMapReadyCallback
    {
        public MapRenderer(Context context) : base(context) { AutoPackage = false; }
        protected GoogleMap NativeMap { get; set; }
        protected Map Map => Element;

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && e.OldElement == null)
            {
                if (!FormsMaps.IsInitialized) throw new InvalidOperationException("Call Xamarin.FormsMaps.Init (activity, bundle) before using a map");
                Control.GetMapAsync(this);
            }
        }

        void IOnMapReadyCallback.OnMapReady(GoogleMap map) => OnMapReady(map);

        /// <summary>
        /// Adds no pins and leaves the map type and visible region as they are, unlike the
        /// Xamarin.Forms Maps renderer, which applies them when the map is ready.
        /// </summary>
        protected virtual void OnMapReady(GoogleMap map)
        {
            NativeMap = map;
            map.UiSettings.ZoomControlsEnabled = map.UiSettings.ZoomGesturesEnabled = Map.HasZoomEnabled;
            map.UiSettings.ScrollGesturesEnabled = Map.HasScrollEnabled;
        }
    }
}
