/*
 * Serializable record of a group: an int group_rid defaulting to 0 and two strings.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class Group
    {
        public int group_rid { get; set; }
        public string group_id { get; set; }
        public string group_name { get; set; }
    }
}
