/*
 * Names how a camera image fits its area and which capture path is used. Stretch and Zoom are 3
 * and 4 here, the same as in ImageDisplayLayout.
 */
namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum CameraDisplayLayout
    {
        /// <summary>
        /// 영역에 맞추기
        /// </summary>
        [System.ComponentModel.Description("영역에 맞추기")]
        Stretch = 3,

        /// <summary>
        /// 확대(비율고정)
        /// </summary>
        [System.ComponentModel.Description("확대(비율고정)")]
        Zoom = 4
    }

    public enum CameraType
    {
        [System.ComponentModel.Description("기본")]
        Default = 0,

        [System.ComponentModel.Description("카메라 앱 사용")]
        CameraApp = 1
    }
}
