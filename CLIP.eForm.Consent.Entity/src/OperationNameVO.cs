/*
 * Internal serializable type with no properties, so its constructor has nothing to set.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    class OperationNameVO
    {
        public OperationNameVO()
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
            }
        }
    }
}
