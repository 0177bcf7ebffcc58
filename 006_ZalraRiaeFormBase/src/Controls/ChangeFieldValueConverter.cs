// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid converter of a field-bound value (see lib-status.md).
    /// </summary>
    public class ChangeFieldValueConverter : System.ComponentModel.TypeConverter
    {
    }
}
