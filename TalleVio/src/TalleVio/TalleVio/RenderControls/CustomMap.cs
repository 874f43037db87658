using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms.Maps;

namespace TalleVio.RenderControls
{
    /// <summary>
    /// A map whose renderer draws CustomPins as markers.
    /// </summary>
    public class CustomMap : Map
    {
        public List<CustomPin> CustomPins { get; set; }
    }

    public class CustomPin
    {
        public Pin Pin { get; set; }
        public string Id { get; set; }
        public ICommand ActionCommand { get; set; }
        public bool Selezionato { get; set; }
    }
}
