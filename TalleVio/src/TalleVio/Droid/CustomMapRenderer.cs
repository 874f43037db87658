/*
 * Draws a CustomMap's pins as Google Maps markers and reacts when one is tapped. OnMapReady keeps
 * the native map, subscribes to marker clicks and applies the zoom and scroll flags. Markers are
 * rebuilt only when IsVisible changes to true, and an IsEnabled change to true only swaps icons to
 * mark the selected pin. The customPins and ListMarkers fields are filled on the IsVisible path
 * and read by the click and IsEnabled paths, so taps before the map is first shown find no pins.
 * Pins and markers are matched by equal latitude and longitude.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using MGeo = Android.Gms.Maps.Model;
using TalleVio.Droid;
using TalleVio.RenderControls;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CustomMap), typeof(CustomMapRenderer))]
namespace TalleVio.Droid
{
    public class CustomMapRenderer : MapRenderer, IOnMapReadyCallback
    {
        /// <summary>
        /// Taken from CustomMap.CustomPins when the map becomes visible; it stays null until then,
        /// so marker clicks do nothing before that.
        /// </summary>
        private List<CustomPin> customPins;

        /// <summary>
        /// Native markers added on the last rebuild, in the same order as customPins, so icons can
        /// be changed without adding markers again.
        /// </summary>
        private List<Marker> ListMarkers = new List<Marker>();
        public CustomMapRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }





        /// <summary>
        /// The HasZoomEnabled and HasScrollEnabled values are read only here, so changing them
        /// later does not reach the native settings through this method.
        /// </summary>
        protected override void OnMapReady(GoogleMap map)
        {

            this.NativeMap = map;
            NativeMap.MarkerClick += NativeMap_MarkerClick;
            NativeMap.UiSettings.ZoomControlsEnabled = Map.HasZoomEnabled;
            NativeMap.UiSettings.ZoomGesturesEnabled = Map.HasZoomEnabled;
            NativeMap.UiSettings.ScrollGesturesEnabled = Map.HasScrollEnabled;
        }

        private void NativeMap_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            if (customPins != null)
            {
                // Finds the first pin at the marker's exact coordinates; if two pins share a
                // position, the earlier one in the list always wins.
                var cp = customPins.FirstOrDefault(f => f.Pin.Position.Latitude == e.Marker.Position.Latitude && f.Pin.Position.Longitude == e.Marker.Position.Longitude);

                if (cp != null)
                {
                    LatLng latLng = new LatLng(cp.Pin.Position.Latitude, cp.Pin.Position.Longitude);
                    // Keeps the current zoom, so the camera only pans to centre the tapped pin.
                    float zoomValue = NativeMap.CameraPosition.Zoom;
                    NativeMap.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(latLng, zoomValue));

                    // The command gets the whole CustomPin as its parameter; a pin with no command
                    // only pans.
                    cp.ActionCommand?.Execute(cp);
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "IsVisible")
            {

                var formsMap = (CustomMap)sender;

                if (formsMap.IsVisible && NativeMap != null)
                {
                    // Clear removes every marker, including those from an earlier showing, and the
                    // list is replaced so it holds only the markers added below.
                    NativeMap.Clear();
                    ListMarkers = new List<Marker>();

                    // CustomPins is enumerated directly, so it must be set before the map becomes
                    // visible.
                    customPins = formsMap.CustomPins;
                    foreach (var p in customPins)
                    {
                        var marker = new MarkerOptions();
                        LatLng ll = new LatLng(p.Pin.Position.Latitude, p.Pin.Position.Longitude);
                        marker.SetPosition(ll);
                        marker.SetTitle(p.Pin.Label);
                        marker.SetSnippet(p.Pin.Address);
                        // Selezionato picks the highlighted icon; every other pin gets the plain
                        // one.
                        if (p.Selezionato)
                        {
                            marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.MarkerSelect));
                        }
                        else
                        {
                            marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Marker));
                        }

                        ListMarkers.Add(NativeMap.AddMarker(marker));
                    }

                }

            }
            // Restyles the existing markers without adding any, using the element's current
            // CustomPins rather than the stored field.
            if (e.PropertyName == "IsEnabled" && NativeMap != null)
            {

                var formsMap = (CustomMap)sender;
                if (formsMap.IsEnabled)
                {
                    // Only the first pin marked Selezionato is highlighted. For example, with pins
                    // A (selected) and B, A's marker gets MarkerSelect and B's gets Marker; with
                    // none selected, all get Marker.
                    var cp = formsMap.CustomPins.FirstOrDefault(a => a.Selezionato);
                    foreach (var m in ListMarkers)
                    {
                        if (cp != null && m.Position.Latitude == cp.Pin.Position.Latitude && m.Position.Longitude == cp.Pin.Position.Longitude)
                        {
                            m.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.MarkerSelect));
                            // Skips the reset below so the selected marker keeps its highlighted
                            // icon.
                            continue;
                        }

                        m.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Marker));

                    }

                }

            }


        }
    }
}
