using Xamarin.Forms;

namespace TalleVio
{
    /// <summary>
    /// The Forms application that the Android activity loads.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            MainPage = new ContentPage();
        }
    }
}
