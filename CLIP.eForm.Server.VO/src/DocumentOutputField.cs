/*
 * Serializable record of six string properties with no logic. Each stays null until a caller sets
 * it, and fixed_yn and use_yn are not validated.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class DocumentOutputField
    {
        public string data_field_id { get; set; }
        public string data_id { get; set; }
        public string data_desc { get; set; }
        public string data_type { get; set; }
        public string fixed_yn { get; set; }
        public string use_yn { get; set; }
    }
}
