/*
 * Carries one document header as a plain data contract. Every property is an auto-implemented
 * get/set with no logic, so callers fill it and read it back after DataContractSerializer has
 * round-tripped it. No DataMember sets Order, so the serializer writes and expects members in
 * ordinal alphabetical order of their names, not in the order declared here. Nothing checks how
 * fields combine: an unset string stays null, numbers stay zero and dates stay DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelmeRen
{
    /// <summary>
    /// Document header; every member travels on the wire under the [DataContract].
    /// The contract namespace must match on both ends, or the peer will not recognise the type.
    /// </summary>
    [DataContract(Namespace = "http://ZI")]
    public class DOCTES
    {
        /// <summary>
        /// Wire names are the property names. Renaming a property breaks the peer.
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Strings default to null. EmitDefaultValue is left at true, so a null is still written as
        /// an element marked nil rather than left out.
        /// </summary>
        [DataMember]
        public string Stato { get; set; }
        [DataMember]
        public int id_documento_temporaneo { get; set; }
        [DataMember]
        public int id_documento_modificato { get; set; }
        [DataMember]
        public string utente { get; set; }
        [DataMember]
        public string CodiceDocumento { get; set; }
        [DataMember]
        public string TipoDocumento { get; set; }
        [DataMember]
        public string Valuta { get; set; }
        /// <summary>
        /// NumeroDocumento is an int, and NumeroDocumentoInStampa further down is a separate
        /// string; nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public int NumeroDocumento { get; set; }       
        /// <summary>
        /// An unset DateTime is DateTime.MinValue, not null, and it is serialized like any real
        /// date. A receiver can only tell it is unset by comparing it with MinValue.
        /// </summary>
        [DataMember]
        public DateTime DataDocumento { get; set; }        
        [DataMember]
        public string CodiceCliente { get; set; }
        [DataMember]
        public string CodiceAgente { get; set; }
        [DataMember]
        public string CodicePagamento { get; set; }
        [DataMember]
        public string ScontoTestata { get; set; }
        /// <summary>
        /// The same MinValue default applies to DataConsegna and to the payment reference date
        /// below.
        /// </summary>
        [DataMember]
        public DateTime DataConsegna { get; set; }
        [DataMember]
        public string TipoConsegna { get; set; }
        [DataMember]
        public string NoteTesta { get; set; }
        /// <summary>
        /// Header amounts here use double, while line amounts in RIGA use decimal. Copying between
        /// the two rounds through binary floating point.
        /// </summary>
        [DataMember]
        public double IncassoSuDocumento { get; set; }
        [DataMember]
        public string IncassoSuDocumentoTipoPagamento { get; set; }
        /// <summary>
        /// The DateTime Kind travels with the value: a Utc or Local date gets a zone suffix, and a
        /// Local value read in another time zone comes back converted to that zone's local time.
        /// </summary>
        [DataMember]
        public DateTime IncassoSuDocumentoRiferimentoPagamentoData { get; set; }
        [DataMember]
        public string IncassoSuDocumentoRiferimentoPagamentoNota { get; set; }
        [DataMember]
        public double IncassoSuEstrattoConto { get; set; }
        [DataMember]
        public string CodiceCessionario { get; set; }
        [DataMember]
        public double Abbuono { get; set; }
        [DataMember]
        public double ScontoCassa { get; set; }
        [DataMember]
        public string CodiceMacchinario { get; set; }
        [DataMember]
        public string NumeroColli { get; set; }
        [DataMember]
        public double ImportoSpesePagamento { get; set; }
        /// <summary>
        /// DocumentoEliminato, Inviato and Consolidato are ints, not bools, so any integer crosses
        /// the wire; the class does not limit them to 0 or 1.
        /// </summary>
        [DataMember]
        public int DocumentoEliminato { get; set; }
        [DataMember]
        public string TargaAutomezzo { get; set; }
        [DataMember]
        public string NomeAgente { get; set; }
        [DataMember]
        public string NomeDitta { get; set; }
        [DataMember]
        public string EmailAgente { get; set; }
        [DataMember]
        public string TelefonoAgente { get; set; }
        [DataMember]
        public int Inviato { get; set; }
        [DataMember]
        public int Consolidato { get; set; }
        /// <summary>
        /// DataContractSerializer writes a byte array as base64 text.
        /// </summary>
        [DataMember]
        public byte[] BNoteClienteVisuale { get; set; }
        [DataMember]
        public double Esposizione { get; set; }
        /// <summary>
        /// Counts are plain ints with no range check, and negative values serialize unchanged.
        /// </summary>
        [DataMember]
        public int N_ScadenzeAperte { get; set; }
        [DataMember]
        public int N_GiorniRitardo { get; set; }
        [DataMember]
        public string DescrizioneDocumento { get; set; }
        [DataMember]
        public string DescrizionePagamento { get; set; }
        [DataMember]
        public string RiferimentoCaricoItegrativo { get; set; }
        [DataMember]
        public double ImponibileMinimo { get; set; }
        [DataMember]
        public double ImportoMonteOmaggiAgente { get; set; }
        [DataMember]
        public string TipoValorizzazioneDDT { get; set; }
        [DataMember]
        public string CodiceEsenzioneCliente { get; set; }
        [DataMember]
        public string Prefisso { get; set; }
        [DataMember]
        public string Suffisso { get; set; }
        [DataMember]
        public string NumeroDocumentoInStampa { get; set; }
        [DataMember]
        public string CodiceAnagraficaIntestazione { get; set; }
        [DataMember]
        public string CodiceAnagraficaDestinazione { get; set; }
        [DataMember]
        public string CodiceAnagraficaCessionario { get; set; }
        [DataMember]
        public double SaldoAttuale { get; set; }
        /// <summary>
        /// The coordinates are strings, so their number format, including the decimal separator, is
        /// whatever the sender wrote; nothing parses them here.
        /// </summary>
        [DataMember]
        public string Longitudine { get; set; }
        [DataMember]
        public string Latitudine { get; set; }
        /// <summary>
        /// If a bool is missing from the incoming XML, it keeps its default of false.
        /// </summary>
        [DataMember]
        public bool Dispositivo { get; set; }
        /// <summary>
        /// ForzatoNonConsolidato is an int next to the int Consolidato; the class enforces no rule
        /// between the two.
        /// </summary>
        [DataMember]
        public int ForzatoNonConsolidato { get; set; }
        [DataMember]
        public string CodiceFunzioneBlocco { get; set; }
        [DataMember]
        public string PasswordSblocco { get; set; }
        [DataMember]
        public bool SuddivisioneDocumentoCessionario { get; set; }
        /// <summary>
        /// This member is a double. Any conversion to or from an integer key happens outside this
        /// class.
        /// </summary>
        [DataMember]
        public double RiferimentoID_Picking { get; set; }
        [DataMember]
        public string NominativoFirmatario { get; set; }
    }
}
