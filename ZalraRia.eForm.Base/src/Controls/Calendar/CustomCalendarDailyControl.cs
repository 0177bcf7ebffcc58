/*
 * Draws one month as a grid: seven weekday header labels sit above 42 day labels, which make six
 * weeks, and the layout is scaled from a 215×125 design to the bounds passed in. The constructor
 * builds and sizes the headers, lays the day cells out under them, and then calls
 * SetStartDayOfWeek. That call names the headers and runs SetDayCells, which numbers every cell
 * and stores its day in Tag, negated for days outside the shown month. The signed tags drive the
 * hover colors, the today and selected highlights, and clicks: a current-month click raises
 * SelectDayCell, and a grayed cell raises LeftMoveMonth or RightMoveMonth, as the mouse wheel
 * does. The labels join Controls only when the owner calls AddControls.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    #region 달력의각Day별컨트롤

    public class CustomCalendarDailyControl : UserControl
    {
        //달력은 각월별 최대42일까지 나온다.
        private const int maxDayCount   = 42;
        //달력은 월화수목금토일로7열로나온다.
        private const int maxCellInRow  = 7;
        //달력의7행는월별로6행까지가능성을가진다.
        private const int maxWeekRow    = 6;

        //폰트최소크기조절비율
        private const float fontSizeRatio = 1.2f;

        //오늘날짜(day를 tag에 저장. 첫행 값은 월화수목금토일1234567)
        private const string todayNameTag = "Today";

        #region 맴버변수

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Thin gray separator between the header row and the day grid; its Y decides where the
        /// first week row starts.
        /// </summary>
        private PictureBox dailyLine;
        //요일(월화수목금토일)
        private CustomCalendarLabel[] _dayOfWeekCells;
        //날짜(일)
        private CustomCalendarLabel[] _dayCells;
        //달력에서한주의시작요일
        private DayOfWeek _startDayOfWeek;
        //달력에사용할기본폰트
        private Font _currFont;
        //현재년도
        private int _currentYear;
        //현재월
        private int _currentMonth;

        #endregion

        #region 폼크기조절관련(리사이징시에날짜의좌표를조절)

        //폼의기본크기
        public static int originalWidth = 215;
        /// <summary>
        /// Together with originalWidth this is the design size that every layout coordinate is
        /// written against; GetResizeRectangle divides the target size by these. Being public
        /// static, a change affects the later resizing of every instance.
        /// </summary>
        public static int originalHeight = 125;

        #endregion

        #region 이벤트및핸들러속성

        /// <summary>
        /// 이달력컨트롤은오늘날짜를강조표시하는기능이활성화이다디폴트는true로설정되어있다. 
        /// </summary>
        public bool ShowToday
        {
            // Read only inside SetDayCells, so a change shows after the next SetDayCells or
            // SetStartDayOfWeek call.
            get { return _showToday; }
            set { _showToday = value; }
        }

        /// <summary>
        /// 현재년도를설정할수있음. 
        /// </summary>
        public int CurrentYear
        {
            // A plain store with no redraw; SetDayCells overwrites it with its own arguments, and
            // the today check, clicks and selection use whatever value is held.
            get { return _currentYear; }
            set { _currentYear = value; }
        }
        /// <summary>
        /// 현재월을설정할수있다. 
        /// </summary>
        public int CurrentMonth
        {
            // Like CurrentYear, the cells change only when SetDayCells runs.
            get { return _currentMonth; }
            set { _currentMonth = value; }
        }
        /// <summary>
        /// 선택한날짜를강조하기위해서설정한다. 
        /// </summary>
        public DateTime SelectedDate
        {
            // A plain store with no redraw; SelectedDateCell sets it and repaints, and SetDayCells
            // reapplies it. DateTime.MinValue means no selection, and a value with a time part
            // never matches a cell, because cells compare against midnight dates.
            get { return _seletedDate; }
            set { _seletedDate = value; }
        }

        #endregion

        /// <summary>
        /// 이달력컨트롤은오늘날짜를강조표시하는기능이활성화이다디폴트는true로설정되어있다. 
        /// </summary>
        private bool _showToday = true;
        /// <summary>
        /// 선택되어진날짜를저장한다. 
        /// </summary>
        private DateTime _seletedDate = DateTime.MinValue;

        /// <summary>
        /// 정상적으로달력에서날짜를선택한경우발생하는이벤트 
        /// </summary>
        public delegate void SelectDayCellEventHandler(object sender, DateTime date);
        /// <summary>
        /// Raised from CustomCalendarDailyControCell_Click with the clicked current-month date.
        /// </summary>
        private event SelectDayCellEventHandler _selectDayCell;
        public event SelectDayCellEventHandler SelectDayCell
        {
            add { _selectDayCell += value; }
            remove { _selectDayCell -= value; }
        }

        /// <summary>
        /// 달력에서가장앞쪽에달력이비칠경우에는이전의달력을비칠수있도록하기위해서발생하는이벤트이다. 
        /// </summary>
        public delegate void LeftMoveMonthViewEventHandler(object sender, MouseEventArgs e);
        /// <summary>
        /// Raised with null MouseEventArgs by scrolling the wheel up or by clicking a leading
        /// grayed cell.
        /// </summary>
        private event LeftMoveMonthViewEventHandler _leftMoveMonth;
        public event LeftMoveMonthViewEventHandler LeftMoveMonth
        {
            add { _leftMoveMonth += value; }
            remove { _leftMoveMonth -= value; }
        }

        /// <summary>
        /// 달력에서가장뒤쪽에달력이비칠경우에는다음달력이비칠수있도록하기위해서발생하는이벤트이다. 
        /// </summary>
        public delegate void RightMoveMonthViewEventHandler(object sender, MouseEventArgs e);
        /// <summary>
        /// Raised with null MouseEventArgs by scrolling the wheel down or by clicking a trailing
        /// grayed cell.
        /// </summary>
        private event RightMoveMonthViewEventHandler _rightMoveMonth;
        public event RightMoveMonthViewEventHandler RightMoveMonth
        {
            add { _rightMoveMonth += value; }
            remove { _rightMoveMonth -= value; }
        }

        /// <summary>
        /// The steps must keep this order. dailyLine and the headers have to exist before
        /// ResizeControl scales them, and Bounds is set first because ResizeControl scales
        /// dailyLine against Bounds. InitializeDayCells then reads the scaled header and line
        /// positions, so the grid follows the new size. _startDayOfWeek still holds its default,
        /// Sunday, when it is passed on. A month outside 1–12 makes DateTime.DaysInMonth throw
        /// inside SetDayCells.
        /// </summary>
        public CustomCalendarDailyControl(Font font, int year, int month, Rectangle bounds)
        {
            //초기셋팅
            _currFont           = font;
            _currentYear        = year;
            _currentMonth       = month;
            
            //초기화
            InitializeComponent();
            InitializeControlSetting();

            //Stamp단위로크기조절
            Bounds = bounds;
            ResizeControl(bounds);

            //Cell(날짜)단위로초기화
            InitializeDayCells();

            SetStartDayOfWeek(_startDayOfWeek);

            // Click, GotFocus and LostFocus on the control itself are passed on to the child label
            // under the mouse point.
            MouseWheel += new MouseEventHandler(CustomCalendarDailyControl_MouseWheel);
            Click += new EventHandler(CustomCalendarDailyControl_Click);
            GotFocus += new EventHandler(CustomCalendarDailyControl_GotFocus);
            LostFocus += new EventHandler(CustomCalendarDailyControl_LostFocus);
        }

        #region 키보드처리

        /// <summary>
        /// Forwarding happens only when the event args are MouseEventArgs; any other args do
        /// nothing. The point is the mouse position minus this control's Location, and only the
        /// first child whose bounds contain it receives InvokeLostFocus.
        /// </summary>
        private void CustomCalendarDailyControl_LostFocus(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;

            if (me != null)
            {
                Point point = new Point(me.X - this.Location.X, me.Y - this.Location.Y);
                foreach (Control control in Controls)
                {
                    if (control.Bounds.Contains(point))
                    {
                        InvokeLostFocus(control, e);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same hit test as the LostFocus handler and forwards through InvokeGotFocus.
        /// </summary>
        private void CustomCalendarDailyControl_GotFocus(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;

            if (me != null)
            {
                Point point = new Point(me.X - this.Location.X, me.Y - this.Location.Y);
                foreach (Control control in Controls)
                {
                    if (control.Bounds.Contains(point))
                    {
                        InvokeGotFocus(control, e);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same hit test and forwards through InvokeOnClick to the first matching child.
        /// </summary>
        private void CustomCalendarDailyControl_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;

            if (me != null)
            {
                Point point = new Point(me.X - this.Location.X, me.Y - this.Location.Y);
                foreach (Control control in Controls)
                {
                    if (control.Bounds.Contains(point))
                    {
                        InvokeOnClick(control, e);
                        break;
                    }
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 400×250 design size set here is replaced by the Bounds the constructor assigns.
        /// </summary>
        private void InitializeComponent()
        {
            this.dailyLine = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dailyLine)).BeginInit();
            this.SuspendLayout();
            
            // 
            // dailyLine
            // 
            this.dailyLine.BackColor = System.Drawing.Color.Gainsboro;
            this.dailyLine.Location = new System.Drawing.Point(15, 53);
            this.dailyLine.Name = "dailyLine";
            this.dailyLine.Size = new System.Drawing.Size(385, 2);
            this.dailyLine.TabIndex = 16;
            this.dailyLine.TabStop = false;
            
            // 
            // CustomCalendarDailyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dailyLine);
            this.DoubleBuffered = true;
            this.Name = "CustomCalendarDailyControl";
            this.Size = new System.Drawing.Size(400, 250);
            ((System.ComponentModel.ISupportInitialize)(this.dailyLine)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Headers are scaled against standardRect but dailyLine against Bounds; the constructor
        /// sets Bounds to the same rectangle just before, so both scale alike there. Each header
        /// also gets its font refit to the new size. Day cells are not moved here.
        /// </summary>
        private void ResizeControl(Rectangle standardRect)
        {
            foreach (Label label in _dayOfWeekCells)
            {
                label.Bounds = GetResizeRectangle(label.Bounds, standardRect);
                label.Font = AutoLabelFontSize(label);
            }

            dailyLine.Bounds = GetResizeRectangle(dailyLine.Bounds, Bounds);
        }

        /// <summary>
        /// Scales position and size by standardRect's size over the 215×125 design size and
        /// truncates to int; only standardRect's width and height are used, not its location.
        /// Example: with a 430×250 standard both ratios are 2, so a 30×18 header at (31,5) becomes
        /// 60×36 at (62,10).
        /// </summary>
        private Rectangle GetResizeRectangle(Rectangle originalRect, Rectangle standardRect)
        {
            //리사이징시에달력의날짜값의좌표설정
            int standardWidth   = standardRect.Width;
            int standardHeight  = standardRect.Height;

            float bigWidthRatio     = (float)standardWidth / (float)originalWidth;
            float bigHeightRatio    = (float)standardHeight / (float)originalHeight;

            int resizeX     = (int)(originalRect.X * bigWidthRatio);
            int resizeY     = (int)(originalRect.Y * bigHeightRatio);
            int resizeWidth     = (int)(originalRect.Width * bigWidthRatio);
            int resizeHeight    = (int)(originalRect.Height * bigHeightRatio);

            Rectangle resizeRect = new Rectangle(resizeX, resizeY, resizeWidth, resizeHeight);
            return resizeRect;
        }

        /// <summary>
        /// Returns a new Regular font in the label's family, sized so the text would fill the
        /// label. It takes the smaller of the width and height ratios (label size over measured
        /// text size), multiplies the current point size by it and divides by 1.2 for margin; empty
        /// text is measured as "TEST". Example: a 60×36 label whose text measures 20×18 at 10 pt
        /// gives ratios 3 and 2, so 10 × 2 / 1.2 ≈ 16.7 pt.
        /// </summary>
        private Font AutoLabelFontSize(Label label)
        {
            Font fitSizeFont = null;

            //라벨에새겨져있는텍스트의폰트값구하기
            Graphics gfx = label.CreateGraphics();
            string testText = label.Text;
            if (testText.Length <= 0)
            {
                testText = "TEST";
            }
            SizeF testStringSize = gfx.MeasureString(testText, label.Font);
            gfx.Dispose();

            //라벨크기와텍스트크기와의비율계산(폰트의크기를키워볼수있는비율)
            float fontWidthRatio;
            float fontHeightRatio = (float)label.Width / (float)testStringSize.Width;
            float fontWidthHeigtRatio = (float)label.Height / (float)testStringSize.Height;
            if (fontHeightRatio > fontWidthHeigtRatio)
                fontWidthRatio = fontWidthHeigtRatio;
            else
                fontWidthRatio = fontHeightRatio;
            fitSizeFont = label.Font;


            //라벨크기에맞도록폰트크기를설정
            if (fontWidthRatio > 0)
            {
                fitSizeFont = new Font(fitSizeFont.Name, (float)((fitSizeFont.SizeInPoints * fontWidthRatio) / fontSizeRatio), FontStyle.Regular);
            }
            else
            {
                // A ratio of zero or below, as from a zero-width label, falls back to a tenth of
                // the size, still divided by 1.2.
                fitSizeFont = new Font(fitSizeFont.Name, (float)((fitSizeFont.SizeInPoints * 0.1F) / fontSizeRatio), FontStyle.Regular);
            }

            return fitSizeFont;
        }

        /// <summary>
        /// 달력의비주얼적인컨트롤들을설정한다. 
        /// </summary>
        private void InitializeControlSetting()
        {
            _dayOfWeekCells = new CustomCalendarLabel[maxCellInRow];
            int dayOfWeekCellX = 0;

            for (int i = 0; i < maxCellInRow; i++)
            {
                _dayOfWeekCells[i] = new CustomCalendarLabel();
                _dayOfWeekCells[i].Font = _currFont;
                _dayOfWeekCells[i].Size = new Size(30, 18);
                _dayOfWeekCells[i].BackColor = System.Drawing.Color.Transparent;
                _dayOfWeekCells[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                _dayOfWeekCells[i].Location = new Point(dayOfWeekCellX, 5);

                // The next X is this width plus a 1 px gap, so 30 px cells sit at X 0, 31, 62 …
                // 186 in design coordinates before ResizeControl scales them.
                dayOfWeekCellX += _dayOfWeekCells[i].Width + 1;
            }
        }

        /// <summary>
        /// 생성된Label객체들을Control갱신
        /// </summary>
        public void AddControls()
        {
            // Nothing appears until the owner calls this; the constructor adds only dailyLine to
            // Controls.
            Controls.AddRange(_dayOfWeekCells);     //주단위
            Controls.AddRange(_dayCells);           //일단위
        }

        /// <summary>
        /// 캘린더날짜설정이초기화될때발생하는이벤트 
        /// </summary>
        /// <param name="startDayOfWeek"></param>
        public void SetStartDayOfWeek(DayOfWeek startDayOfWeek)
        {
            // Headers get the shortest day names starting from startDayOfWeek, and the cells are
            // then rebuilt, because the column of the 1st depends on the header order. Example:
            // starting on Monday (1) gives tags 1 through 6 and then 0.
            _startDayOfWeek = startDayOfWeek;

            foreach (Label label in _dayOfWeekCells)
            {
                // Each header's Tag gets the next weekday number, wrapped to 0–6;
                // GetDayOfWeekString wraps the text the same way. The post-increment also
                // advances the _startDayOfWeek field itself.
                label.Text = GetDayOfWeekString((int)_startDayOfWeek);
                label.Tag = (int)_startDayOfWeek++ % 7;
            }

            SetDayCells(_currentYear, _currentMonth);
        }

        /// <summary>
        /// 달력날짜설정이초기화될때발생하는이벤트 
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        public void SetDayCells(int year, int month)
        {
            //맴버변수에저장(다른곳에서참조가능하게하기위해서)
            _currentYear = year;
            _currentMonth = month;

            //매개변수로들어온년,월에서총몇일인지확인
            int currMonthMaxDay = DateTime.DaysInMonth(year, month);
            DateTime currDateTime = new DateTime(year, month, 1);

            DayOfWeek currMonthStartDayOfWeek = currDateTime.DayOfWeek;

            // startX is the column of the 1st. It stays 7 if no header Tag equals the weekday.
            int startX = 0;
            // Example: with a Sunday start and a month that begins on a Wednesday, the loop stops
            // at index 3.
            foreach (Label label in _dayOfWeekCells)
            {
                if ((int)label.Tag == (int)currMonthStartDayOfWeek)
                {
                    break;
                }

                startX++;
            }

            //매월에맞게달력의날짜값을설정
            int lastMonthYear = year;
            // January's previous month is December of the year before.
            int lastMonth = month - 1;
            if (lastMonth == 0)
            {
                lastMonth = 12;
                lastMonthYear--;
            }
            int lastMonthMaxDay = DateTime.DaysInMonth(lastMonthYear, lastMonth);

            int day = 0;
            // Leading cells show previous-month days so that the 1st lands in column startX; when
            // the 1st falls in column 0, a whole week of the previous month is shown instead.
            // Example: a previous month of 30 days with startX 3 gives cells 28, 29, 30 and then
            // 1; startX 0 after a 31-day month gives 25 through 31.
            if (startX == 0)
                day = lastMonthMaxDay - 7 + 1;
            else
                day = lastMonthMaxDay - startX + 1;

            // pmTag is -1 for days outside the shown month and 1 inside it, and each Tag is the
            // day times pmTag, so other-month cells carry negative tags. After the current month's
            // last day it flips back to -1, so the remaining cells of the 42 count the next month
            // from 1.
            int pmTag = -1;
            foreach (Label label in _dayCells)
            {
                // Name and colors are cleared on every cell, so a today mark from an earlier month
                // does not carry over.
                label.BorderStyle = BorderStyle.None;
                label.BackColor = Color.Transparent;
                label.Name = "";
                label.Text = day.ToString();
                label.Tag = day * pmTag;
                day++;

                if (pmTag == -1)
                {
                    label.ForeColor = CustomCalendarColor.DisableColor;
                    if (day > lastMonthMaxDay)
                    {
                        day = 1;
                        pmTag = 1;
                    }
                }
                else
                {
                    label.ForeColor = CustomCalendarColor.TextColor;
                    if (day > currMonthMaxDay)
                    {
                        day = 1;
                        pmTag = -1;
                    }

                    //오늘날짜강조
                    if (ShowToday && new DateTime(_currentYear, _currentMonth, int.Parse(label.Text)) == DateTime.Today)
                    {
                        // Only a current-month cell can match. Setting Name to todayNameTag makes
                        // the hover and selection code leave this cell's TodayColor alone.
                        label.BackColor = CustomCalendarColor.TodayColor;
                        label.Name = todayNameTag;
                    }
                }
            }

            //선택되지않았을경우에저장해두었던날짜를다시선택하기
            SeleteDayCell(_seletedDate);
        }
        
        /// <summary>
        /// 입력받은일(day)가지고월,화,수,목,금,토,일월을구분하는역할 
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        private string GetDayOfWeekString(int dayOfWeek)
        {
            string week = "";

            // Values above 6 are brought back by 7, so 7 maps to Sunday and 12 to Friday.
            if (dayOfWeek > 6)
            {
                dayOfWeek -= 6;
                --dayOfWeek;
            }

            DateTimeFormatInfo timeFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            // Names come from the current culture, so the header text follows the thread's
            // culture.
            week = timeFormatInfo.GetShortestDayName((DayOfWeek)dayOfWeek);
            return week;
        }

        #region 달력날짜를설정한다.

        /// <summary>
        /// Cells 0 to 41 fill six rows of seven. Column i % 7 takes that header's X, and every
        /// seventh cell starts a new row one cell height lower; for example, cell 9 sits in row 1,
        /// column 2.
        /// </summary>
        private void InitializeDayCells()
        {
            _dayCells = new CustomCalendarLabel[maxDayCount];
            
            //초기화
            int rowCellPositionY;
            int dayCellX;
            int rowY;
            int dayCellWidth;
            int dayCellHeight;
            
            //X좌표 - 요일 시작위치와 같다. 
            rowCellPositionY = dailyLine.Bounds.Y;
            dayCellX = _dayOfWeekCells[0].Bounds.X;
            // Day rows start 2 px below dailyLine, use the header columns' X and width, and are 2
            // px shorter than a header cell.
            rowY = rowCellPositionY + 2;

            dayCellWidth = _dayOfWeekCells[0].Bounds.Width;
            dayCellHeight = _dayOfWeekCells[0].Bounds.Height - 2;
            
            for (int i = 0; i < _dayCells.Length; i++)
            {
                _dayCells[i] = new CustomCalendarLabel();

                _dayCells[i].BackColor = Color.Transparent;
                _dayCells[i].TextAlign = ContentAlignment.MiddleCenter;
                // The font starts at 9 pt in the headers' family and is refit by AutoLabelFontSize
                // once the bounds are set.
                _dayCells[i].Font = new Font(_dayOfWeekCells[0].Font.FontFamily.Name, 9);
                _dayCells[i].MouseEnter += new EventHandler(CustomCalendarDailyControl_MouseEnter);
                // Focus events share the hover handlers, so keyboard focus shows the same look as
                // the mouse.
                _dayCells[i].GotFocus += new EventHandler(CustomCalendarDailyControl_MouseEnter);
                _dayCells[i].MouseLeave += new EventHandler(CustomCalendarDailyControl_MouseLeave);
                _dayCells[i].LostFocus += new EventHandler(CustomCalendarDailyControl_MouseLeave);
                _dayCells[i].Click += new EventHandler(CustomCalendarDailyControCell_Click);
                _dayCells[i].AutoSize = false;
            
                if (i > 0)
                {
                    if (i >= 7 && i % 7 == 0)
                    {
                        dayCellX = _dayOfWeekCells[0].Bounds.X;
                        rowY += dayCellHeight;
                    }
                    else
                    {
                        dayCellX = _dayOfWeekCells[(i % 7)].Bounds.X;
                    }
                }
            
                _dayCells[i].SetBounds(dayCellX, rowY, dayCellWidth, dayCellHeight);
                _dayCells[i].Font = AutoLabelFontSize(_dayCells[i]); //한달라벨에서편하게하기위해서조절
                // The index text is a placeholder; the constructor's SetStartDayOfWeek call
                // replaces it through SetDayCells.
                _dayCells[i].Text = i.ToString();
            }
        }

        #endregion

        /// <summary>
        /// 달력에서마우스휠을움직였을경우 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomCalendarDailyControl_MouseWheel(object sender, MouseEventArgs e)
        {
            // A wheel turn down (negative Delta) asks for the next month, and any other Delta,
            // zero included, asks for the previous one.
            if (e.Delta < 0)
            {
                if (_rightMoveMonth != null)
                {
                    _rightMoveMonth(this, null);
                }
            }
            else
            {
                if (_leftMoveMonth != null)
                {
                    _leftMoveMonth(this, null);
                }
            }
        }

        /// <summary>
        /// 달력에서날짜를클릭했을경우
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomCalendarDailyControCell_Click(object sender, EventArgs e)
        {
            // A positive tag is a current-month day and raises SelectDayCell; the selection is not
            // stored here, so a subscriber such as SelectedDateCell must do that. A negative tag
            // is a grayed day. Leading days are always at least 22 (a 28-day month less up to a
            // week) and trailing days at most 13, so an absolute value above 15 means the previous
            // month.
            Label label = sender as Label;
            if (label != null)
            {
                int pmTag = (int)label.Tag;
                if (pmTag < 0)
                {
                    pmTag = pmTag * (-1);
                    if (pmTag > 15)
                    {
                        if (_leftMoveMonth != null)
                        {
                            _leftMoveMonth(this, null);
                        }
                    }
                    else
                    {
                        if (_rightMoveMonth != null)
                        {
                            _rightMoveMonth(this, null);
                        }
                    }
                }
                else
                {
                    if (_selectDayCell != null)
                    {
                        _selectDayCell(this, new DateTime(_currentYear, _currentMonth, int.Parse(label.Text)));
                    }
                }
            }
        }

        //선택된날짜표시기능(선택된날짜를저장한다)
        private void SeleteDayCell(DateTime selectedDate)
        {
            // MinValue means nothing is selected and leaves all cells as they are. Otherwise every
            // cell not marked as today loses its background, current-month cells get TextColor
            // back, and the cell matching selectedDate gets SelectedColor; other-month cells keep
            // their gray text.
            if (selectedDate == DateTime.MinValue)
            {
                return;
            }

            DateTime currDateTime;
            foreach (Label label in _dayCells)
            {
                //오늘날짜가아니라면
                if (label.Name != todayNameTag)
                {
                    label.BackColor = Color.Transparent;
                    //이달에속한것이라면
                    if ((int)label.Tag > 0)
                    {
                        label.ForeColor = CustomCalendarColor.TextColor;
                        currDateTime = new DateTime(_currentYear, _currentMonth, int.Parse(label.Text));
                        //선택된날짜라면
                        if (currDateTime == selectedDate)
                        {
                            label.BackColor = CustomCalendarColor.SelectedColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 선택한날짜와화면에표시되는캘린더달력날짜가일치할경우에표시해준다. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="date"></param>
        public void SelectedDateCell(object sender, DateTime date)
        {
            // Its parameters match SelectDayCellEventHandler, so it can be attached to a
            // SelectDayCell event to store and show the clicked date.
            _seletedDate = date;
            SeleteDayCell(_seletedDate);
        }

        /// <summary>
        /// 주단위버튼에서마우스커서가벗어난경우
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomCalendarDailyControl_MouseLeave(object sender, EventArgs e)
        {
            // Undoes the hover look for every cell except today's: other-month days get gray text
            // and the rest get TextColor, and the SelectedColor background returns if this cell is
            // the stored selected date.
            Label label = sender as Label;
            if (label != null && label.Name != todayNameTag)
            {
                label.BackColor = Color.Transparent;
                //이달에속한날짜라면
                if ((int)label.Tag > 0)
                {
                    label.ForeColor = CustomCalendarColor.TextColor;
                }
                else
                {
                    label.ForeColor = CustomCalendarColor.DisableColor;
                }
                
                //선택한날짜를다시표시
                if (_seletedDate != DateTime.MinValue && (int)label.Tag > 0)
                {
                    DateTime currDateTime = new DateTime(_currentYear, _currentMonth, int.Parse(label.Text));
                    if (currDateTime == _seletedDate)
                    {
                        label.BackColor = CustomCalendarColor.SelectedColor;
                    }
                }
            }
        }

        /// <summary>
        /// 주단위버튼에서마우스커서가올라온경우
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomCalendarDailyControl_MouseEnter(object sender, EventArgs e)
        {
            // Hover uses SelectedColor as the background, so a hovered cell looks like the
            // selected one; the today cell is skipped so its TodayColor stays.
            Label label = sender as Label;
            if (label != null && label.Name != todayNameTag)
            {
                label.BackColor = CustomCalendarColor.SelectedColor;

                //이달에속한날짜라면
                if ((int)label.Tag > 0)
                {
                    label.ForeColor = CustomCalendarColor.HighlightColor;
                }
                else
                {
                    label.ForeColor = CustomCalendarColor.DisableColor;
                }
            }
        }
    }

    #endregion
}
