/*
 * A label that switches into tablet mode the first time it receives a tablet flick or
 * gesture-status message. From then on it reports its mouse presses to its parent as focus and
 * click events, and every message is still passed to the base handler.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    internal class TabpointLabel : Label
    {
        /// <summary>
        /// Set by WndProc on any tablet message and never cleared there; only the TabletMode setter
        /// resets it.
        /// </summary>
        private bool _tabletMode;

        public bool TabletMode
        {
            get { return _tabletMode; }
            set { _tabletMode = value; }
        }
        
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x2400 + 0x18:	//WM_TABLET_DEFBASE + 0x18 = WM_TABLET_FLICK
                case 0x2500 + 0x18:	//WM_TABLET_SECONDARY IDF_DEFBASE + 0x18 = WM_TABLET_FLICK
                    TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                    _tabletMode = true;
                    break;
                case 0x2400 + 0x1B: //WM_TABLET_DEFBASE + 0x1B = WM_TABLET_QUERYSYSTEMGESTURESTATUS
                case 0x2500 + 0x1B: //WM_TABLET_SECONDARY IDF_DEFBASE + 0x1B = WM_TABLET_QUERYSYSTEMGESTURESTATUS
                    TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
                    _tabletMode = true;
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// In tablet mode, a press raises GotFocus on the parent. Without a parent, nothing extra
        /// happens.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // 윈도우 7 에서 레이블클릭시 점선 사각형을 터칭영영표시
            if(_tabletMode)
            {
                if (this.Parent != null)
                    this.InvokeGotFocus(this.Parent, e);
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// In tablet mode, a release raises LostFocus and then Click on the parent, in that order.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // 윈도우 7 에서 레이블클릭시 점선 사각형을 터칭영영표시
            if (_tabletMode)
            {
                if (this.Parent != null)
                {
                    this.InvokeLostFocus(this.Parent, e);
                    this.InvokeOnClick(this.Parent, e);
                }
            }

            base.OnMouseUp(e);
        }
    }
}
