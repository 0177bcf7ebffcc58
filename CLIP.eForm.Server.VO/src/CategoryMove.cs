/*
 * Serializable carrier of three values: urid is a string, while targetrid and destrid are ints
 * defaulting to 0.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class CategoryMove
    {
        public string urid { get; set; }
        public int targetrid { get; set; }
        public int destrid { get; set; }
    }
}
