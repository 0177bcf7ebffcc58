/*
 * Supplies patient lists and lookup lists (patient search, departments, wards, doctors) for
 * consent screens. GetPatList picks one of four list queries from the "selectFlag" entry in the
 * parameter table. Each of the other methods runs a single mapped query.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using CLIP.eForm.Server.Data;
using CLIP.eForm.Consent.Entity;

using IBatisNet.DataMapper;

namespace CLIP.eForm.Consent.Dac
{
    /// <summary>
    /// PatListDac 클래스
	/// </summary>
	public class PatListDac : DacBase
	{
        public IList<PatListVO> GetPatList(ISqlMapper mapper, Hashtable param)
        {
            IList<PatListVO> returnList = null;
            // selectFlag must be a string. A non-string value makes the cast throw, and a missing
            // key gives null, so the first Equals call throws.
            string ts_selectFlag = (string)param["selectFlag"];
            // Flags are matched exactly and case-sensitively. For example, "OP" reaches
            // getOpPatList, while "op" or "X" matches no branch.
            if (ts_selectFlag.Equals("I"))
            {
                return mapper.QueryForList<PatListVO>("getInPatList", param);
            }
            else if (ts_selectFlag.Equals("O"))
            {
                return mapper.QueryForList<PatListVO>("getOutPatList", param);
            }
            else if (ts_selectFlag.Equals("OP")) //수술환자
            {
                return mapper.QueryForList<PatListVO>("getOpPatList", param);
            }
            else if (ts_selectFlag.Equals("E"))
            {
                return mapper.QueryForList<PatListVO>("getErPatList", param);
            }

            // Any other flag returns null rather than an empty list, so callers must check for
            // null.
            return returnList;
        }
        public IList<PatInfoListVO> GetSrchPatInfo(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<PatInfoListVO>("getSrchPatInfo", param);
        }
        public IList<DeptListVO> GetDeptList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<DeptListVO>("getDeptList", param);
        }
        public IList<DeptListVO> GetWardList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<DeptListVO>("getWardList", param);
        }
        public IList<DocListVO> GetDocList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<DocListVO>("getDocList", param);
        }
    }
}
