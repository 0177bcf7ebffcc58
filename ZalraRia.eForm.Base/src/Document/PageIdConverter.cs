/*
 * Converts text typed for a page id, checking and adjusting it before use. ConvertFrom rejects
 * empty text or text containing a space. It then requires a letter or underscore first, followed
 * only by letters, digits or underscores. When the page's origin is shown in a template-design
 * view, the parent Body id and an underscore are prefixed to the id, and ids that
 * PageManager.CheckOverlapId reports as already used are refused. ConvertTo removes that prefix
 * again for display.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;


namespace ZalraRia.eForm.Base.Document
{
    public class PageIdConverter : StringConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string strResult = Convert.ToString(value);
            
            // This check has its own message; the pattern below would also refuse spaces and empty
            // text.
            if(strResult.Contains(" ")|| strResult.Equals(string.Empty))
            {
                throw new Exception("해당 속성은 공백, 텝 문자를 허용하지 않습니다.");
            }

            string pattern = @"^[a-zA-Z_]([a-zA-Z0-9_])*$";

            if (!Regex.IsMatch(strResult, pattern))
            {
                throw new Exception("아이디는 영문자로 시작 되어야 하며, 알파벳과 숫자만 등록 가능 합니다.");
            }

            Page pageInfo = context.Instance as Page;
            // When the edited object is not a Page, the checked text is returned without a prefix
            // and without the duplicate check.
            if(pageInfo == null) return strResult; 

            FormElement formElem = null;
            if((pageInfo.OriginObject as Page).GetPageViewRef() != null)
            {
                // Example: with Body id "body1" and input "p2", the id becomes "body1_p2", and the
                // duplicate check runs on the prefixed form.
                if(((pageInfo.OriginObject as Page).GetPageViewRef() as PageDesign).IsDesignType == Base.ValueTypes.DesignType.Template && (pageInfo.OriginObject as Page).ParentElement != null)
                    strResult = ((pageInfo.OriginObject as Page).ParentElement as Body).Id + "_" + strResult;

                formElem = ((pageInfo.OriginObject as Page).GetPageViewRef() as PageDesign).FormElement;
            }


            if (formElem != null && formElem.PageManager.CheckOverlapId(strResult))
            {
                throw new Exception("같은 이름의 속성이 존재 합니다. 다른 이름을 부여 하십시오.");
            }
            
            return strResult;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            Page pageInfo = context.Instance as Page;
            if (pageInfo == null) return value;
            if ((pageInfo.OriginObject as Page).GetPageViewRef() == null) return value;
            if (((pageInfo.OriginObject as Page).GetPageViewRef() as PageDesign).IsDesignType == Base.ValueTypes.DesignType.Template && (pageInfo.OriginObject as Page).ParentElement != null)
            {
                string strName = (string)value;

                string pageName = ((pageInfo.OriginObject as Page).ParentElement as Body).Id + "_";

                // Replace removes every occurrence of "<BodyId>_", not only a leading one; for
                // example "body1_p2" is shown as "p2".
                return strName.Replace(pageName, "");
            }

            return value;
        }
    }
}
