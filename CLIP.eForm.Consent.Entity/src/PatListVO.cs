/*
 * Holds patient fields keyed by pid and cretNo, along with institution, order type, department,
 * doctor, room and operation reservation details. The constructor sets cretNo to 0 and every
 * string property to an empty string, so an unset field reads as empty rather than null.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    //진료과별 환자 조회조건 
    [Serializable]
    public class PatListVO
    {
        public PatListVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // cretNo is the only int property. The match is exact, so oprsRvNo and every other
                // string falls to the else branch.
                if (descriptor.DisplayName == "cretNo")
                {
                    descriptor.SetValue(this, 0);  //숫자형은 초기화
                }
                else
                {
                    descriptor.SetValue(this, "");  //문자열은 초기화
                }
            }
        }
        public string pid { get; set; }     //등록번호
        public string inDd { get; set; }//입원일자
        public int cretNo { get; set; }//접수번호
        public string instCd { get; set; }//기관코드
        public string ordType { get; set; }     //오더타입
        public string hngNm { get; set; }//환자이름
        public string ordDeptCd { get; set; }     //진료과코드
        public string doctorId { get; set; }     //의사코드
        public string sa { get; set; }//환자구분명
        public string deptNm { get; set; }     //진료과명
        public string doctorNm { get; set; }//의사명
        public string roomCd { get; set; }     //병실 
        public string opRoomNm { get; set; }     //수술실
        public string oprsRvNo { get; set; }     //수술예약접수번호
    }
}
