/*
 * A transparent overlay that relays pointer input to ReceiverControl as raw mouse messages. Its
 * mouse events and the IPenPointer calls PointMove, TipButtonDown and TipButtonUp resolve a target
 * the same way: the Internet Explorer_Server window nested under ReceiverControl if one is found,
 * otherwise ReceiverControl itself. Coordinates are packed into lParam unchanged, so the target
 * reads them as its own client coordinates. The panel paints no background and sets
 * WS_EX_TRANSPARENT.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Tabpoint;

namespace ZalraRia.eForm.Base
{
    public class TabpointPanel : UserControl, IPenPointer
    {
        private const uint WM_MOUSEMOVE = 0x0200;    // mouse move
        private const uint WM_LBUTTONDOWN = 0x0201;  // left button down
        private const uint WM_LBUTTONUP = 0x0202;    // left button up

        /// <summary>
        /// Must be set before any mouse event or pen call reaches the panel, since every relay
        /// reads its Handle. A null value makes each relay throw.
        /// </summary>
        public Control ReceiverControl;

        public TabpointPanel()
        {
            InitializeComponent();
        }

        #region SendMessage import
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        // Return Values: If the function succeeds, the return value is the window handle of the window that has the specified class name and window name.
        // If the function fails, the return value is NULL.
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hWnd1, IntPtr hWnd2, string lpsz1, string lpsz2);
        #endregion


        #region Control 위치 이벤트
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
        #endregion

        #region Background 투명화
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x00000020; // WS_EX_TRANSPARENT
                return cp;
            }
        }
        /// <summary>
        /// Left empty so no background is painted over what lies beneath.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// Repaints the parent's area under the panel, children included, since the panel draws no
        /// background of its own.
        /// </summary>
        protected void InvalidateEx()
        {
            if (Parent == null)
                return;
            Rectangle rc = new Rectangle(this.Location, this.Size);
            Parent.Invalidate(rc, true);
        }
        #endregion

        #region 팬 터치 이벤트
        /// <summary>
        /// Packs x into the low word and y into the high word, as mouse messages expect. For x =
        /// 100 and y = 50, (50 &lt;&lt; 16) | 100 = 0x00320064. A negative x keeps only its low 16
        /// bits, so -1 becomes 0xFFFF.
        /// </summary>
        private Int32 PointToLParam(Int32 xPos, Int32 yPos)
        {
            return (yPos << 16) | (xPos & 0xFFFF);
        }
        /// <summary>
        /// Walks three levels of child windows by class name under ReceiverControl: Shell
        /// Embedding, Shell DocObject View, then Internet Explorer_Server. Zero means none was
        /// found, and callers fall back to ReceiverControl. The search repeats on every call;
        /// nothing is cached.
        /// </summary>
        private IntPtr FindChildWebHandle()
        {
            IntPtr hWnd = FindWindowEx(
                FindWindowEx(
                    FindWindowEx(ReceiverControl.Handle, IntPtr.Zero, "Shell Embedding", ""),
                    IntPtr.Zero, "Shell DocObject View", ""),
                IntPtr.Zero, "Internet Explorer_Server", "");

            return hWnd;
        }
        /// <summary>
        /// Base OnMouseDown is not called, so the panel's own MouseDown subscribers receive nothing
        /// and the press goes only to the target with wParam 0. OnMouseUp and OnMouseMove work the
        /// same way.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            IntPtr hWnd;
            hWnd = FindChildWebHandle();
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_LBUTTONDOWN, 0, PointToLParam(e.X, e.Y));
            else
                SendMessage(ReceiverControl.Handle, WM_LBUTTONDOWN, 0, PointToLParam(e.X, e.Y));
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            IntPtr hWnd;
            hWnd = FindChildWebHandle();
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_LBUTTONUP, 0, PointToLParam(e.X, e.Y));
            else
                SendMessage(ReceiverControl.Handle, WM_LBUTTONUP, 0, PointToLParam(e.X, e.Y));
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {

            IntPtr hWnd;
            hWnd = FindChildWebHandle();
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_MOUSEMOVE, 0, PointToLParam(e.X, e.Y));
            else
                SendMessage(ReceiverControl.Handle, WM_MOUSEMOVE, 0, PointToLParam(e.X, e.Y));
        }

        #endregion

        #region Mouse Event
        /// <summary>
        /// tipButtonDown is not read; a move is always sent as WM_MOUSEMOVE with wParam 0.
        /// </summary>
        public void PointMove(Point point, bool tipButtonDown)
        {
            IntPtr hWnd = FindChildWebHandle();
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_MOUSEMOVE, 0, PointToLParam(point.X, point.Y));
            else
                SendMessage(ReceiverControl.Handle, WM_MOUSEMOVE, 0, PointToLParam(point.X, point.Y));
        }

        public void TipButtonDown(Point point)
        {
            IntPtr hWnd = FindChildWebHandle();
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_LBUTTONDOWN, 0, PointToLParam(point.X, point.Y));
            else
                SendMessage(ReceiverControl.Handle, WM_LBUTTONDOWN, 0, PointToLParam(point.X, point.Y));
        }

        public void TipButtonUp(Point point)
        {
            IntPtr hWnd = FindChildWebHandle();
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_LBUTTONUP, 0, PointToLParam(point.X, point.Y));
            else
                SendMessage(ReceiverControl.Handle, WM_LBUTTONUP, 0, PointToLParam(point.X, point.Y));
        }
        #endregion


        #region Dispose
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Designer code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TabPointPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "TabPointPanel";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
