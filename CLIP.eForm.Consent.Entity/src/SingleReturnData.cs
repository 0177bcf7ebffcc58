/*
 * Wraps one string response. responseData starts null, because the constructor sets nothing.
 */
using System;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class SingleReturnData
    {         
        public SingleReturnData() { }        

        public string responseData { get; set; }
    }
}
