/*
 * A MonthCalendar that hands tablet flick and gesture-status messages to TabpointUtility, passing
 * itself as the target, then lets the base class process every message as usual.
 * TabpointDateTimePicker hosts it in its popup.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    public class TabpointMonthCalendar : MonthCalendar
    {

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x2400 + 0x18:	//WM_TABLET_DEFBASE + 0x18 = WM_TABLET_FLICK
                case 0x2500 + 0x18:	//WM_TABLET_SECONDARY IDF_DEFBASE + 0x18 = WM_TABLET_FLICK
                    TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                    break;
                case 0x2400 + 0x1B: //WM_TABLET_DEFBASE + 0x1B = WM_TABLET_QUERYSYSTEMGESTURESTATUS
                case 0x2500 + 0x1B: //WM_TABLET_SECONDARY IDF_DEFBASE + 0x1B = WM_TABLET_QUERYSYSTEMGESTURESTATUS
                    TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
