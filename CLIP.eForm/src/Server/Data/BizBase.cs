/*
 * Gives data-access code one iBATIS mapper and session per instance. Either constructor builds an
 * IBatisHelper, which opens a connection and begins a transaction at once. The properties pass
 * straight through to that helper. Dispose commits any open transaction and closes the
 * connections, so work done through the session is committed when the object is disposed.
 */
using System;
using IBatisNet.DataMapper;
using IBatisNet.DataMapper.Configuration;
using CLIP.eForm.Server.Configuration;

namespace CLIP.eForm.Server.Data
{
    public class BizBase : IDisposable
    {
        #region Field
        private IBatisHelper _ibatisHelper;
        #endregion

        #region EFORM_MAPPER

        public BizBase()
        {
            // Config.ProviderName supplies the file name under ~/Conf/ when none is given.
            _ibatisHelper = new IBatisHelper(Config.ProviderName);
        }

        public BizBase(string sProvidersName)
        {
            _ibatisHelper = new IBatisHelper(sProvidersName);
        }

        public ISqlMapper IbatisMapper
        {
            get
            {
                return _ibatisHelper.GetSqlMapper();
            }
        }

        public ISqlMapSession IbatisSession
        {
            get
            {
                return _ibatisHelper.GetMapSession();
            }
        }
        public string ProviderPath
        {
            get
            {
                return _ibatisHelper.ProviderPath;
            }
        }

        public IBatisHelper SqlHelper
        {
            get
            {
                return _ibatisHelper;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The commit happens before the session connection is closed; the mapper's connection is
        /// closed afterwards whenever the mapper exists.
        /// </summary>
        public virtual void Dispose()
        {
            if(IbatisSession != null && IbatisSession.Transaction != null)
            {
                IbatisSession.CommitTransaction();
                IbatisSession.CloseConnection();
            }
            
            if(IbatisMapper != null)
            {
                IbatisMapper.CloseConnection();
            }
        }

        #endregion
    }

    public enum DataBaseType
    {
        Orale = 0,
        MsSql = 1,
    }
}
