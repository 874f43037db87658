/*
 * Holds a code, description, rate, nature and amounts as plain settable properties with no logic;
 * unset decimals and ints read as zero and strings as null.
 */
namespace LibraryInterfaceFatturaXML
{
    public class DOCIVA
    {
        public string CodiceIVA { get ; set; }
        public string DescrizioneIVA { get; set; }
        public decimal Aliquota { get ; set ; }
        public string NaturaAliquota { get; set; }
        public decimal Imponibile { get ; set ; }
        public decimal Imposta { get ; set ; }
        public decimal ImponibileOmaggiRSM { get ; set ; }
        public decimal ImpostaOmaggiRSM { get ; set ; }
        /// <summary>
        /// These are ints, not Booleans, so nothing here limits them to 0 or 1.
        /// </summary>
        public int OmaggioMerce { get ; set ; }
        public int OmaggioIva { get ; set ; }

    }
}
