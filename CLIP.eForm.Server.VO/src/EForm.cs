/*
 * Serializable form record that only holds values. It mixes int keys, version numbers, string
 * metadata and two byte-array bodies, all with default values: ints 0, strings and arrays null. No
 * member checks or relates another, so a consistent set of form_rid, form_guid, form_version and
 * form_revision depends entirely on the code that fills it.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class EForm
    {
        public int form_rid { get; set; }
        public string form_guid { get; set; }
        public int form_version { get; set; }
        public int form_revision { get; set; }
        public string org_cd { get; set; }
        public string form_cd { get; set; }
        public string form_name { get; set; }
        public int category_rid { get; set; }
        public int schema_rid { get; set; }
        /// <summary>
        /// form_xml and schema_xml hold raw bytes. The type neither decodes them nor enforces an
        /// encoding, and the getter returns the same array reference, so changes made through it
        /// show up in this object.
        /// </summary>
        public byte[] form_xml { get; set; }
        public byte[] schema_xml { get; set; }
        public int seq { get; set; }
        public string form_kind { get; set; }
        public string deploy_yn { get; set; }
        public string last_yn { get; set; }
        public string use_yn { get; set; }
        /// <summary>
        /// The create and delete timestamps are strings, so their format depends entirely on
        /// whoever fills them.
        /// </summary>
        public string create_datetime { get; set; }
        public string user_id { get; set; }
        public string user_name { get; set; }
        public string author_code { get; set; }
        public string delete_datetime { get; set; }
        public string delete_user_id { get; set; }
        public string delete_user_name { get; set; }
    }
}
