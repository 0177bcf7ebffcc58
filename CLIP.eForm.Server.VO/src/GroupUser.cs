/*
 * Serializable record of three ints, all 0 until set. Nothing here checks them against Group or
 * User.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class GroupUser
    {
        public int group_user_rid { get; set; }
        public int group_rid { get; set; }
        public int user_rid { get; set; }
    }
}
