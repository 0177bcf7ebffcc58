using System;
using System.ComponentModel;
using System.Globalization;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid converter of a field binding: a typed name must be a field of that kind in
    /// the control's form (or external group), and is stored as that field spells it. An empty
    /// text clears the binding.
    /// </summary>
    public class ChangeFieldValueConverter : StringConverter
    {
        /// <summary>
        /// Without a form to look in (no context, or a control outside a document) the name is
        /// taken as typed.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string name = Convert.ToString(value).Trim();
            if (name.Equals(string.Empty) || context == null)
                return name;

            FieldSet fieldSet = ChangeFieldValueEditor.GetFieldSet(context);
            if (fieldSet == null)
                return name;

            foreach (FieldBase field in fieldSet.FieldList)
            {
                if (field.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return field.Name;
            }
            throw new Exception(string.Format("{0} 필드가 존재하지 않습니다.", name));
        }
    }
}
