/*
 * Wraps mapped SQL statements that read, insert and update a sequence value keyed by a Code
 * entity, plus one query for image server properties. Every method runs on the ISqlMapper the
 * caller passes, so the caller sets session and transaction scope.
 */
using System.Collections;
using System.Collections.Generic;

using CLIP.eForm.Server.Data;
using CLIP.eForm.Consent.Entity;

using IBatisNet.DataMapper;
using CLIP.eForm.Server.VO;

namespace CLIP.eForm.Consent.Dac
{
    public class CommonCodeDac : DacBase
    {
        public int GetSequence(ISqlMapper mapper, Code param)
        {
            // QueryForObject<int> returns the single result value as an int.
            return mapper.QueryForObject<int>("GET_SEQUENCE", param);
        }

        public void InsertSequence(ISqlMapper mapper, Code param)
        {
            mapper.Insert("SET_SEQUENCE", param);
        }

        public void UpdateSequence(ISqlMapper mapper, Code param)
        {
            mapper.Update("UPDATE_SEQUENCE", param);
        }

        public IList<ImageServerPropsVO> GetImageServerProps(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ImageServerPropsVO>("getImageServerProps", param);
        }
    }
}
