/*
 * Exposes the consent e-form hospital lookups as ASMX SOAP operations: users, patients, visit
 * dates, departments, wards, doctors, diagnoses, OCR tags, favourites, mobile login and print
 * settings. Each web method packs its arguments into a Hashtable whose keys must match the
 * parameter names used by the mapped statements. It hands that table, with one of two iBATIS
 * mappers, to a short-lived DAC object inside a using block, and returns the DAC result, mostly
 * turned into a List. Two IBatisHelper instances, one per map config, are built in the constructor
 * and shared by every call on the service instance. Dispose commits and closes whatever sessions
 * they hold at the end.
 */
using CLIP.eForm.Consent.Dac;
using CLIP.eForm.Consent.Entity;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography.X509Certificates;
using IBatisNet.DataMapper;


using CLIP.eForm.Server.Diagnostics.LogHelper;
using CLIP.eForm.Server.Data;

namespace CLIP.eForm.Consent.WebService
{
    /// <summary>
    /// HospitalSvc에 대한 요약 설명입니다.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class HospitalSvc : System.Web.Services.WebService
    {
        /// <summary>
        /// Helper for the main Oracle map config; IbatisMapper and IbatisSession read through it,
        /// and most web methods use it.
        /// </summary>
        IBatisHelper _ibatisHelper = null;
        /// <summary>
        /// Helper for the CenDB Oracle map config; only the favourite add and delete methods may
        /// route writes through it, and checkCendbService reports on it.
        /// </summary>
        IBatisHelper cendbHelper = null;

        /// <summary>
        /// Both helpers are created per service instance, so every web method can assume its mapper
        /// properties have a helper behind them.
        /// </summary>
        public HospitalSvc()
        {
            _ibatisHelper = new IBatisHelper("HospitalSvcOracleMap.config");
            cendbHelper = new IBatisHelper("CenDBOracleMap.config");
        }

        /// <summary>
        /// Runs when ASP.NET disposes the service after a request. For each session that has an
        /// open transaction, it commits before closing the connection, so pending work is kept
        /// rather than dropped. It then closes the mapper connections and finally calls the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IbatisSession != null && IbatisSession.Transaction != null)
            {
                IbatisSession.CommitTransaction();
                IbatisSession.CloseConnection();
            }

            if (IbatisMapper != null)
                IbatisMapper.CloseConnection();

            if (cendbSession != null && cendbSession.Transaction != null)
            {
                cendbSession.CommitTransaction();
                cendbSession.CloseConnection();
            }

            if (cendbMapper != null)
            {
                cendbMapper.CloseConnection();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks the helper for its mapper on every access rather than caching it here; yields null
        /// only when the helper field is null.
        /// </summary>
        public ISqlMapper IbatisMapper
        {
            get
            {
                if (_ibatisHelper == null)
                {
                    return null;
                }
                else
                {
                    return _ibatisHelper.GetSqlMapper();
                }
            }
        }
        /// <summary>
        /// Same pattern as IbatisMapper, but backed by the CenDB helper.
        /// </summary>
        public ISqlMapper cendbMapper
        {
            get
            {
                if (cendbHelper == null)
                {
                    return null;
                }
                else
                {
                    return cendbHelper.GetSqlMapper();
                }
            }
        }
        /// <summary>
        /// Session counterpart of IbatisMapper, read in Dispose to find an open transaction on the
        /// main database.
        /// </summary>
        public ISqlMapSession IbatisSession
        {
            get
            {
                if (_ibatisHelper == null)
                {
                    return null;
                }
                else
                {
                    return _ibatisHelper.GetMapSession();
                }
            }
        }
        /// <summary>
        /// Session counterpart of cendbMapper, read in Dispose to find an open transaction on the
        /// CenDB database.
        /// </summary>
        public ISqlMapSession cendbSession
        {
            get
            {
                if (cendbHelper == null)
                {
                    return null;
                }
                else
                {
                    return cendbHelper.GetMapSession();
                }
            }
        }

        /// <summary>
        /// Liveness probe that always returns true without touching either database.
        /// </summary>
        [WebMethod]
        public bool CheckWebService()
        {

            return true;
        }

        [WebMethod]
        public string checkCendbService()
        {
            // Reports the CenDB helper object's hash code, or 0 when there is no helper, formatted
            // as "result is: N"; it runs no query.
            Int32 hashValue = 0;

            if (cendbHelper != null)
            {
                hashValue = cendbHelper.GetHashCode();
            }

            return String.Format("result is: {0}", hashValue);
        }

        /// <summary>
        /// Returns true whenever the mapper property yields an object; it opens no connection and
        /// runs no statement, so a database outage is not detected here.
        /// </summary>
        [WebMethod]
        public bool CheckDatabaseConnection()
        {
            if (IbatisMapper != null)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 사용자 상세정보
        /// </summary>
        [WebMethod(Description = "사용자 상세정보")]
        public UserVO GetUserInfo(string userId, string instCd, string deptCd)
        {
            // Starts from an empty VO, which is replaced by whatever the DAC returns.
            UserVO usrInfo = new UserVO(); ;
            try
            {
                using (UserDac dac = new UserDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("userId", userId);
                    htPrams.Add("instCd", instCd);
                    // A null department code is sent as an empty string, so the mapped statement
                    // always receives a string for this key.
                    htPrams.Add("deptCd", deptCd ?? "");

                    usrInfo = dac.GetUserInfo(IbatisMapper, htPrams);
                    // When no user row is found, the caller gets a VO with every field set to ""
                    // instead of null. Clients can then read fields without null checks.
                    if (usrInfo == null)
                    {
                        usrInfo = new UserVO();
                        usrInfo.userId = "";
                        usrInfo.userName = "";
                        usrInfo.userDeptCode = "";
                        usrInfo.userDeptName = "";
                        usrInfo.deptEngAbbr = "";
                        usrInfo.jobKindCd = "";
                        usrInfo.jobKindNm = "";
                        usrInfo.instCd = "";
                        usrInfo.userTelNo = "";
                        usrInfo.ioFlag = "";
                    } 
                }

                return usrInfo;
            }
            catch(Exception ex)
            {
                // Errors are logged with only the exception message and then rethrown, so the SOAP
                // caller still sees a fault.
                LoggingHandler.Error(string.Format("CLIP.eForm GetUserInfo error: {0}", ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 환자 진료일 조회
        /// </summary>
        [WebMethod(Description = "환자 진료일 조회")]
        public List<ClnDateForDropdownVO> GetTrmtDateList(string patientNo, string searchClnDate, string searchType, string orddeptcd, string dutinstcd, string ordType)
        {
            // Note the lowercase key "instcd" here, while other methods use "instCd"; Hashtable
            // keys are case-sensitive, so each key must match the name its mapped statement
            // expects.
            try
            {
                List<ClnDateForDropdownVO> clndateList = new List<ClnDateForDropdownVO>();
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instcd", dutinstcd);
                    htPrams.Add("pid", patientNo);
                    htPrams.Add("searchClnDate", searchClnDate);
                    htPrams.Add("searchType", searchType);
                    htPrams.Add("orddeptcd", orddeptcd);
                    htPrams.Add("ordType", ordType);

                    // The null-conditional call means a null DAC result is returned to the client
                    // as null, not as an empty list.
                    clndateList = pdac.GetTrmtDateList(IbatisMapper, htPrams)?.ToList();
                }
                return clndateList;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetTrmtDateList error: {0}", ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Lists patients for the search screen. Optional filters are defaulted first, and the flag
        /// is normalised. Only the keys that fit the resulting flag are then sent to the query.
        /// </summary>
        [WebMethod(Description = "환자리스트 조회")]
        public List<PatListVO> GetPatientList(string srchDd, string ordDeptCd, string doctorId, string pid, string patientState, string instCd, string wardCd, string userId, string myPatient, string jobKindCd, string drKind, string selectFlag, string srchYN)
        {
            // Null optional filters become "", except myPatient, which defaults to "N". selectFlag
            // has no null guard, so a null flag throws here, before the try block, and is not
            // logged.
            wardCd = wardCd ?? "";
            userId = userId ?? "";
            myPatient = myPatient ?? "N";
            jobKindCd = jobKindCd ?? "";
            drKind = drKind ?? "";
            selectFlag = selectFlag.ToUpper();

            // The "SR" mode maps patientState onto a concrete flag and then clears patientState.
            // For example, "sr" with state "0" becomes flag "O" and state "". State "A" gives "I"
            // and "1" gives "E". Any other state leaves the flag as "SR", still with patientState
            // cleared. A null patientState throws in this branch.
            if(selectFlag.Equals("SR"))
            {
                if(patientState.Equals("A"))
                {
                    selectFlag = "I";
                }
                else if(patientState.Equals("0"))
                {
                    selectFlag = "O";
                }
                else if(patientState.Equals("1"))
                {
                    selectFlag = "E";
                }
                patientState = "";
            }

            try
            {
                List<PatListVO> list;
                using (PatListDac pdac = new PatListDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("srchDd", srchDd);
                    htPrams.Add("ordDeptCd", ordDeptCd);
                    htPrams.Add("doctorId", doctorId);
                    htPrams.Add("pid", pid);
                    htPrams.Add("patientState", patientState);
                    htPrams.Add("instCd", instCd);
                    htPrams.Add("selectFlag", selectFlag);
                    htPrams.Add("srchYN", srchYN);

                    // Ward, user and my-patient filters are added only for flag "I", so for other
                    // flags these keys are absent from the table rather than empty.
                    if (selectFlag.Equals("I"))
                    {
                        htPrams.Add("wardCd", wardCd);
                        htPrams.Add("userId", userId);
                        htPrams.Add("myPatient", myPatient);
                    }

                    // Job kind and doctor kind are sent for flags "I" and "E" only. For example,
                    // flag "O" sends neither these nor the "I"-only keys.
                    if (selectFlag.Equals("I") || selectFlag.Equals("E"))
                    {
                        htPrams.Add("jobKindCd", jobKindCd);
                        htPrams.Add("drKind", drKind);
                    }

                    list = pdac.GetPatList(IbatisMapper, htPrams)?.ToList();
                }
                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetPatientList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "환자리스트 조회조건 중 진료과 조회")]
        public List<DeptListVO> GetDeptList(string ordType, string instCd)
        {
            try
            {
                List<DeptListVO> list;
                using (PatListDac pdac = new PatListDac())
                {
                    Hashtable htPrams = new Hashtable();
                    // A null institution code defaults to "031"; an empty string is passed through
                    // unchanged.
                    if (instCd == null)
                    {
                        instCd = "031";
                    }

                    htPrams.Add("instCd", instCd);
                    htPrams.Add("ordType", ordType);

                    list = pdac.GetDeptList(IbatisMapper, htPrams)?.ToList();
                }
                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetDeptList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "환자리스트 조회조건 중 병동 조회")]
        public List<DeptListVO> GetWardList(string instCd)
        {
            try
            {
                List<DeptListVO> list;
                using (PatListDac pdac = new PatListDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);

                    // Ward list for one institution; the result reuses the department VO type.
                    list = pdac.GetWardList(IbatisMapper, htPrams)?.ToList();
                }
                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetWardList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "환자리스트 조회조건 중 의사 조회")]
        public List<DocListVO> GetDoctorList(string srchDd, string ordDeptCd, string instCd)
        {
            try
            {
                List<DocListVO> list;
                using (PatListDac pdac = new PatListDac())
                {
                    // Doctors are filtered by institution, search date and ordering department
                    // together; all three values are passed as given, nulls included.
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);
                    htPrams.Add("srchDd", srchDd);
                    htPrams.Add("ordDeptCd", ordDeptCd);

                    list = pdac.GetDocList(IbatisMapper, htPrams)?.ToList();
                }
                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetDoctorList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "환자리스트 조회조건 중 환자 검색 팝업")]
        public List<PatInfoListVO> GetSrchPatInfo(string srchcond, string pid, string hngnm, string rrgstno1, string rrgstno2, string dutinstcd)
        {
            try
            {
                List<PatInfoListVO> list;
                using (PatListDac pdac = new PatListDac())
                {
                    // All search inputs, including both registration-number parts, are forwarded
                    // as given; how srchcond chooses among them is left to the mapped statement.
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instcd", dutinstcd);
                    htPrams.Add("srchcond", srchcond);
                    htPrams.Add("pid", pid);
                    htPrams.Add("hngnm", hngnm);
                    htPrams.Add("rrgstno1", rrgstno1);
                    htPrams.Add("rrgstno2", rrgstno2);

                    list = pdac.GetSrchPatInfo(IbatisMapper, htPrams)?.ToList();
                }
                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetSrchPatInfo error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "환자 선택시 수진일자별 진단 데이터 조회")]
        public List<PatientVO> GetPatientInfo(string pid, string inDd, string ordType, string ordDeptCd, string cretNo, string instCd, string opRsrvNo)
        {
            // A null operation reservation number is sent as "" so the key always carries a
            // string.
            opRsrvNo = opRsrvNo ?? "";
            try
            {
                List<PatientVO> list;
                using (PatientDac dac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);
                    htPrams.Add("inDd", inDd);
                    htPrams.Add("pid", pid);
                    htPrams.Add("ordType", ordType);
                    htPrams.Add("ordDeptCd", ordDeptCd);
                    htPrams.Add("cretNo", cretNo);
                    htPrams.Add("opRsrvNo", opRsrvNo); // 수술 예약서식 리스트로 넘어가는 수술예약코드

                    list = dac.GetPatientInfo(IbatisMapper, htPrams)?.ToList();
                }

                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetPatientInfo error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "동의서 SET 조회")]
        public List<ConsentFormListVO> GetConsentSetList(string userId, string instCd)
        {
            try
            {
                List<ConsentFormListVO> list;
                using (ConsentDac cdac = new ConsentDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);
                    htPrams.Add("userId", userId);

                    // Loads the consent form sets for the given user and institution; a null DAC
                    // result reaches the client as null.
                    list = cdac.GetConsentSetList(IbatisMapper, htPrams)?.ToList();
                }
                return list;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetConsentSetList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "사용자 즐겨찾기 추가")]
        public SingleReturnData SetUserFormSetList(string userId, string formCd, string instCd)
        {
            SingleReturnData retData = new SingleReturnData();

            int result = 0;
            try
            {
                using (UserDac udac = new UserDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);
                    htPrams.Add("userId", userId);
                    htPrams.Add("formCd", formCd);

                    // Chooses the database by the CenDB mapper's data source name. When that name
                    // is "quavitoCenDB_ED", the favourite is written through the main mapper;
                    // under any other name it goes through the CenDB mapper. This reads the helper
                    // directly, not through the cendbMapper property.
                    if (cendbHelper.GetSqlMapper().DataSource.Name == "quavitoCenDB_ED")
                    {
                        result = udac.SetUserFormSet(IbatisMapper, htPrams);
                    }
                    else
                    {
                        result = udac.SetUserFormSet(cendbMapper, htPrams);
                    }
                }

                // The DAC's integer result is returned as its decimal string, for example 1
                // becomes "1".
                retData.responseData = Convert.ToString(result);

                return retData;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm SetUserFormSetList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "사용자 즐겨찾기 삭제")]
        public SingleReturnData DelUserFormSetList(string userId, string formCd, string instCd)
        {
            SingleReturnData retData = new SingleReturnData();

            int result = 0;
            try
            {
                using (UserDac udac = new UserDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);
                    htPrams.Add("userId", userId);
                    htPrams.Add("formCd", formCd);

                    // Same data-source routing as in SetUserFormSetList, applied to the delete.
                    if (cendbHelper.GetSqlMapper().DataSource.Name == "quavitoCenDB_ED")
                    {
                        result = udac.DelUserFormSet(IbatisMapper, htPrams);
                    }
                    else
                    {
                        result = udac.DelUserFormSet(cendbMapper, htPrams);
                    }
                }

                retData.responseData = Convert.ToString(result);
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm DelUserFormSetList error: {0}", ex.Message));
                throw ex;
            }

            // Unlike the add method, the return sits after the try block. The outcome is the same:
            // on error the exception is rethrown and this line is not reached.
            return retData;
        }

        [WebMethod(Description = "OCRTAG 중복 확인")]
        public int checkOcrDup(string instCd, string ocrtag)
        {
            // Has no try/catch, so DAC or database errors reach the caller unlogged; the returned
            // count comes straight from the duplicate check.
            int ret = 0;

            using (ConsentDac cdac = new ConsentDac())
            {
                Hashtable htPrams = new Hashtable();
                htPrams.Add("instCd", instCd);
                htPrams.Add("ocrTag", ocrtag);
                ret = cdac.checkOcrtagDup(IbatisMapper, htPrams);
            }
            return ret;
        }

        [WebMethod(Description = "OCRTAG 할당")]
        public SingleReturnData GetOcrTag(string instCd) 
        {
            SingleReturnData retData = new SingleReturnData();
            string ret = "";
	        try
            {
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);
                    // First asks the database for a candidate OCR tag for the institution.
                    ret = pdac.GetOcrTag(IbatisMapper, htPrams);
                }

                //중복 체크
                using (ConsentDac cdac = new ConsentDac())
                {

                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd",instCd);
                    htPrams.Add("ocrTag",ret);

                    // Then runs the same duplicate check that checkOcrDup exposes on that
                    // candidate. Any positive count blanks the tag, so a client receiving "" must
                    // treat it as no tag assigned; no retry is attempted.
                    int checkResult = cdac.checkOcrtagDup(IbatisMapper, htPrams);
                    if (checkResult > 0) {
                        ret = "";
                    }
                }

                retData.responseData = ret;

                return retData;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetOcrTag error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "사용자의 서명이미지 조회")]
        public UserSignImageVO GetSignImage(string userId, string instCd)
        {
            UserSignImageVO retData = new UserSignImageVO();
            try
            {
                using (UserDac udac = new UserDac())
                {
                    // The user id is uppercased before the lookup. A null id throws here; the
                    // exception is caught below, logged and rethrown.
                    userId = userId.ToUpper();

                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("userId", userId);
                    htPrams.Add("instCd", instCd);

                    IList<UserSignImageVO> ilist = udac.GetUserSignImage(IbatisMapper, htPrams);

                    // Only the first returned row is used; any further rows are ignored.
                    foreach (UserSignImageVO item in ilist)
                    {
                        retData = item;
                        break;
                    }

                    // 미등록 사용자
                    if(ilist.Count == 0)
                    {
                        retData.SignImage = new Byte[0];
                    }
                }

                return retData;
            }
			catch(Exception ex)
			{
                LoggingHandler.Error(string.Format("CLIP.eForm GetSignImage error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "주,부 진단명 리스트 조회(진단명 팝업)")]
        public List<string> GetDiagNameList(string pid, string orddd, string dutinstcd) 
        {
            try
            {
                List<string> ret;
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable();
                    // As in GetDeptList, a null institution code defaults to "031", while an empty
                    // string does not.
                    if (dutinstcd == null)
                    {
                        dutinstcd = "031";
                    }
                    htPrams.Add("instcd", dutinstcd);
                    htPrams.Add("orddd", orddd);
                    htPrams.Add("pid", pid);

                    ret = pdac.GetDiagList(IbatisMapper, htPrams)?.ToList();
                }
                return ret;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetDiagNameList error: {0}", ex.Message));
                throw ex;
            }
        }

        public List<string> getOpNameList(string pid, string dutinstcd)
        {
            List<string> retList = null;
            try
            {
                Hashtable htPrams = new Hashtable();
                htPrams.Add("pid", pid);
                htPrams.Add("dutinstcd", dutinstcd);

                return retList;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm getOpNameList error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "파일이름 조회")]
        public string GetFileName(string pid, string ordtype, string orddd, string dschdd, string cretno, string filesize, string formcd, string pageno, string ocrtag, string userid, string orddeptcd, string dutinstcd)
        {
            try
            {
                // The using block disposes the DAC after its result is returned from inside the
                // block.
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable(); ;
                    htPrams.Add("instcd", dutinstcd);
                    htPrams.Add("pid", pid);
                    htPrams.Add("ordtype", ordtype);
                    htPrams.Add("orddd", orddd);
                    htPrams.Add("dschdd", dschdd);
                    htPrams.Add("cretno", cretno);
                    htPrams.Add("filesize", filesize);
                    htPrams.Add("formcd", formcd);
                    htPrams.Add("pageno", pageno);
                    htPrams.Add("ocrtag", ocrtag);
                    htPrams.Add("userid", userid);
                    htPrams.Add("orddeptcd", orddeptcd);

                    return pdac.GetFileName(IbatisMapper, htPrams);
                }
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetFileName error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "setFileName으로 등록된 데이터 삭제하는 함수")]
        public void delEformData(string pid, string ordtype, string orddd, string dschdd, string cretno, string formcd, string ocrtag, string userid, string username, string consentmstrid, string hostype, string orddeptcd, string dutinstcd)
        {
            try
            {
                // Passes every identifying field of the stored record to the DAC delete; nothing
                // is returned, so success is signalled only by the absence of a SOAP fault.
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable(); 
                    htPrams.Add("instcd", dutinstcd);
                    htPrams.Add("pid", pid);
                    htPrams.Add("ordtype", ordtype);
                    htPrams.Add("orddd", orddd);
                    htPrams.Add("dschdd", dschdd);
                    htPrams.Add("cretno", cretno);
                    htPrams.Add("formcd", formcd);
                    htPrams.Add("ocrtag", ocrtag);
                    htPrams.Add("userid", userid);
                    htPrams.Add("username", username);
                    htPrams.Add("consentmstrid", consentmstrid);
                    htPrams.Add("hostype", hostype);
                    htPrams.Add("orddeptcd", orddeptcd);

                    pdac.delEformData(IbatisMapper, htPrams);
                }
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm delEformData error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "모바일 Default Tap(외래, 입원..) 설정")]
        public SingleReturnData UpdateUserSetup(string userId,string status, string instCd)
        {
            SingleReturnData retData = new SingleReturnData();
            int result = 0;
            try
            {
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("userId", userId);
                    htPrams.Add("status", status);
                    htPrams.Add("instCd", instCd);

                    // Saves the user's default mobile tab status; the DAC's integer result goes
                    // back to the client as a string.
                    result = pdac.UpdateUserSetup(IbatisMapper, htPrams);
                }

                retData.responseData =  Convert.ToString(result);

                return retData;
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm UpdateUserSetup error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "모바일 주치의별 미작성 리스트 가져오기")]
        public List<UnFinishedListVO> GetUnfinishedListPerDoctor(string userid, string status, string fromdd, string todd, string dutinstcd)
        {
            try
            {
                using (ConsentDac consentDac = new ConsentDac())
                {
                    // Collection-initializer form of the same parameter table; "instcd" is filled
                    // from dutinstcd.
                    Hashtable htPrams = new Hashtable()
			        {
				        { "userid", userid },
				        { "status", status },
				        { "fromdd", fromdd },
				        { "todd", todd },
                        { "instcd", dutinstcd }
                    };

                    return consentDac.GetUnfinishedListPerDoctor(IbatisMapper, htPrams)?.ToList();
                }
            }
            catch(Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetUnfinishedListPerDoctor error: {0}", ex.Message));
                throw ex;
            }
        }

