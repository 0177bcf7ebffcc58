using System.Collections;
using System.Collections.Generic;
using CLIP.eForm.Server.Data;
using CLIP.eForm.Consent.Entity;
using IBatisNet.DataMapper;

namespace CLIP.eForm.Consent.Dac
{
    /// <summary>
    /// Desc   : 수술명 DAC
    /// 수술명 저장 관련 
    /// </summary>
    class OperationNameDAC : DacBase
    {
        /// <summary>
        /// Always returns null and runs no statement; callers must handle a null list.
        /// </summary>
        public List<string> getOpNameList(ISqlMapper mapper, Hashtable args)
        {
            return null;
        }
    }


}
