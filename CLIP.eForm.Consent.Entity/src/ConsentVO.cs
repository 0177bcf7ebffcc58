/*
 * Carries a full consent record. It holds the consent and its state, hospital, patient, visit,
 * cosigning doctor, department, ward and room, barcode, author, clinic date and receipt number. It
 * also holds the form identity, print count, the OCS order number, code and name, and operation
 * details. The constructor zeroes the five int properties and sets every string property to an
 * empty string, so callers can read or concatenate any string without a null check.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ConsentVO
    {
        public ConsentVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // There are five names, each matching one int property exactly, e.g. Cretno with
                // the lower-case n used below. Renaming a property or adding an int one without
                // updating this list leaves it in the string branch.
                if (descriptor.DisplayName == "ConsentMstRid" || descriptor.DisplayName == "FormRid" || descriptor.DisplayName == "OrderNo" || descriptor.DisplayName == "PrntCnt" || descriptor.DisplayName == "Cretno")
                {
                    descriptor.SetValue(this, 0);  //숫자형은 초기화
                }
                else
                {
                    descriptor.SetValue(this, "");  //문자열은 초기화
                }
            }
        }

        public int ConsentMstRid { get; set; }//--동의서 
        public string ConsentName { get; set; } //--서식명 
        /// <summary>
        /// This starts as an empty string, which matches none of the listed state codes.
        /// </summary>
        public string ConsentState { get; set; } //--이 동의서의 작성상태(저장:SAVST/임시저장,완료:FINST/완료,출력:PRSST/출력) 
        public string ConsentStateDisp { get; set; } //--작성상태 출력
        public string HosType { get; set; }//--병원 
        public string PatientCode { get; set; }//--환자 
        public string PatientName { get; set; }//--환자 
        public string VisitType { get; set; }//--외래,입원,응급
        public string VisitTypeName { get; set; }   
        public string CosignDcId { get; set; }//--결재의사
        public string CosignDcName { get; set; }//--결재의사명
        public string ClnDeptCd { get; set; }//--진료과 
        public string ClnDeptNm { get; set; }//--진료과명
        public string Doctor { get; set; }//--작성의 
        public string Ward { get; set; }//--병동 
        public string RoomCd { get; set; }//--병실
        public string OcrNumber { get; set; }//--바코드
        public string CreateUserId { get; set; }//--작성자 
        public string CreateDateTime { get; set; }//--작성일 
        public string CreateUserName { get; set; }//--작성자명 
        public string ClnDate { get; set; }//--임상과 Clnfrmdd
        public int Cretno { get; set; }//-접수번호
        public string FormGuid { get; set; }//--서식GUID
        public string FormCd { get; set; }//--서식코드 
        public int FormRid { get; set; } //-서식RID
        public int PrntCnt { get; set; }//-출력개수
        public int OrderNo { get; set; }//-OCS처방순번
        public string OrderCd { get; set; }//-OCS처방코드
        public string OrderNm { get; set; }//-OCS처방코드명
        public string OcrTagYN { get; set; }
        public string FormPrintName { get; set; }//서식출력명
        public string UserDrFlag { get; set; }//의사서식플래그
        public string PrntOnly { get; set; }//서식출력여부
        public string OpDiagName { get; set; }//진단명
        public string OpName { get; set; }//시술명
        public string OpRsrvNo { get; set; }//--수술예약번호
    }
}
