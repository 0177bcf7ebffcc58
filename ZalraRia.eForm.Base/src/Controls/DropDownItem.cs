/*
 * Holds one drop-down entry as a text string and a separate value string.
 */
namespace ZalraRia.eForm.Base.Controls
{
    public struct DropDownItem
    {
        public string ItemText;
        public string ItemValue;
    }
}
