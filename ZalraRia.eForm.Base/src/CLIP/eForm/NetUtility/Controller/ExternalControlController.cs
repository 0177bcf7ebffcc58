using System.Collections.Generic;
using CLIP.eForm.NetUtility.Dto;
using CLIP.eForm.NetUtility.RemoteAccess;

namespace CLIP.eForm.NetUtility.Controller
{
    /// <summary>
    /// External control definitions in the form repository, through RemoteMethodUtility and its
    /// current server application URL. A failed call gives errMsg and null (-1 for an id).
    /// </summary>
    public class ExternalControlController
    {
        private const string ControllerName = "ExternalControl";

        /// <summary>
        /// Stores the first version of dto.FormId.
        /// </summary>
        public ExternalControlDto New(ExternalControlDto dto, out string errMsg)
        {
            return RemoteMethodUtility.Invoke<ExternalControlDto>(ControllerName, "New", dto, out errMsg);
        }

        /// <summary>
        /// Stores the next version (latest plus one) of dto.FormId.
        /// </summary>
        public ExternalControlDto NewVersion(ExternalControlDto dto, out string errMsg)
        {
            return RemoteMethodUtility.Invoke<ExternalControlDto>(ControllerName, "NewVersion", dto, out errMsg);
        }

        /// <summary>
        /// Issues a new id for a definition.
        /// </summary>
        public long GetExternald(DumyDto dto, out string errMsg)
        {
            long id = RemoteMethodUtility.Invoke<long>(ControllerName, "GetExternald", dto, out errMsg);
            return errMsg == string.Empty ? id : -1;
        }

        /// <summary>
        /// The latest version of every definition.
        /// </summary>
        public List<ExternalControlDto> GetListAll(ExternalControlDto dto, out string errMsg)
        {
            return RemoteMethodUtility.Invoke<List<ExternalControlDto>>(ControllerName, "GetListAll", dto, out errMsg);
        }

        /// <summary>
        /// The latest version number of dto.FormId.
        /// </summary>
        public int GetRecent(ExternalControlDto dto, out string errMsg)
        {
            return RemoteMethodUtility.Invoke<int>(ControllerName, "GetRecent", dto, out errMsg);
        }

        /// <summary>
        /// Version dto.FormVersion of dto.FormId; null when there is no such version.
        /// </summary>
        public ExternalControlDto Get(ExternalControlDto dto, out string errMsg)
        {
            return RemoteMethodUtility.Invoke<ExternalControlDto>(ControllerName, "Get", dto, out errMsg);
        }
    }
}
