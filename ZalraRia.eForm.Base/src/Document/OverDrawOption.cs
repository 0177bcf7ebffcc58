using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 컨트롤 오버드로 옵션
    /// </summary>
    public enum OverDrawOption
    {
        /// <summary>
        /// None draws no overlay. The other options overlay required-input, input-sequence or
        /// accessibility information on controls.
        /// </summary>
        None,
        RequireInput,
        InputSequence,
        Accessiblity
    }
}
