/*
 * Shows a date value as a drawn box with a calendar icon and edits it through a calendar popup.
 * Values come from XML attributes, from system, transform or script fields, or from the user.
 * UpdateView and UpdateViewValue resolve field values and then draw, while a click or design
 * double-click opens the popup through SetEditFocus. ReleaseEditor writes the chosen date back
 * through the Value setter, which records the change, shares it with repeat sections, clears the
 * required error and runs condition and script reactions. The popup lives in _dtpDynamic from
 * SetEditFocus until ReleaseEditor or CloseUpEditor removes it, and datePickerExitMode makes the
 * close handlers release it once per opening.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.PlugInIF;
using ZalraRia.eForm.Base.Document;
using System.Globalization;

namespace ZalraRia.eForm.Base.Controls {
	/// <summary>
	/// 날짜 선택 컨트롤
	/// </summary>
	[Designer(typeof(DatePickerDesigner), typeof(IDesigner))]
	[AttributeName("date-picker"), AccessibleName(typeof(Properties.Resources), "acce_name_ctrl_type_DatePicker")]
	public class DatePicker : EntryBase, IFontEdit, IParameterField, IContainsValue, ITransformField, IRequiredInput, IDataField, ISystemField, ITextAlign, IDataFormatting, IEditingTextDesign, IScriptField, IEasyInput {
		/// <summary>
		/// Width cut from the right of the box for the calendar icon, in the same units as Size;
		/// DrawDatePicker also narrows the text area by this amount so text never runs under the
		/// icon.
		/// </summary>
		private const int DETE_PICKER_ICON_AREA_SIZE = 70;
		/// <summary>
		/// Base64 image decoded again by Base64StringToImage on each DrawIcon call.
		/// </summary>
		private const string DATE_PICKER_ICON = "iVBORw0KGgoAAAANSUhEUgAAABoAAAAQCAYAAAAI0W+oAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAE6SURBVDhP3ZTLSgJRHMZ9wDbRtoW7wAfoCdpFO19BCsIuVCRemdFxbDOLgQgO1FSIIsKUFyxL55NPOGI6xxnwrBr47/5nfue7zCQS//a5OM3gMHUQOdzbygRCgiCAbduLsep1VGsWDNNCuVKF3/ueX0QLiDDOZDrF+GeC0dcv+sPxHNLxR/pAVLSqJF8ycZ830OoO9YEIoRLaRSWEUMltroK39uAPaCd5BNUo7aX3tGs5E6mEkKu7Mp6bvTVFYaCNGRK0SUn2pgTx/hlq3TIssigEMXi2a1UJIefXRTy9figzIiwSwgWCwjKRSs4uC3h88fWUgRVmu2QmUgkh+3u7i4851s1VS1TEdrHCbBeDZya0SypJnxzjodGIZ5EKFOcXZBoGPM8TWymSh4UQcBxnbVzX1QfRclPFS2ZrLtjyrAgvwgAAAABJRU5ErkJggg==";
		private const string DATE_PICKER_ICON_BASE64 = "iVBORw0KGgoAAAANSUhEUgAAABMAAAAUCAYAAABvVQZ0AAAAIGNIUk0AAHolAACAgwAA+f8AAIDpAAB1MAAA6mAAADqYAAAXb5JfxUYAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACJSURBVDhPpY8BDsQgCAT7/09TbQS3KxrAS+YyyyJJHxFZaL/+1zTZucObY7qgS55z3nRz0MEldM7cDf6D04NTN1gG3+Jm+dg13GEVd1hlBv2EDPjeApdRx2zCRdQxm2hRQW+YcBF1zCZcRB2ziRYV9IYJF1HHjLIsZnwwQy+z4HsOdzjXS4jI8wLfUZ1/4Qly5AAAAABJRU5ErkJggg==";

		/// <summary>
		/// When false, the icon is left out of high-DPI output and of documents that exclude
		/// control icons; see DrawDatePicker.
		/// </summary>
		private bool _showControlIconOnPrintOrSaveImage = false;

		private string _value;
		private bool _requiredInput;
		private bool _valueAsDisplay;

		private string _transformField = string.Empty;
		private string _scriptField = string.Empty;
		/// <summary>
		/// Live calendar popup, set in SetEditFocus and set back to null only when
		/// RemovePageViewChildControl reports it removed.
		/// </summary>
		private Calendar.CustomCalendarPopup _dtpDynamic;
		private string _format = string.Empty;
		/// <summary>
		/// Reset to false for each new popup; the first CloseUp or LostFocus sets it so a later one
		/// does not release the editor again.
		/// </summary>
		private bool datePickerExitMode = false;
		private bool _globalParameterValueSync = false;

		public DatePicker() { }

		public override string GetAccessibleVoiceMessage() {
			// A null Value joins as an empty piece, so the message still holds the name and the
			// type text.
			return AccessibleName + " " + Value + " " + Properties.Resources.acce_msg_ctrl_type_datepicker;
		}

		public override void InitializeObject(XmlElement xmlElement) {
			// Each XML attribute goes by name to TypeFormattingUtility.SetObjectValue while
			// IsLoadingMode is true; the flag is cleared before the base initializer runs.
			IsLoadingMode = true;
			foreach (XmlAttribute attr in xmlElement.Attributes) {
				TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
			}
			IsLoadingMode = false;
			base.InitializeObject(xmlElement);
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false) {
			if (IsUpdateSkipCase(g) == true)
				return;

			// A system field is resolved only until a script field has set IsSetDataFieldValue;
			// calls here leave that flag unchanged, so the transform field below runs too and
			// overwrites the system value when both are set.
			if ((SystemField.Equals(SystemFieldType.None) == false) && (IsSetDataFieldValue == false)) {
				SetValueFromField(GetSystemFieldValue(SystemField));
			}
			if ((TransformField.Equals(string.Empty) == false) && (IsSetDataFieldValue == false)) {
				SetValueFromField(GetTransformFieldValue(TransformField));
			}
			// A value-only redraw of a control bound to no parameter, transform or system field
			// stops here, leaving the box, the error overlay and the base drawing untouched.
			if (bDrawValueOnly && (string.IsNullOrEmpty(ParameterField) == true) && (string.IsNullOrEmpty(TransformField) == true) && ((int)SystemField == (int)SystemFieldType.None))
				return;
			DrawDatePicker(g);
			if (RequiredError) { DrawRequiredErrorArea(g); }
			base.UpdateView(g, bDrawValueOnly);
		}
		/// <summary>
		/// Resolves field values like UpdateView but draws no box, text or icon; only the
		/// required-error overlay can be painted.
		/// </summary>
		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false) {
			if (IsUpdateSkipCase(g) == true)
				return;

			if ((SystemField.Equals(SystemFieldType.None) == false) && (IsSetDataFieldValue == false)) {
				SetValueFromField(GetSystemFieldValue(SystemField));
			}
			if ((TransformField.Equals(string.Empty) == false) && (IsSetDataFieldValue == false)) {
				SetValueFromField(GetTransformFieldValue(TransformField));
			}
			if (bDrawValueOnly && (string.IsNullOrEmpty(ParameterField) == true) && (string.IsNullOrEmpty(TransformField) == true) && ((int)SystemField == (int)SystemFieldType.None)) return;
			if (RequiredError) { DrawRequiredErrorArea(g); }
		}

		/// <summary>
		/// 디자인 뷰 업데이트
		/// </summary>
		/// <param name="g">3mm G</param>
		public override void UpdateDesignView(MillimeterGraphics g) {
			// Draws the box without resolving any field, so the design view shows the stored
			// Value.
			DrawDatePicker(g);
			base.UpdateDesignView(g);
		}

		/// <summary>
		/// db 필드 값 설정
		/// </summary>
		/// <param name="fieldValue">db 필드 값</param>
		/// <param name="isBindField">데이터 필드</param>
		/// <param name="isScriptField">스크립트 필드</param>
		public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false) {
			// Field values are never pushed into a control hosted in the designer.
			if (GetHostControl() is PageDesign) {
				return;
			}

			// While the user's own entry is protected, bound field values are dropped;
			// ReleaseEditor sets that protection after a popup choice once the viewer is
			// initialized.
			if (isBindField == true) {
				//사용자 입력값이 우선 적용되도록 사용자 입력 중에는 이 기능을 막는다.
				if (IsProtectingUserEntryValue) { return; }
			}

			var pageView = GetHostControl() as PageViewBase;
			if (pageView != null) {
				// Clears the page view's initializing flag before Value changes.
				pageView.IsInitializePageView = false;
			}

			// Set before the Value assignment so the setter skips DoChangeControlsValueByScript,
			// and so later UpdateView calls stop overwriting the value from system or transform
			// fields.
			if (isScriptField == true)
				IsSetDataFieldValue = true;

			Value = fieldValue;

			// After a script value lands, the owning form refreshes its script-field mapping for
			// this control; without a form nothing happens.
			if (isScriptField == true) {
				var form = ControlBase.GetForm(this);
				if (form != null) {
					form.InitializeScriptFieldMappingToControlValue(this);
				}
			}
		}

		/// <summary>
		/// Has an empty body, so focus-break requests have no effect here.
		/// </summary>
		public void SetFocusBreak(bool isFocusBreak) {
		}

		/// <summary>
		/// 필수값 체크
		/// </summary>
		/// <returns>true/false</returns>
		public bool CheckRequired() {
			// Hidden or disabled controls always pass. An empty value gets one retry from the
			// system field only; transform and script fields are not tried, and the check fails if
			// the value is still empty.
			if (!Visible || !Enable) return true;
			if (string.IsNullOrEmpty(Value)) {
				if ((SystemField.Equals(SystemFieldType.None) == false) && (IsSetDataFieldValue == false)) {
					SetValueFromField(GetSystemFieldValue(SystemField));
				}
				if (string.IsNullOrEmpty(Value) == true) return false;
			}
			return true;
		}

		/// <summary>
		/// Raises the click path with null args; DatePicker_MouseClick does not read them, so the
		/// same enabled, mode and visibility checks apply.
		/// </summary>
		public void OnDatePicker_MouseClick() {
			OnMouseClick(null);
		}

		/// <summary>
		/// 마우스 클릭
		/// </summary>
		/// <param name="e">args</param>
		protected override void OnMouseClick(MouseEventArgs e) {
			// The popup opens only at run time when the control and its parents allow input; the
			// base handler runs in every case.
			if (Enable && !IsDesignMode && Visible && !CheckForParentEnable()) {
				DatePicker_MouseClick(e);
			}
			base.OnMouseClick(e);
		}

		/// <summary>
		/// 마우스 더블 클릭
		/// </summary>
		/// <param name="e">args</param>
		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			// In design mode a double-click, not a single click, opens the popup, which then
			// writes its date through PageDesignRef.
			if (IsDesignMode) {
				DatePicker_MouseClick(e);
			}
			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// 디자인 모드에서 다른 컨트롤 위치로 바뀌었을 때 입력박스 컨트롤이 내부에 포함이 되도록 한다.
		/// </summary>
		/// <param name="e">args</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			// In design mode the event is marked as used when the args are the
			// UseCheckMouseEventArgs type; other args leave it unmarked.
			if (IsDesignMode) {
				UseCheckMouseEventArgs eventArgs = e as UseCheckMouseEventArgs;
				if (eventArgs == null)
					return;
				eventArgs.IsUseEvent = true;
			}
		}

		/// <summary>
		/// 필수 입력오류 영역 변경
		/// </summary>
		/// <param name="g">필수 입력오류</param>
		public void DrawRequiredErrorArea(MillimeterGraphics g) {
			// Nothing is drawn for hidden or disabled controls, which CheckRequired also always
			// passes.
			if (!Visible || !Enable) return;

			// Semi-transparent red (alpha 160) serves as the default, replaced by the original
			// page view's colors when the host is a page view.
			Color fillColor = Color.FromArgb(160, 255, 0, 0);
			Color borderColor = Color.Red;

			PageViewBase pageView = GetHostControl() as PageViewBase;
			if (pageView != null) {
				pageView = pageView.GetOriginalPageView();
				borderColor = pageView.RequiredErrorBoderColor;
				fillColor = pageView.RequiredErrorFillColor;
			}

			// The border is drawn first and the fill is painted over the same rectangle, so the
			// fill's alpha decides how much of the box shows through.
			using (Pen boarderPen = new Pen(borderColor)) {
				boarderPen.Width = Unit.Pt2Pixel(BorderWidth);
				g.DrawRectangle(boarderPen, new Rectangle(AbsoluteLocation, Size));
			}

			using (SolidBrush fillBrush = new SolidBrush(fillColor)) {
				g.FillRectangle(fillBrush, new Rectangle(AbsoluteLocation, Size));
			}
		}

		/// <summary>
		/// Losing main selection closes any open popup through ReleaseEditor.
		/// </summary>
		protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode) {
			if (selectedMode != ControlSeletedMode.MainSelected) {
				ReleaseEditor();
			}
		}

		#region 프로퍼티
		/// <summary>
		/// Hidden from the property grid; reads and writes pass through to the base.
		/// </summary>
		[Browsable(false)]
		public override bool UseFixedTextSpace {
			get { return base.UseFixedTextSpace; }
			set { base.UseFixedTextSpace = value; }
		}

		/// <summary>
		/// 속성창의 글꼴
		/// </summary>
		[Category("Appearance"), AttributeName("font"), DisplayName("글꼴"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		public Font Font { get; set; }

		/// <summary>
		/// 속성창의 글자 색
		/// </summary>
		[Category("Appearance"), AttributeName("fore-color"), DisplayName("글자 색"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public Color ForeColor { get; set; }

		/// <summary>
		/// 속성창의 시스템 필드
		/// </summary>
		[Category("Data"), AttributeName("system-field"), DisplayName("시스템 필드"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ValueTypesConverterSystemField))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public SystemFieldType SystemField { get; set; }

		/// <summary>
		/// 속성창의 파라미터 필드
		/// </summary>
		[Category("Data"), AttributeName("parameter-field"), DisplayName("파라미터 필드"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ParameterField { get; set; }

		[Category("Data"), AttributeName("transform-field"), DisplayName("변형 필드"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TransformField {
			get { return _transformField; }
			set { _transformField = value; }
		}

		/// <summary>
		/// 속성창의 스크립트 필드
		/// </summary>
		[Category("Data"), AttributeName("script-field"), DisplayName("스크립트 필드"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ScriptField {
			get { return _scriptField; }
			set { _scriptField = value; }
		}

		/// <summary>
		/// 데이터 필드
		/// </summary>
		[Category("Data"), AttributeName("data-field"), DisplayName("데이터 필드"), Browsable(true), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string DataField { get; set; }

		[Category("Behavior"), AttributeName("is-save-data"), DisplayName("저장"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool IsSaveData { get; set; }

		/// <summary>
		/// Backs the print and save-image icon rule used in DrawDatePicker.
		/// </summary>
		[Category("Behavior"), AttributeName("show-control-icon-on-print-or-save-image"), DisplayName("출력시 아이콘 표시"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool ShowControlIconOnPrintOrSaveImage {
			get { return _showControlIconOnPrintOrSaveImage; }
			set { _showControlIconOnPrintOrSaveImage = value; }
		}

		/// <summary>
		/// 속성창의 값
		/// </summary>
		[Category("Data"), AttributeName("value"), DisplayName("값"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public string Value {
			// Reads the last stored text, which may be null before any assignment.
			get { return _value; }
			set {
				// The previous value is kept so later steps run only on a real change.
				var orginValue = _value;

				// Only a change from a non-null value is recorded, so the first assignment from
				// null never enters ChangedControls.
				if ((_value != null) && (_value.Equals(value) == false) && (CheckViewerInitialized())) {
					ChangedControls.Add(this, "value", value);
				}
				_value = value;

				//데이터셋, 데이터테이블 바인딩에 의한 값 바인딩과 DB 필드 바인딩, 스크립트 필드 바인딩 값은 리피터 섹션 내부에 있다고 하더라도 공유한다.
				if (CheckViewerInitialized() && (_value != null) && ContainsInRepeatSection()) {
					SetControlValueAllRepeateSection(_value);
				}

				if (CheckViewerInitialized()) {
					// Condition-based property changes run only at run time, on a changed value,
					// when a condition string exists and no such change is already being applied,
					// which keeps them from triggering themselves.
					if (!IsDesignMode && orginValue != value && ChangeControlsValueByCondition != string.Empty &&
						!IsDynamicChangePropertiesSettingMode) {
						//속성 문자열을 이용해 컨트롤 속성 동적 변경을 일으킨다.
						DoChangeControlsValueByCondition(ChangeControlsValueByCondition);
					}

					// Any non-empty value at run time clears the required error here and in all
					// repeat section copies.
					if (!string.IsNullOrEmpty(_value) && !IsDesignMode) {
						RequiredError = false;
						if (ContainsInRepeatSection()) {
							SetControlPropertyAllRepeateSection("RequiredError", "false");
						}
					}
				}

				// Script reactions skip values set during script-field mapping or by
				// SetValueFromField with a script field.
				if (!IsDesignMode && (orginValue != value) && !IsScriptFieldMappingValueMode && !IsSetDataFieldValue) {
					DoChangeControlsValueByScript();
				}

				// Raised on every assignment, even when the value is unchanged.
				ZalraRia.eForm.Base.GlobalEvent.FireOnUpdateMonitoring();
			}
		}

		/// <summary>
		/// 속성창의 세로 정렬
		/// </summary>
		[Category("Appearance"), AttributeName("vertical-align"), DisplayName("세로 정렬"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ValueTypesConverter))]
		public VerticalAlign VerticalAlign { get; set; }

		/// <summary>
		/// 속성창의 가로 정렬
		/// </summary>
		[Category("Appearance"), AttributeName("horizontal-align"), DisplayName("가로 정렬"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[TypeConverter(typeof(ValueTypesConverter))]
		public HorizontalAlign HorizontalAlign { get; set; }

		/// <summary>
		/// 속성창의 필수 입력
		/// </summary>
		[Category("Behavior"), AttributeName("required-input"), DisplayName("필수 입력"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both), Browsable(true)]
		public virtual bool RequiredInput {
			get {
				return _requiredInput;
			}
			set {
				_requiredInput = value;
				// Turning the requirement off also clears a pending error; turning it on leaves
				// the error as it was until CheckRequired runs.
				if (!_requiredInput) RequiredError = _requiredInput;
			}
		}

		[Category("Behavior"), AttributeName("required-error-message"), DisplayName("필수 입력 오류 문자열"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both), Browsable(true)]
		public string RequiredErrorMessage { get; set; }

		[Category("Behavior"), AttributeName("value-as-display"), DisplayName("출력 값으로 저장"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool ValueAsDisplay {
			get { return _valueAsDisplay; }
			set { _valueAsDisplay = value; }
		}

		/// <summary>
		/// 속성창의 출력양식
		/// </summary>
		[Category("Appearance"), AttributeName("format"), DisplayName("출력양식"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public string Format {
			get {
				return _format;
			}
			set {
				// A non-empty format switches an unset formatting type to Custom, for example
				// "yyyy.MM.dd" with FormattingType None gives Custom; an empty format leaves the
				// type as it is.
				if (string.IsNullOrEmpty(value) == false && (int)FormattingType == (int)FormattingType.None) {
					FormattingType = ValueTypes.FormattingType.Custom;
				}
				_format = value;
			}
		}

		[Category("Appearance"), AttributeName("formatting-type"), Browsable(false), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		public FormattingType FormattingType { get; set; }

		[Category("Appearance"), AttributeName("culture"), Browsable(false), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		public string Culture { get; set; }

		/// <summary>
		/// 필수 입력오류
		/// </summary>
		[Browsable(false)]
		public bool RequiredError { get; set; }

		[AttributeName("is-protecting-user-entry-value"), Browsable(false), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		public override bool IsProtectingUserEntryValue {
			get { return base.IsProtectingUserEntryValue; }
			set { base.IsProtectingUserEntryValue = value; }
		}

		/// <summary>
		/// When true, a popup choice is pushed to the global parameter named by ParameterField in
		/// ReleaseEditor.
		/// </summary>
		[Category("Behavior"), DisplayName("전역 파라미터 값 동기 처리"), AttributeName("global-parameter-value-sync"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool GlobalParameterValueSync {
			get { return _globalParameterValueSync; }
			set { _globalParameterValueSync = value; }
		}
		#endregion
		#region 이벤트 핸들러

		/// <summary>
		/// 마우스 포인터를 위치 시켜 클릭
		/// </summary>
		/// <param name="e">args</param>
		private void DatePicker_MouseClick(MouseEventArgs e) {
			// The page view takes focus first, then SetEditFocus opens the popup; in the modal
			// case it returns only after the dialog closes, so the host repaint below shows the
			// new value.
			var pageView = GetHostControl() as PageViewBase;
			if (pageView != null) {
				pageView.SetFocusByControl(this);
			}
			SetEditFocus();
			// The host is redrawn only when it is a PageViewBase.
			if (pageView != null) {
				pageView.Invalidate();
			}
		}

		/// <summary>
		/// 적용 버튼 이벤트
		/// </summary>
		/// <param name="sender">div</param>
		/// <param name="e">args</param>
		public void _dtpDynamic_CloseUp(object sender, EventArgs e) {
			// Closes the popup once per opening; a later LostFocus finds the flag set and does
			// nothing.
			if (!datePickerExitMode) {
				datePickerExitMode = true;
				ReleaseEditor();
			}
		}

		public void DatePicker_LostFoucs(object sender, EventArgs e) {
			if (!datePickerExitMode) {
				datePickerExitMode = true;
				ReleaseEditor();
			}
		}
		/// <summary>
		/// CloseUp Event Handler
		/// </summary>
		public void CloseUpEditor() {
			// Releases without applying a date at run time; only in design mode is the popup's
			// Text written to the designer.
			if (_dtpDynamic == null) { return; }

			// An attached context menu keeps the popup open.
			if (_dtpDynamic.ContextMenuStrip != null) { return; }

			if (IsDesignMode) {
				PageDesignRef.ChangeControlValue(this, _dtpDynamic.Text);
			}

			if (RemovePageViewChildControl(_dtpDynamic)) {
				_dtpDynamic = null;
			}
		}

		/// <summary>
		/// Release Editor Event Handler
		/// </summary>
		public void ReleaseEditor() {
			// Applies the popup's date and removes the popup. Design mode writes the date alone to
			// the designer, and run time stores date and time in Value.
			if (_dtpDynamic == null) { return; }

			// As in CloseUpEditor, an attached context menu keeps the popup open and applies
			// nothing.
			if (_dtpDynamic.ContextMenuStrip != null) { return; }

			if (IsDesignMode) {
				// A date of 0001-01-01, the DateTime.MinValue date, counts as no choice; design
				// mode then writes nothing, and run time clears Value.
				if (_dtpDynamic.Value.ToString("yyyy-MM-dd") != "0001-01-01") {
					PageDesignRef.ChangeControlValue(this, _dtpDynamic.Value.ToString("yyyy-MM-dd"));
				}
			} else {
				if (_dtpDynamic.Value.ToString("yyyy-MM-dd") != "0001-01-01") {
					Value = _dtpDynamic.Value.ToString("yyyy-MM-dd HH:mm:ss");
				} else {
					Value = string.Empty;
				}

				// 공통 : 사용자 입력값이 DB 필드에 바인딩된 필드값으로 변경되지 않도록 플래그 변수를 이용해 지속적으로 사용자 입력 값을 보호한다.
				if (CheckViewerInitialized()) {
					// Protects the entry so that later bound field values do not overwrite it in
					// SetValueFromField.
					IsProtectingUserEntryValue = true;
				}

				// Uses the freshly stored Value, so a cleared choice syncs an empty string.
				if (!string.IsNullOrEmpty(ParameterField) && GlobalParameterValueSync) {
					SynchronizeGlobalParameterValue(ParameterField, Value);
				}
			}

			// If removal fails the reference stays, and a later call can act on the same popup
			// again.
			if (RemovePageViewChildControl(_dtpDynamic)) {
				_dtpDynamic = null;
			}
		}

		#endregion

		#region 내부 함수

		/// <summary>
		/// 입력상자를 그린다.
		/// </summary> 
		/// <param name="g">3mm G</param>
		private void DrawDatePicker(MillimeterGraphics g) {
			GetZoomRate();
			Rectangle boxArea = new Rectangle(AbsoluteLocation, Size);
			// The icon takes the rightmost DETE_PICKER_ICON_AREA_SIZE units of the box at full
			// height; for a box at X 100, width 600, it starts at X 630.
			Rectangle iconArea = new Rectangle(boxArea.Right - DETE_PICKER_ICON_AREA_SIZE, AbsoluteLocation.Y, DETE_PICKER_ICON_AREA_SIZE, Size.Height);
			// 입력상자의 모양 그리기
			DrawShape(g, boxArea);
			//입력상자 작역 
			Rectangle drawArea = GetDrawArea(boxArea, BorderWidth, Margin);
			// Cuts the icon width from the text area, so with a 70-unit icon a 500-unit area left
			// by GetDrawArea becomes 430.
			drawArea.Width -= DETE_PICKER_ICON_AREA_SIZE;
			//텍스트 정보 셋팅
			var formDocument = DocumentElementBase.GetFormDocument(this);
			SetTextDrawInfo(drawArea, Value, Font, ForeColor, VerticalAlign, HorizontalAlign, 0, 0, true);
			//boxArea 클립 설정
			RectangleF restoreRegion = SetClipRect(g, boxArea, BorderWidth);

			bool doDrawIcon = true;

			// A DPI above 100 is taken as print or image output, so a 96 DPI screen shows the icon
			// and 300 DPI output hides it unless ShowControlIconOnPrintOrSaveImage is set.
			if (g.OriginGraphics.DpiX > 100 && !ShowControlIconOnPrintOrSaveImage) {
				doDrawIcon = false;
			}

			// A document that excludes control icons also hides them, unless the same property is
			// set.
			if (formDocument != null && formDocument.CaseOfExcludeControlIcon && !ShowControlIconOnPrintOrSaveImage) {
				doDrawIcon = false;
			}

			if (doDrawIcon) {
				// 달력 아이콘 그리기
				DrawIcon(g, iconArea);
			}

			//drawArea 클립 설정
			RectangleF restoreClip = SetClipRect(g, drawArea, 0);

			// When the document excludes drawn values, text is still drawn even if
			// ValueHideOnEditing is on.
			bool isValueDrawArea = true;
			if (formDocument != null && formDocument.CaseOfExcludeControlValueDraw) {
				isValueDrawArea = false;
			}

			//텍스트 그리기
			if (ValueHideOnEditing) {
				//디자인 모드거나 값 그리기가 제외된 경우에는 텍스트를 그린다.
				if (IsDesignMode || isValueDrawArea == false) {
					DrawText(g);
				}
			} else {
				DrawText(g);
			}
			//drawArea 클립 회복	
			ResetClipRect(g, restoreClip);
			
			//클립 회복			
			ResetClipRect(g, restoreRegion);
		}

		/// <summary>
		/// Radius is radiusPercent of the shorter side, at least 1. For a 200 by 100 rectangle at
		/// 0,0 and 10 percent it is 10, and the four corner arcs sit in 10 by 10 squares at (0,0),
		/// (190,0), (190,90) and (0,90), sweeping 90 degrees each from 180, 270, 0 and 90.
		/// </summary>
		private void DrawRadiusRectangle(MillimeterGraphics g, Rectangle rectangle, float radiusPercent, float penWidth, Color borderColor, Color backgroundColor) {

			using (GraphicsPath path = new GraphicsPath()) {

				//라운드 처리 코너 반지름
				int radius = (int)Math.Round((rectangle.Height > rectangle.Width ? rectangle.Width : rectangle.Height) * (radiusPercent * 0.01f));

				if (radius < 1) {
					radius = 1;
				}

				//사각형의 좌표
				int beginX = rectangle.Left;
				int beginY = rectangle.Top;

				int endX = rectangle.Right - radius;
				int endY = beginY;

				int endX2 = endX;
				int endY2 = rectangle.Bottom - radius;

				int beginX2 = beginX;
				int beginY2 = endY2;

				//호 그리기
				List<ArcPath> arcs = new List<ArcPath>();

				arcs.Add(new ArcPath(beginX, beginY, radius, radius, 180, 90));
				arcs.Add(new ArcPath(endX, endY, radius, radius, 270, 90));
				arcs.Add(new ArcPath(endX2, endY2, radius, radius, 0, 90));
				arcs.Add(new ArcPath(beginX2, beginY2, radius, radius, 90, 90));
				// High-quality smoothing is set on the underlying Graphics only for this path and
				// reset to Default afterwards.
				g.OriginGraphics.SmoothingMode = SmoothingMode.HighQuality;
				// Color.Empty turns off the fill or the border independently.
				if (backgroundColor != Color.Empty) {
					using (SolidBrush brush = new SolidBrush(backgroundColor)) {
						g.FillPathOriginal(brush, arcs);
					}
				}
				if (borderColor != Color.Empty) {
					using (Pen pen = new Pen(borderColor)) {
						pen.DashStyle = (DashStyle)BorderDashStyle;
						pen.Width = Unit.Pt2Pixel(penWidth);
						g.DrawPathOriginal(pen, arcs);
					}
				}
				g.OriginGraphics.SmoothingMode = SmoothingMode.Default;
			}
		}

		/// <summary>
		/// 달력 아이콘 그리기
		/// </summary>
		/// <param name="g">3mm G</param>
		/// <param name="iconArea">아이콘 영역</param>
		private void DrawIcon(MillimeterGraphics g, Rectangle iconArea) {
			// The image is decoded on each call and disposed here.
			using (Image icon = Base64StringToImage(DATE_PICKER_ICON)) {
				GetZoomRate();
				// The pixel size is converted at 96 DPI, so the icon has the same physical size on
				// any output.
				Size iconSlze3MM = Unit.Pixel2Decimillimeter(icon.Size, 1, 96);
				// Placed 3 units left of the area's right edge and centered vertically; with area
				// Y 100, height 80 and icon height 40, the icon's Y is 100 + 40 - 20 = 120.
				Point iconScreenLoc = new Point(iconArea.Right - iconSlze3MM.Width - 3, (int)Math.Round(iconArea.Location.Y + iconArea.Height / 2f - iconSlze3MM.Height / 2f));
				Rectangle iconImageArea = new Rectangle(0, 0, iconSlze3MM.Width, iconSlze3MM.Height);
				g.DrawImage(icon, new Rectangle(iconScreenLoc, iconSlze3MM), iconImageArea, GraphicsUnit.Pixel);
			}
		}

		private void DrawShape(MillimeterGraphics g, Rectangle controlArea) {

			//백그라운드
			if (BackgroundColorVisible) {
				using (SolidBrush backgroundBrush = new SolidBrush(BackgroundColor)) {
					g.FillRectangle(backgroundBrush, controlArea);
				}
			}
			//경계선
			var cell = ParentElement as TableInnerType.Cell;
			// Inside a table cell no border is drawn here.
			if (BorderVisible && cell == null) {
				using (Pen boarderPen = new Pen(BorderColor)) {
					boarderPen.DashStyle = (DashStyle)BorderDashStyle;
					boarderPen.Width = Unit.Pt2Pixel(BorderWidth);
					g.DrawRectangle(boarderPen, controlArea);
				}
			}

		}

		private Image Base64StringToImage(string base64String) {
			// Convert Base64 String to byte[]

			byte[] imageBytes = Convert.FromBase64String(base64String);
			Image image = null;
			// The stream is built over the bytes and Write then fills it again from the start with
			// the same bytes. Image.FromStream needs its stream open for the image's lifetime, so
			// the stream is not disposed here.
			var ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
			// Convert byte[] to Image
			ms.Write(imageBytes, 0, imageBytes.Length);
			// The stream stays open because the returned image reads from it; the caller disposes
			// the image.
			image = System.Drawing.Image.FromStream(ms, true);
			return image;
		}

		/// <summary>
		/// 편집 포커스 설정
		/// </summary>
		public void SetEditFocus() {
			// An earlier popup is released and dropped before a new one is built, so only one is
			// open per control.
			if (_dtpDynamic != null) {
				ReleaseEditor();
				_dtpDynamic = null;
			}

			// A disabled control loses any old popup but gets no new one.
			if (!Enable) return;

			FocusID();

			var pageView = GetHostControl() as PageViewBase;
			bool checkPopupOutsideClose = false;
			if (pageView != null) {
				// A mirror view's popup-outside-close setting is used first, then the original
				// view's, then the host page view's own.
				checkPopupOutsideClose = pageView.IsPopupOutsideClose;
				if (pageView.MirrorPageView != null) {
					checkPopupOutsideClose = pageView.MirrorPageView.IsPopupOutsideClose;
				}
				else {
					if (pageView.OriginalView != null) {
						checkPopupOutsideClose = pageView.OriginalView.IsPopupOutsideClose;
					}
				}
			}		 
			GetZoomRate();
			Point positon = GetHostControl().Parent.PointToScreen(GetHostControl().Parent.Location);
			int toolWindowCaptionHeight = SystemInformation.ToolWindowCaptionHeight;
			Size frameBorderSize = SystemInformation.FrameBorderSize;
			// Caption plus frame border height, used below to widen the popup's bounding area
			// upward.
			int captionWithBorderHeight = toolWindowCaptionHeight + frameBorderSize.Height;
			Rectangle parentPosition = Rectangle.Empty;
			// In design mode the bounds stay Rectangle.Empty.
			if (!IsDesignMode) {
				// A host that is not a PageViewBase is treated like a view without an original.
				if (pageView != null && pageView.OriginalView != null) {
					parentPosition = new Rectangle(positon.X, positon.Y, GetHostControl().Parent.Width, GetHostControl().Parent.Height);
				}
				else {
					// Without an original view the bounds grow upward by caption and border, for
					// example 20 + 4 gives Y - 24 and height + 24.
					parentPosition = new Rectangle(positon.X, positon.Y - captionWithBorderHeight, GetHostControl().Parent.Width, GetHostControl().Parent.Height + captionWithBorderHeight);
				}								
			}
			_dtpDynamic = new Calendar.CustomCalendarPopup(parentPosition, checkPopupOutsideClose);
			// Centers the popup on the host's parent; with parent width 800 and popup width 200, X
			// is position.X + 400 - 100.
			_dtpDynamic.Location = new Point(positon.X + GetHostControl().Parent.Width / 2 - _dtpDynamic.Width / 2, positon.Y + GetHostControl().Parent.Height / 2 - _dtpDynamic.Height / 2);
			_dtpDynamic.SelectedColor = Color.LightGray;
			// Disposal of the popup routes to ReleaseEditor, so closing it by any route still
			// applies the value.
			_dtpDynamic.Disposed += new EventHandler(_dtpDynamic_Disposed);
			datePickerExitMode = false;

			DateTime dateTime;

			// Parses with the Culture property, or the current culture when it is null; a value
			// that fails to parse leaves the popup's own initial date.
			if (!string.IsNullOrEmpty(Value) && DateTime.TryParse(Value, Culture == null ? CultureInfo.CurrentCulture : CultureInfo.CreateSpecificCulture(Culture), DateTimeStyles.None, out dateTime)) {
				_dtpDynamic.Value = dateTime;
			}
			// In popup-outside-close mode the popup is shown modeless and this method returns at
			// once; CloseUp, LostFocus or Disposed later release it.
			if (checkPopupOutsideClose == true)
			{
				_dtpDynamic.Show();
				return;
			}
			// Blocks until the dialog closes; a close handler may already have released the popup
			// and set the field to null, hence the check before disposing.
			_dtpDynamic.ShowDialog();
			if (_dtpDynamic != null)
			{
				_dtpDynamic.Dispose();
			}
		}

		/// <summary>
		/// Runs ReleaseEditor on disposal; it returns at once when the popup was already released
		/// and the field is null.
		/// </summary>
		private void _dtpDynamic_Disposed(object sender, EventArgs e) {
			ReleaseEditor();
		}
		#endregion
	}
}
