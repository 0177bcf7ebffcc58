// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;

namespace CLIP.eForm.NetUtility.RemoteAccess
{
    /// <summary>
    /// Connection settings and helpers of the form repository calls (see lib-status.md).
    /// </summary>
    public static class RemoteMethodUtility
    {
        public static CookieContainer CookieContainer { set { throw new NotImplementedException(); } }

        public static void SetServerApplicationUrl(string serverApplicationUrl, string requestEncoding, string responseEncoding)
        {
            throw new NotImplementedException();
        }

        public static DataTable CreateDataTable<T>(List<T> list)
        {
            throw new NotImplementedException();
        }
    }
}
