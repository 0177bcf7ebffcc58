// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid converter of the dynamic-value conditions (see lib-status.md).
    /// </summary>
    public class ChangeDynamicValueByConditionConverter : System.ComponentModel.TypeConverter
    {
    }
}
