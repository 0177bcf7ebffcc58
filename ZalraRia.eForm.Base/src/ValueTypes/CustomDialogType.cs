using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// The only type so far. Keep 0 as the default.
    /// </summary>
    public enum CustomDialogType
    {
        /// <summary>
        /// 기본 (양측 동의서)
        /// </summary>
        [System.ComponentModel.Description("기본")]
        OnlyTwoSignature = 0,
    }
}
