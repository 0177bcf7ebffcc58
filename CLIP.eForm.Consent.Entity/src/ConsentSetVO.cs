/*
 * Describes one form inside a consent set: identifiers and names, set permission, print count and
 * flags, operation diagnosis and name, doctor flag, full category name and linked form code. The
 * constructor sets FormRid and PrntCnt to 0 and every string property to an empty string.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ConsentSetVO
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public ConsentSetVO()
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // Each int property must be named here exactly, or it would receive an empty
                // string through the else branch.
                if (descriptor.DisplayName == "FormRid" || descriptor.DisplayName == "PrntCnt")
                {
                    descriptor.SetValue(this, 0);
                }
                else
                {
                    descriptor.SetValue(this, "");      
                }
            }
        }
 
        public int FormRid { get; set; }//서식RID
        public string FormGuid { get; set; }//서식GUID
        public string FormCd { get; set; }//서식코드
        public string FormName { get; set; }//서식명
        public string SetAuth { get; set; }//세트권한
        public int PrntCnt { get; set; }//출력개수 
        public string PrintOnly { get; set; }//출력여부
        public string OcrTagYN { get; set; }
        public string FormPrintName { get; set; }//서식출력명        
        public string OpDiagName { get; set; }//진단명
        public string OpName { get; set; }//시술명
        public string UserDrFlag { get; set; }//의사서식플래그
        public string FullCategoryName { get; set; }//서식전체명
        public string LinkFormCd { get; set; }//연계서식코드
    }
}
