/*
 * Reads user data for login and signing: user info, login result, department list, mobile user
 * info, stored signature images and base data. It also adds or removes a user's form set. Each
 * method runs one mapped statement with the caller's Hashtable on the caller's ISqlMapper.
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
	/// UserDac 클래스
	/// </summary>
	public class UserDac : DacBase
	{
		public UserVO GetUserInfo(ISqlMapper mapper, Hashtable param)
		{
            return mapper.QueryForObject<UserVO>("GET_USER_INFO", param);
		}

        public int SetUserFormSet(ISqlMapper mapper, Hashtable param)
        {
            // Insert returns the statement's generated key as object, and the cast needs that to
            // be a boxed int. The value returned is that key, not a row count.
            return (int)mapper.Insert("setUserFormSet", param);
        }

        public int DelUserFormSet(ISqlMapper mapper, Hashtable param)
        {
            // Returns the number of form-set rows deleted.
            return mapper.Delete("delUserFormSet", param);
        }

        public IList<UserSignImageVO> GetUserSignImage(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<UserSignImageVO>("getUserSignImage", param);
        }

        public MobileLoginResult doLogin(ISqlMapper mapper, Hashtable param)
        {
            // Returns null when no row matches the login parameters, so callers must check before
            // reading the result.
            return mapper.QueryForObject<MobileLoginResult>("doLogin", param);
        }

        public IList<UserLoginDeptList> getUserdeptList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<UserLoginDeptList>("getUserdeptList", param);
        }

        public MobileUserInfo getMobileUserInfo(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<MobileUserInfo>("getMobileUserInfo", param);
        }

        // 모바일 사용자서명
        public String GetBaseData(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<String>("GET_BASE_DATA", param);
        }
    }
}
