using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    public class CustomRichTextBox : RichTextBox
    {

		#region WndProc
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x101;
		private const int VK_SPACE = 20;
		private const int WM_IME_STARTCOMPOSITION = 0x010D;
		private const int WM_IME_COMPOSITION = 0x010F;
		private const int WM_IME_ENDCOMPOSITION = 0x010E;

		private const int WM_USER = 0x400;
		private const int EM_GETTEXTEX = WM_USER + 94;
		private const int EM_GETTEXTLENGTHEX = WM_USER + 95;
		private const int GT_DEFAULT = 0;
		private const int GTL_CLOSE = 4;
		
		
		private Size _proposedSize;
		private int _lineSpace = 1;
		private bool _isKeyDown;
		private bool _isTablet;
		private bool _isCopyPaste;
		private int _lettersSapce;
		private Padding _margin = Padding.Empty;
		private Font _displayFont;

		#endregion

		#region Properties
		/// <summary>
		/// 동적 구성 줄간격
		/// </summary>
		[Browsable(false)]
		public int LineSpace
		{
			get { return _lineSpace; }
			set { _lineSpace = value; }
		}

		/// <summary>
		/// 동적 구성 자간격
		/// </summary>
		[Browsable(false)]
		public int LettersSpace
		{
			get { return _lettersSapce; }
			set { _lettersSapce = value; }
		}

		/// <summary>
		/// 컨트롤 여백
		/// </summary>
		[Browsable(false)]
		public Padding ControlMargin
		{
			get { return _margin; }
			set { _margin = value; }
		}

		/// <summary>
		/// 실제 설정 폰트(텍스트박스의 특정 공백 값이 폰트보다 큰 이슈 존재. 없앨수 있는 방법이 있는지 찾아보지만 안나옴.생각난게 시스템상에서 폰트의 최대값을 줘가지고 폰트 형태는 변하지 않고 높이 값은 설정한 폰트보다 크게 나오는 것을 방지후 이를 기반으로 셋팅해야 하는데  값이 이상함)
		/// 결국 이전 폰트값에 의존해야 하는 형태로 생각한 세부 폰트내용 때문에 설정된 Font를 설정
		/// </summary>
		[Browsable(false)]
		public Font DisplayFont
		{
			get	{ return _displayFont; }
			set	{ _displayFont = value;	}
		}

		/// <summary>
		/// Control Border
		/// </summary>
		public float BorderWidth;

		[Browsable(false)]
		public float _borderWidth
		{
			get { return BorderWidth; }
			set { BorderWidth = value; }
		}

		/// <summary>
		/// 사이즈 계산용 데이터
		/// </summary>
		[Browsable(false)]
		public Size CalcSize { get; set; }

		/// <summary>
		/// 폰트 고정폭으로 사용시
		/// </summary>
		[Browsable(false)]
		public bool UseFixedTextSpace { get; set; }

		/// <summary>
		/// 스크롤이 생기면 표시 금지.
		/// </summary>
		private bool _isNoScrollInput;

		[Browsable(false)]
		public bool IsNoScrollInput
		{
			get { return _isNoScrollInput; }
			set
			{
				// The value is kept only if LimitTextControl allows the current Multiline mode,
				// and ExceptTextInputAreaLimit always forces it off; set Multiline and
				// LimitTextControl before this property.
				if (this.Multiline)
				{
					if (_limitTextType == LimitTextType.all || _limitTextType == LimitTextType.multiline)
					{
						_isNoScrollInput = value;
					}
				}
				if (!this.Multiline)
				{
					if (_limitTextType == LimitTextType.all || _limitTextType == LimitTextType.inline)
					{
						_isNoScrollInput = value;
					}
				}

				if (ExceptTextInputAreaLimit)
				{
					_isNoScrollInput = false;
				}

				if (_isNoScrollInput && this.Multiline)
				{
					ScrollBars = RichTextBoxScrollBars.None;
				}
				else
				{
					ScrollBars = RichTextBoxScrollBars.Both;
				}

				if (_isNoScrollInput)
				{
					// The overflow check replaces the character count limit, so MaxLength is
					// raised to stop it cutting text first.
					MaxLength = int.MaxValue;
				}
			}
		}

		private LimitMessageBox _limitBox;

		[Browsable(false)]
		public LimitMessageBox LimitMsgBox
		{
			get { return _limitBox; }
			set { _limitBox = value; }
		}

		private LimitMessageBoxType _limitBoxType = LimitMessageBoxType.tabpoint;

		[Browsable(false)]
		public LimitMessageBoxType LimitMsgBoxType
		{
			get { return _limitBoxType; }
			set { _limitBoxType = value; }
		}

		private LimitTextType _limitTextType = LimitTextType.all;

		[Browsable(false)]
		public LimitTextType LimitTextControl
		{
			get { return _limitTextType; }
			set { _limitTextType = value; }
		}

		private string _warnMsg = string.Empty;

		[Browsable(false)]
		public string WarnMsg
		{
			get { return _warnMsg; }
			set { _warnMsg = value; }
		}

		/// <summary>
		/// 보더라인 예외처리
		/// </summary>
		[Browsable(false)]
		public bool ExceptTextInputAreaLimit;

		private WordBreakType _wordBreakType;

		public WordBreakType WordBreakType
		{
			get { return _wordBreakType; }
			set { _wordBreakType = value; }
		}
		
		#endregion

		#region 글자수 / 줄수 제한시 경고 처리
		/// <summary>
		/// 정의할 오버플로우 행동방식/ 현재 글자수 제한 및 줄수제한 시 사용
		/// </summary>
		public enum LimitMessageBox
		{
			none,
			all,
			copy_paste
		}

		public enum LimitMessageBoxType
		{
			normal,
			tabpoint,
		}

		/// <summary>
		/// 정의할 오버플로우 종류 / 글자수 제한 및 줄수제한 용도
		/// </summary>
		public enum LimitTextType
		{
			all,
			multiline,
			inline
		}

		/// <summary>
		/// 경고 창 보여주기용 델리게이트
		/// </summary>
		public delegate void ShowMessageBoxEventHandler(object sender, string msg, LimitMessageBoxType boxType);
		private event ShowMessageBoxEventHandler _showMessageBox;
		public event ShowMessageBoxEventHandler ShowMessageBox
		{
			add { _showMessageBox += value; }
			remove { _showMessageBox -= value; }
		}
		#endregion
		
		#region ㅡㅡ;;
		/// <summary>
		/// 글자의 정보를 가지고 잇는 구조체 형태
		/// </summary>
		private struct CharInfo
		{
			public char Value;
			public float Width;
		}

		/// <summary>
		/// Textline의 정보를 가지고 있는 구조체
		/// </summary>
		private struct TextRowInfo
		{
			public bool LabelSizeOver;
			public float Width;
			public float Height;
			public List<CharInfo> CharInfoList;
		}

		/// <summary>
		/// 글자 정보 변수
		/// </summary>
		private List<CharInfo> _charInfoList = new List<CharInfo>();

		/// <summary>
		/// 라인 정보 변수
		/// </summary>
		private List<TextRowInfo> _textRowList = new List<TextRowInfo>();

		#endregion

		#region Functions

		public void init()
		{
			// _proposedSize is CalcSize less the inherited Margin, not ControlMargin; call this
			// after CalcSize is set and before any text is checked.
			_proposedSize = new Size(CalcSize.Width - (Margin.Left + Margin.Right), CalcSize.Height - (Margin.Top + Margin.Bottom));
		}

		/// <summary>
		/// Keydown이벤트가 protected virtual이라서 override
		/// </summary>
		/// <param name="m"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			// Only the paste shortcuts mark the next overflow as a paste; any other key clears it.
			_isCopyPaste = keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert);
			return base.ProcessCmdKey(ref m, keyData);
		}
		/// <summary>
		/// 기존 온라인 정보이벤트를 처리
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			try
			{
				if (IsNoScrollInput)
				{
					if (m.Msg == WM_KEYDOWN)
					{
						_isKeyDown = true;
					}

					// IME composition without a key press marks tablet or handwriting input; when
					// it overflows, the last character is removed and the caret goes to the end.
					if (!_isKeyDown && m.Msg == WM_IME_COMPOSITION)
					{
						if (CheckOverLine())
						{
							_isTablet = true;
							RemoveOverLineChar();
						}
					}

					if (m.Msg == WM_KEYUP)
					{
						_isKeyDown = false;
					}
				}

				// Any exception from the overflow check or from the base handler is swallowed
				// here, so the message is then dropped with no sign.
				base.WndProc(ref m);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Line처리 확인용
		/// </summary>
		/// <returns></returns>
		private bool CheckOverLine()
		{
			string checkText = GetRichText();
			bool IsOver = false;
			
			using (Graphics g = Graphics.FromHwnd(base.Handle))
			{
				MillimeterGraphics high_g = new MillimeterGraphics(g, .1F, ZoomFactor);

				_textRowList.Clear();
				_charInfoList.Clear();

				//글자 정보 충인후 글자 정보 정렬 해서 저장
				SetCharInfomationForSize(high_g, checkText);
				SetOneLineTextRowList();	

				if (_textRowList.Count > 0)
				{
					if (Multiline)
					{
						if (_maxInputCount == 0) //실제 영역초과시 무조건 1을 반환하고 있으니 미리 방지
						{
							_maxInputCount = 1;
						}

						if (_textRowList.Count > _maxInputCount)
						{
							IsOver = true;
						}
					}
					else
					{
						// Single line: any second row is over the limit, and so is one row wider
						// than the usable width (pixel width to 0.1 mm, less BorderWidth).
						_maxInputCount = 1;
						if (_textRowList.Count > 1)
						{
							IsOver = true;
						}
						else
						{
							if (Unit.Pixel2Decimillimeter(_proposedSize.Width, 1, 0) - BorderWidth < _textRowList[0].Width)	IsOver = true;
						}
					}	
				}
			}

			return IsOver;
		}

		private const int CHAR_LOCALE_KOREAN = 1;
		private const int CHAR_LOCALE_ENGLISH = 2;
		private const int CHAR_LOCALE_NUMBER = 3;
		private const int CHAR_LOCALE_ALLOWEDCHAR = 4;

		/// <summary>
		/// 문자 확인용
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		private int GetCharLocale(char ch)
		{
			string allow_char = "~!@#$%^&*()_+|-=\\{}[]'\";:,.<>/?";

			//한글 처리
			if (((int)ch >= 0xAC00 && (int)ch <= 0xD7A3) || ((int)ch >= 0x3131 && (int)ch <= 0x318E))
			{
				return CHAR_LOCALE_KOREAN;
			}

			//영문 처리
			if (('a' <= ch && ch <= 'z') || ('A' <= ch && ch <= 'Z'))
			{
				return CHAR_LOCALE_ENGLISH;
			}

			// 숫자 처리
			if ('0' <= ch && ch <= '9')
			{
				return CHAR_LOCALE_NUMBER;
			}

			//허용 문자 처리
			if (allow_char.Contains(ch.ToString()))
			{
				return CHAR_LOCALE_ALLOWEDCHAR;
			}

			return 0;
		}

		/// <summary>
		/// ㄴ워드브레이크가 되는놈인지 체크
		/// </summary>
		/// <param name="ch"></param>
		/// <param name="idx"></param>
		/// <param name="charInfoList"></param>
		/// <returns></returns>
		private int CheckWordBreakType(char ch, int idx, ref List<CharInfo> charInfoList, WordBreakType wordBreakType)
		{
			bool IsBreak = false;

			//WordBreak
			if (wordBreakType == WordBreakType.English && GetCharLocale(ch) == 2)
			{
				IsBreak = true;
			}
			else if (wordBreakType == WordBreakType.Korean && GetCharLocale(ch) == 1)
			{
				IsBreak = true;
			}
			// Digits and the allowed symbols can always break at a space, whatever the
			// WordBreakType.
			if (wordBreakType == WordBreakType.All || 
				GetCharLocale(ch) == 3 || //숫자는 무조건 적용
				GetCharLocale(ch) == 4
				)
			{
				IsBreak = true;
			}

			int breakIndex = -1;
			if (IsBreak)
			{
				bool spaceChk = false;
				breakIndex = idx;

				//뒤로 이동하면서 스페이스일대 처리
				for (int i = breakIndex; i > 0; i--)
				{
					// The search goes back from the overflow point to the nearest whitespace and
					// breaks just after it; index 0 is never checked, and with no whitespace it
					// returns -1, which forces a hard break.
					if (Char.IsWhiteSpace(charInfoList[i].Value))
					{
						breakIndex = i + 1;
						spaceChk = true;
						break;
					}
				}

				if (!spaceChk)
				{
					breakIndex = -1;
				}
			}
			else
			{
				return -1;
			}

			//만약 스페이스가 없어도 줄바꿈이 필요한 경우
			if(breakIndex == 0)
			{
				breakIndex = -1;
			}

			return breakIndex;
		}

		/// <summary>
		/// 일자 떨어뜨리기
		/// </summary>
		private void SetOneLineTextRowList()
		{
			// Row height is the font height in pixels rounded up, turned into 0.1 mm at 96 dpi,
			// plus LineSpace.
			float LineWidth = (float)Unit.Pixel2Decimillimeter((float)Math.Round(_displayFont.GetHeight() + 0.5), 1d, 96f) + LineSpace;

			_textRowList.Clear();
			_maxInputCount = 0;

			TextRowInfo TextRow = new TextRowInfo();
			TextRow.CharInfoList = new List<CharInfo>();

			float totalStringWidth = 0;
			float totalRowHeight = 0;
			float limitMaxWidth = Unit.Pixel2Decimillimeter(_proposedSize.Width, 1, 0) - BorderWidth;
			float limitMaxHeight = Unit.Pixel2Decimillimeter(_proposedSize.Height, 1, 0) - BorderWidth;
			
			//slicetype 용 하이브리드 처리용
			float removeCharWidth = 0;
			int charCounter = 0;
			List<CharInfo> breakCharInfoList = new List<CharInfo>();
			int recentValue = -1;

			foreach (CharInfo item in _charInfoList)
			{
				float charWidth = 0;
				bool breakCheck = false;

				//기본 폭 채우기
				charWidth = totalStringWidth + item.Width + LettersSpace;

				//라인분리 기준 도달했을때
				if (item.Value == '\r' || item.Value == '\n' || limitMaxWidth < charWidth)
				{
					#region 하이브리드 처리

					if (_wordBreakType != WordBreakType.None && item.Value != '\r' && item.Value != '\n' && item.Value != ' ')
					{
						int breakIndex = CheckWordBreakType(item.Value, charCounter, ref _charInfoList, _wordBreakType);
						// recentValue stops the same break position from being used twice in a
						// row, so the same word is not carried over again on the next overflow.
						if (breakIndex != -1 && recentValue != breakIndex)
						{
							// removeCount counts the characters from breakIndex up to and
							// including the current one; the current character is not in TextRow
							// yet, so removeCount - 1 entries are taken off the row's tail and
							// carried to the next row.
							int removeCount = charCounter - breakIndex + 1;
							//분리시킬 기준점 리스트에 추가
							breakCharInfoList.AddRange(_charInfoList.GetRange(breakIndex, removeCount - 1));
							//줄제거
							TextRow.CharInfoList.RemoveRange(TextRow.CharInfoList.Count - removeCount + 1, removeCount - 1);

							foreach (CharInfo item3 in breakCharInfoList)
							{
								removeCharWidth += item3.Width + LettersSpace;
							}

							// removeCharWidth is not reset until the carried characters are placed
							// on the new row, so it is added back to totalStringWidth there.
							totalStringWidth -= removeCharWidth;
						}

						if (recentValue != breakIndex)
						{
							recentValue = breakIndex;
						}
					}
					#endregion

					#region Row rect 처리
					// Each character adds LettersSpace after itself, so the last one is taken off
					// to get the row width. Example: widths 30 and 40 with LettersSpace 5 give 80
					// - 5 = 75.
					TextRow.Width = totalStringWidth - LettersSpace;
					TextRow.Height = LineWidth;
					totalRowHeight += TextRow.Height;

					// A row counts as usable only while the total height stays strictly below the
					// limit; the first row that reaches it ends the scan at once, and that row is
					// still added to the list.
					if (limitMaxHeight > totalRowHeight) { _maxInputCount++; }
					else { breakCheck = true; };

					//단일 멀티 여부에 따른 처리 방식...
					if (item.Value == '\r' || item.Value == '\n') //글자가 나왔다는것은.. 줄차감 확인
					{
						TextRow.LabelSizeOver = false;
					}
					else
					{
						TextRow.LabelSizeOver = true;	//전체줄의 최대 텍스트 width사이즈 확인용..그런놈??
					}
					#endregion

					totalStringWidth = 0;
					_textRowList.Add(TextRow);
					//모든 작업 종료후 종료..
					if (breakCheck) { return; } //최대입력 범위 초과시 바로 리턴

					//객체 소멸후 리스트 및 값 초기화
					TextRow = new TextRowInfo();
					TextRow.CharInfoList = new List<CharInfo>();

					//CharInfo 새 라인 추가후 이월된 글자 행에 채우기..
					if (breakCharInfoList.Count > 0)
					{
						TextRow.CharInfoList.AddRange(breakCharInfoList);
						totalStringWidth += removeCharWidth;
						breakCharInfoList.Clear();
						removeCharWidth = 0;
					}
				}

				TextRow.CharInfoList.Add(item);	//모든 글자 리스트에 추가

				// CR and LF have width 0 and add no spacing; they still go into the row so pasted
				// text can be rebuilt with its line breaks.
				if (item.Width != 0) { totalStringWidth += item.Width + LettersSpace; }
				charCounter++;
			}

			TextRow.Height = LineWidth;
			TextRow.Width = totalStringWidth - LettersSpace;

			totalRowHeight += TextRow.Height;
			// The last row is checked against the full box height without taking off BorderWidth,
			// unlike the rows above.
			if (Unit.Pixel2Decimillimeter(_proposedSize.Height, 1, 0) > totalRowHeight)
			{
				_maxInputCount++;
			}

			_textRowList.Add(TextRow);
		}

		/// <summary>
		///  text extent and direction 매서드와 같은 용도로 사용 extent = 범위
		/// </summary>
		/// <param name="g"></param>
		/// <param name="checkText"></param>
		private void SetCharInfomationForSize(MillimeterGraphics g, string checkText)
		{
			//줄간격용 정수처리 폰트 계산
			float fixedFontHeight = (float)Math.Round(_displayFont.GetHeight() + 0.5);
			
			float fixedLineWidth = (float)Unit.Pixel2Decimillimeter(fixedFontHeight, 1, 96); 

			//폰트 크기가 커지면 줄바꿈 기준용 옵션
			float maxFontSize = (_displayFont.Size * 1.1759256f);


			using (StringFormat tempFormat = StringFormat.GenericTypographic)
			{
				float continuWidth = g.MeasureString("A", _displayFont, Int32.MaxValue, tempFormat).Width;

				float whiteWidth = GetWhiteSpaceWidth(g);
				float limitMaxWidth = Unit.Pixel2Decimillimeter(_proposedSize.Width, 1, 0) - BorderWidth;
				float limitMaxHeight = Unit.Pixel2Decimillimeter(_proposedSize.Height, 1, 0) - BorderWidth;
				// Caps how many characters are measured: characters of width "A" per row times
				// rows by font height. Example: 1000 / 25 * (300 / 20) = 600. The height limit is
				// in 0.1 mm but fixedFontHeight is in pixels.
				int totalContinuCount = (int)(limitMaxWidth / continuWidth * (limitMaxHeight / fixedFontHeight));
				
				foreach (char ch in checkText.ToCharArray())
				{
					CharInfo tmpInfo = new CharInfo();
					tmpInfo.Width = 0;

					//라벨의 경우는 폰트에 따라 width를 고정시킴
					if (ch == ' ')
					{
						if (UseFixedTextSpace)
						{
							// With UseFixedTextSpace a space gets the font size times 1.1759256 as
							// its width, whatever the font.
							tmpInfo.Width = maxFontSize;
						}
						else if (GetIsFixedWidthFont(g))
						{
							//공백 폰트의 경우 문자의 폭이 같으면 공백최소 폭의 값을 문자폭으로 처리
							tmpInfo.Width = continuWidth;
						}
						else
						{
							tmpInfo.Width = whiteWidth;
						}
					}
						
					else if (ch != '\r' && ch != '\n')	//글자만 입력 처리
					{
						tmpInfo.Width = g.MeasureString(ch.ToString(), _displayFont, Int32.MaxValue, tempFormat).Width;                        
					}

					tmpInfo.Value = ch;
					_charInfoList.Add(tmpInfo);

					//글자 가져오기 한계치	(글자갯수 기준 ,< 스페이스 같은 문자 카운트 되는 문제 있음 )
					if (totalContinuCount <= _charInfoList.Count)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// 화이트 스페이스 폭 계산
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private float GetWhiteSpaceWidth(MillimeterGraphics g)
		{
			using (StringFormat tempFormat = StringFormat.GenericTypographic)
			{
				// A space measured alone with GenericTypographic trims to nothing, so its width is
				// the difference between "A B" and "AB".
				return g.MeasureString("A B", _displayFont, Int32.MaxValue, tempFormat).Width - g.MeasureString("AB", _displayFont, Int32.MaxValue, tempFormat).Width;
			}
		}

		/// <summary>
		/// 고정폭 폰트의 경우 한글 영문의 폭이 같다
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private bool GetIsFixedWidthFont(MillimeterGraphics g)
		{
			using (StringFormat tempFormat = StringFormat.GenericTypographic)
			{
				float eChar = g.MeasureString("W", _displayFont, Int32.MaxValue, tempFormat).Width;
				float kChar = g.MeasureString("1", _displayFont, Int32.MaxValue, tempFormat).Width;
				if (eChar == kChar)
				  return true;
				else
				  return false;
			}            
		}

		/// <summary>
		/// 사이즈를 넘어가면 제거 처리
		/// </summary>
		private int _maxInputCount = 0;

		/// <summary>
		/// 클립보드에서 여러줄 처리
		/// </summary>
		/// <returns></returns>
		private void RemoveOverLineChar()
		{
			bool boxShow = false;
			if (_isCopyPaste)
			{
				_isCopyPaste = false;

				// After a paste, only the first _maxInputCount rows are put back together into
				// Text; rows past that are dropped.
				StringBuilder sb = new StringBuilder();
				int rCnt = 1;
				foreach (var row in _textRowList)
				{
					if (_maxInputCount >= rCnt)
					{
						foreach (var item in row.CharInfoList)
						{
							sb.Append(item.Value);
						}
					}
					rCnt++;
				}

				// Setting Text fires OnTextChanged again; the check runs once more on the
				// shortened text and should pass.
				Text = sb.ToString();
				SelectionStart = TextLength;
				if (_limitBox == LimitMessageBox.all || _limitBox == LimitMessageBox.copy_paste)
				{
					boxShow = true;
				}
			}
			else
			{
				// With typing, the character before the caret is removed; with the caret at 0 and
				// no tablet input nothing is removed.
				if (!_isTablet && SelectionStart == 0)
				{
					return;
				}

				string findResult = GetRichText();
				int removeLastStringIndex = SelectionStart - 1;
				if (removeLastStringIndex < 0)
				{
					removeLastStringIndex = 0;
				}

				findResult = findResult.Remove(removeLastStringIndex, 1);
				Text = findResult;
				if (_isTablet)
				{
					SelectionStart = TextLength;
				}
				else
				{
					if (removeLastStringIndex > 0)
					{
						SelectionStart = removeLastStringIndex;
					}
				}

				_isTablet = false;
				if (_limitBox == LimitMessageBox.all)
				{
					boxShow = true;
				}
			}
			// The warning is raised only for LimitMessageBox.all, or for copy_paste when input
			// came from a paste.
			if (boxShow && _showMessageBox != null)
			{
				_showMessageBox(this, _warnMsg, _limitBoxType);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (IsNoScrollInput)
			{
				if (CheckOverLine())
				{
					RemoveOverLineChar();
				}
			}
			base.OnTextChanged(e);
		}
		#endregion

		#region GetText

		[StructLayout(LayoutKind.Sequential)]
		private struct GETTEXTEX
		{
			public int cb;
			public int flags;
			public int codepage;
			public IntPtr lpDefaultChar;
			public IntPtr lpUsedDefChar;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct GETTEXTLENGTHEX
		{
			public int flags;
			public int codepage;
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern Int32 SendMessage(IntPtr hWnd, Int32 msg, ref
			GETTEXTEX wParam, StringBuilder lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern Int32 SendMessage(IntPtr hWnd, Int32 msg, ref
			GETTEXTLENGTHEX wParam, Int32 lParam);

		[DllImport("imm32.dll")]
		public static extern System.IntPtr ImmGetContext(System.IntPtr hWnd);

		[DllImport("Imm32.dll")]
		public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);
		[DllImport("Imm32.dll", CharSet = CharSet.Unicode)]
		private static extern Int32 ImmGetCompositionStringW(IntPtr hIMC, int dwIndex, Byte[] lpBuf, Int32 dwBufLen);


		private string GetRichText(bool inclueIME = false)
		{
			string returnValue = string.Empty;
			GETTEXTLENGTHEX gtl;
			gtl.flags = GTL_CLOSE;
			// Code page 1200 asks for UTF-16 text; GTL_CLOSE gives a close length, so 2 is added
			// to leave room for the terminator.
			gtl.codepage = 1200;
			int maxSize = SendMessage(this.Handle, EM_GETTEXTLENGTHEX, ref gtl, 0);

			GETTEXTEX gt;
			gt.cb = maxSize + 2;
			gt.flags = GT_DEFAULT;
			gt.codepage = 1200;
			gt.lpDefaultChar = IntPtr.Zero;
			gt.lpUsedDefChar = IntPtr.Zero;

			StringBuilder imeChk = new StringBuilder(gt.cb);
			SendMessage(this.Handle, EM_GETTEXTEX, ref gt, imeChk);
			
			returnValue = imeChk.ToString();

			if (inclueIME)
			{
				//특수처리 .  이 겟을 이용하면 한글 입력시 지지고 볶고 난리남..
				//내가 원하ㅡㄴ건 하나... 한글이 완성 되면 가져오고 완성되기 전이면 가져오지 않음
				IntPtr imc = ImmGetContext(this.Handle);
				string sCompStr = string.Empty;

				// 0x8 requests the result string of the composition; the context is released only
				// when that string is not empty.
				Int32 iChar = ImmGetCompositionStringW(imc, 0x8, null, 0);
				if (iChar > 0)
				{
					Byte[] b = new Byte[iChar];
					ImmGetCompositionStringW(imc, 0x8, b, iChar);
					sCompStr = Encoding.Unicode.GetString(b);
					ImmReleaseContext(this.Handle, imc);
					returnValue = returnValue + sCompStr;
				}
			}

			return returnValue;
		}
		#endregion
	}
}
