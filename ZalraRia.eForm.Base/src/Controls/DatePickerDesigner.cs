namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Designer named by DatePicker's [Designer] attribute. DatePicker is a document element drawn
    /// by the page, not a component hosted on a design surface, so no designer host creates this
    /// class; PageDesign does the date picker's design-time work itself.
    /// </summary>
    public class DatePickerDesigner : System.Windows.Forms.Design.ControlDesigner
    {
    }
}
