/*
 * Declares a single internal string constant that code in this namespace shares.
 */
namespace ZalraRia
{
    internal class GlobalConstants 
    {
        public const string SECTION_FRAMEWORKSETTINGS = "ZalraRia";
    }

}
