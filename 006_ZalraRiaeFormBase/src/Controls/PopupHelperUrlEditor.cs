// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid editor of a pop-up or media URL (see lib-status.md).
    /// </summary>
    public class PopupHelperUrlEditor : System.Drawing.Design.UITypeEditor
    {
    }
}
