/*
 * Declares fetching a class's content as a string for a user, with extra parameters.
 * GetContentClassOfPicking adds a decimal ID_TESTA, and InsertToImport submits XML of a given Tipo
 * and returns a bool.
 */
using System.Collections.Generic;

namespace TalleVio.Interfacce
{
    public interface IServiceGestionale
    {
        string GetContentClass(string UrlServizio, string Utente, string CLASSE, List<string> ParametriAggiuntivi);
        string GetContentClassOfPicking(string UrlServizio, string Utente, decimal ID_TESTA, string CLASSE, List<string> ParametriAggiuntivi);
        bool InsertToImport(string UrlServizio, string Utente, string Tipo, string XML_Content);
    }
}
