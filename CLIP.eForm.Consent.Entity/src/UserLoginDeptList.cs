/*
 * Describes one department a user can log in under. It holds the duty-place institution and
 * department, start date, sort order, job kind, index page, user id and name, and doctor kind. The
 * constructor sets sortNo to 0 and the string properties to empty strings.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class UserLoginDeptList
    {
        public UserLoginDeptList()
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // sortNo is the only int, so it alone skips the empty-string branch.
                if (descriptor.DisplayName == "sortNo")
                {
                    descriptor.SetValue(this, 0);  //숫자형은 초기화
                }
                else
                {
                    descriptor.SetValue(this, "");  //문자열은 초기화
                }
            }
        }
        public string dutplceInstCd { get; set; }
        public string dutplceInstNm { get; set; }
        public string dutplceCd { get; set; }
        public string deptHngNm { get; set; }
        public string fromDd { get; set; }
        public int sortNo { get; set; }
        public string deptCd { get; set; }
        public string jobKindCd { get; set; }
        public string jobKindNm { get; set; }
        public string indexPage { get; set; }
        public string userId { get; set; }
        public string userName { get; set; }
        public string drKind { get; set; }
    }
}
