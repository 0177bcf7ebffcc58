/*
 * Serializable code-table row made only of auto-properties. No value is validated, and an unset
 * string stays null.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class Code
    {
        public string main_cd { get; set; }
        public string sub_cd { get; set; }
        public string cd_nm { get; set; }
        public int seq_no { get; set; }
        public string ud1_char { get; set; }
        public string ud2_char { get; set; }
        /// <summary>
        /// ud1_num and ud2_num are ints, so an unset value reads as 0 and cannot be told apart from
        /// a stored 0.
        /// </summary>
        public int ud1_num { get; set; }
        public int ud2_num { get; set; }
        public string use_yn { get; set; }
        public string create_datetime { get; set; }
        public string user_id { get; set; }
    }
}
