/*
 * Declares the dialogs that shared code awaits. There is a progress dialog opened and closed as a
 * pair, four message boxes and a yes/no confirmation that return Task<bool>, a list selection and
 * a label/content list, number, text and quantity-with-lot prompts, an unlock-password box and a
 * date range. Message boxes take a Monospace flag for the text.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TalleVio.Interfacce
{
    public interface IDialogService
    {
        /// <summary>
        /// The returned object is the handle that CloseProgressDialog takes back.
        /// </summary>
        object ShowProgressDialog(string Message);
        void CloseProgressDialog(object dialogProgress);
        Task<bool> ShowErrore(string Messaggio, string OK, bool Monospace);
        Task<bool> ShowSuccesso(string Messaggio, string OK, bool Monospace);
        Task<bool> ShowAvviso(string Messaggio, string OK, bool Monospace);
        Task<bool> ShowInfo(string Messaggio, string OK, bool Monospace);
        Task<bool> ShowConferma(string Messaggio, string SI, string NO, bool Monospace);
        /// <summary>
        /// The result is an int; index_default gives the starting entry of Lista.
        /// </summary>
        Task<int> ShowSelect(string Titolo, List<string> Lista, int index_default);
        Task<bool> ShowListInfo(string Titolo, List<string> ListaEtichette, List<string> ListaContenuto);
        /// <summary>
        /// The nullable decimal lets the result be null as well as a number.
        /// </summary>
        Task<decimal?> ShowNumericInput(string Titolo, decimal Value);
        Task<string> ShowStringInput(string Titolo, string Value);
        Task<GENERICO_DECIMAL_STRING> ShowQuantitaLottoInput(string Titolo, decimal Quantita, string Lotto);
        /// <summary>
        /// Takes the request text, codes, email fields and automatic-password settings, and returns
        /// a string.
        /// </summary>
        Task<string> ShowBoxPasswordSblocco(string testo_richiesta, string codice_ditta, string codice_agente, string codice_funzione, string email_destinatari,
                                            string email_oggetto, string email_body, bool AbilitaRichiestaPasswordAutomatica,
                                            string UrlServizioPasswordAutomatica, string PasswordSysaRia);
        /// <summary>
        /// Both defaults are optional; the dates come back as a List&lt;DateTime&gt;.
        /// </summary>
        Task<List<DateTime>> ShowDateBetween(DateTime? DataDaDefault, DateTime? DataADefault);
    }
}
