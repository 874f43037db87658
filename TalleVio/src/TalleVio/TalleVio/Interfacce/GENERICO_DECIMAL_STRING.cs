/*
 * Pairs a decimal with a string; ShowQuantitaLottoInput returns one.
 */
namespace TalleVio.Interfacce
{
    public class GENERICO_DECIMAL_STRING
    {
        public decimal decimale { get; set; }
        public string stringa { get; set; }
    }
}
