/*
 * Declares calls that return module, report and archive lists as XML strings and fetch print files
 * as bytes, with a version string per file name. The customized variants also take a company code
 * and, for the file, a Tipo.
 */
namespace TalleVio.Interfacce
{
    public interface IServiceStampe
    {
        string GetModuliXML(string UrlServizio);
        string GetReportXML(string UrlServizio);
        string GetArchiviXML(string UrlServizio);
        string GetReportArchiviXML(string UrlServizio);
        byte[] GetBytesFileStampe(string UrlServizio, string FileName);
        string GetVersionFilesStampe(string UrlServizio, string FileName);
        string GetModuliReportPersonalizzatiXML(string UrlServizio, string CodiceDitta);
        byte[] GetBytesFileStampePersonalizzate(string UrlServizio, string CodiceDitta, string FileName, string Tipo);
    }
}
