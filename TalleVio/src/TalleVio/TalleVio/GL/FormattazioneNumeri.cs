using System.Globalization;

namespace ZI.GL
{
    public static class FormattazioneNumeri
    {
        /// <summary>
        /// The value with the thousands separator and the given number of decimals, current culture.
        /// </summary>
        public static string FormatNumberDecimaliSeparatoreMigliaia(int decimali, decimal value)
        {
            return value.ToString("N" + decimali, CultureInfo.CurrentCulture);
        }
    }
}
