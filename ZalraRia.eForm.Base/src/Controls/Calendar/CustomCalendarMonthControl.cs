/*
 * Shows a 4 × 3 grid of twelve clickable label cells that list month names, single years or
 * ten-year periods, depending on the CalendarType passed to SetMontCellText. The constructor sizes
 * the control and builds the cells, but they appear only once AddControls puts them into Controls.
 * SetMontCellText fills each cell's text and integer Tag from StandardNum and the min/max year
 * range, then SetCellSelectedBackColor frames the cell that matches SelectedYear and
 * SelectedMonth. Hover and focus tint cells without a border, a cell click raises SelectCellEvent
 * with the view type and the cell's Tag, and the mouse wheel raises the left or right move events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    internal enum CalendarMoveDirection
    {
        Left = 0,
        Right = 1
    }

    /// <summary>
    /// Daily makes SetMontCellText leave the cell texts and Tags unchanged; the other three values
    /// pick month, single-year or ten-year content.
    /// </summary>
    public enum CalendarType
    {
        Daily = 0,
        Month = 1,
        Year = 2,
        YearPeriod = 3        
    }

    public enum PenEvent
    {
        None = 0,
        PenDown = 1,
        PenUp = 2,
        PenMove = 3
    }

    public partial class CustomCalendarMonthControl : UserControl
    {
        /// <summary>
        /// Twelve cells arranged as maxCellInRow columns by maxRow rows; SetMonthCells relies on 4
        /// × 3 = 12.
        /// </summary>
        private const int maxMonthCellCount = 12;
        private const int maxCellInRow = 4;
        private const int maxRow = 3;
        public static int originalWidth = 215;
        public static int originalHeight = 125;
        /// <summary>
        /// Divisor applied after the fit scale in AutoLabelFontSize; unlike the header, the
        /// resulting size is kept fractional.
        /// </summary>
        private const float fontSizeRatio = (Single)2.2;

        private CustomCalendarLabel[] _monthCells;
        /// <summary>
        /// celltitle receives the clicked cell's Tag: a month number 1 to 12, a year, or the first
        /// year of a decade.
        /// </summary>
        public delegate void SelectedCellEventHandler(object sender, CalendarType ctype, int celltitle);
        public event SelectedCellEventHandler SelectCellEvent;
        public delegate void LeftMoveMonthViewEventHandler(object sender, MouseEventArgs e);
        public event LeftMoveMonthViewEventHandler LeftMoveMonth;
        public delegate void RightMoveMonthViewEventHandler(object sender, MouseEventArgs e);
        public event RightMoveMonthViewEventHandler RightMoveMonth;

        /// <summary>
        /// Set by SetMontCellText and read by the click and selection logic, so those reflect the
        /// last view filled.
        /// </summary>
        private CalendarType _currentCalendarType;
        private Font _currFont;
        private int _standardNum;
        private int _minYear;
        private int _maxYear;
        private int _selectedYear;
        private int _selectedMonth;

        /// <summary>
        /// The base year of the view: in Month it is compared with SelectedYear to decide whether
        /// to frame a month, and in Year and YearPeriod the first cell starts one year or ten years
        /// before it.
        /// </summary>
        public int StandardNum
        {
            get
            {
                return _standardNum;
            }
            set
            {
                _standardNum = value;
            }
        }

        public int SelectedYear
        {
            get
            {
                return _selectedYear;
            }
            set
            {
                _selectedYear = value;
            }
        }

        public int SelectedMonth
        {
            get
            {
                return _selectedMonth;
            }
            set
            {
                _selectedMonth = value;
            }
        }

        public CustomCalendarMonthControl(Font font, int minYear, int maxYear, Rectangle bounds)
        {
            _currFont = font;
            _minYear = minYear;
            _maxYear = maxYear;
            this.InitializeComponent();
            this.Bounds = bounds;
            // Cells are built here from the bounds just assigned, but they are not added to
            // Controls until AddControls is called.
            this.SetMonthCells(_currFont);
            MouseWheel += new MouseEventHandler(CustomCalendarMonthControl_MouseWheel);
            Click += new EventHandler(CustomCalendarMonthControl_Click);
            GotFocus += new EventHandler(CustomCalendarMonthControl_GotFocus);
            LostFocus += new EventHandler(CustomCalendarMonthControl_LostFocus);
        }

        public void AddControls()
        {
            this.Controls.AddRange(_monthCells);
        }

        /// <summary>
        /// Acts only when the args are MouseEventArgs; it subtracts this control's Location from
        /// the mouse position and passes the event to the first child whose Bounds contain that
        /// point.
        /// </summary>
        void CustomCalendarMonthControl_LostFocus(object sender, EventArgs e)
        {
            MouseEventArgs mouseEventArgs = e as MouseEventArgs;
            if (mouseEventArgs != null)
            {
                Point point = new Point(mouseEventArgs.X - Location.X, mouseEventArgs.Y - Location.Y);
                foreach (Control c in Controls)
                {
                    if (c.Bounds.Contains(point))
                    {
                        InvokeLostFocus(c, e);
                        break;
                    }
                }
            }
        }

        void CustomCalendarMonthControl_GotFocus(object sender, EventArgs e)
        {
            MouseEventArgs mouseEventArgs = e as MouseEventArgs;
            if (mouseEventArgs != null)
            {
                Point point = new Point(mouseEventArgs.X - Location.X, mouseEventArgs.Y - Location.Y);
                foreach (Control c in Controls)
                {
                    if (c.Bounds.Contains(point))
                    {
                        InvokeGotFocus(c, e);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same hit test as the focus handlers, forwarding the click through InvokeOnClick to the
        /// first child found.
        /// </summary>
        void CustomCalendarMonthControl_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouseEventArgs = e as MouseEventArgs;
            if (mouseEventArgs != null)
            {
                Point point = new Point(mouseEventArgs.X - Location.X, mouseEventArgs.Y - Location.Y);
                foreach (Control c in Controls)
                {
                    if (c.Bounds.Contains(point))
                    {
                        InvokeOnClick(c, e);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same fit calculation as the header's version, but the font is Regular and the size stays
        /// a float; a 9 pt font measuring twice the cell width gives 9 × 0.5 / 2.2 ≈ 2.05 pt.
        /// </summary>
        private Font AutoLabelFontSize(Label label)
        {
            Font font = null;
            Graphics g = label.CreateGraphics();
            string text = label.Text;
            if (text.Length <= 0)
                text = "TEST";
            SizeF size = g.MeasureString(text, label.Font);
            g.Dispose();
            float fontSize;
            float fontSizeWidth = label.Width / size.Width;
            float fontSizeHeight = label.Height / size.Height;
            if (fontSizeWidth > fontSizeHeight)
                fontSize = fontSizeHeight;
            else
                fontSize = fontSizeWidth;
            font = label.Font;
            if (fontSize > 0)
            {
                // 2.2는 설정 화면을 비교해서 찾은 적당한 폰트사이즈(?) 이다.
                font = new Font(font.Name, font.SizeInPoints * fontSize / fontSizeRatio, FontStyle.Regular);
            }
            else
            {
                // 2.2는 설정 화면을 비교해서 찾은 적당한 폰트사이즈(?) 이다.
                font = new Font(font.Name, font.SizeInPoints * 0.1f / fontSizeRatio, FontStyle.Regular);
            }
            return font;
        }

        /// <summary>
        /// A negative wheel delta raises RightMoveMonth; zero or positive raises LeftMoveMonth.
        /// Both are raised with null args.
        /// </summary>
        private void CustomCalendarMonthControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                if (RightMoveMonth != null)
                {
                    RightMoveMonth(this, null);
                }
            }
            else
            {
                if (LeftMoveMonth != null)
                {
                    LeftMoveMonth(this, null);
                }
            }
        }

        /// <summary>
        /// Lays out the cells row by row: on a 400 × 250 control each cell is 100 wide and 250 / 3
        /// − 1 = 82 high, so cell 4 starts the second row at (0, 82).
        /// </summary>
        private void SetMonthCells(Font font)
        {
            _monthCells = new CustomCalendarLabel[maxMonthCellCount];
            int x = 0;
            int y = 0;
            int cellWidth = this.Bounds.Width / maxCellInRow;
            int cellHeight = (this.Bounds.Height) / maxRow - 1;

            for (int i = 0; i < _monthCells.Length; i++)
            {
                _monthCells[i] = new CustomCalendarLabel();

                _monthCells[i].TextAlign = ContentAlignment.MiddleCenter;
                _monthCells[i].Font = new Font(font.FontFamily.Name, 9);
                _monthCells[i].AutoSize = false;
                _monthCells[i].BackColor = Color.Transparent;

                if (i > 0)
                {
                    // Every fourth index after zero wraps to a new row; the other cells step one
                    // cell width to the right.
                    if (i >= maxCellInRow && i % maxCellInRow == 0)
                    {
                        x = 0;
                        y += cellHeight;
                    }
                    else
                    {
                        x += cellWidth;
                    }
                }

                _monthCells[i].SetBounds(x, y, cellWidth, cellHeight);
                // The cell has no text yet, so the fit measures the sample string in the 9 pt font
                // set just above.
                _monthCells[i].Font = AutoLabelFontSize(_monthCells[i]);

                _monthCells[i].MouseEnter += new EventHandler(CustomCalendarMonthControl_MouseEnter);
                // Focus reuses the hover handlers, so a focused cell looks the same as a hovered
                // one.
                _monthCells[i].GotFocus += new EventHandler(CustomCalendarMonthControl_MouseEnter);

                _monthCells[i].MouseLeave += new EventHandler(CustomCalendarMonthControl_MouseLeave);
                _monthCells[i].LostFocus += new EventHandler(CustomCalendarMonthControl_MouseLeave);

                _monthCells[i].Click += new EventHandler(CustomCalendarMonthControl_MonthClick);
            }
        }

        /// <summary>
        /// Selects a clicked cell: empty cells are ignored, then the first child with the selected
        /// background is reset to transparent with normal text, the clicked cell takes the selected
        /// background, and SelectCellEvent is raised with the current view type and the cell's Tag.
        /// </summary>
        private void CustomCalendarMonthControl_MonthClick(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.Text == "")
                    return;

                // The loop stops at the first match, so it clears at most one earlier highlight.
                foreach (Label label in Controls)
                {
                    if (label.BackColor == CustomCalendarColor.SelectedColor)
                    {
                        label.BackColor = Color.Transparent;
                        label.ForeColor = CustomCalendarColor.TextColor;
                        break;
                    }
                }

                if ((int)lb.Tag == 0)
                {
                    MessageBox.Show("0");
                }

                lb.BackColor = CustomCalendarColor.SelectedColor;

                // Tag is cast to int here, so it relies on SetMontCellText having set an int Tag
                // on every non-empty cell.
                if (SelectCellEvent != null)
                {
                    SelectCellEvent(this, _currentCalendarType, (int)lb.Tag);
                }
            }
        }

        /// <summary>
        /// Undoes the hover tint only on cells without a border, which keeps framed selections
        /// intact. The text color goes back only if it was the highlight color, so disabled edge
        /// cells keep their color.
        /// </summary>
        void CustomCalendarMonthControl_MouseLeave(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.Text == "")
                    return;

                if (lb.BorderStyle == BorderStyle.None)
                {
                    lb.BackColor = Color.Transparent;

                    if (lb.ForeColor == CustomCalendarColor.HighlightColor)
                    {
                        lb.ForeColor = CustomCalendarColor.TextColor;
                    }
                }
            }
        }

        /// <summary>
        /// Tints a borderless non-empty cell. The text switches to the highlight color only if it
        /// was the normal color, so a disabled-looking cell keeps its dim text while its background
        /// changes.
        /// </summary>
        void CustomCalendarMonthControl_MouseEnter(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.Text == "")
                    return;

                if (lb.BorderStyle == BorderStyle.None)
                {
                    lb.BackColor = CustomCalendarColor.SelectedColor;

                    if (lb.ForeColor == CustomCalendarColor.TextColor)
                    {
                        lb.ForeColor = CustomCalendarColor.HighlightColor;
                    }
                }
            }
        }

        /// <summary>
        /// First clears the background and border on all twelve cells, then frames with a single
        /// border and the selected color only those cells that match the current selection; cells
        /// with empty text stay cleared.
        /// </summary>
        private void SetCellSelectedBackColor()
        {
            foreach (Label label in _monthCells)
            {
                label.BackColor = Color.Transparent;
                label.BorderStyle = BorderStyle.None;


                if (label.Text == "")
                    continue;

                if (_currentCalendarType != CalendarType.Daily)
                {
                    if (_currentCalendarType == CalendarType.Month)
                    {
                        // In Month view a month is framed only when StandardNum is the selected
                        // year, so browsing other years shows no framed month.
                        if (_standardNum == _selectedYear && (int)label.Tag == _selectedMonth)
                        {
                            label.BackColor = CustomCalendarColor.SelectedColor;
                            label.BorderStyle = BorderStyle.FixedSingle;
                        }

                    }
                    else if (_currentCalendarType == CalendarType.Year)
                    {
                        if ((int)label.Tag == _selectedYear)
                        {
                            label.BackColor = CustomCalendarColor.SelectedColor;
                            label.BorderStyle = BorderStyle.FixedSingle;
                        }
                    }
                    else if (_currentCalendarType == CalendarType.YearPeriod)
                    {
                        // In the decade view a cell matches when the selected year falls in Tag to
                        // Tag + 9; with Tag 2020 and selected year 2023 the cell is framed.
                        if ((int)label.Tag <= _selectedYear && ((int)label.Tag + 9) >= _selectedYear)
                        {
                            label.BackColor = CustomCalendarColor.SelectedColor;
                            label.BorderStyle = BorderStyle.FixedSingle;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Fills every cell for the given view and then refreshes the selection frame. Month uses
        /// month names with Tags 1 to 12, Year uses consecutive years, and YearPeriod uses ten-year
        /// steps; Daily changes no cell text.
        /// </summary>
        public void SetMontCellText(CalendarType ctype)
        {
            _currentCalendarType = ctype;
            int year = _standardNum;

            if (ctype == CalendarType.Year)
            {
                // Year view starts one year early: with StandardNum 2020 the cells run 2019 to
                // 2030, and the two ends are dimmed below.
                year--;
            }
            else if (ctype == CalendarType.YearPeriod)
            {
                // Decade view starts one decade early: with StandardNum 2000 the cells run 1990,
                // 2000 and so on up to 2100.
                year -= 10;
            }

            int i = 0;
            foreach (Label label in _monthCells)
            {
                if (ctype != CalendarType.Daily)
                {
                    if (ctype == CalendarType.Month)
                    {
                        // Takes names from the current culture; only the first twelve of
                        // MonthNames are used, with Tag = index + 1.
                        DateTimeFormatInfo monthName = CultureInfo.CurrentCulture.DateTimeFormat;
                        label.Text = monthName.MonthNames[i];
                        label.Tag = i + 1;
                        label.ForeColor = CustomCalendarColor.TextColor;
                    }
                    else
                    {
                        // The first and last cells in the year and decade views fall outside the
                        // central run, so they are drawn with the disabled color but stay
                        // clickable.
                        if (i == 0 || i == _monthCells.Length - 1)
                        {
                            label.ForeColor = CustomCalendarColor.DisableColor;
                        }
                        else
                        {
                            label.ForeColor = CustomCalendarColor.TextColor;
                        }

                        if (ctype == CalendarType.Year)
                        {
                            // Years outside the min/max range show empty text, which makes the
                            // click, hover and selection code skip them; the Tag is still set.
                            if (year < _minYear)
                                label.Text = "";
                            else if (year > _maxYear)
                                label.Text = "";
                            else
                                label.Text = year + "";
                            label.Tag = year;
                            year++;
                        }
                        else if (ctype == CalendarType.YearPeriod)
                        {
                            if (year < _minYear)
                            {
                                label.Text = "";
                                // The decade holding _minYear is still shown, starting at
                                // _minYear. With _minYear 1987 the 1980 cell reads 1987 to 1989
                                // but keeps Tag 1980. This matches only when year is a multiple of
                                // ten, so _standardNum must be one in this view.
                                if (year == _minYear - (_minYear % 10))
                                {
                                    // The two-line label puts the start and end years of the
                                    // decade on separate lines.
                                    label.Text = _minYear + " -\r\n" + (year + 9);
                                }

                            }
                            else if (year > _maxYear)
                                label.Text = "";
                            else
                                label.Text = year + " -\r\n" + (year + 9);
                            // The Tag always holds the decade's first year, even when the text
                            // shows a later start or is empty.
                            label.Tag = year;
                            year += 10;
                        }                       
                    }
                }
                i++;                
            }
            // Runs after the texts and Tags are set, because the matching reads both.
            SetCellSelectedBackColor();
        }
    }
}
