using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CLIP.eForm.NetUtility.RemoteAccess
{
    /// <summary>
    /// Calls methods of the server application (the form repository). The settings are static and
    /// shared by every controller, so callers set them again before each call.
    /// </summary>
    public static class RemoteMethodUtility
    {
        private static string _serverApplicationUrl = string.Empty;
        private static Encoding _requestEncoding = Encoding.UTF8;
        private static Encoding _responseEncoding = Encoding.UTF8;

        /// <summary>
        /// Cookies sent with and kept from every call.
        /// </summary>
        public static CookieContainer CookieContainer { get; set; } = new CookieContainer();

        /// <summary>
        /// Sets the base URL of the server application and the encodings of the requests and
        /// responses; an empty encoding name means UTF-8.
        /// </summary>
        public static void SetServerApplicationUrl(string serverApplicationUrl, string requestEncoding, string responseEncoding)
        {
            _serverApplicationUrl = serverApplicationUrl ?? string.Empty;
            _requestEncoding = string.IsNullOrEmpty(requestEncoding) ? Encoding.UTF8 : Encoding.GetEncoding(requestEncoding);
            _responseEncoding = string.IsNullOrEmpty(responseEncoding) ? Encoding.UTF8 : Encoding.GetEncoding(responseEncoding);
        }

        /// <summary>
        /// One column per public readable property of T, one row per item; null values become
        /// DBNull.
        /// </summary>
        public static DataTable CreateDataTable<T>(List<T> list)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);

            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Posts dto as XML to {server application URL}/{controllerName}/{methodName}. The answer is
        /// result/message/code ("0" for success) with its description, and result/data holding the
        /// returned value as XML (empty for null). Any failure gives errMsg and default(TResult);
        /// on success errMsg is empty.
        /// </summary>
        internal static TResult Invoke<TResult>(string controllerName, string methodName, object dto, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_serverApplicationUrl.TrimEnd('/') + "/" + controllerName + "/" + methodName);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=" + _requestEncoding.WebName;
                request.Headers["Accept-Charset"] = _responseEncoding.WebName;
                request.CookieContainer = CookieContainer;
                using (StreamWriter writer = new StreamWriter(request.GetRequestStream(), _requestEncoding))
                    new XmlSerializer(dto.GetType()).Serialize(writer, dto);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), _responseEncoding))
                    doc.LoadXml(reader.ReadToEnd());

                if (doc.SelectSingleNode("result/message/code").InnerText != "0")
                {
                    errMsg = doc.SelectSingleNode("result/message/description").InnerText;
                    return default(TResult);
                }
                XmlElement value = doc.SelectSingleNode("result/data/*") as XmlElement;
                if (value == null)
                    return default(TResult);
                return (TResult)new XmlSerializer(typeof(TResult)).Deserialize(new XmlNodeReader(value));
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return default(TResult);
            }
        }
    }
}
