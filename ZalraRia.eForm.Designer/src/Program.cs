using System;
using System.IO;
using System.Windows.Forms;
using ZalraRia.eForm.Base;

namespace ZalraRia.eForm.Designer
{
    /// <summary>
    /// The designer (template editor): opens the template given as argument, or a new one (also,
    /// after a message, when that file is missing).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            InitializeAppVariables();

            DesignerForm designerForm = new DesignerForm();
            if (args.Length > 0)
            {
                try
                {
                    designerForm.OpenTemplate(args[0]);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.Message, designerForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    designerForm.NewTemplate();
                }
            }
            else
            {
                designerForm.NewTemplate();
            }
            Application.Run(designerForm);
            return 0;
        }

        /// <summary>
        /// Sets the application variables the library reads before any PageDesign exists: no
        /// toolbox choice yet, external control management on, and the form repository (external
        /// definitions) from the app settings of the same names.
        /// </summary>
        public static void InitializeAppVariables()
        {
            TheApp.SetAppVariable(AppVariableKeys.SelectedControlType, null);
            TheApp.SetAppVariable(AppVariableKeys.SelectedControlCursor, null);
            TheApp.SetAppVariable(AppVariableKeys.AddNewTarget, null);
            TheApp.SetAppVariable(AppVariableKeys.UseExternalControlMgt, true);
            foreach (AppVariableKeys key in new[] { AppVariableKeys.repositoryServerUrl, AppVariableKeys.repositoryHttpRequestEncode,
                AppVariableKeys.repositoryHttpResposeEncode, AppVariableKeys.repositoryServerIsV2, AppVariableKeys.UserID })
            {
                TheApp.SetAppVariable(key, AppConfigUtility.AppSettingRead(key.ToString()));
            }
        }
    }
}
