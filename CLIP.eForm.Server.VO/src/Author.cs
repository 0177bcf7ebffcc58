/*
 * Holds one row of author settings for a form or category with no logic of its own: every member
 * is a public auto-property, so the ints start at 0 and the strings at null until a caller sets
 * them.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class Author
    {
        public int distinct { get; set; }
        public int auth_rid { get; set; }
        public string rid_type { get; set; }
        public int category_rid { get; set; }
        /// <summary>
        /// form_guid and category_rid are plain values, and nothing here checks them against an
        /// EForm or Category.
        /// </summary>
        public string form_guid { get; set; }
        public string auth_c { get; set; }
        public string auth_u { get; set; }
        public string auth_r { get; set; }
        public string auth_d { get; set; }
        public string auth_p { get; set; }
        public string auth_i { get; set; }
        public string user_id { get; set; }
        public string user_name { get; set; }
    }
}
