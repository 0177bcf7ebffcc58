/*
 * A list box that forwards tablet flick and gesture-status messages to TabpointUtility and can
 * create its window without a vertical scroll bar. The scroll bar flag is read in CreateParams, so
 * it only takes effect when the window handle is created or recreated.
 */
using System.Windows.Forms;
using System.Diagnostics;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    public class TabpointListBox : ListBox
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

        private bool _showScrollbar = true;
    
        /// <summary>
        /// Only stores the flag; an existing window keeps its style until its handle is recreated.
        /// </summary>
        public bool ShowScrollbar
        {
            get
            {
                return _showScrollbar;
            }

            set
            {
                _showScrollbar = value;
            } 
        	
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                if(!_showScrollbar)
                    createParams.Style &= ~0x200000; // Turn off WS_VSCROLL
                return createParams;
            }
        }

        /// <summary>
        /// Unlike ShowScrollbar, a change here recreates the handle at once when one exists.
        /// Setting the current value does nothing.
        /// </summary>
        private bool DisplayScrollbar
        {
            get { return _showScrollbar; }
            set
            {
                if (value != _showScrollbar)
                {
                    _showScrollbar = value;
                    if (IsHandleCreated)
                        RecreateHandle();
                }
            }
        }
       
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Writes a trace line on each dispose call before the base disposal runs.
            Trace.WriteLine("CLIP DEBUG - TabpointListBox Dispose");

            base.Dispose(disposing);
        }
        #endregion

    }
}
