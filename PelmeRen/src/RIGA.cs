/*
 * Describes one document line as a flat data contract with no methods, so the serializer drives
 * everything. The fields cover line identity, article and unit data, quantities, prices and list
 * prices, stock figures, block flags and several prefixed groups. Only DataMember properties are
 * written, under their property names, in ordinal alphabetical order since no Order is given.
 * Absent elements leave each property at its type default. The explicit Name equals the class
 * name, which pins the wire name even if the class is later renamed.
 */
using System;
using System.Runtime.Serialization;

namespace PelmeRen
{
    /// <summary>
    /// The namespace string matches the header contracts, so lines and headers share one XML
    /// namespace.
    /// </summary>
    [DataContract(Name = "RIGA", Namespace = "http://ZI")]
    public class RIGA
    {
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// ID_DOCUMENTO uses the same member name as both header contracts. Nothing in this class
        /// enforces that a line refers to an existing header.
        /// </summary>
        [DataMember]
        public int ID_DOCUMENTO { get; set; }


        /// <summary>
        /// ID and NumeroRiga are separate ints. Neither is checked for uniqueness or order here, so
        /// duplicates survive serialization unchanged.
        /// </summary>
        [DataMember]
        public int NumeroRiga { get; set; }

        [DataMember]
        public string CodiceArticolo { get; set; }

        [DataMember]
        public string Variante1 { get; set; }

        [DataMember]
        public string Variante2 { get; set; }

        [DataMember]
        public string Barcode { get; set; }

        [DataMember]
        public string UnitaMisura { get; set; }

        /// <summary>
        /// The quantity members are decimals, which keep base-10 values such as 0.1 exact through a
        /// round trip, unlike double.
        /// </summary>
        [DataMember]
        public decimal Quantita { get; set; }

        [DataMember]
        public decimal QuantitaUlteriore { get; set; }

        [DataMember]
        public decimal Quantita2 { get; set; }

        [DataMember]
        public decimal Quantita3 { get; set; }

        /// <summary>
        /// Sconti and ScontiAssegnati are free text, so a discount list in them is not validated or
        /// split here. ScontoImporto holds a separate decimal amount.
        /// </summary>
        [DataMember]
        public string Sconti { get; set; }

        [DataMember]
        public string ScontiAssegnati { get; set; }

        [DataMember]
        public decimal ScontoImporto { get; set; }

        [DataMember]
        public bool ScontoImportoModalita { get; set; }

        [DataMember]
        public decimal PrezzoUnitario { get; set; }

        [DataMember]
        public decimal PrezzoRichiesto { get; set; }

        [DataMember]
        public string CodiceIVA { get; set; }

        [DataMember]
        public string Descrizione { get; set; }

        [DataMember]
        public string Lotto { get; set; }

        /// <summary>
        /// Lotto_non_vendibile is an int, not a bool, so values other than 0 and 1 survive a round
        /// trip unchanged.
        /// </summary>
        [DataMember]
        public int Lotto_non_vendibile { get; set; }

        [DataMember]
        public string tipoLotto { get; set; }

        [DataMember]
        public string NoteRiga { get; set; }

        [DataMember]
        public decimal Aliquota { get; set; }

        [DataMember]
        public string UnitaMisura_1 { get; set; }

        [DataMember]
        public string UnitaMisura_2 { get; set; }

        [DataMember]
        public string UnitaMisura_3 { get; set; }

        /// <summary>
        /// The three Fattore values pair with UnitaMisura_1 to _3 by suffix. An absent factor reads
        /// as 0, and decimal division by it throws DivideByZeroException.
        /// </summary>
        [DataMember]
        public decimal Fattore_1 { get; set; }

        [DataMember]
        public decimal Fattore_2 { get; set; }

        [DataMember]
        public decimal Fattore_3 { get; set; }

        [DataMember]
        public string CodiceListino { get; set; }


