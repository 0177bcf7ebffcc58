/*
 * Describes one clinic visit offered in a dropdown: the raw and formatted date, visit type,
 * department, receipt number and doctor code. The constructor zeroes CretNo and empties every
 * string property.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ClnDateForDropdownVO
    {
        public ClnDateForDropdownVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // Only the single int property is named here. Any other non-string property added
                // later would also be handed an empty string.
                if (descriptor.DisplayName == "CretNo")
                {
                    descriptor.SetValue(this, 0);
                }
                else
                {
                    descriptor.SetValue(this, "");
                }
            }
        }

        public string ClnDate { get; set; }
        public string ClnFormatDate { get; set; }
        public string VisitType { get; set; }
        public string VisitTypeName { get; set; }
        public string ClnDeptCode { get; set; }
        public string ClnDeptName { get; set; }
        public string DeptCd { get; set; }
        public int CretNo { get; set; }
        public string orddrid { get; set; } //--진료의코드 INDRID
    }
}
