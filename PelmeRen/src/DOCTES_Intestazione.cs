/*
 * Holds the same flat set of header fields as DOCTES_Destinazione, member for member, under its
 * own contract name, for serialization with the data contract serializer. Only DataMember
 * properties cross the wire, under their property names. They are ordered alphabetically by
 * ordinal comparison because no Order is given. Value-type members fall back to their defaults
 * when a message leaves them out.
 */
using System.Runtime.Serialization;

namespace PelmeRen
{
    /// <summary>
    /// The namespace string matches the other contracts, so the root element name, taken from the
    /// class name, is what tells this record apart from DOCTES_Destinazione.
    /// </summary>
    [DataContract(Namespace = "http://ZI")]
    public class DOCTES_Intestazione
    {
        /// <summary>
        /// ID_DOCUMENTO is a plain int. Nothing here checks that it is positive or unique.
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
        /// Discounts are strings, so a value like a comma decimal is carried as typed and only
        /// interpreted by whoever reads it.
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
        /// Sequenza reads as 0 when omitted, which matches an explicit zero.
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
        /// TipoOmaggio lacks DataMember and is excluded from the contract. Any value set before
        /// sending is lost, and the receiver sees 0.
        /// </summary>
        public int TipoOmaggio { get; set; }

        [DataMember]
        public string CodiceAlias { get; set; }

        [DataMember]
        public decimal MonteOmaggio { get; set; }

        /// <summary>
        /// ImportoFidoMassimo is a decimal, and an absent value reads as 0. Code using it as a
        /// limit cannot distinguish "no limit sent" from a limit of zero.
        /// </summary>
        [DataMember]
        public decimal ImportoFidoMassimo { get; set; }

        /// <summary>
        /// These counters are ints defaulting to 0 when absent.
        /// </summary>
        [DataMember]
        public int NumeroMassimoPartiteAperte { get; set; }

        [DataMember]
        public int NumeroMassimoGiorniScoperto { get; set; }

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
        /// Latitude and longitude are strings, so no range or format is enforced on them here.
        /// </summary>
        [DataMember]
        public string Latitudine { get; set; }

        [DataMember]
        public string Longitudine { get; set; }

        [DataMember]
        public decimal PercentualeCommissioniPOS { get; set; }

        [DataMember]
        public decimal ImportoFissoCommissioniPOS { get; set; }

        [DataMember]
        public bool SplitPayment { get; set; }

        /// <summary>
        /// The SDI fields and uid_fatture_cloud are strings that read as null when missing.
        /// </summary>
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