        /// <summary>
        /// Listino1 through Listino9 are nine independent decimals. An unset one is 0, which cannot
        /// be told apart from a real price of zero.
        /// </summary>
        [DataMember]
        public decimal Listino1 { get; set; }

        [DataMember]
        public decimal Listino2 { get; set; }

        [DataMember]
        public decimal Listino3 { get; set; }

        [DataMember]
        public decimal Listino4 { get; set; }

        [DataMember]
        public decimal Listino5 { get; set; }

        [DataMember]
        public decimal Listino6 { get; set; }

        [DataMember]
        public decimal Listino7 { get; set; }

        [DataMember]
        public decimal Listino8 { get; set; }

        [DataMember]
        public decimal Listino9 { get; set; }

        [DataMember]
        public decimal PrezzoUltimo { get; set; }

        [DataMember]
        public decimal Giacenza { get; set; }

        [DataMember]
        public decimal GiacenzaSede { get; set; }

        [DataMember]
        public decimal GiacenzaBox { get; set; }

        [DataMember]
        public decimal GiacenzaBoxLotto { get; set; }

        [DataMember]
        public decimal PrezzoListino { get; set; }

        [DataMember]
        public bool ListinoPersonalizzato { get; set; }

        [DataMember]
        public bool ListinoPersonalizzatoSconto { get; set; }

        [DataMember]
        public string CodiceCessionario { get; set; }

        [DataMember]
        public string SchedaArticolo { get; set; }

        [DataMember]
        public string GruppoMagazzino { get; set; }

        [DataMember]
        public decimal ListinoMinimo { get; set; }

        [DataMember]
        public decimal ListinoRicaricoMargine { get; set; }

        [DataMember]
        public bool ProdottoFrequente { get; set; }

        [DataMember]
        public bool ProdottoInOfferta { get; set; }

        [DataMember]
        public decimal QuantitaInArrivo { get; set; }

        /// <summary>
        /// DataArrivo and DataUltima are non-nullable, so an unset date is written as
        /// DateTime.MinValue instead of being omitted. Compare DataScadenzaLotto, which is
        /// nullable.
        /// </summary>
        [DataMember]
        public DateTime DataArrivo { get; set; }

        [DataMember]
        public DateTime DataUltima { get; set; }

        /// <summary>
        /// The Blocco members are ints, so the serializer carries any value, not only 0 or 1.
        /// </summary>
        [DataMember]
        public int BloccoBlackList { get; set; }

        [DataMember]
        public int BloccoReferenze { get; set; }

        [DataMember]
        public int BloccoArticoloSpesa { get; set; }

        [DataMember]
        public int BloccoLottoValido { get; set; }

        [DataMember]
        public int BloccoLottoNonVendibile { get; set; }

        [DataMember]
        public string Causale { get; set; }

        [DataMember]
        public string Descomaggi_Codice { get; set; }

        [DataMember]
        public string Descomaggi_Descrizione { get; set; }

        [DataMember]
        public decimal PrezzoOfferta { get; set; }

        [DataMember]
        public string DescrizioneIVA { get; set; }

        [DataMember]
        public string CodiceArticoloAlternativo { get; set; }

        [DataMember]
        public decimal QuantitaVenduto { get; set; }

        [DataMember]
        public decimal QuantitaSostituito { get; set; }

        [DataMember]
        public string QuantitaSconti { get; set; }

        [DataMember]
        public string CodiceGruppo { get; set; }

        [DataMember]
        public string CodiceCanvas { get; set; }

        [DataMember]
        public bool FlagMonteOmaggiCanvas { get; set; }

        [DataMember]
        public decimal MonteOmaggiCanvas { get; set; }

        [DataMember]
        public string DescrizioneCanvas { get; set; }

        [DataMember]
        public string GruppoCanvas { get; set; }

        [DataMember]
        public string RigaCanvas { get; set; }

        /// <summary>
        /// LegameCanvas is an int that reads as 0 when absent.
        /// </summary>
        [DataMember]
        public int LegameCanvas { get; set; }

