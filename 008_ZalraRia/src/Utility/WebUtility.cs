// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using System.Net;

namespace ZalraRia.Utility
{
    /// <summary>
    /// HTTP POST of form data (see lib-status.md).
    /// </summary>
    public static class WebUtility
    {
        public static string GetResponseByPostRequest(string url, Dictionary<string, string> postData, string requestEncoding, string responseEncoding, int timeoutSeconds, out HttpStatusCode statusCode, bool useCookie)
        {
            throw new NotImplementedException();
        }
    }
}
