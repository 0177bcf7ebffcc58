/*
 * Draws a QR code from the control's string value, handing the drawing itself to a plug-in
 * assembly that is loaded at run time. The value can be set directly, read from XML attributes in
 * InitializeObject, or pushed in through SetValueFromField from bound, transform or script fields.
 * UpdateView first pulls the transform field value and then draws the code; UpdateViewValue
 * refreshes the value but does not draw the code. The plug-in path comes from the "QrCodeModule"
 * app setting, and the loaded assembly is kept in a static field shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.PlugInIF;
using System.Configuration;

namespace ZalraRia.eForm.Base.Controls
{
	public class QrCode : ControlBase, IParameterField, IContainsValue, ITransformField, IScriptField, IDataField
	{
		// 외부 Dll 로딩여부를 위한 정적변수선언
		private static Assembly _assem = null;
		private bool _isSaveData = true;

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
		private string _dataField = string.Empty;
		private string _scriptField = string.Empty;
		private string _transformField = string.Empty;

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
		[TypeConverterAttribute(typeof(ChangeFieldValueConverter))]
		public string DataField
		{
			get
			{
				return this._dataField;
			}
			set
			{
				this._dataField = value;
			}
		}

		[Category("Data")]
		[AttributeName("script-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("스크립트 필드")]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(ChangeFieldValueConverter))]
		public string ScriptField
		{
			get
			{
				return this._scriptField;
			}
			set
			{
				this._scriptField = value;
			}
		}

		[Category("Data")]
		[AttributeName("parameter-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("파라미터 필드")]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(ChangeFieldValueConverter))]
		public string ParameterField { get; set; }

		[Category("Data")]
		[AttributeName("transform-field")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[DisplayName("변형 필드")]
		[Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(ChangeFieldValueConverter))]
		public string TransformField
		{
			get
			{
				return this._transformField;
			}
			set
			{
				this._transformField = value;
			}
		}

		private string _value = "1234";

		[Category("Data")]
		[AttributeName("value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		[DisplayName("값")]
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				// A change is recorded only when the old value is non-null, differs from the new
				// one, and the viewer is initialized, so an assignment from null is never
				// recorded.
				if (this._value != null && !this._value.Equals(value) && this.CheckViewerInitialized())
				{
					ChangedControls.Add(this, "value", value);
				}

				// The assignment happens whether or not the change was recorded.
				this._value = value;

				// Only a non-null value is copied to the other repeat-section instances, and only
				// after the viewer is initialized.
				if (value != null && this.CheckViewerInitialized() && this.ContainsInRepeatSection())
				{
					this.SetControlValueAllRepeateSection(this._value);
				}
			}
		}

		public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
		{
			// Field-driven values are ignored when the control is hosted on a design page.
			if (this.GetHostControl() is PageDesign)
			{
				return;
			}

			if (isBindField)
			{
				// Bind-field writes do not overwrite a value the user has entered while protection
				// is on; script-field writes (isBindField false) are not blocked here.
				if (this.IsProtectingUserEntryValue)
				{
					return;
				}
			}

			var p = this.GetHostControl();

			if (p != null)
			{
				var pageView = p as PageViewBase;

				if (pageView != null)
				{
					pageView.IsInitializePageView = false;
				}
			}

			if (isScriptField)
			{
				// The flag is raised before the assignment, so it is already set while the Value
				// setter runs.
				this.IsSetDataFieldValue = true;
			}

			this.Value = fieldValue;

			if (isScriptField)
			{
				// After a script-field value is stored, the form reapplies its script-field
				// mappings for this control.
				var targetForm = ControlBase.GetForm(this);

				if (targetForm != null)
				{
					targetForm.InitializeScriptFieldMappingToControlValue(this);
				}
			}
			
		}

		public override void InitializeObject(XmlElement xmlElement)
		{
			// IsLoadingMode stays true while each XML attribute is written through its property,
			// and is cleared before the base class finishes initialization.
			this.IsLoadingMode = true;

			foreach (XmlAttribute attribute in xmlElement.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
			}

			this.IsLoadingMode = false;
			base.InitializeObject(xmlElement);
		}

		public override void UpdateDesignView(MillimeterGraphics g)
		{
			this.DrawQrCode(g.OriginGraphics, g.GetZoomScale() * 10);
			base.UpdateDesignView(g);
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			if (this.IsUpdateSkipCase(g))
			{
				return;
			}

			// A non-empty transform field replaces Value before drawing; it is passed as a bind
			// field, so a protected user entry keeps its value.
			if (!this.TransformField.Equals(string.Empty))
			{
				this.SetValueFromField(this.GetTransformFieldValue(this.TransformField), true, false);
			}

			if (bDrawValueOnly)
			{
				// When only values are redrawn, a control with neither a parameter field nor a
				// transform field has nothing new to show and returns early.
				if (string.IsNullOrEmpty(this.ParameterField) && string.IsNullOrEmpty(this.TransformField))
				{
					return;
				}
			}

			this.DrawQrCode(g.OriginGraphics, g.GetZoomScale() * 10);
			base.UpdateView(g, false);
		}

		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			if (this.IsUpdateSkipCase(g))
			{
				return;
			}

			if (!this.TransformField.Equals(string.Empty))
			{
				this.SetValueFromField(this.GetTransformFieldValue(this.TransformField), true, false);
			}

			if (bDrawValueOnly)
			{
				if (string.IsNullOrEmpty(this.ParameterField) && string.IsNullOrEmpty(this.TransformField))
				{
					return;
				}
			}

			// Unlike UpdateView, this path never calls DrawQrCode.
			base.UpdateView(g, false);
		}

		private void DrawQrCode(System.Drawing.Graphics g, double scale)
		{
			int moduleSize = 5;
			// The module size scales with the zoom; for example, scale 0.1 gives (int)(5 * 0.1) =
			// 0, which the next line raises to 1.
			moduleSize = (int)(moduleSize * scale);
			if (moduleSize == 0)
				moduleSize = 1;

			string barCodeValue = this.Value;

			// An empty or whitespace value is replaced with fixed text, so the plug-in always
			// receives text to encode.
			if (string.IsNullOrWhiteSpace(barCodeValue))
			{
				barCodeValue = "Encode value error.";
			}

			// Location and size are stored in decimillimeters and converted to pixels with the
			// same scale as the modules.
			Point location = Unit.Decimillimeter2Pixel(this.AbsoluteLocation, scale);
			Size size = Unit.Decimillimeter2Pixel(this.Size, scale);
			object oBarCode = null;
			// The lookup runs on every draw; the assembly is cached, but each call creates a new
			// plug-in instance.
			if (GetPlugInInterface(out oBarCode, "IQrCodeNet") == true)
			{
				((IQrCodeNet)oBarCode).DrawQrCode(g, moduleSize, location, size, barCodeValue);
			}
			else
			{
				// Drawn when no plug-in was found.
				g.DrawString("QrCode 설치를 확인 하십시오.", new Font("맑은 고딕", 7.0f), Brushes.Black, location);
			}
		}

		public static bool GetPlugInInterface(out object objInstance, string interfaceName)
		{
			objInstance = null;

			string modulePath = ConfigurationManager.AppSettings["QrCodeModule"];
			// With no setting configured, no load is attempted. This check also guarantees that
			// Substring below has at least one character.
			if (string.IsNullOrEmpty(modulePath))
			{
				return false;
			}

			try
			{
				if (_assem == null)
				{
					string assemPath = string.Empty;
					// A path with a leading backslash is resolved against the folder of the
					// assembly that contains TBarCode, with its separators converted to the
					// platform separator.
					if (modulePath.Substring(0, 1).Equals("\\"))
					{
						string assemLocation = typeof(TBarCode).Assembly.Location;

						int iOffset = assemLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
						assemPath = assemLocation.Substring(0, iOffset + 1) + modulePath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
					}
					else
					{
						assemPath = modulePath;
					}

					_assem = Assembly.LoadFrom(assemPath);
				}
			}
			catch
			{
				// Any exception during the load returns false and leaves the cache null.
				return false;
			}

			if (_assem == null)
			{
				return false;
			}

			Type[] assemTypes = _assem.GetTypes();
			Type targetIfType = null;
			foreach (Type tp in assemTypes)
			{
				// The first class that implements an interface with the given name is chosen; the
				// match is by name, not by type identity.
				if (tp.IsClass && tp.GetInterface(interfaceName) != null)
				{
					targetIfType = tp;
					break;
				}
			}

			if (targetIfType == null)
			{
				return false;
			}

			// The instance is created by full type name, so the type needs a parameterless
			// constructor.
			objInstance = _assem.CreateInstance(targetIfType.FullName);

			return true;
		}

		[Browsable(false)]
		[AttributeName("is-protecting-user-entry-value")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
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
			// The spoken text is the accessible name, the current value and the QR-code type
			// label, separated by spaces.
			return this.AccessibleName + " " + this.Value + " " + Resources.acce_msg_ctrl_type_qrcode;
		}

		private bool _globalParameterValueSync = false;

		[Category("Behavior")]
		[DisplayName("전역 파라미터 값 동기 처리")]
		[AttributeName("global-parameter-value-sync")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
		public bool GlobalParameterValueSync
		{
			get
			{
				return this._globalParameterValueSync;
			}

			set
			{
				this._globalParameterValueSync = value;
			}
		}

	}
}
