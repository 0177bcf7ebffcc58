/*
 * Defines a form control that holds a string value and renders it as a Data Matrix symbol through
 * an external plug-in. The value is set directly, bound through SetValueFromField, or refreshed
 * from TransformField on each view update. Once the viewer is initialized, the Value setter
 * records changes in ChangedControls and passes the value to every repeat section. Drawing
 * converts the control's decimillimetre bounds to pixels and asks GetPlugInInterface for an
 * IDataMatrixNet instance. That method loads the assembly named by the DataMatrixModule app
 * setting into a static field and instantiates the first class implementing the interface; without
 * one, a notice text is drawn instead.
 */
using System;
using System.Windows.Forms;
using ZalraRia.eForm.Base;
using System.Drawing;
using System.Xml;
using System.Drawing.Design;
using ZalraRia.eForm.Base.Document;
using System.ComponentModel;
using System.Reflection;
using System.Configuration;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// The value can come from a data, script, parameter or transform field. The symbol is drawn
    /// by the IDataMatrixNet plug-in named by the DataMatrixModule app setting.
    /// </summary>
    public class DataMatrix : ControlBase, IParameterField, IContainsValue, ITransformField, IScriptField, IDataField
    {
        /// <summary>
        /// user control's property
        /// </summary>
        /// 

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

        /// <summary>
        /// 데이트 매트릭스 값 동기 처리
        /// </summary>
        private bool _globalParameterValueSync = false;

        /// <summary>
        /// Overridden only to hide the property from the property grid; get and set pass straight
        /// through to the base.
        /// </summary>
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

        #region Initializer
        /// <summary>
        /// Attributes are applied to properties by XML name while IsLoadingMode is set, and the
        /// flag is cleared before base.InitializeObject runs.
        /// </summary>
        public override void InitializeObject(XmlElement xmlElement)
        {
            IsLoadingMode = true;
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
            IsLoadingMode = false;

            base.InitializeObject(xmlElement);
        }
        #endregion Initializer

        #region Override Method

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            // The scale is the zoom scale times 10 and feeds the decimillimetre-to-pixel
            // conversion in DrawBarCode, so at zoom 1 it is 10. The symbol is drawn before the
            // base paint.
            DrawBarCode(g.OriginGraphics, g.GetZoomScale() * 10);
            base.UpdateDesignView(g);
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly=false)
        {
            if (IsUpdateSkipCase(g)) return;

            // The transform value is pulled before drawing so the symbol shows it.
            // SetValueFromField can still ignore it when the host is a PageDesign or the user
            // entry is protected.
            if (!TransformField.Equals(string.Empty))
            {
                SetValueFromField(GetTransformFieldValue(TransformField));
            }

            //패러미터 필드 또는 트랜스폼 필드가 없고 데이터 업데이트만 해야 하는 경우
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                // Exits without drawing the symbol or calling base.UpdateView. A value-only
                // refresh therefore repaints only controls tied to a parameter or transform field.
                return;
            }

            DrawBarCode(g.OriginGraphics, g.GetZoomScale() * 10);
            base.UpdateView(g);
        }

        /// <summary>
        /// Runs the same transform refresh and early exit as UpdateView, but never draws the symbol
        /// itself and leaves painting to base.UpdateViewValue.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly=false)
        {
            if (IsUpdateSkipCase(g)) return;

            if (!TransformField.Equals(string.Empty))
            {
                SetValueFromField(GetTransformFieldValue(TransformField));
            }

            //패러미터 필드 또는 트랜스폼 필드가 없고 데이터 업데이트만 해야 하는 경우
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                return;
            }

            base.UpdateViewValue(g);
        }

        #endregion Override Method

        #region Private
        /// <summary>
        /// BarCode 모듈 처리.
        /// </summary>
        private void DrawBarCode(Graphics g, double scale)
        {
            // Leading and trailing whitespace in Value is not encoded into the symbol.
            string infoString = Value.Trim();
            System.Drawing.Point absoluteLocation = Unit.Decimillimeter2Pixel(this.AbsoluteLocation, scale);
            Size size = Unit.Decimillimeter2Pixel(this.Size, scale);

            // Drawn by the DataMatrixModule plug-in, with a module size as QrCode's; the notice
            // at the control's top-left corner when there is none.
            Object oDataMatrix = null;
            // The module size is 5 × scale truncated to an integer, with a minimum of 1. At scale
            // 10 that gives 50, and at scale 0.1 the result 0 is raised to 1. The lookup runs on
            // every draw: the assembly is cached, but the type scan and a new instance happen each
            // time.
            if (GetPlugInInterface(out oDataMatrix, "IDataMatrixNet"))
                ((ZalraRia.eForm.PlugInIF.IDataMatrixNet)oDataMatrix).DrawDataMatrix(g, Math.Max(1, (int)(5 * scale)), absoluteLocation, size, infoString);
            else
                g.DrawString("Data Matrix 설치를 확인 하십시오.", new Font("맑은 고딕", 7), Brushes.Black, absoluteLocation);
        }

        /// <summary>
        /// Shared by all DataMatrix instances and set once a load succeeds. A later change to the
        /// app setting therefore loads no other assembly in the same process.
        /// </summary>
        private static Assembly _assem = null;

        /// <summary>
        /// 구성 설정에 등록된 데이터 매트릭스 모듈을 찾는다. 
        /// </summary>
        public static bool GetPlugInInterface(out Object objInstance, string interfaceName)
        {
            objInstance = null;
            // The setting is read on every call. A missing or empty setting returns false before
            // the cache is checked, so clearing it stops drawing even when an assembly is already
            // loaded.
            string BarCodeModule = ConfigurationManager.AppSettings["DataMatrixModule"];

            if (string.IsNullOrEmpty(BarCodeModule)) return false;

            Type instanceType;
            try
            {
                if (_assem == null)
                {
                    string moduleFile = string.Empty;
                    // A leading backslash marks a path relative to the folder of the assembly
                    // containing TBarCode. Backslashes in the setting are replaced by the platform
                    // separator.
                    if (BarCodeModule.Substring(0, 1).Equals("\\"))
                    {
                        string curDllPath = typeof(TBarCode).Assembly.Location;
                        int idx = curDllPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                        moduleFile = curDllPath.Substring(0, idx + 1) + BarCodeModule.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    }
                    else
                        moduleFile = BarCodeModule;

                    // If LoadFrom throws, the catch returns false and nothing is cached, so the
                    // next call tries the load again.
                    _assem = Assembly.LoadFrom(moduleFile);
                }
            }
            catch
            {
                return false;
            }

            if (_assem == null) return false;

            Type[] types = _assem.GetTypes();

            instanceType = null;
            // Takes the first class, in GetTypes order, that implements an interface with the
            // given name. The match is by interface name string, not by type identity.
            foreach (Type type in types)
            {
                if (!type.IsClass)
                    continue;

                if (type.GetInterface(interfaceName) != null)
                {
                    instanceType = type;
                    break;
                }
            }

            if (instanceType == null)
            {
                return false;
            }

            // Instantiated by full name through its default constructor, so the out value is a new
            // instance on each call.
            objInstance = _assem.CreateInstance(instanceType.FullName);

            return true;
        }

        #endregion Private

        #region Properties

        private string _dataField = string.Empty;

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

        private string _scriptField = string.Empty;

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
        [AttributeName("parameter-field")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("파라미터 필드")]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        public string ParameterField
        {
            get;
            set;
        }

        /// <summary>
        /// A new control starts with this value, which is what the designer draws until a field or
        /// the user sets another.
        /// </summary>
        string _value = "1234";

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
                // A change is recorded only when an old value exists, the new value differs, and
                // the viewer is initialized. Assignments made before viewer initialization are not
                // tracked.
                if (_value != null && !_value.Equals(value) && CheckViewerInitialized())
                {
                    ChangedControls.Add(this, "value", value);
                }

                _value = value;
                // Inside a repeat section, the new value is passed to
                // SetControlValueAllRepeateSection; a null value is not passed on.
                if (value != null && CheckViewerInitialized() && ContainsInRepeatSection())
                    SetControlValueAllRepeateSection(_value);
            }
        }

        string _transformField = string.Empty;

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
        #endregion Properties

        #region IDataField Implementation

        /// <summary>
        /// 스크립트 필드로부터 컨트롤의 값을 바인딩 한다.
        /// </summary>
        public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
        {
            //수정모드 이면 스크립트 필드로부터 컨트롤의 값을 설정하지 않는다.
            if (GetHostControl() is PageDesign) return;

            //입력 값을 저장하기 원하는 경우에는 변경 하지 않는다.
            if (isBindField && IsProtectingUserEntryValue)
            {
                return;
            }

            // When the host is a PageViewBase, its IsInitializePageView flag is cleared before the
            // value changes.
            Control ctrl = GetHostControl();
            if (ctrl != null)
            {
                if( ctrl is PageViewBase )
                {
                    (ctrl as PageViewBase).IsInitializePageView = false;
                }
            }

            // IsSetDataFieldValue is raised only for script-sourced values, and it is set before
            // Value is assigned.
            if (isScriptField)
            {
                IsSetDataFieldValue = true;
            }

            Value=fieldValue;

            if (isScriptField)
            {
                // After a script value is assigned, the form re-applies its script-field mappings
                // for this control. Without a form element nothing further happens.
                FormElement form = GetForm(this);

                if (form != null)
                {
                    form.InitializeScriptFieldMappingToControlValue(this);
                }
            }


        }
        #endregion IDataField Implementation

        #region 값 입력 보호

        /// <summary>
        /// Overridden to attach the serialization name and hide the property from the grid; the
        /// value itself is stored in the base class.
        /// </summary>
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

        #endregion 값 입력 보호

        #region 접근성

        public override string GetAccessibleVoiceMessage()
        {
            // The spoken text joins the accessible name, the value and the localized control-type
            // word with single spaces, so an empty Value leaves two spaces in a row.
            string accVoice = AccessibleName + " " + Value + " " + Properties.Resources.acce_msg_ctrl_type_datamatrix;

            return accVoice;
        }

        /// <summary>
        /// 전역 파라미터 값을 자동으로 갱신 하려면 True
        /// </summary>
        [Category("Behavior")]
        [DisplayName("전역 파라미터 값 동기 처리")]
        [AttributeName("global-parameter-value-sync")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]

        public bool GlobalParameterValueSync
        {
            get { return _globalParameterValueSync; }
            set { _globalParameterValueSync = value; }
        }
        #endregion 접근성
    }
}
