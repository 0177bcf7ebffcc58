/*
 * Abstract base for form controls whose value is an image stored as a base64 data-URI string.
 * InitializeObject applies XML attributes to the properties, and each property carries its XML
 * name in AttributeName. Every value change goes through the Value setter, which handles change
 * tracking, repeat-section copying, condition-driven dynamic properties, linked scripts, clearing
 * the required error, and the monitoring event. SetValueFromField and SetImageValue both route
 * through that setter. The drawing helpers decode Value back into an Image and paint the
 * background, text, fitted image, border, and the required-input error overlay.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using ZalraRia.eForm.Base.Document;
using System.Xml;
using System.ComponentModel;
using ZalraRia.eForm.Base.ValueTypes;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing.Imaging;

namespace ZalraRia.eForm.Base.Controls
{
	abstract public class ImageBase : ControlBase, IParameterField, IContainsValue, ITransformField, IRequiredInput, IDataField, IBorderControl, IFontEdit, ITextAlign, IScriptField
	{
		/// <summary>
		/// 자동 저장 처리시에 값을 입력하면 자동으로 저장 처리가 되게하는 처리 옵션
		/// </summary>
		private bool _inputValueWhenAutoSave = false;

		public ImageBase()
		{
		}

		/// <summary>
		/// Each XML attribute is passed by name to TypeFormattingUtility.SetObjectValue while
		/// IsLoadingMode is true, so property setters can tell they are being loaded. The base
		/// class only runs after the flag is lowered, so its own initialization sees the fully
		/// applied properties.
		/// </summary>
		public override void InitializeObject(XmlElement xmlElement)
		{
			IsLoadingMode = true;
			foreach (XmlAttribute attribute in xmlElement.Attributes)
				TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
			IsLoadingMode = false;

			base.InitializeObject(xmlElement);
		}

		/// <summary>
		/// 자동 저장 처리시에 값을 입력하면 자동으로 저장 처리가 되게하는 처리 옵션
		/// </summary>
		[Category("Behavior")]
		[AttributeName("input-value-when-auto-save")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[DisplayName("값 입력시 자동저장")]
		public virtual bool InputValueWhenAutoSave
		{
			get
			{ return _inputValueWhenAutoSave; }
			set
			{ _inputValueWhenAutoSave = value; }
		}

		private string _text = null;
		private bool _textVisible = false;
		private string _transformField = string.Empty;
		private string _scriptField = string.Empty;
		private string _dataField = string.Empty;

		[Browsable(false)]
		public override bool UseFixedTextSpace
		{
			get { return base.UseFixedTextSpace; }
			set { base.UseFixedTextSpace = value; }
		}

		[Category("Data")]
		[AttributeName("parameter-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("파라미터 필드")]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		public string ParameterField
		{ get; set; }

		/// <summary>
		/// 변형 필드
		/// </summary>
		[Category("Data")]
		[AttributeName("transform-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("변형 필드")]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		public string TransformField
		{
			get { return _transformField; }
			set { _transformField = value; }
		}

		/// <summary>
		/// 스크립트 필드
		/// </summary>
		[Category("Data")]
		[AttributeName("script-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("스크립트 필드")]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		public string ScriptField
		{
			get { return _scriptField; }
			set { _scriptField = value; }
		}

		[Category("Data")]
		[AttributeName("data-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("데이터 필드")]
		[Browsable(true)]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		public string DataField
		{
			get { return _dataField; }
			set { _dataField = value; }
		}

		[Category("Behavior")]
		[AttributeName("is-save-data")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("저장")]
		public bool IsSaveData { get; set; }

		private string _changeControlsValueByCondition = string.Empty;

		[Category("Behavior")]
		[AttributeName("change-controls-value-by-condition")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("동적 속성 변경")]
		[Editor(typeof(ChangeDynamicValueByConditionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
		public virtual string ChangeControlsValueByCondition
		{
			get { return _changeControlsValueByCondition; }
			set { _changeControlsValueByCondition = value; }
		}

		protected string _value = string.Empty;

		[Category("Data")]
		[AttributeName("value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("값")]
		[Browsable(false)]
		public virtual string Value
		{
			get { return _value; }
			set
			{
				// oldValue is kept because later steps run only when the value actually changed.
				string oldValue = _value;

				//변경된 값 저장
				if (_value != null && !_value.Equals(value) && CheckViewerInitialized() == true)
					ChangedControls.Add(this, "value", value);

				_value = value;

				// From this point on the new value is already stored. The signature check below
				// returns early with _value set but skips everything after it: repeat-section
				// copying, dynamic properties, scripts, error resets and the monitoring event.
				PageViewBase pageView = GetCurrentPageView(this);

				//20210730 - 인터페이스 텀 - handlesignature = 'true', directsignon = 'true'
				//인터페이스 팀 요청으로 수정
				//인터페이스 팀에서 typepad 등으로 값을 부여할때 서명이 그려진 쪽이 무조건 바뀌도록 처리 되도록 요청함
				//직접 서명 모드를 막아둠
				if (pageView != null && IsDesignMode == false && this is SignatureInput && pageView.DirectSignOn == true)
					return;

				// Inside a repeat section, every repeated copy of the control receives the same
				// value, but only once the viewer is initialized and the value is non-null.
				if (value != null && CheckViewerInitialized() == true && ContainsInRepeatSection() == true)
					SetControlValueAllRepeateSection(_value);

				// The condition-driven properties and the required-error reset below need an
				// initialized viewer. The linked-script call further down does not check for one.
				if (CheckViewerInitialized() == true)
				{
					if (IsDesignMode == false && oldValue != value)
					{
						//전자서식 상세보기 페이지에서 스크립트에 의해서 값이 변경되지 않은 경우스크립트를 구동하고
						if (ChangeControlsValueByCondition != string.Empty && IsDynamicChangePropertiesSettingMode == false)
							DoChangeControlsValueByCondition(ChangeControlsValueByCondition, DocumentFunction.None);
					}

					//값이 존재하면 RequiredError 해제
					if (!string.IsNullOrEmpty(_value) && !IsDesignMode)
					{
						RequiredError = false;
						if (ContainsInRepeatSection() == true)
							SetControlPropertyAllRepeateSection("RequiredError", "false");
					}
				}

				// 연결 스크립트에서 값이 변경된 경우 실행되면 안됨
				if (IsDesignMode == false && oldValue !=value && IsScriptFieldMappingValueMode == false && IsSetDataFieldValue == false)
					DoChangeControlsValueByScript();

				// A successful assignment clears InitializationError, which Base64StringToImage
				// sets when the stored value cannot be decoded.
				InitializationError = false; // 초기화시 에러 발생 문구 숨김처리

				//모니터링 이벤트 발생
				GlobalEvent.FireOnUpdateMonitoring();
			}
		}

		/// <summary>
		/// 필드 혹은 스크립트로 값 변경을 통한 호출, 변경후 기본적인 사항 처리
		/// </summary>
		/// <param name="fieldValue">변경될 값</param>
		/// <param name="isBindField">필드 여부</param>
		/// <param name="isScriptField">스크립트 여부</param>
		public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
		{
			// The host is checked first, so nothing happens on a page-design surface, whatever the
			// flags are.
			var parent = GetHostControl();
			if (parent is PageDesign)//페이지 디자인에서는 실행하지 않는다.
				return;

			// A bound field cannot overwrite a value the user entered once
			// IsProtectingUserEntryValue is set. Script fields (isBindField false) bypass this
			// guard.
			if (isBindField == true && this.IsProtectingUserEntryValue == true)//값 변경 보호시 실행하지 않음
				return;

			// Raising IsSetDataFieldValue before the assignment makes the Value setter skip
			// DoChangeControlsValueByScript for this change.
			if (isScriptField == true)//데이타 조회룰 실행하지 않음
				IsSetDataFieldValue = true;

			this.Value = fieldValue;

			// After a script-field value is stored, the owning form re-runs its
			// script-field-to-control mapping for this control. When no form is found, the step is
			// skipped.
			if (isScriptField == true)
			{
				FormElement form = ControlBase.GetForm(this);
				if (form != null)
					form.InitializeScriptFieldMappingToControlValue(this);
			}
		}

		[Category("Data")]
		[AttributeName("text")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("텍스트")]
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		[Category("Behavior")]
		[AttributeName("text-visible")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("텍스트 표현")]
		public bool TextVisible
		{
			get { return _textVisible; }
			set { _textVisible = value; }
		}

		[Category("Appearance")]
		[AttributeName("vertical-align")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("세로 정렬")]
		[TypeConverter(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
		public VerticalAlign VerticalAlign { get; set; }

		[Category("Appearance")]
		[AttributeName("horizontal-align")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("가로 정렬")]
		[TypeConverter(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
		public HorizontalAlign HorizontalAlign { get; set; }

		[Category("Appearance")]
		[AttributeName("font")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("글꼴")]
		public Font Font { get; set; }

		[Category("Appearance")]
		[AttributeName("fore-color")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("글자 색")]
		public Color ForeColor { get; set; }

		private Padding _margin = new Padding();

		[Category("Appearance")]
		[AttributeName("margin")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("여백")]
		public Padding Margin
		{
			get { return _margin; }
			set { _margin = value; }
		}

		private Color _backgroundColor = Color.Empty;
		private bool _backgroundColorVisible = false;

		[AttributeName("background-color")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Category("Appearance")]
		[DisplayName("배경색")]
		public Color BackgroundColor
		{
			get { return _backgroundColor; }
			set { _backgroundColor = value; }
		}

		[AttributeName("background-color-visible")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Category("Appearance")]
		[DisplayName("배경색 적용")]
		public bool BackgroundColorVisible
		{
			get { return _backgroundColorVisible; }
			set { _backgroundColorVisible = value; }
		}

		[Category("Appearance")]
		[AttributeName("border-dash-style")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(true)]
		[DisplayName("테두리 선 종류")]
		[TypeConverter(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
		public PenDashStyle BorderDashStyle { get; set; }

		[Category("Appearance")]
		[AttributeName("border-color")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[DisplayName("테두리 선 색")]
		public Color BorderColor { get; set; }

		/// <summary>
		/// The width is in points and is converted with Unit.Pt2Pixel when drawn. The default of
		/// 0.75 pt is used until a valid value is set.
		/// </summary>
		private float _borderWidth = 0.75f; // pt 단위

		[Category("Appearance")]
		[AttributeName("border-width")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[DisplayName("테두리 선 두께")]
		public float BorderWidth
		{
			get { return _borderWidth; }
			set
			{
				// Only widths strictly between 0 and 11 are accepted, so 0.5 is stored but 0 or 11
				// is not. A rejected width leaves the previous one in place and shows a warning
				// box.
				if (value > 0 && value < 11)
					_borderWidth = value;
				else
					MessageBox.Show(Properties.Resources.msg_warn_base_03, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		[Category("Appearance")]
		[AttributeName("border-visible")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[DisplayName("테두리 선 보이기")]
		public bool BorderVisible { get; set; }

		private bool _requiredInput = false;

		[Category("Behavior")]
		[AttributeName("required-input")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[DisplayName("필수 입력")]
		public virtual bool RequiredInput
		{
			get { return _requiredInput; }
			set
			{
				// Turning the requirement off also clears any shown RequiredError. Turning it on
				// leaves RequiredError alone until validation sets it.
				_requiredInput = value;
				if (_requiredInput == false)
					RequiredError = _requiredInput;
			}
		}

		[Category("Behavior")]
		[AttributeName("required-error-message")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[Browsable(true)]
		[DisplayName("필수 입력 오류 문자열")]
		public virtual string RequiredErrorMessage { get; set; }

		/// <summary>
		/// 필수 입력인데 입력안했을때 오류 표시 하는 플래그
		/// </summary>
		[Browsable(false)]
		public bool RequiredError { get; set; }

		/// <summary>
		/// Returns true when the requirement is met. A hidden or disabled control always passes,
		/// and a null or empty Value fails.
		/// </summary>
		public virtual bool CheckRequired()
		{
			if (this.Visible == false || this.Enable == false)
				return true;

			if (string.IsNullOrEmpty(this.Value))
				return false;

			return true;
		}

		/// <summary>
		/// 변경값에 따른 동적 속성 및 스크립트 구동 처리
		/// </summary>
		public void DoChangeControlsValueProcess()
		{
			// This repeats the tail of the Value setter without its changed-value and
			// viewer-initialized checks, so callers can re-run the side effects for the current
			// value.
			if (IsDesignMode == false)
			{
				//전자서식 상세보기 페이지에서 스크립트에 의해서 값이 변경되지 않은 경우스크립트를 구동하고
				if (ChangeControlsValueByCondition != string.Empty && IsDynamicChangePropertiesSettingMode == false)
					DoChangeControlsValueByCondition(ChangeControlsValueByCondition, DocumentFunction.None);
			}

			//값이 존재하면 RequiredError 해제
			if (!string.IsNullOrEmpty(_value))
			{
				RequiredError = false;
				if (ContainsInRepeatSection() == true)
					SetControlPropertyAllRepeateSection("RequiredError", "false");
			}

			// 연결 스크립트에서 값이 변경된 경우 실행되면 안됨
			if (IsDesignMode == false && IsScriptFieldMappingValueMode == false && IsSetDataFieldValue == false)
				DoChangeControlsValueByScript();

			InitializationError = false; // 초기화시 에러 발생 문구 숨김처리

			//모니터링 이벤트 발생
			GlobalEvent.FireOnUpdateMonitoring();
		}

		/// <summary>
		/// The MIME subtype is the converter's name for the format, lowercased. For example,
		/// ImageFormat.Png gives "data:image/png;base64," followed by the encoded bytes, which is
		/// the prefix Base64StringToImage strips off.
		/// </summary>
		public string ImageToBase64String(byte[] imageBytes, System.Drawing.Imaging.ImageFormat imgFormat)
		{
			var imageFormatConverter = new System.Drawing.ImageFormatConverter();
			return "data:image/" + imageFormatConverter.ConvertToString(imgFormat).ToLower() + ";base64," + Convert.ToBase64String(imageBytes);
		}

		/// <summary>
		/// Decodes Value and redraws it at the control's Size, converted from decimillimeters to
		/// pixels at scale 1.0, keeping the image's original encoding. It returns a new data-URI
		/// string, or an empty string when Value is empty or cannot be decoded.
		/// </summary>
		public string GetBase64ImageStringByDesignedSize()
		{
			var imgSource = string.Empty;

			var elementImage = Base64StringToImage(this.Value);
			if (elementImage == null)
			{
				Trace.WriteLine(string.Format("Fabrikam e-Form Debug >>> [{0}], ControlName is {1}", this.Value, this.Id));
				return imgSource;
			}

			// new Bitmap(image, size) stretches the image to exactly that size, without keeping
			// the aspect ratio.
			using (var inputBitmap = new Bitmap(elementImage, Unit.Decimillimeter2Pixel(this.Size, 1.0)))
			{
				using (var stream = new MemoryStream())
				{
					inputBitmap.Save(stream, elementImage.RawFormat);
					imgSource = this.ImageToBase64String(stream.ToArray(), elementImage.RawFormat);
				}
			}

			return imgSource;
		}

		/// <summary>
		/// Returns null for null or empty input, for input that decodes to zero bytes, or when
		/// decoding fails. Callers test for null rather than catching exceptions.
		/// </summary>
		public System.Drawing.Image Base64StringToImage(string base64String)
		{
			if (string.IsNullOrEmpty(base64String) == true)
				return null;

			// Only a data-URI prefix whose subtype is made of letters, such as image/png or
			// image/jpeg, is removed. Plain base64 without a prefix passes through unchanged.
			base64String = Regex.Replace(base64String, @"^data:image\/[a-zA-Z]+;base64,", string.Empty);
			try
			{
				var bytes = Convert.FromBase64String(base64String);
				if (bytes.Length < 1)
					return null;

				System.Drawing.Image image = null;
				// The stream must stay open for the lifetime of the image, so it is not disposed here.
				var stream = new MemoryStream(bytes, 0, bytes.Length);
				stream.Write(bytes, 0, bytes.Length);
				image = System.Drawing.Image.FromStream(stream, true);

				return image;
			}
			catch (Exception)
			{
				// Any failure, whether bad base64 or bytes that are not an image, is recorded in
				// InitializationError and turned into a null result. The flag is cleared again on
				// the next Value assignment.
				if (InitializationError == false)
				{
					InitializationError = true;
				}
				return null;
			}
		}

		/// <summary>
		/// Nothing is drawn for hidden or disabled controls, which CheckRequired also treats as
		/// satisfied.
		/// </summary>
		public void DrawRequiredErrorArea(MillimeterGraphics g)
		{
			if (this.Visible == false || this.Enable == false)
				return;

			// The defaults are a red border and a red fill at alpha 160 of 255. They apply only
			// when the host is not a PageViewBase. Otherwise the colors come from the original
			// page view, so every copy of the page uses one setting.
			Color boderColor = Color.Red;
			Color fillColor = Color.FromArgb(160, 255, 0, 0);

			PageViewBase pageView = GetHostControl() as PageViewBase;
			if (pageView != null)
			{
				pageView = pageView.GetOriginalPageView();
				boderColor = pageView.RequiredErrorBoderColor;
				fillColor = pageView.RequiredErrorFillColor;
			}

			using (Pen pen = new Pen(boderColor))
			{
				pen.Width = Unit.Pt2Pixel(this.BorderWidth);
				g.DrawRectangle(pen, new Rectangle(this.AbsoluteLocation, this.Size));
			}

			// The translucent fill is painted after the border, so it covers the border's inner
			// half.
			using (SolidBrush brush = new SolidBrush(fillColor))
				g.FillRectangle(brush, new Rectangle(this.AbsoluteLocation, this.Size));
		}

		/// <summary>
		/// Background, text, the value's image fitted into imageArea at its proportions and
		/// centred, border: the drawing of the signature and fingerprint controls. With
		/// ValueHideOnEditing the image is drawn only in design mode or when the document excludes
		/// drawing control values.
		/// </summary>
		protected void DrawFittedImageControl(MillimeterGraphics g, Rectangle imageArea)
		{
			// Painting order is background, text, image, then border, so the text can be covered
			// by the image while the border stays on top of both.
			Rectangle controlArea = new Rectangle(this.AbsoluteLocation, this.Size);
			if (this.BackgroundColorVisible)
				using (SolidBrush brush = new SolidBrush(this.BackgroundColor))
					g.FillRectangle(brush, controlArea);

			if (this.TextVisible)
				DrawImageInnerText(g, controlArea);

			FormDocument formDocument = GetFormDocument(this, false);
			// With no form document, values are treated as drawable.
			bool isValueDraw = formDocument == null || !formDocument.CaseOfExcludeControlValueDraw;
			using (Image image = Base64StringToImage(this.Value))
			{
				if (image != null && (!ValueHideOnEditing || IsDesignMode || !isValueDraw))
				{
					// The smaller of the two scale factors keeps the aspect ratio and fits the
					// image inside imageArea. For example, a 400x100 image in a 200x100 area gives
					// rate = min(0.5, 1.0) = 0.5, so the image is 200x50 and offset (100 - 50) / 2
					// = 25 pixels down.
					float rate = Math.Min(imageArea.Width / (float)image.Width, imageArea.Height / (float)image.Height);
					Size size = new Size((int)(image.Width * rate), (int)(image.Height * rate));
					g.DrawImage(image, new Rectangle(imageArea.X + (imageArea.Width - size.Width) / 2, imageArea.Y + (imageArea.Height - size.Height) / 2, size.Width, size.Height));
				}
			}

			// Inside a table cell the border is left out, even when BorderVisible is set.
			if (this.BorderVisible && !(ParentElement is TableInnerType.Cell))
			{
				using (Pen pen = new Pen(this.BorderColor))
				{
					pen.Width = Unit.Pt2Pixel(this.BorderWidth);
					// BorderDashStyle is cast straight to the GDI+ DashStyle, so the two enums
					// must share the same numeric values.
					pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.BorderDashStyle;
					g.DrawRectangle(pen, controlArea);
				}
			}
		}

		/// <summary>
		/// Stores the image as the value (base64 in the given format) as a user entry, as Camera
		/// does with its picture.
		/// </summary>
		protected void SetImageValue(Image image, ImageFormat format)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				// Assigning Value here runs the full setter chain: change tracking, dynamic
				// properties, scripts and the monitoring event.
				image.Save(stream, format);
				this.Value = ImageToBase64String(stream.ToArray(), format);
			}
			// The image is marked as a protected user entry only in an initialized viewer, so
			// later bound-field updates through SetValueFromField leave it in place.
			if (CheckViewerInitialized())
				IsProtectingUserEntryValue = true;
			// When a parameter field is named and sync is on, the new value is pushed to the
			// global parameter of that name.
			if (!String.IsNullOrEmpty(this.ParameterField) && this.GlobalParameterValueSync)
				SynchronizeGlobalParameterValue(this.ParameterField, this.Value);
		}

		protected void DrawImageInnerText(MillimeterGraphics g, Rectangle controlArea)
		{
			// The text area is the control area reduced by the border width and the margin. The
			// text is drawn with the control's font, color and alignment and no word breaking.
			Rectangle DrawArea = this.GetDrawArea(controlArea, this.BorderWidth, this.Margin);

			this.SetTextDrawInfo(DrawArea, this.Text, this.Font, this.ForeColor, this.VerticalAlign, this.HorizontalAlign, 0, 0, false, WordBreakType.None);
			this.DrawText(g, false);
		}

		[Browsable(false)]
		[AttributeName("is-protecting-user-entry-value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		public override bool IsProtectingUserEntryValue
		{
			get { return base.IsProtectingUserEntryValue; }
			set { base.IsProtectingUserEntryValue = value; }
		}

		private bool _globalParameterValueSync = false;

		[Category("Behavior")]
		[DisplayName("전역 파라미터 값 동기 처리")]
		[AttributeName("global-parameter-value-sync")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool GlobalParameterValueSync
		{
			get { return _globalParameterValueSync; }
			set { _globalParameterValueSync = value; }
		}
	}
}
