// Stand-in for Xamarin.Forms.Maps (Map, Pin, Position): the Forms map view the app's CustomMap builds on.
namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public static readonly BindableProperty HasZoomEnabledProperty = BindableProperty.Create(nameof(HasZoomEnabled), typeof(bool), typeof(Map), true);
        public static readonly BindableProperty HasScrollEnabledProperty = BindableProperty.Create(nameof(HasScrollEnabled), typeof(bool), typeof(Map), true);

        public bool HasZoomEnabled
        {
            get { return (bool)GetValue(HasZoomEnabledProperty); }
            set { SetValue(HasZoomEnabledProperty, value); }
        }

        public bool HasScrollEnabled
        {
            get { return (bool)GetValue(HasScrollEnabledProperty); }
            set { SetValue(HasScrollEnabledProperty, value); }
        }
    }

    public class Pin
    {
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }
    }

    public readonly struct Position
    {
        /// <summary>
        /// Stores both values as given, while Xamarin.Forms.Maps clamps latitude to -90..90 and
        /// longitude to -180..180.
        /// </summary>
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }
}
