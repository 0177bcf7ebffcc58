/*
 * Holds a doctor's id, name and two kind codes, all null until set.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class DocListVO
    {
        public string doctorId { get; set; }
        public string doctorNm { get; set; }
        public string doctorKind { get; set; }
        public string drKind { get; set; }

    }
}
