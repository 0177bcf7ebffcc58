/*
 * Holds one named zero constant for the drop-down parts.
 */
namespace CLIP.eForm.UI.Parts.DropDown
{
    public static class Constants
    {
        public const int ZERO = 0;
    }
}
