// PENDING SKELETON: to be written for real
namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// Property-grid converter of a text encoding name (see lib-status.md).
    /// </summary>
    public class ValueTypesConverterEncoding : System.ComponentModel.TypeConverter
    {
    }
}
