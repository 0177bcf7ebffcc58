// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid editor that binds a property to a field value (see lib-status.md).
    /// </summary>
    public class ChangeFieldValueEditor : System.Drawing.Design.UITypeEditor
    {
    }
}
