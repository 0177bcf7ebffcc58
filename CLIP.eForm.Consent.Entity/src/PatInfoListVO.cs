/*
 * Holds one patient search result as ten string properties, from pid and hngnm to lastinsukind.
 * There is no constructor, so each starts null until a reader fills it.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class PatInfoListVO
    {
        public string pid { get; set; }
        public string hngnm { get; set; }
        public string rrgstno1 { get; set; }
        public string rrgstno2 { get; set; }
        public string age { get; set; }
        public string mpphontel { get; set; }
        public string addr { get; set; }
        public string lastorddd { get; set; }
        public string lastorddept { get; set; }
        public string lastinsukind { get; set; }
    }
}
