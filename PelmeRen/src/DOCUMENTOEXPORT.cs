/*
 * Converts a document exported from the device into a new-document request for the remote service
 * and posts it. The header supplies the date, number and customer data, and each row becomes an
 * article with its price, discount and VAT code. Invoices also get a payment schedule. The
 * header's type letter picks which remote document kind is created. The DataContract attributes
 * let the class be serialized under the ZI namespace, with ANAGRAFE_NEW left out.
 */
using ClientLibraryFattureInCloud;
using LibraryInterfaceFatturaXML;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace PelmeRen
{
    //super class conteining everything 
    [DataContract(Namespace = "http://ZI")]
    public class DOCUMENTOEXPORT
    {
        [DataMember]
        public decimal TotaleDocumento { get; set; }
        [DataMember]
        public decimal TotaleDocumentoNettoOmaggi { get; set; }
        [DataMember]
        public decimal NettoAPagare { get; set; }
        /// <summary>
        /// Deposit already paid. For invoices it is subtracted from the unpaid amount and, when
        /// non-zero, posted as its own settled cash payment.
        /// </summary>
        [DataMember]
        public decimal Acconto { get; set; }
        [DataMember]
        public DOCTES TESTATA { get; set; }
        [DataMember]
        public DOCTES_Intestazione INTESTAZIONE { get; set; }
        [DataMember]
        public DOCTES_Destinazione DESTINAZIONE { get; set; }
        [DataMember]
        public DOCTES_Cessionario CESSIONARIO { get; set; }
        [DataMember]
        public List<RIGA> RIGHE { get; set; }
        /// <summary>
        /// VAT breakdown. For invoices, the sums of Imponibile plus Imposta give the document total
        /// used to build the payments.
        /// </summary>
        [DataMember]
        public List<DOCIVA> IMPONIBILI { get; set; }

        /// <summary>
        /// Excluded from serialization, so it never appears in the exported document.
        /// </summary>
        [IgnoreDataMember]
        public ANAGRAFE ANAGRAFE_NEW { get; set; }

        



        /// <summary>
        /// TESTATA, INTESTAZIONE and RIGHE are dereferenced without checks and must be set.
        /// IMPONIBILI must also be set when the type is "F".
        /// </summary>
        public static async Task<OutputDocNuovo> DocumentoToFattureInClound(ClientApiRequest clientApiRequest, DOCUMENTOEXPORT ZI_XML_Document)
        {
            InputDocNuovo NuovoDocumento = new InputDocNuovo
            {
                lista_articoli = new List<DocNuovoArticolo>()
            };

            // The '/' characters in a custom format are the current culture's date separator, so
            // the text sent depends on the machine locale.
            NuovoDocumento.data = ZI_XML_Document.TESTATA.DataDocumento.ToString("dd/MM/yyyy");

            // Documents other than "B" are numbered "number/agent", for example number 15 with
            // agent "07" gives "15/07".
            if (ZI_XML_Document.TESTATA.TipoDocumento!="B")
            {
                NuovoDocumento.numero = ZI_XML_Document.TESTATA.NumeroDocumento.ToString() + "/" + ZI_XML_Document.TESTATA.CodiceAgente;
            }
            else
            {
                // For "B" with a numeric agent code, the agent code is placed above five digits of
                // document number, for example agent "3" and number 42 give 300042. With a
                // non-numeric agent code, the plain number is used.
                if (Int32.TryParse(ZI_XML_Document.TESTATA.CodiceAgente, out _))
                {
                    uint numerazione = Convert.ToUInt32(ZI_XML_Document.TESTATA.CodiceAgente) * 100000;
                    NuovoDocumento.numero = (numerazione + ZI_XML_Document.TESTATA.NumeroDocumento ).ToString();
                }
                else
                {
                    NuovoDocumento.numero = ZI_XML_Document.TESTATA.NumeroDocumento.ToString();
                }

            }

            // Links the new document to the remote customer through the id stored when customers
            // were loaded.
            NuovoDocumento.id_cliente = ZI_XML_Document.INTESTAZIONE.uid_fatture_cloud;
            NuovoDocumento.nome = ZI_XML_Document.INTESTAZIONE.Descrizione;
            NuovoDocumento.piva = ZI_XML_Document.INTESTAZIONE.PartitaIVA;
            NuovoDocumento.indirizzo_via = ZI_XML_Document.INTESTAZIONE.Indirizzo;
            NuovoDocumento.indirizzo_cap = ZI_XML_Document.INTESTAZIONE.Cap;
            NuovoDocumento.indirizzo_citta = ZI_XML_Document.INTESTAZIONE.Localita;
            NuovoDocumento.indirizzo_provincia = ZI_XML_Document.INTESTAZIONE.Provincia;

            foreach (RIGA riga in ZI_XML_Document.RIGHE)
            {
                // Invoices send the unit price unchanged and leave the discount in sconto. Other
                // types send the result of GetCalcolaPrezzoRigaRound on the unit price and
                // discount. Both gross and net price receive the same value. The name holds
                // "Lotto: X " when a lot exists, otherwise the row note or "". Only "F" and "B"
                // set magazzino.
                DocNuovoArticolo ARTICOLO = new DocNuovoArticolo
                {
                    id = riga.uid_fatture_cloud,
                    codice = riga.CodiceArticolo,
                    descrizione = riga.Descrizione,
                    quantita = Convert.ToDouble(riga.Quantita),
                    sconto = ZItoCloud.CalcolaSconti(riga.Sconti, true),
                    nome = !string.IsNullOrEmpty(riga.Lotto) ? "Lotto: " + riga.Lotto + " " : riga.NoteRiga ?? "",
                    prezzo_lordo = Convert.ToDouble((ZI_XML_Document.TESTATA.TipoDocumento!= "F" ? ZItoCloud.GetCalcolaPrezzoRigaRound(riga.PrezzoUnitario, (decimal)ZItoCloud.CalcolaSconti(riga.Sconti, true)) : riga.PrezzoUnitario)),
                    prezzo_netto = Convert.ToDouble((ZI_XML_Document.TESTATA.TipoDocumento != "F" ? ZItoCloud.GetCalcolaPrezzoRigaRound(riga.PrezzoUnitario, (decimal)ZItoCloud.CalcolaSconti(riga.Sconti, true)) : riga.PrezzoUnitario)),
                    ordine = riga.NumeroRiga,
                    cod_iva = Convert.ToDouble(riga.CodiceIVA),
                    magazzino = (ZI_XML_Document.TESTATA.TipoDocumento == "F" || ZI_XML_Document.TESTATA.TipoDocumento == "B") ? true : false,
                };

                NuovoDocumento.lista_articoli.Add(ARTICOLO);

            }

            // Invoices get one unpaid payment, dated on the document date, for the sum of the
            // taxable amounts and their VAT less the deposit, plus a cash deposit already settled
            // when Acconto is non-zero.
            if (ZI_XML_Document.TESTATA.TipoDocumento == "F")
            {
                NuovoDocumento.lista_pagamenti = new List<DocNuovoPagamento>();
                DocNuovoPagamento PAGAMENTO_RESIDUO = new DocNuovoPagamento { };
                PAGAMENTO_RESIDUO.data_scadenza = ZI_XML_Document.TESTATA.DataDocumento.ToString("dd/MM/yyyy");
                PAGAMENTO_RESIDUO.metodo = "not";
                // For example, with taxable 100 and VAT 22, plus taxable 50 and VAT 5, and a
                // deposit of 30, the unpaid payment is 147.
                PAGAMENTO_RESIDUO.importo = Convert.ToDouble(ZI_XML_Document.IMPONIBILI.Sum(s => s.Imponibile + s.Imposta) - ZI_XML_Document.Acconto);
                NuovoDocumento.lista_pagamenti.Add(PAGAMENTO_RESIDUO);
                // With a zero deposit, only the single unpaid payment is sent.
                if (ZI_XML_Document.Acconto != 0)
                {
                    DocNuovoPagamento PAGAMENTO_ACCONTO = new DocNuovoPagamento { };
                    PAGAMENTO_ACCONTO.data_scadenza = ZI_XML_Document.TESTATA.DataDocumento.ToString("dd/MM/yyyy");
                    PAGAMENTO_ACCONTO.metodo = "CASSA";
                    PAGAMENTO_ACCONTO.importo =Convert.ToDouble( ZI_XML_Document.Acconto);
                    PAGAMENTO_ACCONTO.data_saldo = ZI_XML_Document.TESTATA.DataDocumento.ToString("dd/MM/yyyy");
                    NuovoDocumento.lista_pagamenti.Add(PAGAMENTO_ACCONTO);

                }



            }

            // Several letters (C, W, Z, I, X, Y, S, R) all create quotes. Any unlisted letter, or
            // a null type, falls to default and creates an invoice.
            switch (ZI_XML_Document.TESTATA.TipoDocumento)
            {
                case "F": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.fatture, NuovoDocumento);
                case "O": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.ordinecliente, NuovoDocumento);
                case "B": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.ricevutafiscale, NuovoDocumento);
                case "C": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "W": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "Z": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "I": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "X": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "Y": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "S": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "R": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.preventivo, NuovoDocumento);
                case "G": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.notedicredito, NuovoDocumento);
                case "P": return await clientApiRequest.PostDocNuovo(requestTipoDocumento.proforma, NuovoDocumento);

                default:
                    return await clientApiRequest.PostDocNuovo(requestTipoDocumento.fatture, NuovoDocumento);
            }
        }
    }
    }
