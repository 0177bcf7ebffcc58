using System;
using System.Configuration;
using System.Windows.Forms;
using ZalraRia.eForm.Base;

namespace CLIP.eForm.Viewer
{
    /// <summary>
    /// The viewer: opens the form document given as argument and lets the user fill it in.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CLIP.eForm.Viewer.exe <form document.xml>");
                return 2;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            InitializeAppVariables();
            // The popup helper's web pages run in the newest engine the WebBrowser has.
            TheApp.SetBrowserFeaturesToSupportGpu();

            ViewerForm viewerForm = new ViewerForm();
            viewerForm.Host.OpenDocument(args[0]);
            Application.Run(viewerForm);
            return 0;
        }

        /// <summary>
        /// Sets the application variables the library reads in the viewer: the form repository
        /// (external groups, from the app settings of the same names) and external control
        /// management, which belongs to the designer.
        /// </summary>
        public static void InitializeAppVariables()
        {
            foreach (AppVariableKeys key in new[] { AppVariableKeys.repositoryServerUrl, AppVariableKeys.repositoryHttpRequestEncode,
                AppVariableKeys.repositoryHttpResposeEncode, AppVariableKeys.repositoryServerIsV2 })
            {
                TheApp.SetAppVariable(key, ConfigurationManager.AppSettings[key.ToString()] ?? string.Empty);
            }
            TheApp.SetAppVariable(AppVariableKeys.UseExternalControlMgt, false);
        }
    }
}
