/*
 * Groups an image server's address, local path, active flag, user name and password. All start
 * null.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ImageServerPropsVO
    {
        public string ipaddr { get; set; }
        public string localpath { get; set; }
        public string active { get; set; }
        public string username { get; set; }
        public string userpasswd { get; set; }
    }
}
