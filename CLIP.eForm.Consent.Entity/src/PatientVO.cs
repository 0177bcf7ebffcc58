/*
 * Holds the patient and visit data used around a consent form. This covers department, admission
 * and discharge dates, visit type, doctors, personal and contact data, diagnosis, the operation
 * team and date, the three numbered doctor slots and the OCS order number. It also holds print and
 * input metadata, a signature image string and a set of history fields. The constructor sets
 * orderNo to 0 and every other property, all strings, to an empty string.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class PatientVO
    {
        public PatientVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // orderNo is the only int property. cretNo is a string in this class, unlike in
                // PatListVO and ConsentFormListVO, so it starts as an empty string rather than 0.
                // Code that copies it between these types has to convert it.
                if (descriptor.DisplayName == "orderNo")
                {
                    descriptor.SetValue(this, 0);  //숫자형은 초기화
                }
                else
                {
                    descriptor.SetValue(this, "");  //문자열은 초기화
                }
            }
        }
        public string ordDeptCd { get; set; } //임상과 
        public string deptEngAbbr { get; set; } //임상과 
        public string ordDeptNm { get; set; } //임상과명 
        public string pid { get; set; } //등록번호 
        public string cretNo { get; set; } //접수번호 
        public string roomCd { get; set; } //병실 
        public string inDd { get; set; } //입원일 
        public string dschDd { get; set; } //퇴원일 
        public string ordType { get; set; } //외래,입원 
        public string instCd { get; set; } //병원코드 
        public string mainDrId { get; set; } //주치의 코드 
        public string mainDrName { get; set; } //주치의 
        public string erDrNm { get; set; } //응급실 주치의 
        public string firstRgstDt { get; set; } //초진일 
        public string sa { get; set; } //보호자 
        public string patientName { get; set; } //환자명 
        public string juminNo { get; set; } //주민번호 
        public string orgJuminNo { get; set; } //실주민번호 
        public string zipCdAddr { get; set; } //주소 
        public string telNum { get; set; } //전화 
        public string insuKind { get; set; } //보험구분 
        public string ward { get; set; } //병동명 
        public string dxCd { get; set; } //진단명코드 
        public string dxNm { get; set; } //진단명 
        public string gbn { get; set; } //원외처방전구분
        public string opDeptCd { get; set; } //수술의과 
        public string opDeptNm { get; set; } //수술의과명 
        public string opDrNm { get; set; } //수술집도의 
        public string opDrId { get; set; } //수술집도의코드 
        public string opCnfmDd { get; set; } //수술일 
        public string perfDrNm { get; set; } //수술집도의 
        public string perfDrFlag { get; set; } //수술집도의구분 
        public string perfDrDept { get; set; } //수술집도성명과 
        public string opDiagNm { get; set; } //수술진단명 
        public string opNm { get; set; } //수술명 
        /// <summary>
        /// These are three numbered groups of name, flag and department. Each slot starts empty, so
        /// an unused slot reads as an empty string.
        /// </summary>
        public string anstDrNm1 { get; set; } //입원의(1) 
        public string anstDrFlag1 { get; set; } //입원구분(1) 
        public string anstDeptNm1 { get; set; } //입원진료과(1) 
        public string anstDrNm2 { get; set; } //입원의(2) 
        public string anstDrFlag2 { get; set; } //입원구분(2) 
        public string anstDeptNm2 { get; set; } //입원진료과(2) 
        public string anstDrNm3 { get; set; } //입원의(3) 
        public string anstDrFlag3 { get; set; } //입원구분(3) 
        public string anstDeptNm3 { get; set; } //입원진료과(3)
        public string opRsrvNo { get; set; } //수술예약번호
        public int orderNo { get; set; } //OCS 처방순번

        public string printTime { get; set; } //출력일시
        public string ocrCd { get; set; }
        public string inputId { get; set; }
        public string inputNm { get; set; }
        /// <summary>
        /// signImg is a string, not a byte array as in UserSignImageVO, so any image data carried
        /// here is held as text.
        /// </summary>
        public string signImg { get; set; }
        /// <summary>
        /// The fields from bp to statusEtc are free strings. After construction each is empty, so
        /// an empty value cannot be told apart from one never set.
        /// </summary>
        public string bp { get; set; }
        public string dm { get; set; }
        public string heart { get; set; }
        public string kidney { get; set; }
        public string respiration { get; set; }
        public string hx { get; set; }
        public string allergy { get; set; }
        public string drug { get; set; }
        public string smoking { get; set; }
        public string idio { get; set; }
        public string nacrotics { get; set; }
        public string airway { get; set; }
        public string hemorrhage { get; set; }
        public string statusEtc { get; set; }
    }
}
