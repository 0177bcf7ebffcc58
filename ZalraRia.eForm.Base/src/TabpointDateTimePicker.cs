/*
 * Replaces the native drop-down of a DateTimePicker with a ToolStripDropDown that hosts a
 * TabpointMonthCalendar. OnDropDown seeds the hosted calendar with Value, shrinks the native
 * month-calendar window to zero size and shows the popup below the control. A date picked there is
 * written back to Value. Closing the popup also closes the native calendar, and when
 * _parentDatePicker is set, both a closed popup and a newly picked date end editing through its
 * ReleaseEditor. Tablet flick and gesture-status messages go to TabpointUtility before normal
 * processing.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    public class TabpointDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// Created once in the constructor and shown again on every drop-down while it is non-null.
        /// </summary>
        private ToolStripDropDown _popup;
        private TabpointMonthCalendar _monthcalendar;
        private const uint WM_MOUSEMOVE = 0x0200;    // mouse move
        private const uint WM_LBUTTONDOWN = 0x0201;  // left button down
        private const uint WM_LBUTTONUP = 0x0202;    // left button up
        private const uint CB_SETITEMHEIGHT = 0x0153;
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);
        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, ref Rectangle data);
        [DllImport("User32.dll")]
        static extern int MoveWindow(IntPtr h, int x, int y, int width, int height, bool repaint);
        [DllImport("user32.dll")]
        static extern bool CloseWindow(IntPtr hWnd);
        [DllImport("User32.dll")]
        static extern IntPtr GetParent(IntPtr h);

        private const Int32 DtmFirst = 0x1000;      // date and time messages
        /// <summary>
        /// DTM_FIRST + 8 = 0x1008. Sent to this control, it returns the handle of the native
        /// month-calendar window, or zero when none is open.
        /// </summary>
        private const Int32 DtmGetmonthcal = (DtmFirst + 8);
        private const Int32 McmGetminreqrect = (McmFirst + 9);
        private const Int32 McmFirst = 0x1000;      // month calendar messages
        private const Int32 WM_CLOSE = 0x10;
        private const Int32 WM_KILLFOCUS = 0x8;
        private const Int32 McsWeeknumbers = 0x0004;

        /// <summary>
        /// May stay null, and every use checks it first.
        /// </summary>
        public ZalraRia.eForm.Base.Controls.DatePicker _parentDatePicker;
        public TabpointDateTimePicker()
        {
            _monthcalendar = new TabpointMonthCalendar();
            _monthcalendar.DateSelected += new DateRangeEventHandler(_monthcalendar_DateSelected);

            _popup = new ToolStripDropDown();
            _popup.Margin = Padding.Empty;
            _popup.Padding = Padding.Empty;

            ToolStripControlHost host = new ToolStripControlHost(_monthcalendar);
            _popup.Items.Add(host);
            _popup.Closed += new ToolStripDropDownClosedEventHandler(_popup_Closed);
        }

        /// <summary>
        /// Runs whenever the popup closes, so the native calendar is closed too before the owning
        /// editor is released.
        /// </summary>
        private void _popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            OnCloseUp();
            if (_parentDatePicker != null) _parentDatePicker.ReleaseEditor();
        }

        /// <summary>
        /// Copies the first selected day into Value. Only a change of date closes the popups and
        /// releases the owning editor; picking the day already shown does not close anything here.
        /// </summary>
        private void _monthcalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (_monthcalendar != null)
            {
                if (Value != _monthcalendar.SelectionStart)
                {
                    Value = _monthcalendar.SelectionStart;
                    if (_parentDatePicker != null)
                    {
                        OnCloseUp();
                        _parentDatePicker.ReleaseEditor();
                    }
                }
                else
                    Value = _monthcalendar.SelectionStart;
            }
        }

        /// <summary>
        /// Pass-through to the hosted calendar, so bold dates show in the custom popup.
        /// </summary>
        public DateTime[] BoldedDates
        {
            get
            {
                return this._monthcalendar.BoldedDates;
            }
            set
            {
                this._monthcalendar.BoldedDates = value;
            }
        }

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


        protected override void OnDropDown(EventArgs eventargs)
        {
            if (_popup != null && _monthcalendar != null)
            {
                int iLeft;
                // Popup top relative to this control. For example, Height 21 and Margin.Bottom 3
                // give 18.
                int iTop = this.Height - this.Margin.Bottom;

                _monthcalendar.SelectionStart = Value;
                _monthcalendar.SelectionEnd = Value;

                IntPtr hdlTime = SendMessage(base.Handle, DtmGetmonthcal, 0, 0);
                if (hdlTime != IntPtr.Zero)
                {
                    IntPtr iparent;

                    iLeft = 0;
                    // Moves the native calendar to X 0 at iTop with zero width and height, so only
                    // the custom popup is seen.
                    MoveWindow(hdlTime, iLeft, iTop, 0, 0, true);

                    // Only when the host is a PageViewBase with a mirror view is the native
                    // calendar's parent collapsed too, and only if that parent is a non-zero
                    // handle with no WinForms control behind it.
                    PageViewBase parentControl = this._parentDatePicker != null ? this._parentDatePicker.GetHostControl() as PageViewBase : null;
                    if (parentControl != null && parentControl.MirrorPageView != null)
                    {
                        iparent = GetParent(hdlTime);
                        if (Control.FromHandle(iparent) == null && iparent != IntPtr.Zero)
                            MoveWindow(iparent, iLeft, iTop, 0, 0, true);
                    }
                }

                // Shown at (0, iTop) in this control's coordinates, whether or not a native
                // calendar handle was found.
                _popup.Show(this, 0, iTop);
            }

            base.OnDropDown(eventargs);
        }

        //이벤트 파이어.
        protected override void OnClick(EventArgs e)
        {
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnClick(e);
        }

        /// <summary>
        /// Performs the same steps as OnCloseUp.
        /// </summary>
        public void UpdatePopup()
        {
            IntPtr hdlTime = SendMessage(base.Handle, DtmGetmonthcal, 0, 0);
            if (hdlTime != IntPtr.Zero)
            {
                SendMessage(hdlTime, WM_CLOSE, 0, 0);
            }
            if (_popup != null)
                _popup.Hide();

        }

        /// <summary>
        /// Sends WM_CLOSE to the native calendar only when DTM_GETMONTHCAL returns a handle, then
        /// hides the custom popup. When neither is open, only Hide is called.
        /// </summary>
        public void OnCloseUp()
        {
            IntPtr hdlTime = SendMessage(base.Handle, DtmGetmonthcal, 0, 0);
            if (hdlTime != IntPtr.Zero)
            {
                SendMessage(hdlTime, WM_CLOSE, 0, 0);
            }
            if (_popup != null)
                _popup.Hide();
        }
    }
}
