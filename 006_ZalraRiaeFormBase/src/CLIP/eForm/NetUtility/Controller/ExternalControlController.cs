// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using CLIP.eForm.NetUtility.Dto;

namespace CLIP.eForm.NetUtility.Controller
{
    /// <summary>
    /// Calls of the form repository for external controls (see lib-status.md).
    /// </summary>
    public class ExternalControlController
    {
        public ExternalControlDto New(ExternalControlDto dto, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ExternalControlDto NewVersion(ExternalControlDto dto, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public long GetExternald(DumyDto dto, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public List<ExternalControlDto> GetListAll(ExternalControlDto dto, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public int GetRecent(ExternalControlDto dto, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ExternalControlDto Get(ExternalControlDto dto, out string errMsg)
        {
            throw new NotImplementedException();
        }
    }
}
