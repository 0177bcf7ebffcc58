using System;
using System.Collections;
using System.ComponentModel;
using System.Text;

namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// Property-grid converter of a text encoding name (request and response encodings of the
    /// drop-down service and the pop-up helper): offers the usual names, and accepts a typed name
    /// only when it is an encoding this machine knows.
    /// </summary>
    public class ValueTypesConverterEncoding : TypeConverter
    {
        private ArrayList values;

        public ValueTypesConverterEncoding(Type type)
        {
            values = new ArrayList(new String[] { "UTF-8", "EUC-KR" });
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(values);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An unknown name throws ArgumentException from Encoding.GetEncoding, which the grid
        /// shows as an invalid value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                Encoding.GetEncoding((string)value);
                return (string)value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
