/*
 * Serializable carrier of three values: the strings urid and form_guid, and the int category_rid.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class EFormMove
    {
        public string urid { get; set; }
        public string form_guid { get; set; }
        public int category_rid { get; set; }
    }
}
