using System.Globalization;
using System.Runtime.CompilerServices;

namespace TalleVio.Tests
{
    internal static class Culture
    {
        // The app runs on Italian devices and parses numbers as typed there ("22,5").
        [ModuleInitializer]
        internal static void ItIT() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("it-IT");
    }
}
