/*
 * Reads one appSettings value from the executable's configuration file.
 */
using System.Configuration;

namespace ZalraRia.eForm.Designer
{
    public class AppConfigUtility
    {
        public static string AppSettingRead(string keyName)
        {
            string result;
            // The configuration is opened on every call, so values saved to the file after startup
            // are read.
            var appSettings
                = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // A missing key returns an empty string instead of null.
            if (appSettings.AppSettings.Settings[keyName] == null)
                result = "";
            else
                result = appSettings.AppSettings.Settings[keyName].Value;

            return result;
        }
    }
}
