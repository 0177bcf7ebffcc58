/*
 * Shared state for one export run: the target XmlDocument, the form, the static image base path
 * and a field value calculator built from the form's parent document. The page counters are
 * strings held in the calculator, so values set by ExportPages are seen by field lookups made
 * while controls are exported. It also recognises page-break lines, builds the HTML break marker
 * element and formats label values for display.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Controls;
using System.Globalization;

namespace ZalraRia.eForm.Export.Document
{
	class ExportState
	{
        /// <summary>
        /// Built from FormElement.ParentElement cast to FormDocument; the cast yields null when the
        /// parent is of another type.
        /// </summary>
        private FieldValueCalculator _fieldValCalc;
        /// <summary>
        /// HTML that forces a page break before the following content, with an extra br for IE 7
        /// inside a conditional comment; CreateTagBreakPointMarkAny writes it as CDATA.
        /// </summary>
        private string TagBreakPointMarkAny = "<div style='page-break-before: always'></div><!--[if IE 7]><br style='height:0; line-height:0'><![endif]-->";

        public ExportState(FormElement formElement)
        {
            this.FormElement = formElement;
            this._fieldValCalc = new FieldValueCalculator(this.FormElement.ParentElement as FormDocument, true);
        }

        /// <summary>
        /// Reads and writes go straight to the calculator; no copy is kept here.
        /// </summary>
        public string CurrentPageIndex
        {
            get
            {
                return _fieldValCalc.CurrentPageIndex;
            }
            set
            {
                _fieldValCalc.CurrentPageIndex = value;
            }
        }

        public string TotalPageIndex
        {
            get
            {
                return _fieldValCalc.TotalPageIndex;
            }
            set
            {
                _fieldValCalc.TotalPageIndex = value;
            }
        }

        /// <summary>
        /// Must be set before CreateTagBreakPointMarkAny or any export class creates elements.
        /// </summary>
        public XmlDocument XmlDoc
        {
            get;
            set;
        }

        public FormElement FormElement
        {
            get;
            set;
        }

        public string FixImagePath
        {
            get;
            set;
        }

        public bool IsBreakPoint(LineShape control)
        {
            // 마크애니 Import 기능으로 추가된 줄
            if (control.Tag != null && !control.Tag.Equals(string.Empty))
            {
                // The tag is a comma-separated list, and a single entry must contain both
                // "break-point" and "markany". E.g. "a,markany-break-point" is a break point,
                // while "break-point,markany" is not, because the words sit in different entries.
                // A null or empty tag gives false.
                string[] tagList = control.Tag.Split(',');
                for (int i = 0; i < tagList.Length; i++)
                {
                    if (tagList[i].Contains("break-point") && tagList[i].Contains("markany"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an HTMLString element with the given box and the page-break snippet as CDATA;
        /// the element is created but not attached to any parent.
        /// </summary>
        public XmlElement CreateTagBreakPointMarkAny(int x, int y, int width, int height)
        {
            XmlElement xmlHTMLString = XmlDoc.CreateElement(string.Empty, "HTMLString", string.Empty);
            xmlHTMLString.SetAttribute("X1", Convert.ToString(x));
            xmlHTMLString.SetAttribute("Y1", Convert.ToString(y));
            xmlHTMLString.SetAttribute("Width", Convert.ToString(width));
            xmlHTMLString.SetAttribute("Height", Convert.ToString(height));
            xmlHTMLString.AppendChild(XmlDoc.CreateCDataSection(TagBreakPointMarkAny));

            return xmlHTMLString;
        }

        /// <summary>
        /// Case-sensitive test for any of the letters y, M, d, t, H, h, m or s anywhere in the
        /// format, so "yyyy-MM-dd" counts as a date format and "#,##0.00" does not.
        /// </summary>
        private static bool IsDateTime(string format)
        {
            if (format.IndexOf("y") != -1 || format.IndexOf("M") != -1 || format.IndexOf("d") != -1 || format.IndexOf("t") != -1 || format.IndexOf("H") != -1 || format.IndexOf("h") != -1 || format.IndexOf("m") != -1 || format.IndexOf("s") != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The flag telling whether the field exists is discarded; only the value is returned.
        /// </summary>
        public string GetParameterFieldValue(string fieldName)
        {
            bool isExistField;
            return _fieldValCalc.GetParameterFieldValue(fieldName, out isExistField);
        }

        public string GetSystemFieldValue(SystemFieldType systemFieldType)
        {
            return _fieldValCalc.GetSystemFieldValue(systemFieldType);
        }

        public string GetTransformFieldValue(string fieldName)
        {
            return _fieldValCalc.GetTransformFieldValue(fieldName);
        }

        /// <summary>
        /// Returns the raw Value unless the control implements IDataFormatting. In that case the
        /// value is first parsed according to FormattingType, then formatted with Format under
        /// Culture.
        /// </summary>
        public string GetValueToFormat(InlineLabel control)
        {
            string value = control.Value;
            IDataFormatting cont = control as IDataFormatting;
            if (cont != null)
            {
                object obj = null;
                bool isParse = false;

                switch (cont.FormattingType)
                {
                    case FormattingType.None:
                        obj = value;
                        break;

                    case FormattingType.Number:
                        decimal num;
                        // Number, Currency and Percent parse under the current culture, not under
                        // the control's Culture.
                        isParse = decimal.TryParse(value, out num);
                        obj = num;
                        break;

                    case FormattingType.Currency:
                        decimal currency;
                        isParse = decimal.TryParse(value, out currency);
                        obj = currency;
                        break;

                    case FormattingType.Percent:
                        decimal per;
                        isParse = decimal.TryParse(value, out per);
                        obj = per;
                        break;

                    case FormattingType.Date:
                        DateTime tempD;
                        // CreateSpecificCulture and GetCultureInfo throw for a name they do not
                        // recognise, so Culture must be a valid culture name.
                        CultureInfo culture = CultureInfo.CreateSpecificCulture(cont.Culture);
                        // DatePicker는 다국어가 적용되지 않으므로 CurrentUICulture 사용
                        if(cont is DatePicker)
                        {
                            culture = CultureInfo.CurrentUICulture;
                        }
                        isParse = DateTime.TryParse(value, culture, DateTimeStyles.None, out tempD);
                        obj = tempD;
                        break;

                    case FormattingType.Time:
                        DateTime tempT;
                        culture = CultureInfo.CreateSpecificCulture(cont.Culture);
                        if (cont is DatePicker)
                        {
                            culture = CultureInfo.CurrentUICulture;
                        }
                        isParse = DateTime.TryParse(value, culture, DateTimeStyles.None, out tempT);
                        obj = tempT;
                        break;

                    case FormattingType.Custom:
                        // Custom formats choose between date and number parsing by the letter test
                        // in IsDateTime.
                        if (IsDateTime(cont.Format))
                        {
                            DateTime tempC;
                            culture = CultureInfo.CreateSpecificCulture(cont.Culture);
                            if (cont is DatePicker)
                            {
                                culture = CultureInfo.CurrentUICulture;
                            }
                            isParse = DateTime.TryParse(value, culture, DateTimeStyles.None, out tempC);
                            obj = tempC;
                        }
                        else
                        {
                            decimal cu;
                            isParse = decimal.TryParse(value, out cu);
                            obj = cu;
                        }
                        break;
                }

                // A failed parse, or a FormattingType not handled above, keeps the original
                // string; strings are not formattable, so string.Format then returns the text
                // unchanged.
                if (!isParse)
                {
                    obj = value;
                }

                // Format is placed inside a composite format item; e.g. Format "N1" with Culture
                // "en-US" turns a parsed 1234.5 into "1,234.5".
                value = string.Format(CultureInfo.GetCultureInfo(cont.Culture), "{0:" + cont.Format + "}", obj);
            }

            return value;
        }
	}
}
