/*
 * Records one image file that belongs to a consent: the consent, image and form RIDs, the file
 * path and name, a completion flag and the creator. The constructor zeroes the three RIDs and
 * empties the string fields.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class ConsentImageVO
    {
        public ConsentImageVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // These three names are the class's only int properties. The check is
                // case-sensitive and must list each one.
                if (descriptor.DisplayName == "ConsentMstRid" || descriptor.DisplayName == "FormRid" || descriptor.DisplayName == "ConsentImageRid")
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
        public int ConsentImageRid { get; set; }//--동의서이미지RID
        public int FormRid { get; set; }//--서식RID
        public string ImagePath { get; set; }//--이미지파일경로
        public string ImageFilename { get; set; }//--이미지파일명
        public string CompleteYn { get; set; }//--이미지작성완료여부
        public string CreateUserId { get; set; }//--작성자
        public string CreateDatetime { get; set; }//--작성일
    }
}
