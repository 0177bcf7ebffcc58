/*
 * Holds one consent record for a patient visit: hospital, patient, visit type, ward and room,
 * barcode tag, author, clinic date, form and doctor codes. The constructor sets the three int
 * properties to 0 and every other property to an empty string, so no string reads as null after
 * construction.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class AgmtVo
    {
        public AgmtVo()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // The match is exact and case-sensitive. With no DisplayNameAttribute applied,
                // DisplayName is the property name. A new int property must be added to this list,
                // or the else branch would try to store a string in it.
                if (descriptor.DisplayName == "consentMstRid" || descriptor.DisplayName == "formRid" || descriptor.DisplayName == "cretno")
                {
                    descriptor.SetValue(this, 0);
                }
                else
                {
                    descriptor.SetValue(this, "");
                }
            }
        }

        public int consentMstRid { get; set; }//--동의서 
        public string instcd { get; set; }//--병원 
        public string pid { get; set; }//--환자 
        public string ordtype { get; set; }//--외래,입원,응급 
        public string deptcd { get; set; }//--진료과 
        public string wardcd { get; set; }//--병동 
        public string roomCd { get; set; }//--병실
        public string ocrtag { get; set; }//--바코드
        public string createUserId { get; set; }//--작성자 
        public string createDateTime { get; set; }//--작성일 
        public string CreateUserName { get; set; }
        public string clnDate { get; set; }//--임상과 Clnfrmdd
        public int cretno { get; set; }
        public string formCd { get; set; }//--서식코드 
        public int formRid { get; set; } //-서식RID
        public string orddrid { get; set; } //--진료의코드 INDRID
    }
}
