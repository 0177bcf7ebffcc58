/*
 * A tool strip that forwards tablet flick and gesture-status messages to TabpointUtility and
 * raises the global monitoring update on click. It also takes focus when the pointer enters and,
 * on mouse up, releases any CustomToolStripButton still reported as pressed.
 */
using System;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    public class TabpointToolStrip : ToolStrip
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

        //이벤트 파이어.
        protected override void OnClick(EventArgs e)
        {
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnClick(e);
        }

        /// <summary>
        /// Taking focus on entry lets the strip receive key input without a click.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Focus();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 마우스 업 이벤트 강제 발생 처리.
        /// </summary>
        /// <param name="mea"></param>
        protected override void OnMouseUp(MouseEventArgs mea)
        {
            // defect 389 관련 이벤트.
            foreach (Object o in this.Items)
            {
                // Each pressed CustomToolStripButton gets UnPressed before base mouse-up handling
                // runs; other item types are left alone.
                if (o is CustomToolStripButton && ((ToolStripItem)o).Pressed == true)
                {
                    ((CustomToolStripButton)o).UnPressed();
                }
            }
            base.OnMouseUp(mea);
        }
    }
}
