using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Tabpoint
{
    /// <summary>
    /// Tool strip button that TabpointToolStrip releases when a pen is lifted away from it.
    /// </summary>
    public class CustomToolStripButton : ToolStripButton
    {
        /// <summary>
        /// Clears the pressed state: disabling a tool strip item drops its pressed state, so the
        /// item is disabled and enabled again.
        /// </summary>
        public void UnPressed()
        {
            bool enabled = Enabled;
            Enabled = false;
            Enabled = enabled;
            Invalidate();
        }
    }
}
