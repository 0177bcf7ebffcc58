/*
 * Serializable record of one form's data entry. data_rid, data_idx and form_rid are ints
 * defaulting to 0, and nothing links form_rid to an EForm.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class EFormData
    {
        public int data_rid { get; set; }
        public int data_idx { get; set; }
        public int form_rid { get; set; }
        public string form_name { get; set; }
        /// <summary>
        /// Both byte arrays are stored as given, with no copying or decoding.
        /// </summary>
        public byte[] form_xml { get; set; }
        public byte[] data_xml { get; set; }
        public string complete_yn { get; set; }
        public string create_datetime { get; set; }
    }
}
