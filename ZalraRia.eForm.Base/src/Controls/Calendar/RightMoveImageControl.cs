using ZalraRia.eForm.iFucResources;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    /// <summary>
    /// Right arrow of the calendar header: moves to the next month, year or period.
    /// </summary>
    public class RightMoveImageControl : ImageControl
    {
        public RightMoveImageControl()
        {
            Image = ResourceManager.GetImage(ResourceManager.PATH_SMALL + ResourceManager.ICON_CACULATOR_RIGHT);
        }
    }
}
