using ZalraRia.eForm.iFucResources;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    /// <summary>
    /// Left arrow of the calendar header: moves to the previous month, year or period.
    /// </summary>
    public class LeftMoveImageControl : ImageControl
    {
        public LeftMoveImageControl()
        {
            Image = ResourceManager.GetImage(ResourceManager.PATH_SMALL + ResourceManager.ICON_CACULATOR_LEFT);
        }
    }
}
