// PENDING SKELETON: to be written for real
using System;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// The one signature input window and its settings (see lib-status.md).
    /// </summary>
    public static class SignatureInputSingletonManager
    {
        public static SignatureInputControl SingleSignatureInputControl { set { throw new NotImplementedException(); } }

        public static bool IsPopup { set { throw new NotImplementedException(); } }

        public static bool UseCreditcardSignpad { get { throw new NotImplementedException(); } }

        public static int TitleFontSize { get { throw new NotImplementedException(); } }

        public static int MenuFontSIze { get { throw new NotImplementedException(); } }

        public static int MissingTitleFontSize { get { throw new NotImplementedException(); } }

        public static int UseSignatureDefaultMenuSize { get { throw new NotImplementedException(); } }

        public static string MenuTextImageRelation { get { throw new NotImplementedException(); } }

        public static string DualviewerMenuIconHide { get { throw new NotImplementedException(); } }
    }
}
