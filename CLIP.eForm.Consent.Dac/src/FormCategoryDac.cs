/*
 * Loads the category rows that fill a dropdown, by running one mapped query with the caller's
 * Hashtable on the caller's ISqlMapper.
 */
using System.Collections;
using System.Collections.Generic;

using CLIP.eForm.Server.Data;
using CLIP.eForm.Consent.Entity;

using IBatisNet.DataMapper;

namespace CLIP.eForm.Consent.Dac
{
    /// <summary>
    /// FormCategoryDac 클래스
    /// </summary>
    public class FormCategoryDac : DacBase
    {
        public IList<CategoryForDropdownVO> GetCategoryForDropdown(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<CategoryForDropdownVO>("GET_CATEGORY_FOR_DROPDOWN", param);
        }
    }
}
