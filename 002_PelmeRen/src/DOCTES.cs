using System;
using System.Runtime.Serialization;

namespace PelmeRen
{
    /// <summary>
    /// Only members marked [DataMember] are serialized under a [DataContract], so of this class
    /// only ID travels on the wire. The other properties stay local to the process that fills them.
    /// The contract namespace must match on both ends, or the peer will not recognise the type.
    /// </summary>
    [DataContract(Namespace = "http://ZI")]
    public class DOCTES
    {
        /// <summary>
        /// ID is the only member exchanged, and its wire name is the property name. Renaming the
        /// property breaks the peer.
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// This property and those below have no [DataMember], so a deserialized DOCTES always
        /// carries their defaults: null strings and arrays, zero numbers, false flags and
        /// DateTime.MinValue. Marking any of them adds it to the contract, which the peer must then
        /// accept.
        /// </summary>
        public string Stato { get; set; }
        public int id_documento_temporaneo { get; set; }
        public int id_documento_modificato { get; set; }
        public string utente { get; set; }
        public string CodiceDocumento { get; set; }
        public string TipoDocumento { get; set; }
        public string Valuta { get; set; }
        public int NumeroDocumento { get; set; }       
        public DateTime DataDocumento { get; set; }        
        public string CodiceCliente { get; set; }
        public string CodiceAgente { get; set; }
        public string CodicePagamento { get; set; }
        public string ScontoTestata { get; set; }
        public DateTime DataConsegna { get; set; }
        public string TipoConsegna { get; set; }
        public string NoteTesta { get; set; }
        /// <summary>
        /// Header amounts here use double, while line amounts in RIGA use decimal. Copying between
        /// the two rounds through binary floating point.
        /// </summary>
        public double IncassoSuDocumento { get; set; }
        public string IncassoSuDocumentoTipoPagamento { get; set; }
        public DateTime IncassoSuDocumentoRiferimentoPagamentoData { get; set; }
        public string IncassoSuDocumentoRiferimentoPagamentoNota { get; set; }
        public double IncassoSuEstrattoConto { get; set; }
        public string CodiceCessionario { get; set; }
        public double Abbuono { get; set; }
        public double ScontoCassa { get; set; }
        public string CodiceMacchinario { get; set; }
        public string NumeroColli { get; set; }
        public double ImportoSpesePagamento { get; set; }
        public int DocumentoEliminato { get; set; }
        public string TargaAutomezzo { get; set; }
        public string NomeAgente { get; set; }
        public string NomeDitta { get; set; }
        public string EmailAgente { get; set; }
        public string TelefonoAgente { get; set; }
        public int Inviato { get; set; }
        public int Consolidato { get; set; }
        /// <summary>
        /// If this is ever added to the contract, DataContractSerializer writes a byte array as
        /// base64 text.
        /// </summary>
        public byte[] BNoteClienteVisuale { get; set; }
        public double Esposizione { get; set; }
        public int N_ScadenzeAperte { get; set; }
        public int N_GiorniRitardo { get; set; }
        public string DescrizioneDocumento { get; set; }
        public string DescrizionePagamento { get; set; }
        public string RiferimentoCaricoItegrativo { get; set; }
        public double ImponibileMinimo { get; set; }
        public double ImportoMonteOmaggiAgente { get; set; }
        public string TipoValorizzazioneDDT { get; set; }
        public string CodiceEsenzioneCliente { get; set; }
        public string Prefisso { get; set; }
        public string Suffisso { get; set; }
        public string NumeroDocumentoInStampa { get; set; }
        public string CodiceAnagraficaIntestazione { get; set; }
        public string CodiceAnagraficaDestinazione { get; set; }
        public string CodiceAnagraficaCessionario { get; set; }
        public double SaldoAttuale { get; set; }
        public string Longitudine { get; set; }
        public string Latitudine { get; set; }
        public bool Dispositivo { get; set; }
        public int ForzatoNonConsolidato { get; set; }
        public string CodiceFunzioneBlocco { get; set; }
        public string PasswordSblocco { get; set; }
        public bool SuddivisioneDocumentoCessionario { get; set; }
        public double RiferimentoID_Picking { get; set; }
        public string NominativoFirmatario { get; set; }
    }
}
