using System;
using System.Configuration;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// The one signature input window of the document and the signature window settings. The
    /// settings are read from the program's appSettings, each with its default when missing:
    /// UseCreditcardSignpad (false), SignatureTitleFontSize (12), SignatureMenuFontSize (9),
    /// SignatureMissingTitleFontSize (9), SignatureDefaultMenuSize (20),
    /// SignatureMenuTextImageRelation ("", or "left"/"top") and DualviewerMenuIconHide ("", or a
    /// comma list such as "init,del").
    /// </summary>
    public static class SignatureInputSingletonManager
    {
        /// <summary>
        /// The most recently created signature input window.
        /// </summary>
        public static SignatureInputControl SingleSignatureInputControl { get; set; }

        /// <summary>
        /// True while the signature input window is shown.
        /// </summary>
        public static bool IsPopup { get; set; }

        /// <summary>
        /// True while the signature input window is shown and still on screen. A window disposed
        /// without its OK or cancel (the page closed under it) no longer counts.
        /// </summary>
        public static bool IsPopupShown
        {
            get { return IsPopup && SingleSignatureInputControl != null && !SingleSignatureInputControl.IsDisposed && SingleSignatureInputControl.Parent != null; }
        }

        public static bool UseCreditcardSignpad
        {
            get { return GetSetting("UseCreditcardSignpad", "false").Equals("true", StringComparison.OrdinalIgnoreCase); }
        }

        public static int TitleFontSize
        {
            get { return int.Parse(GetSetting("SignatureTitleFontSize", "12")); }
        }

        public static int MenuFontSIze
        {
            get { return int.Parse(GetSetting("SignatureMenuFontSize", "9")); }
        }

        public static int MissingTitleFontSize
        {
            get { return int.Parse(GetSetting("SignatureMissingTitleFontSize", "9")); }
        }

        public static int UseSignatureDefaultMenuSize
        {
            get { return int.Parse(GetSetting("SignatureDefaultMenuSize", "20")); }
        }

        public static string MenuTextImageRelation
        {
            get { return GetSetting("SignatureMenuTextImageRelation", string.Empty); }
        }

        public static string DualviewerMenuIconHide
        {
            get { return GetSetting("DualviewerMenuIconHide", string.Empty); }
        }

        private static string GetSetting(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
