/*
 * Routes pen and touch notifications, delivered as custom window messages, to a receiving control.
 * They arrive either as direct calls on the control's pen methods or as simulated left-button and
 * 0x200 messages sent with SendMessage. ProcTabpointPenTab and ProcTabpointFingerTab each record
 * the receiver in CurrentRecvHandle, unpack screen coordinates from lParam, convert them to client
 * coordinates and repack them with PointToLParam. Two static flags, one for pen and one for
 * finger, remember whether a press is in progress, so a down or up is delivered only on the
 * transition and repeated samples in the same state only move the pointer. TabpointVScrollBar
 * shows the expected wiring: its WndProc forwards the four message ids to these methods and then
 * still runs the base handler.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base
{
	/// <summary>
	/// タブポイントに関するユーティリティクラスです。
	/// </summary>
	public class TabpointUtility
	{
        /// <summary>
        /// Message ids that a receiving control's WndProc matches: the two tablet ids go to
        /// ProcTabpointPenTab and the two touch ids go to ProcTabpointFingerTab, as
        /// TabpointVScrollBar does.
        /// </summary>
        public const int TABPOINT_MSG_TABLET_MOVE = 0x2340;
        public const int TABPOINT_MSG_TABLET_MOVE2 = 0x23A4;
        public const int TABPOINT_MSG_TOUCH_MOVE = 0x2343;
        public const int TABPOINT_MSG_TOUCH_MOVE2 = 0x23A7;

        
        /// <summary>タブポイント通知を受け取るコントールが変更された時呼びだされるデリゲートを表します。</summary>
		public delegate void HandleChangeEventHandler(IntPtr handle);
		/// <summary>タブポイント通知を受け取るコントールが変更された際に発生するイベントです。</summary>
		public static event HandleChangeEventHandler RecvHandleChanged = null;


		/// <summary>タブポイント通知を受け取るコントールが変更された際に発生するイベントのデリゲートを破棄します。</summary>
		public static void ReleaseRecvHandleChanged()
		{
			// Assigning null drops every subscriber at once, so later handle changes notify no one
			// until handlers are added again.
			RecvHandleChanged = null;
		}

		/// <summary>
		/// Shared by all controls in the process; only the latest receiver is kept.
		/// </summary>
		static private IntPtr _prevRecvHandle = IntPtr.Zero;
		/// <summary>現在のタブポイント通知を受け取るコントールのハンドルを取得／設定します。</summary>
		public static IntPtr CurrentRecvHandle
		{
			get{
				return _prevRecvHandle;
			}
			set{
				// Handlers fire only on a real change and receive the previous handle, not the new
				// one. They run before the field is overwritten, so CurrentRecvHandle read inside
				// a handler still returns the old value; setting the same handle again raises
				// nothing.
				if(value != _prevRecvHandle && RecvHandleChanged != null)
				{
					RecvHandleChanged(_prevRecvHandle);
				}
				_prevRecvHandle = value;
			}
		}

      

        /// <summary>
        /// Returns the first child whose bounds contain the point, or null when none does. Child
        /// Location is relative to the parent, so the point must be in receiverControl's client
        /// coordinates. With overlapping children, the order of the Controls collection decides
        /// which one wins, and visibility is not checked.
        /// </summary>
        public static Control FindChildControl(System.Drawing.Point point, Control receiverControl)
        {
            foreach(Control ctrl in receiverControl.Controls)
            {
                Rectangle rect = new Rectangle(ctrl.Location, ctrl.Size);
                if(rect.Contains(point))
                {

                    return ctrl;
                }
            }
            return null;
        }

        // MonthCalneder
        private const int McmFirst = 0x1000;
        private const int McmGetminreqrect = (McmFirst + 9);
        private const int McsWeeknumbers = 4;
        private const int DtmFirst = 0x1000;
        private const int DtmGetmonthcal = (DtmFirst + 8);

        /// <summary>
        /// 指定した位置にタブポイント通知を行います。コントロールにWM_LBUTTONDOWNを送信します。
        /// 通知を受け取る予定のコントロールの画面内の座標に指定して呼びだして下さい。
        /// </summary>
		/// <param name="wParam">SendMessageメソッドのwParamに設定する値</param>
        /// <param name="lParam">SendMessageメソッドのlParamに設定する値</param>
		/// <param name="receiverControl">描画通知を受けるコントール</param>
        public static void ProcTabpointPenTab(IntPtr wParam, IntPtr lParam, Control receiverControl)
        {
            // Recorded first so RecvHandleChanged handlers learn of a receiver switch before any
            // input reaches the new control.
            CurrentRecvHandle = receiverControl.Handle;

            // The press state is the signed high word of wParam; only the value 1 counts as
            // pressed, and any other value is treated as released.
            int tipButtonDown = HIWORD(wParam);
            // X is unpacked from the high word and Y from the low word, both as signed 16-bit
            // screen coordinates: lParam 0x00C80064 gives screen point (200, 100), which
            // PointToClient then shifts by the control's screen origin.
            int screenPointX = HIWORD(lParam);
            int screenPointY = LOWORD(lParam);
            Point p = receiverControl.PointToClient(new Point(screenPointX, screenPointY));

            int w = 0;
            // lp repacks the client point with Y high and X low, the layout the simulated button
            // messages carry.
            int lp = TabpointUtility.PointToLParam(p);
            
            if (tipButtonDown == 1)
            {
                w = 1;
                // _penTipDown turns the stream of samples into edges: only the first pressed
                // sample of a stroke reaches TipButtonDown or LBUTTONDOWN, and later pressed
                // samples fall through to the move step at the end.
                if (!_penTipDown)
                {
                    _penTipDown = true; 
                    // The type tests run in this order and the first match wins, so a control
                    // matching more than one type is handled by the earliest branch.
                    if (receiverControl is SignatureInputPanel)
                    {

                        ((SignatureInputPanel)receiverControl).TipButtonDown(p);
                        
                    }
                    else if (receiverControl is SignatureInputFreePanel)
                    {
                        
                        ((SignatureInputFreePanel)receiverControl).TipButtonDown(p);
                        
                    }
                    else if(receiverControl is TabpointPanel)
                    {
                        ((TabpointPanel)receiverControl).TipButtonDown(p);
                    }
                    else if(receiverControl is PageViewBase)
                    {
                        // In drawing mode the point goes to the pen interface and no button
                        // message is sent; if the view does not implement IPenPointer the press is
                        // dropped. Outside drawing mode the view gets an ordinary left-button
                        // press.
                        if (((PageViewBase)receiverControl).IsDrawMode)
                        {
                            if (receiverControl is Controls.IPenPointer)
                            {
                                ((Controls.IPenPointer)receiverControl).TipButtonDown(p);
                            }
                        }
                        else
                        {
                            SendMessage(receiverControl.Handle, 513/*LBUTTONDOWN*/, w, lp);
                        }
                    }
                    else
                    {
                        SendMessage(receiverControl.Handle, 513/*LBUTTONDOWN*/, w, lp);
                
                    }
                }
            }
            else
            {
                w = 0;
                if (_penTipDown)
                {
                    _penTipDown = false;
                    
                    if (receiverControl is SignatureInputPanel)
                    {
                        
                        ((SignatureInputPanel)receiverControl).TipButtonUp(p);
                        // Monitoring is notified after a signature stroke ends; the TabpointPanel
                        // branch below does not notify.
                        GlobalEvent.FireOnUpdateMonitoring();
                        
                    }
                    else if (receiverControl is SignatureInputFreePanel)
                    {
                        
                        ((SignatureInputFreePanel)receiverControl).TipButtonUp(p);
                        GlobalEvent.FireOnUpdateMonitoring();
                        
                    }
                    else if(receiverControl is TabpointPanel)
                    {
                        ((TabpointPanel)receiverControl).TipButtonUp(p);
                    }
                    else if(receiverControl is PageViewBase)
                    {
                        if (((PageViewBase)receiverControl).IsDrawMode)
                        {
                            if (receiverControl is Controls.IPenPointer)
                            {
                                ((Controls.IPenPointer)receiverControl).TipButtonUp(p);
                                GlobalEvent.FireOnUpdateMonitoring();
                            }
                        }
                        else
                        {
                            // A negative client Y means the pen was lifted above the client area,
                            // on the title bar. Adding CaptionHeight turns it into a position
                            // measured from the top of the caption; for example, p.Y = -10 with a
                            // caption height of 23 gives 13.
                            if (p.Y < 0)
                            {
                                // captionのボタンをクリックした場合はスルー
                                if (PointInCaption(receiverControl as Form,
                                    new Point(p.X, SystemInformation.CaptionHeight + p.Y)))
                                    return;
                            }

                            SendMessage(receiverControl.Handle, 514/*LBUTTONUP*/, w, lp);
                        }
                    }
                    else
                    {
                        if (p.Y < 0)
                        {
                            // captionのボタンをクリックした場合はスルー
                            if (PointInCaption(receiverControl as Form,
                                new Point(p.X, SystemInformation.CaptionHeight + p.Y)))
                                return;
                        }

                        SendMessage(receiverControl.Handle, 514/*LBUTTONUP*/, w, lp);
                
                    }
                }
            }
            // Runs for every sample, after any down or up handling, unless the caption check above
            // returned early. isDown mirrors the raw state, not the edge flag.
            if (receiverControl is Controls.IPenPointer )
            {
                bool isDown = false;
                if (tipButtonDown == 1)
                {
                    isDown = true;
                }
                ((Controls.IPenPointer)receiverControl).PointMove(p, isDown);
            }
            else
            {
                // Context menu strips and controls without children get no 0x200 message from the
                // pen path.
                if (!(receiverControl is ContextMenuStrip))
                {
                    if (receiverControl.Controls.Count > 0)
                        SendMessage(receiverControl.Handle, 0x200, w, lp);
                }
            }
        }


      
        /// <summary>
        /// Only the right end of the caption counts: the rectangle starts 30 pixels left of the
        /// form's right edge and 3 pixels down. A hit closes the form immediately and returns true,
        /// which makes the caller skip the button-up message. A receiver that is not a Form arrives
        /// as null and returns false.
        /// </summary>
        private static bool PointInCaption(Form form, Point point)
        {
            if (form == null)
                return false;

            bool minimizeBox = form.MinimizeBox;
            bool maximizeBox = form.MaximizeBox;

            Rectangle rectClose = new Rectangle(form.Size.Width - 30, 3, form.Size.Width - 3, SystemInformation.CaptionHeight - 3);
            if (rectClose.Contains(point))
            {
                form.Close();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Press state is static and shared by every receiver, so a press begun on one control and
        /// released on another still yields one down and one up. Pen and finger keep separate
        /// flags.
        /// </summary>
        private static bool _penTipDown = false;
        private static bool _fingerTipDown = false;
        /// <summary>
        /// 指定した位置にタブポイント通知を行います。コントロールにWM_LBUTTONDOWNを送信します。
        /// 通知を受け取る予定のコントロールの画面内の座標に指定して呼びだして下さい。
        /// </summary>
		/// <param name="wParam">SendMessageメソッドのwParamに設定する値</param>
        /// <param name="lParam">SendMessageメソッドのlParamに設定する値</param>
		/// <param name="receiverControl">描画通知を受けるコントール</param>
        public static void ProcTabpointFingerTab(IntPtr wParam, IntPtr lParam, Control receiverControl)
        {
            CurrentRecvHandle = receiverControl.Handle;

            // Touch state comes from wParam, with the status in the low word and the count in the
            // high word. A touch counts as pressed only when the count is 0 and the status is 1;
            // any other combination is a release.
            int touchStatus = LOWORD(wParam);
            int touchCount = HIWORD(wParam);
            int screenPointX = HIWORD(lParam);
            int screenPointY = LOWORD(lParam);
            Point p = receiverControl.PointToClient(new Point(screenPointX, screenPointY));

            int w = 0;
            int lp = TabpointUtility.PointToLParam(p);


            // Unlike the pen path, the move is delivered before the down or up handling. Non-pen
            // receivers always get message 0x200, with no check for children or context menus, and
            // w is still 0 here, so the move never carries a button flag.
            if (receiverControl is Controls.IPenPointer)
            {
                if (touchCount == 0 && touchStatus == 1)
                    ((Controls.IPenPointer)receiverControl).PointMove(p, true);
                else
                    ((Controls.IPenPointer)receiverControl).PointMove(p, false);
            }
            else
            {
                SendMessage(receiverControl.Handle, 0x200, w, lp);
            }
            if (touchCount == 0 && touchStatus == 1)
            {
                w = 1;
                if (!_fingerTipDown)
                {
                    _fingerTipDown = true;

                    // Touch handles fewer receiver types than the pen: only SignatureInputPanel
                    // and PageView get direct calls. Every other control, including
                    // SignatureInputFreePanel and TabpointPanel, gets simulated button messages.
                    if (receiverControl is SignatureInputPanel)
                    {

                        ((SignatureInputPanel)receiverControl).TipButtonDown(p);

                    }
                    else if (receiverControl is PageView)
                    {
                        if (((PageView)receiverControl).IsDrawMode)
                        {
                            ((PageView)receiverControl).TipButtonDown(p);
                        }
                        else
                        {
                            SendMessage(receiverControl.Handle, 513/*LBUTTONDOWN*/, w, lp);
                        }
                    }
                    else
                    {
                        SendMessage(receiverControl.Handle, 513/*LBUTTONDOWN*/, w, lp);

                    }
                }

            }
            else
            {
                w = 0;
                if (_fingerTipDown)
                {
                    _fingerTipDown = false;
                    if (receiverControl is SignatureInputPanel)
                    {

                        ((SignatureInputPanel)receiverControl).TipButtonUp(p);
                        GlobalEvent.FireOnUpdateMonitoring();

                    }
                    else if (receiverControl is PageView)
                    {
                        if (((PageView)receiverControl).IsDrawMode)
                        {
                            ((PageView)receiverControl).TipButtonUp(p);
                            GlobalEvent.FireOnUpdateMonitoring();
                        }
                        else
                        {
                            SendMessage(receiverControl.Handle, 514/*LBUTTONUP*/, w, lp);
                        }
                    }
                    else
                    {
                        SendMessage(receiverControl.Handle, 514/*LBUTTONUP*/, w, lp);

                    }
                }

            }
        }




        /// <summary>
        /// Packs Y into the high 16 bits and X into the low 16 bits: (10, 20) becomes 0x0014000A.
        /// </summary>
        private static int PointToLParam(Point pt)
        {
            return (pt.Y << 16 | pt.X);
        }

        /// <summary>
        /// Keeps the low 16 bits and sign-extends them, so 0x0000FFFF yields -1 and 0x00C80064
        /// yields 100. On 64-bit processes the value is read as a long before truncation.
        /// </summary>
        private static int LOWORD(IntPtr param)
        {
            return (Int16)((IntPtr.Size == 8) ? param.ToInt64() : param.ToInt32());
        }

        /// <summary>
        /// Takes the low 32 bits, shifts them right by 16 and sign-extends the result: 0x00C80064
        /// yields 200.
        /// </summary>
        private static int HIWORD(IntPtr param)
        {

            Int32 intparam = ((IntPtr.Size == 8) ? (Int32)param.ToInt64() : param.ToInt32());
            return (Int16)(intparam >> 16);
        }


        [DllImport("user32.dll")]
        static private extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, int wParam, int lParam);

        [DllImport("User32.dll")]
        private static extern Int32 SendMessage(
           IntPtr hWnd,
           UInt32 Msg,
           Int32 wParam,
           ref Rectangle data);

        [DllImport("user32.dll")]
        extern static void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, UIntPtr dwExtraInfo);

        private const int WM_CLOSE = 0x0010;
        private const int WM_KILLFOCUS = 0x0008;

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpString, int nMaxCount);

    }

    /// <summary>
    /// タブポイント「SendMessage方式」の縦方向スクロールコントロールです。
    /// </summary>
    public class TabpointVScrollBar : VScrollBar
    {

        private const Int32 WM_HSCROLL = 0x0114;
        private const Int32 WM_VSCROLL = 0x0115;
        /// <summary>コントロールにメッセージを送信します。</summary>
		/// <param name="hWnd">ウィドウのハンドル</param>
        /// <param name="iMsg">送信するメッセージ</param>
        /// <param name="iWParam">SendMessageメソッドのwParamに設定する値</param>
        /// <param name="iLParam">SendMessageメソッドのlParamに設定する値</param>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SendMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] Int32 iMsg, int iWParam, int iLParam);
        [DllImport("user32.dll")]
        private static extern bool SetScrollRange(IntPtr hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw);
        [DllImport("user32.dll")]
        public static extern int SetScrollPos(IntPtr hWnd, Orientation nBar, int nPos, bool bRedraw);

	
        /// <summary>
        /// Tablet and touch ids are routed only once a window handle exists. Every message, routed
        /// or not, still reaches base.WndProc afterward, so the scroll bar keeps its default
        /// behaviour.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (this.IsHandleCreated)
			{
				switch(m.Msg)
				{
                
                    case TabpointUtility.TABPOINT_MSG_TABLET_MOVE:
                    case TabpointUtility.TABPOINT_MSG_TABLET_MOVE2:
						// パラメータ
                        TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                        break;
                    case TabpointUtility.TABPOINT_MSG_TOUCH_MOVE:
                    case TabpointUtility.TABPOINT_MSG_TOUCH_MOVE2:
						// パラメータ
                        TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
						break;
				}
                

			}
			base.WndProc (ref m);
		}


        /// <summary>
        /// Sends a scroll message to the given window with command as wParam and 0 as lParam:
        /// Vertical selects WM_VSCROLL and any other orientation selects WM_HSCROLL. The target
        /// handle need not be this scroll bar.
        /// </summary>
        public void SetScrollBar(IntPtr handle, Orientation orientation, int command)
        {
            
            int nbar = 0;
            

            if (orientation == Orientation.Vertical)
            {
                nbar = WM_VSCROLL;
            }
            else
            {
                nbar = WM_HSCROLL;
            }
            SendMessage(handle, nbar, command, 0);
        }
        /// <summary>
        /// インスタンスを破棄します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs whether or not a handle has been created.
            base.Dispose (disposing);
        }
    }
}
