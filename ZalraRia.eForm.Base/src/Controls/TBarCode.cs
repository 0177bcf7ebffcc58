/*
 * Shows a barcode whose picture is drawn by a plug-in class, loaded by reflection from the
 * assembly named in the TBarCodeModule app setting; the barcode text is Value. Value can be fed by
 * SetValueFromField from a bound, script or transform field. Once the viewer is initialized,
 * setting Value records the change and copies it over repeat sections. UpdateView and
 * UpdateDesignView both end in DrawBarCode, which maps the control's box to pixels and asks
 * GetPlugInInterface for an ITBarCode instance on every draw. The loaded assembly is cached in a
 * static field that every TBarCode shares.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.PlugInIF;

namespace ZalraRia.eForm.Base.Controls
{
	/// <summary>
	/// Barcode drawn by the ITBarCode plug-in, the assembly named by the TBarCodeModule app
	/// setting; the symbology is passed to it by its TBarcodeType name.
	/// </summary>
	public class TBarCode : ControlBase, IParameterField, IContainsValue, ITransformField, IScriptField, IDataField
	{
		// 외부 Dll 로딩여부를 위한 정적변수선언
		private static Assembly _assem = null;

		private bool _isSaveData = true;

		private string _dataField = string.Empty;

		private string _scriptField = string.Empty;

		private string _transformField = string.Empty;

		/// <summary>
		/// The default text makes a newly placed control draw a sample barcode, because DrawBarCode
		/// skips only an empty value.
		/// </summary>
		private string _value = "1234";

		/// <summary>
		/// The enum name of this value, such as "Code128", is the string DrawBarCode hands to the
		/// plug-in.
		/// </summary>
		private TBarcodeType _barcodeType = TBarcodeType.Code128;

		private bool _textVisible = true;

		private bool _globalParameterValueSync;

		[Category("Behavior")]
		[AttributeName("is-save-data")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("저장")]
		public bool IsSaveData
		{
			get { return _isSaveData; }
			set { _isSaveData = value; }
		}

		[Browsable(false)]
		public override bool UseFixedTextSpace
		{
			get { return base.UseFixedTextSpace; }
			set { base.UseFixedTextSpace = value; }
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

		[Category("Data")]
		[AttributeName("parameter-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("파라미터 필드")]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		public string ParameterField { get; set; }

		[Category("Data")]
		[AttributeName("script-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("스크립트 필드")]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		public string ScriptField
		{
			get { return _scriptField; }
			set { _scriptField = value; }
		}

		[Category("Data")]
		[AttributeName("transform-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("변형 필드")]
		[TypeConverter(typeof(ChangeFieldValueConverter))]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		public string TransformField
		{
			get { return _transformField; }
			set { _transformField = value; }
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
				// As in BarCode: a change is recorded once the viewer is initialized, and a value
				// inside a repeat section is copied to every repetition.
				if (_value != null && !_value.Equals(value) && CheckViewerInitialized())
				{
					ChangedControls.Add(this, "value", value);
				}
				_value = value;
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
		public TBarcodeType barcodeType
		{
			get { return _barcodeType; }
			set { _barcodeType = value; }
		}

		[Category("Appearance")]
		[AttributeName("text-visible")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("텍스트 표시")]
		public bool TextVisible
		{
			get { return _textVisible; }
			set { _textVisible = value; }
		}

		/// <summary>
		/// Nothing is set in the designer. A call that keeps the default isBindField is dropped
		/// while IsProtectingUserEntryValue is set, and that includes the transform path in
		/// UpdateView.
		/// </summary>
		public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
		{
			if (GetHostControl() is PageDesign)
			{
				return;
			}
			if (isBindField && IsProtectingUserEntryValue)
			{
				return;
			}
			if (isScriptField)
			{
				// The flag is raised before Value is set; after the set, the form relinks its
				// script field mapping to this control.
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
			// IsLoadingMode stays on only while the XML attributes are applied, and it is cleared
			// before base.InitializeObject runs.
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
			// The scale passed on is ten times the zoom scale, for example 15.0 at zoom 1.5, and
			// it is what Unit.Decimillimeter2Pixel uses for the location and size.
			DrawBarCode(g.OriginGraphics, g.GetZoomScale() * 10.0);
			base.UpdateDesignView(g);
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			if (IsUpdateSkipCase(g))
			{
				return;
			}
			// With a transform field, Value is recomputed on every draw, before the code decides
			// whether to draw at all.
			if (!TransformField.Equals(string.Empty))
			{
				SetValueFromField(GetTransformFieldValue(TransformField));
			}
			// A value-only pass redraws only a barcode fed by a parameter or transform field;
			// otherwise neither the barcode nor the base is drawn.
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
			// Same rule as UpdateView: a value-only pass reaches the base only when a parameter or
			// transform field feeds the value.
			if (!TransformField.Equals(string.Empty))
			{
				SetValueFromField(GetTransformFieldValue(TransformField));
			}
			if (!bDrawValueOnly || !string.IsNullOrEmpty(ParameterField) || !string.IsNullOrEmpty(TransformField))
			{
				base.UpdateViewValue(g);
			}
		}

		private void DrawBarCode(Graphics g, double scale)
		{
			// An empty value draws nothing, as in BarCode.
			if (string.IsNullOrEmpty(Value))
			{
				return;
			}
			Point location = Unit.Decimillimeter2Pixel(AbsoluteLocation, scale);
			Size size = Unit.Decimillimeter2Pixel(Size, scale);
			object oBarCode = null;
			// A new plug-in instance is created for each draw. Without one, a notice text is drawn
			// at the top-left of the box in place of the barcode.
			if (GetPlugInInterface(out oBarCode, "ITBarCode"))
			{
				((ITBarCode)oBarCode).DrawBarCode(barcodeType.ToString(), g, location, size, Value, TextVisible);
			}
			else
			{
				g.DrawString("TBarCode 설치를 확인 하십시오.", new Font("맑은 고딕", 7f), Brushes.Black, location);
			}
		}

		/// <summary>
		/// Finds the first class implementing interfaceName in the TBarCodeModule assembly and
		/// creates it. A setting that starts with a backslash is relative to the folder of this
		/// assembly. The assembly is loaded once; a failed load is tried again on the next call.
		/// </summary>
		public static bool GetPlugInInterface(out object objInstance, string interfaceName)
		{
			objInstance = null;
			// Without the setting there is no plug-in, and false is returned before any load is
			// tried.
			string modulePath = ConfigurationManager.AppSettings["TBarCodeModule"];
			if (string.IsNullOrEmpty(modulePath))
			{
				return false;
			}

			try
			{
				if (_assem == null)
				{
					string assemPath = modulePath;
					// A setting such as \plugins\tb.dll is appended to the folder of this
					// assembly, with each backslash turned into the platform separator.
					// GetDirectoryName gives no trailing separator, so the leading one joins the
					// two parts.
					if (modulePath.Substring(0, 1).Equals("\\"))
					{
						string assemLocation = typeof(TBarCode).Assembly.Location;
						assemPath = Path.GetDirectoryName(assemLocation) + modulePath.Replace('\\', Path.DirectorySeparatorChar);
					}
					_assem = Assembly.LoadFrom(assemPath);
				}
			}
			catch
			{
				// The load error is swallowed, so the caller just sees false and draws the notice
				// text.
				return false;
			}

			// Types are scanned in GetTypes order, and the first class with the interface wins.
			// CreateInstance uses its parameterless constructor. If no class matches, the result
			// is false with a null instance.
			foreach (Type tp in _assem.GetTypes())
			{
				if (tp.IsClass && tp.GetInterface(interfaceName) != null)
				{
					objInstance = _assem.CreateInstance(tp.FullName);
					return true;
				}
			}

			return false;
		}

		[AttributeName("is-protecting-user-entry-value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(false)]
		public override bool IsProtectingUserEntryValue
		{
			get { return base.IsProtectingUserEntryValue; }
			set { base.IsProtectingUserEntryValue = value; }
		}

		public override string GetAccessibleVoiceMessage()
		{
			// For example, AccessibleName "Code" with Value "1234" gives "Code 1234 " followed by
			// the barcode type text from the resources.
			return AccessibleName + " " + Value + " " + Properties.Resources.acce_msg_ctrl_type_barcode;
		}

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
