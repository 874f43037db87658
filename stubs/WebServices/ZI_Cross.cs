// Stands in for the generated SOAP proxy of the cross service (ZI_Cross) that gives unlock codes.
// The folder that Url names holds ditte.txt, the company codes the service knows (one a line).
// GetPwdSblocco computes a six-digit code from company, service password, day, agent and function
// for a known company, and returns "" for any other.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TalleVio.Droid.ZIWeb
{
    public class ZI_Cross : SoapClientStandIn
    {
        public string GetPwdSblocco(string CodiceDitta, string Password, DateTime DataOra, string CodiceAgente, string CodiceFunzione, bool Automatica)
        {
            string file = Dati("ditte.txt");
            if (!File.Exists(file) || !File.ReadAllLines(file).Any(d => d.Trim() == CodiceDitta))
                return "";
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("|", CodiceDitta, Password, DataOra.ToString("yyyyMMdd"), CodiceAgente, CodiceFunzione)));
            return (BitConverter.ToUInt32(hash, 0) % 1000000).ToString("D6");
        }
    }
}
