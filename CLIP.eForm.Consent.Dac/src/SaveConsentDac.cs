/*
 * Writes consent records: the master row, data and choice rows, images and signatures, status,
 * reissue and delete updates, print history, and the insPmcmspif, insPmihagmt and insPmcminfo
 * inserts. Nine writes run through QueryForObject<int> and discard the result, so the caller gets
 * no row count. UpdateConsentMstForDelete and DeleteChartpageT instead return affected-row counts.
 * InsertPrintData reads an OCR print-history flag and then inserts two print rows with the same
 * parameters. Every call uses the caller's ISqlMapper, so a caller can group several writes in one
 * transaction.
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
    /// PC 환경의 SaveConsentDac 클래스
	/// </summary>
	public class SaveConsentDac : DacBase
	{
        public void InsertConsentMst(ISqlMapper mapper, Hashtable param)
        {
            // The int read by QueryForObject is thrown away, so a failure shows up only as an
            // exception from the mapper.
            mapper.QueryForObject<int>("INSERT_CONSENT_MST", param);
        }

        public void InsertConsentData(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("INSERT_CONSENT_DATA", param);
        }

        public void InsertConsentImage(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("INSERT_CONSENT_IMAGE", param);
        }

        public void InsertConsentImageSign(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("INSERT_CONSENT_IMAGE_SIGN", param);
        }

        public void UpdateConsentMst(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("UPDATE_CONSENT_MST", param);
        }

        /// <summary>
        /// 동의서를 다시 쓴다.
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        public void UpdateConsentMstForReissue(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("UPDATE_CONSENT_MST_FOR_REISSUE", param);
        }

        /// <summary>
        /// 동의서 삭제
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public int UpdateConsentMstForDelete(ISqlMapper mapper, Hashtable param)
        {
            // Returns the affected-row count, so 0 means no master row matched the parameters.
            return mapper.Update("UPDATE_CONSENT_MST_FOR_DELETE", param);
        }

        public int DeleteChartpageT(ISqlMapper mapper, Hashtable param)
        {
            // Returns how many chart page rows were deleted, and 0 when none matched.
            return mapper.Delete("DELETE_CHARTPAGET", param);
        }

        public void UpdateConsentMstStatus(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("UPDATE_CONSENT_MST_STATUS", param);
        }

        public void SetConsentDataChoice(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("INSERT_CONSENT_DATA_CHOICE", param);
        }

        public void SetMediHistory(ISqlMapper mapper, Hashtable param)
        {
            mapper.QueryForObject<int>("SET_MEDI_HISTORY", param);
        }

        public void InsertPrintData(ISqlMapper mapper, Hashtable param)
        {
            string ts_ocrPrntHistYN = mapper.QueryForObject<string>("getOcrPrntHistYN", param);
            ts_ocrPrntHistYN = "Y";
            if (ts_ocrPrntHistYN.Equals("Y"))
            {
                mapper.Insert("setOcrPrntInfo", param);
                mapper.Insert("setOcrPrntHistInfo", param);
            }
        }

        public void InsertPmcmspif(ISqlMapper mapper, Hashtable param)
        {
            // The value Insert returns, a generated key if the statement defines one, is ignored
            // here and in the two inserts below.
            mapper.Insert("insPmcmspif", param);
        }
        public void InsertPmihagmt(ISqlMapper mapper, Hashtable param)
        {
            mapper.Insert("insPmihagmt", param);
        }
        public void InsertPmcminfo(ISqlMapper mapper, Hashtable param)
        {
            mapper.Insert("insPmcminfo", param);
        }

        public IList<String> getOcrType6Forms(ISqlMapper mapper, Hashtable param)
        {
            // Returns one string per result row, or an empty list when nothing matches.
            return mapper.QueryForList<String>("getOcrType6Forms", param);
        }

        public int GetConsentImageCount(ISqlMapper mapper, Hashtable param)
        {
            // Returns the count value from the GET_CONSET_IMAGE_COUNT statement as an int.
            return mapper.QueryForObject<int>("GET_CONSET_IMAGE_COUNT", param);
        }
    }
}
