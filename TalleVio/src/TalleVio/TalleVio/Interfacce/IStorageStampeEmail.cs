/*
 * Declares opening a file with an app, two print calls that return strings, and sending email with
 * one attachment to several recipients.
 */
using System.Collections.Generic;

namespace TalleVio.Interfacce
{
    public interface IStorageStampeEmail
    {
        void OpenFileWithApp(string file);
        string OpenFileWithPrintHandApp(string file);
        string PrintFileWithDacom(string file);
        void SendEmail(List<string> Destinatari, string Oggetto, string Corpo, string FileAllegato);
    }
}
