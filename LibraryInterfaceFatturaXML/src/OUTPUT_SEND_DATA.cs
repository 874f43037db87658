/*
 * Two result shapes share success and message_error; one carries result_api as text, the other an
 * OutputFatturaXML that stays null when unset.
 */
using System;

namespace LibraryInterfaceFatturaXML
{
    public class OUTPUT_SEND_DATA
    {
        public Boolean success { get; set; }
        public string message_error { get; set; }
        public string result_api { get; set; }
    }
    public class OUTPUT_FATTURA_ELETTRONICA
    {
        public Boolean success { get; set; }
        public string message_error { get; set; }
        public OutputFatturaXML FatturaElettronica { get; set; }
    }
}
