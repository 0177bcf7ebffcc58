/*
 * Provides property-grid support for numeric and enum properties. NumericUpDownTypesEditor reads a
 * property's MinMaxAttribute, shows a drop-down NumericUpDown limited to that range, and returns
 * an int or a float. NumericUpDownTypesConverter then turns the value or its typed text into the
 * property's type, clamping it with the same attribute. The enum converters show each member's
 * DescriptionAttribute text and map that text back to the member.
 * ValueTypesConverterResponseFormat offers a fixed list of format strings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace ZalraRia.eForm.Base.ValueTypes
{
    // NumericUpDown의 return값이 float이면 Plate에 멤버가 double로 존재해야함.
    // double은 다이얼로그창에서 빨간줄이 안죽음.
    // 그래서 빨간줄을 방지하기 위해  float전용 numericupdown을 만든거임
    class NumericUpDownTypesEditor : UITypeEditor
    {
        /// <summary>
        /// A drop-down is offered only when the grid has an object being edited; otherwise the base
        /// style is used.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            else
            {
                return base.GetEditStyle(context);
            }
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no context, instance or provider, the value comes back unchanged.
            if (context == null || context.Instance == null || provider == null)
                return value;

            IWindowsFormsEditorService editorService = null;

            try
            {
                // The attribute decides everything here; a property without a MinMaxAttribute gets
                // null back from this method.
                MinMaxAttribute attribute = (MinMaxAttribute)context.PropertyDescriptor.Attributes[typeof(MinMaxAttribute)];
                if (attribute != null)
                {
                    editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                    NumericUpDown uid = new NumericUpDown();
                    uid.Size = new Size(60, 120);
                    uid.Minimum = (decimal)attribute.Min;
                    uid.Maximum = (decimal)attribute.Max;
                    uid.Increment = (decimal)attribute.Increment;

                    // The attribute's constructor picks the path: int bounds mean whole numbers
                    // with no decimals, and float bounds mean two decimal places.
                    if (attribute.IsNumber())
                    {
                        uid.DecimalPlaces = 0;
                        // The unbox requires the property value to be a boxed int (or a float in
                        // the else branch), and it must already lie within Min..Max, because the
                        // NumericUpDown Value setter throws outside its range.
                        uid.Value = (int)value;
                        // DropDownControl blocks until the drop-down closes, so uid.Value holds
                        // the user's final choice.
                        editorService.DropDownControl(uid);
                        return (int)uid.Value;
                    }
                    else
                    {
                        uid.DecimalPlaces = 2;

                        uid.Value = (decimal)(float)value;
                        editorService.DropDownControl(uid);

                        return (float)uid.Value;
                    }
                }
            }
            finally
            {
                editorService = null;
            }

            return null;
        }
    }

    /// <summary>
    /// NumericUpDownTypesEditor 의 return 값이 NumericUpDownTypesConverter의 입력값으로 들어감.
    /// </summary>
    class NumericUpDownTypesConverter : TypeConverter
    {
        /// <summary>
        /// This handles both typed values coming back from the editor and text typed into the grid
        /// cell.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            try
            {
                string valueString;
                if (value is string == false)
                {
                    // A non-string value is first converted to the property's type, so both inputs
                    // reach one text-parsing step.
                    valueString = Convert.ChangeType(value, context.PropertyDescriptor.PropertyType).ToString();
                }
                else
                    valueString = value as string;

                float numericUpdownValue;
                // The text is parsed in the current culture, and unparsable text becomes 0 instead
                // of an error.
                if (float.TryParse(valueString, out numericUpdownValue) == false)
                {
                    numericUpdownValue = 0;
                }

                MinMaxAttribute attribute = (MinMaxAttribute)context.PropertyDescriptor.Attributes[typeof(MinMaxAttribute)];
                if (attribute != null)
                {
                    // The value is clamped, not rejected. With MinMax(0, 10, 1), "15" becomes 10.
                    numericUpdownValue = attribute.PutInRange(numericUpdownValue);
                }

                // Converting to an int property rounds to even: "2.5" becomes 2.5f, and
                // Convert.ChangeType turns that into 2.
                return Convert.ChangeType(numericUpdownValue, context.PropertyDescriptor.PropertyType);
            }
            catch
            {
                // Any exception above, such as a missing PropertyDescriptor, falls back to the
                // base TypeConverter.
                return base.ConvertFrom(context, culture, value);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            try
            {
                if (destinationType == typeof(string))
                {
                    // The value is converted to the property type before display, so an int
                    // property shows no decimal part.
                    return Convert.ChangeType(value, context.PropertyDescriptor.PropertyType).ToString();
                }
                else
                {
                    return Convert.ChangeType(value, destinationType);
                }
            }
            catch { }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MinMaxAttribute : Attribute
    {
        public float Min { get; private set; }
        public float Max { get; private set; }
        public float Increment { get; private set; }
        public int DecimalPlaces { get; private set; }
        bool IsNumberType { get; set; }

        /// <summary>
        /// The types of the literals choose the constructor: MinMax(0, 10, 1) is the integer form
        /// and MinMax(0f, 1f, 0.1f) is the float form.
        /// </summary>
        public MinMaxAttribute(int min, int max, int increment)
        {
            Min = min;
            Max = max;
            Increment = increment;

            IsNumberType = true;
        }

        public MinMaxAttribute(float min, float max, float increment)
        {
            Min = min;
            Max = max;
            Increment = increment;

            IsNumberType = false;
        }

        public bool IsNumber()
        {
            return IsNumberType;
        }

        public bool IsInRange(object value)
        {
            // Both bounds are inclusive; with Min 0 and Max 10, the values 0 and 10 are in range.
            float v = (float)Convert.ChangeType(value, typeof(float));
            return v <= Max && v >= Min;
        }

        public float PutInRange(object value)
        {
            float v = (float)Convert.ChangeType(value, typeof(float));

            // The value is clamped to the bounds: with Min 0 and Max 10, 12 becomes 10, -3 becomes
            // 0, and 5 stays 5.
            if (v > Max)
                v = Max;
            else if (v < Min)
                v = Min;

            return v;
        }
    }

    class ValueTypesConverterResponseFormat : TypeConverter
    {
        private ArrayList values;

        public ValueTypesConverterResponseFormat(Type type)
        {
            // These two strings are offered as the grid's drop-down list.
            values = new ArrayList(new String[] { "XML", "JSON" });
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
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A string is passed through as it is, including text not in the list; any other type
            // goes to the base converter.
            if (value.GetType() == typeof(string))
            {
                return (string)value;
            }
            else
            {
                return (object)base.ConvertFrom(context, culture, value);
            }
        }
    }

    /// <summary>
    /// This converter shows each enum member by its DescriptionAttribute text and falls back to the
    /// member name.
    /// </summary>
    class ValueTypesConverter : EnumConverter
    {
        Type _enumType;

        public ValueTypesConverter(Type type)
            : base(type)
        {
            _enumType = type;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) { return destType == typeof(string); }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // The member name is looked up by value to find its field; a member without a
            // DescriptionAttribute is shown by its name.
            DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(_enumType.GetField(Enum.GetName(_enumType, value)), typeof(DescriptionAttribute));
            if (attr != null)
            {
                return attr.Description;
            }
            else
            {
                return value.ToString();
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType) { return srcType == typeof(string); }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // The fields are scanned in declaration order, and the first field whose description
            // equals the text exactly is used.
            foreach (System.Reflection.FieldInfo fi in _enumType.GetFields())
            {
                DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
                if ((attr != null) && ((string)value == attr.Description))
                    return Enum.Parse(_enumType, fi.Name);
            }

            // When no description matches, the text is parsed as a member name, case-sensitively,
            // so a member can be set by either its description or its name.
            return Enum.Parse(_enumType, (string)value);
        }
    }

    /// <summary>
    /// The conversion logic matches ValueTypesConverter, but the base is the plain TypeConverter
    /// rather than EnumConverter, so the grid gets no standard list of members to choose from.
    /// </summary>
    class ValueTypesConverterSystemField : TypeConverter
    {
        Type _enumType;

        public ValueTypesConverterSystemField(Type type)
        {
            _enumType = type;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) { return destType == typeof(string); }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(_enumType.GetField(Enum.GetName(_enumType, value)), typeof(DescriptionAttribute));
            if (attr != null)
            {
                return attr.Description;
            }
            else
            {
                return value.ToString();
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType) { return srcType == typeof(string); }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            foreach (System.Reflection.FieldInfo fi in _enumType.GetFields())
            {
                DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
                if ((attr != null) && ((string)value == attr.Description))
                    return Enum.Parse(_enumType, fi.Name);
            }

            return Enum.Parse(_enumType, (string)value);
        }
    }
}
