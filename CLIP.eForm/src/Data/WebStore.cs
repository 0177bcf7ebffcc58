/*
 * Calls a remote web endpoint whose settings come from a named store connection in
 * ServerConfiguration, and returns the response body as a string. GetConnectWeb reads the
 * connection attributes and resolves the host, first through the local host lookup and then
 * through an optional alternate URL. For GET, it moves the map's entries into an encoded query
 * string and passes an empty map to WebUtility.GetResponseByPostRequest. Any other type hands the
 * map to that helper unchanged. A non-OK status becomes an exception, and every failure is
 * rethrown with its message kept.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Net;
using CLIP.eForm.Server.Configuration;
using CLIP.eForm.Server.Utils;
using CLIP.eForm.Server.Diagnostics;

namespace CLIP.eForm.Data
{
    public class WebStore
    {
        public string GetConnectWeb(string storeName, ServerConfiguration oConfig, string sConnectionName, Dictionary<string, string> map)
        {
            string responseStr = string.Empty;
            try
            {
                string requestType = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "type");//웹 호출 방식
                string hostUrl = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "hosturl");
                string requestUrl = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "requesturl");
                string agent = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "user-agent");
                string contents = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "contents");
                string cache = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "cache");
                string defaultCache = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "defaultcache");
                string requestset = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "requestset");//request 인코딩
                string responseset = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "responseset");//response 인코딩
                string byteset = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "byteset");
                string isAlternatUrl = oConfig.GetStoreConnectionInfo(storeName, sConnectionName, "isalternaturl");   //대체 URL 사용 여부

                string sSendValue = getSerializableParam(map);
                // The literal host value "localhost" is a marker that is swapped for the host
                // returned by ComUtil.Get_HostUrl.
                if (hostUrl.Equals("localhost"))
                {
                    hostUrl = ComUtil.Get_HostUrl();
                }

                //대체 URL 사용 시
                if (bool.Parse(isAlternatUrl))
                {
                    // The bool.Parse check above accepts only true or false, ignoring case; any
                    // other value throws and ends in the catch below. An empty alternate lookup
                    // keeps the current host.
                    string strReplaceUrl = oConfig.GetAlternateAccessInfo(hostUrl);
                    if (!string.IsNullOrEmpty(strReplaceUrl))
                    {
                        hostUrl = strReplaceUrl;
                    }
                }

                string realRequestUrl = hostUrl + requestUrl;

                // The match ignores case, so "get" also takes this branch; every other type value
                // goes to the helper with the map intact.
                if (requestType.ToUpper().Equals("GET"))
                {
                    StringBuilder sbParam = new StringBuilder();

                    foreach (string key in map.Keys)
                    {
                        //한번이라도 값을 넣었다면...
                        if (sbParam.Length != 0)
                        {
                            sbParam.Append("&");
                        }
                        // Only values are URL-encoded, using the request charset from ComUtil, and
                        // keys are written raw. A map {id: "a b", n: "1"} gives "id=a+b&n=1", in
                        // the dictionary's enumeration order.
                        sbParam.Append(string.Format("{0}={1}", key, HttpUtility.UrlEncode(map[key], System.Text.Encoding.GetEncoding(ComUtil.Get_ReqCharset()))));
                    }

                    realRequestUrl = realRequestUrl + "?" + sbParam.ToString();

                    // With an empty map the helper does not send the parameters a second time. The
                    // caller's dictionary itself is not modified.
                    map = new Dictionary<string, string>();
                }

                HttpStatusCode retStatusCode = HttpStatusCode.OK;

                responseStr = CLIP.eForm.Server.Utils.WebUtility.GetResponseByPostRequest(realRequestUrl, map
                                                                                , ComUtil.Get_ReqCharset()
                                                                                , ComUtil.Get_ResCharset()
                                                                                , 10
                                                                                , out retStatusCode
                                                                                , false);

                // Any status other than 200 OK counts as failure, including other 2xx codes, and
                // the response body is added to the message.
                if (retStatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(retStatusCode.ToString() + "서버로 부터 오류 코드가 반환되어 왔습니다." + responseStr);
                }

            }
            catch (Exception exception)
            {
                // Keeps the message and chains the original as InnerException.
                throw new Exception(exception.Message, exception);
            }
            return responseStr;
        }

        /// <summary>
        /// Joins entries as key=value pairs separated by &amp;, with no URL encoding: {a:1, b:2}
        /// yields "a=1&amp;b=2". Null or empty input yields an empty string.
        /// </summary>
        public string getSerializableParam(Dictionary<string, string> hm)
        {
            string reVal = string.Empty;
            if (hm == null || hm.Count == 0)
            {
                return string.Empty;
            }

            foreach (var kv in hm)
            {
                // reVal is empty only before the first pair, because every added pair contains
                // "="; that decides whether a leading & is needed.
                if (string.IsNullOrEmpty(reVal))
                {
                    reVal = kv.Key + "=" + kv.Value;
                }
                else
                {
                    reVal = reVal + "&" + kv.Key + "=" + kv.Value;
                }
            }

            return reVal;
        }
    }
}
