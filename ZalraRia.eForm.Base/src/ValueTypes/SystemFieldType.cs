/*
 * Names the system values a field can show: current or creation time, current page number, total
 * pages, page N of M, host name and document description. None at 0 turns this off. ISystemField
 * holds one of these in its SystemField property.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum SystemFieldType
    {
        [System.ComponentModel.Description("없음")]
        None = 0,

        [System.ComponentModel.Description("현재 일시")]
        NowDate = 1,

        [System.ComponentModel.Description("생성 일시")]
        FirstInitializeDate = 2,

        [System.ComponentModel.Description("현재 페이지 번호")]
        CurrentPageIndex = 3,

        [System.ComponentModel.Description("전체 페이지 수")]
        TotalPageCount = 4,

        [System.ComponentModel.Description("현재 페이지/전체 페이지")]
        PageNofM = 5,

        [System.ComponentModel.Description("기기 이름")]
        HostName = 6,

        [System.ComponentModel.Description("문서 설명")]
        DocumentDescription = 7
    }
}
