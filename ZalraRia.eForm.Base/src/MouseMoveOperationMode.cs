/*
 * Names what a mouse move does: nothing, relocate, resize or drag-select.
 */
namespace ZalraRia.eForm.Base
{
    public enum MouseMoveOperationMode
    {
        None = 0,
        Relocate = 1,
        Resize = 2,
        DragSelect = 3
    }
}
