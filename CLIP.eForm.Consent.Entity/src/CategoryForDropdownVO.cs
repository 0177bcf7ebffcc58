/*
 * Carries one category entry (type, id and name) for a dropdown. The constructor sets all three
 * strings to empty instead of null.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class CategoryForDropdownVO
    {
        public CategoryForDropdownVO()  //초기화 생성자
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // This only works while every property is a string.
                descriptor.SetValue(this, "");  //문자열은 초기화
            }
        }        
        public string CategoryType { get; set; }
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
    }
}
