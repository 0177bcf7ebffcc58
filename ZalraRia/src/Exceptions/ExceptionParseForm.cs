using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.Exceptions
{
    public partial class ExceptionParseForm : Form
    {
        private CallStackForm _callStackForm;
        /// <summary>
        /// Defaults to true, and the parameterless constructor passes true as well, so the
        /// call-stack button is shown unless false is passed in.
        /// </summary>
        private bool _isDebugMode = true;

        public string UserMessage
        {
            get { return _lblUserMessage.Text; }
            set { _lblUserMessage.Text = value; }
        }

        public string ExceptionMessage
        {
            get { return _txtExceptionMessage.Text; }
            set { _txtExceptionMessage.Text = value; }
        }

        public String CallStack { get; set; }

        public ExceptionParseForm(bool isDebugMode)
        {
            _isDebugMode = isDebugMode;
            InitializeComponent();
        }

        public ExceptionParseForm() : this(true)
        {
        }

        private void ExceptionParseForm_Load(object sender, EventArgs e)
        {
            // The designed 12 px fit 굴림; the height the label's font needs, so a taller font is
            // not cut off to nothing by AutoEllipsis.
            _lblUserMessage.Height = _lblUserMessage.PreferredHeight;

            if (_isDebugMode)
            {
                _btnCallStack.Visible = true;
            }
            else
            {
                _btnCallStack.Visible = false;
            }

            // Built on Load rather than in the constructor so it receives the CallStack value the
            // caller set after construction. Show followed by Visible = false creates the owned
            // window without leaving it on screen.
            _callStackForm = new CallStackForm(this, 0.1f, CallStack) { SlideDirection = CallStackForm.SlideDirectionMode.BOTTOM, Owner = this };
            _callStackForm.Show();
            _callStackForm.Visible = false;
        }

        private void _btnCallStack_Click(object sender, EventArgs e)
        {
            // The button text is chosen after Slide from the resulting IsExpanded state, so it
            // always offers the opposite action.
            _callStackForm.Slide();

            if (_callStackForm.IsExpanded)
            {
                _btnCallStack.Text = "호출스택 숨김 <<";
            }
            else
            {
                _btnCallStack.Text = "호출스택 보기 >>";
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _btnCallStack_VisibleChanged(object sender, EventArgs e)
        {
            if (_btnCallStack.Visible)
            {
                // With the call-stack button visible, OK sits 3 px left of it on its row (261..336
                // beside 339..468 at the designed size). When the button is hidden, OK is centred
                // on that row (197 in the 468-wide dialog). Placed from the buttons, not fixed
                // points, so the form's font scaling can't move OK over the message box.
                _btnOk.Location = new Point(_btnCallStack.Left - _btnOk.Width - 3, _btnCallStack.Top);
            }
            else
            {
                _btnOk.Location = new Point((ClientSize.Width - _btnOk.Width + 1) / 2, _btnCallStack.Top);
            }
        }
    }
}
