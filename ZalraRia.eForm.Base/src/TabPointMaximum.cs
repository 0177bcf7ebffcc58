/*
 * Three WinForms controls, a button, a check box and a context menu strip, intercept four custom
 * window message numbers in WndProc. Each passes the message's WParam and LParam, plus the control
 * itself, to the pen or finger handler in TabpointUtility, and base.WndProc then still processes
 * every message. Each click first calls GlobalEvent.FireOnUpdateMonitoring and only then raises
 * the normal Click. The button and the check box take keyboard focus when the pointer enters them.
 */
using System.Windows.Forms;

namespace ZalraRia.eForm.Base
{
    public class TabpointButton : Button
    {
        /// <summary>
        /// When false, the button neither takes focus on mouse enter nor calls base.OnMouseEnter,
        /// so MouseEnter handlers are not raised.
        /// </summary>
        private bool _useMouseEnter = true;

        public bool UseMouseEnter
        {
            get { return _useMouseEnter; }
            set { _useMouseEnter = value; }
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            
            // Messages are only observed here; base.WndProc runs afterwards for all of them,
            // handled or not.
            switch (m.Msg)
            {
                // Pen Scan 
                case 9024:
                case 9124:

                    ZalraRia.eForm.Base.TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                    break;

                // Finger Scan 
                case 9027:
                case 9127:
                    ZalraRia.eForm.Base.TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
                    break;

                default:
                    break;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// FireOnUpdateMonitoring runs before base.OnClick, so monitoring sees the click before any
        /// Click handler does.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnClick(e);
        }
        protected override void OnMouseEnter(System.EventArgs e)
        {
            if (UseMouseEnter)
            {
                this.Focus();
                base.OnMouseEnter(e);
            }


        }
    }
    public class TabpointCheckBox : CheckBox
    {
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // Pen Scan 
                case 9024:
                case 9124:

                    ZalraRia.eForm.Base.TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                    break;

                // Finger Scan 
                case 9027:
                case 9127:

                    ZalraRia.eForm.Base.TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
                    break;

                default:
                    break;
            }
            base.WndProc(ref m);
        }
        protected override void OnClick(System.EventArgs e)
        {
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnClick(e);
        }
        /// <summary>
        /// Unlike the button, the check box has no switch to turn off focusing on mouse enter.
        /// </summary>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.Focus();
            base.OnMouseEnter(e);
        }

    }

    /// <summary>TABPOINT MAXIMUM 기능을 수행하는 ContextMenuStrip 확장 클래스</summary>
    public class TabpointContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// Same message routing as the button, with the strip itself passed as the target control.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // Pen Scan 
                case 9024:
                case 9124:

                    ZalraRia.eForm.Base.TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                    break;

                // Finger Scan 
                case 9027:
                case 9127:

                    ZalraRia.eForm.Base.TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
                    break;

                default:
                    break;
            }
            base.WndProc(ref m);
        }
        protected override void OnClick(System.EventArgs e)
        {
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnClick(e);
        }
    }
}
