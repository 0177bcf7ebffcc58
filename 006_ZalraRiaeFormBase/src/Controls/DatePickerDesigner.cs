// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Designer of the date picker (see lib-status.md).
    /// </summary>
    public class DatePickerDesigner : System.Windows.Forms.Design.ControlDesigner
    {
    }
}
