/*
 * Serializable record of five string properties, all null until set. Nothing here checks data_type
 * or use_yn.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class DocumentCustomField
    {
        public string custom_field_id { get; set; }
        public string field_id { get; set; }
        public string field_desc { get; set; }
        public string data_type { get; set; }
        public string use_yn { get; set; }
    }
}
