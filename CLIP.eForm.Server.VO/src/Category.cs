/*
 * Serializable category record with no behavior. Its ints default to 0 and its strings to null,
 * and nothing relates p_category_rid to category_rid.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class Category
    {
        public int category_rid { get; set; }
        public int p_category_rid { get; set; }
        public string category_type { get; set; }
        public string category_id { get; set; }
        public string category_name { get; set; }
        public int category_level { get; set; }
        public int category_seq { get; set; }
        /// <summary>
        /// create_datetime is a string, so this type does no date parsing or format checking.
        /// </summary>
        public string create_datetime { get; set; }
        public string user_id { get; set; }
        public string use_yn { get; set; }
    }
}
