/*
 * Serves as the abstract base for control elements in a form document. It holds their serialized
 * layout, behavior and accessibility properties, draws the design-time selection markers and
 * badges, and keeps the copies of a control in repeated header, footer and background sections in
 * step. It also lays out and draws text. Text drawing is a staged pipeline: SetTextDrawInfo stores
 * the text, font, area and alignment in private fields, and DrawText then measures every
 * character, splits the characters into rows, positions rows and characters, and draws glyphs plus
 * underline and strikeout lines. The Location and Size setters check new values against the
 * enclosing area through CheckParentRectRange in design mode. Tree helpers such as GetSection,
 * GetForm and GetPage climb ParentElement links, and the host Windows control is reached through
 * the enclosing section.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Properties;
using GroupBox = ZalraRia.eForm.Base.Controls.GroupBox;


namespace ZalraRia.eForm.Base.Document
{
	/// <summary>
	/// 컨트롤의 공통 엘리먼트 입니다.
	/// </summary>
	[ElementName("control")]
	public abstract class ControlBase : ViewElementBase, IHasControls, IAccessibleControl
	{
		public ControlBase()
		{
		}

		#region 접근성과 관련 
		/// <summary>
		/// 접근성 순서
		/// </summary>
		private int _accessibleControlOrder;
		/// <summary>
		/// 접근성 순서
		/// </summary>
		[Browsable(true)]
		[AttributeName("accessible-control-order")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Category("접근성")]
		[ReadOnly(true)]
		[DisplayName("접근성 순서")]
		public int AccessibleControlOrder
		{
			get { return this._accessibleControlOrder; }
			set { this._accessibleControlOrder = value; }
		}

		private string _accessibleName = string.Empty;
		[Browsable(true)]
		[AttributeName("accessible-name")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Category("접근성")]
		[DisplayName("접근성 이름")]
		public string AccessibleName
		{
			get { return this._accessibleName; }
			set { this._accessibleName = value; }
		}

		private ControlElementAccessibleObject _accObj;
		[Browsable(false)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// Created on first read and then reused, so every later read returns the same
				// accessible object for this control.
				if (_accObj == null)
				{
					_accObj = new ControlElementAccessibleObject(this);
				}
				return _accObj;
			}
		}

		/// <summary>
		/// 컨트롤의 dataField Value
		/// </summary>
		[Browsable(false)]
		public bool IsSetDataFieldValue { get; set; }


		/// <summary>
		/// Backing flag for IsProtectingUserEntryValue; SetControlValue raises it on each repeated
		/// copy right after pushing a field value into that copy.
		/// </summary>
		private bool _isProtectingUserEntryValue;
		/// <summary>
		/// 사용자 입력 보호 모드
		/// </summary>
		[Browsable(false)]
		[AttributeName("is-protecting-user-entry-value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		public virtual bool IsProtectingUserEntryValue
		{
			get
			{
				return _isProtectingUserEntryValue;
			}
			set
			{
				// Outside design mode the value is stored as given. In design mode it is forced to
				// false while the current document's DocumentState equals the default value of
				// DocumentStateType, and stored as given otherwise.
				if (!IsDesignMode)
				{
					_isProtectingUserEntryValue = value;
				}
				else
				{
					if (DocumentElementBase.GetFormDocument(this, true).DocumentState == default(DocumentStateType))
						_isProtectingUserEntryValue = false;
					else
						_isProtectingUserEntryValue = value;
				}
			}
		}

		/// <summary>
		/// 컨트롤 초기화 오류 유무
		/// </summary>
		private bool _initializationError;

		/// <summary>
		/// 컨트롤 초기화 오류 체크 프로퍼티
		/// </summary>
		[Browsable(false)]
		public bool InitializationError
		{
			get { return _initializationError; }
			set
			{
				_initializationError = value;

				// After the local store, the flag is copied by property name onto the same-Id
				// controls in repeated header, footer or background sections, but only once the
				// host page view reports it is initialized. SetControlPropertyAllRepeateSection
				// receives the bool as the text True or False.
				if (ContainsInRepeatSection() && CheckViewerInitialized())
				{
					SetControlPropertyAllRepeateSection("InitializationError", value.ToString());
				}
			}
		}

		/// <summary>
		/// 동적 속성 값 변경 중인지 체크
		/// </summary>
		private bool _isDynamicChangePropertiesSettingMode;

		[Browsable(false)]
		public bool IsDynamicChangePropertiesSettingMode
		{
			get
			{
				return _isDynamicChangePropertiesSettingMode;
			}
			set
			{
				// Propagated to repeated-section copies under the same conditions and in the same
				// text form as InitializationError.
				_isDynamicChangePropertiesSettingMode = value;

				if (ContainsInRepeatSection() && CheckViewerInitialized())
				{
					SetControlPropertyAllRepeateSection("IsDynamicChangePropertiesSettingMode", value.ToString());
				}
			}
		}

		[Browsable(false)]
		public bool IsControlKeyDown
		{
			get
			{
				// Reads the live keyboard modifier state from Windows Forms rather than anything
				// stored in the element, so the answer reflects the moment of the call; the Shift
				// and Alt properties below work the same way.
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
					return true;
				else
					return false;
			}
		}

		[Browsable(false)]
		public bool IsShiftKeyDown
		{
			get
			{
				if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
					return true;
				else
					return false;
			}
		}

		[Browsable(false)]
		public bool IsAltKeyDown
		{
			get
			{
				if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
					return true;
				else
					return false;
			}
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[Category("Design")]
		[DisplayName("컨트롤 타입")]
		public string ControlTypeName
		{
			get
			{
				// Maps the stored ControlType string to a Korean display label for the property
				// grid. A type not listed here, including an empty ControlType, yields an empty
				// string.
				switch (this._controlType)
				{
					case "InlineLabel"		: return "라벨";
					case "InlineTextEdit"	: return "한 줄 입력 글 상자";
					case "TextContents"		: return "텍스트 컨텐츠";
					case "MultilineTextEdit": return "여러 줄 입력 글 상자";
					case "RectangleShape"	: return "사각형";
					case "LineShape"		: return "선";
					case "ImageBox"			: return "이미지";
					case "Camera"			: return "카메라";
					case "TBarCode"			: return "T바코드";
					case "BarCode"			: return "바코드";
					case "DataMatrix"		: return "DataMatrix";
					case "QrCode"			: return "QrCode";
					case "SignatureInput"	: return "서명 이미지";
					case "DatePicker"		: return "날짜 선택";
					case "DropDownSelect"	: return "드롭 다운 선택";
					case "CheckSelect"		: return "체크 리스트";
					case "RadioSelect"		: return "라디오 리스트";
					case "GroupBox"			: return "그룹 박스";
					case "TableLayout"		: return "테이블";
					case "CheckBox"			: return "체크 박스";
					case "RadioButton"		: return "라디오 버튼";
					case "PopupHelper"		: return "팝업 도움창";
					case "MediaPlayer"		: return "동영상";
					case "ExternalGroup"	: return "외부 사용자 정의 컨트롤";
					case "FingerPrintScaner": return "지문 입력";
					case "IdentityCardCamera": return "신분증카메라";
				}
				return "";
			}
		}

		/// <summary>
		/// Short class name of the control; ControlTypeName maps it to a label, and
		/// SetHideAllControlOnPrintOrSaveImage compares the host's hide list entries against it.
		/// </summary>
		private string _controlType = string.Empty;
		[AttributeName("control-type")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(false)]
		[ReadOnly(true)]
		[Category("Design")]
		[DisplayName("컨트롤 타입")]
		public string ControlType
		{
			get { return this._controlType; }
			set { this._controlType = value; }
		}

		/// <summary>
		/// 컨트롤 아이디
		/// </summary>
		private string _id = string.Empty;
		/// <summary>
		/// Id is the key FindControlById uses when the repeated-section helpers look up this
		/// control's copies in headers, footers, backgrounds and external groups, so the copies
		/// must share it.
		/// </summary>
		[AttributeName("id")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(true)]
		[Category("Design")]
		[DisplayName("이름")]
		[TypeConverter(typeof(ControlIdConverter))]
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _tag = string.Empty;
		[AttributeName("tag")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(true)]
		[Category("Behavior")]
		[DisplayName("태그")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		public string Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>
		/// Default size of 300 by 55 in the same layout units as Location, which the design drawing
		/// converts to pixels with Unit.Decimillimeter2Pixel.
		/// </summary>
		private Size _size = new Size(300, 55);
		[AttributeName("size")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Layout")]
		[DisplayName("크기")]
		public virtual Size Size
		{
			get { return this._size; }
			set 
			{
				// A control placed directly in a table cell always takes the cell's size and the
				// incoming value is discarded; the test compares the parent's runtime type name to
				// Cell.
				if ( ParentElement != null && ParentElement.GetType().Name.Equals("Cell") )
				{
					value = (ParentElement as Controls.TableInnerType.Cell).Size;
				}

				// For a signature input, a size change made outside loading and outside guide-size
				// editing also changes the signature guide by the same delta. Example: growing the
				// control from 300x55 to 320x60 adds 20 to the guide's width and 5 to its height.
				if (!IsLoadingMode && !_isSignatureGuideSizeEditMode && this is SignatureInput)
				{
					if ((_size != value))
					{
						int InflateX = (value.Width - _size.Width);
						int InflateY = (value.Height - _size.Height);
						(this as SignatureInput).SetSignatureSize(value, new Size((this as SignatureInput).SignatureSize.Width + InflateX, (this as SignatureInput).SignatureSize.Height + InflateY));
					}
				}

				//자기 위치가 maigin 영역안에 들어가는경우 에러 표시시 resize 처리
				if (IsDesignMode)
				{
					int inflateX = 0;
					int inflateY = 0;
					// In design mode the requested size is checked against the enclosing area, and
					// on overflow the negative correction from CheckParentRectRange is added so
					// the far edge lands on the boundary. Example: area width 1000, X 800 and a
					// requested width of 300 give inflateX -100 and a stored width of 200.
					if (!(CheckParentRectRange(value, ref inflateX, ref inflateY)))
					{
						this._size.Width = value.Width + inflateX;
						this._size.Height = value.Height + inflateY;
					}
					else
						this._size = value;
				}
				else
				{
					this._size = value;
				}

				// The guide-size flag is one-shot: it suppresses the guide adjustment for the next
				// assignment only and is cleared after every set, whichever branch ran.
				_isSignatureGuideSizeEditMode = false;
			}
		}

		private Point _location = Point.Empty;
		[AttributeName("location")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Layout")]
		[DisplayName("위치")]
		public virtual Point Location
		{
			get { return this._location; }
			set 
			{
				// A control in a table cell is always pinned to (0,0) relative to its cell.
				if ( ParentElement != null && ParentElement.GetType().Name.Equals("Cell") )
				{
					value = new Point(0,0);
				}

				if (!IsLoadingMode && !_isSignatureGuideLocationEditMode && this is SignatureInput)
				{
					// Moving a signature input moves its guide by the same delta; the call
					// receives both the control's corrected position and the shifted guide
					// position.
					if ((_location != value))
					{
						int InflateX = (value.X - _location.X);
						int InflateY = (value.Y - _location.Y);

						int inflateX = 0;
						int inflateY = 0;
						if (!(CheckParentRectRange(value, ref inflateX, ref inflateY)))
						{
							// When the position is clamped, the guide moves by the distance
							// from the old position to the clamped position.
							InflateX = (value.X + inflateX - _location.X);
							InflateY = (value.Y + inflateY - _location.Y);
						}
						(this as SignatureInput).SetSignatureLocation(new Point(value.X + inflateX, value.Y + inflateY), new Point((this as SignatureInput).SignatureLocation.X + InflateX, (this as SignatureInput).SignatureLocation.Y + InflateY));
					}
				}

				//자기 위치가 maigin 영역안에 들어가는경우 에러 표시시 location 처리
				if (IsDesignMode && !(this is TableLayout))
				{
					// Tables are not corrected here. A right or bottom overflow shifts the control
					// back by the overflow, and a negative coordinate is raised by its absolute
					// value. Example: area width 1000, control width 300 and X 900 give inflateX
					// -200 and a stored X of 700; X -50 gives inflateX 50 and X 0.
					int inflateX = 0;
					int inflateY = 0;
					if (!(CheckParentRectRange(value, ref inflateX, ref inflateY)))
					{
						this._location.X = value.X + inflateX;
						this._location.Y = value.Y + inflateY;

						// A control larger than its area can still end at a negative position
						// after the shift, so each coordinate is pinned at zero.
						if (this._location.X < 0)
							this._location.X = 0;
						if (this._location.Y < 0)
							this._location.Y = 0;
					}
					else
						this._location = value;
				}
				else
				{
					this._location = value;
				}

				// Cleared after every set, like the size flag, so guide editing affects only one
				// move.
				_isSignatureGuideLocationEditMode = false;
			}
		}

		private bool _enable = true;
		[AttributeName("enable")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Behavior")]
		[DisplayName("활성화")]
		public virtual bool Enable
		{
			get { return this._enable; }
			set { this._enable = value; }
		}

		private bool _visible = true;
		[AttributeName("visible")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Behavior")]
		[DisplayName("보이기")]
		public bool Visible
		{
			get { return this._visible; }
			set { this._visible = value; }
		}

		/// <summary>
		/// Also forced to true by IsUpdateSkipCase when the host's hide-all list names this control
		/// type.
		/// </summary>
		private bool _hideControlOnPrintOrSaveImage;
		[AttributeName("hide-control-on-print-or-save-image")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Behavior")]
		[DisplayName("인쇄/이미지 저장시 컨트롤 숨김")]
		public bool HideControlOnPrintOrSaveImage
		{
			get { return this._hideControlOnPrintOrSaveImage; }
			set { this._hideControlOnPrintOrSaveImage = value; }
		}

		private bool _valueHideOnEditing;
		[AttributeName("value-hide-on-editing")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Behavior")]
		[DisplayName("작성중 값 숨김")]
		public virtual bool ValueHideOnEditing
		{
			get { return this._valueHideOnEditing; }
			set { this._valueHideOnEditing = value; }
		}

		/// <summary>
		/// Child controls, marked as an iterative element named control;
		/// GetChildControlAtRelativePoint hit-tests these against points in this control's
		/// coordinate space.
		/// </summary>
		private List<ControlBase> _controlList = new List<ControlBase>();
		[IterativeElement(true)]
		[ElementName("control")]
		[Browsable(false)]
		public List<ControlBase> ControlList
		{
			get { return this._controlList; }
			set { this._controlList = value; }
		}

		private ControlSelector _controlSelector = null;
		[Browsable(false)]
		public ControlSelector ControlSelector
		{
			get
			{
				// Created on first use; UpdateDesignView also creates it through the field
				// directly, so both paths end up sharing the one selector.
				if (_controlSelector == null)
				{
					_controlSelector = new ControlSelector(this);
				}
				return this._controlSelector;
			}
		}

		/// <summary>
		/// Only container-like controls get one; UpdateDesignView creates it on demand while the
		/// control is selected.
		/// </summary>
		private RelocateMarker _relocateMarker = null;
		[Browsable(false)]
		public RelocateMarker RelocateMarker
		{
			get { return _relocateMarker; }
			set { _relocateMarker = value; }
		}


		/// <summary>
		/// 절대 위치
		/// </summary>
		[Browsable(false)]
		public Point AbsoluteLocation
		{
			get
			{
				//control 상대위치 
				Point absPoint = GetAbsoluteParentPosition(this, Point.Empty);

				//자기 상대위치
				Point point = this.Location;

				point.Offset(absPoint);
				return point;
			}
		}

		//배치어 트리밍 때문에 임시 변수에 저장
		private List<String> _impactScript = new List<string>();
		/// <summary>
		/// Script entries that DoChangeControlsValueByScript hands to the form; an empty list means
		/// that call does nothing.
		/// </summary>
		[Browsable(false)]
		public List<string> ImpactScript
		{
			get { return _impactScript; }
			set { _impactScript = value; }
		}

		private PageDesign _pageDesign = null;

		/// <summary>
		/// PageDesign 참조 
		/// </summary>
		[Browsable(false)]
		public PageDesign PageDesignRef
		{
			get
			{
				// Cached after the first successful cast; while the host is not a PageDesign the
				// field stays null and the lookup repeats on every read.
				if (_pageDesign == null)
				{
					_pageDesign = GetHostControl() as PageDesign;
				}
				return _pageDesign;
			}
		}
		
		/// <summary>
		/// 고정된 텍스트 공백 사용 유무
		/// </summary>
		private bool _useFixedTextSpace = false;

		/// <summary>
		/// 고정된 텍스트 공백 사용 유무
		/// </summary>
		[AttributeName("use-fixed-text-space")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[Category("Behavior")]
		[DisplayName("고정된 텍스트 공백 사용")]
		public virtual bool UseFixedTextSpace
		{
			// When true, every space is measured as the font size times a fixed factor instead of
			// being measured from the font itself.
			get
			{
				return _useFixedTextSpace;
			}
			set
			{
				_useFixedTextSpace = value;
			}
		}

		protected bool accessibilitySelected = false;
		/// <summary>
		/// 현재 접근성에 선택된 컨트롤 유무
		/// </summary>
		[Browsable(false)]
		public virtual bool AccessibleSelected
		{
			get
			{
				return accessibilitySelected;
			}
			set
			{
				accessibilitySelected = value;

				// Setting true sends a focus event to accessibility clients with this control's
				// position in the page order; this path requires the host to be a page view.
				if (accessibilitySelected)
				{
					(GetHostControl() as PageViewBase).SetAccessibilityNotifyClients(AccessibleEvents.Focus, this.AccessibleOrderInPage);
				}
			}
		}

		protected bool inputSeqSelected = false;
		/// <summary>
		/// 현재 입력 순서가 선택된 컨트롤 유무
		/// </summary>
		[Browsable(false)]
		public bool InputSeqSelected
		{
			get
			{
				return inputSeqSelected;
			}
			set
			{
				inputSeqSelected = value;
			}
		}

		/// <summary>
		/// 현재 컨트롤이 접근성 순서 설정 대상 컨트롤인지 유무
		/// </summary>
		private bool _isAccessibieControlOrderConfig;
		/// <summary>
		/// 현재 컨트롤이 접근성 순서 설정 대상 컨트롤인지 유무
		/// </summary>
		[Browsable(false)]
		public bool IsAccessibieControlOrderConfig
		{
			get { return _isAccessibieControlOrderConfig; }
			set { _isAccessibieControlOrderConfig = value; }
		}

		/// <summary>
		/// 현재 컨트롤이 입력 순서 설정 대상 컨트롤인지 유무
		/// </summary>
		private bool _isInputControlOrderConfig;
		/// <summary>
		/// 현재 컨트롤이 입력 순서 설정 대상 컨트롤인지 유무
		/// </summary>
		[Browsable(false)]
		public bool IsInputControlOrderConfig
		{
			get { return _isInputControlOrderConfig; }
			set { _isInputControlOrderConfig = value; }
		}

		/// <summary>
		/// Page-order index sent with the focus notification when AccessibleSelected becomes true.
		/// </summary>
		[Browsable(false)]
		public int AccessibleOrderInPage { get; set; }

		/// <summary>
		/// 접근성 순서 설정 컨트롤
		/// </summary>
		private ControlOrderMaker _accessibilityOrderMaker;

		/// <summary>
		/// 입력 순서 설정 컨트롤
		/// </summary>
		private ControlOrderMaker _inputOrderMaker;

		/// <summary>
		/// True only for the duration of the form's script mapping call in
		/// DoChangeControlsValueByScript, and false otherwise.
		/// </summary>
		private bool _isScriptFieldMappingValueMode;
		[Browsable(false)]
		public bool IsScriptFieldMappingValueMode
		{
			get { return _isScriptFieldMappingValueMode; }
			set { _isScriptFieldMappingValueMode = value; }
		}

		/// <summary>
		/// 컨트롤 엘리먼트를 초기화합니다.
		/// </summary>
		/// <param name="xmlElement">엘리먼트의 xml 엘리먼트</param>
		public override void InitializeObject(XmlElement xmlElement)
		{
			// At run time a control with a positive accessibility order registers itself in its
			// section's AccessibleControlList under that order. If another control already holds
			// the same order, the first one registered keeps the slot and this one is skipped; an
			// order of 0 or less registers nothing.
			if (!IsDesignMode && AccessibleControlOrder > 0)
			{
				SectionElementBase section = ControlBase.GetSection(this);
				if (section != null)
				{
					if (!section.AccessibleControlList.ContainsKey(AccessibleControlOrder))
					{
						section.AccessibleControlList.Add(AccessibleControlOrder, this);
					}
				}
			}
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			// The base view is drawn first and markers go on top; the accessibility sign needs
			// accessibility on and the input-sequence sign needs it off, so at most one of the two
			// is drawn per pass.
			base.UpdateView(g, bDrawValueOnly);

			PageViewBase pageView = GetHostControl() as PageViewBase;
			if (pageView != null)
			{
				if (accessibilitySelected && pageView.EnableAccessibility)
				{
					DrawAccessibleSelectedSign(g);
				}

				if (inputSeqSelected && !pageView.EnableAccessibility)
				{
					DrawInputSeqSelectedSign(g);
				}
			}
		}

		private InputOrderExpandControl _inputOrderExpandControl = null;
		[Browsable(false)]
		public InputOrderExpandControl InputOrderExpandControl
		{
			get { return _inputOrderExpandControl; }
			set { _inputOrderExpandControl = value; }
		}

		protected virtual void DrawInputSeqSelectedSign(MillimeterGraphics g)
		{
			PageViewBase pageView = GetHostControl() as PageViewBase;
			if (pageView != null)
			{
				// The overlay rectangle is recorded on the host first; the expand control below is
				// shown only when the original page view enables its menu.
				pageView.SetOverDrawingInfo(AbsoluteLocation, Size, OverDrawOption.InputSequence, false);

				if (!pageView.GetOriginalPageView().SetInputOrderExpandMenuVisible)
				{
					return;
				}

				// The expand control is created once, attached to the mirror view when one exists
				// and otherwise to this host; later calls just show the same instance again.
				if (InputOrderExpandControl == null)
				{
					if (pageView != null)
					{
						if (pageView.MirrorPageView != null)
						{
							pageView = pageView.MirrorPageView;
						}
					}
					InputOrderExpandControl = new InputOrderExpandControl(pageView, this);
				}

				InputOrderExpandControl.Show();
			}
		}

		protected virtual void DrawAccessibleSelectedSign(MillimeterGraphics g)
		{
			PageViewBase pageView = GetHostControl() as PageViewBase;
			if (pageView != null)
			{
				// Only records an overlay rectangle on the host; the host is responsible for
				// drawing it.
				pageView.SetOverDrawingInfo(AbsoluteLocation, Size, OverDrawOption.Accessiblity, false);
			}
		}

		/// <summary>
		/// ViewElement가 활성화되면 디자인 뷰 출력을 처리합니다.
		/// </summary>
		/// <param name="g">출력할 그래픽 개체</param>
		public override void UpdateDesignView(MillimeterGraphics g)
		{
			//selection marker draw
			if (_controlSelector == null)
			{
				// The selector works in absolute layout coordinates scaled by the section's zoom
				// rate.
				_controlSelector = new ControlSelector(this);
			}
			this._controlSelector.UpdateDesignView(this.AbsoluteLocation, this.Size, g, GetZoomRate());

			if (ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
			{
				if (this is GroupBox || this is TableLayout || this is CheckSelect || this is RadioSelect || this is ExternalGroup)
				{
					// Container-like controls get a relocation marker placed 4 pixels right of and
					// 8 pixels above the selector's pixel rectangle.
					int relocateX = ControlSelector.PixelRectangle.Location.X + 4;
					int relocateY = ControlSelector.PixelRectangle.Location.Y - 8;

					if (_relocateMarker == null)
					{
						_relocateMarker = new RelocateMarker(this);
					}
					_relocateMarker.UpdateDesignView(g.OriginGraphics, new Point(relocateX, relocateY));
				}
			}

			//dynamic Value draw
			int StuffIconX = 15;
			// When the design page shows dynamic values, each listed control type with a non-empty
			// ChangeControlsValueByCondition gets a 14 by 14 pixel icon at its top-left corner,
			// after its absolute layout position is converted to pixels at the current zoom.
			if (PageDesignRef != null && _pageDesign.IsDynamicValueView())
			{
				if (this is EntryBase && !String.IsNullOrEmpty((this as EntryBase).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}

				if (this is PopupHelper && !String.IsNullOrEmpty((this as PopupHelper).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}

				if (this is SignatureInput && !String.IsNullOrEmpty((this as SignatureInput).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}

				if (this is Camera && !String.IsNullOrEmpty((this as Camera).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}

				if (this is FingerPrintScaner && !String.IsNullOrEmpty((this as FingerPrintScaner).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}

				if (this is IdentityCardCamera && !String.IsNullOrEmpty((this as IdentityCardCamera).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}

				if (this is ExternalGroup && !String.IsNullOrEmpty((this as ExternalGroup).ChangeControlsValueByCondition))
				{
					int AbsoluteLocationX = Unit.Decimillimeter2Pixel(AbsoluteLocation.X, GetZoomRate());
					int AbsoluteLocationY = Unit.Decimillimeter2Pixel(AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_DynamicValue_1413, AbsoluteLocationX, AbsoluteLocationY, 14, 14);
				}
			}
		
			//접근성 순서 설정
			if (IsAccessibieControlOrderConfig)
			{
				// Order makers are created on first need and kept on the control for later passes.
				if (_accessibilityOrderMaker == null)
				{
					_accessibilityOrderMaker = new ControlOrderMaker();
				}

				_accessibilityOrderMaker.UpdateDesignView(g, this);
			}
			
			//입력 순서 설정
			if (IsInputControlOrderConfig)
			{
				// Input order applies only to the listed entry types. For entry, signature and
				// camera controls the last argument passes whether accessibility ordering is being
				// configured at the same time; external groups always pass false.
				if (this is EntryBase)
				{
					if (_inputOrderMaker == null)
					{
						_inputOrderMaker = new ControlOrderMaker();
					}

					if (IsAccessibieControlOrderConfig)
					{
						_inputOrderMaker.UpdateDesignView(g, this as EntryBase, true);
					}
					else
					{
						_inputOrderMaker.UpdateDesignView(g, this as EntryBase, false);
					}
				}
				else if (this is SignatureInput)
				{
					if (_inputOrderMaker == null)
					{
						_inputOrderMaker = new ControlOrderMaker();
					}

					if (IsAccessibieControlOrderConfig)
					{
						_inputOrderMaker.UpdateDesignView(g, this as SignatureInput, true);
					}
					else
					{
						_inputOrderMaker.UpdateDesignView(g, this as SignatureInput, false);
					}
				}
				else if (this is Camera)
				{
					if (_inputOrderMaker == null)
					{
						_inputOrderMaker = new ControlOrderMaker();
					}

					if (IsAccessibieControlOrderConfig)
					{
						_inputOrderMaker.UpdateDesignView(g, this as Camera, true);
					}
					else
					{
						_inputOrderMaker.UpdateDesignView(g, this as Camera, false);
					}
				}
				else if (this is ExternalGroup)
				{
					if (_inputOrderMaker == null)
					{
						_inputOrderMaker = new ControlOrderMaker();
					}

					if (IsAccessibieControlOrderConfig)
					{
						_inputOrderMaker.UpdateDesignView(g, this as ExternalGroup, false);
					}
					else
					{
						_inputOrderMaker.UpdateDesignView(g, this as ExternalGroup, false);
					}
				}
			}

			//system field draw
			if (this is ISystemField)
			{
				if (((ISystemField)this).SystemField != SystemFieldType.None)
				{
					// Badges line up along the top edge from the right: StuffIconX is the distance
					// from the right edge for the next badge and grows by 15 after each one. With
					// system, parameter and data badges present they sit 15, 30 and 45 pixels left
					// of the right edge.
					int absLocX = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.X, GetZoomRate()) + Unit.Decimillimeter2Pixel(Size.Width, GetZoomRate()) - StuffIconX;
					StuffIconX += 15;
					int absLocY = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.Y, GetZoomRate());
					g.OriginGraphics.DrawImage(Resources.f_system_1413, new Point(absLocX, absLocY));
				}
			}

			//parameter field draw
			if (this is IParameterField && 
				!String.IsNullOrEmpty(((IParameterField)this).ParameterField))
			{
				int absLocX = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.X, GetZoomRate()) + Unit.Decimillimeter2Pixel(Size.Width, GetZoomRate()) - StuffIconX;
				StuffIconX += 15;
				int absLocY = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.Y, GetZoomRate());
				g.OriginGraphics.DrawImage(Resources.f_param_1413, new Point(absLocX, absLocY));
			}

			//transform field draw
			if (this is ITransformField && 
				!String.IsNullOrEmpty(((ITransformField)this).TransformField))
			{
				int absLocX = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.X, GetZoomRate()) + Unit.Decimillimeter2Pixel(Size.Width, GetZoomRate()) - StuffIconX;
				StuffIconX += 15;
				int absLocY = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.Y, GetZoomRate());
				g.OriginGraphics.DrawImage(Resources.f_function_1413, new Point(absLocX, absLocY));
			}

			//data field draw
			if (this is IDataField && 
				!String.IsNullOrEmpty(((IDataField)this).DataField))
			{
				int absLocX = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.X, GetZoomRate()) + Unit.Decimillimeter2Pixel(Size.Width, GetZoomRate()) - StuffIconX;
				StuffIconX += 15;
				int absLocY = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.Y, GetZoomRate());
				g.OriginGraphics.DrawImage(Resources.f_data_1413, new Point(absLocX, absLocY));
			}

			// The script badge is the last one in the row; the base design view is drawn after all
			// badges.
			if (this is IScriptField &&
				!String.IsNullOrEmpty(((IScriptField)this).ScriptField))
			{
				int absLocX = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.X, GetZoomRate()) + Unit.Decimillimeter2Pixel(Size.Width, GetZoomRate()) - StuffIconX;
				StuffIconX += 15;
				int absLocY = Unit.Decimillimeter2Pixel(this.AbsoluteLocation.Y, GetZoomRate());
				g.OriginGraphics.DrawImage(Resources.f_script_1413, new Point(absLocX, absLocY));
			}

			//기본 control draw
			base.UpdateDesignView(g);
		}

		/// <summary>
		/// Set before assigning Location to a signature input when the guide must not follow; the
		/// Location setter clears it.
		/// </summary>
		private bool _isSignatureGuideLocationEditMode = false;
		[Browsable(false)]
		public bool IsSignatureGuideLocationEditMode
		{
			get { return _isSignatureGuideLocationEditMode; }
			set { _isSignatureGuideLocationEditMode = value; }
		}

		private bool _isSignatureGuideSizeEditMode = false;
		[Browsable(false)]
		public bool IsSignatureGuideSizeEditMode
		{
			get { return _isSignatureGuideSizeEditMode; }
			set { _isSignatureGuideSizeEditMode = value; }
		}

		/// <summary>
		/// 음성 합성용 메시지 가져오기
		/// </summary>
		/// <returns></returns>
		public virtual string GetAccessibleVoiceMessage()
		{
			// Voice message defaults to the accessible name; subclasses can override to say more.
			return this.AccessibleName;
		}

		private void DisposeControl(Control.ControlCollection controls, string name)
		{
			// Iterates over an ArrayList snapshot because disposing a child removes it from the
			// live collection during the loop. Matching is on the exact runtime type name, so
			// subclasses with other names are not touched.
			foreach (Control childControl in new System.Collections.ArrayList(controls))
			{
				if (childControl.GetType().Name.Equals(name))
				{
					childControl.Dispose();
				}
			}
		}

		public void PageViewControlDisposeInvoke(string name = null)
		{
			Control control = GetHostControl();
			PageViewBase pageView = control as PageViewBase;

			// Removes children with the given type name from the mirror view, the original view
			// and the host itself; a null name or a host that is not a page view does nothing.
			if (pageView != null && name != null)
			{
				if (pageView.MirrorPageView != null)
				{
					DisposeControl(pageView.MirrorPageView.Controls, name);
				}
				if (pageView.OriginalView != null)
				{
					DisposeControl(pageView.OriginalView.Controls, name);
				}

				DisposeControl(control.Controls, name);
			}
		}

		public void RemovePageViewControl(Control ctl)
		{
			PageViewBase pageView = GetHostControl() as PageViewBase;

			if (pageView != null)
			{
				// The control is removed from the mirror view when one exists and otherwise from
				// the original view, and then also from the host view.
				if (pageView.MirrorPageView == null)
				{
					if (pageView.OriginalView != null)
					{
						pageView.OriginalView.Controls.Remove(ctl);
					}
				}
				else
				{
					pageView.MirrorPageView.Controls.Remove(ctl);
				}
			}

			if (pageView != null)
				pageView.Controls.Remove(ctl);
		}

		//페이지뷰의 자식으로 관리되는 Control에 대한 해제
		public bool RemovePageViewChildControl(Control ctl)
		{
			// Returns true only when the host is a page view; the host, when present, is
			// invalidated whatever branch ran.
			bool bResult = false;

			if (ctl == null)
			{
				return bResult;
			}

			Control HostControl = GetHostControl();

			PageViewBase pageView = HostControl as PageViewBase;
			if (pageView != null)
			{
				if (pageView.MirrorPageView == null)
				{
					// No mirror but an original view: close ctl's context menu, remove ctl and
					// every signature navigator from the original view, then remove every host
					// child except input-order expand controls.
					if (pageView.OriginalView != null)
					{
						if (ctl.ContextMenuStrip != null)
							ctl.ContextMenuStrip.Close();

						pageView.OriginalView.Controls.Remove(ctl);
						foreach (Control child in new System.Collections.ArrayList(pageView.OriginalView.Controls))
						{
							if (child is SignatureNavigatorControl)
							{
								pageView.OriginalView.Controls.Remove(child);
							}
						}

						foreach (Control child in new System.Collections.ArrayList(HostControl.Controls))
						{
							if (!(child is InputOrderExpandControl))
								HostControl.Controls.Remove(child);
						}

						pageView.OriginalView.Invalidate(true);
					}
					else
					{
						if (ctl.ContextMenuStrip != null)
							ctl.ContextMenuStrip.Close();

						// No mirror and no original view: every host child except input-order
						// expand controls is removed; for text edits SetFocusBreak is raised
						// around each removal and lowered after it.
						foreach (Control child in new System.Collections.ArrayList(HostControl.Controls))
						{
							if (!(child is InputOrderExpandControl))
							{
								if (this is TextEditBase)
								{
									(this as TextEditBase).SetFocusBreak(true);
									HostControl.Controls.Remove(child);
									(this as TextEditBase).SetFocusBreak(false);
								}
								else
									HostControl.Controls.Remove(child);
							}
						}
					}
				}
				else
				{
					// With a mirror view: ctl is removed from both the mirror and the host, then
					// signature navigators are removed from the host.
					if (ctl.ContextMenuStrip != null)
						ctl.ContextMenuStrip.Close();

					pageView.MirrorPageView.Controls.Remove(ctl);
					//old PageView
					HostControl.Controls.Remove(ctl);
					foreach (Control child in new System.Collections.ArrayList(HostControl.Controls))
					{
						if (child is SignatureNavigatorControl)
						{
							HostControl.Controls.Remove(child);
						}
					}

					pageView.MirrorPageView.Invalidate(true);
				}

				bResult = true;
			}

			if (HostControl != null)
				HostControl.Invalidate();
			return bResult;
		}

		//DesignModel/ViewModel에서 범위내 비활성 활성 여부 판단
		public bool CheckForParentEnable()
		{
			// Returns true when this control or any ancestor reached by the walk is disabled. The
			// walk climbs through ControlBase parents, jumps from a table cell to the element two
			// levels above the cell, and stops at the first parent that is neither.
			bool altEnable = false;

			ControlBase scanBase = this;

			while (scanBase != null)
			{
				if (!scanBase.Enable)
				{
					altEnable = true;
					break;
				}
				else
				{
					if (scanBase.ParentElement is ControlBase)
					{
						scanBase = scanBase.ParentElement as ControlBase;
						continue;
					}
					else if (scanBase.ParentElement is Controls.TableInnerType.Cell)
					{
						scanBase = (scanBase.ParentElement as Controls.TableInnerType.Cell).ParentElement.ParentElement as ControlBase;
						continue;
					}
				}
				break;
			}
			return altEnable;
		}

		//Control visibility가 부모 visible이 모두 true여야 출력된다.
		public bool CheckForParentVisible()
		{
			// Returns true when this control or any ancestor is hidden, using the same walk as
			// CheckForParentEnable, including the jump over a table cell.
			bool bInvisible = false;

			ControlBase scanBase = this;

			while (scanBase != null)
			{
				if (!scanBase.Visible)
				{
					bInvisible = true;
					break;
				}
				else
				{
					if (scanBase.ParentElement is ControlBase)
					{
						scanBase = scanBase.ParentElement as ControlBase;
						continue;
					}
					else if (scanBase.ParentElement is Controls.TableInnerType.Cell)
					{
						scanBase = (scanBase.ParentElement as Controls.TableInnerType.Cell).ParentElement.ParentElement as ControlBase;
						continue;
					}
				}
				break;
			}
			return bInvisible;
		}

		//ReadOnly 프로퍼티를 내부 코드에서 런타임에 변경해주기 위한 메서드
		public void SetReadOnlyProperty(string strPropertyName, bool bIsReadOnly)
		{
			// Changes at run time the ReadOnly state that the property grid sees, by reflection on
			// the descriptor's attributes. Descriptors are looked up by type, not by this
			// instance, and a name that matches no property does nothing.
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(GetType())[strPropertyName];

			if (descriptor != null)
			{
				ReadOnlyAttribute attribute = (ReadOnlyAttribute)descriptor.Attributes[typeof(ReadOnlyAttribute)];
				// A property without a ReadOnlyAttribute of its own reports the shared default,
				// which every such property reads: it gets an attribute of its own instead.
				if (ReferenceEquals(attribute, ReadOnlyAttribute.Default))
				{
					// MemberDescriptor keeps its attributes in a non-public AttributeArray
					// property; a new ReadOnlyAttribute is appended there so this descriptor gets
					// an instance of its own.
					PropertyInfo arrayProp = typeof(MemberDescriptor).GetProperty("AttributeArray", BindingFlags.NonPublic | BindingFlags.Instance);
					List<Attribute> list = new List<Attribute>((Attribute[])arrayProp.GetValue(descriptor, null));
					list.Add(new ReadOnlyAttribute(bIsReadOnly));
					arrayProp.SetValue(descriptor, list.ToArray(), null);
					return;
				}
				// Otherwise the existing attribute's private isReadOnly field is overwritten in
				// place; if the field is not found, nothing changes.
				FieldInfo fieldinfo = attribute.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
				if (fieldinfo == null)
					return;

				fieldinfo.SetValue(attribute, bIsReadOnly);
			}
		}
		#endregion

		#region generator methods
		public static ControlBase CreateControl(string controlType)
		{
			// Resolves the class by full name in this assembly's Controls namespace and runs its
			// parameterless constructor. An unknown name makes GetType return null, which
			// CreateInstance rejects with an exception; a type that is not a ControlBase gives
			// null.
			return Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(string.Format("ZalraRia.eForm.Base.Controls.{0}", controlType))) as ControlBase;
		}
		#endregion

		#region EventMethod
		//마우스 이벤트 캡처 후 이벤트 핸들러 전달
		internal void InvokeOnMouseMove(MouseEventArgs e) { OnMouseMove(e); }
		/// <summary>
		/// Forward internal callers to the protected virtual handlers, whose base bodies do nothing
		/// until a subclass overrides them.
		/// </summary>
		internal void InvokeOnMouseClick(MouseEventArgs e) { OnMouseClick(e); }
		internal void InvokeOnMouseDoubleClick(MouseEventArgs e) { OnMouseDoubleClick(e); }
		internal void InvokeOnMouseUp(MouseEventArgs e) { OnMouseUp(e); }
		internal void InvokeOnMouseDown(MouseEventArgs e) { OnMouseDown(e); }
		internal void CallOnSelectedModeChanged(ControlSeletedMode selectedMode) { OnSelectedModeChanged(selectedMode); }

		protected bool CheckViewerInitialized()
		{
			// False when the control is detached, has no host or has a host that is not a page
			// view; otherwise the page view's IsInitializePageView flag.
			if (ParentElement == null) 
				return false;

			Control parentControl = GetHostControl();
			if (parentControl != null)
			{
				PageViewBase pageView = parentControl as PageViewBase;
				if (pageView == null)
					return false;

				return pageView.IsInitializePageView;
			}
			return false;
		}

		protected bool IsUpdateSkipCase(MillimeterGraphics g)
		{
			bool CaseOfExcludeBackgroundColor = false;
			// Returns true when the control should not be drawn: it is marked hidden, or its type
			// is on the host's hide-all list, and the target graphics reports more than 200 DPI
			// horizontally or the document excludes background color.
			FormDocument formDocument = GetFormDocument(this, true);
			if (formDocument != null)
			{
				CaseOfExcludeBackgroundColor = formDocument.CaseOfExcludeBackgroundColor;
			}

			if (SetHideAllControlOnPrintOrSaveImage() && (g.OriginGraphics.DpiX > 200f || CaseOfExcludeBackgroundColor))
			{
				// A listed type also sets HideControlOnPrintOrSaveImage to true on the control
				// itself, and nothing here sets it back.
				HideControlOnPrintOrSaveImage = true;
			}

			if (HideControlOnPrintOrSaveImage && (g.OriginGraphics.DpiX > 200f || CaseOfExcludeBackgroundColor))
			{
				return true;
			}

			return false;
		}

		private bool SetHideAllControlOnPrintOrSaveImage()
		{
			bool result = false;

			Control control = GetHostControl();
			if (control != null)
			{
				PageViewBase pageViewBase = control as PageViewBase;
				if (pageViewBase != null)
				{
					// The host's list is pipe-separated; spaces are removed from each entry before
					// an exact, case-sensitive match against ControlType. Example: InlineLabel |
					// ImageBox matches both of those types, and an empty list matches nothing.
					if (pageViewBase.HideAllControlOnPrintOrSaveImage != String.Empty)
					{
						foreach (String str in pageViewBase.HideAllControlOnPrintOrSaveImage.Split('|'))
						{
							string str2 = str.Replace(" ", "");
							if (_controlType == str2)
							{
								result = true;
								break;
							}
						}
					}
				}
			}

			return result;
		}
		/// <summary>
		/// 마우스 클릭 이벤트 처리용 가상 메서드
		/// </summary>
		/// <param name="e">마우스 클릭 정보</param>
		protected virtual void OnMouseClick(MouseEventArgs e) { }

		/// <summary>
		/// 마우스 더블 클릭 이벤트 처리용 가상 메서드
		/// </summary>
		/// <param name="e">마우스 더블 클릭 정보</param>
		protected virtual void OnMouseDoubleClick(MouseEventArgs e) { }

		/// <summary>
		/// ControlSeletedMode 변경 이벤트 처리용 가상 메서드
		/// </summary>
		/// <param name="selectedMode">변경된 ControlSeletedMode</param>
		protected virtual void OnSelectedModeChanged(ControlSeletedMode selectedMode) { }

		/// <summary>
		/// 마우스 이동 이벤트 처리용 가상 메서드
		/// </summary>
		/// <param name="e">이동된 마우스 정보</param>
		protected virtual void OnMouseMove(MouseEventArgs e) { }

		/// <summary>
		/// 마우스 버튼 Up 이벤트 처리용 가상 메서드
		/// </summary>
		/// <param name="e">Up 마우스 정보</param>
		protected virtual void OnMouseUp(MouseEventArgs e) { }

		/// <summary>
		/// 마우스 버튼 Dwon 이벤트 처리용 가상 메서드
		/// </summary>
		/// <param name="e">Down 마우스 정보</param>
		protected virtual void OnMouseDown(MouseEventArgs e) { }
		#endregion

		#region methods
		protected ControlBase GetChildControlAtRelativePoint(Point mousePt)
		{
			//child의 relpoint 우선검색
			ControlBase findControlBase = null;

			// Every child is tested and the last hit is kept, so where hit areas overlap the child
			// later in ControlList wins; the point must be in this control's coordinate space,
			// like the children's Location.
			foreach (ControlBase childControl in this.ControlList)
			{
				if (childControl.RelativePointInThis(mousePt))
				{
					findControlBase = childControl;
				}
			}
			return findControlBase;
		}

		/// <summary>
		/// The default reports the key as not consumed; subclasses override it to handle command
		/// keys.
		/// </summary>
		internal virtual void OnProcessCmdKey(Message msg, Keys keyData, out bool cmdKeyEventUse) { cmdKeyEventUse = false; }

		//절대 포인트로 체크
		public virtual bool AbsPointInThis(Point pt)
		{
			Rectangle rect = new Rectangle(this.AbsoluteLocation, this.Size);
			rect.Location.Offset(-3, -3);
			// Inflate(6, 6) moves each edge outward by 6, so the hit area is 12 wider and 12
			// taller than the control.
			rect.Inflate(6, 6);
			return rect.Contains(pt);
		}

		//자기 상대 포인트를 체크
		public virtual bool RelativePointInThis(Point pt)
		{
			Rectangle rect = new Rectangle(this.Location, this.Size);
			rect.Location.Offset(-5, -5);
			// Inflate(10, 10) moves each edge outward by 10, giving a hit area 20 wider and 20
			// taller than the control.
			rect.Inflate(10, 10);
			return rect.Contains(pt);
		}

		public static Point GetAbsoluteSectionPosition(ControlBase currentElement)
		{
			// Returns only the section's origin within the form, not the locations of this control
			// or its parents: it climbs through parent controls, skips a table by going from the
			// cell three levels up, and maps the section to a margin-based origin.
			if (currentElement == null) return Point.Empty;
			
			//table 위에 존재하는 경우(table을 무시)
			if (currentElement.ParentElement is Controls.TableInnerType.Cell)
			{
				return GetAbsoluteSectionPosition(currentElement.ParentElement.ParentElement.ParentElement as ControlBase);
			}
			else if (currentElement.ParentElement is SectionElementBase)
			{
				FormElement formElement = GetForm(currentElement.ParentElement);

				Point offsetPosition = Point.Empty;
				if (currentElement.ParentElement is Header)
				{
					offsetPosition = new Point(formElement.Margin.Left, formElement.Margin.Top);
				}
				if (currentElement.ParentElement is Page)
				{
					if (((Page)currentElement.ParentElement).UseHeader)
					{
						// With a header in use, page content starts below it. Example: margins of
						// 200 left and 300 top with a header height of 500 give (200,800).
						offsetPosition = new Point(formElement.Margin.Left, formElement.Margin.Top + formElement.Header.Height);
					}
					else
					{
						offsetPosition = new Point(formElement.Margin.Left, formElement.Margin.Top);
					}					
				}
				else if (currentElement.ParentElement is Footer)
				{
					Footer footer = currentElement.ParentElement as Footer;
					// The footer is anchored to the bottom. Example: form height 29700, footer
					// height 1000 and bottom margin 200 give a Y of 28500.
					offsetPosition = new Point(formElement.Margin.Left, formElement.Size.Height - (footer.Height + formElement.Margin.Bottom));
				}
				else if (currentElement.ParentElement is Background)
				{
					offsetPosition = new Point(formElement.Margin.Left, formElement.Margin.Top);
				}

				return offsetPosition;
			}
			else
			{
				return GetAbsoluteSectionPosition(currentElement.ParentElement as ControlBase);
			}
		}

		public static Point GetAbsoluteParentPosition(ControlBase currentElement, Point offsetPosition)
		{
			// Accumulates ancestor locations in offsetPosition while walking up. At a section it
			// adds the section's origin; at a table cell it stops and lets the cell finish the
			// calculation.
			if (currentElement == null) return offsetPosition;

			//table 일 경우는 cell의 위치를 반환하도록한다.
			//CELL은 종속 오프셋 control.location의 관계가 상위 control에 의존한다. 때문에 cell에 offset을 내려줘 설정된다. 
			//Header/Footer아래 존재하는 cell의 상대적인 Abs 로케이션
			if (currentElement.ParentElement is Controls.TableInnerType.Cell)
			{
				Controls.TableInnerType.Cell findCell = currentElement.ParentElement as Controls.TableInnerType.Cell;
				// The cell derives its absolute location from this offset, so the offset is stored
				// on the cell before AbsoluteLocation is read.
				findCell.OffsetPosition = offsetPosition;
				return findCell.AbsoluteLocation;
			}
			else if (currentElement.ParentElement is SectionElementBase)
			{
				FormElement formElement = GetForm(currentElement.ParentElement);//fixed to dynamic
				Point retPoint = Point.Empty;

				//Header일 경우 ( 해더의 절대 위치를 구한다 )
				if (currentElement.ParentElement is Header)
				{
					retPoint = new Point(formElement.Margin.Left, formElement.Margin.Top);
				}
				//Page인 경우
				if (currentElement.ParentElement is Page)
				{
					if (((Page)currentElement.ParentElement).UseHeader)
					{
						retPoint = new Point(formElement.Margin.Left, formElement.Margin.Top + formElement.Header.Height);
					}
					else
					{
						retPoint = new Point(formElement.Margin.Left, formElement.Margin.Top);	
					}					
				}
				else if (currentElement.ParentElement is Footer)
				{
					//Footer 인 경우
					Footer footer = currentElement.ParentElement as Footer;
					retPoint = new Point(formElement.Margin.Left, formElement.Size.Height - (footer.Height + formElement.Margin.Bottom));
				}
				else if (currentElement.ParentElement is Background)
				{
					//Background 인 경우
					retPoint = new Point(formElement.Margin.Left, formElement.Margin.Top);
				}

				// The section origin plus every ancestor location collected on the way up.
				retPoint.Offset(offsetPosition);
				return retPoint;
			}
			else
			{
				ControlBase parentControl = currentElement.ParentElement as ControlBase;
				Point controlPoint = Point.Empty;
				if (parentControl != null)
				{
					controlPoint = parentControl.Location;
				}
				// Each step adds the parent's own Location and recurses from the parent, so each
				// ancestor's location is counted once as the walk moves up.
				controlPoint.Offset(offsetPosition);
				return GetAbsoluteParentPosition(currentElement.ParentElement as ControlBase, controlPoint);
			}
		}

		internal float GetZoomRate()
		{
			// Zoom rate of the enclosing section, used to scale design-time pixels.
			return GetSection(this).GetCurrentZoomRate();
		}

		internal Control GetHostControl()
		{
			// The host Windows control belongs to the enclosing section; a detached control or one
			// outside any section has no host, and the callers here test for null.
			if (this.ParentElement == null) return null;

			SectionElementBase parent = GetSection(this);
			if (parent == null) return null;

			return parent.GetHostControl();
		}
		/// <summary>
		/// 시스템 필드 데이터를 가져옵니다.
		/// </summary>
		/// <param name="systemFieldType">시스템 필드 타입</param>
		public string GetSystemFieldValue(ZalraRia.eForm.Base.ValueTypes.SystemFieldType systemFieldType)
		{
			FormDocument originDocument = GetFormDocument(this, false);
			FormDocument currentDocument = GetFormDocument(this, true);

			// In renewal mode the value is resolved by FieldValueUtility from both the original
			// document, fetched with false, and the current one, fetched with true; otherwise the
			// current document's form answers alone.
			if (currentDocument.RunAsRenewalMode)
			{
				FieldValueUtility fieldValueUtility = new FieldValueUtility(originDocument, currentDocument, this);
				return fieldValueUtility.GetSystemFieldValue(systemFieldType);
			}
			else
			{
				return currentDocument.Form.GetSystemFieldValue(systemFieldType);
			}
		}

		protected string GetTransformFieldValue(string transFieldContents)
		{
			//transFieldValue preview 작성 Mode 처리
			FormDocument originDocument = GetFormDocument(this, false);
			FormDocument currentDocument = GetFormDocument(this, true);

			// Chooses its source the same way as GetSystemFieldValue, by the current document's
			// renewal mode.
			if (currentDocument.RunAsRenewalMode)
			{
				FieldValueUtility fieldValueUtility = new FieldValueUtility(originDocument, currentDocument, this);
				return fieldValueUtility.GetTransformFieldValue(transFieldContents);
			}
			else
			{
				return currentDocument.Form.GetTransformFieldValue(transFieldContents);
			}
		}

		protected string GetScriptFieldValue(string scriptFieldContents)
		{
			FormDocument currentDocument = GetFormDocument(this, true);

			// The isChanged and isViewAddress outputs are discarded; a control outside any
			// document yields an empty string.
			if (currentDocument != null)
			{
				bool isChanged	= false;
				bool isViewAddress = false;
				return currentDocument.Form.GetScriptFieldValue(scriptFieldContents, this, out isChanged, out isViewAddress, false);
			}
			return String.Empty;
		}

		/// <summary>
		/// 데이터 필드 데이터를 가져옵니다.
		/// </summary>
		/// <param name="fieldName">데이터 필드이름</param>
		protected string GetDataFieldValue(string fieldName)
		{
			FormDocument form = GetFormDocument(this, true);

			// Searches the global field set named Data, comparing names after ToLower on both
			// sides; the first match's value is returned, or null when no field matches.
			FieldSet dataFieldSet = form.Global.Fields.GetFieldSet("Data");

			foreach (XmlDataField field in dataFieldSet.FieldList)
			{
				if (field.Name.ToLower().Equals(fieldName.ToLower()))
				{
					return field.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// 데이터 필드 데이터를 입력합니다.
		/// </summary>
		/// <param name="fieldName">데이터 필드이름</param>
		/// <param name="fieldValue">데이터 필드 값</param>
		protected void SetDataFieldValue(string fieldName, string fieldValue)
		{
			// A null or empty name is ignored; otherwise only the first case-insensitive match is
			// updated, and no field is created when none matches.
			if (String.IsNullOrEmpty(fieldName))
				return;

			FormDocument form = GetFormDocument(this, true);
			FieldSet dataFieldSet = form.Global.Fields.GetFieldSet("Data");

			foreach (XmlDataField field in dataFieldSet.FieldList)
			{
				if (field.Name.ToLower().Equals(fieldName.ToLower()))
				{
					field.Value = fieldValue;
					return;
				}
			}
		}

		//Dynamic ReadOnly의 경우 빈번한 호출을 하게되므로 문제가 발생 가능성이 높다.
		public void DoChangeControlsValueByScript()
		{
			FormElement formElement = GetForm(this);
			if (formElement != null)
			{
				// Nothing runs when the control has no form or no impact scripts; otherwise the
				// mapping flag is raised only around the form's call.
				if (ImpactScript.Count > 0)
				{
					_isScriptFieldMappingValueMode = true;
					formElement.UpdateScriptFieldMappingByControl(ImpactScript, this);
					_isScriptFieldMappingValueMode = false;
				}
			}
		}

		protected void DoChangeControlsValueByCondition(String changeControlsValueByCondition, DocumentFunction functions = DocumentFunction.None)
		{
			ExternalGroup externalGroup = GetExternalGroup(this);
			if (externalGroup != null)
			{
				// With no functions given, a default set is chosen: inside an external group it
				// allows custom dialog properties but not page properties, outside one it allows
				// page properties but not custom dialog properties. The other seven flags are the
				// same in both sets.
				if (functions == DocumentFunction.None)
				{
					functions = DocumentFunction.SetControlProperty |
						DocumentFunction.SetCustomDialogProperty |
						DocumentFunction.ContainsPageTemplate |
						DocumentFunction.ContainsPageTemplateCount |
						DocumentFunction.ShowInstantMessage |
						DocumentFunction.ShowDialogMessage |
						DocumentFunction.ContainsPageTemplateAfterLoadingDocument |
						DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
				}
			}
			else
			{
				if (functions == DocumentFunction.None)
				{
					functions = DocumentFunction.SetPageProperty |
						DocumentFunction.SetControlProperty |
						DocumentFunction.ContainsPageTemplate |
						DocumentFunction.ContainsPageTemplateCount |
						DocumentFunction.ShowInstantMessage |
						DocumentFunction.ShowDialogMessage |
						DocumentFunction.ContainsPageTemplateAfterLoadingDocument |
						DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
				}
			}

			var propChange = new DynamicChangeProperties(this, GetHostControl());
			// Any exception from evaluating the condition is shown in a modal error box and not
			// rethrown, so the caller continues as if the change had run.
			try
			{
				propChange.ChangePropertyValueByCondition(changeControlsValueByCondition, true, this, functions, true);
			}
			catch (Exception ex)
			{
				TabPointMessageBox messageBox = new TabPointMessageBox("에러", ex.Message, System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
				messageBox.ShowDialog();
			}
		}

		/// <summary>
		/// Thumbnail를 제외한 페이지에 대한 전역 변수를 동기화합니다. (페이지 뷰)
		/// </summary>
		/// <param name="paramName">전역 파라미터(변수) 이름</param>
		/// <param name="paramValue">전역 파라미터(변수) 값</param>
		public void SynchronizeGlobalParameterValue(string paramName, string paramValue)
		{
			Control parentControl = GetHostControl();

			//미러 페이지 일 경우 원래 페이지로 전환해줌으로써 점차 내부 우회 코딩 뺌
			PageViewBase pageView = parentControl as PageViewBase;
			if (pageView != null)
			{
				// A mirror host is swapped for its original view, then the Windows parent chain is
				// climbed to the first control implementing IParameterValueSync; when none is
				// found the value is not synchronized.
				if (pageView.OriginalView != null)
				{
					parentControl = pageView.OriginalView;
				}
			}

			if (parentControl != null)
			{
				IParameterValueSync parameterValueSyncUI = GetParameterValueSyncInterface(parentControl);
				if (parameterValueSyncUI == null)
					return;

				parameterValueSyncUI.SynchronizeGlobalParameterValue(paramName, paramValue);
			}
		}

		private IParameterValueSync GetParameterValueSyncInterface(Control control)
		{
			if (control is IParameterValueSync)
			{
				return control as IParameterValueSync;
			}

			// Reaching a control with no parent ends the search with null.
			if (control.Parent == null) return null;

			return GetParameterValueSyncInterface(control.Parent);
		}

		public bool ContainsInRepeatSection()
		{
			SectionElementBase scanSection = GetSection(this);

			// Header, footer and background are the sections checked here as repeated; a control
			// in a Page section, or with no section, returns false.
			if (scanSection is Header || scanSection is Footer || scanSection is Background)
				return true;

			return false;
		}

		//getcontrol안에서 viewerinitialized일 경우만 수행하도록 조건을 추가, Dynamic실행시 내부의 값이 변경되기 때문에 oritinal Header/Footer는 변경하면안됨
		private void InitControlValueAllRepeateSection(SectionElementBase section, FormElement formElement, string xmlAttrName, string xmlAttrValue, bool isProperty)
		{
			// Updates the template copy held on the form's Header or Footer list; only those two
			// section kinds are handled here. Inside an external group it first finds the group by
			// Id, then the control by Id within that group; isProperty chooses SetPropertyValue or
			// SetObjectValue.
			ExternalGroup externalGroup = GetExternalGroup(this);
			if (externalGroup == null)
			{
				if (section is Header)
				{
					ControlBase findControl = formElement.FindControlById(this.Id, formElement.Header.ControlList);
					if (findControl != null)
					{
						if (isProperty)
						{
							TypeFormattingUtility.SetPropertyValue(findControl, xmlAttrName, xmlAttrValue);
						}
						else
						{
							TypeFormattingUtility.SetObjectValue(findControl, xmlAttrName, xmlAttrValue);
						}
					}
				}
				if (section is Footer)
				{
					ControlBase findControl = formElement.FindControlById(this.Id, formElement.Footer.ControlList);
					if (findControl != null)
					{
						if (isProperty)
						{
							TypeFormattingUtility.SetPropertyValue(findControl, xmlAttrName, xmlAttrValue);
						}
						else
						{
							TypeFormattingUtility.SetObjectValue(findControl, xmlAttrName, xmlAttrValue);
						}
					}
				}
			}
			else
			{
				//외부 사용자 정의 컨트롤 내부 컨트롤일때 찾는 부분
				String externalGroupId = externalGroup.Id;
				if (section is Header)
				{
					ControlBase externalGroupControl = formElement.FindControlById(externalGroupId, formElement.Header.ControlList, false, true);
					if (externalGroupControl != null)
					{
						ControlBase findControl = (externalGroupControl as ExternalGroup).FindControlById(this.Id);
						if (findControl != null)
						{
							if (isProperty)
							{
								TypeFormattingUtility.SetPropertyValue(findControl, xmlAttrName, xmlAttrValue);
							}
							else
							{
								TypeFormattingUtility.SetObjectValue(findControl, xmlAttrName, xmlAttrValue);
							}
						}
					}
				}
				if (section is Footer)
				{
					ControlBase externalGroupControl = formElement.FindControlById(externalGroupId, formElement.Footer.ControlList, false, true);
					if (externalGroupControl != null)
					{
						ControlBase findControl = (externalGroupControl as ExternalGroup).FindControlById(this.Id);
						if (findControl != null)
						{
							if (isProperty)
							{
								TypeFormattingUtility.SetPropertyValue(findControl, xmlAttrName, xmlAttrValue);
							}
							else
							{
								TypeFormattingUtility.SetObjectValue(findControl, xmlAttrName, xmlAttrValue);
							}
						}
					}
				}
			}
		}

		private void SetControlValueAllRepeatePage(SectionElementBase section, FormElement formElement, string xmlAttrName, string xmlAttrValue, bool isProperty)
		{
			ExternalGroup externalGroup = GetExternalGroup(this);
			if (externalGroup == null)
			{
				// Walks every document page and updates the matching copy in that page's rendering
				// header, footer or background, whichever kind this control's section is; outside
				// a group the control itself is skipped when it is one of the copies.
				for (int Index = 0; Index < formElement.PageManager.GetOrderPageCount(true); Index++)
				{
					Page page = formElement.PageManager.GetAllDocumentPage(Index);
					if (page != null)
					{
						SectionElementBase sectionElementBase = null;
						if (section is Header)
						{
							sectionElementBase = page.RenderingHeader; 
						}
						else if (section is Footer)
						{
							sectionElementBase = page.RenderingFooter;
						}
						else if (section is Background)
						{
							sectionElementBase = page.RenderingBackground;
						}

						if (sectionElementBase != null)
						{
							ControlBase findControl = formElement.FindControlById(this.Id, sectionElementBase.ControlList);
							if (findControl != null && this != findControl)
							{
								if (isProperty)
								{
									TypeFormattingUtility.SetPropertyValue(findControl, xmlAttrName, xmlAttrValue);
								}
								else
								{
									TypeFormattingUtility.SetObjectValue(findControl, xmlAttrName, xmlAttrValue);
								}
							}
						}
					}
				}
			}
			else
			{
				String externalGroupId = externalGroup.Id;
				for (int Index = 0; Index < formElement.PageManager.GetOrderPageCount(true); Index++)
				{
					Page page = formElement.PageManager.GetAllDocumentPage(Index);
					if (page != null)
					{
						SectionElementBase sectionElementBase = null;
						if (section is Header)
						{
							sectionElementBase = page.RenderingHeader;
						}
						else if (section is Footer)
						{
							sectionElementBase = page.RenderingFooter;
						}
						else if (section is Background)
						{
							sectionElementBase = page.RenderingBackground;
						}

						if (sectionElementBase != null)
						{
							//외부 사용자 정의 컨트롤 내부의 컨트롤 값
							ControlBase externalGroupControl = formElement.FindControlById(externalGroupId, sectionElementBase.ControlList, false, true);
							if (externalGroupControl != null)
							{
								ControlBase findControl = (externalGroupControl as ExternalGroup).FindControlById(this.Id);
								if (findControl != null)
								{
									if (isProperty)
									{
										TypeFormattingUtility.SetPropertyValue(findControl, xmlAttrName, xmlAttrValue);
									}
									else
									{
										TypeFormattingUtility.SetObjectValue(findControl, xmlAttrName, xmlAttrValue);
									}
								}
							}
						}
					}
				}
			}
		}

		//현재 Control위치의 section 찾기
		public void SetControlPropertyAllRepeateSection(String propertyInfoName, string xmlValue)
		{
			// Pushes a property value by name to every copy: first the template section on the
			// form, then each page's rendering copy.
			if (GetSection(this) == null)
				return;

			FormElement formElement = GetForm(this);
			if (formElement == null)
				return;

			bool bInitializePageView = false;
			Control parnetControl = GetHostControl();
			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					bInitializePageView = pageView.IsInitializePageView;
					// IsInitializePageView is cleared during the propagation and restored
					// afterwards, so any setter reached on a copy that checks
					// CheckViewerInitialized sees false and starts no further propagation.
					pageView.IsInitializePageView = false;
				}
			}

			InitControlValueAllRepeateSection(GetSection(this), formElement, propertyInfoName, xmlValue, true);
			SetControlValueAllRepeatePage(GetSection(this), formElement, propertyInfoName, xmlValue, true);

			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					pageView.IsInitializePageView = bInitializePageView;
				}
			}
		}

		public void SetControlValueAllRepeateSection(String xmlAttrName, string xmlAttrValue)
		{
			// Same flow as SetControlPropertyAllRepeateSection but passes isProperty false, so the
			// name and value go through SetObjectValue.
			SectionElementBase elementBase = GetSection(this);
			if (elementBase == null)
				return;

			FormElement formElement = GetForm(this);
			if (formElement == null)
				return;

			bool bInitializePageView = false;
			Control parnetControl = GetHostControl();
			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					bInitializePageView = pageView.IsInitializePageView;
					pageView.IsInitializePageView = false;
				}
			}
			
			InitControlValueAllRepeateSection(elementBase, formElement, xmlAttrName, xmlAttrValue, false);
			SetControlValueAllRepeatePage(elementBase, formElement, xmlAttrName, xmlAttrValue, false);

			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					pageView.IsInitializePageView = bInitializePageView;
				}
			}
		}

		public void SetControlValueAllRepeateSection(String propertyValue)
		{
			// Copies a field value, not a property, into every copy through SetControlValue, which
			// also marks each copy as protecting user entry. Unlike the helpers above, the page
			// loop does not skip this control when it appears in a rendering list.
			SectionElementBase elementBase = GetSection(this);
			if (elementBase == null)
				return;

			FormElement formElement = GetForm(this);
			if (formElement == null)
				return;

			bool bInitializePageView = false;
			Control parnetControl = GetHostControl();
			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					bInitializePageView = pageView.IsInitializePageView;
					pageView.IsInitializePageView = false;
				}
			}

			ExternalGroup externalGroup = GetExternalGroup(this);
			if (externalGroup == null)
			{
				if (elementBase is Header)
				{
					ControlBase findControl = formElement.FindControlById(this.Id, formElement.Header.ControlList);
					if (findControl != null)
					{
						SetControlValue(propertyValue, findControl);
					}
				}
				if (elementBase is Footer)
				{
					ControlBase findControl = formElement.FindControlById(this.Id, formElement.Footer.ControlList);
					if (findControl != null)
					{
						SetControlValue(propertyValue, findControl);
					}
				}

				//Page 전부 탐색해서 Countrol class type변경
				for (int itempage = 0; itempage < formElement.PageManager.GetOrderPageCount(true); itempage++)
				{
					Page page = formElement.PageManager.GetAllDocumentPage(itempage);
					if (page != null)
					{
						SectionElementBase sectionElementBase = null;
						if (elementBase is Header)
						{
							sectionElementBase = page.RenderingHeader;
						}
						else if (elementBase is Footer)
						{
							sectionElementBase = page.RenderingFooter;
						}
						else if (elementBase is Background)
						{
							sectionElementBase = page.RenderingBackground;
						}

						if (sectionElementBase != null)
						{
							ControlBase findControl = formElement.FindControlById(this.Id, sectionElementBase.ControlList);
							if (findControl != null)
							{
								SetControlValue(propertyValue, findControl);
							}
						}
					}
				}
			}
			else
			{
				String externalGroupId = externalGroup.Id;
				if (elementBase is Header)
				{
					ControlBase findControl = formElement.FindControlById(externalGroupId, formElement.Header.ControlList, false, true);
					if (findControl != null)
					{
						ControlBase findExternalControl = (findControl as ExternalGroup).FindControlById(this.Id);
						if (findExternalControl != null)
						{
							SetControlValue(propertyValue, findExternalControl);
						}
					}
				}
				if (elementBase is Footer)
				{
					ControlBase findControl = formElement.FindControlById(externalGroupId, formElement.Footer.ControlList, false, true);
					if (findControl != null)
					{
						ControlBase findExternalControl = (findControl as ExternalGroup).FindControlById(this.Id);
						if (findExternalControl != null)
						{
							SetControlValue(propertyValue, findExternalControl);
						}
					}
				}

				//Page 전부 탐색해서 Countrol class type변경
				for (int itempage = 0; itempage < formElement.PageManager.GetOrderPageCount(true); itempage++)
				{
					Page page = formElement.PageManager.GetAllDocumentPage(itempage);
					if (page != null)
					{
						SectionElementBase sectionElementBase = null;
						if (elementBase is Header)
						{
							sectionElementBase = page.RenderingHeader;
						}
						else if (elementBase is Footer)
						{
							sectionElementBase = page.RenderingFooter;
						}
						else if (elementBase is Background)
						{
							sectionElementBase = page.RenderingBackground;
						}

						if (sectionElementBase != null)
						{
							ControlBase findControl = formElement.FindControlById(externalGroupId, sectionElementBase.ControlList, false, true);
							if (findControl != null)
							{
								ControlBase findExternalControl = (findControl as ExternalGroup).FindControlById(this.Id);
								if (findExternalControl != null)
								{
									SetControlValue(propertyValue, findExternalControl);
								}
							}
						}
					}
				}
			}

			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					pageView.IsInitializePageView = bInitializePageView;
				}
			}
		}

		public void SetControlValueOriginalRepeateSection(String propertyValue)
		{
			SectionElementBase section = GetSection(this);
			if (section == null)
				return;

			FormElement formElement = GetForm(this);
			if (formElement == null)
				return;

			//강제적으로 InitializePageView 를 풀어준다.
			bool bInitializePageView = false;
			Control parnetControl = GetHostControl();
			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					bInitializePageView = pageView.IsInitializePageView;
					pageView.IsInitializePageView = false;
				}
			}

			if (section is Header)
			{
				// Updates only the template copy on the form's header or footer list, not the
				// per-page rendering copies, using the same extra FindControlById arguments as the
				// external-group lookups.
				ControlBase findControl = formElement.FindControlById(this.Id, formElement.Header.ControlList, false, true);
				if (findControl != null)
				{
					SetControlValue(propertyValue, findControl);
				}
			}
			if (section is Footer)
			{
				ControlBase findControl = formElement.FindControlById(this.Id, formElement.Footer.ControlList, false, true);
				if (findControl != null)
				{
					SetControlValue(propertyValue, findControl);
				}
			}

			if (parnetControl != null)
			{
				PageViewBase pageView = parnetControl as PageViewBase;
				if (pageView != null)
				{
					pageView.IsInitializePageView = bInitializePageView;
				}
			}
		}

		private void SetControlValue(string value, ControlBase controlBase)
		{
			// Controls that do not implement IContainsValue are left untouched. After the value is
			// set, IsProtectingUserEntryValue is raised; in design mode its setter can still store
			// false depending on the document state.
			IContainsValue containsValue = controlBase as IContainsValue;
			if (containsValue != null)
			{
                containsValue.SetValueFromField(value, false, false);
				controlBase.IsProtectingUserEntryValue = true;
			}
		}

		public static ExternalGroup GetExternalGroup(DocumentElementBase currentElement)
		{
			// Returns the nearest external-group ancestor, or null when the chain ends without
			// one.
			if (currentElement == null) return null;

			if (currentElement.ParentElement is ExternalGroup)
			{
				return (ExternalGroup)currentElement.ParentElement;
			}

			if (currentElement.ParentElement == null) return null;

			return GetExternalGroup(currentElement.ParentElement);
		}

		public static FormElement GetForm(DocumentElementBase currentElement)
		{
			// Expects a non-null element; a chain that ends without a FormElement returns null.
			if (currentElement.ParentElement is FormElement)
			{
				return (FormElement)currentElement.ParentElement;
			}

			if (currentElement.ParentElement == null) return null;

			return GetForm(currentElement.ParentElement);
		}

		public static Page GetPage(DocumentElementBase currentElement)
		{
			// A control in a header or footer maps to the page that section is related to through
			// RelatePage, not to the section itself.
			if (currentElement.ParentElement is Page)
			{
				return (Page)currentElement.ParentElement;
			}
			else if (currentElement.ParentElement is Header)
			{
				return (currentElement.ParentElement as Header).RelatePage;
			}
			else if (currentElement.ParentElement is Footer)
			{
				return (currentElement.ParentElement as Footer).RelatePage;
			}

			if (currentElement.ParentElement == null) return null;

			return GetPage(currentElement.ParentElement);
		}

		public static Page GetPage(DocumentElementBase currentElement, ref DocumentElementBase parentDocumentElementBase)
		{
			// Also reports through the ref argument the header or footer met on the way; the
			// argument is left unchanged when the page is reached directly.
			if (currentElement.ParentElement is Page)
			{
				return (Page)currentElement.ParentElement;
			}
			else if (currentElement.ParentElement is Header)
			{
				parentDocumentElementBase = currentElement.ParentElement;
				return (currentElement.ParentElement as Header).RelatePage;
			}
			else if (currentElement.ParentElement is Footer)
			{
				parentDocumentElementBase = currentElement.ParentElement;
				return (currentElement.ParentElement as Footer).RelatePage;
			}

			if (currentElement.ParentElement == null) return null;

			return GetPage(currentElement.ParentElement, ref parentDocumentElementBase);
		}

		public static SectionElementBase GetSection(DocumentElementBase currentElement)
		{
			if (currentElement == null) return null;

			DocumentElementBase parent = currentElement.ParentElement;

			//Header에서 eform을 변경할 경우 control의 parentElement가 null이 되버려 무시하도록 수정
			if (parent == null)
			{
				// The OriginObject fallback lets a detached copy resolve the section of the
				// element it came from, one step at a time.
				if (currentElement.OriginObject == null) return null;

				if ((currentElement.OriginObject as DocumentElementBase).ParentElement == null) return null;

				parent = (currentElement.OriginObject as DocumentElementBase).ParentElement;
			}
			
			if (parent is SectionElementBase)
			{
				return (SectionElementBase)parent;
			}

			return GetSection(parent);
		}

		protected static FormElement GetFormElement(DocumentElementBase currentElement, ref ContainerBase currentContainerElement)
		{
			// Stops at the first GroupBox ancestor, storing it in the ref argument and returning
			// null. A null result with a container set means the control lives in a group box; a
			// non-null form means none was met.
			if (currentElement == null) return null;

			DocumentElementBase parent = currentElement.ParentElement;

			//TableInstance CellControl의 예외 처리 코드 처리 
			if (parent == null)
			{
				if (currentElement.OriginObject == null) return null;

				if ((currentElement.OriginObject as DocumentElementBase).ParentElement == null) return null;

				parent = (currentElement.OriginObject as DocumentElementBase).ParentElement;
			}

			if (parent is GroupBox)
			{
				currentContainerElement = (ContainerBase)parent;
				return null;
			}

			if (parent is FormElement)
			{
				return (FormElement)parent;
			}

			return GetFormElement(parent, ref currentContainerElement);
		}

		//끝점 좌표만 체크한다.
		public bool CheckParentRectRange()
		{
			// Checks only the far corner, Location plus Size, against the group box size or,
			// without a group box, the form size minus its margins; a control with neither returns
			// true.
			bool bResult = true;

			ContainerBase currentContainerElement = null;
			FormElement formElement = GetFormElement(this, ref currentContainerElement);
			Size tmpMaxRect = new Size();
			if (formElement == null && currentContainerElement == null) 
				return bResult;

			//div element for
			if (currentContainerElement != null)
			{
				tmpMaxRect = currentContainerElement.Size;
			}

			//form element 면서 머지인경우 machine to machine Location값은 최하위 컨트롤 기준으로 latyout 구성하기 때문에 최대화 시킨다.
			if (formElement != null)
			{
				tmpMaxRect = new Size(formElement.Size.Width - formElement.Margin.Size.Width, formElement.Size.Height - formElement.Margin.Size.Height);
			}
			
			if (tmpMaxRect.Width < (this.Location.X + this.Size.Width) || tmpMaxRect.Height < (this.Location.Y + this.Size.Height))
			{
				bResult = false;
			}

			return bResult;
		}

		public bool CheckParentRectRange(Size value, ref int InflateX, ref int InflateY)
		{
			// The limit is the enclosing section's RectInPage size when a section is found, which
			// takes precedence over the group box; otherwise the form's page. On overflow each
			// overflowing axis gets its negative overflow and the other stays as passed. Example:
			// limit 1000 by 500, X 800, Y 400 and a requested 300 by 50 give InflateX -100 and
			// leave InflateY unchanged.
			bool bResult = true;

			ContainerBase currentContainerElement = null;
			FormElement formElement = GetFormElement(this, ref currentContainerElement);
			Size tmpMaxRect = new Size();
			if (formElement == null && currentContainerElement == null)
				return bResult;

			//div element for
			if (currentContainerElement != null)
			{
				tmpMaxRect = currentContainerElement.Size;
			}

			SectionElementBase sectionElement = GetSection(this);
			if (sectionElement != null)
			{
				tmpMaxRect = new Size(sectionElement.RectInPage.Size.Width, sectionElement.RectInPage.Size.Height);
			}
			else if(formElement != null)
			{
				Page page = formElement.GetPage();
				if (page != null)
					tmpMaxRect = new Size(page.RectInPage.Size.Width, page.RectInPage.Size.Height);
			}
		
			if (tmpMaxRect.Width >= (this.Location.X + value.Width) && tmpMaxRect.Height >= (this.Location.Y + value.Height))
			{
				//Nothing to do
			}
			else
			{
				int addInflateX = (tmpMaxRect.Width - (this.Location.X + value.Width));
				int addInflateY = (tmpMaxRect.Height - (this.Location.Y + value.Height));

				if (addInflateX < 0)
					InflateX = addInflateX;

				if (addInflateY < 0)
					InflateY = addInflateY;

				bResult = false;
			}

			return bResult;
		}

		public bool CheckParentRectRange(Point value, ref int InflateX, ref int InflateY)
		{
			bool bResult = true;

			// Children of a table cell are never corrected and always pass.
			if (ParentElement != null && ParentElement.GetType().Name.Equals("Cell"))
			{
				return bResult;
			}

			ContainerBase currentContainerElement = null;
			FormElement formElement = GetFormElement(this, ref currentContainerElement);
			Size tmpMaxRect = new Size();
			if (formElement == null && currentContainerElement == null)
				return bResult;

			//div element for
			if (currentContainerElement != null)
			{
				tmpMaxRect = currentContainerElement.Size;
			}

			SectionElementBase sectionElement = GetSection(this);
			if (sectionElement != null)
			{
				tmpMaxRect = new Size(sectionElement.RectInPage.Size.Width, sectionElement.RectInPage.Size.Height);
			}
			else if (formElement != null)
			{
				Page page = formElement.GetPage();
				if (page != null)
					tmpMaxRect = new Size(page.RectInPage.Size.Width, page.RectInPage.Size.Height);
			}

			if (tmpMaxRect.Width >= (value.X + Size.Width) && tmpMaxRect.Height >= (value.Y + Size.Height))
			{
				//Nothing to do
			}
			else
			{
				int addInflateX = (tmpMaxRect.Width - (value.X + Size.Width));
				int addInflateY = (tmpMaxRect.Height - (value.Y + Size.Height));

				if (addInflateX < 0)
					InflateX = addInflateX;

				if (addInflateY < 0)
					InflateY = addInflateY;

				bResult = false;
			}

			// A negative coordinate sets its correction to the absolute value, replacing any
			// overflow correction on that axis. Example: X -30 gives InflateX 30.
			if (value.X < 0 || value.Y < 0)
			{
				if (value.X < 0)
				{
					InflateX = value.X * (-1);
				}
				if (value.Y < 0)
				{
					InflateY = value.Y * (-1);
				}

				bResult = false;
			}

			return bResult;
		}

		//끝점 좌표만 체크한다.
		public Rectangle GetParentRect()
		{
			// Returns the group box rectangle, or with a form the full page rectangle at the
			// origin; an empty rectangle when neither is found or the form has no page.
			Rectangle maxRect = new Rectangle();

			ContainerBase currentContainerElement = null;
			FormElement formElement = GetFormElement(this, ref currentContainerElement);
			if (formElement == null && currentContainerElement == null) 
				return maxRect;

			//div element for
			if (currentContainerElement != null)
			{				
				maxRect = new Rectangle(currentContainerElement.Location, currentContainerElement.Size);
			}

			if (formElement != null)
			{
				Page page = formElement.GetPage();
				if (page != null)
				{
					maxRect = new Rectangle(0, 0, page.RectInPage.Width, page.RectInPage.Height);
				}
			}

			return maxRect;
		}

		protected Rectangle GetDrawArea(Rectangle controlArea, float borderWidth, Padding margin = default(Padding))
		{
			// The margin is also kept in _margin. A hidden border counts as zero width; otherwise
			// the border width in points is converted to layout units, half of it rounded up is
			// added to each leading edge, and the full width rounded up plus the margins is taken
			// off the size.
			_margin = margin;

			if (this is ContainerBase || this is EntryBase || this is LabelBase)
			{
				if (this is ContainerBase)
				{
					if (!(this as ContainerBase).BorderVisible)
					{
						borderWidth = 0.0f;
					}
				}
				else if (this is EntryBase)
				{
					if (!(this as EntryBase).BorderVisible)
					{
						borderWidth = 0.0f;
					}
				}
				else if (this is LabelBase)
				{
					if (!(this as LabelBase).BorderVisible)
					{
						borderWidth = 0.0f;
					}
				}
			}

			//실제 영역
			float drawBorderDecWidth = Unit.Pt2Decimillimeter(borderWidth);

			// Example: a border converting to 3.5 units with no margin moves X and Y by 2 and
			// shrinks width and height by 4.
			Rectangle drawRect = new Rectangle()
			{
				X = controlArea.X + (int)Math.Ceiling((double)drawBorderDecWidth / 2.0) + _margin.Left,
				Y = controlArea.Y + (int)Math.Ceiling((double)drawBorderDecWidth / 2.0) + _margin.Top,
				Width = controlArea.Width - (int)Math.Ceiling((double)drawBorderDecWidth) - _margin.Horizontal,
				Height = controlArea.Height - (int)Math.Ceiling((double)drawBorderDecWidth) - _margin.Vertical
			};

			return drawRect;
		}

		protected RectangleF GetInDrawTextArea(Rectangle controlArea)
		{
			// Plain conversion to RectangleF with no padding or offset.
			RectangleF inDrawTextArea = new RectangleF()
			{
				X = controlArea.X,
				Y = controlArea.Y,
				Width = controlArea.Width,
				Height = controlArea.Height
			};

			return inDrawTextArea;
		}

		protected void SetTextDrawInfo(Rectangle textArea, string text, Font font, Color foreColor, VerticalAlign verticalAlign, HorizontalAlign horizontalAlign, int lettersSpace, int linesSpace = 0, bool isNonNewLine = true, WordBreakType wordBreakType = WordBreakType.None)
		{
			// Must run before the parameterless DrawText, which reads every field set here.
			this._textArea = GetInDrawTextArea(textArea);
			this._text = text;
			this._font = font;
			this._foreColor = foreColor;
			this._verticalAlign = verticalAlign;
			this._horizontalAlign = horizontalAlign;
			this._wordBreakType = wordBreakType;
			this._lettersSpace = lettersSpace;
			this._linesSpace = linesSpace;			
			this._isNonNewLine = isNonNewLine;

			// Outside design mode, controls implementing IDataFormatting replace the stored text
			// with its formatted form at this point.
			if (!IsDesignMode && this is IDataFormatting)
			{
				_text = GetValueChangeDataFormat();
			}
		}

		public string GetValueChangeDataFormat()
		{
			// Parses _text by the formatting type, as decimal for numeric types and as DateTime
			// for date, time and date-like custom formats, then formats it with String.Format in
			// the control's culture. Controls that are not IDataFormatting get an empty string.
			// Example: Number with format N2 and culture en-US turns 1234.5 into 1,234.50.
			String strChange = String.Empty;

			String changeValue = _text;

			if (this is IDataFormatting)
			{
				IDataFormatting ctlFormatting = this as IDataFormatting;

				object objChangeValue = null;
				bool parseSucc = false;
				switch (ctlFormatting.FormattingType)
				{
					case FormattingType.None:
						objChangeValue = changeValue;
						break;
					case FormattingType.Number:
						decimal decResult;
						parseSucc = decimal.TryParse(changeValue, out decResult);
						objChangeValue = decResult;
						break;
					case FormattingType.Percent:
						decimal decPercentResult;
						parseSucc = decimal.TryParse(changeValue, out decPercentResult);
						objChangeValue = decPercentResult;
						break;
					case FormattingType.Currency:
						decimal decCurrencyResult;
						parseSucc = decimal.TryParse(changeValue, out decCurrencyResult);
						objChangeValue = decCurrencyResult;
						break;
					case FormattingType.Date:
						DateTime dtResult;
						// Dates are parsed in the control's culture, except for a DatePicker,
						// whose text is parsed in the current UI culture.
						CultureInfo dateCultureInfo = CultureInfo.CreateSpecificCulture(ctlFormatting.Culture);
						if (this is DatePicker)
						{
							dateCultureInfo = CultureInfo.CurrentUICulture;
						}
						parseSucc = DateTime.TryParse(changeValue, dateCultureInfo, DateTimeStyles.None, out dtResult);
						objChangeValue = dtResult;
						break;
					case FormattingType.Time:
						DateTime dtTimeResult;
						CultureInfo dateTimeCultureInfo = CultureInfo.CreateSpecificCulture(ctlFormatting.Culture);
						if (this is DatePicker)
						{
							dateTimeCultureInfo = CultureInfo.CurrentUICulture;
						}
						parseSucc = DateTime.TryParse(changeValue, dateTimeCultureInfo, DateTimeStyles.None, out dtTimeResult);
						objChangeValue = dtTimeResult;
						break;
					case FormattingType.Custom:
						// A custom format containing any of the date or time letters checked by
						// IsDateTime is parsed as a date; any other custom format as a decimal.
						if (IsDateTime(ctlFormatting.Format))
						{
							DateTime dtCustomResult;
							CultureInfo dateTimeCustomCultureInfo = CultureInfo.CreateSpecificCulture(ctlFormatting.Culture);
							if (this is DatePicker)
							{
								dateTimeCustomCultureInfo = CultureInfo.CurrentUICulture;
							}

							parseSucc = DateTime.TryParse(changeValue, dateTimeCustomCultureInfo, DateTimeStyles.None, out dtCustomResult);
							objChangeValue = dtCustomResult;
						}
						else
						{
							decimal decCustomResult;
							parseSucc = decimal.TryParse(changeValue, out decCustomResult);
							objChangeValue = decCustomResult;
						}
						break;
				}

				// When parsing fails the original string is formatted instead; String.Format
				// ignores a format specifier on a string, so the text passes through unchanged.
				if (!parseSucc)
				{
					objChangeValue = changeValue;
				}

				// A null format counts as empty, and surrounding spaces are trimmed before use.
				string Format = (ctlFormatting.Format == null) ? String.Empty : ctlFormatting.Format.Trim();
				Format = GetCurrencyFormat(ctlFormatting, Format);

				if (ctlFormatting.FormattingType == FormattingType.Custom)
				{
					// Custom formats go through IsCustomSpecialChar with isInput true before
					// formatting.
					Format = IsCustomSpecialChar(Format, true);
				}

				strChange = String.Format(CultureInfo.GetCultureInfo(ctlFormatting.Culture), "{0:" + Format + "}", objChangeValue);
			}

			return strChange;
		}

		private String IsCustomSpecialChar(String format, bool isInput)
		{
			// Each pass rebuilds tmpFormat from the original format, so the result carries the
			// replacement for the last special character found, in the order ; then . then '.
			// Example: 0.00;(0.00) with isInput returns 0\.00;(0\.00).
			string tmpFormat = format;
			string[] specialArray = { ";", ".", "'" };

			foreach (string specialText in specialArray)
			{
				if (isInput)
				{
					if (format.IndexOf(specialText) > -1)
						tmpFormat = format.Replace(specialText, @"\" + specialText);
				}
				else
				{
					if (format.IndexOf(@"\" + specialText) > -1)
						tmpFormat = format.Replace(@"\" + specialText, specialText);
				}
			}

			return tmpFormat;
		}

		public String GetCurrencyFormat(IDataFormatting control, String _format)
		{
			// Only Currency formats are changed. When the format has a positive and a negative
			// section, the positive section has a space-separated prefix, and the negative section
			// is wrapped in parentheses, the prefix is copied inside the parentheses. Example: $
			// #,##0;(#,##0) becomes $ #,##0;($ #,##0).
			if (control.FormattingType == FormattingType.Currency)
			{
				String[] splitsFormat = _format.Split(new char[] { ';'}, StringSplitOptions.RemoveEmptyEntries);

				if (splitsFormat.Length > 1)
				{
					var leftParenAndRightParen = splitsFormat[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

					if (leftParenAndRightParen.Length > 1)
					{
						if (Regex.IsMatch(splitsFormat[1], @"^\(+.+\)$"))
						{
							splitsFormat[1] = String.Format("({0} {1})", leftParenAndRightParen[0], splitsFormat[1].Substring(1, splitsFormat[1].Length - 2));
							_format = String.Join(";", splitsFormat);
						}
					}
				}

				if (control.FormattingType == FormattingType.Date)
				{
					_format = _format.Replace('D', 'd');
				}
			}

			return _format;
		}

		private Boolean IsDateTime(String format)
		{
			// Case-sensitive search for date and time format letters; a single occurrence anywhere
			// counts, so a custom numeric format containing any of these letters is treated as a
			// date.
			if (format.IndexOf("y") > -1 ||
				format.IndexOf("M") > -1 ||
				format.IndexOf("d") > -1 ||
				format.IndexOf("t") > -1 ||
				format.IndexOf("H") > -1 ||
				format.IndexOf("h") > -1 ||
				format.IndexOf("m") > -1 ||
				format.IndexOf("s") > -1)
			{
				return true;
			}

			return false;
		}

		public void UpdateChangeTheControlValue()
		{

		}

		public void DrawText(MillimeterGraphics g, RectangleF textArea, string text, Font font, Color foreColor, VerticalAlign vAlign, HorizontalAlign hAlign)
		{
			//가로 정렬시 공백 맨뒤 하나 무시
			List<TextRow> textRowList = SetTextInfo(g, textArea, text, font, foreColor, vAlign, hAlign);

			PointF firstDrawPoint = PointF.Empty;

			using (SolidBrush brush = new SolidBrush(foreColor))
			{
				_foreColor = foreColor;
				//underline setting
				_fontUnderLineVisible = font.Underline;

				//strikeout
				_fontStrikeoutVisible = font.Strikeout;

				// The draw font carries only bold and italic; underline and strikeout are left out
				// of the style and drawn as separate lines for each row.
				FontStyle styles = FontStyle.Regular;
				// Bold is dropped for one font family matched by name, so that family is drawn
				// regular or italic; every other bold font keeps Bold.
				if (font.FontFamily.Name != "나눔고딕 ExtraBold" && font.Bold)
				{
					styles = FontStyle.Bold;
				}

				if (font.Italic)
				{
					styles |= FontStyle.Italic;
				}

				using (Font f = new Font(font.FontFamily, font.Size, styles))
				{
					_font = f;
					foreach (TextRow row in textRowList)
					{
						foreach (CharInfomation charInfo in row.CharInfoList)
						{
							// Each character is drawn on its own at the position computed during
							// layout, using GenericTypographic so no extra padding is added around
							// it.
							g.DrawString(charInfo.Value.ToString(), f, brush, charInfo.Location, StringFormat.GenericTypographic);

							if (firstDrawPoint == PointF.Empty)
								firstDrawPoint = charInfo.Location;
						}

						DrawUnderline(g, row);
						DrawStrikeout(g, row);
					}
				}
			}
		}

		//하위 디자인 폰트 라인 변경시 텍스트 위치 변경으로 출력전 다시 출력 됨.
		internal PointF DrawText(MillimeterGraphics g, bool bSkipDrawText = false)
		{
			// Requires SetTextDrawInfo first. Reruns the whole layout from the stored fields,
			// draws unless bSkipDrawText is set, and returns the location of the first laid-out
			// character, or PointF.Empty for empty text.
			SetTextInfo(g);

			PointF firstDrawPoint = PointF.Empty;

			using (SolidBrush brush = new SolidBrush(_foreColor))
			{
				//underline setting
				_fontUnderLineVisible = _font.Underline;

				//strikeout
				_fontStrikeoutVisible = _font.Strikeout;

				FontStyle styles = FontStyle.Regular;
				if (_font.FontFamily.Name != "나눔고딕 ExtraBold" && _font.Bold)
				{
					styles = FontStyle.Bold;
				}

				if (_font.Italic)
				{
					styles |= FontStyle.Italic;
				}

				using (Font f = new Font(_font.FontFamily, _font.Size, styles))
				{
					foreach (TextRow row in _textRowList)
					{
						foreach (CharInfomation charInfo in row.CharInfoList)
						{
							if (!bSkipDrawText)
							{
								g.DrawString(charInfo.Value.ToString(), f, brush, charInfo.Location, StringFormat.GenericTypographic);
							}

							if (firstDrawPoint == PointF.Empty)
								firstDrawPoint = charInfo.Location;
						}

						DrawUnderline(g, row);
						DrawStrikeout(g, row);
					}
				}
			}

			return firstDrawPoint;
		}

		private List<TextRow> SetTextInfo(MillimeterGraphics g, RectangleF textArea, string text, Font font, Color foreColor, VerticalAlign vAlign, HorizontalAlign hAlign)
		{
			// Three stages: measure every character, wrap into rows at the area width, then place
			// rows vertically and characters horizontally.
			List<CharInfomation> charInfoList = SetCharInfomationForSize(g, text, font);

			List<TextRow> textRowList = SetTextRowList(textArea, font, charInfoList, 0);

			textRowList = SetTextRowListForLocation(textArea, font, textRowList, vAlign, hAlign, 0, 0);

			return textRowList;
		}

		private void SetTextInfo(MillimeterGraphics g)
		{
			//auto font인 경우 font 크기 조절
			if (!IsDesignMode)
			{
				// At run time, auto-font controls of the four listed types shrink _font until the
				// text fits the control, never below size 1. Characters are then measured, rows
				// built, and rows positioned.
				bool bAutoFont = false;

				if (this is TextContents)
				{
					bAutoFont = (this as TextContents).AutoFont;
					
				}
				else if (this is InlineLabel)
				{
					bAutoFont = (this as InlineLabel).AutoFont;
				}
				else if (this is InlineTextEdit)
				{
					bAutoFont = (this as InlineTextEdit).AutoFont;
				}
				else if (this is MultilineTextEdit)
				{
					bAutoFont = (this as MultilineTextEdit).AutoFont;
				}

				if (bAutoFont)
				{
					// The flag is passed as wordBreak: text kept on explicit lines must fit in
					// both width and height, while wrapped text only needs its wrapped height to
					// fit.
					float fontSize = GetAutoFontCharInfomationSize(g, _isNonNewLine);

					FontStyle styles = FontStyle.Regular;
					if (_font.Bold)
					{
						styles = FontStyle.Bold;
					}

					if (_font.Italic)
					{
						styles |= FontStyle.Italic;
					}

					if (fontSize > 1.0f)
						_font = new Font(_font.FontFamily, fontSize, styles);
					else
						_font = new Font(_font.FontFamily, 1.0f, styles);
				}
			}

			SetCharInfomationForSize(g);

			// _isNonNewLine true splits rows only at carriage returns; false wraps at the area
			// width as well.
			if (!_isNonNewLine)
				SetTextRowList();
			else
				SetOneLineTextRowList();

			SetTextRowListForLocation();
		}

		private float GetAutoFontCharInfomationSize(MillimeterGraphics g, bool wordBreak = false)
		{
			// Starts from the current size and lowers it by 1 until the measured block fits in the
			// control's Size; once the size drops below zero, 1 is returned. Example: text at 12
			// that still overflows at 11 but fits at 10 returns 10.
			float fontSize = _font.Size;

			SizeF initCharInfomationSize = new SizeF(Size.Width, (float)Size.Height);
			if (wordBreak)
			{
				SizeF frameCharInfomationSize = GetFrameInCharInfomationSize(g, fontSize, _text);

				while (initCharInfomationSize.Width < frameCharInfomationSize.Width ||
							initCharInfomationSize.Height < frameCharInfomationSize.Height)
				{
					fontSize -= 1;
					frameCharInfomationSize = GetFrameInCharInfomationSize(g, fontSize, _text);

					if (fontSize < 0)
						return 1.0f;
				}

				return fontSize;
			}
			else
			{
				float frameCharInfomationSizeHeight = GetFrameInOneCharInfomationSize(g, fontSize, _text);

				while (initCharInfomationSize.Height < frameCharInfomationSizeHeight)
				{
					fontSize -= 1;
					frameCharInfomationSizeHeight = GetFrameInOneCharInfomationSize(g, fontSize, _text);

					if (fontSize < 0)
						return 1.0f;
				}

				return fontSize;
			}
		}

		private SizeF GetFrameInCharInfomationSize(MillimeterGraphics g, float fontSize, string text)
		{
			// Measures the text block at a trial size: the widest line, which is glyph widths plus
			// letter spacing with spaces at the space width, plus one extra space width of
			// padding, and a height of one line per newline plus line spacing. Carriage returns
			// add nothing.
			if (fontSize < 1.0f)
				fontSize = 1.0f;

			using (Font tmpFont = new Font(_font.FontFamily, fontSize))
			{
				float fixedFontHeight = GetFixedFontHeight(tmpFont);

				float fontWhiteSpace = 0;      				

				if (UseFixedTextSpace)
					fontWhiteSpace = fontSize * 1.1759256f;
				else
				{
					if (GetIsFixedWidthFont(g, tmpFont))
					{
						fontWhiteSpace = g.MeasureString("A", _font, int.MaxValue, StringFormat.GenericTypographic).Width;
					}
					else
					{
						fontWhiteSpace = GetWhiteSpaceWidth(g, _font);
					}
				}

				StringFormat genericTypographic = StringFormat.GenericTypographic;

				float maxWidth = 0.0f;
				float nowWidth = 0.0f;
				float charInfomationHeight = fixedFontHeight;

				foreach (char c in text)
				{
					if (c == ' ')
						nowWidth += fontWhiteSpace;
					else if (c != '\r' && c != '\n')
					{
						nowWidth += g.MeasureString(c.ToString(), tmpFont, int.MaxValue, genericTypographic).Width + _lettersSpace;
					}
					else if (c == '\n')
					{
						if (maxWidth < nowWidth)
						{
							maxWidth = nowWidth;
						}

						nowWidth = 0.0f;
						charInfomationHeight += fixedFontHeight + _linesSpace;
					}
				}

				if (maxWidth < nowWidth)
				{
					maxWidth = nowWidth;
				}

				//여분 공간 padding
				return new SizeF(maxWidth + fontWhiteSpace, charInfomationHeight);
			}
		}

		private float GetFrameInOneCharInfomationSize(MillimeterGraphics g, float fontSize, string text)
		{
			// Simulates wrapping: each line starts at one space width, and when the running width
			// exceeds the control's width the current character opens a new line, adding a line
			// height plus line spacing. Only the total height is returned.
			if (fontSize < 1.0f)
				fontSize = 1.0f;

			using (Font tmpFont = new Font(_font.FontFamily, fontSize))
			{
				float fixedFontHeight = GetFixedFontHeight(tmpFont);

				float fontWhiteSpace = 0;

				if (UseFixedTextSpace)
					fontWhiteSpace = fontSize * 1.1759256f;
				else
				{
					if (GetIsFixedWidthFont(g, tmpFont))
					{
						fontWhiteSpace = g.MeasureString("A", _font, int.MaxValue, StringFormat.GenericTypographic).Width;
					}
					else
					{
						fontWhiteSpace = GetWhiteSpaceWidth(g, _font);
					}
				}

				StringFormat genericTypographic = StringFormat.GenericTypographic;

				float nowWidth = fontWhiteSpace;
				float charInfomationHeight = fixedFontHeight;

				foreach (char c in text)
				{
					if (c == ' ')
						nowWidth += fontWhiteSpace;
					else if (c != '\r' && c != '\n')
					{
						nowWidth += g.MeasureString(c.ToString(), tmpFont, int.MaxValue, genericTypographic).Width + _lettersSpace;
					}
					else if (c == '\n')
					{
						nowWidth = fontWhiteSpace;
						charInfomationHeight += fixedFontHeight + _linesSpace;
					}

					if (nowWidth > Size.Width)
					{
						nowWidth = g.MeasureString(c.ToString(), tmpFont, int.MaxValue, genericTypographic).Width + fontWhiteSpace;
						charInfomationHeight += fixedFontHeight + _linesSpace;
					}
				}

				//여분 공간 padding
				return charInfomationHeight;
			}
		}

		private List<CharInfomation> SetCharInfomationForSize(MillimeterGraphics g, string text, Font font)
		{
			// Builds one entry per character, including \r and \n, which get zero width; every
			// entry's height is the font's fixed line height. A space takes the fixed-space width,
			// the width of A for fonts judged fixed-width, or the measured gap from
			// GetWhiteSpaceWidth.
			List<CharInfomation> charInfoList = new List<CharInfomation>();

			float fixedFontHeight = GetFixedFontHeight(font);
			float fontWhiteSpace = font.Size * 1.1759256f;

			StringFormat genericTypographic = StringFormat.GenericTypographic;

			foreach (char c in text)
			{
				CharInfomation charInfo = new CharInfomation();
				SizeF size = new SizeF(0.0f, 0.0f);

				if (c == ' ')
				{
					if (UseFixedTextSpace)
						size.Width = fontWhiteSpace;
					else
					{
						if (GetIsFixedWidthFont(g, font))
						{
							size.Width = g.MeasureString("A", font, int.MaxValue, StringFormat.GenericTypographic).Width;
						}
						else
						{
							size.Width = GetWhiteSpaceWidth(g, font);
						}
					}					
				}
				else if (c != '\r' && c != '\n')
				{
					size.Width = g.MeasureString(c.ToString(), font, int.MaxValue, genericTypographic).Width;					
				}
				
				size.Height = fixedFontHeight;

				charInfo.Size = new SizeF(size.Width, size.Height);
				charInfo.Value = c;				

				charInfoList.Add(charInfo);
			}

			return charInfoList;
		}

		private void SetCharInfomationForSize(MillimeterGraphics g)
		{
			// Same measurement as the overload above, but over _text and _font, refilling
			// _charInfoList in place.
			_charInfoList.Clear();

			float fixedFontHeight = GetFixedFontHeight(_font);
			float fontWhiteSpace = _font.Size * 1.1759256f;

			StringFormat genericTypographic = StringFormat.GenericTypographic;

			foreach (char c in _text)
			{
				CharInfomation charInfo = new CharInfomation();
				SizeF size = new SizeF(0.0f, 0.0f);

				if (c == ' ')
				{
					if (UseFixedTextSpace)
						size.Width = fontWhiteSpace;
					else
					{
						if (GetIsFixedWidthFont(g, _font))
						{
							size.Width = g.MeasureString("A", _font, int.MaxValue, StringFormat.GenericTypographic).Width;
						}
						else
						{
							size.Width = GetWhiteSpaceWidth(g, _font);
						}
					}
				}
				else if (c != '\r' && c != '\n')
				{
					size.Width = g.MeasureString(c.ToString(), _font, int.MaxValue, genericTypographic).Width;
				}

				size.Height = fixedFontHeight;

				charInfo.Size = new SizeF(size.Width, size.Height);
				charInfo.Value = c;
				_charInfoList.Add(charInfo);
			}
		}

		private float GetWhiteSpaceWidth(MillimeterGraphics g, Font font)
		{
			// The space is measured as the difference between the widths of A B and AB, so it sits
			// between two letters rather than at the end of the string.
			return g.MeasureString("A B", font, int.MaxValue, StringFormat.GenericTypographic).Width -
							g.MeasureString("AB", font, int.MaxValue, StringFormat.GenericTypographic).Width;
		}

		private bool GetIsFixedWidthFont(MillimeterGraphics g, Font font)
		{
			// The font counts as fixed-width when W and the digit 1 measure exactly the same
			// width.
			float widthW = g.MeasureString("W", font, int.MaxValue, StringFormat.GenericTypographic).Width;
			float widthI = g.MeasureString("1", font, int.MaxValue, StringFormat.GenericTypographic).Width;

			if (widthW == widthI)
				return true;

			return false;
		}

		private List<TextRow> SetTextRowListForLocation(RectangleF textArea, Font font, List<TextRow> textRowList, VerticalAlign verticalAlign, HorizontalAlign horizontalAlign, int linesSpace, int lettersSpace)
		{
			// Rows start at the vertically aligned top and advance by their height plus line
			// spacing; characters in each row are then placed by the horizontal alignment.
			float rowStartPointY = GetRowStartPorintY(textArea, font, textRowList, verticalAlign, linesSpace);
			foreach(TextRow row in textRowList)
			{
				row.StartPointY = rowStartPointY;
				SetTextRowHorizontalAlign(textArea, row, horizontalAlign, lettersSpace);
				rowStartPointY += (row.Height + linesSpace);
			}

			return textRowList;
		}

		private void SetTextRowListForLocation()
		{
			float rowStartPointY = GetRowStartPorintY();
			foreach (TextRow row in _textRowList)
			{
				row.StartPointY = rowStartPointY;
				SetTextRowHorizontalAlign(_textArea, row, _horizontalAlign, _lettersSpace);
				rowStartPointY += (row.Height + _linesSpace);
			}
		}

		private void SetOneLineTextRowList()
		{
			//textInfo에 맞는 textRow를 생성하고 세팅한다.
			float fixedFontHeight = GetFixedFontHeight(_font);

			// Rows break only at carriage returns, never on width; the \r itself opens the next
			// row with zero width, and a row closed by it is marked as not over size.
			_textRowList.Clear();
			TextRow row = new TextRow();
			float nowWidth = 0.0f;			

			foreach(CharInfomation charInfo in _charInfoList)
			{
				if (charInfo.Value == '\r')
				{
					_textRowList.Add(row);
					// Subtracting one letter space drops the spacing after the last character.
					// Example: two characters 10 wide with spacing 2 give nowWidth 24 and a row
					// width of 22.
					row.Width = nowWidth - _lettersSpace;
					row.Height = fixedFontHeight;

					if (charInfo.Value == '\r')
					{
						row.LabelSizeOver = false;
					}
					else
					{
						row.LabelSizeOver = true;
					}

					nowWidth = 0.0f;
					row = new TextRow();
				}

				row.CharInfoList.Add(charInfo);

				if (charInfo.Size.Width != 0.0f)
				{
					nowWidth += charInfo.Size.Width + _lettersSpace;
				}
			}

			row.Height = fixedFontHeight;
			row.Width = nowWidth - _lettersSpace;
			_textRowList.Add(row);
		}

		private List<TextRow> SetTextRowList(RectangleF textArea, Font font, List<CharInfomation> charInfoList, int lettersSpace)
		{
			List<TextRow> textRowList = new List<TextRow>();

			//textInfo에 맞는 textRow를 생성하고 세팅한다.
			float fixedFontHeight = GetFixedFontHeight(font);

			TextRow row = new TextRow();
			float nowWidth = 0.0f;

			foreach (CharInfomation charInfo in charInfoList)
			{
				// The character that would pass the area width opens the next row, and the closed
				// row is flagged LabelSizeOver, while a \r break is not. Example: width 25 and
				// characters 10 wide with no spacing turn ABC into rows AB and C.
				if (nowWidth + charInfo.Size.Width > textArea.Width || charInfo.Value == '\r')
				{
					textRowList.Add(row);		
					row.Width = nowWidth - lettersSpace;
					row.Height = fixedFontHeight;
					
					if (charInfo.Value == '\r')
					{
						row.LabelSizeOver = false;
					}
					else
					{
						row.LabelSizeOver = true;
					}

					nowWidth = 0.0f;
					row = new TextRow();
				}

				row.CharInfoList.Add(charInfo);

				if (charInfo.Size.Width != 0.0f)
				{
					nowWidth += charInfo.Size.Width + lettersSpace;
				}
			}

			row.Height = fixedFontHeight;
			row.Width = nowWidth - lettersSpace;
			textRowList.Add(row);

			return textRowList;
		}

		#region TextRow Specific Word Split Function
		/// <summary>
		/// Character classes used by the word-break logic; GetCharLocale returns 0 for any
		/// character outside them.
		/// </summary>
		private const int CharLocale_KOREAN			= 1;
		private const int CharLocale_ENGLISH		= 2;
		private const int CharLocale_NUMBER			= 3;
		private const int CharLocale_ALLOWEDCHAR	= 4;

		private int GetCharLocale(Char ch)
		{
			// Hangul syllables and jamo count as Korean, ASCII letters as English, ASCII digits as
			// numbers, and the listed ASCII punctuation as allowed break characters.
			String noSpaceWordBreakChar = "~!@#$%^&*()_+|-=\\{}[]'\";:,.<>/?";

			//한글 일경우 가~힣, 한글 자모
			if ((ch >= '가' && ch <= '힣') || (ch >= 'ㄱ' && ch <= '\u318E'))
				return CharLocale_KOREAN;
			//영문일경우, A~Z , a~z
			else if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z'))
				return CharLocale_ENGLISH;
			//숫자일경우 0~9
			else if (ch >= '0' && ch <= '9')
				return CharLocale_NUMBER;
			else if (noSpaceWordBreakChar.Contains("" + ch))
				return CharLocale_ALLOWEDCHAR;

			return 0;
		}

		private int CheckWordBreakType(Char ch, int idx, ref List<CharInfomation> charInfoList, WordBreakType wordBreakType)
		{
			// English mode allows breaks on English letters, Korean mode on Korean ones, All mode
			// on any character, and every mode on digits and the listed punctuation.
			bool bCanBreak = false;
			//한글&영어&숫자 공용
			if( wordBreakType == WordBreakType.English && GetCharLocale(ch) == CharLocale_ENGLISH)
				bCanBreak = true;
			if( wordBreakType == WordBreakType.Korean  && GetCharLocale(ch) == CharLocale_KOREAN)
				bCanBreak = true;

			if (wordBreakType == WordBreakType.All || GetCharLocale(ch) == CharLocale_NUMBER || GetCharLocale(ch) == CharLocale_ALLOWEDCHAR)
				bCanBreak = true;

			int CurrentPos = -1;

			if(bCanBreak == true)
			{
				// Scans back from idx down to index 1 for whitespace and returns the index after
				// it, where the word starts; -1 means breaking is not allowed or no whitespace was
				// found. Example: in HELLO WORLD with idx at R (8), the space at 5 gives 6.
				bool bFlag = false;
				CurrentPos = idx;
				for(; CurrentPos > 0; CurrentPos-- )
				{
					if(Char.IsWhiteSpace(charInfoList[CurrentPos].Value))
					{
						CurrentPos++;
						bFlag = true;
						break;
					}
				}
				if(bFlag == false)
					CurrentPos = -1;
			}
			else
				return -1;

			if(CurrentPos == 0) //호출될일은 거의없음..;
				CurrentPos = -1;
			return CurrentPos;
		}

		#endregion

		//개행값을 반영한 텍스트 로우 리스트 반환
		private void SetTextRowList()
		{
			//textInfo에 맞는 textRow를 생성하고 세팅한다.
			float fixedFontHeight = GetFixedFontHeight(_font);

			// Wrapped layout over _charInfoList: when a character would overflow and word breaking
			// is on, the partial word already on the row moves to the next row so the word is not
			// split.
			_textRowList.Clear();
			TextRow row = new TextRow();
			float nowWidth = 0.0f;
			float nowWordWidth = 0.0f;
			int idx = 0;
			List<CharInfomation> charRestList = new List<CharInfomation>();
			int wordPosition = -1;

			foreach (CharInfomation charInfo in _charInfoList)
			{
				if (nowWidth + charInfo.Size.Width > _textArea.Width || charInfo.Value == '\r')
				{
					if (_wordBreakType != WordBreakType.None)
					{
						if (charInfo.Value != '\r' && charInfo.Value != ' ')
						{
							int rowPostion = CheckWordBreakType(charInfo.Value, idx, ref _charInfoList, _wordBreakType);
							if (rowPostion != -1 && wordPosition != rowPostion)
							{
								// Example: the row holds HELLO WO and R overflows at idx 8; the
								// word start is 6, moveCount is 3, and W and O move into
								// charRestList, leaving HELLO and the space on the row with their
								// width removed from nowWidth.
								int moveCount = idx - rowPostion + 1;
								charRestList.AddRange(_charInfoList.GetRange(rowPostion, moveCount - 1));
								row.CharInfoList.RemoveRange(row.CharInfoList.Count - moveCount + 1, moveCount - 1);
								
								foreach (var charInfomation in charRestList)
								{
									nowWordWidth += charInfomation.Size.Width + _lettersSpace;
								}
								nowWidth -= nowWordWidth;
							}
							// wordPosition remembers the last word start that was moved, so a word
							// wider than a whole row is not moved again when it overflows the next
							// row.
							if (wordPosition != rowPostion)
								wordPosition = rowPostion;
						}
					}

					_textRowList.Add(row);
					row.Width = nowWidth - _lettersSpace;
					row.Height = fixedFontHeight;

					if (charInfo.Value == '\r')
					{
						row.LabelSizeOver = false;
					}
					else
					{
						row.LabelSizeOver = true;
					}

					nowWidth = 0.0f;
					row = new TextRow();
				}

				// Carried characters go at the head of the new row before the current character,
				// and their width is added back to nowWidth.
				if (charRestList.Count > 0)
				{
					row.CharInfoList.AddRange(charRestList);
					nowWidth += nowWordWidth;
					charRestList.Clear();
					nowWordWidth = 0.0f;
				}


				row.CharInfoList.Add(charInfo);

				if (charInfo.Size.Width != 0.0f)
				{
					nowWidth += charInfo.Size.Width + _lettersSpace;
				}

				idx++;
			}

			row.Height = fixedFontHeight;
			row.Width = nowWidth - _lettersSpace;
			_textRowList.Add(row);
		}

		//각 줄에 맞는 정렬 설정 로우리스트를 반환
		private void SetTextRowHorizontalAlign(RectangleF textArea, TextRow textRow, HorizontalAlign horizontalAlign, int lettersSpace)
		{
			// Both justifies only rows that wrapped on width and left-aligns the rest, while Even
			// spreads every row.
			switch (horizontalAlign)
			{
				case HorizontalAlign.Left:
						SetLeftAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
					break;
				case HorizontalAlign.Right:
						SetRightAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
					break;
				case HorizontalAlign.Center:
						SetCenterAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
					break;
				case HorizontalAlign.Both:
						SetBothAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
					break;
				case HorizontalAlign.Even:
						SetEvenAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
					break;
			}
		}

		private void SetLeftAlignTextIsCharInfomation(RectangleF textArea, TextRow textRow, int lettersSpace)
		{
			float nowX = textArea.X;

			foreach(CharInfomation charInfo in textRow.CharInfoList)
			{
				charInfo.Location = new PointF(nowX, textRow.StartPointY);

				if (charInfo.Size.Width != 0.0f)
				{
					nowX += charInfo.Size.Width + lettersSpace;
				}
			}
		}

		private void SetRightAlignTextIsCharInfomation(RectangleF textArea, TextRow textRow, int lettersSpace)
		{
			// Rows that wrapped on width lose their trailing spaces first. Characters are then
			// placed from the right edge backwards, and the list is reversed twice so the original
			// order is kept. Example: area X 0 and width 100, characters 10 wide with spacing 2,
			// text AB puts B at 90 and A at 78.
			if (textRow.LabelSizeOver)
			{
				SetLastSpaceTrim(textRow, lettersSpace);
			}

			float nowX = textArea.X + textArea.Width;
			textRow.CharInfoList.Reverse();

			foreach (CharInfomation charInfo in textRow.CharInfoList)
			{
				nowX -= charInfo.Size.Width;
				charInfo.Location = new PointF(nowX, textRow.StartPointY);

				if (charInfo.Size.Width != 0.0f)
				{
					nowX -= lettersSpace;
				}
			}

			textRow.CharInfoList.Reverse();
		}

		private void SetCenterAlignTextIsCharInfomation(RectangleF textArea, TextRow textRow, int lettersSpace)
		{
			// Rows wider than the area fall back to left alignment, so the first character stays
			// at the left edge. Example: area X 0 and width 100 with a row width of 40 puts the
			// first character at 30.
			if (textRow.Width > textArea.Width)
			{
				SetLeftAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
				return;
			}

			float nowX = textArea.Width / 2.0f - textRow.Width / 2.0f + textArea.X;
			foreach (CharInfomation charInfo in textRow.CharInfoList)
			{
				charInfo.Location = new PointF(nowX, textRow.StartPointY);

				if (charInfo.Size.Width != 0.0f)
				{
					nowX += charInfo.Size.Width + lettersSpace;
				}
			}
		}

		private void SetEvenAlignTextIsCharInfomation(RectangleF textArea, TextRow textRow, int lettersSpace)
		{
			SetCommonHorizonTalEvenAndBothAlign(textArea, textRow, lettersSpace);
		}

		private void SetBothAlignTextIsCharInfomation(RectangleF textArea, TextRow textRow, int lettersSpace)
		{
			if (!textRow.LabelSizeOver)
			{
				SetLeftAlignTextIsCharInfomation(textArea, textRow, lettersSpace);
				return;
			}

			SetCommonHorizonTalEvenAndBothAlign(textArea, textRow, lettersSpace);
		}

		private void SetCommonHorizonTalEvenAndBothAlign(RectangleF textArea, TextRow textRow, int lettersSpace)
		{
			// Trailing spaces are trimmed, then the leftover width is shared equally among the
			// gaps between visible characters. Example: area width 100, row width 40 and 4 visible
			// characters add 20 to each of the 3 gaps.
			SetLastSpaceTrim(textRow, lettersSpace);

			float nowX = textArea.X;

			float charCount = GetTextRowCharCount(textRow) - 1;
			float addDrawWidth = ((float)textArea.Width - textRow.Width) / (charCount);

			foreach (CharInfomation charInfo in textRow.CharInfoList)
			{
				charInfo.Location = new PointF((float)nowX, textRow.StartPointY);

				if (charInfo.Size.Width != 0.0f)
				{
					nowX += charInfo.Size.Width + lettersSpace + addDrawWidth;
				}
			}
		}

		private int GetTextRowCharCount(TextRow textRow)
		{
			// Counts only characters with a width, so \r, \n and other zero-width entries are not
			// part of the spacing.
			int count = 0;

			foreach(CharInfomation charInfo in textRow.CharInfoList)
			{
				if (charInfo.Size.Width != 0.0f)
					count++;
			}

			return count;
		}

		private void SetLastSpaceTrim(TextRow textRow, int lettersSpace)
		{
			// Only trailing spaces are removed; the row width is then recomputed from the
			// remaining characters with a width.
			textRow.CharInfoList.Reverse();
			int removeCount = 0;

			foreach (CharInfomation charInfo in textRow.CharInfoList)
			{
				if (charInfo.Value != ' ') 
					break;

				removeCount++;
			}

			if (removeCount > 0)
			{
				textRow.CharInfoList.RemoveRange(0, removeCount);
			}

			textRow.CharInfoList.Reverse();

			float nowWidth = 0.0f;
			
			foreach (CharInfomation charInfo in textRow.CharInfoList)
			{
				if (charInfo.Size.Width != 0.0f)
				{
					nowWidth += charInfo.Size.Width + lettersSpace;
				}
			}

			textRow.Width = nowWidth - lettersSpace;
		}
		
		private float GetRowStartPorintY(RectangleF textArea, Font font, List<TextRow> textRowList, VerticalAlign verticalAlign, int linesSpace)
		{
			// Vertical alignment applies only when the rows plus line spacing fit inside the area;
			// otherwise text starts at the top. Example: area Y 0 and height 100, two rows of 30
			// and spacing 10 start at 15 for Middle and 30 for Bottom.
			int textRowCount = textRowList.Count; 
			float startPointY = textArea.Y;
			float textRowHeightSum = GetFixedFontHeight(font) * textRowCount;
			int linesSpaceSum = linesSpace * (textRowCount - 1);

			//영역보다 커버리면 top 된다
			if (textRowHeightSum + linesSpaceSum < textArea.Height)
			{
				switch (verticalAlign)
				{
					case VerticalAlign.Top:
						break;
					case VerticalAlign.Middle:
						startPointY = (textArea.Height / 2.0f) - ((textRowHeightSum + linesSpaceSum) / 2.0f) + startPointY;
						break;
					case VerticalAlign.Bottom:
						startPointY = startPointY + textArea.Height - textRowHeightSum - (float)linesSpaceSum;
						break;
				}
			}

			// The start is then lowered by the font's extra leading through GetTextDrawPoint.
			return GetTextDrawPoint(new PointF(0, startPointY), font).Y;
		}

		private float GetRowStartPorintY()
		{
			int textRowCount = _textRowList.Count;
			float startPointY = _textArea.Y;
			float textRowHeightSum = GetFixedFontHeight(_font) * textRowCount;
			int linesSpaceSum = _linesSpace * (textRowCount - 1);

			//영역보다 커버리면 top 된다
			if (textRowHeightSum + linesSpaceSum < _textArea.Height)
			{
				switch (_verticalAlign)
				{
					case VerticalAlign.Top:
						break;
					case VerticalAlign.Middle:
						startPointY = (_textArea.Height / 2.0f) - ((textRowHeightSum + linesSpaceSum) / 2.0f) + startPointY;
						break;
					case VerticalAlign.Bottom:
						startPointY = startPointY + _textArea.Height - textRowHeightSum - (float)linesSpaceSum;
						break;
				}
			}

			return GetTextDrawPoint(new PointF(0, startPointY)).Y;
		}



		private float GetFixedFontHeight(Font font)
		{
			// Font.GetHeight converted to layout units at 96 DPI; every row uses this height
			// whatever characters it holds.
			return Unit.Pixel2Decimillimeter(font.GetHeight(), 1, 96);
		}

		private float ConvertUnits(float dpi, float value, GraphicsUnit from_unit, GraphicsUnit to_unit)
		{
			// Handle pixels and the simple cases.
			if (from_unit == to_unit)
			{
				return value;
			}

			switch (from_unit)
			{
				case GraphicsUnit.Document:
					value = value * (dpi / 300.0f);
					goto case GraphicsUnit.Pixel;
				case GraphicsUnit.Inch:
					value = value * dpi;
					goto case GraphicsUnit.Pixel;
				case GraphicsUnit.Millimeter:
					value = value * (dpi / 25.4f);
					goto case GraphicsUnit.Pixel;
				case GraphicsUnit.Point:
					value = value * (dpi / 72.0f);
					goto case GraphicsUnit.Pixel;
				default:
					throw new Exception("Unknown input unit " + from_unit.ToString()
						+ " in FontInfo.ConvertUnits");
				case GraphicsUnit.Pixel:
					switch (to_unit)
					{
						// Convert the value to pixels.
						case GraphicsUnit.Document:
							value = value / (dpi / 300.0f);
							goto case GraphicsUnit.Pixel;
						case GraphicsUnit.Inch:
							value = value / dpi;
							goto case GraphicsUnit.Pixel;
						case GraphicsUnit.Millimeter:
							value = value / (dpi / 25.4f);
							goto case GraphicsUnit.Pixel;
						case GraphicsUnit.Point:
							value = value / (dpi / 72.0f);
							goto case GraphicsUnit.Pixel;
						default:
							throw new Exception("Unknown output unit " + to_unit.ToString()
								+ " in FontInfo.ConvertUnits");
						case GraphicsUnit.Pixel:
							return value;
					}
			}
		}

		private PointF GetTextDrawPoint(PointF drawPoint, Font font)
		{
			// Moves the point down by the font's extra leading, which is line spacing minus ascent
			// plus descent, taken from the family's design metrics scaled to the font size in
			// pixels and converted to layout units.
			float finalSize = Unit.Pt2Pixel(font.Size);
			int emHeight = font.FontFamily.GetEmHeight(font.Style);
			float cellAscent = font.FontFamily.GetCellAscent(font.Style);
			float cellAscentPixel = finalSize * cellAscent / emHeight;
			float cellDescent = font.FontFamily.GetCellDescent(font.Style);
			float cellDescentPixel = finalSize * cellDescent / emHeight;
			float lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
			float lineSpacingPixel = finalSize * lineSpacing / emHeight;
			
			//size를 focus 위치 기준으로 재보정
			PointF offset = drawPoint;
			float diff = (lineSpacingPixel - (cellAscentPixel + cellDescentPixel));
			offset.Y += Unit.Pixel2Decimillimeter(diff, 1, 96);

			return offset;
		}

		private PointF GetTextDrawPoint(PointF drawPoint)
		{
			float finalSize = Unit.Pt2Pixel(_font.Size);
			int emHeight = _font.FontFamily.GetEmHeight(_font.Style);
			float cellAscent = _font.FontFamily.GetCellAscent(_font.Style);
			float cellAscentPixel = finalSize * cellAscent / emHeight;
			float cellDescent = _font.FontFamily.GetCellDescent(_font.Style);
			float cellDescentPixel = finalSize * cellDescent / emHeight;
			float lineSpacing = _font.FontFamily.GetLineSpacing(_font.Style);
			float lineSpacingPixel = finalSize * lineSpacing / emHeight;

			//size를 focus 위치 기준으로 재보정
			PointF offset = drawPoint;
			float diff = (lineSpacingPixel - (cellAscentPixel + cellDescentPixel));
			offset.Y += Unit.Pixel2Decimillimeter(diff, 1, 96);

			return offset;
		}

		private float GetOriginPointY(float pointY)
		{
			// Same leading adjustment as GetTextDrawPoint, applied to a single Y value.
			float finalSize = Unit.Pt2Pixel(_font.Size);
			int emHeight = _font.FontFamily.GetEmHeight(_font.Style);
			float cellAscent = _font.FontFamily.GetCellAscent(_font.Style);
			float cellAscentPixel = finalSize * cellAscent / emHeight;
			float cellDescent = _font.FontFamily.GetCellDescent(_font.Style);
			float cellDescentPixel = finalSize * cellDescent / emHeight;
			float lineSpacing = _font.FontFamily.GetLineSpacing(_font.Style);
			float lineSpacingPixel = finalSize * lineSpacing / emHeight;

			//size를 focus 위치 기준으로 재보정
			float offset = pointY;
			float diff = (lineSpacingPixel - (cellAscentPixel + cellDescentPixel));
			offset += Unit.Pixel2Decimillimeter(diff, 1, 96);

			return offset;
		}

		private float GetOriginHeight()
		{
			// Ascent plus descent in layout units; underline is drawn at this depth below the row
			// top and strikeout at 52 percent of it.
			float finalSize = Unit.Pt2Pixel(_font.Size);
			int emHeight = _font.FontFamily.GetEmHeight(_font.Style);
			float cellAscent = _font.FontFamily.GetCellAscent(_font.Style);
			float cellAscentPixel = finalSize * cellAscent / emHeight;
			float cellDescent = _font.FontFamily.GetCellDescent(_font.Style);
			float cellDescentPixel = finalSize * cellDescent / emHeight;

			return Unit.Pixel2Decimillimeter(cellAscentPixel + cellDescentPixel, 1, 96);
		}

		private void DrawStrikeout(MillimeterGraphics g, TextRow textRow)
		{
			using (Pen pen = new Pen(_foreColor))
			{
				if (textRow.CharInfoList.Count > 0)
				{
					if (_fontStrikeoutVisible)
					{
						// The pen is a tenth of the font size in pixels wide, and the line runs
						// from the first character's left edge to the last character's right edge;
						// a line of zero length is not drawn.
						pen.Width = Unit.Pt2Pixel(_font.Size / 10.0f);

						PointF start = new PointF(
							textRow.CharInfoList[0].Location.X,
							textRow.StartPointY + GetOriginHeight() * 0.52f
							);
						PointF end = new PointF(
							textRow.CharInfoList[textRow.CharInfoList.Count - 1].Location.X + textRow.CharInfoList[textRow.CharInfoList.Count - 1].Size.Width,
							textRow.StartPointY + GetOriginHeight() * 0.52f
							);

						if (start.X == end.X)
							return;  //whitespace drawing error support

						g.DrawLine(pen, start, end);
					}
				}
			}
		}

		private void DrawUnderline(MillimeterGraphics g, TextRow textRow)
		{
			using (Pen pen = new Pen(_foreColor))
			{
				// Same width rule as strikeout but rounded to whole pixels, drawn at the full
				// ascent-plus-descent depth.
				pen.Width = (float)Math.Round(Unit.Pt2Pixel(_font.Size / 10f));

				if (textRow.CharInfoList.Count > 0)
				{
					if (_fontUnderLineVisible)
					{
						PointF start = new PointF(
							textRow.CharInfoList[0].Location.X,
							textRow.StartPointY + GetOriginHeight()
							);
						PointF end = new PointF(
							textRow.CharInfoList[textRow.CharInfoList.Count - 1].Location.X + textRow.CharInfoList[textRow.CharInfoList.Count - 1].Size.Width,
							textRow.StartPointY + GetOriginHeight()
							);

						if (start.X == end.X)
							return;  //whitespace drawing error support

						g.DrawLine(pen, start, end);
					}
				}
			}
		}

		//draw style과 text 처리 부분
		private bool _fontStrikeoutVisible;
		/// <summary>
		/// Text layout state written by SetTextDrawInfo and the layout steps and read by the
		/// parameterless DrawText, so each control holds one text layout at a time.
		/// </summary>
		private bool _fontUnderLineVisible;
		private List<CharInfomation> _charInfoList = new List<CharInfomation>();

		private string _text = string.Empty;
		private Font _font;
		private Color _foreColor;
		private VerticalAlign _verticalAlign; //style
		private HorizontalAlign _horizontalAlign; //style
		private WordBreakType _wordBreakType = WordBreakType.None;
		private Padding _margin;
		private Point _drawOffSet = Point.Empty;
		private List<TextRow> _textRowList = new List<TextRow>();
		private int _lettersSpace;
		private int _linesSpace;
		private bool _isNonNewLine;

		/// <summary>
		/// Area the rows are laid out in, set from the rectangle passed to SetTextDrawInfo.
		/// </summary>
		private RectangleF _textArea;
		#endregion
	}
}
