/*
 * Posts key/value data to a service URL and returns the response body as text. The timeout comes
 * from the "webRequestTimeout" app setting. Any status other than OK is raised as a UserException.
 */
using System;
using System.Net;
using System.Web.UI;
using System.Data.SqlClient;
using System.Collections.Generic;
using ZalraRia.eForm.Designer;
using ZalraRia.Exceptions;
using ZalraRia.Utility;

namespace ZalraRia.eForm.Base 
{
    class DropDownItemsServiceClient
    {
        public static string GetDropDownItemData(String serviceUrl, Dictionary<String, String> dataInfo,
            String reqEncode, String resEncode, String dataFormat)
        {
            HttpStatusCode statusCode = HttpStatusCode.OK;

            // Copies dataInfo entry by entry, so the post call gets a separate dictionary.
            Dictionary<String, String> temp = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> value in dataInfo)
            {
                temp.Add(value.Key, value.Value);
            }

            int requestTimeOut = 10;
            String webRequestTimeout = ZalraRia.eForm.Designer.AppConfigUtility.AppSettingRead("webRequestTimeout");
            if (!String.IsNullOrEmpty(webRequestTimeout))
            {
                // TryParse sets requestTimeOut to 0 when it fails, so the default of 10 is put
                // back explicitly.
                if (Int32.TryParse(webRequestTimeout, out requestTimeOut) == false)
                {
                    requestTimeOut = 10;
                }
            }

            // The false argument is passed unchanged; only the status code and the returned text
            // are used afterwards.
            String responseMessage = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(serviceUrl, temp, reqEncode, resEncode, requestTimeOut, out statusCode, false);

            if (statusCode != HttpStatusCode.OK)
            {
                throw new UserException("HttpRequestFail");
            }

            return responseMessage;
        }
    }
}
