/*
 * Shows a call stack in a borderless, read-only text box that slides out from one side of an owner
 * form and back. Slide flips the target state and starts a 15 ms timer. Each tick moves _progress
 * by _rate toward 1 or 0, and SetBoundsByProgress sizes the form to that fraction of the owner's
 * height or width, placed against the chosen edge. The owner's LocationChanged event runs the
 * placement again, so the panel follows the owner when it moves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.Exceptions
{
    /// <summary>
    /// 오류 메시지 창의 한쪽 가장자리에서 밀려 나오는 호출스택 창
    /// </summary>
    public class CallStackForm : Form
    {
        public enum SlideDirectionMode { TOP, BOTTOM, LEFT, RIGHT }

        private readonly Form _owner;
        private readonly float _rate;
        private readonly Timer _timer = new Timer();
        private readonly TextBox _txtCallStack = new TextBox();
        private float _progress;
        private bool _isExpanded;

        public SlideDirectionMode SlideDirection { get; set; }

        /// <summary>
        /// 펼침(또는 펼치는 중) 상태
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
        }

        /// <param name="owner">창이 붙을 폼</param>
        /// <param name="rate">타이머 한 번에 움직이는 비율 (0~1)</param>
        /// <param name="callStack">보여줄 호출스택</param>
        public CallStackForm(Form owner, float rate, string callStack)
        {
            _owner = owner;
            // A rate outside (0, 1] becomes 1, so the panel opens or shuts fully in a single tick.
            // For example, rate 0.25 takes four ticks to go from 0 to 1.
            _rate = rate <= 0 || rate > 1 ? 1 : rate;

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "호출스택";

            _txtCallStack.Multiline = true;
            _txtCallStack.ReadOnly = true;
            _txtCallStack.ScrollBars = ScrollBars.Both;
            _txtCallStack.WordWrap = false;
            _txtCallStack.Dock = DockStyle.Fill;
            _txtCallStack.Text = callStack;
            this.Controls.Add(_txtCallStack);

            _timer.Interval = 15;
            _timer.Tick += new EventHandler(_timer_Tick);
            _owner.LocationChanged += new EventHandler(delegate { SetBoundsByProgress(); });
        }

        /// <summary>
        /// 펼쳐져 있으면 접고, 접혀 있으면 펼친다.
        /// </summary>
        public void Slide()
        {
            // Flipping the flag mid-slide reverses the motion from the current _progress instead
            // of restarting it. When expanding, the bounds are set before the form is shown, so it
            // does not appear at an old position.
            _isExpanded = !_isExpanded;

            if (_isExpanded)
            {
                SetBoundsByProgress();
                this.Visible = true;
            }

            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Clamping to [0, 1] lets the equality test below hit exactly 1 or 0 even when _rate
            // does not divide evenly. For example, 0.3 gives 0.3, 0.6, 0.9 and then 1.
            _progress = Math.Max(0f, Math.Min(1f, _progress + (_isExpanded ? _rate : -_rate)));
            SetBoundsByProgress();

            if (_progress == (_isExpanded ? 1f : 0f))
            {
                _timer.Stop();

                // The form is hidden only once it is fully collapsed, so the shrinking panel stays
                // visible during the animation.
                if (!_isExpanded)
                {
                    this.Visible = false;
                }
            }
        }

        private void SetBoundsByProgress()
        {
            Rectangle o = _owner.Bounds;
            bool isVertical = SlideDirection == SlideDirectionMode.TOP || SlideDirection == SlideDirectionMode.BOTTOM;
            // The length is at least 1 pixel even at progress 0, so the bounds never have zero
            // size. For example, an owner height of 400 at progress 0.5 gives 200.
            int length = Math.Max(1, (int)((isVertical ? o.Height : o.Width) * _progress));

            switch (SlideDirection)
            {
                // TOP and LEFT move their origin back by length, so the panel grows outward while
                // its inner edge stays against the owner.
                case SlideDirectionMode.TOP:
                    this.Bounds = new Rectangle(o.Left, o.Top - length, o.Width, length);
                    break;
                case SlideDirectionMode.BOTTOM:
                    this.Bounds = new Rectangle(o.Left, o.Bottom, o.Width, length);
                    break;
                case SlideDirectionMode.LEFT:
                    this.Bounds = new Rectangle(o.Left - length, o.Top, length, o.Height);
                    break;
                // Any other value, RIGHT included, attaches the panel to the owner's right edge.
                default:
                    this.Bounds = new Rectangle(o.Right, o.Top, length, o.Height);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
