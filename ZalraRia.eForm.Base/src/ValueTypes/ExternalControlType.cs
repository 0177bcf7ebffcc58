/*
 * Names where external control definitions come from: none, a local file or the server.
 */
using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum ExternalControlType
    {
        [System.ComponentModel.Description("없음")]
        None = 0,

        [System.ComponentModel.Description("로컬파일")]
        Local = 1,

        [System.ComponentModel.Description("서버")]
        Server = 2,
    }
}
