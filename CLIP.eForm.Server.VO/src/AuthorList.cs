/*
 * Serializable record of six caller-set properties: rid is an int, and the other five are strings
 * that stay null if never set.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class AuthorList
    {
        public int rid { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string rid_type { get; set; }
        public string itemid { get; set; }
        public string authcode { get; set; }
    }
}
