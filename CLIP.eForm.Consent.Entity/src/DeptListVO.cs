/*
 * Pairs a department code with its name. Both start null.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class DeptListVO
    {
        public string deptCd { get; set; }
        public string deptNm { get; set; }
    }
}
