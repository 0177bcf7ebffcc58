/*
 * Names two tool menu sizes and the directions of a vertical scroll.
 */
namespace ZalraRia.eForm.Base.Controls
{
    public enum ToolScriptMenuType
    {
        DEFAULT = 0,
        LARGE = 1
    }

    public enum VerticalScrollDirection
    {
        None = 0,
        UP = 1,
        Down = 2
    }
}
