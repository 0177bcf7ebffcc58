/*
 * Carries a signature image as raw bytes. SignImage is null until assigned.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class UserSignImageVO
    {
        public UserSignImageVO()
        {
        }

        public byte[] SignImage { get; set; }
    }
}
