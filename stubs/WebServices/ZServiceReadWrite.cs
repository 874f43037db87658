// Stands in for the generated SOAP proxy of the ERP read/write service (ZServiceReadWrite).
// The folder that Url names holds one folder per device code:
//   <CodiceDispositivo>/<ClassName>.xml                       returned by Get_String_FromClass
//   <CodiceDispositivo>/picking/<ID_PIKING>/<ClassName>.xml   returned by Get_String_FromClassOfPicking
//   <CodiceDispositivo>/import/<Tipo>_<time>.xml              written by InsertXML_ToImport
// Missing data or an unknown device comes back as errore text.
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace TalleVio.Droid.ServizioZIReadWrite
{
    public class ZServiceReadWrite : SoapClientStandIn
    {
        public DataOutput_String Get_String_FromClass(DataInput_Get_String_FromClass input)
        {
            return Testo(Dati(input.CodiceDispositivo, input.ClassName + ".xml"));
        }

        public DataOutput_String Get_String_FromClassOfPicking(DataInput_Get_String_FromClassOfPicking input)
        {
            return Testo(Dati(input.CodiceDispositivo, "picking", input.ID_PIKING.ToString(CultureInfo.InvariantCulture), input.ClassName + ".xml"));
        }

        public DataOutput_Bool InsertXML_ToImport(DataInput_InsertXML_ToImport input)
        {
            string cartella = Dati(input.CodiceDispositivo);
            if (string.IsNullOrEmpty(input.CodiceDispositivo) || !Directory.Exists(cartella))
                return new DataOutput_Bool() { errore = "Dispositivo sconosciuto: " + input.CodiceDispositivo, returnValue = false };
            try
            {
                XDocument.Parse(input.XML_Content ?? "");
            }
            catch (Exception e)
            {
                return new DataOutput_Bool() { errore = "XML non valido: " + e.Message, returnValue = false };
            }
            string file = Dati(input.CodiceDispositivo, "import", input.Tipo + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, input.XML_Content);
            return new DataOutput_Bool() { errore = "", returnValue = true };
        }

        static DataOutput_String Testo(string file)
        {
            if (!File.Exists(file))
                return new DataOutput_String() { errore = "Dati non trovati: " + Path.GetFileName(file), returnValue = "" };
            return new DataOutput_String() { errore = "", returnValue = File.ReadAllText(file) };
        }
    }
}
