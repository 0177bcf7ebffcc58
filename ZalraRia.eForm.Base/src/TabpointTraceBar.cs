/*
 * A TrackBar that hands tablet flick and gesture-status messages to TabpointUtility before default
 * processing and raises the global monitoring update ahead of Click handlers. It also focuses
 * itself when the pointer enters.
 */
using System;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    public class TabpointTraceBar : TrackBar
    {

        /// <summary>
        /// Handled tablet messages still reach base.WndProc afterwards.
        /// </summary>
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

        //이벤트 파이어.
        protected override void OnClick(EventArgs e)
        {
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnClick(e);
        }

        /// <summary>
        /// Focus on entry means arrow keys move the thumb without a click first.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Focus();
            base.OnMouseEnter(e);
        }
    }
}
