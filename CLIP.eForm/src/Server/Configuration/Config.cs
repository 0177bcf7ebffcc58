using System.Configuration;

namespace CLIP.eForm.Server.Configuration
{
    public static class Config
    {
        /// <summary>
        /// The provider settings file under Conf/ that BizBase opens, from appSettings "ProviderName".
        /// </summary>
        public static string ProviderName
        {
            get { return ConfigurationManager.AppSettings["ProviderName"]; }
        }
    }
}
