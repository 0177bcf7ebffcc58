using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ZalraRia.Utility
{
    /// <summary>
    /// HTTP 요청 유틸리티
    /// </summary>
    public static class WebUtility
    {
        /// <summary>
        /// useCookie 로 요청할 때 계속 쓰이는 쿠키
        /// </summary>
        private static readonly CookieContainer _cookieContainer = new CookieContainer();

        /// <summary>
        /// Posts postData as form fields, each value URL-encoded in requestEncoding, and returns the
        /// response body read in responseEncoding (an empty encoding name means UTF-8). An error
        /// status gives its body and status. A server that does not answer gives
        /// ServiceUnavailable (RequestTimeout after timeoutSeconds) and the error text, so callers
        /// take their status check rather than an exception.
        /// </summary>
        public static string GetResponseByPostRequest(string url, Dictionary<string, string> postData, string requestEncoding, string responseEncoding, int timeoutSeconds, out HttpStatusCode statusCode, bool useCookie)
        {
            Encoding reqEncoding = string.IsNullOrEmpty(requestEncoding) ? Encoding.UTF8 : Encoding.GetEncoding(requestEncoding);
            Encoding resEncoding = string.IsNullOrEmpty(responseEncoding) ? Encoding.UTF8 : Encoding.GetEncoding(responseEncoding);

            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in postData)
            {
                if (body.Length != 0)
                    body.Append("&");
                body.Append(HttpUtility.UrlEncode(field.Key, reqEncoding)).Append("=").Append(HttpUtility.UrlEncode(field.Value ?? string.Empty, reqEncoding));
            }
            byte[] bytes = Encoding.ASCII.GetBytes(body.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=" + reqEncoding.WebName;
            request.Headers["Accept-Charset"] = resEncoding.WebName;
            request.Timeout = timeoutSeconds * 1000;
            request.ReadWriteTimeout = timeoutSeconds * 1000;
            if (useCookie)
                request.CookieContainer = _cookieContainer;

            HttpWebResponse response = null;
            try
            {
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                response = ex.Response as HttpWebResponse;
                if (response == null)
                {
                    statusCode = ex.Status == WebExceptionStatus.Timeout ? HttpStatusCode.RequestTimeout : HttpStatusCode.ServiceUnavailable;
                    return ex.Message;
                }
            }

            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), resEncoding))
            {
                statusCode = response.StatusCode;
                return reader.ReadToEnd();
            }
        }
    }
}
