using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid converter of the condition properties (dynamic values and save errors). The
    /// grid shows the number of tasks and their names, e.g. "(2) 동의 확인, 서명 확인", instead of
    /// the bracket-tagged text. Typed text is not accepted (TypeConverter converts from no
    /// string), so the conditions change only through their editor.
    /// </summary>
    public class ChangeDynamicValueByConditionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string conditions = value as string;
            if (destinationType != typeof(string) || string.IsNullOrEmpty(conditions))
                return base.ConvertTo(context, culture, value, destinationType);

            // One "[task ...]" opening tag per task; "[tasks]" does not match.
            MatchCollection tasks = Regex.Matches(conditions, @"\[task(\s[^\]]*)?\]");
            List<string> names = new List<string>();
            foreach (Match task in tasks)
            {
                Match name = Regex.Match(task.Value, "\\sname\\s*=\\s*[\"']([^\"']*)");
                if (name.Success && name.Groups[1].Value.Length > 0)
                    names.Add(name.Groups[1].Value);
            }
            return string.Format("({0}) {1}", tasks.Count, string.Join(", ", names.ToArray())).Trim();
        }
    }
}
