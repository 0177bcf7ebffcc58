/*
 * Lists export formats as fixed integer codes, from NONE at 0 through Word at 13.
 */
namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// NONE (0) means no export format.
    /// </summary>
    public enum ExportType
    {
        /// <summary>
        /// Explicit numbers keep each code stable if members are reordered.
        /// </summary>
        NONE = 0
        ,EPP  = 1
        ,EPPZ = 2
        ,XLS  = 3
        ,HWP  = 4
        ,HTML = 5
        ,RTF = 6
        ,TXT = 7
        ,TIF = 8
        ,JPG = 9
        ,BMP = 10
        ,PDF = 11
        ,PPT = 12
        ,Word = 13
    }
}
