/*
 * Data access for consent forms: form lists and searches, stored consent images, certification and
 * print-history updates, and per-form settings such as pen options, zoom rate and print controls.
 * Each method maps one call onto a named iBATIS statement with a Hashtable of parameters.
 * UpdateConsentImage is the one method that runs two statements, and it picks between them by
 * consent state. The three int-returning checks convert their result with Convert.ToInt32.
 * getLinkedAsntDocument maps a missing row to an empty string, and the other scalar getters pass
 * the mapper's result through unchanged. All work runs on the caller's ISqlMapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using CLIP.eForm.Server.Data;
using CLIP.eForm.Server.VO;

using CLIP.eForm.Consent.Entity;

using IBatisNet.DataMapper;

namespace CLIP.eForm.Consent.Dac
{
    /// <summary>
    /// ConsentDac 클래스
    /// </summary>
    public class ConsentDac : DacBase
    {
        public IList<ConsentFormListVO> GetConsentSetList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ConsentFormListVO>("getUserFormSet", param);
        }

        public IList<ConsentFormListVO> GetConsentBySearch(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ConsentFormListVO>("GET_CONSENT_BY_SEARCH_LIST", param);
        }

        public IList<ConsentFormListVO> GetConsentList(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ConsentFormListVO>("GET_CONSENT_LIST", param);
        }

        /// <summary>
        /// Returns the raw scalar as object, so the caller must convert it; the result is null when
        /// no row matches.
        /// </summary>
        public Object GetFormGuidByFormCd(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject("GET_FORM_GUID_BY_FORM_CD", param);
        }

        public IList<ConsentImageVO> GetConsentImage(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ConsentImageVO>("GET_CONSENT_IMAGE", param);
        }

        public IList<ConsentImageVO> GetConsentImageFileName(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ConsentImageVO>("GET_CONSENT_IMAGE_FILE_NAME", param);
        }
        /// <summary>
        /// param must hold a "consentState" entry. A missing key gives null, and the Equals call
        /// then throws before either update runs.
        /// </summary>
        public void UpdateConsentImage(ISqlMapper mapper, Hashtable param)
        {
            // 서명 이미지 내림. 완료후 처방의뢰되도록
            if (param["consentState"].Equals("CERTIFY_CMP"))
            {
                // Runs only when the state is exactly "CERTIFY_CMP". The match is ordinal and
                // case-sensitive, so "certify_cmp" skips straight to the chart page update.
                mapper.Update("UPDATE_CONSENT_IMAGE", param);
            } 
            // 창페이지 update
            mapper.Update("UPDATE_CHARPAGE_T", param);
        }

        public IList<UnFinishedListVO> GetUnfinishedListPerDoctor(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<UnFinishedListVO>("GetUnfinishedListPerDoctor", param);
        }

        public IList<ConsentVO> GetUnfinishedListPerUserName(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForList<ConsentVO>("GetUnfinishedListPerUserName", param);
        }

        public string GetConsentStateCheck(ISqlMapper mapper, Hashtable param)
        {
            // A string result is null when no row matches, so callers comparing it must handle
            // null.
            return mapper.QueryForObject<string>("GetConsentStateCheck", param);
        }

        public ConsentFormListVO GetConsentByFormcd(ISqlMapper mapper, Hashtable param)
        {
            // Maps the first matching row onto a ConsentFormListVO, or returns null when none
            // matches.
            return mapper.QueryForObject<ConsentFormListVO>("GET_CONSENT_BY_FORMCD", param);
        }

        /// <summary>
        /// 바코드생성
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string getOcrString(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("GET_OCR_STRING", param);
        }
        public string getCertuseYn(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("GET_CERTUSEYN", param);
        }
        /// <summary>
        /// 바코드 생성및 출력 될 때 해당 서식이 인증서 기능 사용 가능여부를 반환한다.
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string getCertUseYnData(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("GET_CERTUSEYN_MAP", param);
        }

        /// <summary>
        /// 중복 서명 체크 쿼리 수행
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string getDupCertConsent(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("GET_RESULT", param);
        }

        /// <summary>
        /// getDual_viewMode	양면서식인경우 Y
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string getDualViewMode(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("GET_DUAL_MODE", param);
        }
        /// <summary>
        /// 인증일시, 인증 사번 update  기본 업데이트 각 단계마다 여러번..
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        public void updateToCertifyConsentMst(ISqlMapper mapper, Hashtable param)
        {
            // The statement runs through QueryForObject<int> and its result is discarded, so this
            // method and the three below give the caller no count of affected rows.
            mapper.QueryForObject<int>("TO_CERTIFY_CONSENT_MST", param);
        }

        public void updateToCertifyOcrprnt(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("TO_CERTIFY_OCRPRNT", param);
        }

        public void updateConsentMaster(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("UPDATE_CONSENT_MASTER", param);
        }

        public void updateOcrPrintHistory(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("UPDATE_OCR_HISTORY", param);
        }

        public int checkJinJeongDocument(ISqlMapper mapper, Hashtable param)
        {
            Object returnValue = mapper.QueryForObject("CHECK_JINJEONG_DOCUMENT", param);
            // Convert.ToInt32 turns a null result (no row) into 0 and also accepts a boxed decimal
            // or a numeric string. A decimal is rounded to the nearest even integer, so 2.5
            // becomes 2 and 3.5 becomes 4.
            return Convert.ToInt32(returnValue);
        }

        public int getMultiprintable(ISqlMapper mapper, Hashtable param)
        {
            Object returnValue = mapper.QueryForObject("getMultiprintable", param);
            return Convert.ToInt32(returnValue);
        }

        public string getLinkedAsntDocument(ISqlMapper mapper, Hashtable param)
        {
            string returnValue = mapper.QueryForObject<string>("GET_LINKED_ANST_DOCUMENT", param);
            // A missing row is mapped to an empty string, so callers can compare or concatenate
            // the result without a null check.
            if (returnValue == null) returnValue = "";
            return returnValue;
        }

        /// <summary>
        /// 최종 내려오는 문서에 대해서만 동의서 작성완료가 되었는지 혹은 로그인 한 사용자가 작성한 문서가 수술기록인지 체크
        /// 라벨이미지여부 Y/N
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string checkOperationDocuemnt(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("CHECK_OPERATION_DOCUMENT", param);
        }

        public int checkOcrtagDup(ISqlMapper mapper, Hashtable param) {
            Object returnValue = mapper.QueryForObject("CHECK_OCRTAG_DUP", param);
            // A result of 0 covers both a zero count and no row at all, because
            // Convert.ToInt32(null) returns 0.
            return Convert.ToInt32(returnValue);
        }

        public string getPenOptions(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("getPenOptions", param);
        }

        public string getZoomRate(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("getZoomRate", param);
        }

        public string getPrintControlMsg(ISqlMapper mapper, Hashtable param) {
            return mapper.QueryForObject<string>("getPrintControlMsg", param);
        }

        public string getPrintOnly(ISqlMapper mapper, Hashtable param) {
            return mapper.QueryForObject<string>("getPrintOnly", param);
        }

        public AgmtVo getConsentMst(ISqlMapper mapper, Hashtable param) { 
            // Maps the consent master row onto an AgmtVo, or returns null when no row matches.
            return mapper.QueryForObject<AgmtVo>("getConsentMstForAgmt", param);
        }

        public string getConsentData(ISqlMapper mapper, Hashtable param)
        {
            return mapper.QueryForObject<string>("getConsentDataForAgmt", param);
        }
    }
}
