/*
 * Serializable row for a repository listing, made of seven strings and two ints with no logic.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class RepositoryList
    {
        public string isform { get; set; }
        public string name { get; set; }
        /// <summary>
        /// rid is a string here while prid is an int, so comparing the two needs a conversion.
        /// </summary>
        public string rid { get; set; }
        public int seq { get; set; }
        public int prid { get; set; }
        public string authcode { get; set; }
        public string guid { get; set; }
        public string categoryid { get; set; }

    }
}
