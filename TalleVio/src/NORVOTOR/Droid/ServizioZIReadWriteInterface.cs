/*
 * Wraps a second remote service, ZServiceReadWrite, to read content produced by a named
 * server-side class and to post XML for import. Each method builds a fresh client with
 * ServizioZIReadWriteClient and fills a request whose CodiceDispositivo carries the Utente
 * argument. It returns the reply's returnValue unless the errore text is non-blank; in that case
 * an exception is thrown and rewrapped with a method tag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TalleVio.Droid.ServizioZIReadWrite;

namespace NORVOTOR.Droid
{
    class ServizioZIReadWriteInterface
    {
        public const int TimeOut = 20000;

        public static ZServiceReadWrite ServizioZIReadWriteClient(String UrlServizio)
        {
            ZServiceReadWrite MyServizio = new ZServiceReadWrite();
            MyServizio.Url = UrlServizio;
            MyServizio.Timeout = TimeOut;
            return MyServizio;
        }

        public static async Task<String> ReadContentClassXML(String UrlServizio, String Utente, String Classe, List<String> ParametriAggiuntivi)
        {
            try
            {
                ZServiceReadWrite Servizio = ServizioZIReadWriteClient(UrlServizio);
                DataInput_Get_String_FromClass input = new DataInput_Get_String_FromClass();
                input.ClassName = Classe;
                // The Utente argument fills the device-code field of the request.
                input.CodiceDispositivo = Utente;
                // A null list leaves ParametriAggiuntivi unset on the request, while an empty list
                // sends an empty array.
                if (ParametriAggiuntivi != null)
                    input.ParametriAggiuntivi = ParametriAggiuntivi.ToArray();
                // Asks for the result as XML; the picking variant below does not set this flag.
                input.ReturnXML = true;
                DataOutput_String output = Servizio.Get_String_FromClass(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIReadWriteInterface.ReadPkTest]--> " + ex.Message);
            }
        }

        public static async Task<String> ReadContentClassOfPickingXML(String UrlServizio, String Utente, decimal ID_DOTES, String Classe, List<String> ParametriAggiuntivi)
        {
            try
            {
                ZServiceReadWrite Servizio = ServizioZIReadWriteClient(UrlServizio);
                DataInput_Get_String_FromClassOfPicking input = new DataInput_Get_String_FromClassOfPicking();
                input.CodiceDispositivo = Utente;
                if (ParametriAggiuntivi != null)
                    input.ParametriAggiuntivi = ParametriAggiuntivi.ToArray();
                // The decimal identifier is converted to double, so values with more significant
                // digits than a double holds are rounded; for example, 1520 is sent as 1520.0.
                input.ID_PIKING = (double)ID_DOTES;
                input.ClassName = Classe;
                DataOutput_String output = Servizio.Get_String_FromClassOfPicking(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.returnValue;
            }
            catch (Exception ex)
            {
                // The class name is included in the error text to show which read failed.
                throw new Exception("[ServizioZIReadWriteInterface.ReadContentClassOfPickingXML]--> " + Classe + " " + ex.Message);
            }
        }

        public static async Task<Boolean> WriteXMLToImport(String UrlServizio, String Utente, String Tipo, String XML_Content)
        {
            try
            {
                ZServiceReadWrite Servizio = ServizioZIReadWriteClient(UrlServizio);
                DataInput_InsertXML_ToImport input = new DataInput_InsertXML_ToImport();
                input.CodiceDispositivo = Utente;
                input.Tipo = Tipo;
                input.XML_Content = XML_Content;
                DataOutput_Bool output = Servizio.InsertXML_ToImport(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                // The Boolean returnValue is passed through, so a reply with an empty errore and
                // false still returns false rather than throwing.
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIReadWriteInterface.WriteXMLToImport]--> " + ex.Message);
            }
        }
    }
}
