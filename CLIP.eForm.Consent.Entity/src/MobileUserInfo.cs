/*
 * Describes a mobile user: id and name, duty-place code and institution, English department name,
 * and job kind code and name. None are preset.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class MobileUserInfo
    {
        public string userid { get; set; }
        public string usernm { get; set; }
        public string dutplcecd { get; set; }
        public string deptengnm { get; set; }
        public string dutplceinstcd { get; set; }
        public string dutplceinstnm { get; set; }
        public string jobkindcd { get; set; }
        public string jobkindnm { get; set; }
    }
}
