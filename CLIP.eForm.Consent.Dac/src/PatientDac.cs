/*
 * Reads patient details, treatment dates, diagnosis lists and OCR tags. It also writes image
 * file-name history, user setup and an e-form data statement, and runs printable-patient and
 * reader-number checks. GetPatientInfo chooses between getPatientInfoIn and getPatientInfoOut from
 * the "ordType" entry. GetFileName is the one method that writes and then reads: it inserts
 * through setFileName before getFileName fetches the latest name. GetOrgImageFileName runs
 * getFileName alone.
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
    /// PatientDac 클래스
	/// </summary>
	public class PatientDac : DacBase
	{
        public IList<PatientVO> GetPatientDetailInfo(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<PatientVO>("GET_PATIENT_DETAIL_INFO", param);
        }
        public IList<ClnDateForDropdownVO> GetTrmtDateList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ClnDateForDropdownVO>("GET_TRMT_DATE_LIST", param);
        }
        public IList<PatientVO> GetPatientInfo(ISqlMapper mapper, Hashtable param)
        {
            // A non-string ordType makes the cast throw. A missing key gives null, which the
            // switch sends to the default branch.
            string ts_orderType = (string)param["ordType"];
            // Case labels are exact strings. For example, "D" goes to getPatientInfoIn and "S"
            // goes to getPatientInfoOut.
            switch (ts_orderType)
            { 
                case "I":			//입원
                case "E":			//ER
                case "D":			//외과병동
                case "OP":
                    return mapper.QueryForList<PatientVO>("getPatientInfoIn", param);
                case "O":			//외래
                case "S":			//출력문서

                    return mapper.QueryForList<PatientVO>("getPatientInfoOut", param);
                default:
                    // Any unlisted ordType yields null, not an empty list.
                    return null;
            }
        }
        public string GetOcrTag(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("getOcrTag", param);
        }

        public IList<string> GetDiagList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<string>("getDiagList", param);
        }

        /// <summary>
        /// 이미지 처리시 새파일명 가져오기
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetFileName(ISqlMapper mapper, Hashtable param)
        {
            // 이력 테이블 생성 전에 넣어준다.
            mapper.Insert("setFileName", param); 

            // 이력 테이블에 넣어주고 최근 값을 가지고 온다.
            return mapper.QueryForObject<string>("getFileName", param);
        }

        /// <summary>
        /// 이미지 처리시 기존파일명 리턴
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        public string GetOrgImageFileName(ISqlMapper mapper, Hashtable param)
        {
            // Runs the same statement as the second step of GetFileName but skips the setFileName
            // insert, so no history row is added by this call.
            return mapper.QueryForObject<string>("getFileName", param);
        }
        public void delEformData(ISqlMapper mapper, Hashtable param)
        {
            // The mapped statement runs through Insert, and its return value is ignored.
            mapper.Insert("delEformData", param); 
        }

        public int UpdateUserSetup(ISqlMapper mapper, Hashtable param)
        {
            // Returns the number of rows the update affected, so 0 means nothing matched.
            return mapper.Update("UPDATE_USERSETUP", param);
        }

        public int checkPrintablePatient(ISqlMapper mapper, Hashtable param)
        {
            Object returnValue = mapper.QueryForObject("checkPrintablePatient", param);
            // No row gives 0, since Convert.ToInt32(null) returns 0.
            return Convert.ToInt32(returnValue);
        }

        /// <summary>
        /// //4 왼쪽 팔목 5 오른쪽 팔목
        /// 리더기 번호 체크
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public int checkHardcd(ISqlMapper mapper, Hashtable param)
        {
            Object returnValue = mapper.QueryForObject("checkHardcd", param);
            return Convert.ToInt32(returnValue);
        }
    }
}
