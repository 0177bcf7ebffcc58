using System;
using System.IO;
using System.Reflection;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// Holds process-wide state shared by the form designer and viewer.
    /// </summary>
    public static class GlobalEvent
    {
        /// <summary>
        /// eForm 프로그램 모니터링하는 타이머 발생시 연결된 핸들로 자동 이벤트 발생시킨다.
        /// </summary>
        public static event EventHandler OnUpdateMonitoring = null;
        public static void FireOnUpdateMonitoring()
        {
            // The handler is read and invoked in two steps, so a handler removed on another thread
            // between them can still be called once.
            if (OnUpdateMonitoring != null)
            {
                OnUpdateMonitoring(null, new EventArgs());
            }
        }

        /// <summary>
        /// 디버깅모드 여부
        /// </summary>
        public static bool IsDebugMode { get => File.Exists(String.Format("{0}\\{1}",AssemblyDirectory, "DebugModeOn.ini")); }
        /// <summary>
        /// 현재 Assembly가 위취한 디렉토리
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so the path is taken from it and unescaped to turn sequences
                // such as %20 back into characters.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// 1 이면 Document, 0 이면 Form
        /// </summary>
        private static float _isDocumentVer = -1;

        /// <summary>
        /// 1 이면 Document
        /// </summary>
        public static float IsDocumentVer { get => _isDocumentVer; set => _isDocumentVer = value; }
    }
}
