/*
 * Normalises numeric text in an Android EditText and moves the cursor to match. Both methods turn
 * dots into commas and fold every comma but the last into the integer part, so the last separator
 * becomes the decimal one. The second method then parses the value and rewrites it with grouping
 * and two decimals. Exceptions are swallowed, so the field keeps whatever text was last assigned.
 */
using Android.Content.Res;
using Android.OS;
using Android.Widget;
using System.Linq;
using Xamarin.Forms;

namespace TalleVio.Droid.AL
{
    public static class FormUtility
    {
        /// <summary>
        /// Example: "1.234,5" becomes "1,234,5". With two commas, the part before the last comma
        /// loses its commas ("1234") and the tail ",5" is kept, giving "1234,5". The cursor then
        /// moves back one place, and no selection is set if that would take it below zero.
        /// </summary>
        public static void TextChageFormatDecimalNumber(ref EditText txt)
        {
            try
            {
                string sVal = txt.Text;
                sVal = sVal.Replace(".", ",");
                int nStartSelection = txt.SelectionStart;

                if (sVal.Count(ch => ch == ',') > 1)
                {
                    string sInteri = sVal.Substring(0, sVal.LastIndexOf(","));
                    sInteri = sInteri.Replace(",", "");
                    string sSoloDecimali = sVal.Substring(sVal.LastIndexOf(","));
                    sVal = sInteri + sSoloDecimali;
                    nStartSelection = nStartSelection - 1;
                }

                txt.Text = sVal;

                if (nStartSelection >= 0)
                {
                    txt.SetSelection(nStartSelection);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Same clean-up as above, then reformats with thousand separators and two decimals. Input
        /// that cannot be converted under the current culture throws, and the text is left
        /// unchanged. The cursor goes back after as many digits as there were before it.
        /// </summary>
        public static void TextChageFormatDecimalNumberMigliaia(ref EditText txt)
        {
            try
            {
                int nStartSelection = txt.SelectionStart;
                string sVal = txt.Text;
                // Counts the digits before the cursor instead of keeping its index, because
                // formatting adds or removes separators and shifts positions.
                int nCifre = sVal.Substring(0, nStartSelection).Count(char.IsDigit);

                sVal = sVal.Replace(".", ",");
                if (sVal.Count(ch => ch == ',') > 1)
                {
                    string sInteri = sVal.Substring(0, sVal.LastIndexOf(","));
                    sInteri = sInteri.Replace(",", "");
                    string sSoloDecimali = sVal.Substring(sVal.LastIndexOf(","));
                    sVal = sInteri + sSoloDecimali;
                }

                decimal nVal = System.Convert.ToDecimal(sVal);
                sVal = ZI.GL.FormattazioneNumeri.FormatNumberDecimaliSeparatoreMigliaia(2, nVal);

                txt.Text = sVal;

                // Walks the new text until that many digits have passed, so the cursor lands just
                // after the same digit. With digits at indexes 0, 2, 3 and 4 and a count of 3, the
                // loop stops at 4. A count of 0 leaves the cursor at the start.
                for (nStartSelection = 0; nCifre > 0 && nStartSelection < sVal.Length; nStartSelection++)
                {
                    if (char.IsDigit(sVal[nStartSelection]))
                    {
                        nCifre--;
                    }
                }

                if (nStartSelection >= 0)
                {
                    txt.SetSelection(nStartSelection);
                }
            }catch
            {
            }
        }
    }
}
