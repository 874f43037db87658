/*
 * Declares one call that sends XML for a device and returns a DateTime.
 */
using System;

namespace TalleVio.Interfacce
{
    public interface IServiceMonitor
    {
        DateTime ExportDocumentMonitor(string UrlServizio, string CodiceDitta, string Utente, string Mail, string Imei, string XML);
    }
}
