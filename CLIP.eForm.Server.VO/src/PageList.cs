/*
 * Serializable query parameter set for paged lookups. Every member is independent and unvalidated,
 * so callers decide which fields matter.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class PageList
    {
        public int user_rid { get; set; }
        public int group_rid { get; set; }
        public int group_user_rid { get; set; }
        public int category_rid { get; set; }
        public string form_guid { get; set; }
        public string keyword { get; set; }
        /// <summary>
        /// startNumber and endNumber are plain ints, so nothing orders them or rejects negatives.
        /// startDate and endDate stay unparsed strings.
        /// </summary>
        public int startNumber { get; set; }
        public int endNumber { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
    }
}
