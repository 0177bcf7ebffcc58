/*
 * Represents one row in a patient's list of consent forms. It covers the author and modifier,
 * creation time, barcode flag, admission and visit details, the state in two spellings, form
 * identifiers, print options, operation names, doctor flag and linked form. The constructor walks
 * the properties through TypeDescriptor. It sets the four int ones to 0 and all others to empty
 * strings, so a fresh instance has no null strings.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ConsentFormListVO
    {
        public ConsentFormListVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // The comparison is exact and case-sensitive, so the names must follow the
                // declared camel case, e.g. cretNo and printCnt. The list must cover every int
                // property, or the else branch would try to store a string in an int.
                if (descriptor.DisplayName == "formRid" || descriptor.DisplayName == "consentMstRid" || descriptor.DisplayName == "cretNo" || descriptor.DisplayName == "printCnt")
                {
                    descriptor.SetValue(this, 0);  //숫자형은 초기화
                }
                else
                {
                    descriptor.SetValue(this, "");  //문자열은 초기화
                }
            }
        }        
        public int consentMstRid { get; set; }//--동의서 
        public string createUserId { get; set; }//--작성자 
        public string createUserName { get; set; }//--작성자 
        public string modifyUserId { get; set; }//--수정자
        public string modifyUserName { get; set; }//--수정자
        public string createDatetime { get; set; }//--작성일 
        public string ocrTag { get; set; } //바코드작성여부
        public string pid { get; set; } //--등록번호
        public string inDd { get; set; } //--입원일자
        public string ordType { get; set; } //--입원구분(입원,외래,응급)
        public string ordDeptCd { get; set; } //--진료과
        public int cretNo { get; set; } //--접수번호
        public string opRsrvNo { get; set; } //--수술예약번호
        public string patientName { get; set; } //--환자명(IN_CLN_CERT_MST.PATIENT_NAME)
        public string consentState { get; set; } //--작성상태(완료,저장,출력,...)
        public string consentStateEng { get; set; } //--동의서작성상태(영문단어형식)
        public string formCd { get; set; } //--서식코드(주폼)
        public string formGuid { get; set; } //--서식GUID
        public string formName { get; set; } //--서식명
        public int formRid { get; set; } //-서식RID
        public string printOnly { get; set; } //--서식출력여부
        public int printCnt { get; set; } //--서식출력개수
        public string ocrTagPrntYn { get; set; } //--서식출력여부
        public string formPrntNm { get; set; } //--서식출력명
        public string certUseYn { get; set; } //--CLN_CERT_USER_YN
        public string opDiagNm { get; set; } //수술진단명(FORM_OP_DIAG_MST)
        public string opNm { get; set; } //수술명(FORM_OP_SURGRY_MST)
        public string userDrFlag { get; set; } //의사구분자(D:의사/ :환자/G:보호자)
        public string linkFormCd { get; set; } //동의서작성시 자동연동된 서식코드(LINK_FORM_CD)
        public string jinjeongCd { get; set; } //동의서작성시 담당의 코드
        /// <summary>
        /// DrOnly is the only property here that starts with a capital letter. It is a string, so
        /// it takes the empty-string branch.
        /// </summary>
        public string DrOnly { get; set; } //의사전용 여부
    }
}
