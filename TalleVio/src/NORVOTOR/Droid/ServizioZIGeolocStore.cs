/*
 * Reads and stores a shop location through a remote service. GetGeolocStore sends an address along
 * with company code, user and mail, and returns the service's string reply. SetGeolocStoreCloud
 * sends the address together with latitude and longitude for the service to save. Both build a new
 * client through ServizioZIServiceClient and turn a non-blank errore into an exception tagged with
 * the method name.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Droid.ZIService;


namespace NORVOTOR.Droid
{
    class ServizioZIGeolocStore
    {
        public const int TimeOut = 20000;
        public static zservice ServizioZIServiceClient(String UrlServizio)
        {
            zservice MyServizio = new zservice();
            MyServizio.Url = UrlServizio;
            MyServizio.Timeout = TimeOut;
            return MyServizio;
        }
        public static async Task<String> GetGeolocStore(String UrlServizio, String CodiceDitta, String Utente, String Mail, String Address)
        {
            try
            {
                zservice Servizio = ServizioZIServiceClient(UrlServizio);
                UtenteStringRequest input = new UtenteStringRequest();
                input.CodiceDitta = CodiceDitta;
                input.Utente = Utente;
                input.Mail = Mail;
                // The address travels in the generic InputString field of this request type, while
                // the Set call below uses a dedicated Indirizzo field.
                input.InputString = Address;
                DataOutput_String output = Servizio.GetGeolocStore(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIGeolocStore.GetGeolocStore]--> " + ex.Message);
            }
        }

        public static async Task<String> SetGeolocStoreCloud(String UrlServizio, String CodiceDitta, String Utente, String Mail, String Address, String Latitudine, String Longitudine)
        {
            try
            {
                zservice Servizio = ServizioZIServiceClient(UrlServizio);
                PutGeoLocStore input = new PutGeoLocStore();
                input.CodiceDitta = CodiceDitta;
                input.Utente = Utente;
                input.Mail = Mail;
                input.Indirizzo = Address;
                // Coordinates are passed as strings exactly as given, with no parsing or range
                // check here, so their format is whatever the caller supplies.
                input.Latitudine = Latitudine;
                input.Longitudine = Longitudine;
                DataOutput_String output = Servizio.SetGeolocStore(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIGeolocStore.SetGeolocStoreCloud]--> " + ex.Message);
            }
        }
    }
}
