/*
 * Implements a form radio-button element that takes its properties from XML attributes, draws a
 * round or check-box-style icon beside its text, and passes clicks on to its parent RadioSelect.
 * Both view and design drawing go through DrawRadioButton. It refreshes the icon colours from the
 * page's JSON style, lays out the text, then places and paints the icon. The icon rectangle
 * _radioArea is shared state: drawing sets it and the click handler hit-tests against it. A click
 * locks mouse input on the host page views, and the next DrawIcon releases that lock, so each lock
 * lasts until the next repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls {
	/// <summary>
	/// Holds one choice inside a RadioSelect group; its Value must stay non-blank, free of commas
	/// and spaces, and unique among its siblings.
	/// </summary>
	public class RadioButton : EntryBase, IFontEdit, ITextAlign {
		/// <summary>
		/// Default icon width and height, in the same units as Size and AbsoluteLocation.
		/// </summary>
		private const int RADIO_AREA_SIZE = 40;
		/// <summary>
		/// Written only through the CheckBoxShape setter; Bracket draws bracket corners in
		/// check-box mode, and any other value draws a full rectangle.
		/// </summary>
		private CheckBoxShapeType _checkBoxShape;
		private bool _selected;
		private bool _useCheckSelectionGuide;
		private bool _checkboxDisplay;
		private bool _isChkEventReceiveControlArea;
		/// <summary>
		/// Set when a click locks mouse input on the host page views; DrawIcon clears it after it
		/// has released that lock.
		/// </summary>
		private bool IsCurrentLockControl;
		/// <summary>
		/// Hides the base member with "new" and has no getter, so the shape can be written but not
		/// read back.
		/// </summary>
		public new CheckBoxShapeType CheckBoxShape {
			set { _checkBoxShape = value; }
		}

		#region appearance

		[ Category("Appearance") ]
		[ AttributeName("check-shape-width") ]
		[ DynamicPropertyTarget(DynamicPropertyTargetMode.None) ]
		[ DisplayName("체크 굵기") ]
		[ TypeConverter(typeof(ValueTypesConverter)) ]
		public CheckBoxCheckShapeWidthType CheckShapeWidth {
			// The enum's integer value divides the icon's smaller side to give the check-mark
			// stroke width, so a larger value draws a thinner stroke.
			get { return _checkShapeWidth; }
			set { _checkShapeWidth = value; }
		}

		[ Category("Appearance") ]
		[ AttributeName("vertical-align") ]
		[ DynamicPropertyTarget(DynamicPropertyTargetMode.None) ]
		[ DisplayName("세로 정렬") ]
		[ TypeConverter(typeof(ValueTypesConverter)) ]
		public VerticalAlign VerticalAlign { get; set; }

		[ Category("Appearance") ]
		[ AttributeName("horizontal-align") ]
		[ DynamicPropertyTarget(DynamicPropertyTargetMode.None) ]
		[ DisplayName("가로 정렬") ]
		[ TypeConverter(typeof(ValueTypesConverter)) ]
		public HorizontalAlign HorizontalAlign { get; set; }

		[Category("Appearance")]
		[AttributeName("font")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("글꼴")]
		public System.Drawing.Font Font {
			get;
			set;
		}

		[ Category("Appearance") ]
		[ AttributeName("fore-color") ]
		[ DynamicPropertyTarget(DynamicPropertyTargetMode.Both) ]
		[ DisplayName("글자 색") ]
		public System.Drawing.Color ForeColor {
			get;
			set;
		}

		[ Category("Appearance") ]
		[ AttributeName("radiobutton-icon-size") ]
		[ DynamicPropertyTarget(DynamicPropertyTargetMode.None) ]
		[ DisplayName("아이콘 크기") ]
		public Size RadioButtonIconSize {
			// Sets the size of _radioArea on every draw; the default is 40 by 40.
			get { return _radioButtonIconSize; }
			set { _radioButtonIconSize = value; }
		}

		#endregion
		
		#region data
		[Category("Data")]
		[AttributeName("selected")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("선택")]
		public bool Selected {
			get { return _selected; }
			set {
				_selected = value;
			}
		}

		[Category("Data")]
		[AttributeName("value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("값")]
		public string Value {
			get { return _value; }
			set {
				// Records a change only when there was an earlier value, the new one differs and
				// the viewer is initialized; this happens before the new value is validated below.
				if((_value != null) && (!_value.Equals(value)) && CheckViewerInitialized())
					ChangedControls.Add(this, "value", value);

				// A value is rejected if it is blank, contains a comma or space, or equals a
				// sibling's value; these checks run only under a RadioSelect parent.
				if(!IsBlankOrOverlapValue(value)) {
					_value = value;
				}
				else {
					// When interactive, a warning is shown and the old value is kept; while
					// loading from XML, a parent that is also a CheckSelect supplies a generated
					// non-duplicate value, and otherwise _value is left unchanged.
					if(!IsLoadingMode) {
						MessageBox.Show(Resources.msg_warn_base_08, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else {
						var checkSelect = ParentElement as CheckSelect;
						if(checkSelect != null) {
							_value = checkSelect.GetNonDuplicateValue("value", checkSelect.ControlList.Count);
						}
					}
				}
			}
		}

		[Category("Behavior")]
		[AttributeName("use-check-selection-guide")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("라디오 선택 가이드 사용")]
		public bool UseCheckSelectionGuide {
			get { return _useCheckSelectionGuide; }
			set { _useCheckSelectionGuide = value; }
		}

		[Category("Data")]
		[AttributeName("text")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("텍스트")]
		public string Text {
			get { return _text; }
			set { _text = value; }
		}

		[ Category("Behavior") ]
		[ AttributeName("text-visible") ]
		[ DynamicPropertyTarget(DynamicPropertyTargetMode.Both) ]
		[ DisplayName("텍스트 표현") ]
		public bool TextVisible {
			get { return _textVisible; }
			set { _textVisible = value; }
		}

		/// <summary>
		/// DrawRadioButton overwrites this from a RadioSelect parent on every draw, so a direct
		/// assignment only lasts when there is no such parent.
		/// </summary>
		[ Browsable(false) ]
		public bool CheckboxDisplay {
			get { return _checkboxDisplay; }
			set { _checkboxDisplay = value; }
		}
		#endregion

		/// <summary>
		/// When true, the whole control bounds accept selection clicks instead of only the icon
		/// rectangle.
		/// </summary>
		[Category("Behavior")]
		[AttributeName("is-chk-event-receive-control-area")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("선택영역 전체")]
		public bool IsChkEventReceiveControlArea {
			get { return _isChkEventReceiveControlArea; }
			set { _isChkEventReceiveControlArea = value; }
		}
		#region
		[ Browsable(false) ]
		public new string AccessibleName {
			get { return base.AccessibleName; }
			set { base.AccessibleName = value; }
		}

		[ Browsable(false) ]
		public new int AccessibleControlOrder {
			get { return base.AccessibleControlOrder; }
			set { base.AccessibleControlOrder = value; }
		}
		[ Browsable(false) ]
		public new int InputControlOrder {
			get { return base.InputControlOrder; }
			set { base.InputControlOrder = value; }
		}

		[AttributeName("size")]
		[Browsable(true)]
		[Category("Layout")]
		public override Size Size {
			get { return base.Size; }
			set {
				// In design mode, an actual size change under a RadioSelect parent first releases
				// the parent's editor, then the new size is applied.
				if(IsDesignMode && ParentElement != null) {
					if(!Size.Equals(value)) {
						var radioSelect = ParentElement as RadioSelect;
						if(radioSelect != null) {
							radioSelect.ReleaseEditor();
						}
					}
				}
				base.Size = value;
			}
		}

		[ AttributeName("enable") ]
		[ Browsable(true) ]
		[ Category("Behavior") ]
		[ DisplayName("활성화") ]
		public override bool Enable {
			get { return _enable; }
			set { _enable = value; }
		}

		[ Browsable(false) ]
		public override bool ValueHideOnEditing {
			get { return base.ValueHideOnEditing; }
			set { base.ValueHideOnEditing = value; }
		}

		[ Browsable(false) ]
		public override string ChangeControlsValueByCondition {
			get { return base.ChangeControlsValueByCondition; }
			set { base.ChangeControlsValueByCondition = value; }
		}
		#endregion

		/// <summary>
		/// Backs Enable here instead of in the base class; OnMouseClick reads it through the
		/// property.
		/// </summary>
		private bool _enable = true;
		private CheckBoxCheckShapeWidthType _checkShapeWidth = CheckBoxCheckShapeWidthType.DefaultLine;
		private Size _radioButtonIconSize = new Size(RADIO_AREA_SIZE, RADIO_AREA_SIZE);
		/// <summary>
		/// Icon rectangle in absolute coordinates, recomputed on every draw; it stays empty until
		/// the first draw, so an icon-only hit test finds nothing before then.
		/// </summary>
		private Rectangle _radioArea = Rectangle.Empty;
		/// <summary>
		/// Starts as an empty string, so the getter returns non-null before any assignment.
		/// </summary>
		private string _value = string.Empty;
		private string _text = "text";
		private bool _textVisible = true;
		private Color _radioButtonIconBorderColor = Color.FromArgb(255, 0, 0, 0);
		/// <summary>
		/// Alpha 0 makes the default icon background fully transparent, which lets the selection
		/// guide show through.
		/// </summary>
		private Color _radioButtonIconBackgroundColor = Color.FromArgb(0, 255, 255, 255);
		private Color _radioButtonIconSelectColor = Color.FromArgb(255, 0, 0, 0);
		/// <summary>
		/// Partly transparent grey, so the guide looks fainter than the selected mark.
		/// </summary>
		private Color _radioButtonIconGuideColor = Color.FromArgb(190, 194, 194, 194);

		public RadioButton() {
		}

		public override void InitializeObject(XmlElement xmlElement) {
			// While IsLoadingMode is true, a blank or duplicate value from XML is replaced
			// silently instead of raising a message box; the flag is cleared before the base
			// initialization runs.
			IsLoadingMode = true;

			foreach(XmlAttribute xmlAttribute in xmlElement.Attributes) {
				TypeFormattingUtility.SetObjectValue(this, xmlAttribute.Name, xmlAttribute.Value);
			}

			IsLoadingMode = false;

			base.InitializeObject(xmlElement);
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false) {
			// Draws the text, then the icon, before the base drawing.
			if(IsUpdateSkipCase(g)) {
				return;
			}
			DrawRadioButton(g, bDrawValueOnly);

			base.UpdateView(g, bDrawValueOnly);
		}

		/// <summary>
		/// Only performs the skip check and draws nothing; the value is drawn by UpdateView.
		/// </summary>
		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false) {
			if(IsUpdateSkipCase(g)) {
				return;
			}
		}

		public override void UpdateDesignView(MillimeterGraphics g) {
			DrawRadioButton(g);

			base.UpdateDesignView(g);
		}

		/// <summary>
		/// Reads the original page view's icon style JSON and overrides each colour whose key is
		/// present and non-null. Missing keys keep the colour from earlier draws, and a parse
		/// failure or a non-object result returns without changes.
		/// </summary>
		private void UpdateIconStyle() {

			var pageView = GetHostControl() as PageViewBase;
			if(pageView != null) {
				var iconJson = pageView.GetOriginalPageView().SetRadioButtonIconStyleJson;

				if(string.IsNullOrEmpty(iconJson)) {
					return;
				}

				object iconStyles = null;
				try {
					iconStyles = fastJSON.JSON.Parse(iconJson);
				}
				catch(Exception) {
					return;
				}

				var dicIconStyles = iconStyles as Dictionary<string, object>;
				if(dicIconStyles == null) {
					return;
				}
				if(dicIconStyles.ContainsKey("border-color")) {
					var color = dicIconStyles["border-color"];
					if(color != null) {
						var colorValue = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
						_radioButtonIconBorderColor = colorValue;
					}
				}
				if(dicIconStyles.ContainsKey("background-color")) {
					var color = dicIconStyles["background-color"];
					if(color != null) {
						var colorValue = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
						_radioButtonIconBackgroundColor = colorValue;
					}
				}
				if(dicIconStyles.ContainsKey("select-color")) {
					var color = dicIconStyles["select-color"];
					if(color != null) {
						var colorValue = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
						_radioButtonIconSelectColor = colorValue;
					}
				}
				if(dicIconStyles.ContainsKey("guide-color")) {
					var color = dicIconStyles["guide-color"];
					if(color != null) {
						var colorValue = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
						_radioButtonIconGuideColor = colorValue;
					}
				}
			}
			
			
		}

		/// <summary>
		/// Draws in order: background and border, the text, then the icon. The icon position
		/// depends on where DrawText put the text, so these steps must stay in this order.
		/// </summary>
		private void DrawRadioButton(MillimeterGraphics g, bool bDrawValueOnly = false) {
			UpdateIconStyle();
			var radioSelect = ParentElement as RadioSelect;
			if(radioSelect != null) {
				CheckboxDisplay = radioSelect.CheckboxDisplay;
			}
			var controlArea = new Rectangle(AbsoluteLocation, Size);

			// Initial icon position: the left edge comes after the left margin plus the border
			// width, converted from points and rounded up. The icon is centred vertically; with Y
			// 100, height 60 and icon 40, Y = 100 + 20/2 = 110.
			_radioArea = new Rectangle(controlArea.Left + Margin.Left + (int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)), controlArea.Y + (controlArea.Height - _radioButtonIconSize.Height) / 2,
					_radioButtonIconSize.Width, _radioButtonIconSize.Height);

			DrawShape(controlArea, g);

			var lastClipRegion = SetClipRect(g, controlArea, BorderWidth);
			var drawArea = GetDrawArea(controlArea, BorderWidth, Margin);
			// Text starts 10 units right of the icon; with an icon at X 20 and width 40, the text
			// starts at 70 and loses 50 units of width.
			drawArea.Width -= _radioArea.Width + 10;
			drawArea.X = _radioArea.X + _radioArea.Width + 10;
			//RadioButton 에서는 radioSelect parent가 있을경우 TextVsible옵션을 따르지만, 줄바뀜 옵션을 묶음컨트롤에서 임의로 옵션을 사용할수 있도록하기위해
			//parentElement의 CallTextVisible값을 보지않고 기본값을 따르도록한다.
			if(TextVisible) {
				SetTextDrawInfo(drawArea, Text, Font, ForeColor, VerticalAlign, HorizontalAlign, 0, 0, true);
			}
			else {
				SetTextDrawInfo(drawArea, Text, Font, Color.Transparent, VerticalAlign, HorizontalAlign, 0, 0, true);
			}

			var pos = DrawText(g, bDrawValueOnly);

			// An empty position places the icon by alignment alone. With right alignment, Left 0,
			// width 300, border 3, right margin 5 and icon 40, X = 300 - (3 + 5 + 40) = 252.
			if(pos == PointF.Empty) {
				var orignalX = .0;
				var originalY = .0;

				//elemnt그룹밖으로 드래그로 빠진경우 일 경우 원래의 포지션을 리턴하도록 한다
				if(HorizontalAlign == HorizontalAlign.Left) {
					orignalX = (controlArea.Left + (int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Left);
				}
				else if(HorizontalAlign == HorizontalAlign.Right) {
					orignalX = (controlArea.Left + controlArea.Width - ((int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Right + RadioButtonIconSize.Width));
				}
				else {
					orignalX = (controlArea.Left + (controlArea.Width /2) - RadioButtonIconSize.Width / 2);
				}

				if(VerticalAlign == VerticalAlign.Top) {
					originalY = (controlArea.Top + (int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Top);
				}
				else if(VerticalAlign == VerticalAlign.Bottom) {
					originalY = (controlArea.Bottom - ((int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Bottom+ RadioButtonIconSize.Height));
				}
				else {
					originalY = (controlArea.Top + (controlArea.Height /2) - RadioButtonIconSize.Height/2);
				}
				_radioArea = new Rectangle((int)orignalX, (int)originalY,
						RadioButtonIconSize.Width, RadioButtonIconSize.Height);
			}
			else {
				// Otherwise the icon sits 10 units left of the text start, centred on the text
				// height; with pos (70,110), text height 30 and icon 40, Y = 110 + 15 - 20 = 105.
				var textSize = g.MeasureString(Text, Font);
				_radioArea = new Rectangle((int)pos.X - _radioArea.Width - 10, (int)pos.Y + (int)(textSize.Height / 2) - (int)(RadioButtonIconSize.Height / 2), RadioButtonIconSize.Width, RadioButtonIconSize.Height);
			}
			// Drawn while the control-area clip is still active, so any part of the icon outside
			// the control is cut off before the clip is reset.
			DrawIcon(g);
			ResetClipRect(g, lastClipRegion);
		}

		private void DrawIcon(MillimeterGraphics g) {
			// Releases the lock a click set: the lock is cleared on the host view and on its
			// mirror or original view, and that view is repainted.
			if(IsCurrentLockControl) {
				var hostPageView = GetHostControl() as PageViewBase;
				if(hostPageView != null) {
					hostPageView.IsMouseLock = false;
					if(hostPageView.MirrorPageView != null) {
						hostPageView.MirrorPageView.IsMouseLock = false;
						hostPageView.MirrorPageView.Invalidate(true);
					}
					else if(hostPageView.OriginalView != null) {
						hostPageView.OriginalView.IsMouseLock = false;
						hostPageView.OriginalView.Invalidate(true);
					}
				}
				IsCurrentLockControl = false;
			}

			// The guide is painted before the button, and the button's background is filled over
			// it, so the guide only shows through a background with transparency.
			if(CheckboxDisplay) {
				if(UseCheckSelectionGuide) {
					DrawCheckSelectionGuide(g);
				}
				DrawCheckBoxStyleButton(g);
			}
			else {
				if(UseCheckSelectionGuide) {
					DrawRadioSelectionGuide(g);
				}
				DrawRadioStyleButton(g);	
			}
			
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			// Clicks act only at runtime, and only when this control, any RadioSelect parent and
			// visibility all allow it and CheckForParentEnable returns false; the base handler
			// runs in every case.
			bool isParentsEnable = true;
			var parentElement = ParentElement as RadioSelect;
			if(parentElement != null) {
				if(parentElement.Enable) {
					isParentsEnable = true;
				}
				else {
					isParentsEnable = false;
				}
			}
			if(!IsDesignMode && Enable && isParentsEnable && Visible && !CheckForParentEnable()) {
				RadioButton_MouseClick(e);
			}

			base.OnMouseClick(e);
		}

		/// <summary>
		/// Returns false for every value when the parent is not a RadioSelect. With siblings "a"
		/// and "b", setting "b" on a third button returns true.
		/// </summary>
		private bool IsBlankOrOverlapValue(string value) {
			var radioSelect = ParentElement as RadioSelect;
			if(radioSelect != null) {
				if(string.IsNullOrEmpty(value)) {
					return true;
				}
				if(value.Contains(",") || value.Contains(" ")) {
					return true;
				}

				// Treats every entry in ControlList as a RadioButton and compares against each
				// sibling's Value.
				foreach(RadioButton radioButton in radioSelect.ControlList) {
					if(radioButton != this && radioButton.Value.Equals(value)) {
						return true;
					}
				}
			}
			return false;
		}

		private void RadioButton_MouseClick(MouseEventArgs e) {
			var radioButtonRectArea = Rectangle.Empty;
			if (IsChkEventReceiveControlArea)
			{
				// Converts the hit area to control-local coordinates, which is how e.Location is
				// tested. For example, AbsoluteLocation (200,100) and _radioArea at (220,110)
				// become (20,10).
				radioButtonRectArea = new Rectangle(new Point(0, 0), Size);
			}
			else
			{
				radioButtonRectArea = _radioArea;
				radioButtonRectArea.Location = Point.Subtract(radioButtonRectArea.Location, new Size(AbsoluteLocation.X, AbsoluteLocation.Y));
			}

			if(radioButtonRectArea.Contains(e.Location) && CheckViewerInitialized() && !IsDesignMode) {
				var originalPageView = GetHostControl() as PageViewBase;
				if(originalPageView != null) {
					// Locks mouse input on the host view and on its mirror or original view;
					// DrawIcon releases the lock on the repaint requested below.
					originalPageView.IsMouseLock = true;
					if(originalPageView.MirrorPageView != null) {
						originalPageView.MirrorPageView.IsMouseLock = true;
					}
					else if(originalPageView.OriginalView != null) {
						originalPageView.OriginalView.IsMouseLock = true;
					}
					IsCurrentLockControl = true;
				}

				var radioSelect = ParentElement as RadioSelect;
				if(radioSelect != null) {
					// Clicking an already selected button clears the group's value when
					// ReleaseWhenAgainSelect is set, and otherwise sends its own value again.
					// Clicking an unselected button marks it and sends its value.
					if(Selected) {
						Selected = true;
						if(radioSelect.ReleaseWhenAgainSelect) {
							radioSelect.SetSelectedRadioButtonValue("");
						}
						else {
							radioSelect.SetSelectedRadioButtonValue(Value);
						}
					}
					else {
						Selected = true;
						radioSelect.SetSelectedRadioButtonValue(Value);
					}
					
				}
				var rsElement = ParentElement as RadioSelect;
				if(rsElement != null) {
					rsElement.UpdateChildFocusState(this);
				}

				// This repaint runs DrawIcon, which releases the mouse lock taken above.
				GetHostControl().Invalidate(true);
			}
			// Runs for every click that reaches this handler, including clicks outside the hit
			// area.
			FocusID();
		}

		public override void OnBeforeCommandDo(DocumentElementBase changedElement, object transUnitObject) {
			// changedElement must be a RadioButton; only a difference in Selected is passed on to
			// the page designer.
			var radioButton = changedElement as RadioButton;
			if(!radioButton.Selected.Equals(Selected)) {
				GetHostControl();

				PageDesignRef.RadioButtonSelectedChange(this, transUnitObject, changedElement);				
			}
		}

		/// <summary>
		/// Fills the background and draws the border over the whole control area; the border width
		/// is converted from points to pixels.
		/// </summary>
		private void DrawShape(Rectangle controlArea, MillimeterGraphics g) {
			if(BackgroundColorVisible) {
				using(var brush = new SolidBrush(BackgroundColor)) {
					g.FillRectangle(brush, controlArea);
				}
			}

			if(BorderVisible) {
				using(var pen = new Pen(BorderColor)) {
					pen.DashStyle = (DashStyle)BorderDashStyle;
					pen.Width = Unit.Pt2Pixel(BorderWidth);

					g.DrawRectangle(pen, controlArea);
				}
			}

		}

		/// <summary>
		/// Draws the same two-stroke check mark as a selected check box, but in the guide colour.
		/// For a 40 by 40 icon, the strokes run from (X+6.67, Y+8) to (X+20, Y+30), then up to
		/// (Right-4, Top-8), ending above the box.
		/// </summary>
		private void DrawCheckSelectionGuide(MillimeterGraphics g) {
			g.SmoothingMode = SmoothingMode.AntiAlias;

			using(var pen = new Pen(_radioButtonIconGuideColor)) {
				float decimillimeterValue = RadioButtonIconSize.Width < RadioButtonIconSize.Height ? RadioButtonIconSize.Width : RadioButtonIconSize.Height;
				// The stroke is the smaller icon side divided by the width enum's integer value;
				// for 40 and a value of 8 this gives 5 before conversion to pixels.
				var penValue = decimillimeterValue / (int)_checkShapeWidth;

				pen.StartCap = LineCap.Triangle;
				pen.EndCap = LineCap.Triangle;
				pen.Width = Unit.Decimillimeter2Pixel(penValue, 1.0);
				g.SmoothingMode = SmoothingMode.AntiAlias;

				float StartPointX = decimillimeterValue / 6;
				float StartPointY = decimillimeterValue / 5;
				float EndPointX = _radioArea.Width / 2;
				float EndPointY = _radioArea.Height / 2 + _radioArea.Height / 4;

				float MiddlePointX = _radioArea.Width / 2;
				float MiddlePointY = _radioArea.Height / 2 + _radioArea.Height / 4;
				float FinalEndPointX = decimillimeterValue / 10;
				float FinalEndPointY = decimillimeterValue / 5;
				g.DrawLine(pen, _radioArea.X + StartPointX, _radioArea.Y + StartPointY, _radioArea.X + EndPointX, _radioArea.Y + EndPointY);
				g.DrawLine(pen, _radioArea.X + MiddlePointX, _radioArea.Y + MiddlePointY, _radioArea.Right - FinalEndPointX, _radioArea.Top - FinalEndPointY);
			}
			g.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// Fills a circle half the icon's size, centred in it; for a 40-unit icon it starts at
		/// X+10, Y+10 with a size of 20.
		/// </summary>
		private void DrawRadioSelectionGuide(MillimeterGraphics g) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(var brush = new SolidBrush(_radioButtonIconGuideColor)) {
				var arc = new Rectangle(_radioArea.X + (_radioArea.Width /4), _radioArea.Y + (_radioArea.Height / 4),
					_radioArea.Width / 2, _radioArea.Height / 2);
				g.FillEllipse(brush, arc);
			}
			g.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// Fills the box, outlines it as a rectangle or brackets, and adds the check mark when
		/// Selected. The bracket stubs are one fifth of the width, so 8 units on a 40-unit icon.
		/// </summary>
		private void DrawCheckBoxStyleButton(MillimeterGraphics g) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(var brush = new SolidBrush(_radioButtonIconBackgroundColor)) {
				g.FillRectangle(brush, _radioArea);
			}

			using(var pen = new Pen(_radioButtonIconBorderColor)) {
				if(_checkBoxShape == CheckBoxShapeType.Bracket) {
					g.DrawLine(pen, new Point(_radioArea.Left, _radioArea.Top),
						new Point(_radioArea.Left, _radioArea.Bottom));
					g.DrawLine(pen, new Point(_radioArea.Right, _radioArea.Top),
						new Point(_radioArea.Right, _radioArea.Bottom));

					int shorterHorizontalLength = (_radioArea.Right - _radioArea.Left) / 5;
					g.DrawLine(pen, new Point(_radioArea.Left, _radioArea.Top),
						new Point(_radioArea.Left + shorterHorizontalLength, _radioArea.Top));
					g.DrawLine(pen, new Point(_radioArea.Right, _radioArea.Top),
						new Point(_radioArea.Right - shorterHorizontalLength, _radioArea.Top));

					g.DrawLine(pen, new Point(_radioArea.Left, _radioArea.Bottom),
						new Point(_radioArea.Left + shorterHorizontalLength, _radioArea.Bottom));
					g.DrawLine(pen, new Point(_radioArea.Right, _radioArea.Bottom),
						new Point(_radioArea.Right - shorterHorizontalLength, _radioArea.Bottom));
				}
				else {
					g.DrawRectangle(pen, _radioArea);
				}
			}

			using(var brush = new Pen(_radioButtonIconSelectColor)) {
				if(Selected) {
					float decimillimeterValue = RadioButtonIconSize.Width < RadioButtonIconSize.Height ? RadioButtonIconSize.Width : RadioButtonIconSize.Height;
					var penValue = decimillimeterValue / (int)_checkShapeWidth;

					brush.StartCap = LineCap.Triangle;
					brush.EndCap = LineCap.Triangle;
					brush.Width = Unit.Decimillimeter2Pixel(penValue, 1.0);
					g.SmoothingMode = SmoothingMode.AntiAlias;

					float StartPointX = decimillimeterValue / 6;
					float StartPointY = decimillimeterValue / 5;
					float EndPointX = _radioArea.Width / 2;
					float EndPointY = _radioArea.Height / 2 + _radioArea.Height / 4;

					float MiddlePointX = _radioArea.Width / 2;
					float MiddlePointY = _radioArea.Height / 2 + _radioArea.Height / 4;
					float FinalEndPointX = decimillimeterValue / 10;
					float FinalEndPointY = decimillimeterValue / 5;
					g.DrawLine(brush, _radioArea.X + StartPointX, _radioArea.Y + StartPointY, _radioArea.X + EndPointX, _radioArea.Y + EndPointY);
					g.DrawLine(brush, _radioArea.X + MiddlePointX, _radioArea.Y + MiddlePointY, _radioArea.Right - FinalEndPointX, _radioArea.Top - FinalEndPointY);
				}
			}
			g.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// Draws a filled circle with a border and, when Selected, an inner dot of half the size.
		/// Integer division runs before the float cast, so a 41-unit icon gives an offset of 10 and
		/// a dot of 20.
		/// </summary>
		private void DrawRadioStyleButton(MillimeterGraphics g) {
			g.SmoothingMode = SmoothingMode.AntiAlias;

			var radioIconArea = new RectangleF(_radioArea.X, _radioArea.Y, _radioArea.Width, _radioArea.Height);

			using(var brush = new SolidBrush(_radioButtonIconBackgroundColor)) {
				g.FillEllipse(brush, radioIconArea);
			}

			using(var pen = new Pen(_radioButtonIconBorderColor)) {
				g.DrawEllipse(pen, radioIconArea);
			}

			using(var brush = new SolidBrush(_radioButtonIconSelectColor)) {
				if(Selected) {
					var selectedArea = new RectangleF((float)(_radioArea.X + _radioArea.Width / 4), (float)(_radioArea.Y + _radioArea.Height / 4),
						(float)(_radioArea.Width / 2), (float)(_radioArea.Height / 2));

					g.FillEllipse(brush, selectedArea);
				}
			}
			// Smoothing goes back to Default, so later drawing on the shared graphics is not
			// anti-aliased.
			g.SmoothingMode = SmoothingMode.Default;
		}

	}
}
