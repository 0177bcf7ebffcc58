/*
 * Represents one form found by a consent-form search: its code, GUID and names, print settings,
 * operation diagnosis and name, doctor flag and linked form code. The constructor sets FormRid and
 * PrntCnt to 0 and the remaining properties to empty strings.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ConsentBySearchVO
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public ConsentBySearchVO()
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // These two names are exactly the int properties of this class. A new int property
                // must be added here, or it would be handed a string.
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
 
        public string FormCd { get; set; }//서식코드
        public string FormGuid { get; set; }//서식GUID
        public string FormName { get; set; }//서식명
        public string FullCategoryName { get; set; }//서식전체명
        public int FormRid { get; set; }//서식RID
        public int PrntCnt { get; set; }//서식인쇄
        public string PrntOnly { get; set; }//서식인쇄여부
        public string OcrTagYN { get; set; }
        public string FormPrintName { get; set; }//서식출력명
        public string OpDiagName { get; set; }//진단명
        public string OpName { get; set; }//시술명
        public string UserDrFlag { get; set; }//의사서식플래그
        public string LinkFormCd { get; set; }//연계서식코드
    }
}