        /// <summary>
        /// The Oo and V suffixed trios of code, rate and description sit beside CodiceIVA, Aliquota
        /// and DescrizioneIVA. Each rate is a decimal that defaults to 0.
        /// </summary>
        [DataMember]
        public string CodIvaOo { get; set; }

        [DataMember]
        public decimal AliIvaOo { get; set; }

        [DataMember]
        public string DescIvaOo { get; set; }

        [DataMember]
        public string CodIvaV { get; set; }

        [DataMember]
        public decimal AliIvaV { get; set; }

        [DataMember]
        public string DescIvaV { get; set; }

        /// <summary>
        /// OmaggioMerce and OmaggioIva are ints rather than bools, so any integer passes through.
        /// </summary>
        [DataMember]
        public int OmaggioMerce { get; set; }

        [DataMember]
        public int OmaggioIva { get; set; }

        [DataMember]
        public string CodicePagamento { get; set; }

        [DataMember]
        public string Classe { get; set; }

        [DataMember]
        public bool RigaSpesa { get; set; }

        [DataMember]
        public decimal Peso { get; set; }

        /// <summary>
        /// RiferimentoIDRiga_Picking is a decimal while ID is an int, so matching one against the
        /// other needs an explicit conversion by the caller.
        /// </summary>
        [DataMember]
        public decimal RiferimentoIDRiga_Picking { get; set; }


        /// <summary>
        /// S_TotaleRiga is stored, not computed from quantity and price, so it can disagree with
        /// them if a sender sets them independently.
        /// </summary>
        [DataMember]
        public decimal S_TotaleRiga { get; set; }

        /// <summary>
        /// The PREDOCUMENTO group and the ASCNATBLOC group each pair a leading bool with detail
        /// members. The contract does not tie the details to that flag.
        /// </summary>
        [DataMember]
        public bool PREDOCUMENTO { get; set; }

        [DataMember]
        public bool PREDOCUMENTO_DisabilitaModifica { get; set; }

        [DataMember]
        public string PREDOCUMENTO_Causale { get; set; }

        [DataMember]
        public bool PREDOCUMENTO_MaterialePromoPubblicitario { get; set; }

        [DataMember]
        public bool PREDOCUMENTO_ScontoNatura { get; set; }

        [DataMember]
        public string PREDOCUMENTO_Classe { get; set; }

        [DataMember]
        public bool ASCNATBLOC { get; set; }

        [DataMember]
        public bool ASCNATBLOC_PromoPubblicitario { get; set; }

        [DataMember]
        public bool ASCNATBLOC_ScontoNatura { get; set; }

        [DataMember]
        public decimal ASCNATBLOC_PrezzoUnitario { get; set; }

        [DataMember]
        public string ASCNATBLOC_Sconti { get; set; }

        [DataMember]
        public string uid_fatture_cloud { get; set; }

        /// <summary>
        /// The three Natura strings follow the same plain, V and Oo suffixes as the VAT code
        /// members.
        /// </summary>
        [DataMember]
        public string NaturaAliquota { get; set; }

        [DataMember]
        public string NaturaAliquotaV { get; set; }

        [DataMember]
        public string NaturaAliquotaOo { get; set; }

        [DataMember]
        public bool GestioneLotto { get; set; }

        /// <summary>
        /// FlagOmagiabile is a string, not a bool, so its allowed values are whatever the peers
        /// agree on.
        /// </summary>
        [DataMember]
        public string FlagOmagiabile { get; set; }

        /// <summary>
        /// DataScadenzaLotto is the only nullable date here. Null is written as an element marked
        /// nil, and an absent element also reads back as null.
        /// </summary>
        [DataMember]
        public DateTime? DataScadenzaLotto { get; set; }

        /// <summary>
        /// DescrizioneArticoloAlternativo is a string, like CodiceArticoloAlternativo, and reads as
        /// null when missing.
        /// </summary>
        [DataMember]
        public string DescrizioneArticoloAlternativo { get; set; }
    }
}
