// PENDING SKELETON: to be written for real
using System;

namespace CLIP.eForm.NetUtility.Dto
{
    /// <summary>
    /// An external control definition in the form repository (see lib-status.md).
    /// </summary>
    public class ExternalControlDto
    {
        public int FormId { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int FormVersion { set { throw new NotImplementedException(); } }

        public string FormName { set { throw new NotImplementedException(); } }

        public string FormData { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int formCategoryId { set { throw new NotImplementedException(); } }

        public string CommitComment { set { throw new NotImplementedException(); } }
    }
}
