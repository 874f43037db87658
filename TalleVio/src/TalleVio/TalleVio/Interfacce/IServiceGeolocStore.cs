/*
 * Declares reading the coordinates for an address, and storing a latitude and longitude for it,
 * each passed and returned as strings.
 */
namespace TalleVio.Interfacce
{
    public interface IServiceGeolocStore
    {
        string GetCoordinateStore(string UrlServizio, string CodiceDitta, string Utente, string Mail, string Address);
        string SetCoordinateStoreCloud(string UrlServizio, string CodiceDitta, string Utente, string Mail, string Address, string Latitudine, string Longitudine);
    }
}
