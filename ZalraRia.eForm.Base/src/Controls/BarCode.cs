/*
 * Draws a barcode control onto GDI device contexts by calling a native drawBarcode export, picking
 * the 64-bit or 32-bit library by process pointer size. The control's state, which XML attributes
 * load and the property grid edits, feeds UpdateView and UpdateDesignView, which convert the
 * control's position and size to pixels and draw through DrawBarCode. Values can arrive through
 * SetValueFromField from bound, transform or script fields, and the Value setter records changes
 * and pushes them to repeat sections. DrawBase64String renders the same barcode off-screen and
 * returns it as an embeddable JPEG string.
 */
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace ZalraRia.eForm.Base.Controls
{
	/// <summary>
	/// Form control that holds a string value and a symbology and renders them as a barcode through
	/// the native library.
	/// </summary>
	public class BarCode : ControlBase, IParameterField, IContainsValue, ITransformField, IScriptField, IDataField
	{
		private bool _isSaveData = true;

		private string _dataField = string.Empty;

		private string _scriptField = string.Empty;

		private string _transformField = string.Empty;

		/// <summary>
		/// Starts as "1234"; DrawBarCode draws nothing for a null or empty value, so a new control
		/// renders this value until it is replaced.
		/// </summary>
		private string _value = "1234";

		private BarcodeType _barcodeType = BarcodeType.Code39;

		private bool _globalParameterValueSync;

		[Category("Behavior")]
		[AttributeName("is-save-data")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("저장")]
		public bool IsSaveData
		{
			get
			{
				return _isSaveData;
			}
			set
			{
				_isSaveData = value;
			}
		}

		[Browsable(false)]
		public override bool UseFixedTextSpace
		{
			get
			{
				return base.UseFixedTextSpace;
			}
			set
			{
				base.UseFixedTextSpace = value;
			}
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
			get
			{
				return _dataField;
			}
			set
			{
				_dataField = value;
			}
		}

		[Category("Data")]
		[AttributeName("parameter-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("파라미터 필드")]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		public string ParameterField
		{
			get;
			set;
		}

		[Category("Data")]
		[AttributeName("script-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("스크립트 필드")]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		public string ScriptField
		{
			get
			{
				return _scriptField;
			}
			set
			{
				_scriptField = value;
			}
		}

		[Category("Data")]
		[AttributeName("transform-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("변형 필드")]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		public string TransformField
		{
			get
			{
				return _transformField;
			}
			set
			{
				_transformField = value;
			}
		}

		[Category("Data")]
		[AttributeName("value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("값")]
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				// A change is recorded only when the old value is non-null, differs from the new
				// one, and the viewer is initialized; setting the same value again records
				// nothing.
				if (_value != null && !_value.Equals(value) && CheckViewerInitialized())
				{
					ChangedControls.Add(this, "value", value);
				}
				_value = value;
				// Propagation to repeat sections runs even when the value is unchanged, as long as
				// it is non-null and the control sits in a repeat section.
				if (value != null && CheckViewerInitialized() && ContainsInRepeatSection())
				{
					SetControlValueAllRepeateSection(_value);
				}
			}
		}

		[Category("Data")]
		[AttributeName("barcode-type")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("바코드형식")]
		public BarcodeType barcodeType
		{
			get
			{
				return _barcodeType;
			}
			set
			{
				_barcodeType = value;
			}
		}

		[DllImport("RexBarcodeLib64.dll", EntryPoint = "drawBarcode")]
		public static extern int drawBarcode64(IntPtr hDC, int symbology, string value, int x, int y, int width, int height, int color);

		/// <summary>
		/// Same drawBarcode entry point as the 64-bit import; callers choose between the two with
		/// Is64BitOS.
		/// </summary>
		[DllImport("RexBarcodeLib.dll", EntryPoint = "drawBarcode")]
		public static extern int drawBarcode32(IntPtr hDC, int symbology, string value, int x, int y, int width, int height, int color);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
		public static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

		public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
		{
			// Field values are ignored while the control is hosted on the design surface.
			if (GetHostControl() is PageDesign)
			{
				return;
			}
			// Bound-field updates cannot overwrite a value the user protected; script and
			// transform calls with isBindField false still go through.
			if (isBindField && IsProtectingUserEntryValue)
			{
				return;
			}
			// The flag is set before the Value setter runs, and the form's script mapping is
			// refreshed only after the new value is stored.
			if (isScriptField)
			{
				IsSetDataFieldValue = true;
			}
			Value = fieldValue;
			if (isScriptField)
			{
				FormElement form = GetForm(this);
				if (form != null)
				{
					form.InitializeScriptFieldMappingToControlValue(this);
				}
			}
		}

		public override void InitializeObject(XmlElement xmlElement)
		{
			// Loading mode is on only while this class applies each attribute name and string
			// value through TypeFormattingUtility, and it is off again before the base
			// initialization runs.
			IsLoadingMode = true;
			foreach (XmlAttribute attribute in xmlElement.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
			}
			IsLoadingMode = false;
			base.InitializeObject(xmlElement);
		}

		public override void UpdateDesignView(MillimeterGraphics g)
		{
			// The scale is the zoom scale times ten, so a zoom of 1.0 gives 10.0 for the
			// decimillimeter-to-pixel conversions in DrawBarCode.
			DrawBarCode(g.OriginGraphics, g.GetZoomScale() * 10.0);
			base.UpdateDesignView(g);
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			if (IsUpdateSkipCase(g))
			{
				return;
			}
			// The transform field is re-read on every refresh, so the value is updated before
			// anything is drawn.
			if (!TransformField.Equals(string.Empty))
			{
				SetValueFromField(GetTransformFieldValue(TransformField));
			}
			// With bDrawValueOnly true, the barcode is redrawn only when a parameter or transform
			// field is set; for example, a plain control with neither is skipped.
			if (!bDrawValueOnly || !string.IsNullOrEmpty(ParameterField) || !string.IsNullOrEmpty(TransformField))
			{
				DrawBarCode(g.OriginGraphics, g.GetZoomScale() * 10.0);
				base.UpdateView(g);
			}
		}

		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			if (IsUpdateSkipCase(g))
			{
				return;
			}
			if (!TransformField.Equals(string.Empty))
			{
				SetValueFromField(GetTransformFieldValue(TransformField));
			}
			// Same gating as UpdateView, but only the base value drawing runs; the barcode itself
			// is not redrawn here.
			if (!bDrawValueOnly || !string.IsNullOrEmpty(ParameterField) || !string.IsNullOrEmpty(TransformField))
			{
				base.UpdateViewValue(g);
			}
		}

		private bool Is64BitOS()
		{
			// IntPtr.Size is 8 in a 64-bit process, so this reflects the process rather than the
			// operating system.
			if (IntPtr.Size != 8)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Renders at scale 1 into a white bitmap and returns a JPEG data string. The string has a
		/// ";base64" marker after the media type.
		/// </summary>
		public string DrawBase64String()
		{
			string text = "";
			// Sizes are converted at scale 1, and drawing starts at the bitmap origin, so the
			// barcode fills the whole image regardless of the control's page location.
			int width = Unit.Decimillimeter2Pixel(Size.Width, 1, 0f);
			int height = Unit.Decimillimeter2Pixel(Size.Height, 1, 0f);
			Bitmap image = new Bitmap(width, height);
			Graphics graphics = Graphics.FromImage(image);
			graphics.FillRectangle(Brushes.White, 0, 0, width, height);
			IntPtr hdc = graphics.GetHdc();
			try
			{
				if (Is64BitOS())
				{
					drawBarcode64(hdc, barcodeType.GetHashCode(), Value, 0, 0, width, height, 0);
				}
				else
				{
					drawBarcode32(hdc, barcodeType.GetHashCode(), Value, 0, 0, width, height, 0);
				}
				graphics.ReleaseHdc();
			}
			finally
			{
				// Encoding runs in the finally block, so a string is produced from the
				// white-filled bitmap even when native drawing throws.
				MemoryStream memoryStream = new MemoryStream();
				image.Save(memoryStream, ImageFormat.Jpeg);
				byte[] inArray = memoryStream.ToArray();
				text = "data:image/jpeg;base64," + Convert.ToBase64String(inArray);
				hdc = IntPtr.Zero;
				graphics.Dispose();
			}
			return text;
		}

		private void DrawBarCode(Graphics g, double scale)
		{
			// The device context stays acquired until the finally block, which releases it even
			// when Value is empty or the native call fails.
			IntPtr hdc = g.GetHdc();
			int deviceCaps = GetDeviceCaps(hdc, 2);
			Point point = new Point(AbsoluteLocation.X, AbsoluteLocation.Y);
			// When the queried device capability at index 2 reports 2, the drawing point is
			// shifted by the host page's barcode correction, or by -96 pixels on each axis when
			// the host is not a PageViewBase.
			if (deviceCaps == 2)
			{
				PageViewBase pageViewBase = GetHostControl() as PageViewBase;
				int correctionX = -96;
				int correctionY = -96;
				if (pageViewBase != null)
				{
					correctionX = pageViewBase.SetBarcodeCorrectionX;
					correctionY = pageViewBase.SetBarcodeCorrectionY;
				}
				// Pixel corrections are converted to decimillimeters at the same scale and added
				// to the location, so the later conversion back to pixels shifts the drawing by
				// the correction.
				point.X = AbsoluteLocation.X + Unit.Pixel2Decimillimeter(correctionX, scale, 0f);
				point.Y = AbsoluteLocation.Y + Unit.Pixel2Decimillimeter(correctionY, scale, 0f);
			}
			try
			{
				if (!string.IsNullOrEmpty(Value))
				{
					int hashCode = barcodeType.GetHashCode();
					if (Is64BitOS())
					{
						drawBarcode64(hdc, hashCode, Value, Unit.Decimillimeter2Pixel(point, scale).X, Unit.Decimillimeter2Pixel(point, scale).Y, Unit.Decimillimeter2Pixel(Size, scale).Width, Unit.Decimillimeter2Pixel(Size, scale).Height, 0);
					}
					else
					{
						drawBarcode32(hdc, hashCode, Value, Unit.Decimillimeter2Pixel(point, scale).X, Unit.Decimillimeter2Pixel(point, scale).Y, Unit.Decimillimeter2Pixel(Size, scale).Width, Unit.Decimillimeter2Pixel(Size, scale).Height, 0);
					}
				}
			}
			finally
			{
				g.ReleaseHdc(hdc);
				hdc = IntPtr.Zero;
			}
		}

		[AttributeName("is-protecting-user-entry-value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(false)]
		public override bool IsProtectingUserEntryValue
		{
			get
			{
				return base.IsProtectingUserEntryValue;
			}
			set
			{
				base.IsProtectingUserEntryValue = value;
			}
		}

		public override string GetAccessibleVoiceMessage()
		{
			// Parts are joined with single spaces, so a name "Code" and a value "1234" give "Code
			// 1234" followed by the barcode type resource text.
			return AccessibleName + " " + Value + " " + Properties.Resources.acce_msg_ctrl_type_barcode;
		}

		[Category("Behavior")]
		[DisplayName("전역 파라미터 값 동기 처리")]
		[AttributeName("global-parameter-value-sync")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool GlobalParameterValueSync
		{
			get
			{
				return _globalParameterValueSync;
			}
			set
			{
				_globalParameterValueSync = value;
			}
		}
	}
}
