/*
 * Plain data classes forming a tree: a response holds a status string and an array of results,
 * each with text fields and a geometry holding one location.
 */
namespace NORVOTOR.Droid
{
    public class GooglePlacesResponse
    {
        public string status { get; set; }
        public results[] results { get; set; }
    }
    public class results
    {
        public geometry geometry { get; set; }
        public string name { get; set; }
        public string reference { get; set; }
        public string vicinity { get; set; }
    }
    public class geometry
    {
        public location location { get; set; }
    }
    public class location
    {
        /// <summary>
        /// Coordinates are held as text, so callers must parse them before doing arithmetic.
        /// </summary>
        public string lat { get; set; }
        public string lng { get; set; }
    }

}
