/*
 * Builds an iBATIS SqlMapper from an XML configuration file in the web application's ~/Conf/
 * folder. It keeps the mapper together with a session that has a transaction begun and its
 * connection opened. The constructor does all of this, so an instance is either ready to use or
 * the constructor has thrown. The getters return these objects, and committing and closing are
 * left to the owner, such as BizBase.Dispose.
 */
using System;
using IBatisNet.DataMapper;
using System.Data;
using IBatisNet.Common;
using IBatisNet.DataMapper.Configuration;
using System.Xml;
using System.Web;

namespace CLIP.eForm.Server.Data
{
    public class IBatisHelper : IDisposable
    {
        private ISqlMapper oConn;
        private ISqlMapSession session;


        private string _providerPath;
        public string ProviderPath
        {
            get
            {
                return _providerPath;
            }
            set
            {
                _providerPath = value;
            }
        }
        public ISqlMapper GetSqlMapper()
        {
            return oConn;
        }
        public ISqlMapSession GetMapSession()
        {
            return session;
        }

        public IBatisHelper(String sProvidersName)
        {
            // HttpContext.Current must be non-null, so this works only inside an ASP.NET request.
            // The mapped path is also stored in ProviderPath.
            GetConnect(ProviderPath = HttpContext.Current.Server.MapPath("~/Conf/") + sProvidersName);
        }

        private void GetConnect(String sProvidersPath)
        {
            // A session whose connection is already open means there is nothing to build.
            if (session != null && session.Connection.State == ConnectionState.Open)
            {
                return;
            }
            
            DomSqlMapBuilder builder = new DomSqlMapBuilder();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(sProvidersPath); //Load XML file by XmlDocument
                oConn = builder.Configure(doc);

                if (oConn == null)
                {
                    throw new Exception("oConn 이 Null 입니다.", new Exception("oConn 이 Null 입니다."));    
                }

                session = oConn.BeginTransaction();

                if (session == null)
                {
                    throw new Exception("session 이 Null 입니다.", new Exception("session 이 Null 입니다."));
                }

                session.OpenConnection();

            }

            catch (Exception ex)
            {
                Diagnostics.LogHelper.LoggingHandler.Error(ex.Message, ex);
                // Failures, including the two null checks above, are logged before they are
                // rethrown to the caller.
                throw ex;
            }
        }

        
        /// <summary>
        /// Releases nothing; the session and the mapper stay open until the owner closes them.
        /// </summary>
        public virtual void Dispose()
        {

        }

    }
}
