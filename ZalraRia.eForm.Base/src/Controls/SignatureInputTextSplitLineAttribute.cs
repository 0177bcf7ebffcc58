/*
 * Holds a column and row pair for a signature input's text split, each limited to 0 through 30,
 * and converts it to and from text for the property grid. It can be built from two ints, from the
 * braced text its own ToString writes, or from a bare number that sets only the column. The
 * converter exchanges the simpler comma form such as "3,5" and lets the grid expand the object
 * into its two properties.
 */
using ZalraRia.eForm.Base.Document;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ZalraRia.eForm.Base.Controls
{
    [TypeConverter(typeof(SignatureInputTextSplitLineConverter))]
    public class SignatureInputTextSplitLineAttribute
    {
        /// <summary>
        /// Set only by the string constructor when it receives a single value; it switches ToString
        /// to the bare column form.
        /// </summary>
        public bool IsChangeColumn = false;
        int _column = 0;
        int _row = 0;

        public SignatureInputTextSplitLineAttribute(int column , int row)
        {
            Column = column;
            Row = row;
        }

        public SignatureInputTextSplitLineAttribute(string value)
		{
            // Removes the braces, the column= and row= labels and all whitespace, so "{column=3,
            // row=5}" becomes "3,5" and yields Column 3, Row 5.
            var pattern = "{|column=|row=|}|\\s";
            var values = Regex.Replace(value, pattern, string.Empty).Split(',');
            if (values.Length == 2)
            {
                Column = Convert.ToInt32(values[0]);
                Row = Convert.ToInt32(values[1]);
            }
            else
            {
                // Any other part count falls back to reading the whole original string as the
                // column; for example, "7" gives Column 7 and leaves Row 0.
                Column = Convert.ToInt32(value);
                IsChangeColumn = true;
            }
        }
        public override string ToString()
        {
            if (IsChangeColumn)
            {
                return  Column.ToString();
            }
            // Produces text such as {column=3,row=5}, which the string constructor reads back.
            return  "{" + string.Format("column={0},row={1}", Column.ToString(), Row.ToString()) + "}";
        }

        [AttributeName("column"), DisplayName("열"), Browsable(true)]
        public int Column
        {
            get { return _column; }
            set
            {
                // Accepts 0 through 30. Anything else throws, with a resource message formatted
                // with the bounds 0 and 30, and leaves the old value in place; Row uses the same
                // rule.
                if (value > -1 && value < 31)
                {
                    _column = value;
                }
                else
                {
                    throw new ArgumentException(string.Format(Properties.Resources.msg_warn_base32, "0", "30"));
                }
            }
        }

        [AttributeName("row"), DisplayName("행"), Browsable(true)]
        public int Row
        {
            get { return _row; }
            set
            {
                if (value > -1 && value < 31)
                {
                    _row = value;
                }
                else
                {
                    throw new ArgumentException(string.Format(Properties.Resources.msg_warn_base32, "0", "30"));
                }
            }
        }
    }

    class SignatureInputTextSplitLineConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Expects "column,row" as ConvertTo writes it; each part goes through the
                // range-checked setters, so "3,5" gives Column 3, Row 5.
                var values = ((string)value).Split(',');
                return new SignatureInputTextSplitLineAttribute(Convert.ToInt32(values[0]) , Convert.ToInt32(values[1]));
            }
            return base.ConvertFrom(context, culture, value);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Writes the comma form, not the braced ToString form, and ignores IsChangeColumn.
                return ((SignatureInputTextSplitLineAttribute)value).Column.ToString() + "," + ((SignatureInputTextSplitLineAttribute)value).Row.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
