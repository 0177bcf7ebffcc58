/*
 * Serializable external-control record with no behavior. It pairs string and int metadata with
 * four byte-array payloads, all null until set.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class ExternalControl
    {
        public int rid { get; set; }
        public string guid { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string control_id { get; set; }
        /// <summary>
        /// revision is a plain int, and nothing here increments it or compares it across records.
        /// </summary>
        public int revision { get; set; }
        /// <summary>
        /// The four byte arrays are kept as raw bytes. Their getters return the stored arrays
        /// themselves, so edits to them change this object.
        /// </summary>
        public byte[] control_xml { get; set; }
        public byte[] data_fields { get; set; }
        public byte[] parameter_fields { get; set; }
        public byte[] transform_fields { get; set; }
        public string create_datetime { get; set; }
        public string user_id { get; set; }
        public string use_yn { get; set; }
        public string control_size { get; set; }
    }
}
