/*
 * Serializable user record made of public auto-properties, with user_rid defaulting to 0.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class User
    {
        public int user_rid { get; set; }
        public string user_id { get; set; }
        /// <summary>
        /// password is an ordinary string property, so it is serialized along with every other
        /// member.
        /// </summary>
        public string password { get; set; }
        public string user_name { get; set; }
        public string use_yn { get; set; }
        public string use_external_yn { get; set; }
    }
}
