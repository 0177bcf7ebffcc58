using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.File;
using ZalraRia.eForm.Base.File.Zip;
using ZalraRia.eForm.Base.Utility;
using ZalraRia.eForm.Base.Document.Command;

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
