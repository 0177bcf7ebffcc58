/*
 * Holds a user's id, name, department code, name and English abbreviation, job kind, institution,
 * phone and ioFlag. The empty constructor leaves every property null, unlike the entity classes
 * that preset empty strings.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class UserVO
    {
        public UserVO()
        {
        }
        public string userId { get; set; }
        public string userName { get; set; }
        public string userDeptCode { get; set; }
        public string userDeptName { get; set; }
        public string deptEngAbbr { get; set; }
        public string jobKindCd { get; set; }
        public string jobKindNm { get; set; }
        public string instCd { get; set; }
        public string userTelNo { get; set; }
        public string ioFlag { get; set; }
    }
}
