/*
 * Attribute for properties that stores one DynamicPropertyTargetMode value. The value is supplied
 * to the constructor and can later be read or replaced through the DynamicPropertyTargetMode
 * property.
 */
using System;

namespace ZalraRia.eForm.Base.Document
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicPropertyTargetAttribute : Attribute
    {
        private DynamicPropertyTargetMode _dynamicPropertyTargetMode;               
        public DynamicPropertyTargetAttribute(DynamicPropertyTargetMode dynamicPropertyTargetMode)
        {                        
            this._dynamicPropertyTargetMode = dynamicPropertyTargetMode;
        }
        public DynamicPropertyTargetMode DynamicPropertyTargetMode
        {
            get
            {
                return this._dynamicPropertyTargetMode;
            }
            set
            {
                this._dynamicPropertyTargetMode = value;
            }
        }
    }
}
