/*
 * Serializable record of a category_rid int and three strings, with no behavior.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class Schema
    {
        public int category_rid { get; set; }
        public string nodetype { get; set; }
        public string guid { get; set; } 
        public string name { get; set; }  
    }
}
