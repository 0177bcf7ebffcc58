/*
 * Draws a month calendar that rebuilds all of its child labels and two pairs of page controls on
 * every size change. One pair holds day grids and the other holds month or year grids, and all are
 * scaled from a 216 by 176 design layout. The header arrows, header label and today label choose
 * the next period for the current CalendarType. They then place the idle page of a pair beside the
 * visible one, and a timer slides both pages into place. A picked day updates Value and is raised
 * again through SelectDayCell, and raw left-button messages become focus and click calls on the
 * child under the pointer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    /// <summary>
    /// 달력 형태의 UserControl
    /// </summary>
    public class CustomCalendarControl : UserControl
    {
        /// <summary>
        /// 일자 선택 이벤트 처리기
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="date">선택된 날짜</param>
        public delegate void SelectDayCellEventHandler(object sender, DateTime date);

        /// <summary>
        /// _calendarControls 의 Control의 수
        /// </summary>
        private const int controlCount = 2;

        /// <summary>
        /// 달력이 움직일때 쓰는 Tick 횟수 
        /// </summary>
        private const int calendarMoveTick = 10;

        /// <summary>
        /// 달력이 움직일떄 쓰는 간격
        /// </summary>
        private const int calendarMoveGap = 20;

        /// <summary>
        /// 달력의 고정 너비 (Original 640 x 480)
        /// </summary>
        private const int originalWidth = 216;

        /// <summary>
        /// 달력의 고정 높이 (Original 640 x 480)
        /// </summary>
        private const int originalHeight = 176;

        /// <summary>
        /// 달력에 변경된 다른 control의 X 위치
        /// </summary>
        private const int originalControlXPosition = 0;

        /// <summary>
        /// 달력에 변경된 다른 control의 Y 위치(Original 640 x 480)
        /// </summary>
        private const int originalControlYPosition = 26;

        /// <summary>
        /// 최소 연도
        /// </summary>
        private const int minYear = 1753;

        /// <summary>
        /// 최대 연도
        /// </summary>
        private const int maxYear = 9998;

        /// <summary>
        /// 현재 폼의 폰트 대비 오늘 라벨의 크기
        /// </summary>
        private const float fontSizeRatio = 1.25f;

        /// <summary>
        /// Standard Windows message ids for left button down, left button up and window close,
        /// matched in WndProc.
        /// </summary>
        private const uint WM_LBUTTONDOWN = 0x201;

        private const uint WM_LBUTTONUP = 0x202;

        private const int WM_CLOSE = 16;

        /// <summary>
        /// 현재 달력의 상태를 저장
        /// </summary>
        private CalendarType _currentCalendarType;

        /// <summary>
        /// 오늘 박스 의 Label 
        /// </summary>
        private CustomCalendarLabel _todayBoxLabel;

        /// <summary>
        /// 오늘 Label
        /// </summary>
        private CustomCalendarLabel _todayLabel;

        /// <summary>
        /// 달력 상단에 달력의 다른 Control의 정보를 전해주는 Label
        /// </summary>
        private CustomCalendarLabel _monthLabel;

        /// <summary>
        /// 달력의 년월 오른쪽을 누르면 나타는 Lable(월 진행, 년 진행, 년 구간 진행)
        /// </summary>
        private CustomCalendarLabel _rightMonthLabel;

        /// <summary>
        /// 달력의 년월 왼쪽을 누르면 나타는 Lable(월 진행, 년 진행, 년 구간 진행)
        /// </summary>
        private CustomCalendarLabel _leftMonthLabel;

        /// <summary>
        /// 기본 컨트롤의 X번쨰
        /// </summary>
        private int _defaultControlXPosition;

        /// <summary>
        /// 달력 컨트롤 기본 Y 위치
        /// </summary>
        private int _defaultControlYPosition;

        /// <summary>
        /// 달력 페이지
        /// </summary>
        private CustomCalendarDailyControl[] _dailyControl;

        /// <summary>
        /// 현재 보여지는 달력 컨트롤의 Index
        /// </summary>
        private int _currDailyControlIndex;

        /// <summary>
        /// 달력 선택 페이지
        /// </summary>
        private CustomCalendarMonthControl[] _monthControl;

        /// <summary>
        /// 현재 보여지는 월 선택 컨트롤의 Index
        /// </summary>
        private int _currMonthControlIndex;

        /// <summary>
        /// 달력에 추가될 컨트롤 목록
        /// </summary>
        private List<Control> _calendarControls = new List<Control>();

        /// <summary>
        /// 달력 이동 타이머
        /// </summary>
        private Timer _calendarMoveTimer = new Timer();

        /// <summary>
        /// 첫 컨트롤이 그려질 때 해당 날짜로 그림
        /// </summary>
        private int _currentYear = DateTime.Today.Year;

        /// <summary>
        /// 첫 컨트롤이 그려질 때 해당 날짜로 그림
        /// </summary>
        private int _currentMonth = DateTime.Today.Month;

        /// <summary>
        /// 달력의 이동 방향
        /// </summary>
        private CalendarMoveDirection _currentMoveDirection;

        /// <summary>
        /// 오늘표시를 할지여부
        /// </summary>
        private bool _showToday = true;

        /// <summary>
        /// 설정된 일자
        /// </summary>
        private DateTime _selectedDate = DateTime.Today;

        /// <summary>
        /// 팝업 형태로 표시되는지 여부
        /// </summary>
        private bool _popupMode;

        private IContainer components;

        /// <summary>
        /// 일자 셀 선택 이벤트
        /// </summary>
        private event SelectDayCellEventHandler _selectDayCell;

        /// <summary>
        /// 일자 셀 선택 이벤트
        /// </summary>
        public event SelectDayCellEventHandler SelectDayCell
        {
            add
            {
                // Handlers are kept on the private event field, which
                // CustomCalendarControl_SelectDayCell raises with this control as sender; the
                // daily pages also subscribe through here, so they hear every selection too.
                _selectDayCell += value;
            }
            remove
            {
                _selectDayCell -= value;
            }
        }

        /// <summary>
        /// 오늘표시 여부
        /// </summary>
        public bool ShowToday
        {
            get
            {
                return _showToday;
            }
            set
            {
                _showToday = value;
                // Applies at once to the today labels and the daily pages; the stored flag is also
                // reused when the pages are rebuilt on resize.
                SetShowToday(_showToday);
            }
        }

        /// <summary>
        /// 설정된 일자
        /// </summary>
        public DateTime Value
        {
            get
            {
                return _selectedDate;
            }
            set
            {
                // Only stores the date and redraws nothing; the next size change reads it to
                // choose the month the rebuilt pages open on.
                _selectedDate = value;
            }
        }

        /// <summary>
        /// These color properties read and write the static CustomCalendarColor, not this instance,
        /// so a change reaches every place those colors are read; labels pick them up on their next
        /// hover change or rebuild.
        /// </summary>
        public Color TextColor
        {
            get
            {
                return CustomCalendarColor.TextColor;
            }
            set
            {
                CustomCalendarColor.TextColor = value;
            }
        }

        public Color HighlightColor
        {
            get
            {
                return CustomCalendarColor.HighlightColor;
            }
            set
            {
                CustomCalendarColor.HighlightColor = value;
            }
        }

        public Color DisableColor
        {
            get
            {
                return CustomCalendarColor.DisableColor;
            }
            set
            {
                CustomCalendarColor.DisableColor = value;
            }
        }

        public Color SelectedColor
        {
            get
            {
                return CustomCalendarColor.SelectedColor;
            }
            set
            {
                CustomCalendarColor.SelectedColor = value;
            }
        }

        public Color TodayColor
        {
            get
            {
                return CustomCalendarColor.TodayColor;
            }
            set
            {
                // The today box copies TodayColor only when it is created, so a new value shows
                // after the next size change rebuilds the labels.
                CustomCalendarColor.TodayColor = value;
            }
        }

        /// <summary>
        /// 팝업 형태로 표시되는지 여부
        /// </summary>
        public bool PopupMode
        {
            get
            {
                return _popupMode;
            }
            set
            {
                // Read by FindMouseEventControl, which in popup mode shifts the pointer's Y down
                // by the caption height before hit-testing children.
                _popupMode = value;
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public CustomCalendarControl()
        {
            //윈도우 컨트롤 정의
            InitializeComponent();

            //Size가 변경 될 때 이벤트 추가
            SizeChanged += new EventHandler(CustomCalendarControl_SizeChanged);

            
        }

        #region 이벤트 메서드 정의

        /// <summary>
        /// Size가 변경 될 때 호출됨
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomCalendarControl_SizeChanged(object sender, EventArgs e)
        {
                // Every size change tears down and rebuilds the whole layout; layout is suspended
                // so the removals and additions are applied together at ResumeLayout.
                SuspendLayout();

                // The old daily pages are unhooked from SelectDayCell first, or the disposed pages
                // would still be called whenever a day is picked; on the first build the array is
                // null and there is nothing to unhook.
                if (_dailyControl != null)
                {
                    for (int i = 0; i < controlCount; i++)
                    {
                        SelectDayCell -= _dailyControl[i].SelectedDateCell;
                    }
                }

                // _calendarControls holds every child added by the last rebuild, so removing and
                // disposing them here leaves no stale labels or pages behind.
                foreach (Control control in _calendarControls)
                {
                    Controls.Remove(control);
                    control.Dispose();
                }

                _calendarControls.Clear();

                //현재 보여지는 달력의 현재 날짜를 선택된 현재 날짜로 세팅
                if (_selectedDate != new DateTime(1, 1, 1))
                {
                    // new DateTime(1, 1, 1) is DateTime.MinValue, so any real selected date makes
                    // the rebuilt pages open on its month instead of the one shown before.
                    _currentYear = _selectedDate.Year;
                    _currentMonth = _selectedDate.Month;
                }

                // Order matters: InitializeControlSetting resets the type to Daily and creates the
                // header label whose font both page pairs are built with; InitializeDailyControl
                // sets the header text, which touches only daily pages while the type is Daily, so
                // it runs before the month pages exist; ResizeCalendar then scales the labels and
                // fits fonts to that text.
                InitializeControlSetting();
                InitializeDailyControl();
                InitializeMonthControl();
                ResizeCalendar();
                // With the type back at Daily this shows both day pages and hides both month
                // pages.
                SetBringFrontControl(_currentCalendarType);
                SetShowToday(_showToday);

                //오늘표시 문자 및 도형과, 네비게이션 컨트롤 세팅

                for (int i = 0; i < controlCount; i++)
                {
                    _dailyControl[i].AddControls();
                    _monthControl[i].AddControls();
                }

                // All children go in at once, in list order: the five labels, then the daily
                // pages, then the month pages; FindMouseEventControl hit-tests in this order.
                Controls.AddRange(_calendarControls.ToArray());
                ResumeLayout(false);
        }

        /// <summary>
        /// 달력 상단 라벨과 오늘 라벨을 생성하고 이벤트를 연결
        /// </summary>
        private void InitializeControlSetting()
        {
            // Each rebuild starts again in the Daily view, whatever view was shown before the
            // resize.
            _currentCalendarType = CalendarType.Daily;

            _todayBoxLabel = new CustomCalendarLabel();
            _todayLabel = new CustomCalendarLabel();
            _monthLabel = new CustomCalendarLabel();
            _rightMonthLabel = new CustomCalendarLabel();
            _leftMonthLabel = new CustomCalendarLabel();

            //오늘 박스
            _todayBoxLabel.BackColor = CustomCalendarColor.TodayColor;
            _todayBoxLabel.BorderStyle = BorderStyle.None;
            _todayBoxLabel.Font = new Font("맑은 고딕", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)129);
            // Positions and sizes here are in the 216 by 176 design space; ResizeCalendar scales
            // them to the real bounds afterwards.
            _todayBoxLabel.Location = new Point(59, 156);
            _todayBoxLabel.Size = new Size(20, 14);
            _todayBoxLabel.TextAlign = ContentAlignment.MiddleCenter;
            // Every label is collected in _calendarControls so the next rebuild can remove and
            // dispose it.
            _calendarControls.Add(_todayBoxLabel);

            //오늘 라벨
            _todayLabel.Font = new Font("맑은 고딕", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)129);
            _todayLabel.Location = new Point(81, 154);
            _todayLabel.Size = new Size(134, 18);
            _todayLabel.TextAlign = ContentAlignment.MiddleLeft;
            _calendarControls.Add(_todayLabel);

            //년월 라벨
            _monthLabel.Font = new Font("맑은 고딕", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)129);
            _monthLabel.Location = new Point(66, 6);
            _monthLabel.Size = new Size(81, 20);
            _monthLabel.TextAlign = ContentAlignment.MiddleCenter;
            _calendarControls.Add(_monthLabel);

            //오른쪽 이동 라벨
            _rightMonthLabel.Font = new Font("맑은 고딕", 7.875f, FontStyle.Bold, GraphicsUnit.Point, (byte)129);
            _rightMonthLabel.Location = new Point(194, 8);
            _rightMonthLabel.Size = new Size(16, 15);
            // The arrows are drawn as text; AutoLabelFontSize later replaces their bold font with
            // a regular one of fitted size.
            _rightMonthLabel.Text = ">";
            _rightMonthLabel.TextAlign = ContentAlignment.MiddleCenter;
            _calendarControls.Add(_rightMonthLabel);

            //왼쪽 이동 라벨
            _leftMonthLabel.Font = new Font("맑은 고딕", 7.875f, FontStyle.Bold, GraphicsUnit.Point, (byte)129);
            _leftMonthLabel.Location = new Point(5, 8);
            _leftMonthLabel.Size = new Size(16, 15);
            _leftMonthLabel.Text = "<";
            _leftMonthLabel.TextAlign = ContentAlignment.MiddleCenter;
            _calendarControls.Add(_leftMonthLabel);

            // Focus events share the hover handlers because FindMouseEventControl raises GotFocus
            // and LostFocus on children to mirror presses, which makes a pressed label highlight.
            _leftMonthLabel.MouseEnter += new EventHandler(Label_MouseEnter);
            _leftMonthLabel.GotFocus += new EventHandler(Label_MouseEnter);
            _rightMonthLabel.MouseEnter += new EventHandler(Label_MouseEnter);
            _rightMonthLabel.GotFocus += new EventHandler(Label_MouseEnter);
            _monthLabel.MouseEnter += new EventHandler(Label_MouseEnter);
            _monthLabel.GotFocus += new EventHandler(Label_MouseEnter);
            _todayLabel.MouseEnter += new EventHandler(Label_MouseEnter);
            _todayLabel.GotFocus += new EventHandler(Label_MouseEnter);

            _leftMonthLabel.MouseLeave += new EventHandler(Label_MouseLeave);
            _leftMonthLabel.LostFocus += new EventHandler(Label_MouseLeave);
            _rightMonthLabel.MouseLeave += new EventHandler(Label_MouseLeave);
            _rightMonthLabel.LostFocus += new EventHandler(Label_MouseLeave);
            _monthLabel.MouseLeave += new EventHandler(Label_MouseLeave);
            _monthLabel.LostFocus += new EventHandler(Label_MouseLeave);
            _todayLabel.MouseLeave += new EventHandler(Label_MouseLeave);
            _todayLabel.LostFocus += new EventHandler(Label_MouseLeave);

            // The today box gets no click handler; only the four text labels react to clicks.
            _leftMonthLabel.Click += new EventHandler(leftMonthLabel_Click);
            _rightMonthLabel.Click += new EventHandler(rightMonthLabel_Click);
            _todayLabel.Click += new EventHandler(todayLabel_Click);
            _monthLabel.Click += new EventHandler(monthLabel_Click);

            // Removing before adding keeps exactly one Tick subscription on the shared timer
            // however many times the layout is rebuilt.
            _calendarMoveTimer.Tick -= new EventHandler(_calendarMoveTimer_Tick);
            _calendarMoveTimer.Tick += new EventHandler(_calendarMoveTimer_Tick);
            // A 10 ms interval; each tick moves the pages by a twentieth of this control's width
            // in MoveCalendarView.
            _calendarMoveTimer.Interval = calendarMoveTick;
        }

        /// <summary>
        /// 현재 크기에 맞게 라벨의 위치와 폰트를 조정
        /// </summary>
        private void ResizeCalendar()
        {
            // Bounds are scaled from their current values, which are the design values set just
            // before, so this runs once per fresh set of labels; fonts are fitted after the bounds
            // because they depend on the new label size.
            _leftMonthLabel.Bounds = GetResizeRectangle(_leftMonthLabel.Bounds);
            _leftMonthLabel.Font = AutoLabelFontSize(_leftMonthLabel);

            _rightMonthLabel.Bounds = GetResizeRectangle(_rightMonthLabel.Bounds);
            _rightMonthLabel.Font = AutoLabelFontSize(_rightMonthLabel);

            _monthLabel.Bounds = GetResizeRectangle(_monthLabel.Bounds);
            _monthLabel.Font = AutoLabelFontSize(_monthLabel);

            // The today box gets only new bounds; its font is left as created.
            _todayBoxLabel.Bounds = GetResizeRectangle(_todayBoxLabel.Bounds);

            _todayLabel.Bounds = GetResizeRectangle(_todayLabel.Bounds);
            _todayLabel.Font = AutoLabelFontSize(_todayLabel);
        }

        /// <summary>
        /// 고정 크기 기준의 영역을 현재 크기에 맞게 변환
        /// </summary>
        /// <param name="originalRect">고정 크기 기준의 영역</param>
        /// <returns>변환된 영역</returns>
        private Rectangle GetResizeRectangle(Rectangle originalRect)
        {
            // Compares this control's current size with the 216 by 176 design size on each axis
            // separately and truncates every result. For a 402 by 352 control the ratios are about
            // 1.861 and 2.0, so the right arrow at (194, 8, 16, 15) becomes (361, 16, 29, 30).
            int width = Bounds.Width;
            int height = Bounds.Height;

            float widthRatio = width / (float)originalWidth;
            float heightRatio = height / (float)originalHeight;

            int x = (int)(originalRect.X * widthRatio);
            int y = (int)(originalRect.Y * heightRatio);
            int w = (int)(originalRect.Width * widthRatio);
            int h = (int)(originalRect.Height * heightRatio);

            return new Rectangle(x, y, w, h);
        }

        /// <summary>
        /// 라벨 크기에 맞는 폰트를 구함
        /// </summary>
        /// <param name="label">대상 라벨</param>
        /// <returns>크기가 조정된 폰트</returns>
        private Font AutoLabelFontSize(Label label)
        {
            Font font = null;
            // Text is measured with the label's current font on a temporary Graphics that is
            // disposed right after; an empty label is measured with a four-letter sample instead.
            Graphics graphics = label.CreateGraphics();
            string text = label.Text;

            if (text.Length <= 0)
            {
                text = "TEST";
            }

            SizeF textSize = graphics.MeasureString(text, label.Font);
            graphics.Dispose();

            float ratio;
            float widthRatio = label.Width / textSize.Width;
            float heightRatio = label.Height / textSize.Height;

            // The smaller ratio is used so the text fits both the width and the height of the
            // label.
            if (widthRatio > heightRatio)
            {
                ratio = heightRatio;
            }
            else
            {
                ratio = widthRatio;
            }

            font = label.Font;

            if (ratio > 0f)
            {
                // The point size is scaled by the ratio and divided by 1.25, leaving room around
                // the text, and the style becomes regular. Example: a 9 pt label 81 wide and 20
                // high whose text measures 60 by 16 gives ratios 1.35 and 1.25, so the new size is
                // 9 × 1.25 / 1.25 = 9 pt.
                font = new Font(font.Name, font.SizeInPoints * ratio / fontSizeRatio, FontStyle.Regular);
            }
            else
            {
                // A zero or negative ratio, as with a label of no width, falls back to a tenth of
                // the current size, again divided by 1.25.
                font = new Font(font.Name, font.SizeInPoints * 0.1f / fontSizeRatio, FontStyle.Regular);
            }

            return font;
        }

        /// <summary>
        /// 달력 타입 시만 보이게
        /// </summary>
        /// <param name="show"> 달력 타입 시만 보여주도록 함</param>
        private void SetShowToday(bool show)
        {
            if (show == true)
            {
                //오늘 이녀석 보이게
                _todayBoxLabel.Show();
                //오늘 라벨 문구 보이게
                _todayLabel.Show();
            }
            else
            {
                _todayBoxLabel.Hide();
                _todayLabel.Hide();
            }//안 보이게

            // Before the first rebuild there are no daily pages, so only the labels are switched.
            if (_dailyControl == null)
            {
                return;
            }

            for (int i = 0; i < controlCount; i++)
            {
                _dailyControl[i].ShowToday = show;
            }

            // If the visible daily page shows the current month, its cells are refilled so the
            // today mark appears or disappears at once.
            if (_dailyControl[_currDailyControlIndex].CurrentYear == DateTime.Now.Year)
            {
                if (_dailyControl[_currDailyControlIndex].CurrentMonth == DateTime.Now.Month)
                {
                    _dailyControl[_currDailyControlIndex].SetDayCells(DateTime.Now.Year, DateTime.Now.Month);
                }
            }
        }

        /// <summary>
        /// 년월 라벨을 눌렀을때 이벤트 처리기
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void monthLabel_Click(object sender, EventArgs e)
        {
            // Steps to the next CalendarType value, Daily to Month to Year to YearPeriod, and
            // stays at YearPeriod once there.
            _currentCalendarType = _currentCalendarType + 1;

            if (_currentCalendarType > CalendarType.YearPeriod)
            {
                _currentCalendarType = CalendarType.YearPeriod;
            }

            SetMonthCellType();
        }

        /// <summary>
        /// 달력의 년월 셀을 눌렀을때 셀의 타입을 결정
        /// </summary>
        private void SetMonthCellType()
        {
            //달력이 이동하다 중간에 셀을 억느 경우 다시될 위치에서 셀을 또눌렀을 경우
            //다시 변경될 위치로 되어 진다.
            SetSelectedMonthCellDate(_currentYear, _currentMonth);
            // The visible month page is snapped back to its rest position, so a click during a
            // slide does not leave it partway across.
            _monthControl[_currMonthControlIndex].SetBounds(_defaultControlXPosition, _defaultControlYPosition,
                                                            _monthControl[_currMonthControlIndex].Width, _monthControl[_currMonthControlIndex].Height);

            SetBringFrontControl(_currentCalendarType);

            if (_currentCalendarType == CalendarType.Daily || _currentCalendarType == CalendarType.Month)
            {
                //do nothing
            }
            else if (_currentCalendarType == CalendarType.Year)
            {
                // Year view starts on a decade: 2024 becomes 2024 - 4 = 2020.
                _currentYear = _currentYear - (_currentYear % calendarMoveTick);
            }
            else if (_currentCalendarType == CalendarType.YearPeriod)
            {
                // Year-period view starts on a century, with 10 × 10 = 100, so 2024 becomes 2000.
                _currentYear = _currentYear - (_currentYear % (calendarMoveTick * calendarMoveTick));
            }

            // This also stores the rounded year and refills the visible page for the new type.
            SetMonthLabelText(_currentCalendarType, _currentYear, _currentMonth);
        }

        /// <summary>
        /// 년월컨트롤의 radio 상태를 파라메터로 들어오는 달로 설정 해주는 함수
        /// </summary>
        /// <param name="year">radio 설정 년도</param>
        /// <param name="month">radio 설정 월</param>
        private void SetSelectedMonthCellDate(int year, int month)
        {
            // Both month pages get the same selection, so whichever one slides in next marks the
            // same month.
            foreach (CustomCalendarMonthControl control in _monthControl)
            {
                control.SelectedYear = year;
                control.SelectedMonth = month;
            }
        }

        /// <summary>
        /// 오늘 라벨을 눌렀을 때 이벤트 처리기
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void todayLabel_Click(object sender, EventArgs e)
        {
            int changeControlIndex;
            UserControl changeControl = null; 
            int tempYear = DateTime.Now.Year;
            int tempMonth = DateTime.Now.Month;
            // needMove stays true unless the visible page already covers today; in that case the
            // current page is only refilled in place.
            bool needMove = true; //필요 여부

            if (_currentCalendarType == CalendarType.Daily)
            {

                if ((_currentYear == DateTime.Now.Year) && (_currentMonth == DateTime.Now.Month))
                    needMove = false;

                // The idle slot of the two-page pair is the other index, with 1 wrapping back to
                // 0.
                changeControlIndex = _currDailyControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                changeControl = _dailyControl[changeControlIndex];

            }
            else
            {
                changeControlIndex = _currMonthControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                changeControl = _monthControl[changeControlIndex];

                if (_currentCalendarType == CalendarType.Month)
                {
                    // Month view shows one year, so it covers today when that year is the current
                    // one.
                    if (_currentYear == DateTime.Now.Year)
                        needMove = false;

                    tempYear = DateTime.Now.Year;
                }
                else if (_currentCalendarType == CalendarType.Year)
                {
                    // Year view shows _currentYear through _currentYear + 9, and no slide is
                    // needed if today's year falls inside that range. The target is today's decade
                    // start, so 2024 gives 2020.
                    if (_currentYear <= DateTime.Now.Year)
                        if (_currentYear + 9 >= DateTime.Now.Year)
                            needMove = false;

                    tempYear = DateTime.Now.Year - (DateTime.Now.Year % calendarMoveTick);
                }
                else if (_currentCalendarType == CalendarType.YearPeriod)
                {
                    // Year-period view covers _currentYear through _currentYear + 99, and the
                    // target is today's century start, so 2024 gives 2000.
                    if (_currentYear <= DateTime.Now.Year)
                        if (_currentYear + 99 >= DateTime.Now.Year)
                            needMove = false;

                    tempYear = DateTime.Now.Year - (DateTime.Now.Year % 100);
                }
            }

            if (needMove)
            {
                // Compares the first day of the shown month with now. A later view slides Right,
                // bringing the new page in from the left; an earlier view slides Left. Example:
                // Year view at 2030 with today in 2024 is later, so the page enters from the left
                // and the header becomes 2020 - 2029.
                DateTime newDate = new DateTime(_currentYear, _currentMonth, 1);
                if (newDate > DateTime.Now)
                {
                    CalendarPlacement(changeControl, CalendarMoveDirection.Right);
                }
                else
                {
                    CalendarPlacement(changeControl, CalendarMoveDirection.Left);
                }

                // The index is switched after the timer starts; Tick runs on the UI thread and
                // cannot fire before this handler returns, so the first tick already treats the
                // new page as current.
                if (_currentCalendarType == CalendarType.Daily)
                {
                    _currDailyControlIndex = changeControlIndex;
                }
                else
                {
                    _currMonthControlIndex = changeControlIndex;
                }

            }
            // Marks today's month in both month pages and refills the now-current page with
            // today's period.
            SetSelectedMonthCellDate(DateTime.Now.Year, DateTime.Now.Month);
            SetMonthLabelText(_currentCalendarType, tempYear, tempMonth);
        }

        /// <summary>
        /// 오른쪽 루프
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void rightMonthLabel_Click(object sender, EventArgs e)
        {
            int tempYear;
            int tempMonth;
            int changeControlIndex;
            UserControl changeControl = null;

            if (_currentCalendarType == CalendarType.Daily)
            {
                // Daily view never advances from year 9998, so the last month reachable with the
                // arrow is January 9998.
                tempYear = _currentYear;

                //최대 연도 일때는 넘어가지 않는다.
                if (tempYear >= maxYear)
                {
                    return;
                }

                // Months roll over after 12, so December 2024 becomes January 2025.
                tempMonth = _currentMonth + 1;

                if (tempMonth == 13)
                {
                    tempMonth = 1;
                    tempYear += 1;
                }

                changeControlIndex = _currDailyControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                changeControl = _dailyControl[changeControlIndex];
            }
            else
            {
                tempYear = _currentYear;
                tempMonth = _currentMonth;

                if (_currentCalendarType == CalendarType.Month)
                {
                    // In the grid views the step is one, ten or a hundred years for Month, Year
                    // and YearPeriod, and a result at or past 9998 cancels the move.
                    tempYear = tempYear + 1;

                    //년월도 최대 범위를 넘어가면 그냥 리턴
                    if (tempYear >= maxYear)
                    {
                        return;
                    }
                }
                else if (_currentCalendarType == CalendarType.Year)
                {
                    tempYear = tempYear + calendarMoveTick;

                    //년월도 최대 범위를 넘어가면 그냥 리턴
                    if (tempYear >= maxYear)
                    {
                        return;
                    }
                }
                else if (_currentCalendarType == CalendarType.YearPeriod)
                {
                    tempYear = tempYear + (calendarMoveTick * calendarMoveTick);

                    //년월도 최대 범위를 넘어가면 그냥 리턴
                    if (tempYear >= maxYear)
                    {
                        return;
                    }
                }

                changeControlIndex = _currMonthControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                changeControl = _monthControl[changeControlIndex];
            }

            // Moving forward parks the new page to the right and slides both pages left.
            CalendarPlacement(changeControl, CalendarMoveDirection.Left);

            // The index must name the incoming page before SetMonthLabelText, which fills the
            // current page; the outgoing page keeps its old content during the slide.
            if (_currentCalendarType == CalendarType.Daily)
            {
                _currDailyControlIndex = changeControlIndex;
            }
            else
            {
                _currMonthControlIndex = changeControlIndex;
            }

            SetMonthLabelText(_currentCalendarType, tempYear, tempMonth);
        }

        /// <summary>
        /// 왼쪽 루프
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void leftMonthLabel_Click(object sender, EventArgs e)
        {
            int tempYear;
            int tempMonth;
            int changeControlIndex;
            UserControl changeControl = null;

            if (_currentCalendarType == CalendarType.Daily)
            {
                // Daily view refuses to go back from any month of 1753, so the earliest reachable
                // month is December 1753, reached from January 1754.
                tempYear = _currentYear;
                
                //최소 연도 일때는 넘어가지 않는다.
                if (tempYear <= minYear)
                {
                    return;
                }

                // Month 0 wraps to December of the previous year.
                tempMonth = _currentMonth - 1;

                if (tempMonth == 0)
                {
                    tempMonth = 12;
                    tempYear = tempYear - 1;
                }

                changeControlIndex = _currDailyControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                changeControl = _dailyControl[changeControlIndex];
                
            }
            else
            {
                tempYear = _currentYear;
                tempMonth = _currentMonth;

                // In the grid views the limit is checked before stepping back, so the new year can
                // fall below 1753, and SetMonthLabelText raises only the first year shown in the
                // header. Example: YearPeriod at 1800 steps to 1700 and the header reads 1753 -
                // 1799.
                if (_currentCalendarType == CalendarType.Month)
                {
                    //년월도 최소 범위를 넘어가면 그냥 리턴
                    if (tempYear <= minYear)
                    {
                        return;
                    }

                    tempYear = tempYear - 1;
                }
                else if (_currentCalendarType == CalendarType.Year)
                {
                    //년월도 최소 범위를 넘어가면 그냥 리턴
                    if (tempYear <= minYear)
                    {
                        return;
                    }

                    tempYear = tempYear - calendarMoveTick;
                }
                else if (_currentCalendarType == CalendarType.YearPeriod)
                {
                    //년월도 최소 범위를 넘어가면 그냥 리턴
                    if (tempYear <= minYear)
                    {
                        return;
                    }

                    tempYear = tempYear - (calendarMoveTick * calendarMoveTick);
                }

                changeControlIndex = _currMonthControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                changeControl = _monthControl[changeControlIndex];
            }

            // Moving back parks the new page to the left and slides both pages right.
            CalendarPlacement(changeControl, CalendarMoveDirection.Right);

            if (_currentCalendarType == CalendarType.Daily)
            {
                _currDailyControlIndex = changeControlIndex;
            }
            else 
            {
                _currMonthControlIndex = changeControlIndex;
            }

            SetMonthLabelText(_currentCalendarType, tempYear, tempMonth);
        }

        /// <summary>
        /// 컨트롤의 위치
        /// </summary>
        /// <param name="changeControl"> 컨트롤을 바꿀 위치</param>
        /// <param name="direction">어떤 방향을 갈것인지 결정하는 이넘</param>
        private void CalendarPlacement(UserControl changeControl, CalendarMoveDirection direction)
        {
            // Left parks the page one page-width right of the rest position and Right parks it one
            // width left; the direction is stored for MoveCalendarView and the timer starts the
            // slide.
            if (direction == CalendarMoveDirection.Left)
            {
                changeControl.SetBounds(_defaultControlXPosition + changeControl.Bounds.Width, _defaultControlYPosition,
                                        changeControl.Bounds.Width, changeControl.Bounds.Height);
            }
            else if (direction == CalendarMoveDirection.Right)
            {
                changeControl.SetBounds(_defaultControlXPosition - changeControl.Bounds.Width, _defaultControlYPosition,
                                        changeControl.Bounds.Width, changeControl.Bounds.Height);

            }

            _currentMoveDirection = direction;

            _calendarMoveTimer.Start();
        }

        /// <summary>
        /// 달력을 움직이는 함수
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void _calendarMoveTimer_Tick(object sender, EventArgs e)
        {
            //달력의 Control을 움직이는 매소드
            MoveCalendarView();
        }

        /// <summary>
        /// Back과 Front를 설정해준다.
        /// </summary>
        /// <param name="ctype">타입에 따른 것을 앞으로 이동시킴</param>
        private void SetBringFrontControl(CalendarType ctype)
        {
            // Only visibility changes here: both day pages show for Daily and both month pages for
            // the three grid views; z-order is not touched.
            foreach (CustomCalendarDailyControl control in _dailyControl)
            {
                if (ctype == CalendarType.Daily)
                {
                    control.Show();
                }
                else
                {
                    control.Hide();
                }
            }

            foreach (CustomCalendarMonthControl control in _monthControl)
            {
                if (ctype == CalendarType.Daily)
                {
                    control.Hide();
                }
                else
                {
                    control.Show();
                }
            }
        }

        /// <summary>
        /// 달력를 이동하는 함수 (Move 메서드 안에서 멈출거 없이 멈추게 해줘야 함)
        /// </summary>
        private void MoveCalendarView() 
        {
            UserControl firstControl = null;
            UserControl secondControl = null;
            int changeControlIndex;

            if (_currentCalendarType == CalendarType.Daily)
            {
                // The current index already names the incoming page, set by the click handlers,
                // and the other slot holds the outgoing page.
                firstControl = _dailyControl[_currDailyControlIndex];
                changeControlIndex = _currDailyControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                secondControl = _dailyControl[changeControlIndex];
            }
            else
            {
                firstControl = _monthControl[_currMonthControlIndex];
                changeControlIndex = _currMonthControlIndex + 1;

                if (changeControlIndex >= controlCount)
                {
                    changeControlIndex = 0;
                }

                secondControl = _monthControl[changeControlIndex];
            }

            int x = firstControl.Bounds.X;

            if (_currentMoveDirection == CalendarMoveDirection.Left)
            {
                // Each tick moves by a twentieth of this control's width, or 20 pixels for a
                // 402-wide control, and is clamped so the incoming page stops exactly at the rest
                // X and the equality test below can end the slide.
                x = x - (Bounds.Width / calendarMoveGap);

                if (x < _defaultControlXPosition)
                {
                    x = _defaultControlXPosition;
                }

                firstControl.SetBounds(x, _defaultControlYPosition, firstControl.Bounds.Width, firstControl.Bounds.Height);
                // The outgoing page stays against the incoming page's left edge, so the two move
                // as one strip.
                secondControl.SetBounds(x - firstControl.Bounds.Width, _defaultControlYPosition,
                                        secondControl.Bounds.Width, secondControl.Bounds.Height);
            }
            else if (_currentMoveDirection == CalendarMoveDirection.Right)
            {
                x = x + (Bounds.Width / calendarMoveGap);

                if (x > _defaultControlXPosition)
                {
                    x = _defaultControlXPosition;
                }

                firstControl.SetBounds(x, _defaultControlYPosition, firstControl.Bounds.Width, firstControl.Bounds.Height);
                // When sliding right, the outgoing page stays against the incoming page's right
                // edge.
                secondControl.SetBounds(x + firstControl.Bounds.Width, _defaultControlYPosition,
                                        secondControl.Bounds.Width, secondControl.Bounds.Height);
            }

            if (firstControl.Bounds.X == _defaultControlXPosition)
            {
                // This is the only place the shown code stops the timer, so the slide ends only
                // once the incoming page is at rest.
                _calendarMoveTimer.Stop();
            }
        }

        /// <summary>
        /// Label에 마우스가 벗어났을때 발생하는 이벤트 처리기
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void Label_MouseLeave(object sender, EventArgs e)
        {
            Label currLabel = (sender as Label);

            if (currLabel != null)
            {
                // Restores the normal text color on leave or lost focus; the enter handler below
                // sets the highlight color. A sender that is not a Label is ignored.
                currLabel.ForeColor = CustomCalendarColor.TextColor;
            }
        }

        /// <summary>
        /// Label에 마우스가 들어왔을때 발생하는 이벤트 처리기
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="e">이벤트 인자</param>
        private void Label_MouseEnter(object sender, EventArgs e)
        {
            Label currLabel = (sender as Label);

            if (currLabel != null)
            {
                currLabel.ForeColor = CustomCalendarColor.HighlightColor;
            }
        }

        /// <summary>
        /// 년월컨트롤을 초기화
        /// </summary>
        private void InitializeMonthControl()
        {
            _monthControl = new CustomCalendarMonthControl[controlCount];

            // The month page rectangle is its design size placed at Y 26 and scaled with the same
            // ratios as the labels.
            Rectangle monthControlRect = GetResizeRectangle(new Rectangle(0, originalControlYPosition, CustomCalendarMonthControl.originalWidth, CustomCalendarMonthControl.originalHeight));

            for (int i = 0; i < controlCount; i++)
            {
                // Both month pages are built alike. A cell pick goes to
                // CustomCalendarControl_SelectCell, and the pages' own move events reuse the arrow
                // handlers, so they keep the same limits and slide.
                _monthControl[i] = new CustomCalendarMonthControl(_monthLabel.Font, minYear, maxYear, monthControlRect);
                _monthControl[i].SelectCellEvent += CustomCalendarControl_SelectCell;
                _monthControl[i].LeftMoveMonth += leftMonthLabel_Click;
                _monthControl[i].RightMoveMonth += rightMonthLabel_Click;
            }

            _calendarControls.AddRange(_monthControl);

            _defaultControlXPosition = 0;
            // The rest position for sliding is X 0 and the scaled Y, which matches the daily pages
            // because both use Y 26 and the same ratio.
            _defaultControlYPosition = _monthControl[0].Bounds.Y;
        }

        /// <summary>
        /// 달력 컨트롤을 초기화
        /// </summary>
        private void InitializeDailyControl()
        {
            _dailyControl = new CustomCalendarDailyControl[controlCount];

            Rectangle dailyControlRect = GetResizeRectangle(new Rectangle(0, originalControlYPosition, CustomCalendarDailyControl.originalWidth, CustomCalendarDailyControl.originalHeight));

            for (int i = 0; i < controlCount; i++)
            {
                // Every daily page opens on the current year and month with the current today flag
                // and selected date.
                _dailyControl[i] = new CustomCalendarDailyControl(_monthLabel.Font, _currentYear, _currentMonth, dailyControlRect);
                _dailyControl[i].LeftMoveMonth += leftMonthLabel_Click;
                _dailyControl[i].RightMoveMonth += rightMonthLabel_Click;
                _dailyControl[i].SelectDayCell += CustomCalendarControl_SelectDayCell;
                _dailyControl[i].ShowToday = _showToday;
                _dailyControl[i].SelectedDate = _selectedDate;
                // Subscribing each page to this control's own SelectDayCell lets a pick on one
                // page reach both pages.
                SelectDayCell += _dailyControl[i].SelectedDateCell;
            }

            _calendarControls.AddRange(_dailyControl);

            _defaultControlXPosition = 0;
            _defaultControlYPosition = _dailyControl[0].Bounds.Y;

            //년월 문자열 설정
            SetMonthLabelText(_currentCalendarType, _currentYear, _currentMonth);
        }

        /// <summary>
        /// 셀을 누르면 날짜를 선택 시키는 이벤트 처리
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="date">선택된 날짜</param>
        private void CustomCalendarControl_SelectDayCell(object sender, DateTime date)
        {
            // The date is stored as Value first and the public event is raised after, so outside
            // handlers and both daily pages receive it.
            _selectedDate = date;

            //외부 폼으로 처리를 넘긴다. 셀을 눌렀다는 것
            if(_selectDayCell !=null )
                _selectDayCell(this, date);
        }

        /// <summary>
        /// 셀을 누르면 달력 타입을 바꾸는 이벤트 처리기 
        /// </summary>
        /// <param name="sender">객체</param>
        /// <param name="ctype">현재 달력 타입</param>
        /// <param name="celltitle">클릭한 셀의 타이틀</param>
        private void CustomCalendarControl_SelectCell(object sender, CalendarType ctype, int celltitle)
        {
            // The clicked page's type is lowered by one step: a pick in Month view opens Daily, in
            // Year view opens Month, and in YearPeriod view opens Year.
            _currentCalendarType = ctype;
            _currentCalendarType = _currentCalendarType - 1;

            if (_currentCalendarType == CalendarType.Daily)
            {
                // In Month view the header text is only the year, written by SetMonthLabelText, so
                // it is parsed back as the year and celltitle is taken as the month; if parsing
                // fails, the handler returns with the lowered type stored and nothing redrawn.
                bool res = int.TryParse(_monthLabel.Text, out _currentYear);
                if (res == false)
                    return;

                _currentMonth = celltitle;
            }
            else
            {
                // In the other views celltitle becomes the year and SetMonthCellType rounds it for
                // the new type, so 2027 picked into Year view shows 2020 - 2029.
                _currentYear = celltitle;
            }

            SetMonthCellType();
        }

        /// <summary>
        /// 년월 문자열을 컨트롤 타입에 따라서 변경해주는 함수
        /// </summary>
        /// <param name="ctype">컨트롤 타입</param>
        /// <param name="year">설정될 연도</param>
        /// <param name="month">설정될 월(Day 타입일경우 사용)</param>
        private void SetMonthLabelText(CalendarType ctype, int year, int month)
        {
            // Navigation commits the shown year and month here, so the fields used by the next
            // arrow or header click match what the header now shows.
            _currentYear = year;
            _currentMonth = month;
            DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
            // new DateTime throws for a month outside 1 to 12, so callers pass a real month even
            // in the grid views, where it is not displayed.
            DateTime date = new DateTime(year, month, 1);

            if (ctype == CalendarType.Daily)
            {
                // Y is the current culture's year-month pattern, and the short date pattern d is
                // used for the today label below.
                _monthLabel.Text = date.ToString("Y", info);
                _dailyControl[_currDailyControlIndex].SetDayCells(year, month);
            }
            else
            {
                // The month page is given the period start, and its cell texts are rebuilt for the
                // type.
                _monthControl[_currMonthControlIndex].StandardNum = year;
                _monthControl[_currMonthControlIndex].SetMontCellText(ctype);

                int temp = year;

                // Only the first year shown in the header is raised to 1753; the end of the range
                // is computed from the unclamped year.
                if (temp < minYear)
                {
                    temp = minYear;
                }

                if (ctype == CalendarType.Month)
                {
                    _monthLabel.Text = temp + "";
                }
                else if (ctype == CalendarType.Year)
                {
                    // The Year header spans ten years, such as 2020 - 2029, and the YearPeriod
                    // header below spans a hundred, such as 2000 - 2099.
                    _monthLabel.Text = temp + " - " + (year + calendarMoveTick - 1);
                }
                else if (ctype == CalendarType.YearPeriod)
                {
                    _monthLabel.Text = temp + " - " + (year + (calendarMoveTick * calendarMoveTick) - 1);
                }
            }

            _todayLabel.Text = DateTime.Now.ToString("d", info);
        }

        #endregion

        #region Override 메서드 정의

        /// <summary>
        /// 가상 로우 레벨 윈도우 시스템 이벤트를 컨트롤 처리 코드에 보냅니다.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Left-button presses on this control's window are passed to the child under the
            // pointer before normal processing, which still runs for every message.
            switch (m.Msg)
            {
                case (int)WM_LBUTTONDOWN:
                    FindMouseEventControl(m.LParam, PenEvent.PenDown);
                    break;
                case (int)WM_LBUTTONUP:
                    FindMouseEventControl(m.LParam, PenEvent.PenUp);
                    break;
                // On close the control disposes itself, and the message still goes on to
                // base.WndProc.
                case WM_CLOSE:
                    Dispose();
                    break;
            }
            base.WndProc(ref m);
        }

        private void FindMouseEventControl(IntPtr lParam, PenEvent penevent)
        {
            // For these mouse messages lParam holds client coordinates, with X in the low word and
            // Y in the high word.
            int x = LOWORD(lParam);
            int y = HIWORD(lParam);

            if (_popupMode == true)
            {
                y += SystemInformation.CaptionHeight;
            }

            Point mousePoint = new Point(x, y);

            // PenEvent.None ends here without raising anything.
            if (penevent == PenEvent.None)
            {
                return;
            }

            MouseButtons mb = MouseButtons.Left;
            int click = 1;
            // The same single left click at the pointer is passed with each invoked event.
            MouseEventArgs e = new MouseEventArgs(mb, click, mousePoint.X, mousePoint.Y, 0);

            // LostFocus is raised on each child visited, which clears a highlight left by an
            // earlier press; the loop stops at the first visible child containing the point, so
            // children after it are skipped.
            foreach (Control control in Controls)
            {
                //Lost Foucs를 먼저 처리해준다 
                InvokeLostFocus(control, e);

                // A press gives the hit child GotFocus, which highlights a label; a release
                // removes the highlight and then raises Click, which runs the label's click
                // handler.
                if (control.Bounds.Contains(mousePoint) && control.Visible == true)
                {
                    if (penevent == PenEvent.PenDown)
                    {
                        InvokeGotFocus(control, e);
                    }
                    else if (penevent == PenEvent.PenUp)
                    {
                        InvokeLostFocus(control, e);
                        InvokeOnClick(control, e);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Return the low-order word from the signed 32-bit value.
        /// </summary>
        private static int LOWORD(System.IntPtr param)
        {
            // On 64-bit the pointer is cut to its low 32 bits first, and the word is cast to short
            // so positions left of or above the client area come out negative. Example: lParam
            // 0x00500020 gives X 32 here and Y 80 in HIWORD, and a low word of 0xFFFF gives -1.
            var value = System.IntPtr.Size == 8 ? (int)(uint)param.ToInt64() : param.ToInt32();
            int returnvalue = (short)(value & UInt16.MaxValue);
            return returnvalue;
        }

        /// <summary>
        /// Return the high-order word from the signed 32-bit value.
        /// </summary>
        private static int HIWORD(System.IntPtr param)
        {
            var value = System.IntPtr.Size == 8 ? (int)(uint)param.ToInt64() : param.ToInt32();
            // Shifts the high word down, masks it and sign-extends it the same way as LOWORD.
            int returnvalue = (short)((int)(value >> 16) & UInt16.MaxValue);
            return returnvalue;
        }

        /// <summary>
        /// 달력안에 사용된 리소스를 해제한다.
        /// </summary>
        /// <param name="disposing">Dispose가 트루일 경우만 Dispose를 호출한다.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose, and base cleanup
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Sets up a white, double-buffered control of 402 by 352. This runs before the constructor
        /// attaches the SizeChanged handler, so setting the initial size does not build the
        /// calendar; the first build waits for a later size change.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomCalendarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Name = "CustomCalendarControl";
            this.Size = new System.Drawing.Size(402, 352);
            this.ResumeLayout(false);
        }
    }
}