        [WebMethod(Description = "모바일 사용자 로그인 API")]
        public List<UserLoginDeptList> doLogin(string userid, string pwd, string dutinstcd, string certSucc)
        {
            try
            {
                using (UserDac uDac = new UserDac())
                {
                    //사번만 대문자로 ID를 관리,내부직원 협력업체 등은 소문자 관리
                    int userIdNumber = 0;
                    // Ids that parse as an int are left as they are, and all others are
                    // uppercased. For example, "12345" and "0012345" stay unchanged, while "ab12"
                    // becomes "AB12". A null id fails the parse and then throws on ToUpper.
                    if (!int.TryParse(userid, out userIdNumber))
                    {
                        userid = userid.ToUpper();
                    }

                    Hashtable htPrams = new Hashtable()
                    {
                        { "userid", userid }
                    };
                    MobileLoginResult LoginInfo = uDac.doLogin(IbatisMapper, htPrams);

                    // Null means either no account for the id or, below, a wrong password; the
                    // client cannot tell which.
                    if (LoginInfo == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The password comparison is skipped only when certSucc is exactly the
                        // string "true". Any other value, including "True" or null, requires the
                        // stored pwd to equal the supplied one exactly.
                        if (certSucc != "true")
                        {
                            //ID 에 대한 비밀번호가 틀림
                            if (LoginInfo.pwd != pwd)
                            {
                                return null;
                            }
                        }

                        // "031" maps to "HIS031"; every other value, null included, maps to
                        // "HIS032".
                        string syscd = dutinstcd == "031" ? "HIS031" : "HIS032";

                        // The department query uses the user id as stored in the database, not the
                        // normalised input.
                        Hashtable htPrams2 = new Hashtable()
		                {
			                { "userid", LoginInfo.userid },
			                { "syscd", syscd }
		                };

                        return uDac.getUserdeptList(IbatisMapper, htPrams2)?.ToList();;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the earlier methods, this log line records the full exception text, stack
                // trace included.
                LoggingHandler.Error(string.Format("CLIP.eForm doLogin ERROR : {0}", ex.ToString()));
                throw ex;
            }
        }

        [WebMethod(Description = "모바일 사용자 정보요청 API")]
        public MobileUserInfo GetMobileUserInfo(string userid, string dutplceinstcd, string dutplcecd)
        {
            MobileUserInfo userInfo = null;
            try
            {
                using (UserDac uDac = new UserDac())
                {
                    Hashtable htPrams = new Hashtable()
			        {
				        { "userid", userid },
				        { "dutplceinstcd", dutplceinstcd },
				        { "dutplcecd", dutplcecd }
			        };

                    // Passes through the DAC result, so an unknown user reaches the client as
                    // null.
                    userInfo = uDac.getMobileUserInfo(IbatisMapper, htPrams);
                }
                return userInfo;
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm GetMobileUserInfo ERROR : {0}", ex.ToString()));
                throw ex;
            }
        }

        [WebMethod(Description = "예시의료원, 출력 가능한 수진이력을 가진 환자인지 조회")]
        public int checkPrintablePatient(string instcd, string pid, string orddd, string cretno)
        {
            // Exceptions are logged and swallowed in this and the following lookups, so a failure
            // returns the default: 0 here and for the int methods, string.Empty for the string
            // methods.
            int ret = 0;
            try
            {
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd }, { "pid", pid },
                        { "orddd", orddd }, { "cretno", cretno }
                    };

                    ret = pdac.checkPrintablePatient(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm checkPrintable ERROR : {0}", ex.ToString()));
            }
            return ret;
        }

        [WebMethod(Description = "펜 설정 검색")]
        public string getPenOptions(string instcd)
        {
            string ret = string.Empty;
            try
            {
                using (ConsentDac cdac = new ConsentDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd }                        
                    };

                    // On error the caller receives string.Empty, which it cannot tell apart from a
                    // setting stored as empty.
                    ret = cdac.getPenOptions(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm getPenOptions ERROR : {0}", ex.ToString()));
            }
            return ret;
        }

        [WebMethod(Description = "확대 배율 검색")]
        public string getZoomRate(string instcd)
        {
            string ret = string.Empty;
            try
            {
                using (ConsentDac cdac = new ConsentDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd }                        
                    };
                    // Failures here are logged under the text "getPenOptions ERROR", the same text
                    // getPenOptions uses.
                    ret = cdac.getZoomRate(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm getPenOptions ERROR : {0}", ex.ToString()));
            }
            return ret;
        }

        [WebMethod(Description = "프린트 제어 메시지 검색")]
        public string getPrintControlMsg(string instcd, string ordtype)
        {
            string ret = string.Empty;
            try
            {
                using (ConsentDac cdac = new ConsentDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd },
                        { "ordtype", ordtype }
                    };

                    // The print-control message is looked up by institution and ordering type.
                    ret = cdac.getPrintControlMsg(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm getPrintControlMsg ERROR : {0}", ex.ToString()));
            }
            return ret;
        }

        [WebMethod(Description = "프린트 제어 메시지 검색")]
        public string getPrintOnly(string instcd, string formcd)
        {
            string ret = string.Empty;
            try
            {
                using (ConsentDac cdac = new ConsentDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd },
                        { "formcd", formcd }
                    };

                    // Same swallow-and-default pattern as getPrintControlMsg, keyed by form code
                    // instead of ordering type.
                    ret = cdac.getPrintOnly(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm getPrintOnly ERROR : {0}", ex.ToString()));
            }
            return ret;
        }


        [WebMethod(Description = "멀티출력 가능 서식 카운트")]
        public int getMultiprintable(string instcd, string formcd)
        {
            int ret = 0;
            try
            {
                using (ConsentDac cdac = new ConsentDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd },
                        { "formcd", formcd }
                    };

                    // Returns the DAC's count for the form, or 0 if the query throws.
                    ret = cdac.getMultiprintable(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm getMultiprintable ERROR : {0}", ex.ToString()));
            }
            return ret;
        }

        [WebMethod(Description = "기준자료검색")]
        public int checkHardcd(string instcd, string hardcdno, string trgtcd)
        {
            int result = 0;
            try
            {
                using (PatientDac pdac = new PatientDac())
                {
                    Hashtable htPrams = new Hashtable()
                    {
                        { "instcd", instcd },
                        { "hardcdno", hardcdno },
                        { "trgtcd", trgtcd }
                    };

                    // Returns the DAC's integer for the institution, code number and target code.
                    // Failures are logged under the "checkPrintable ERROR" text and yield 0.
                    result = pdac.checkHardcd(IbatisMapper, htPrams);
                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm checkPrintable ERROR : {0}", ex.ToString()));
            }
            return result;
        }

        [WebMethod(Description = "모바일 세션 시간을 가져옴")]
        public SingleReturnData GetBaseData(string instCd)
        {
            SingleReturnData retData = new SingleReturnData();
            try
            {
                using (UserDac pdac = new UserDac())
                {
                    Hashtable htPrams = new Hashtable();
                    htPrams.Add("instCd", instCd);

                    // The DAC value is stored unchanged in responseData. If the call throws, the
                    // VO is returned as constructed, without this assignment, and the error is
                    // logged under the "checkPrintable ERROR" text.
                    retData.responseData = pdac.GetBaseData(IbatisMapper, htPrams);

                }
            }
            catch (Exception ex)
            {
                LoggingHandler.Error(string.Format("CLIP.eForm checkPrintable ERROR : {0}", ex.ToString()));
            }

            return retData;
        }

    }
}
