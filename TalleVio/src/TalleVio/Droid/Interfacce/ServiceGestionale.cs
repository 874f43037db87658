/*
 * Connects the warehouse read and import calls of ServizioZIReadWriteInterface to shared code by
 * blocking on each task. The two reads return XML text for a named class, and the import sends XML
 * content. GetContentClassOfPicking differs from the others: it catches every failure and rebuilds
 * the message through ZI.GL.DataConversion.GetMessageFromException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZI.DL.Models;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceGestionale))]

namespace TalleVio.Droid.Interfacce
{
    /// <summary>
    /// Chiama il Servizio Zi per le operazioni di WMS
    /// </summary>
    class ServiceGestionale : IServiceGestionale
    {
        #region ZIWArehouseInterface
        /// <summary>
        /// ParametriAggiuntivi is forwarded as the same list object. This method neither copies it
        /// nor checks it.
        /// </summary>
        public string GetContentClass(string UrlServizio, string Utente, string CLASSE, List<string> ParametriAggiuntivi)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIReadWriteInterface.ReadContentClassXML(UrlServizio, Utente, CLASSE, ParametriAggiuntivi);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// ID_TESTA is forwarded together with CLASSE. Any exception, including the one rethrown
        /// inside the try, is caught and replaced by a new Exception whose text comes from
        /// GetMessageFromException. The original object is not kept as the inner exception.
        /// </summary>
        public string GetContentClassOfPicking(string UrlServizio, string Utente, decimal ID_TESTA, string CLASSE, List<string> ParametriAggiuntivi)
        {
            try
            {
                Task<string> result = NORVOTOR.Droid.ServizioZIReadWriteInterface.ReadContentClassOfPickingXML(UrlServizio, Utente, ID_TESTA, CLASSE, ParametriAggiuntivi);
                result.Wait();
                if (result.Exception == null)
                {
                    return result.Result;
                }
                else
                {
                    throw new Exception(result.Exception.Message);
                }
            }
            catch (Exception e)
            {
                throw new Exception(ZI.GL.DataConversion.GetMessageFromException(e));
            }
        }

        /// <summary>
        /// The bool from the service is not read. Any call whose task completes returns true.
        /// </summary>
        public bool InsertToImport(string UrlServizio, string Utente, string Tipo, string XML_Content)
        {
            Task<bool> result = NORVOTOR.Droid.ServizioZIReadWriteInterface.WriteXMLToImport(UrlServizio, Utente, Tipo, XML_Content);
            result.Wait();
            if (result.Exception == null)
            {
                return true;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }
        #endregion
    }
}
