/*
 * Abstract base for data-access classes, with a static helper that logs how long a statement took
 * to run.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.OracleClient;
using ZalraRia.Vo;
using ZalraRia.Utility;

namespace ZalraRia.DataAccess
{
    [DataObject]
    public abstract class DacBase : IDisposable
    {
        public static void WriteExcuteTimeLog(string commandID, DateTime startDateTime)
        {
            if (string.IsNullOrEmpty(commandID))
            {
                return;
            }

            // The caller must take startDateTime from DateTime.Now as well; a start 250 ms earlier
            // logs "... : 250 Milliseconds" at Debug level.
            TimeSpan timeExcute = DateTime.Now - startDateTime;

            Diagnostic.Logger.LoggerForiBatis.Debug(string.Format("Statement Id: [{0}] Dac Method Excute time : {1} Milliseconds", commandID, timeExcute.TotalMilliseconds));
        }

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion
    }
}
