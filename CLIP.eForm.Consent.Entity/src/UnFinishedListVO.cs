/*
 * Describes one entry in a list of unfinished consents. It holds patient code and name, form code
 * and GUID, consent name and state, order dates and number, print and certification flags, visit
 * and department, barcode, receipt number and author. The constructor zeroes the four int
 * properties and empties the strings.
 */
using System;
using System.ComponentModel;

namespace CLIP.eForm.Consent.Entity
{
    [Serializable]
    public class UnFinishedListVO
    {
        public UnFinishedListVO()
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // The names must match the declared casing exactly, e.g. all-lower-case orderno
                // and formrid beside camel-case consentMstRid. A mismatch would send an int
                // property down the string branch.
                if (descriptor.DisplayName == "consentMstRid" || descriptor.DisplayName == "cretno" || descriptor.DisplayName == "orderno" || descriptor.DisplayName == "formrid")
                {
                    descriptor.SetValue(this, 0);
                }
                else
                {
                    descriptor.SetValue(this, "");
                }
            }
        }
        public string patientCode { get; set; }
        public string formcd { get; set; }
        public string consentName { get; set; }
        public string hngnm { get; set; }
        public string orderdate { get; set; }
        public string printonly { get; set; }
        public string certtarget { get; set; }
        public string consentState { get; set; }
        public int consentMstRid { get; set; }
        public string orddd { get; set; }
        public string visitType { get; set; }
        public string orddeptcd { get; set; }
        public int orderno { get; set; }
        public string ordercd { get; set; }
        public string ocrNumber { get; set; }
        public int cretno { get; set; }
        public string createusername { get; set; }
        public int formrid { get; set; }
        public string formguid { get; set; }
    }
}
