using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    /// <summary>
    /// Cell of the calendar: a centred, double-buffered label whose text is never read as a
    /// mnemonic.
    /// </summary>
    public class CustomCalendarLabel : Label
    {
        public CustomCalendarLabel()
        {
            AutoSize = false;
            UseMnemonic = false;
            TextAlign = ContentAlignment.MiddleCenter;
            DoubleBuffered = true;
        }
    }
}
