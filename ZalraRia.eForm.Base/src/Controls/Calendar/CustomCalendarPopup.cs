/*
 * Shows a borderless dialog that hosts a CustomCalendarControl above OK and Cancel labels and
 * returns the chosen date. A Value set before showing is handed to the calendar when the Shown
 * event builds it. OK copies the calendar's date back into Value, or today if none was picked, and
 * closes with DialogResult.OK; Cancel closes with DialogResult.Cancel and leaves Value unchanged.
 * The color properties read and write CustomCalendarColor's static members, so a change applies to
 * every calendar that uses them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ZalraRia.eForm.Base.Controls.Calendar
{
    public partial class CustomCalendarPopup : Form
    {
        public Color TextColor
        {
            get { return CustomCalendarColor.TextColor; }
            set { CustomCalendarColor.TextColor = value; }
        }
        public Color HighlightColor
        {
            get { return CustomCalendarColor.HighlightColor; }
            set { CustomCalendarColor.HighlightColor = value; }
        }
        public Color DisableColor
        {
            get { return CustomCalendarColor.DisableColor; }
            set { CustomCalendarColor.DisableColor = value; }
        }
        public Color SelectedColor
        {
            get { return CustomCalendarColor.SelectedColor; }
            set { CustomCalendarColor.SelectedColor = value; }
        }
        public Color TodayColor
        {
            get { return CustomCalendarColor.TodayColor; }
            set { CustomCalendarColor.TodayColor = value; }
        }

        /// <summary>
        /// 시작시 설정할 날짜값은 DateTime.MinValue이면 시스템 날짜값으로 설정된다. 
        /// </summary>
        public DateTime Value
        {
            // Setting this after the popup is shown does not reach the calendar, which copies it
            // only in InitializeCalendar.
            get { return _selectedDate; }
            set { _selectedDate = value; }
        }

        /// <summary>
        /// Created with the form, but it is added to Controls and sized only in InitializeCalendar
        /// when the form is shown.
        /// </summary>
        private CustomCalendarControl _customCalendar = new CustomCalendarControl();
        private CustomCalendarLabel _okLabel;
        private CustomCalendarLabel _cancelLabel;
        private DateTime _selectedDate = DateTime.MinValue;

        //ok cancel 버튼과 달력을 띄우기 위한 gap
        private const int uiGap = 2;

        private const uint WM_LBUTTONDOWN = 0x0201;
        private const uint WM_LBUTTONUP = 0x0202;

        public CustomCalendarPopup()
        {
            // InitalizeUI reads Bounds, so it must run after InitializeComponent has set the size.
            InitializeComponent();
            InitalizeUI();
            Shown += new EventHandler(CustomCalendarPopup_Shown);
            BackColorChanged += new EventHandler(CustomCalendarPopup_BackColorChanged);
        }

        /// <summary>
        /// The popup is kept inside parentPosition (screen coordinates) when it is shown; with
        /// closeOnOutsideClick it closes as a Cancel as soon as it loses activation.
        /// </summary>
        public CustomCalendarPopup(Rectangle parentPosition, bool closeOnOutsideClick) : this()
        {
            Shown += (s, e) =>
            {
                // Each axis is clamped into parentPosition. Example: with parentPosition spanning
                // X 0–800, a 200-wide popup at Left 700 moves to 600, and one at Left −50 moves to
                // 0. This handler runs after CustomCalendarPopup_Shown, which this() attached
                // first.
                if (!parentPosition.IsEmpty)
                    Location = new Point(Math.Max(parentPosition.Left, Math.Min(Left, parentPosition.Right - Width)),
                                         Math.Max(parentPosition.Top, Math.Min(Top, parentPosition.Bottom - Height)));
            };
            if (closeOnOutsideClick)
                Deactivate += (s, e) => { if (Visible) { DialogResult = DialogResult.Cancel; Close(); } };
        }

        private void CustomCalendarPopup_BackColorChanged(object sender, EventArgs e)
        {
            // Keeps the hosted calendar's background in step with the popup's.
            _customCalendar.BackColor = BackColor;
        }

        private void CustomCalendarPopup_Shown(object sender, EventArgs e)
        {
            InitializeCalendar();
        }

        private void InitalizeUI()
        {
            // The two buttons share the width, less a 2 px gap on each outer side and less 1 px
            // each. At 693 wide each is (693 − 4) / 2 − 1 = 343 px, with OK at X 2 and Cancel at
            // 693 − 2 − 343 = 348; both are 40 px high and sit 2 px above the bottom.
            int buttonWidth = (Bounds.Width - uiGap * 2) / 2 - 1;
            int buttonHeight = 40;

            _okLabel = new CustomCalendarLabel();
            _okLabel.BackColor = System.Drawing.Color.LightGray;
            _okLabel.Font = new System.Drawing.Font("맑은 고딕", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            _okLabel.Text = "확인";
            _okLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _okLabel.SetBounds(uiGap, Bounds.Height - buttonHeight - uiGap, buttonWidth, buttonHeight);
            _okLabel.MouseEnter += new EventHandler(_okLabel_MouseEnter);
            _okLabel.GotFocus += new EventHandler(_okLabel_MouseEnter);
            _okLabel.MouseLeave += new EventHandler(_okLabel_MouseLeave);
            _okLabel.LostFocus += new EventHandler(_okLabel_MouseLeave);
            _okLabel.Click += new EventHandler(_okLabel_Click);
            Controls.Add(_okLabel);

            _cancelLabel = new CustomCalendarLabel();
            _cancelLabel.BackColor = System.Drawing.Color.LightGray;
            _cancelLabel.Font = new System.Drawing.Font("맑은 고딕", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            _cancelLabel.Text = "취소";
            _cancelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _cancelLabel.SetBounds(Width - uiGap - buttonWidth, Bounds.Height - buttonHeight - uiGap, buttonWidth, buttonHeight);
            _cancelLabel.MouseEnter += new EventHandler(_cancelLabel_MouseEnter);
            _cancelLabel.GotFocus += new EventHandler(_cancelLabel_MouseEnter);
            _cancelLabel.MouseLeave += new EventHandler(_cancelLabel_MouseLeave);
            _cancelLabel.LostFocus += new EventHandler(_cancelLabel_MouseLeave);
            _cancelLabel.Click += new EventHandler(_cancelLabel_Click);
            Controls.Add(_cancelLabel);
        }

        private void _cancelLabel_Click(object sender, EventArgs e)
        {
            // _selectedDate is left as it was, so Value still returns the date set before showing.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void _cancelLabel_MouseLeave(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                label.ForeColor = CustomCalendarColor.TextColor;
            }
        }

        private void _cancelLabel_MouseEnter(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                label.ForeColor = CustomCalendarColor.HighlightColor;
            }
        }

        private void _okLabel_Click(object sender, EventArgs e)
        {
            // Pressing OK with no date picked returns today instead of DateTime.MinValue.
            if (_customCalendar.Value == DateTime.MinValue)
            {
                _customCalendar.Value = DateTime.Today;
            }

            _selectedDate = _customCalendar.Value;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void _okLabel_MouseLeave(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                label.ForeColor = CustomCalendarColor.TextColor;
            }
        }

        private void _okLabel_MouseEnter(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                label.ForeColor = CustomCalendarColor.HighlightColor;
            }
        }

        private void InitializeCalendar()
        {
            _customCalendar.PopupMode = true;
            _customCalendar.Value = _selectedDate;
            // The calendar fills the area above the buttons with a 2 px margin; with the OK label
            // at Y 617 (659 − 40 − 2) it is 613 px high.
            _customCalendar.SetBounds(uiGap, uiGap, Width - uiGap * 2, _okLabel.Bounds.Y - uiGap * 2);
            Controls.Add(_customCalendar);
        }
    }
}
