/*
 * Returns a mobile login's user name, password field and user id.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class MobileLoginResult
    {
        public string usernm { get; set; }
        public string pwd { get; set; }
        public string userid { get; set; }
    }
}
