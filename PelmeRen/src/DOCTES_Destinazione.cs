/*
 * Carries one flat header record keyed by ID_DOCUMENTO for exchange through the data contract
 * serializer. It has no behavior, so the attributes set every rule. Only properties marked
 * DataMember travel, each under its own property name. With no Order set, they are written in
 * ordinal alphabetical order, not declaration order. Its member list matches DOCTES_Intestazione
 * one for one, so the two differ on the wire only by the contract name taken from the class name.
 */
using System.Runtime.Serialization;

namespace PelmeRen
{
    /// <summary>
    /// The contract name defaults to the class name. Renaming the class or changing the namespace
    /// string changes the root element and breaks any peer expecting the current one.
    /// </summary>
    [DataContract(Namespace = "http://ZI")]
    public class DOCTES_Destinazione
    {
        /// <summary>
        /// ID_DOCUMENTO is a non-nullable int, and no member here sets IsRequired. A message that
        /// omits it therefore reads back as 0 instead of failing.
        /// </summary>
        [DataMember]
        public int ID_DOCUMENTO { get; set; }

        [DataMember]
        public string CODICE { get; set; }

        [DataMember]
        public string Descrizione { get; set; }

        [DataMember]
        public string PartitaIVA { get; set; }

        [DataMember]
        public string CodiceFiscale { get; set; }

        [DataMember]
        public string Indirizzo { get; set; }

        [DataMember]
        public string Cap { get; set; }

        [DataMember]
        public string Localita { get; set; }

        [DataMember]
        public string Provincia { get; set; }

        [DataMember]
        public string Zona { get; set; }

        [DataMember]
        public string Pagamento { get; set; }

        /// <summary>
        /// The three Sconto values are strings, so any number format in them passes through
        /// unparsed. A missing element leaves null, not zero.
        /// </summary>
        [DataMember]
        public string Sconto1 { get; set; }

        [DataMember]
        public string Sconto2 { get; set; }

        [DataMember]
        public string Sconto3 { get; set; }

        [DataMember]
        public string CodiceEsenzione { get; set; }

        [DataMember]
        public string CodiceListino { get; set; }

        [DataMember]
        public string Valuta { get; set; }

        [DataMember]
        public string GruppoListino { get; set; }

        [DataMember]
        public string StatoCF { get; set; }

        [DataMember]
        public string CodiceAgente { get; set; }

        [DataMember]
        public string Telefono { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Giro { get; set; }

        /// <summary>
        /// Sequenza is an int, so unlike the string members around it, an absent value reads back
        /// as 0.
        /// </summary>
        [DataMember]
        public int Sequenza { get; set; }

        [DataMember]
        public string DocumentoAbituale { get; set; }

        [DataMember]
        public string TipoValorizzazioneDDT { get; set; }

        [DataMember]
        public string GestioneCessionario { get; set; }

        [DataMember]
        public string ModificaPrezziAbilitata { get; set; }

        [DataMember]
        public string ModificaScontiAbilitata { get; set; }

        [DataMember]
        public string StampaPezzi { get; set; }

        [DataMember]
        public string ptREFERENZE { get; set; }

        [DataMember]
        public string pt1CL_LIST { get; set; }

        [DataMember]
        public string pt2CL_LIST { get; set; }

        [DataMember]
        public string pt3CL_LIST { get; set; }

        [DataMember]
        public string pt4CL_LIST { get; set; }

        [DataMember]
        public string pt5CL_LIST { get; set; }

        [DataMember]
        public string pt6CL_LIST { get; set; }

        [DataMember]
        public string pt7CL_LIST { get; set; }

        /// <summary>
        /// TipoOmaggio has no DataMember attribute, so the opt-in contract skips it. It is neither
        /// written nor read, and every deserialized instance holds 0 here whatever the sender had.
        /// </summary>
        public int TipoOmaggio { get; set; }

        [DataMember]
        public string CodiceAlias { get; set; }

        [DataMember]
        public decimal MonteOmaggio { get; set; }

        [DataMember]
        public decimal ImportoFidoMassimo { get; set; }

        [DataMember]
        public int NumeroMassimoPartiteAperte { get; set; }

        [DataMember]
        public int NumeroMassimoGiorniScoperto { get; set; }

        /// <summary>
        /// An absent bool reads as false, so a missing NonControllaFidoSeIncasso cannot be told
        /// apart from an explicit false.
        /// </summary>
        [DataMember]
        public bool NonControllaFidoSeIncasso { get; set; }

        [DataMember]
        public string GruppoClienteCanvas { get; set; }

        [DataMember]
        public decimal MarginalitaMinima { get; set; }

        [DataMember]
        public int GGRitardoPagamenti { get; set; }

        [DataMember]
        public decimal SaldoPunti { get; set; }

        /// <summary>
        /// Coordinates travel as text. Parsing them, including any culture-dependent decimal
        /// separator, is left to the consumer.
        /// </summary>
        [DataMember]
        public string Latitudine { get; set; }

        [DataMember]
        public string Longitudine { get; set; }

        /// <summary>
        /// Both commission members are decimals and read as 0 when absent, the same as a real zero.
        /// </summary>
        [DataMember]
        public decimal PercentualeCommissioniPOS { get; set; }

        [DataMember]
        public decimal ImportoFissoCommissioniPOS { get; set; }

        /// <summary>
        /// SplitPayment, like the other bools, has no third state for "not sent".
        /// </summary>
        [DataMember]
        public bool SplitPayment { get; set; }

        [DataMember]
        public string CodiceDestinatarioSDI { get; set; }

        [DataMember]
        public string PecSDI { get; set; }

        [DataMember]
        public string uid_fatture_cloud { get; set; }

        [DataMember]
        public string FormatoTrasmissioneSDI { get; set; }
    }
}
