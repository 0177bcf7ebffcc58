/*
 * Validates a control Id typed into the property grid. It rejects empty strings and spaces,
 * requires an ASCII letter followed by letters, digits or underscores, and throws if any control
 * on any page already uses the Id.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// ControlId에 대한 Converter입니다.
    /// </summary>
	public class ControlIdConverter : StringConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string str = Convert.ToString(value);
			if(str.Contains(" ") || str.Equals(string.Empty))
			{
				throw new Exception("해당 속성은 공백, 텝 문자를 허용하지 않습니다.");
			}
			string pattern = @"^[a-zA-Z]([a-zA-Z0-9_])*$";
			// For example, "a1_b" passes, while "1a" and "a-b" throw; a tab is rejected here by
			// the pattern.
			if(!Regex.IsMatch(str, pattern)) throw new Exception("이름은 영문자로 시작 되어야 하며, 알파벳과 숫자만 등록 가능 합니다.");

			//원본 개체를 받아온다.
			var owner = context.Instance as Document.ControlBase;
			if(owner == null)
				return str;
			else
			{
				// Duplicates are looked up from the origin object, across all pages and sections,
				// with an exact case-sensitive match.
				owner = owner.OriginObject as Document.ControlBase;
				foreach(var tmpControl in owner.PageDesignRef.GetAllPagesAllSectionControls(true, true, true, true))
				{
					if(tmpControl.Id.Equals(str))
						throw new Exception("같은 이름의 속성이 존재 합니다. 다른 이름을 부여 하십시오.");
				}
			}

			return str;
		}
	}
}
