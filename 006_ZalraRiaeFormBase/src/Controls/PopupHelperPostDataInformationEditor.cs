// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid editor of the data a pop-up posts (see lib-status.md).
    /// </summary>
    public class PopupHelperPostDataInformationEditor : System.Drawing.Design.UITypeEditor
    {
    }
}
