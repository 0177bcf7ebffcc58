using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// Sets when save-time checking runs. None (0) is the default.
    /// </summary>
    public enum CheckSaveProcessType
    {
        /// <summary>
        /// 미표시. 기본값
        /// </summary>
        [System.ComponentModel.Description("없음")]
        None = 0,

        /// <summary>
        /// 항상
        /// </summary>
        [System.ComponentModel.Description("항상 체크")]
        Always = 1,

        /// <summary>
        /// 마지막 페이지
        /// </summary>
        [System.ComponentModel.Description("마지막페이지 체크")]
        LastPage = 2,
    }
}
