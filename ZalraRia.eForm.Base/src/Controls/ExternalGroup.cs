using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.Exceptions;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Properties;
using System.Web;
using ZalraRia.eForm.PlugInIF;
using System.Linq;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 업무서식명 : Base
    /// 프로그램명 : ExternalGroup
    /// 프로그램설명 : ExternalGroup 클래스
    /// </summary>
    public class ExternalGroup : ControlBase, IChildAddable, IEasyInput
    {
        /// <summary>
        /// Context menu for right clicks in the designer; its items are cleared at load and again
        /// on each right click before being rebuilt, so handlers from earlier menus never pile up
        /// on the strip.
        /// </summary>
        private ContextMenuStrip _externalGroup_ContextMenuStrip = new ContextMenuStrip();
        /// <summary>
        /// Index into ControlList that SelectNextFocusAccessibility steps and wraps; accessibility
        /// notifications report the group's page order, so this index decides when navigation wraps
        /// or leaves the group.
        /// </summary>
        protected int _accessibleSelectIndex = 0;
        /// <summary>
        /// Cursor into InputSeqFocusedControlsInThisExternalGroup marking the current
        /// input-sequence control. An enclosing group resets it to 0 through
        /// ReleaseSelectedInputControlsByExternalGroup, and DrawInputSeqSelectedSign raises it to
        /// the first ready control.
        /// </summary>
        protected int _inputSeqSelectIndex = 0;
        /// <summary>
        /// Inner XML of the fetched definition's controls element. InitializeObject copies it into
        /// the node before building children, and UpdateDefaultInitialize rebuilds children from
        /// it, so it stays empty until GetExternalDefinitionControl finds that element.
        /// </summary>
        private string controlsXml = string.Empty;

        /// <summary>
        /// The setter stores the value without a range check; callers must keep it inside the
        /// input-sequence list because GetInputSeqFocusedControl and the key handlers index the
        /// list with it directly.
        /// </summary>
        [Browsable(false)]
        public int InputSeqSelectIndex
        {
            get { return this._inputSeqSelectIndex; }
            set { this._inputSeqSelectIndex = value; }
        }

        /// <summary>
        /// Child nodes of the definition's fields/datafields element, set by
        /// GetExternalDefinitionControl and read by DataFieldSetGeneration; null means no data
        /// fields were supplied and the merge does nothing.
        /// </summary>
        [Browsable(false)]
        public XmlNodeList DatafieldNodeList { get; set; }

        /// <summary>
        /// Child nodes of fields/parameterfields; ParameterFieldSetGeneration merges them into the
        /// document's parameter set, and RenewInitializeObject takes them from the existing control
        /// with the same Id.
        /// </summary>
        [Browsable(false)]
        public XmlNodeList ParameterFieldNodeList { get; set; }

        /// <summary>
        /// Group-local field sets, each cleared and refilled by its Initialize method, returned by
        /// GetParameterFieldSet, GetTransformFieldSet and GetScriptFieldSet, and replaced wholesale
        /// by RenewInitializeObject.
        /// </summary>
        private ZalraRia.eForm.Base.Document.FieldSet ParameterFieldSet = new FieldSet("parameter");
        private ZalraRia.eForm.Base.Document.FieldSet TransformFieldSet = new FieldSet("transform");
        private ZalraRia.eForm.Base.Document.FieldSet ScriptFieldSet = new FieldSet("script");

        /// <summary>
        /// Inner XML of the last definition applied, either from GetExternalDefinitionControl or
        /// from the matching externalgroup entry of the changed form.
        /// </summary>
        private string _originalExternalGroup = string.Empty;
        /// <summary>
        /// external structure
        /// </summary>
        [Browsable(false)]
        public string OriginalExternalGroup
        {
            get { return this._originalExternalGroup; }
            set { this._originalExternalGroup = value; }
        }

        /// <summary>
        /// Dialogs rebuilt by InitializeCustomdialogs from a customdialogs section;
        /// RenewInitializeObject swaps in the object held by the existing control of the same Id.
        /// </summary>
        private CustomDialogs _customDialogs = new CustomDialogs();
        [Browsable(false)]
        public CustomDialogs CustomDialogs
        {
            get { return this._customDialogs; }
            set { this._customDialogs = value; }
        }

        /// <summary>
        /// Owning document, resolved with GetFormDocument at the start of each initialize method.
        /// Most loading steps are skipped when it is null, but InitializeChangedForm and the
        /// run-time repository choice read it directly.
        /// </summary>
        public FormDocument FormDocument;


        /// <summary>
        /// Input controls keyed by input order; SortedDictionary enumerates values by ascending
        /// key, which is the order copied into the input-sequence list.
        /// </summary>
        private SortedDictionary<int, ControlBase> _inputControlList = new SortedDictionary<int, ControlBase>();

        [Browsable(false)]
        public SortedDictionary<int, ControlBase> InputControlList
        {
            get { return this._inputControlList; }
        }

        /// <summary>
        /// Built on the first read of the property below and never rebuilt, so entries added to
        /// InputControlList afterwards do not join the navigation list.
        /// </summary>
        private List<ControlBase> _inputSeqFocusedControlInThisExternalGroup = null;
        [Browsable(false)]
        public List<ControlBase> InputSeqFocusedControlsInThisExternalGroup
        {
            get
            {
                if (this._inputSeqFocusedControlInThisExternalGroup == null)
                {
                    InitializeInputSeqControls();
                }
                return this._inputSeqFocusedControlInThisExternalGroup;
            }
        }

        /// <summary>
        /// Returns the index of the first ready control, meaning visible, enabled and with both
        /// parent checks returning false. It returns Count when none is ready; for example,
        /// [hidden, disabled, ready] gives 2. It reads the backing field, so the list must already
        /// be built through InputSeqFocusedControlsInThisExternalGroup.
        /// </summary>
        public int CheckFirstInputSeqControlsCount()
        {
            int _firstInputSeqCount = 0;
            foreach (ControlBase c in this._inputSeqFocusedControlInThisExternalGroup)
            {
                if (c.Visible == true && c.Enable == true && c.CheckForParentEnable() == false && c.CheckForParentVisible() == false)
                {
                    return _firstInputSeqCount;
                }
                _firstInputSeqCount++;
            }
            return _firstInputSeqCount;
        }

        /// <summary>
        /// Scans backward from the given index to 0 and returns the first ready index. It returns 0
        /// when none is ready, when the list is unbuilt, or when the index is 0 or less. For
        /// example, starting at 4 with only index 1 ready gives 1. An index at or past Count
        /// throws.
        /// </summary>
        public int CheckFirstInputSeqControlsCount(int currentInputSeqFocusedControlIndex)
        {

            if (this._inputSeqFocusedControlInThisExternalGroup == null)
            {
                return 0;
            }

            if (currentInputSeqFocusedControlIndex <= 0)
            {
                return 0;
            }
            for (int i = currentInputSeqFocusedControlIndex; i >= 0; i--)
            {
                ControlBase c = this._inputSeqFocusedControlInThisExternalGroup[i];
                if (c.Visible == true && c.Enable == true && c.CheckForParentEnable() == false && c.CheckForParentVisible() == false)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// True when any control from the given index down to 0 is ready.
        /// SelectNextFocusInputSequence passes the cursor minus one to decide whether a backward
        /// step exists or the cursor must wrap; a negative index gives false.
        /// </summary>
        public bool CheckBackWordInputSeqFocusedControlIndex(int currentInputSeqFocusedControlIndex)
        {
            if (this._inputSeqFocusedControlInThisExternalGroup == null)
            {
                return false;
            }

            if (currentInputSeqFocusedControlIndex < 0)
            {
                return false;
            }
            for (int i = currentInputSeqFocusedControlIndex; i >= 0; i--)
            {
                ControlBase c = this._inputSeqFocusedControlInThisExternalGroup[i];
                if (c.Visible == true && c.Enable == true && c.CheckForParentEnable() == false && c.CheckForParentVisible() == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when a ready control exists from the given index up to Count minus one. An index
        /// equal to Count runs no iteration and gives false, and one above Count returns false at
        /// once. The bound is re-read each pass but stays at Count.
        /// </summary>
        public bool CheckNextWordInputSeqFocusedControlIndex(int currentInputSeqFocusedControlIndex)
        {
            if (this._inputSeqFocusedControlInThisExternalGroup == null)
            {
                return false;
            }

            if (currentInputSeqFocusedControlIndex > CheckLastInputSeqControlsCount())
            {
                return false;
            }
            for (int i = currentInputSeqFocusedControlIndex; i < CheckLastInputSeqControlsCount(); i++)
            {
                ControlBase c = this._inputSeqFocusedControlInThisExternalGroup[i];
                if (c.Visible == true && c.Enable == true && c.CheckForParentEnable() == false && c.CheckForParentVisible() == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns how many entries the input-sequence list holds, or 0 while it has not been
        /// built; SetLastInputSeqSelectIndex subtracts one from it to reach the last index.
        /// </summary>
        public int CheckLastInputSeqControlsCount()
        {
            int _firstInputSeqCount = 0;

            if (this._inputSeqFocusedControlInThisExternalGroup == null)
            {
                return _firstInputSeqCount;
            }

            foreach (ControlBase c in this._inputSeqFocusedControlInThisExternalGroup)
            {
                _firstInputSeqCount++;
            }
            return _firstInputSeqCount;
        }





        /// <summary>
        /// The guard keeps the first snapshot on repeated calls; values come from InputControlList
        /// in ascending key order.
        /// </summary>
        private void InitializeInputSeqControls()
        {
            if (this._inputSeqFocusedControlInThisExternalGroup != null)
                return;
            this._inputSeqFocusedControlInThisExternalGroup = new List<ControlBase>();
            this._inputSeqFocusedControlInThisExternalGroup.AddRange(this.InputControlList.Values);
        }

        private string _contextMenuCode = string.Empty;
        [Browsable(false)]
        public string ContextMenuCode
        {
            get { return this._contextMenuCode; }
            set { this._contextMenuCode = value; }
        }

        /// <summary>
        /// Starts locked. While true, the design mouse handlers return at once and DrawShape draws
        /// the plain frame; itemUnLock_Click clears it and itemLock_Click sets it again.
        /// </summary>
        private bool _isEditLock = true;
        [Browsable(false)]
        public bool IsEditLock
        {
            get { return this._isEditLock; }
            set { this._isEditLock = value; }
        }

        [Browsable(false)]
        public int AccessibleControlOrder
        {
            get;
            set;
        }

        [Browsable(false)]
        public string AccessibleName
        {
            get;
            set;
        }

        [Browsable(false)]
        public bool ValueHideOnEditing { get; set; }

        [Browsable(false)]
        public bool UseFixedTextSpace { get; set; }

        private string _changeControlsValueByCondition = string.Empty;
        /// <summary>
        /// Condition text run through DoChangeControlsValueByCondition after loading. The private
        /// ToXmlElement overload skips this property and SaveErrorCondition, so neither is written
        /// as an attribute.
        /// </summary>
        [AttributeName("change-controls-value-by-condition")]
        [DisplayName("동적 속성 변경")]
        [Category("Behavior")]
        [Browsable(false)]
        [Editor(typeof(ChangeDynamicValueByConditionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
        public string ChangeControlsValueByCondition
        {
            get
            {
                return this._changeControlsValueByCondition;
            }
            set
            {
                this._changeControlsValueByCondition = value;
            }
        }

        private string _saveErrorCondition = string.Empty;
        /// <summary>
        /// Filled from the definition's saveerrorcondition element after double HTML decoding; like
        /// the condition above, it is left out of attribute serialization.
        /// </summary>
        [AttributeName("save-error-condition")]
        [DisplayName("저장 오류 조건")]
        [Category("Behavior")]
        [Browsable(false)]
        [Editor(typeof(ChangeSaveErrorConditionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
        public string SaveErrorCondition
        {
            get
            {
                return this._saveErrorCondition;
            }
            set
            {
                this._saveErrorCondition = value;
            }
        }

        private int _inputControlOrder = 0;
        /// <summary>
        /// When above zero outside design mode, InitializeObject and RenewInitializeObject register
        /// this group in the owning section's InputControlList under this key; a key already
        /// present keeps its first owner.
        /// </summary>
        [AttributeName("input-control-order")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("입력 순서")]
        [Category("Behavior")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int InputControlOrder
        {
            get { return this._inputControlOrder; }
            set { this._inputControlOrder = value; }
        }

        private ExternalControlType _externalType = ExternalControlType.Server;
        [AttributeName("external-type")]
        [Browsable(false)]
        public ExternalControlType ExternalType
        {
            get { return this._externalType; }
            set { this._externalType = value; }
        }

        /// <summary>
        /// The value clip-eform-fire-event selects the local event route when fetching. On load, a
        /// non-empty ExternalControlDefinedPath on the document replaces whatever path attribute is
        /// read, and GetExternalDefinitionControl may rewrite the value from its ref argument.
        /// </summary>
        private string _path = string.Empty;
        [AttributeName("path")]
        [Browsable(false)]
        public string Path
        {
            get { return this._path; }
            set { this._path = value; }
        }

        /// <summary>
        /// Key of the external definition. A non-empty Guid in a working template triggers the
        /// fetch in InitializeObject, InitializeChangedForm matches it against each externalgroup
        /// guid attribute, and itemSave_Click replaces it when the page returns another value.
        /// </summary>
        private string _guid = string.Empty;
        [AttributeName("guid")]
        [Browsable(false)]
        public string Guid
        {
            get { return this._guid; }
            set { this._guid = value; }
        }

        /// <summary>
        /// Encoding names passed unchanged to each fetch call; both default to UTF-8.
        /// </summary>
        private string _requestEncode = "UTF-8";
        [AttributeName("request-encode")]
        [Browsable(false)]
        public string RequestEncode
        {
            get { return this._requestEncode; }
            set { this._requestEncode = value; }
        }

        private string _responseEncode = "UTF-8";
        [AttributeName("response-encode")]
        [Browsable(false)]
        public string ResponseEncode
        {
            get { return this._responseEncode; }
            set { this._responseEncode = value; }
        }

        /// <summary>
        /// Stays -1 until a repository fetch in GetExternalDefinitionControl reports a version
        /// through its ref argument; template serialization in ToXmlElement writes -1 temporarily
        /// and then restores this value.
        /// </summary>
        private int _version = -1;
        [AttributeName("version")]
        [Browsable(false)]
        public int Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        /// <summary>
        /// Redeclared with new so the id attribute mapping and read-only grid display apply on this
        /// type; the value is still stored in the base Id.
        /// </summary>
        [AttributeName("id")]
        [Browsable(true)]
        [ReadOnly(true)]
        public new string Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        /// data set name이 ID와 차이가 있을때 ID에 맞춰주며 true를 전달
        /// </summary>
        /// <returns></returns>
        private bool IsDataFieldNameEqualsID(string name)
        {
            // Returns false when Id already equals name. Otherwise it assigns name to Id and
            // returns true; for example, Id "a" and name "b" leave Id "b" and return true.
            if (this.Id.Equals(name))
            {
                return false;
            }
            else
            {
                this.Id = name;
                return true;
            }
        }

        /// <summary>
        /// DataFieldSet 항목들을 값을 채우거나 신규로 생성합니다.
        /// </summary>
        private void DataFieldSetGeneration()
        {
            // Merges each node of DatafieldNodeList into the document's global data set by name. A
            // match has its value and description overwritten and its children cleared and
            // rebuilt; otherwise a new XmlDataField is appended. Each node must carry name, value
            // and description attributes, and FormDocument must be set.
            if (this.DatafieldNodeList == null)
            {
                return;
            }
            foreach (XmlNode node in this.DatafieldNodeList)
            {
                // Whitespace between elements is skipped so only element nodes are read for
                // attributes.
                if (node is XmlWhitespace)
                    continue;

                bool isNewField = true;
                List<FieldBase> dataSet = this.FormDocument.Global.Fields.GetFieldSet("data").FieldList;
                foreach (FieldBase currentFieldInformation in dataSet)
                {
                    if (node.Attributes["name"].Value.Equals(currentFieldInformation.Name) == true)
                    {
                        // The matching entry is updated in place and treated as an XmlDataField;
                        // its old child list is emptied, so the node's children replace the
                        // previous ones rather than merging with them.
                        currentFieldInformation.Value = node.Attributes["value"].Value;
                        currentFieldInformation.Description = node.Attributes["description"].Value;
                        (currentFieldInformation as XmlDataField).IsFieldGroup = true;
                        XmlDataField xmlDataField = currentFieldInformation as XmlDataField;
                        xmlDataField.FieldList.Clear();

                        //child node 처리
                        foreach (XmlNode subDataFieldNode in node.ChildNodes)
                        {
                            AddNewChildDataFieldSet(subDataFieldNode, xmlDataField.FieldList);
                        }

                        isNewField = false;
                        break;
                    }
                }
                // No existing entry carried this name, so a new group field with its children is
                // appended to the global data list.
                if (isNewField)
                {
                    AddNewDataFieldSet(node, dataSet);
                }
            }


        }

        /// <summary>
        /// ParameterFieldSet 항목들을 파라미터로 전달된 값을 채우거나 신규로 생성합니다.
        /// 타겟 FieldSet의 대상이 되는 DocumentElementBase 객체(PageDesign, FormDocument)를 전달해야만 기존값을 덮어쓰기 없이 새로 생성됩니다. 
        /// 혹시 원하지 않으면 null을 전달 하시면 됩니다.(기존 필드 정보 덮어쓰기)
        /// </summary>
        /// <param name="documentElementBase"></param>
        private void ParameterFieldSetGeneration(DocumentElementBase documentElementBase)
        {
            // Adds to the target document's parameter set each node whose name is not present yet.
            // Existing parameters keep their values, so a value the document already holds is
            // never replaced by the definition's default.
            if (this.ParameterFieldNodeList == null)
            {
                return;
            }

            FieldSet parameterFieldSet = null;

            //대상을 정하지 않으면 현재 EX의 FormDocument에서만 전달하는게 기본임
            FormDocument targetFormDocument = this.FormDocument;
            // The argument is used only when it is a FormDocument and this group has none. Passing
            // null, as both callers do, targets the group's own document, and with neither
            // available the method returns without changes.
            if (documentElementBase != null && documentElementBase is FormDocument && targetFormDocument == null)
            {
                targetFormDocument = documentElementBase as FormDocument;

            }
            if (targetFormDocument == null)
            {
                return;
            }

            parameterFieldSet = targetFormDocument.Global.Fields.GetFieldSet("parameter");

            // Each node is compared by name against every current parameter; a match stops the
            // inner loop and the node is skipped.
            foreach (XmlNode node in this.ParameterFieldNodeList)
            {
                if (node is XmlWhitespace)
                    continue;

                bool isNewField = true;
                foreach (FieldBase currentFieldInformation in parameterFieldSet.FieldList)
                {
                    //이미 있는 FieldSet데이터라면
                    if (node.Attributes["name"].Value.Equals(currentFieldInformation.Name) == true)
                    {
                        isNewField = false;
                        break;
                    }
                }
                if (isNewField == true)
                {
                    this.AddNewFieldSet("parameter", node, parameterFieldSet);
                }


            }
        }

        /// <summary>
        /// 해당 FieldSet에 XmlNode 정보를 채워 넣는 함수
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="fieldSet"></param>
        private void AddNewFieldSet(string fieldSetName, XmlNode xmlNode, FieldSet fieldSet)
        {
            // Chooses the field type by set name: transform and script get their own types, and
            // any other name produces a ParameterField. The script branch copies only name and
            // description.
            if (fieldSetName.Equals("transform") == true)
            {
                TransformField transformSetItem = new TransformField();
                transformSetItem.Name = xmlNode.Attributes["name"].Value;
                transformSetItem.Description = xmlNode.Attributes["description"].Value;
                transformSetItem.Value = xmlNode.Attributes["value"].Value;
                fieldSet.FieldList.Add(transformSetItem);
            }
            else if (fieldSetName.Equals("script") == true)
            {
                ScriptField scriptSetItem = new ScriptField();
                scriptSetItem.Name = xmlNode.Attributes["name"].Value;
                scriptSetItem.Description = xmlNode.Attributes["description"].Value;
                fieldSet.FieldList.Add(scriptSetItem);
            }
            else
            {
                ParameterField parameterFieldItem = new ParameterField();
                parameterFieldItem.Name = xmlNode.Attributes["name"].Value;
                parameterFieldItem.Description = xmlNode.Attributes["description"].Value;
                parameterFieldItem.Value = xmlNode.Attributes["value"].Value;
                fieldSet.FieldList.Add(parameterFieldItem);
            }
        }

        /// <summary>
        /// 해당 FieldSet에 XmlNode 정보를 채워 넣는 함수
        /// </summary>
        /// <param name="node"></param>
        /// <param name="fieldSet"></param>
        private void AddNewDataFieldSet(XmlNode node, List<FieldBase> fieldSet)
        {
            // Creates a data field marked as a field group, fills its children from the node's
            // child nodes, then appends it to the given list.
            XmlDataField xmlDataField = new XmlDataField();
            xmlDataField.Name = node.Attributes["name"].Value;
            xmlDataField.Description = node.Attributes["description"].Value;
            xmlDataField.Value = node.Attributes["value"].Value;
            xmlDataField.IsFieldGroup = true;
            foreach (XmlNode subDataFieldNode in node.ChildNodes)
            {
                AddNewChildDataFieldSet(subDataFieldNode, xmlDataField.FieldList);
            }
            fieldSet.Add(xmlDataField);
        }

        /// <summary>
        /// Updates the child whose name matches the node, or appends a new XmlDataField; only this
        /// single level is handled, so grandchild nodes under a child are not read.
        /// </summary>
        private void AddNewChildDataFieldSet(XmlNode node, List<FieldBase> fieldSet)
        {
            bool addNewField = true;
            foreach (FieldBase field in fieldSet)
            {
                if (field.Name.Equals(node.Attributes["name"].Value) == true)
                {
                    field.Description = node.Attributes["description"].Value;
                    field.Value = node.Attributes["value"].Value;

                    addNewField = false;
                    break;
                }
            }

            if (addNewField)
            {
                XmlDataField xmlDataField = new XmlDataField();
                xmlDataField.Name = node.Attributes["name"].Value;
                xmlDataField.Description = node.Attributes["description"].Value;
                xmlDataField.Value = node.Attributes["value"].Value;
                fieldSet.Add(xmlDataField);
            }
        }

        /// <summary>
        /// Runs the data merge before the parameter merge, both aimed at the group's own document.
        /// </summary>
        private void FieldInformationInspection()
        {
            DataFieldSetGeneration();
            this.ParameterFieldSetGeneration(null);//this.FormDocument  null을 전달하지 않는 경우 FormDocument의 FormDocument.Global.Fields.GetFieldSet("parameter") 
                                                   //대상이 존재해야 기존 데이터를 덮어쓰기 않고 insert함.
        }

        /// <summary>
        /// Builds an element named after this type's registered element name. It writes, by
        /// reflection over all public properties, one attribute per property tagged with
        /// AttributeNameAttribute, and with IsAppendChildXmlElement true also child elements for
        /// ElementNameAttribute properties. A type without an element name raises UserException.
        /// </summary>
        private XmlElement ToXmlElement(XmlDocument xmlDoc, bool IsAppendChildXmlElement)
        {
            Type type = GetType();
            string elementName = DocumentElementBase.GetElementName(type);

            if (string.IsNullOrEmpty(elementName))
            {
                throw new UserException(string.Format(Resources.msg_exception_base_01, type.FullName));
            }

            XmlElement newElement = xmlDoc.CreateElement(elementName);

            PropertyInfo[] propertyInfoArray = type.GetProperties();
            foreach (PropertyInfo propertyInfo in propertyInfoArray)
            {
                // The definition carries these two conditions as separate
                // changecontrolsvaluebycondition and saveerrorcondition elements, which
                // GetExternalDefinitionControl reads back, so they are kept out of the attribute
                // list.
                if(propertyInfo.Name.Equals("ChangeControlsValueByCondition") == true || propertyInfo.Name.Equals("SaveErrorCondition") == true)
                {
                    continue;
                }
                object[] attributeArray = propertyInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true);
                if (attributeArray.Length > 0)
                {
                    PropertyAppendXmlAttribute(xmlDoc, newElement, propertyInfo, ((AttributeNameAttribute)attributeArray[0]).AttributeName);
                }
                if (IsAppendChildXmlElement)
                {
                    if (propertyInfo.GetCustomAttributes(typeof(ElementNameAttribute), true).Length > 0)
                    {
                        PropertyAppendXmlChildElement(xmlDoc, newElement, propertyInfo);
                    }
                }
            }
            return newElement;
        }

        /// <summary>
        /// 서식변환 문서에서 정의하는 
        /// ExternalGroup에서 ChangedForm에서 정의된 각종 속성을 반영해준다.
        /// </summary>
        /// <param name="changedFormXmlElement"></param>
        private void InitializeChangedForm(XmlElement changedFormXmlElement)
        {
            //서식 변환 정보를 가져온다.
            if (this.FormDocument.ChangedFormElement != null)
            {
                //이 소스에서 서식변환 페이지의 외부그룹 입력 컨트롤의 목록을 가져온다, 외부그룹 정보
                XmlNodeList externalGroupXmlNodePageList = this.FormDocument.ChangedFormElement.SelectNodes("externalgroups/externalgroup");
                // Works from FormDocument.ChangedFormElement rather than its argument and stops at
                // the first externalgroup whose guid attribute equals Guid; no match leaves every
                // set untouched.
                foreach (XmlElement serverExternalGroup in externalGroupXmlNodePageList)
                {
                    if (serverExternalGroup.GetAttribute("guid").Equals(this.Guid))
                    {
                        // An empty entry is filled with the definition string for the current
                        // Version, so the changed form itself holds the contents afterwards and
                        // OriginalExternalGroup is read from it; an empty fetch result leaves the
                        // entry empty.
                        if(string.IsNullOrEmpty(serverExternalGroup.InnerXml) == true)
                        {
                            string contents = GetVersionExternalControlsString(this.Version);
                            if(string.IsNullOrEmpty(contents) == false)
                            {
                                serverExternalGroup.InnerXml = contents;
                            }
                        }

                        //외부컨트롤 정의원본
                        this.OriginalExternalGroup = serverExternalGroup.InnerXml;

                        //필드셋,파라미터 정보가져오기기
                        XmlElement transformFieldXmlElement = serverExternalGroup.SelectSingleNode("fields/transformfields") as XmlElement;
                        // Transform, script and custom dialog sections found here replace the sets
                        // loaded from the definition, because each Initialize method clears its
                        // set first; missing sections leave the earlier sets in place. Parameter
                        // and data fields are not read from the changed form.
                        if (transformFieldXmlElement != null)
                        {
                            this.InitializeTransformFieldSet(transformFieldXmlElement.ChildNodes);
                        }
                        XmlElement scriptFieldXmlElement = serverExternalGroup.SelectSingleNode("fields/scriptfields") as XmlElement;
                        if (scriptFieldXmlElement != null)
                        {
                            this.InitializeScriptFieldSet(scriptFieldXmlElement.ChildNodes);
                        }
                        XmlElement customDialogsXmlElement = serverExternalGroup.SelectSingleNode("customdialogs") as XmlElement;
                        if (customDialogsXmlElement != null)
                        {
                            this.InitializeCustomdialogs(customDialogsXmlElement.ChildNodes);
                        }
                        XmlElement changecontrolsXmlElement = serverExternalGroup.SelectSingleNode("changecontrolsvaluebycondition") as XmlElement;
                        if (changecontrolsXmlElement != null)
                        {
                            // The inner XML is stored as is, without the double HTML decoding
                            // GetExternalDefinitionControl applies to the same element.
                            ChangeControlsValueByCondition = changecontrolsXmlElement.InnerXml;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 외부서식으로 정의된 외부컨트롤 NotifyClient가 Accessibility 처리의 흔적이 남아 있으므로 사용이 불가능하다.
        /// 그러나 소스의 흔적을 본따 Focus 이벤트도 수행 하도록 처리
        /// </summary>
        private void NotifyAccessbilityClients()
        {
            // Raises selection-remove, selection-add, selection and focus, in that order, for the
            // group's page order; the host control must be a PageViewBase.
            PageViewBase ownerPageViewBase = this.GetHostControl() as PageViewBase;
            ownerPageViewBase.SetAccessibilityNotifyClients(AccessibleEvents.SelectionRemove, this.AccessibleOrderInPage);
            ownerPageViewBase.SetAccessibilityNotifyClients(AccessibleEvents.SelectionAdd, this.AccessibleOrderInPage);
            ownerPageViewBase.SetAccessibilityNotifyClients(AccessibleEvents.Selection, this.AccessibleOrderInPage);
            ownerPageViewBase.SetAccessibilityNotifyClients(AccessibleEvents.Focus, this.AccessibleOrderInPage);
        }

        /// <summary>
        /// 다음 컨트롤의 포커스를 이동
        /// </summary>
        /// <param name="isBackward">isBackward-이전 포커스 이동인지에 대한 여부</param>
        /// <param name="byArrowKey">byArrowKey-키보드 통한 이동인지 여부(해당페이지내에서 루프순환을 무조건 이곳에서 처리되도록하정</param>
        /// <returns></returns>
        public bool SelectNextFocusAccessibility(bool isBackward, bool byArrowKey)
        {
            // Moves _accessibleSelectIndex one step and notifies clients. At an end, arrow keys
            // wrap, backward from 0 to Count-1 and forward to 0, and return true; other navigation
            // returns false so the caller can leave the group. Forward at the end resets the index
            // to 0 even when returning false. For example, with 3 children at index 2, forward
            // gives index 0.
            if (isBackward)
            {
                if (this._accessibleSelectIndex < 1)
                {
                    if (byArrowKey)
                    {
                        this._accessibleSelectIndex = this.ControlList.Count - 1;
                        this.NotifyAccessbilityClients();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                this._accessibleSelectIndex--;
                this.NotifyAccessbilityClients();
                return true;
            }
            else
            {
                if (this.ControlList.Count <= this._accessibleSelectIndex + 1)
                {
                    this._accessibleSelectIndex = 0;
                    if (byArrowKey)
                    {
                        this.NotifyAccessbilityClients();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                this._accessibleSelectIndex++;
                this.NotifyAccessbilityClients();
                return true;
            }
        }


        /// <summary>
        /// 현재 포커스된 컨트롤, isBackward에 따라 이전으로 순환 할지 아닐지는 isBackward로 전달
        /// </summary>
        /// <param name="isBackward">isBackward-이전 포커스 이동인지에 대한 여부</param>
        /// <param name="byArrowKey">byArrowKey-키보드 통한 이동인지 여부(해당페이지내에서 루프순환을 무조건 이곳에서 처리되도록하정</param>
        /// <returns></returns>
        private ControlBase GetCurrentInputSeqFocusedControlsInThisExternalGroup(bool isBackward, ref int inputSeqFocusedControlIndex)
        {
            // Starting at the given index and moving in the chosen direction, returns the first
            // control that is visible and enabled and writes its index back through ref; returns
            // null when none remains. The parent checks used by the Check methods are not applied
            // here.
            if (isBackward)
            {
                for (int i = inputSeqFocusedControlIndex; i > -1; i--)
                {
                    ControlBase inputControlBase = this.InputSeqFocusedControlsInThisExternalGroup[i];
                    if (inputControlBase.Visible == true && inputControlBase.Enable == true)
                    {
                        inputSeqFocusedControlIndex = i;
                        return inputControlBase;
                    }
                }
                return null;
            }
            else
            {
                //+ 1 제거 2013-07-31 평가로 입력 컨트롤 순서대로 화면 이동중 값이 전달 안됨.
                for (int i = inputSeqFocusedControlIndex; i < this.InputSeqFocusedControlsInThisExternalGroup.Count; i++)
                {
                    ControlBase inputControlBase = this.InputSeqFocusedControlsInThisExternalGroup[i];
                    if (inputControlBase.Visible == true && inputControlBase.Enable == true)
                    {
                        inputSeqFocusedControlIndex = i;
                        return inputControlBase;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 다음 컨트롤의 포커스를 이동
        /// </summary>
        /// <param name="isBackward">isBackward-이전 포커스 이동인지에 대한 여부</param>
        /// <param name="byArrowKey">byArrowKey-키보드 통한 이동인지 여부(해당페이지내에서 루프순환을 무조건 이곳에서 처리되도록하정)</param>
        /// <returns></returns>
        public bool SelectNextFocusInputSequence(bool isBackward, bool byArrowKey)
        {
            //포커스 이동이 있을 경우 편집 상태이 상태였으면 편집 상태를 종료하도록 하고 선택된 상태인 컨트롤을 선택되지않도록한다.
            ReleaseSelectedInputControlsByExternalGroup(false, false);

            // Returns false for an empty list. Otherwise a SpreadSelectBase at the cursor first
            // tries to move inside itself. Failing that, the cursor steps once; at an end,
            // backward arrow navigation wraps to the last index, forward arrow navigation keeps
            // the current index, and non-arrow navigation returns false. The final stop is the
            // next visible, enabled control from there, and a TextEditBase there receives a
            // synthetic click.
            if (this.CheckLastInputSeqControlsCount() < 1)
            {
                return false;
            }

            //InputOrderExpandControl의 표시는 이벤트 루틴에서 처리
            //그리고 분리한 컨트롤의 SpreadSelectBase의 자식 컨트롤도 포커스 처리해줌

            bool SelectNextAction = false;

            SpreadSelectBase spreadSelectBase = this.InputSeqFocusedControlsInThisExternalGroup[this._inputSeqSelectIndex] as SpreadSelectBase;
            //SpreadSelectBase인 경우 자신의 SpreadSelectBase에서 포커스 이동이 가능하다면 처리한다.
            if (spreadSelectBase != null)
            {
                if (spreadSelectBase.SelectNextFocusInputSequence(isBackward, byArrowKey))
                {
                    return true;
                }
            }

            //이전 키 입력인 경우
            if (isBackward)
            {
                // Backward is blocked at 0 or when nothing from the previous index down is ready.
                // For example, at index 3 with indices 0 to 2 hidden, arrow navigation wraps to
                // Count-1 and other navigation returns false.
                if ((this._inputSeqSelectIndex < 1) || this.CheckBackWordInputSeqFocusedControlIndex(this._inputSeqSelectIndex - 1) == false)
                {
                    if (byArrowKey)
                    {
                        this._inputSeqSelectIndex = this.CheckLastInputSeqControlsCount() - 1;
                        SelectNextAction = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    this._inputSeqSelectIndex--;
                    SelectNextAction = true;
                }
            }
            //다음 키 입력인 경우
            else
            {
                // Forward is blocked at the last index or when nothing ahead is ready; under arrow
                // keys the index stays where it is, so the search below starts at the current
                // control.
                if ((this.CheckLastInputSeqControlsCount() <= this._inputSeqSelectIndex + 1) || this.CheckNextWordInputSeqFocusedControlIndex(this._inputSeqSelectIndex + 1) == false)
                {
                    if (byArrowKey)
                    {
                        SelectNextAction = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    this._inputSeqSelectIndex++;
                    SelectNextAction = true;
                }
            }

            // The search works on a copy so the cursor takes the found index only on success; when
            // nothing is found the method returns false and the cursor keeps the stepped or
            // wrapped value.
            int inputSeqIndex = this._inputSeqSelectIndex;
            ControlBase inputControlBase = this.GetCurrentInputSeqFocusedControlsInThisExternalGroup(isBackward, ref inputSeqIndex);
            if (inputControlBase == null)
            {
                return false;
            }
            this._inputSeqSelectIndex = inputSeqIndex;


            // A text editor is entered through its click handler, called with no event arguments.
            if (inputControlBase is TextEditBase)
            {
                (inputControlBase as TextEditBase).TextEdit_MouseClick(null);
            }

            return SelectNextAction;
        }

        /// <summary>
        /// 현재 InputSeqSelectIndex 값을 읽어 선택된 컨트롤을 획득합니다.
        /// </summary>
        /// <returns></returns>
        public ControlBase GetInputSeqFocusedControl()
        {
            if (this.InputSeqFocusedControlsInThisExternalGroup == null)
            {
                return null;
            }

            // The cursor is used as an index without a range check, so it must lie within the
            // list.
            ControlBase oresultControl = this.InputSeqFocusedControlsInThisExternalGroup[this._inputSeqSelectIndex];
            return oresultControl;
        }

        /// <summary>
        /// KeyDown의 Down, Right키에 따르 추가 이벤트
        /// </summary>
        /// <returns></returns>
        public bool DownOrRightKeyProcessForInputSequence()
        {
            // Radio and check controls treat Down or Right as forward arrow navigation. They first
            // remove expand menus on the page, then repaint the original, mirror and own page
            // views. A dropdown moves to its next item instead. Other controls return false so the
            // caller handles the key.
            ControlBase controlBase = this.InputSeqFocusedControlsInThisExternalGroup[this._inputSeqSelectIndex];
            if (controlBase is RadioSelect || controlBase is CheckSelect)
            {
                PageViewBase ownerPageView = this.GetHostControl() as PageViewBase;
                if (ownerPageView != null)
                    ownerPageView.AllChildInputOrderExpandControlDispose();
                this.SelectNextFocusInputSequence(false, true);

                if (ownerPageView != null)
                {
                    if (ownerPageView.OriginalView != null)
                        ownerPageView.OriginalView.Invalidate();
                    if (ownerPageView.MirrorPageView != null)
                        ownerPageView.MirrorPageView.Invalidate();

                    ownerPageView.Invalidate();
                }

                return true;
            }
            else if (controlBase is DropDownSelect)
            {
                (controlBase as DropDownSelect).SelectNextData(false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// KeyDown의 Up, Left키에 따르 추가 이벤트
        /// </summary>
        /// <returns></returns>
        public bool UpOrLeftKeyProcessForInputSequence()
        {
            // Mirror of the Down and Right handler: backward arrow navigation for radio and check
            // controls, or the previous item for a dropdown.
            ControlBase controlBase = this.InputSeqFocusedControlsInThisExternalGroup[this._inputSeqSelectIndex];
            if (controlBase is RadioSelect || controlBase is CheckSelect)
            {
                PageViewBase ownerPageView = this.GetHostControl() as PageViewBase;
                if (ownerPageView != null)
                    ownerPageView.AllChildInputOrderExpandControlDispose();

                this.SelectNextFocusInputSequence(true, true);
                if (ownerPageView != null)
                {
                    if (ownerPageView.OriginalView != null)
                        ownerPageView.OriginalView.Invalidate();
                    if (ownerPageView.MirrorPageView != null)
                        ownerPageView.MirrorPageView.Invalidate();

                    ownerPageView.Invalidate();
                }

                return true;
            }
            else if (controlBase is DropDownSelect)
            {
                (controlBase as DropDownSelect).SelectNextData(true);
                return true;
            }

            return false;
        }

        public void SetLastInputSeqSelectIndex()
        {
            // Puts the cursor on the last ready control. With 5 entries the scan starts at 4 and
            // stops at the first ready index going down, or at 0 when none is ready; an empty list
            // passes -1, which also yields 0.
            this._inputSeqSelectIndex = this.CheckFirstInputSeqControlsCount(this.CheckLastInputSeqControlsCount() - 1);
        }

        /// <summary>
        /// 외부그룹에서 같이 쓰는 함수
        /// 외부그룹은 편집중인 내부 컨트롤들을 해제 시키는 함수
        /// isInitializeInputSeqSelected-true(입력선택 상태해제), false(입력선택 상태 유지)
        /// </summary>
        public void ReleaseSelectedInputControlsByExternalGroup(bool isInitializeInputSeqSelected = true, bool isInitializeSubInputSeqSelectIndex = true)
        {
            // Walks every nested control, table cells included, ending text editing and removing
            // expand controls. The first flag decides whether InputSeqSelected is cleared, and the
            // second whether nested group and spread cursors return to 0.
            // SelectNextFocusInputSequence passes false for both so selection survives a move.
            List<ControlBase> inputControlBases = this.GetAllControls();
            foreach (ControlBase inputControlBase in inputControlBases)
            {
                if (isInitializeSubInputSeqSelectIndex)
                {
                    //InputSeqSelected
                    if (inputControlBase is SpreadSelectBase)
                    {
                        (inputControlBase as SpreadSelectBase).InputSeqSelectIndex = 0;
                    }
                    else if (inputControlBase is ExternalGroup)
                    {
                        (inputControlBase as ExternalGroup).InputSeqSelectIndex = 0;
                    }
                }

                if (inputControlBase is TextEditBase)
                {
                    (inputControlBase as TextEditBase).ReleaseEditor();
                }

                inputControlBase.InputOrderExpandControl = null;

                if (isInitializeInputSeqSelected)
                {
                    inputControlBase.InputSeqSelected = false;
                }
            }
        }

        /// <summary>
        /// Before drawing, a cursor sitting before the first ready control is moved up to it, while
        /// one already past it is kept. A spread control at the cursor draws its own marker;
        /// otherwise the page highlights the control's absolute bounds and may show the expand
        /// menu.
        /// </summary>
        protected override void DrawInputSeqSelectedSign(MillimeterGraphics g)
        {
            if (this.InputSeqFocusedControlsInThisExternalGroup.Count > 0)
            {
                int firstSeqIndex = this.CheckFirstInputSeqControlsCount();
                if (firstSeqIndex > this._inputSeqSelectIndex)
                {
                    this._inputSeqSelectIndex = firstSeqIndex;
                }
                ControlBase currentInputControl = this.InputSeqFocusedControlsInThisExternalGroup[this._inputSeqSelectIndex];
                if (currentInputControl is SpreadSelectBase)
                {
                    (currentInputControl as SpreadSelectBase).OnDrawInputSeqSelectedSign(g);
                    return;
                }

                {
                    PageViewBase ownerPageViewBase = this.GetHostControl() as PageViewBase;
                    if (ownerPageViewBase != null)
                    {
                        ownerPageViewBase.SetOverDrawingInfo(currentInputControl.AbsoluteLocation, currentInputControl.Size, OverDrawOption.InputSequence);

                        // The expand menu appears only when the original page view enables it; the
                        // highlight is set either way.
                        if (ownerPageViewBase.GetOriginalPageView().SetInputOrderExpandMenuVisible == false)
                        {
                            return;
                        }

                        // The expand control is created once, on the mirror page view when one
                        // exists, and shown on every draw;
                        // ReleaseSelectedInputControlsByExternalGroup clears it on contained
                        // controls.
                        if (this.InputOrderExpandControl == null)
                        {
                            if (ownerPageViewBase != null)
                            {
                                if (ownerPageViewBase.MirrorPageView != null)
                                    ownerPageViewBase = ownerPageViewBase.MirrorPageView;
                            }
                            this.InputOrderExpandControl = new InputOrderExpandControl(ownerPageViewBase, currentInputControl);
                        }
                        this.InputOrderExpandControl.Show();
                    }
                }

            }
        }

        /// <summary>
        /// Return xml representation of this element 
        /// </summary>
        /// <param name="xmlDoc"></param>
        public override XmlElement ToXmlElement(XmlDocument xmlDoc)
        {
            // While a design is first being opened on a working template, the group is written
            // without child elements and with version -1, and the two properties changed for that
            // are restored afterwards so the instance ends as it began. In every other state the
            // base serializer is used; the resolved document must not be null.
            FormDocument documentElement = GetFormDocument(this, true);

            //외부그룹을 생성하는 단계이어야 하는경우 서버 버전으로 정의된 컨트롤들의 정보도 같이 전송한다.
            if (documentElement.IsInitializeOpenDesign && documentElement.DocumentState == DocumentStateType.WorkingTemplate)
            {
                int tempVersion = Version;
                string tempChangeControlsValueByCondition = ChangeControlsValueByCondition;
                ChangeControlsValueByCondition = string.Empty;
                Version = -1;
                XmlElement exsxmlElement = ToXmlElement(xmlDoc, false);
                Version = tempVersion;
                ChangeControlsValueByCondition = tempChangeControlsValueByCondition;
                return exsxmlElement;
            }
            else
            {
                return base.ToXmlElement(xmlDoc);
            }
        }

        /// <summary>
        /// Initialize object by the given object model(XmlElement)
        /// </summary>
        /// <param name="controlXmlNode"></param>
        public override void InitializeObject(XmlElement controlXmlNode)
        {
            // Loading order matters. Attributes come first so Guid, Path and Version are known,
            // then the fetch and field merges, then child creation. Changed-form overrides, script
            // links and conditions run last because they look up children by Id.
            this.FormDocument = GetFormDocument(this, true);

            //로딩시에 이벤트에 대한 반응을 처리하지 않도록한다.
            base.IsLoadingMode = true;

            //속성 값 읽어들임
            foreach (XmlAttribute attribute in controlXmlNode.Attributes)
            {
                //external-path, spread-path를 설정 단을 재지정했기 때문에 path가 존재하는 개체는 추가조건 검사를 통과해야만 ExternalDefinedPath가 유효
                if (attribute.Name.Equals("path") && FormDocument != null && !string.IsNullOrEmpty(FormDocument.ExternalControlDefinedPath))
                {
                    // A document-level ExternalControlDefinedPath overrides the stored path
                    // attribute, so every group in the document fetches from the same place.
                    TypeFormattingUtility.SetObjectValue(this, attribute.Name, FormDocument.ExternalControlDefinedPath);
                }
                else
                {
                    TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
                }
            }

            //SetExternalGroup외부의 파라미터,Data,transform,script,customdialog 정의영역을 가져온다.
            if (this.FormDocument != null &&
                this.FormDocument.DocumentState == DocumentStateType.WorkingTemplate &&
                !string.IsNullOrEmpty(this.Guid))
            {
                // The fetch fills controlsXml, the node lists and the group's field sets before
                // the merges below read them; only a working template with a non-empty Guid
                // reaches it.
                this.GetExternalDefinitionControl();
                //FormDocument.Global.Fields에 data정보가 같이 딸려 있으므로 해당 정보를 참조해서 현재 정보를 가져와서 데이터를 채워 놓는다.
                //전역의 데이터도 FormDocument 최초 인스턴스 생성과 동시에 nodelist가 들어 있으므로 서식변환과는 차이점이 존재한다.
                //물론 이곳에서..>fieldsetsandparameter.Global.Datafields[name] = value 형태로 값을 변경하면 실제 DatafieldsSet내부의 값을 갖고 있는 Global.Datafields[name]의 값은
                //동시에 수정된다.참조형 변수이기 때문에...
                this.DataFieldSetGeneration();//동적으로 이미 xmlNode정보가 주어져있으므로 기존객체가 생성되어 Global.Fields내부에 FieldSet.FieldList에 정보가 들어 있기때문에
                //값을 변경하는 형태로 덮어씌운다.

                //OnInitializeNewFormDocument이벤트를 통해서 FormDocument object 객체에 파라미터 정보가 수신된 상태이므로
                if (this.FormDocument.IsInitializeOpenDesign == false)
                {
                    //최초 파라미터를 추출시 기존에 존재하는 값이 있다면 기존값을 덮어 쓰도록 하지는 않도록 정의함.
                    this.ParameterFieldSetGeneration(null);//this.FormDocument  null을 전달하지 않는 경우 FormDocument의 FormDocument.Global.Fields.GetFieldSet("parameter") 
                                                           //대상이 존재해야 기존 데이터를 덮어쓰기 않고 insert함.
                }

                // Replacing the node's contents makes the child loop below build children from the
                // fetched definition instead of the saved node; with an empty controlsXml the
                // group loads with no children.
                controlXmlNode.InnerXml = this.controlsXml;
            }

            //입력 순서 형성
            if (this.IsDesignMode == false && this.InputControlOrder > 0)
            {
                // Registers the group as one step of the section's input order; the check keeps an
                // existing entry under the same key.
                SectionElementBase ownerSection = GetSection(this);
                if (ownerSection != null && ownerSection.InputControlList.ContainsKey(this.InputControlOrder) == false)
                {
                    ownerSection.InputControlList.Add(this.InputControlOrder, this);
                }
            }

            //자식트리가 있다면
            foreach (XmlNode innerNode in controlXmlNode.SelectNodes("control"))
            {
                XmlElement elm = innerNode as XmlElement;
                if (elm != null)
                {
                    // Each child is created from its control-type attribute, added to ControlList
                    // in XML order and given this group as parent before its own InitializeObject
                    // runs.
                    ControlBase childControlBase = CreateControl(elm.GetAttribute("control-type"));
                    this.ControlList.Add(childControlBase);
                    childControlBase.ParentElement = this;
                    childControlBase.InitializeObject(elm);
                }
            }

            //이 객체에 메뉴 관련 모든 세팅
            this._externalGroup_ContextMenuStrip.Items.Clear();
            //로딩 처리가 완료되면
            if (this.FormDocument != null && this.FormDocument.IsInitializeOpenDesign == false)
            {
                //서식변환 정의
                this.InitializeChangedForm(this.FormDocument.ChangedFormElement);
                //서식변환 정의후 스크립트 필드와 연결된 컨트롤들의 스크립트누락, 차이 해소
                this.InitializeScriptFieldToImpactControls();

                //customdialogutility가 있는 경우 초기화 시켜주는 코드임
                //서식변환 정의후에 customdialogutility를 초기화 시켜 주어야함.
                if (this.FormDocument.CustomDialogUtility != null)
                {
                    this.FormDocument.CustomDialogUtility.InitializeCustomDialogUtility(this);
                }


                //이벤트 발생 시킨후
                this.FormDocument.FireParametersObjectsInitialized();

                //파라미터 필드셋에 대한 값 참조 정보를 컨트롤에 연결
                this.FormDocument.Form.SetParameterFieldMappingToControlValue(ControlList);

                
                //외부그룹시  동적 컨트롤의 속성을 변경 함
                if (!string.IsNullOrEmpty(this.ChangeControlsValueByCondition))
                {
                    //DocumentFunction 기능의 경우에도 작동하도록 함.
                    DocumentFunction documentFunctions = DocumentFunction.SetControlProperty | DocumentFunction.SetCustomDialogProperty
                        | DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount | DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
                    // The flag set lets the conditions change control properties and custom dialog
                    // properties and use the page-template functions during this evaluation.
                    DoChangeControlsValueByCondition(this.ChangeControlsValueByCondition, documentFunctions);
                }
            }

            //로딩 처리가 완료되면 이벤트에 대한 반응을 처리 하도록한다.
            base.IsLoadingMode = false;

            //로딩 처리가 완료되면 이벤트에 대한 반응을 처리 하도록한다.
            base.InitializeObject(controlXmlNode);
        }

        public void RenewInitializeObject(XmlElement xmlNode)
        {
            // Re-reads attributes and children like InitializeObject but does no fetch. Field
            // sets, parameter nodes and custom dialogs come from the control with the same Id
            // already in the form, and neither the parameter mapping nor base.InitializeObject
            // runs.
            this.FormDocument = GetFormDocument(this, true);

            //로딩시에 이벤트에 대한 반응을 처리하지 않도록한다.
            base.IsLoadingMode = true;

            //속성 값 읽어들임
            foreach (XmlAttribute attribute in xmlNode.Attributes)
            {
                //external-path, spread-path를 설정 단을 재지정했기 때문에 path가 존재하는 개체는 추가조건 검사를 통과해야만 ExternalDefinedPath가 유효
                if (attribute.Name.Equals("path") && FormDocument != null && !string.IsNullOrEmpty(FormDocument.ExternalControlDefinedPath))
                {
                    TypeFormattingUtility.SetObjectValue(this, attribute.Name, FormDocument.ExternalControlDefinedPath);
                }
                else
                {
                    TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
                }
            }

            //새로운 외부컨트롤이 생긴경우에는 필요없는 작업
            if (this.FormDocument != null)
            {
                // A control with this Id that is not an ExternalGroup, or no control at all,
                // leaves the group's current sets as they are.
                ControlBase responseControl = FormDocument.Form.FindControlById(Id, null);
                if (responseControl != null)
                {
                    if (responseControl is ExternalGroup)
                    {
                        ParameterFieldNodeList = (responseControl as ExternalGroup).ParameterFieldNodeList;
                        ParameterFieldSet = (responseControl as ExternalGroup).GetParameterFieldSet();
                        TransformFieldSet = (responseControl as ExternalGroup).GetTransformFieldSet();
                        ScriptFieldSet = (responseControl as ExternalGroup).GetScriptFieldSet();
                        CustomDialogs = (responseControl as ExternalGroup).CustomDialogs;
                    }
                }
            }

            //입력 순서 형성
            if (this.IsDesignMode == false && this.InputControlOrder > 0)
            {
                // Same input-order registration as in InitializeObject; an existing key is left
                // alone.
                SectionElementBase ownerSection = GetSection(this);
                if (ownerSection != null && ownerSection.InputControlList.ContainsKey(this.InputControlOrder) == false)
                {
                    ownerSection.InputControlList.Add(this.InputControlOrder, this);
                }
            }

            //자식트리가 있다면
            foreach (XmlNode innerNode in xmlNode.SelectNodes("control"))
            {
                if (innerNode is XmlWhitespace)
                    continue;

                XmlElement elm = innerNode as XmlElement;
                if (elm != null)
                {
                    ControlBase childControlBase = CreateControl(elm.GetAttribute("control-type"));
                    this.ControlList.Add(childControlBase);
                    childControlBase.ParentElement = this;
                    childControlBase.InitializeObject(elm);
                }
            }

            //이 객체에 메뉴 관련 모든 세팅
            this._externalGroup_ContextMenuStrip.Items.Clear();
            //로딩 처리가 완료되면
            if (this.FormDocument != null && this.FormDocument.IsInitializeOpenDesign == false)
            {
                //서식변환 정의
                this.InitializeChangedForm(this.FormDocument.ChangedFormElement);
                //서식변환 정의후 스크립트 필드와 연결된 컨트롤들의 스크립트누락, 차이 해소
                this.InitializeScriptFieldToImpactControls();

                //customdialogutility가 있는 경우 초기화 시켜주는 코드임
                //서식변환 정의후에 customdialogutility를 초기화 시켜 주어야함.
                if (this.FormDocument.CustomDialogUtility != null)
                {
                    this.FormDocument.CustomDialogUtility.InitializeCustomDialogUtility(this);
                }

                //이벤트 발생 시킨후
                this.FormDocument.FireParametersObjectsInitialized();

                //외부그룹시  동적 컨트롤의 속성을 변경 함
                if (!string.IsNullOrEmpty(this.ChangeControlsValueByCondition))
                {
                    //DocumentFunction 기능의 경우에도 작동하도록 함.
                    DocumentFunction documentFunctions =
                        DocumentFunction.SetControlProperty | DocumentFunction.SetCustomDialogProperty
                        | DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount | DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
                    DoChangeControlsValueByCondition(this.ChangeControlsValueByCondition, documentFunctions);
                }
            }

            //로딩 처리가 완료되면 이벤트에 대한 반응을 처리 하도록한다.
            base.IsLoadingMode = false;
        }

        /// <summary>
        /// 전달받은 컨트롤이라고 가정하자
        /// </summary>
        /// <param name="thisControlBase"></param>
        private void UpdateDefaultInitialize(ControlBase thisControlBase = null)
        {
            // Re-fetches the definition and rebuilds children, taking the document and design mode
            // from the given control, or from this group when the argument is null. itemExit_Click
            // calls it on a clone with the original, so the clone is built under the original's
            // context.
            if (thisControlBase == null)
                thisControlBase = this;

            this.FormDocument = GetFormDocument(thisControlBase, true);
            bool idDesingMode = thisControlBase.IsDesignMode;

            // A true design flag forces design-mode fetching; false keeps the loading-state rule
            // inside GetExternalDefinitionControl.
            this.GetExternalDefinitionControl(idDesingMode);

            //동적으로 이미 xmlNode정보가 주어져있으므로 기존객체가 생성되어 Global.Fields내부에 FieldSet.FieldList에 정보가 들어 있기때문에
            //값을 변경하는 형태로 덮어씌운다.
            if (this.FormDocument != null)
            {
                this.DataFieldSetGeneration();
            }ControlList.Clear();

            // ControlList has already been cleared, whether or not a document was found; children
            // are rebuilt by wrapping controlsXml in a temporary controls element and reading its
            // control elements.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement newElement = xmlDoc.CreateElement("controls");
            newElement.InnerXml = this.controlsXml;
            foreach (XmlNode innerNode in newElement.SelectNodes("control"))
            {
                if (innerNode is XmlWhitespace)
                    continue;

                XmlElement elm = innerNode as XmlElement;
                if (elm != null)
                {
                    ControlBase childControlBase = CreateControl(elm.GetAttribute("control-type"));
                    this.ControlList.Add(childControlBase);
                    childControlBase.ParentElement = this;
                    childControlBase.InitializeObject(elm);
                }
            }
        }

        /// <summary>
        /// 버전이 적용된 내부구조 문자열
        /// version excption은 보내지 않도록 수정
        /// 버전은 각컨트롤이 내부 객체로 정해지도록한다.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        private string GetVersionExternalControlsString(int version)
        {
            //실행시에 호출되는 도시에는 IsDesignMode가 false이기 때문에 서식 내용답장받지 못함, 로딩시에 프로퍼티값을 체킹하도록함
            ExternalDefinitionUtility externalDefinitionUtility = new ExternalDefinitionUtility();

            // During loading the document's open-design flag replaces IsDesignMode when choosing
            // how the repository is reached.
            bool IsDesignMode = this.IsDesignMode;
            if (this.FormDocument != null && this.IsLoadingMode == true)
            {
                IsDesignMode = this.FormDocument.IsInitializeOpenDesign;
            }

            string path = this.Path;
            XmlElement externalGroupXmlElement = null;
            // The version is passed by value into a local, so nothing this method does changes
            // Version.
            int currentVersion = version;




            //이벤트 호출전에 외부그룹을 생성할 컨트롤들을 추가해준다. guid외부파라미터정보를 예외에 담아서 보낸다.
            if (this.Path.Equals("clip-eform-fire-event"))
            {
                // The handler is attached only for this call and detached right after, so the
                // freshly created utility raises its event to PageViewBase.CurrentPageView exactly
                // for this request.
                externalDefinitionUtility.OnSetExternalControls += new ExternalControlsEventHandler(_externalDefinitionUtility_OnSetExternalControls);
                externalGroupXmlElement = externalDefinitionUtility.GetExternalControlsByLocalEvent(this.Guid, this.Version);
                externalDefinitionUtility.OnSetExternalControls -= new ExternalControlsEventHandler(_externalDefinitionUtility_OnSetExternalControls);
            }
            else
            {
                //프로젝트환경설정값을 가져와서 리포지토리서버가 V2로 연동되도록 되어 있는 경우
                bool repositoryServerIsV2 = false;
                // In design mode the app variable must be exactly the string True; at run time the
                // document's RunAsRepositoryV2 flag decides, which requires FormDocument to be
                // set.
                if (IsDesignMode)
                {
                    if (TheApp.GetAppVariable(AppVariableKeys.repositoryServerIsV2) as string == "True")
                    {
                        repositoryServerIsV2 = true;
                    }
                }
                else
                {
                    repositoryServerIsV2 = this.FormDocument.RunAsRepositoryV2;
                }
                if(repositoryServerIsV2)
                {
                    // The V2 call returns the contents string directly, so it is passed through
                    // without the element wrapping used by the older route.
                    return externalDefinitionUtility.GetVersionExternalControls(path, this.Guid, this.RequestEncode, this.ResponseEncode, ref currentVersion, IsDesignMode);
                }
                else
                {
                    // The older route takes the path by ref and returns an element whose inner XML
                    // becomes the result.
                    externalGroupXmlElement = externalDefinitionUtility.GetVersionExternalControls(ref path, this.RequestEncode, this.ResponseEncode, this.Guid, currentVersion);
                }
            }
            // A null result from the event path or the older repository gives an empty string.
            return externalGroupXmlElement == null ? string.Empty : externalGroupXmlElement.InnerXml;
        }

        /// <summary>
        /// 초기화 시키는 함수
        /// </summary>
        private void GetExternalDefinitionControl(bool IsCurrentDesignMode = false)
        {
            //실행시에 호출되는 도시에는 IsDesignMode가 false이기 때문에 서식 내용답장받지 못함, 로딩시에 프로퍼티값을 체킹하도록함
            ExternalDefinitionUtility externalDefinitionUtility = new ExternalDefinitionUtility();

            // Chooses the route like GetVersionExternalControlsString but stores what it gets:
            // Version on repository routes, Path when the fetch changed it, and each definition
            // section into the group's fields.
            bool IsDesignMode = this.IsDesignMode;
            if (this.FormDocument != null && this.IsLoadingMode == true)
            {
                IsDesignMode = this.FormDocument.IsInitializeOpenDesign;
            }

            // Only a true argument overrides; false keeps the value derived above.
            if (IsCurrentDesignMode == true)
            {
                IsDesignMode = IsCurrentDesignMode;
            }

            string path = this.Path;
            XmlElement externalGroupXmlElement = null;
            int currentVersion = this.Version;

            //이벤트 호출전에 외부그룹을 생성할 컨트롤들을 추가해준다. guid외부파라미터정보를 예외에 담아서 보낸다.
            if (this.Path.Equals("clip-eform-fire-event"))
            {
                externalDefinitionUtility.OnSetExternalControls += new ExternalControlsEventHandler(_externalDefinitionUtility_OnSetExternalControls);
                externalGroupXmlElement = externalDefinitionUtility.GetExternalControlsByLocalEvent(this.Guid, this.Version);
                externalDefinitionUtility.OnSetExternalControls -= new ExternalControlsEventHandler(_externalDefinitionUtility_OnSetExternalControls);
            }
            else
            {
                //프로젝트환경설정값을 가져와서 리포지토리서버가 V2로 연동되도록 되어 있는 경우
                bool repositoryServerIsV2 = false;
                if (IsDesignMode)
                {
                    if (TheApp.GetAppVariable(AppVariableKeys.repositoryServerIsV2) as string == "True")
                    {
                        repositoryServerIsV2 = true;
                    }
                }
                else
                {
                    repositoryServerIsV2 = this.FormDocument.RunAsRepositoryV2;
                }

                if (repositoryServerIsV2 == true)
                {
                    // The V2 string is wrapped in a result element of a new document and its
                    // externalControl child is taken. An empty string, or contents without that
                    // child, applies nothing, and content that is not well-formed XML makes the
                    // InnerXml assignment throw XmlException.
                    string returnResult = externalDefinitionUtility.GetVersionExternalControls(path, this.Guid, this.RequestEncode, this.ResponseEncode, ref currentVersion, IsDesignMode);

                    if(returnResult != null && returnResult != string.Empty)
                    {
                        XmlDocument returnValue = new XmlDocument();

                        externalGroupXmlElement = returnValue.CreateElement("result");
                        externalGroupXmlElement.InnerXml = returnResult;
                        returnValue.AppendChild(externalGroupXmlElement);
                        externalGroupXmlElement = returnValue.SelectSingleNode("result/externalControl") as XmlElement;
                    }
                }
                else
                {
                    externalGroupXmlElement = externalDefinitionUtility.GetExternalControls(ref path, this.RequestEncode, this.ResponseEncode, this.Guid, ref currentVersion, IsDesignMode);
                }

                // Version is written back only on repository routes; the event route keeps the
                // current value.
                this.Version = currentVersion;
            }

            if (externalGroupXmlElement != null)
            {
                // The path returned through ref replaces the stored one only when it differs, so
                // later fetches use the location the source reported.
                if (this.Path.Equals(path) == false)
                {
                    this.Path = path;
                }


                //외부컨트롤 정의원본
                this.OriginalExternalGroup = externalGroupXmlElement.InnerXml;

                //컨트롤들의 정의령역을 가져온다., 자식객체들의 값이 저장되는 영역
                XmlElement controlsXmlElement = externalGroupXmlElement.SelectSingleNode("controls") as XmlElement;
                // Each section below is optional; a missing one leaves the matching field from any
                // earlier load unchanged.
                if (controlsXmlElement != null)
                {
                    this.controlsXml = controlsXmlElement.InnerXml;
                }

                XmlElement dataFieldsXmlElement = externalGroupXmlElement.SelectSingleNode("fields/datafields") as XmlElement;
                if (dataFieldsXmlElement != null)
                {
                    this.DatafieldNodeList = dataFieldsXmlElement.ChildNodes;
                }

                XmlElement parameterFieldsXmlElement = externalGroupXmlElement.SelectSingleNode("fields/parameterfields") as XmlElement;
                if (parameterFieldsXmlElement != null)
                {
                    this.ParameterFieldNodeList = parameterFieldsXmlElement.ChildNodes;
                    // Parameter nodes are both kept raw for merging into the document and loaded
                    // into the group's own ParameterFieldSet.
                    this.InitializeParameterFieldSet(parameterFieldsXmlElement.ChildNodes);
                }

                XmlElement transformFieldsXmlElement = externalGroupXmlElement.SelectSingleNode("fields/transformfields") as XmlElement;
                if (transformFieldsXmlElement != null)
                {
                    this.InitializeTransformFieldSet(transformFieldsXmlElement.ChildNodes);
                }

                XmlElement scriptFieldsXmlElement = externalGroupXmlElement.SelectSingleNode("fields/scriptfields") as XmlElement;
                if (scriptFieldsXmlElement != null)
                {
                    this.InitializeScriptFieldSet(scriptFieldsXmlElement.ChildNodes);
                }


                XmlElement customDialogsXmlElement = externalGroupXmlElement.SelectSingleNode("customdialogs") as XmlElement;
                if (customDialogsXmlElement != null)
                {
                    this.InitializeCustomdialogs(customDialogsXmlElement.ChildNodes);
                }

                //초기 조건에 의한 컨틀롤의 속성 변경 영역
                XmlElement changecontrolsXmlElement = externalGroupXmlElement.SelectSingleNode("changecontrolsvaluebycondition") as XmlElement;
                //CDATA 데이터는 innerText로 가져와지지 않기 때문에 innerText를 innerXml로 변경함.
                //innerXml에서 '<'표시가 오면 &lt 으로 표시가 되기때문에 이부분이 EFormvariable으로 인식되지 않는 현상이 발생
                if (changecontrolsXmlElement != null)
                {
                    //&lt &en gt &en이 있으므로 이부분을 추가 치환 시킴.
                    string htmlDecoded = HttpUtility.HtmlDecode(
                        HttpUtility.HtmlDecode(changecontrolsXmlElement.InnerXml));
                    // Decoding twice turns double-escaped text into plain characters, for example
                    // &amp;lt; becomes &lt; after the first pass and < after the second, so the
                    // condition text can be evaluated.
                    this.ChangeControlsValueByCondition = htmlDecoded;
                }

                XmlElement savevalidatorXmlElement = externalGroupXmlElement.SelectSingleNode("saveerrorcondition") as XmlElement;
                if (savevalidatorXmlElement != null)
                {
                    //&lt &en gt &en이 있으므로 이부분을 추가 치환 시킴.
                    string htmlDecoded = HttpUtility.HtmlDecode(
                        HttpUtility.HtmlDecode(savevalidatorXmlElement.InnerXml));
                    // Same double decoding as the condition above, applied to the save error
                    // condition.
                    this.SaveErrorCondition = htmlDecoded;
                }
            }
        }

        /// <summary>
        /// Supplies contents for the local event route; without a current page view the out value
        /// stays empty.
        /// </summary>
        private void _externalDefinitionUtility_OnSetExternalControls(string guid, int version, out string externalControlsContents)
        {
            externalControlsContents = string.Empty;
            if (PageViewBase.CurrentPageView != null)
            {
                PageViewBase.CurrentPageView.FireOnSetExternalControls(guid, version, out externalControlsContents);
            }
        }

        private void itemUnLock_Click(object sender, System.EventArgs e)
        {
            // Unlocking makes this group the document's current edit group and refreshes the page
            // design's custom dialog, external user control and data service template views.
            this._isEditLock = false;
            FormDocument formDocument = GetFormDocument(this, true);
            if (formDocument != null)
            {
                formDocument.CurrentEditExternalGroup = this;

                PageDesign currentPageDesign = this.GetHostControl() as PageDesign;
                if (currentPageDesign != null)
                {
                    currentPageDesign.UpdateCustomDialogControl();
                    currentPageDesign.UpdateExternalUsercontrol();
                    currentPageDesign.UpdateDataServiceTemplateControl();
                }
            }
        }


        private void itemLock_Click(object sender, System.EventArgs e)
        {
            // Locking clears the relocate marker and the document's current edit group, then
            // refreshes the same three page design views as unlocking.
            this._isEditLock = true;
            this.RelocateMarker = null;
            FormDocument formDocument = GetFormDocument(this, true);
            if (formDocument != null)
            {
                formDocument.CurrentEditExternalGroup = null;
                PageDesign currentPageDesign = this.GetHostControl() as PageDesign;
                if (currentPageDesign != null)
                {
                    currentPageDesign.UpdateCustomDialogControl();
                    currentPageDesign.UpdateExternalUsercontrol();
                    currentPageDesign.UpdateDataServiceTemplateControl();
                }
            }
        }

        private bool _firstUpdateParams = false;
        [Browsable(false)]
        public bool FirstUpdateParams
        {
            get
            {
                return this._firstUpdateParams;
            }
            set
            {
                this._firstUpdateParams = value;
            }
        }

        /// <summary>
        /// draw pageview control
        /// </summary>
        /// <param name="g"></param>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // Children are drawn first, then the base drawing runs over them.
            if (IsUpdateSkipCase(g))
                return;
            this.DrawExternalGroup(g, bDrawValueOnly);
            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// draw for pageview view control
        /// </summary>
        /// <param name="g"></param>
        private void DrawExternalGroup(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // In design mode drawing is clipped to the group's area grown by one unit on each
            // side; for example, 100x50 at (10,10) clips to 102x52 at (9,9). The clip is restored
            // before the frame is drawn. At run time, hidden children still draw their values
            // through UpdateViewValue.
            Rectangle controlArea = new Rectangle(this.AbsoluteLocation, this.Size);

            Rectangle hostPageArea = controlArea;
            hostPageArea.Inflate(1, 1);
            RectangleF oldClip;
            oldClip = default(RectangleF);
            if (this.IsDesignMode == true)
            {
                oldClip = this.SetClipRect(g, hostPageArea);
            }


            //child이벤트의 핸들러가 실행되어야 하므로 여기서 호출을 해준다.
            foreach (ControlBase c in ControlList)
            {
                if (this.IsDesignMode == true)
                {
                    c.UpdateDesignView(g);
                }
                else
                {
                    if (c.Visible == true)
                    {
                        c.UpdateView(g, bDrawValueOnly);
                    }
                    else
                    {
                        c.UpdateViewValue(g, bDrawValueOnly);
                    }
                }
            }

            if (this.IsDesignMode == true)
            {
                ResetClipRect(g, oldClip);
                DrawShape(controlArea, g);
            }
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            
            // The page's mouse-move broadcast is bound once, on the first design draw, because
            // GetResizeMarker and GetRelocateMarker hit-test with the arguments it stores;
            // PageDesignRef must be set by then.
            if(_isMouseEventBind == false)
            {
                this.PageDesignRef.BroadcastMouseMove += new MouseEventHandler(this.HostPage_MouseMove);
                _isMouseEventBind = true;
            }

            this.DrawExternalGroup(g);
            // Operation previews are drawn after the children so they appear on top of them.
            this.DrawOperatingTracks(g);
            base.UpdateDesignView(g);
        }

        private void DrawShape(Rectangle controlArea, MillimeterGraphics g)
        {
            // The frame shows state. Locked and main-selected draws solid black; locked otherwise
            // draws dotted dark gray; unlocked draws dotted indian red, then runs the base design
            // drawing. Pen width is one point divided by the zoom rate, so at zoom 2 it is half of
            // Pt2Pixel(1).
            float zoomRate = this.GetZoomRate();

            if (this.IsDesignMode == true)
            {
                if (this._isEditLock == true)
                {
                    if (this.ControlSelector.ControlSelectedMode == ControlSeletedMode.MainSelected)
                    {
                        using (
                           Pen pen = new Pen(Color.Black, Unit.Pt2Pixel(1f) / zoomRate))
                        {
                            pen.DashStyle = DashStyle.Solid;
                            g.DrawRectangle(pen, controlArea);
                        }
                    }
                    else
                    {
                        using (
                            Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1f) / zoomRate))
                        {
                            pen.DashStyle = DashStyle.Dot;
                            g.DrawRectangle(pen, controlArea);
                        }

                    }


                }
                else
                {
                    using (
                        Pen pen = new Pen(Color.IndianRed, Unit.Pt2Pixel(1f) / zoomRate))
                    {
                        pen.DashStyle = DashStyle.Dot;
                        g.DrawRectangle(pen, controlArea);
                    }
                    base.UpdateDesignView(g);
                }
            }
            else
            {
                this.IsProtectingUserEntryValue = true;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only right clicks on a logged-on page design are handled here; other clicks and
            // hosts return without calling the base handler.
            UseCheckMouseEventArgs useCheckMouseEventArgs = e as UseCheckMouseEventArgs;
            PageDesign currentPageDesign = this.GetHostControl() as PageDesign;

            if (currentPageDesign != null && currentPageDesign.IsLogOn() && e.Button == MouseButtons.Right)
            {
                if (useCheckMouseEventArgs != null)
                {
                    useCheckMouseEventArgs.IsUseEvent = true;
                }

                //20141229: 컨트롤의 스케일을 고려한 상대영역을 절대영역으로 변경하여 조회.
                Point absoluteLocation = this.AbsoluteLocation;
                // The click offset is added to the group's absolute position, then converted from
                // decimillimeters to pixels at the current zoom, giving the menu's screen point.
                absoluteLocation.Offset(e.Location);

                //20150428 밀리미터 값을 픽셀 컨텍스트를 생성하는 함수를 픽셀포인트를 전달하도록 함.
                absoluteLocation = Unit.Decimillimeter2Pixel(absoluteLocation, GetZoomRate());

                this._externalGroup_ContextMenuStrip.Items.Clear();

                // The whole group menu depends on the UseExternalControlMgt app variable, read as
                // a bool.
                if ((bool)TheApp.GetAppVariable(AppVariableKeys.UseExternalControlMgt))
                {
                    // A locked group offers only the unlock item.
                    if (this._isEditLock)
                    {
                        ToolStripItem item = new ToolStripMenuItem();
                        item.Text = "잠금 해제";
                        item.Click += new System.EventHandler(this.itemUnLock_Click);
                        this._externalGroup_ContextMenuStrip.Items.Add(item);
                    }
                    else
                    {
                        Rectangle thisArea = new Rectangle(new Point(0, 0), this.Size);

                        // When unlocked, a right click on a child is forwarded in child
                        // coordinates; a click at (120,80) on a child at (100,50) arrives as
                        // (20,30). If the child does not consume it, the common menu is shown
                        // instead. This branch reads UseCheckMouseEventArgs, so the event must be
                        // of that type.
                        if (thisArea.Contains(useCheckMouseEventArgs.Location))
                        {
                            ControlBase targetControl = this.GetChildControlAtRelativePoint(useCheckMouseEventArgs.Location);

                            if (targetControl != null)
                            {
                                var arg = new UseCheckMouseEventArgs(useCheckMouseEventArgs.Button, useCheckMouseEventArgs.Clicks, useCheckMouseEventArgs.X - targetControl.Location.X,
                                    useCheckMouseEventArgs.Y - targetControl.Location.Y, useCheckMouseEventArgs.Delta);
                                targetControl.InvokeOnMouseClick(arg);

                                if (!arg.IsUseEvent && e.Button == MouseButtons.Right)
                                {
                                    Point absLocation = this.AbsoluteLocation;
                                    absLocation.Offset(e.Location);
                                    absLocation = Unit.Decimillimeter2Pixel(absLocation, GetZoomRate());
                                    currentPageDesign.ShowContextMenu("COMMON", absLocation);
                                }

                                useCheckMouseEventArgs.IsUseEvent = true;
                                base.OnMouseClick(e);

                                return;
                            }
                        }

                        // A right click on empty group area offers save and exit, shown through
                        // the page's COMMON_USER menu.
                        ToolStripItem btnSaveItem = new ToolStripMenuItem();
                        btnSaveItem.Text = "저장";
                        btnSaveItem.Click += new System.EventHandler(this.itemSave_Click);
                        this._externalGroup_ContextMenuStrip.Items.Add(btnSaveItem);

                        ToolStripItem btnExitItem = new ToolStripMenuItem();
                        btnExitItem.Text = "종료";
                        btnExitItem.Click += new System.EventHandler(this.itemExit_Click);
                        this._externalGroup_ContextMenuStrip.Items.Add(btnExitItem);
                    }
                    currentPageDesign.ShowContextMenu("COMMON_USER", absoluteLocation, this._externalGroup_ContextMenuStrip);
                }
            }
        }

        private void itemExit_Click(object sender, System.EventArgs e)
        {
            // After confirmation the group is locked, then replaced in the page by a clone whose
            // children are rebuilt from a fresh fetch of the definition.
            if (MessageBox.Show(Resources.msg_info_base_03, Resources.msg_caption_info, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                PageDesign currentPageDesign = this.GetHostControl() as PageDesign;

                itemLock_Click(sender, new System.EventArgs());

                if (currentPageDesign != null)
                {
                    ExternalGroup newExternalGroup = this.Clone() as ExternalGroup;
                    if (newExternalGroup != null)
                    {
                        newExternalGroup.UpdateDefaultInitialize(this);
                        currentPageDesign.OnCommandChangeControl(this, newExternalGroup);
                    }
                }
            }
        }

        private void itemSave_Click(object sender, System.EventArgs e)
        {
            PageDesign currentPageDesign = this.GetHostControl() as PageDesign;

            if (currentPageDesign != null)
            {
                // Serializes with child elements and sends the inner XML and formatted size to the
                // page design, which may assign a new guid through ref; that guid is kept before
                // locking, while a false result leaves the group unlocked.
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement newNode = this.ToXmlElement(xmlDoc, true);
                string guid = this.Guid;
                if (currentPageDesign.AddExternalControl(ref guid, this, newNode.InnerXml, TypeFormattingUtility.DynamicFormatting(this.Size)) == true)
                {
                    if (this.Guid != guid)
                    {
                        this.Guid = guid;
                    }

                    itemLock_Click(sender, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// ExternalGroup 컨트롤과 연결된 DataFieldSet을 검사해서 전달된 fieldName과 겹치는 값이 있다면 true를 전달한다.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool ContainDataField(string fieldName)
        {
            //내부함수 호출
            FormDocument currentEformDocument = this.FormDocument;

            // Falls back to resolving the document when the field is unset. The group's Id selects
            // its nested data field set inside the global data set, and the name must exist there.
            if (currentEformDocument == null)
            {
                currentEformDocument = GetFormDocument(this, true);
            }
            if (currentEformDocument == null)
            {
                return false;
            }

            //data-id를 Id 속성으로 가지고 있음.
            FieldSet xmlDataFieldSet = currentEformDocument.Global.Fields.GetFieldSet("data").GetExternalGroupDataFieldInsideDataFieldSet(this.Id);
            if (xmlDataFieldSet != null && xmlDataFieldSet.GetField(fieldName) != null)
            {
                return true;
            }

            return false;
        }

        public bool InitializeNewControl(Point mousePoint, ControlBase newControl, out List<ControlBase> addTargetList, ref object objTransUnit)
        {
            // Places a new child at the given point in group coordinates; a line starts there and
            // ends 200 units to the right, for example from (30,40) to (230,40). Always returns
            // true, with ControlList as the list to add to.
            newControl.ParentElement = this;

            Point externalGroupNewPoint = mousePoint;

            //line의 경우 만들어서 붙일 실제 크기를 만들어 놓는다.
            if (newControl is LineShape)
            {
                ((LineShape)newControl).StartPoint = externalGroupNewPoint;
                ((LineShape)newControl).EndPoint = new Point(mousePoint.X + 200, mousePoint.Y);
            }
            else
            {
                newControl.Location = externalGroupNewPoint;
            }

            addTargetList = this.ControlList;
            return true;
        }

        /// <summary>
        /// 모든 컨트롤을을 획득
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        public List<ControlBase> GetAllControls(List<ControlBase> controls = null)
        {
            // Collects depth first, each control before its descendants: its ControlList contents
            // follow it, then, for a table, the controls inside each Cell. For example, [T, C]
            // where a cell of T holds B gives T, T's own list, B, C. Without an argument the walk
            // starts at this group's ControlList.
            if (controls == null)
            {
                List<ControlBase> results = new List<ControlBase>();
                results.AddRange(GetAllControls(this.ControlList));
                return results;
            }

            List<ControlBase> collecteds = new List<ControlBase>();
            foreach (ControlBase controlBase in controls)
            {
                collecteds.Add(controlBase);

                //20150109 간과하고 있었음
                if (controlBase.ControlList.Count > 0)
                {
                    List<ControlBase> innerControlBases = this.GetAllControls(controlBase.ControlList);

                    //추가기능, 테이블셀컨트롤은 내부에 또다른 컨트롤들을 가지고 있으면 Control List에서는 Table내부의 셀 컨트롤만 가지고 있음.
                    if (innerControlBases != null)
                        collecteds.AddRange(innerControlBases);
                }

                if (controlBase is TableLayout)
                {
                    foreach (Row row in (controlBase as TableLayout).Rows)
                    {
                        foreach (CellBase cell in row.Cells)
                        {
                            Cell cellBase = cell as Cell;
                            if (cellBase != null && cellBase.ControlList.Count > 0)
                            {
                                List<ControlBase> innerControlBases = this.GetAllControls(cellBase.ControlList);

                                //추가기능, 테이블셀컨트롤은 내부에 또다른 컨트롤들을 가지고 있으면 Control List에서는 Table내부의 셀 컨트롤만 가지고 있음.
                                if (innerControlBases != null)
                                    collecteds.AddRange(innerControlBases);
                            }
                        }
                    }
                }



            }
            return collecteds;
        }

        /// <summary>
        /// id로 컨트롤객체 검색
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        public ControlBase FindControlById(string controlId, List<ControlBase> controls = null)
        {
            // Returns the first control with the given Id in depth-first order, searching each
            // ControlList and, for tables, every Cell's controls and their ControlLists; returns
            // null when absent. The top-level call searches a copy of ControlList.
            if (controls == null)
            {
                List<ControlBase> tempControlList = new List<ControlBase>();
                tempControlList.AddRange(this.ControlList);
                return FindControlById(controlId, tempControlList);
            }

            foreach (ControlBase c in controls)
            {
                if (c.Id == controlId)
                {
                    return c;
                }
                if (c.ControlList.Count > 0)
                {
                    ControlBase lastFindControl = this.FindControlById(controlId, c.ControlList);
                    if (lastFindControl != null)
                    {
                        return lastFindControl;
                    }
                }

                //추가기능, 테이블셀컨트롤은 내부에 또다른 컨트롤들을 가지고 있으면 Control List에서는 Table내부의 셀 컨트롤만 가지고 있음.
                if (c is TableLayout)
                {

                    foreach (Row row in (c as TableLayout).Rows)
                    {
                        foreach (CellBase cell in row.Cells)
                        {
                            Cell cellTable = cell as Cell;
                            if (cellTable != null)
                            {
                                foreach (ControlBase cellControl in cellTable.ControlList)
                                {
                                    if (cellControl.Id == controlId)
                                    {
                                        return cellControl;
                                    }
                                    if (cellControl.ControlList.Count > 0)
                                    {
                                        ControlBase lastFindControl = this.FindControlById(controlId, cellControl.ControlList);
                                        if (lastFindControl != null)
                                        {
                                            return lastFindControl;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// 파라미터에 전달된 fieldLIst에 fieldName이 겹치는지 검사해서 겹치면 true, 아니면 false를 전달
        /// </summary>
        /// <param name="fieldLIst"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool IsOverlapFieldName(List<FieldBase> fieldLIst, string fieldName)
        {
            // Compares names with ordinal, case-sensitive equality, so Amount and amount do not
            // overlap.
            foreach (FieldBase fieldItem in fieldLIst)
            {
                if (fieldItem.Name.Equals(fieldName) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 외부의 파라미터 서식변환정의 부분를 파싱해서 현재 externalgroup의 ParameterFieldSet내부로 들어올 내용을 파싱후에 리스트에 추가 시킨
        /// </summary>
        /// <param name="parameterFieldNodeList"></param>
        public void InitializeParameterFieldSet(XmlNodeList parameterFieldNodeList)
        {
            // Clears the set, then adds one field per element; a later element reusing a name is
            // dropped, so the first definition wins. Each element must carry name, description and
            // value attributes.
            this.ParameterFieldSet.FieldList.Clear();
            foreach (XmlNode fieldNode in parameterFieldNodeList)
            {
                if (fieldNode is XmlWhitespace)
                    continue;

                //파라미터 필드셋 내부에 필드 정보 생성
                XmlElement element = fieldNode as XmlElement;
                ParameterField parameterFieldItem = new ParameterField();
                parameterFieldItem.Name = element.Attributes["name"].Value;
                parameterFieldItem.Description = element.Attributes["description"].Value;
                parameterFieldItem.Value = element.Attributes["value"].Value;
                if (IsOverlapFieldName(this.ParameterFieldSet.FieldList, parameterFieldItem.Name) == false)
                {
                    this.ParameterFieldSet.FieldList.Add(parameterFieldItem);
                }
            }
        }

        /// <summary>
        /// 외부의 transform 서식변환정의 부분를 파싱해서 현재 externalgroup의 transformFieldSet내부로 들어올 내용을 파싱후에 리스트에 추가 시킨
        /// </summary>
        /// <param name="transformFieldNodeList"></param>
        public void InitializeTransformFieldSet(XmlNodeList transformFieldNodeList)
        {
            // Same rules as the parameter set: cleared first, whitespace skipped, first name wins.
            this.TransformFieldSet.FieldList.Clear();
            foreach (XmlNode fieldNode in transformFieldNodeList)
            {
                if (fieldNode is XmlWhitespace)
                    continue;

                {
                    //Transform필드셋 내부에 필드 정보 생성
                    XmlElement element = fieldNode as XmlElement;
                    TransformField transformFieldItem = new TransformField();
                    transformFieldItem.Name = element.Attributes["name"].Value;
                    transformFieldItem.Description = element.Attributes["description"].Value;
                    transformFieldItem.Value = element.Attributes["value"].Value;
                    if(IsOverlapFieldName(this.TransformFieldSet.FieldList,transformFieldItem.Name) == false)
                    {
                        this.TransformFieldSet.FieldList.Add(transformFieldItem);
                    }
                }
            }
        }


        /// <summary>
        /// 외부의 parameter 서식변환정의 부분를 파싱해서 현재 externalgroup의 scriptFieldSet내부로 들어올 내용을 파싱후에 리스트에 추가 시킨
        /// </summary>
        /// <param name="scriptFieldNodeList"></param>
        public void InitializeScriptFieldSet(XmlNodeList scriptFieldNodeList)
        {
            // Same rules again; each field's value holds the script text that
            // InitializeScriptFieldToImpactControls scans for control references.
            this.ScriptFieldSet.FieldList.Clear();
            foreach (XmlNode fieldNode in scriptFieldNodeList)
            {
                if (fieldNode is XmlWhitespace)
                    continue;

                {
                    //Script필드셋 내부에 필드 정보 생성
                    XmlElement element = fieldNode as XmlElement;
                    ScriptField scriptFieldItem = new ScriptField();
                    scriptFieldItem.Name = element.Attributes["name"].Value;
                    scriptFieldItem.Description = element.Attributes["description"].Value;
                    scriptFieldItem.Value = element.Attributes["value"].Value;

                    if(IsOverlapFieldName(this.ScriptFieldSet.FieldList,scriptFieldItem.Name) == false)
                    {
                        this.ScriptFieldSet.FieldList.Add(scriptFieldItem);
                    }
                }
            }
        }

        /// <summary>
        ///customdialogs서식변환정의 부분를 파싱해서 현재 externalgroup의 customdialogsFieldSet내부로 들어올 내용을 파싱후에 리스트에 추가 시킨
        /// </summary>
        /// <param name="customdialogsNodeList"></param>
        public void InitializeCustomdialogs(XmlNodeList customdialogsNodeList)
        {
            // Clears the dialog list, then builds one CustomDialog per element from that element
            // and adds it.
            this.CustomDialogs.CustomDialogList.Clear();
            foreach (XmlNode fieldNode in customdialogsNodeList)
            {
                if (fieldNode is XmlWhitespace)
                    continue;

                {
                    XmlElement element = fieldNode as XmlElement;
                    CustomDialog customDialogItem = new CustomDialog();
                    customDialogItem.InitializeObject(element);
                    this.CustomDialogs.AddCustomDialog(customDialogItem);
                }
            }
        }

        /// <summary>
        /// 외부그룹에 적용되어야 할 필드셋정보의 ScriptFieldSet의 필드별 값(Script)로 스크립트 컴파일 결과 연결되어져 있는 컨트롤 값들을 스크립트라는 항목에 추가 시킨다.
        ///  fg:DataParameter-->프로젝트 폴더의 기본정보* --> 형변환에 의해서 문자열 or Dictionary 선택 chooed를 참조해시서 서식안에 있는 각종 fg:DataParameter항목을 치환해준다.
        /// </summary>
        public void InitializeScriptFieldToImpactControls()
        {
            //scriptFieldSet로 부터 스크립트 내용을 획득
            foreach (ScriptField scriptfield in this.ScriptFieldSet.FieldList)
            {
                //Script내부에 있는 원본 스크립트 내부에 있는 실제 컨트롤의 스코프가 값이 있는 컨트롤의 목록을 가져온다.
                List<ControlBase> controlBases = GetOriginalScriptToImpactControls(scriptfield.Value);
                // Each control a script references gets the script field's name appended to
                // ImpactScript; a control referenced twice gets the name twice. Children must
                // already exist, since lookup goes through FindControlById.
                foreach (ControlBase controlBase in controlBases)
                {
                    //원본 스크립트의 목록을 impactScript목록의 원소로 새로운 원소를 추가해준다.
                    controlBase.ImpactScript.Add(scriptfield.Name);
                }
            }
        }

        /// <summary>
        /// 원본스크립트로 부터 스크립에 연계된 controlbase의 목록을 반환하는 함수
        ///%OpenCard.123.123%처리로  %Control.rtt.asdf% 개체는 OpenCard.123.123개체의 123의 스코프가 표현된것, %scope.123.123
        ///Control.Scope.Control id.Param이 처리
        /// </summary>
        /// <param name="originalScript"></param>
        /// <returns></returns>
        public List<ControlBase> GetOriginalScriptToImpactControls(string originalScript)
        {
            // Finds tokens like %Control.txtName.Text% and looks up the middle part as a control
            // Id within this group; that token splits into %Control, txtName and Text%, giving
            // txtName. Ids allow letters, digits and underscore, the last part letters only, and
            // Ids with no control are skipped.
            List<ControlBase> controlBases = new List<ControlBase>();
            string matchScript = "%Control\\.[a-zA-Z0-9_]+\\.[a-zA-Z]+%";
            foreach (Match match in Regex.Matches(originalScript, matchScript))
            {
                string[] scopeAndControlIds = match.Value.Split('.');
                if (scopeAndControlIds.Length < 2)
                {
                    return null;
                }
                string controlId = scopeAndControlIds[1];
                ControlBase findControlBase = this.FindControlById(controlId);
                if (findControlBase != null)
                {
                    controlBases.Add(findControlBase);
                }
            }

            return controlBases;
        }

        /// <summary>
        /// externalgroup의 ParameterField의 값을 리턴하는 함수
        /// </summary>
        /// <returns></returns>
        public FieldSet GetParameterFieldSet()
        {
            return this.ParameterFieldSet;
        }

        /// <summary>
        /// externalgroup의 ScriptFieldSet의 값을 리턴하는 함수
        /// </summary>
        /// <returns></returns>
        public FieldSet GetScriptFieldSet()
        {
            return this.ScriptFieldSet;
        }

        /// <summary>
        /// externalgroup의 TransformFieldSet의 값을 리턴하는 함수
        /// </summary>
        /// <returns></returns>
        public FieldSet GetTransformFieldSet()
        {
            return this.TransformFieldSet;
        }


        /// <summary>
        /// externalgroup의 MouseDoubleClick
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Ignored entirely while locked, base handler included. Outside design mode, or with
            // plain MouseEventArgs, the base handler runs alone. Otherwise a child under the
            // pointer gets the event in its own coordinates and its IsUseEvent is copied back,
            // while empty area tags the event with this group.
            if (this._isEditLock)
            {
                return;
            }
            if (this.IsDesignMode == false)
            {
                base.OnMouseDoubleClick(e);
                return;
            }
            var useCheckMouseEventArgs = e as UseCheckMouseEventArgs;

            if (useCheckMouseEventArgs == null)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            ControlBase targetControl = this.GetChildControlAtRelativePoint(e.Location);
            if (targetControl == null)
            {
                useCheckMouseEventArgs.Tag = this;
                base.OnMouseDoubleClick(e); 
                return;
            }

            var arg = new UseCheckMouseEventArgs(useCheckMouseEventArgs.Button, useCheckMouseEventArgs.Clicks, useCheckMouseEventArgs.X - targetControl.Location.X,
                useCheckMouseEventArgs.Y - targetControl.Location.Y, useCheckMouseEventArgs.Delta);
            targetControl.InvokeOnMouseDoubleClick(arg);
            useCheckMouseEventArgs.IsUseEvent = arg.IsUseEvent;
            base.OnMouseDoubleClick(useCheckMouseEventArgs);
        }

        /// <summary>
        /// externalgroup의 MouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Ignored while locked. The press point is stored in group coordinates and becomes the
            // origin for later move, drag and resize offsets.
            if (this._isEditLock)
            {
                return;
            }
            UseCheckMouseEventArgs useCheckMouseEventArgs = e as UseCheckMouseEventArgs;
            if (useCheckMouseEventArgs == null)
            {
                base.OnMouseDown(e);
                return;
            }

            this._operationStartLocation = useCheckMouseEventArgs.Location;

            ControlBase targetControl = this.GetChildControlAtRelativePoint(e.Location);
            if (targetControl == null)
            {
                useCheckMouseEventArgs.Tag = this;
                base.OnMouseDown(e);
                return;
            }

            var arg = new UseCheckMouseEventArgs(useCheckMouseEventArgs.Button, useCheckMouseEventArgs.Clicks, useCheckMouseEventArgs.X - targetControl.Location.X,
                useCheckMouseEventArgs.Y - targetControl.Location.Y, useCheckMouseEventArgs.Delta);
            targetControl.InvokeOnMouseDown(arg);

            // A child that consumed the press may name the real target in Tag, such as a nested
            // control; otherwise the child itself is the target. An unconsumed press on a child
            // may start a resize or relocate through SetMouseMoveOperation.
            if (arg.IsUseEvent)
            {
                var resultTargetControl = arg.Tag as ControlBase;
                if (resultTargetControl != null)
                {
                    useCheckMouseEventArgs.Tag = resultTargetControl;
                    useCheckMouseEventArgs.IsUseEvent = true;
                }
                else
                {
                    useCheckMouseEventArgs.Tag = targetControl;
                    useCheckMouseEventArgs.IsUseEvent = true;
                }
            }
            else
            {
                useCheckMouseEventArgs.Tag = targetControl;
                useCheckMouseEventArgs.IsUseEvent = true;

                this.SetMouseMoveOperation(e, targetControl);
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// externalgroup의 MouseMove
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Ignored while locked. The event is claimed by default and released only when the
            // pointer is over empty group area with no operation running.
            if (this._isEditLock)
            {
                return;
            }
            var useCheckMouseEventArgs = e as UseCheckMouseEventArgs;
            if (useCheckMouseEventArgs == null)
            {
                base.OnMouseMove(e);
                return;
            }

            useCheckMouseEventArgs.IsUseEvent = true;

            if (this._mouseMoveOperation == MouseMoveOperationMode.None)
            {
                ControlBase targetControl = this.GetChildControlAtRelativePoint(e.Location);
                if (targetControl == null)
                {
                    useCheckMouseEventArgs.IsUseEvent = false;

                    //externalgroup 컨트롤이면서 선택못하거나 disable일 경우 영역을 마우스로 선택할 수 있어야하므로
                    if (e.Button != MouseButtons.None && this.PageDesignRef.OperatingObject == null)
                    {
                        // Dragging over empty area starts a drag-select only when no other object
                        // on the page holds the operation, and claims it for this group.
                        _mouseMoveOperation = MouseMoveOperationMode.DragSelect;
                        this.PageDesignRef.OperatingObject = this;
                    }
                }
                else
                {
                    var arg = new UseCheckMouseEventArgs(e.Button, e.Clicks, e.X - targetControl.Location.X,
                    e.Y - targetControl.Location.Y, e.Delta);
                    targetControl.InvokeOnMouseMove(arg);
                    
                    // Without a pressed button SetMouseMoveOperation only updates the cursor; with
                    // one it may start an operation.
                    if(!arg.IsUseEvent)
                    {
                        this.SetMouseMoveOperation(e, targetControl);
                    }
                   
                }
            }

            // Once an operation runs, each move updates its point and repaints the page.
            if (this._mouseMoveOperation == MouseMoveOperationMode.Relocate)
            {
                this.UpdateOperationMovingPoint(useCheckMouseEventArgs.Location);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
            {
                this.UpdateOperationDraggingPoint(useCheckMouseEventArgs.Location);
            }
            else if (this._mouseMoveOperation == MouseMoveOperationMode.Resize)
            {
                this.UpdateOperationResizingPoint(useCheckMouseEventArgs.Location);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// externalgroup의 MouseUp
        /// scaling 비율에 따른 컨트롤의 거리계산
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {

            // Ignored while locked. A running operation is applied first, then all operation state
            // is reset.
            if (this._isEditLock)
            {
                return;
            }
            if (this._mouseMoveOperation != MouseMoveOperationMode.None)
            {
                if (this._mouseMoveOperation == MouseMoveOperationMode.Relocate)
                {
                    this.TransferSelectedControls();
                }
                else if (this._mouseMoveOperation == MouseMoveOperationMode.Resize)
                {
                    this.ResizeSelectedControls();
                }
                else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
                {
                    this.DragSelectControls();
                }

                // Reset after applying, the page's operating object included, so the next press
                // starts from a clean state however the operation ended.
                this._mouseMoveOperation = MouseMoveOperationMode.None;
                this._operationStartLocation = Point.Empty;
                this._operationMovingPoint = Point.Empty;
                this._operationDraggingPoint = Point.Empty;
                this._operationResizingPoint = Point.Empty;
                this._currentResizeMarker = null;
                this.PageDesignRef.OperatingObject = null;
            }

            // Every direct child receives the release in its own coordinates, not just the one
            // under the pointer.
            foreach (ControlBase control in this.ControlList)
            {
                UseCheckMouseEventArgs arg = new UseCheckMouseEventArgs(e.Button, e.Clicks, e.X - control.Location.X,
                    e.Y - control.Location.Y, e.Delta);
                control.InvokeOnMouseUp(arg);
            }
            base.OnMouseUp(e);
        }

        #region ControlOperation
        /// <summary>
        /// Current operation, set by SetMouseMoveOperation or the drag-select start and reset to
        /// None on mouse up.
        /// </summary>
        private MouseMoveOperationMode _mouseMoveOperation = MouseMoveOperationMode.None;
        /// <summary>
        /// Latest page-level mouse-move arguments from HostPage_MouseMove, used by the marker hit
        /// tests; null until the first broadcast.
        /// </summary>
        private MouseEventArgs _mouseMoveEventArgs = null;

        /// <summary>
        /// The press, drag and moving points are in group coordinates, while the resizing point is
        /// in absolute coordinates; Point.Empty means nothing recorded since the press.
        /// </summary>
        private Point _operationStartLocation = Point.Empty;
        private Point _operationDraggingPoint = Point.Empty;
        private Point _operationMovingPoint = Point.Empty;
        private Point _operationResizingPoint = Point.Empty;

        /// <summary>
        /// Marker grabbed for the current resize; its selector's ControlRef is the main control
        /// being resized.
        /// </summary>
        private ResizeMarker _currentResizeMarker = null;

        /// <summary>
        /// A resize marker under the pointer takes priority. Otherwise a child without a relocate
        /// marker moves when dragged anywhere, and one with a marker moves only when the marker is
        /// hit. With no button pressed only the cursor changes, and starting an operation also
        /// claims the page's OperatingObject.
        /// </summary>
        private void SetMouseMoveOperation(MouseEventArgs e, ControlBase targetControl)
        {
            ResizeMarker resizeMarker = this.GetResizeMarker(e);
            RelocateMarker relocateMarker = null;
            if (targetControl.RelocateMarker != null)
            {
                relocateMarker = this.GetRelocateMarker(e);
            }

            if (e.Button == MouseButtons.None)
            {
                if (resizeMarker != null)
                {
                    this.PageDesignRef.Cursor = resizeMarker.Cursor;
                }
                else
                {
                    if (targetControl.RelocateMarker == null)
                    {
                        this.PageDesignRef.Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        if (relocateMarker != null)
                        {
                            this.PageDesignRef.Cursor = Cursors.SizeAll;
                        }
                        else
                        {
                            this.PageDesignRef.Cursor = Cursors.Default;
                        }
                    }
                }
            }
            else
            {
                if (resizeMarker != null)
                {
                    this.PageDesignRef.Cursor = resizeMarker.Cursor;
                    this._mouseMoveOperation = MouseMoveOperationMode.Resize;
                    this._currentResizeMarker = resizeMarker;
                    this.PageDesignRef.OperatingObject = this;
                }
                else
                {
                    if (targetControl.RelocateMarker == null)
                    {
                        this.PageDesignRef.Cursor = Cursors.SizeAll;
                        this._mouseMoveOperation = MouseMoveOperationMode.Relocate;
                        this.PageDesignRef.OperatingObject = this;
                    }
                    else
                    {
                        if (relocateMarker == null)
                        {
                            this.PageDesignRef.Cursor = Cursors.Default;
                        }
                        else
                        {
                            this.PageDesignRef.Cursor = Cursors.SizeAll;
                            this._mouseMoveOperation = MouseMoveOperationMode.Relocate;
                            this.PageDesignRef.OperatingObject = this;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The hit test uses the arguments stored by HostPage_MouseMove rather than e, so it
        /// depends on the broadcast bound in UpdateDesignView.
        /// </summary>
        private RelocateMarker GetRelocateMarker(MouseEventArgs e)
        {
            if (this.PageDesignRef == null)
            {
                return null;
            }

            RelocateMarker relocateMarker = this.PageDesignRef.GetRelocateMarker(this._mouseMoveEventArgs);
            return relocateMarker;
        }

        /// <summary>
        /// Same as the relocate lookup: the page tests the stored page-level arguments and returns
        /// null without a page design.
        /// </summary>
        private ResizeMarker GetResizeMarker(MouseEventArgs e)
        {
            if (this.PageDesignRef == null)
            {
                return null;
            }

            ResizeMarker hitMarker = this.PageDesignRef.GetResizeMarker(this._mouseMoveEventArgs);
            return hitMarker;
        }

        private bool _isMouseEventBind = false;
        /// <summary>
        /// Keeps the page-level arguments, whose coordinates the page's marker lookups expect.
        /// </summary>
        private void HostPage_MouseMove(object sender, MouseEventArgs e)
        {
            this._mouseMoveEventArgs = e;
        }

        /// <summary>
        /// Without Alt, a move within 1 unit of the start on both axes is ignored, so a plain
        /// click does not move the child.
        /// </summary>
        private void UpdateOperationMovingPoint(Point point)
        {
            if (IsAltKeyDown == false)
            {
                // Only a pointer within 1 unit on both axes is ignored, so purely horizontal or
                // purely vertical drags are recorded.
                if (this._operationStartLocation.X + 1 > point.X && this._operationStartLocation.X - 1 < point.X &&
                    this._operationStartLocation.Y + 1 > point.Y && this._operationStartLocation.Y - 1 < point.Y)
                {
                    return;
                }
            }
            this._operationMovingPoint = point;
            this.PageDesignRef.Invalidate();
        }

        /// <summary>
        /// Drag points are stored without a dead zone, so any motion counts.
        /// </summary>
        private void UpdateOperationDraggingPoint(Point point)
        {
            this._operationDraggingPoint = point;
            this.PageDesignRef.Invalidate();
        }


        private void UpdateOperationResizingPoint(Point point)
        {
            if (IsAltKeyDown == false)
            {
                if (this._operationStartLocation.X + 1 > point.X && this._operationStartLocation.X - 1 < point.X &&
                    this._operationStartLocation.Y + 1 > point.Y && this._operationStartLocation.Y - 1 < point.Y)
                {
                    return;
                }
            }
            // Unlike the moving point, the resizing point is stored in absolute coordinates; (5,5)
            // in a group at (100,200) becomes (105,205), as PreventControResizeOutlineAbs and the
            // page's resize helpers receive it.
            point.Offset(this.AbsoluteLocation);
            this._operationResizingPoint = point;
            this.PageDesignRef.Invalidate();
        }

        /// <summary>
        /// Builds a normalized rectangle from the press and drag points. Press (50,40) and drag
        /// (10,100) give extents -40 and 60, so location (10,40) and size 40x60.
        /// </summary>
        private void DragSelectControls()
        {
            if (this._operationDraggingPoint == Point.Empty)
            {
                return;
            }

            Point aLocation = Point.Empty;
            int xExtent = this._operationDraggingPoint.X - this._operationStartLocation.X;
            int yExtent = this._operationDraggingPoint.Y - this._operationStartLocation.Y;
            if (xExtent > 0)
            {
                aLocation.X = this._operationStartLocation.X;
            }
            else
            {
                aLocation.X = this._operationStartLocation.X + xExtent;
            }
            if (yExtent > 0)
            {
                aLocation.Y = this._operationStartLocation.Y;
            }
            else
            {
                aLocation.Y = this._operationStartLocation.Y + yExtent;
            }

            Size aSize = new Size(Math.Abs(xExtent), Math.Abs(yExtent));
            Rectangle selectedRect = new Rectangle(aLocation, aSize);

            bool isMainSelected = true;

            //선택대상 컨트롤 찾기
            foreach (ControlBase targetControl in this.ControlList)
            {
                // Only children wholly inside the rectangle are selected, and the first in
                // ControlList order becomes main-selected; children outside keep their current
                // selection mode.
                Rectangle targetArea = new Rectangle(targetControl.Location, targetControl.Size);

                if (selectedRect.Contains(targetArea))
                {
                    if (isMainSelected)
                    {
                        targetControl.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
                        isMainSelected = false;
                    }
                    else
                    {
                        targetControl.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                    }
                }
            }

            // When any child is selected, the group itself is deselected.
            if (this.GetSelectedControls().Count > 0)
            {
                this.ControlSelector.ControlSelectedMode = ControlSeletedMode.None;
            }

            // Toolbar states and the property grid are refreshed to match the new selection before
            // the page's operation is released.
            this.PageDesignRef.UpdateEditingUIFontAndColorEdit();
            this.PageDesignRef.UpdateEditingUITextAlign();
            this.PageDesignRef.UpdateEditingUIControlAlign();
            this.PageDesignRef.UpdateEditingUIControlOrdering();

            this.PageDesignRef.UpdatePropertyGrid();
            this.PageDesignRef.OperatingObject = null;
        }

        /// <summary>
        /// 선 컨트롤의 리사이즈 결과를 변경 명령 목록에 추가한다.
        /// </summary>
        /// <param name="mainSelectedControl"></param>
        /// <param name="chageGroupList"></param>
        private void ResizeSelectedLineControls(ControlBase mainSelectedControl, List<ChangeCommandInfo> chageGroupList)
        {
            // The dragged point is clamped to the group, then made relative to the line's parent.
            // A TopLeft marker moves the start point and any other marker the end point, and the
            // change is queued even if the point is unchanged.
            LineShape lineInfo = mainSelectedControl.Clone() as ControlBase as LineShape;
            Point newControlPoint = _operationResizingPoint;
            newControlPoint = this.PreventControResizeOutlineAbs(newControlPoint);
            Point parentAbsPoint = ControlBase.GetAbsoluteParentPosition(mainSelectedControl, Point.Empty);
            newControlPoint.Offset(new Point(parentAbsPoint.X * -1, parentAbsPoint.Y * -1));
            if (this._currentResizeMarker.Postion == ContentAlignment.TopLeft)
            {
                lineInfo.StartPoint = newControlPoint;
            }
            else
            {
                lineInfo.EndPoint = newControlPoint;
            }

            chageGroupList.Add(new ChangeCommandInfo(mainSelectedControl, lineInfo));
        }

        /// <summary>
        /// 컨트롤의 리사이징 과 컨트롤들 명령을 수행한다.
        /// </summary>
        private void ResizeSelectedControls()
        {
            // Nothing happens unless a resize point was recorded; all resulting changes go to the
            // page in one ChangeControls batch.
            if (this._operationResizingPoint == Point.Empty)
            {
                return;
            }

            ControlBase mainSelectedControl = this._currentResizeMarker.ControlSelector.ControlRef;

            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();

            if (mainSelectedControl is LineShape)
            {
                this.ResizeSelectedLineControls(mainSelectedControl, chageGroupList);
            }
            else
            {
                this.ResizeSelectedRectControls(mainSelectedControl, chageGroupList);
            }

            if (chageGroupList.Count > 0)
            {
                PageDesign designRef = this.PageDesignRef;
                designRef.GetDesignChildWindow(designRef).ChangeControls(chageGroupList);
            }

            this.PageDesignRef.UpdatePropertyGrid();
            this.PageDesignRef.OperatingObject = null;
        }

        /// <summary>
        /// 리사이즈 직사각형 컨트롤에 대한 명령 업무를 분리함.
        /// </summary>
        /// <param name="mainSelectedControl"></param>
        /// <param name="chageGroupList"></param>
        private void ResizeSelectedRectControls(ControlBase mainSelectedControl, List<ChangeCommandInfo> chageGroupList)
        {
            //resizeMarker에 지정된 컨트롤의 절대기준 crossLocation을 주어진 마우스 포지션(이동의 결과)에 최종 값을 참조해서
            //어디에 위치하게 할지, 그리고 remove에 대한 주소만 생성을 검토함.
            //remove에 대한 대상을 획득, 처리 도중이므로 DS와 연계를 시킬필요는 없고, 여기다가 추가 하지는 않고 후에 일괄처리하도록함.
            Point baseResizePoint = this.PageDesignRef.GetBasePointForResize(this._currentResizeMarker);
            // The terminal point for the grabbed marker is clamped to the group. The rectangle
            // spanned with the base point becomes the main control's new bounds, and its absolute
            // shift is applied to its relative location.
            Point totalResultPoint = this.PageDesignRef.GetTerminalPointForResize(this._currentResizeMarker, this._operationResizingPoint);
            totalResultPoint = this.PreventControResizeOutlineAbs(totalResultPoint);
            Size resizeDistance = new Size(totalResultPoint.X - baseResizePoint.X, totalResultPoint.Y - baseResizePoint.Y);

            Rectangle newControlRect = this.PageDesignRef.GetRectangleByAbsTwoPoint(baseResizePoint, totalResultPoint);


            Size controlMoveDistance = new Size(newControlRect.Location.X - mainSelectedControl.AbsoluteLocation.X, newControlRect.Location.Y - mainSelectedControl.AbsoluteLocation.Y);

            ControlBase cloneControlBase = mainSelectedControl.Clone() as ControlBase;
            cloneControlBase.Location = new Point(mainSelectedControl.Location.X + controlMoveDistance.Width, mainSelectedControl.Location.Y + controlMoveDistance.Height);
            cloneControlBase.Size = newControlRect.Size;

            if (mainSelectedControl.Size.Equals(cloneControlBase.Size) == false || mainSelectedControl.Location.Equals(cloneControlBase.Location) == false)
            {
                chageGroupList.Add(new ChangeCommandInfo(mainSelectedControl, cloneControlBase));
            }



            // Lines and the main control are skipped; each other selected control resizes from its
            // own marker at the same position.
            foreach (ControlBase targetControl in this.GetSelectedControls())
            {
                if (targetControl is LineShape || this._currentResizeMarker.ControlSelector.ControlRef == targetControl)
                {
                    continue;
                }

                ResizeMarker standardMarker = targetControl.ControlSelector.GetResizeMarkerByPosition(this._currentResizeMarker.Postion);
                baseResizePoint = this.PageDesignRef.GetBasePointForResize(standardMarker); //선택된 컨트롤의 리사이징 될 기준 포인트

                // Other selected controls scale the main drag by their size relative to the main
                // control. With main width 100, another control of width 50 and a 40-unit drag,
                // the other grows by 20. Results equal to the current bounds are skipped.
                double resizeWidthRate = (double)targetControl.Size.Width / (double)(this._currentResizeMarker.ControlSelector.ControlRef.Size.Width);
                double resizeHeightRate = (double)targetControl.Size.Height / (double)(this._currentResizeMarker.ControlSelector.ControlRef.Size.Height);
                Point resultPoint = new Point(baseResizePoint.X + (int)(resizeDistance.Width * resizeWidthRate), baseResizePoint.Y + (int)(resizeDistance.Height * resizeHeightRate));
                Rectangle newResultControlRect = this.PageDesignRef.GetRectangleByAbsTwoPoint(baseResizePoint, resultPoint);

                Size resultControlMoveDistance = new Size(newResultControlRect.Location.X - targetControl.AbsoluteLocation.X, newResultControlRect.Location.Y - targetControl.AbsoluteLocation.Y);

                ControlBase resultCloneControlBase = targetControl.Clone() as ControlBase;
                resultCloneControlBase.Location = new Point(resultCloneControlBase.Location.X + resultControlMoveDistance.Width, resultCloneControlBase.Location.Y + resultControlMoveDistance.Height);
                resultCloneControlBase.Size = newResultControlRect.Size;

                if (targetControl.Size.Equals(resultCloneControlBase.Size) && targetControl.Location.Equals(resultCloneControlBase.Location))
                {
                    continue;
                }
                chageGroupList.Add(new ChangeCommandInfo(targetControl, resultCloneControlBase));
            }
        }

        /// <summary>
        /// 컨트롤의 이동 및 컨트롤들 명령을 수행한다.
        /// </summary>
        private void TransferSelectedControls()
        {
            // The offset is the moving point minus the press point, both in group coordinates.
            if (this._operationMovingPoint == Point.Empty)
            {
                return;
            }

            Point movementPoint = new Point(this._operationMovingPoint.X - this._operationStartLocation.X, this._operationMovingPoint.Y - this._operationStartLocation.Y);

            List<ControlBase> controlBases = this.GetSelectedControls();

            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();
            foreach (ControlBase cb in controlBases)
            {
                Point newControlPoint = cb.Location;
                Point controlMovement = movementPoint;

                if (IsAltKeyDown == false)
                {
                    // Each control snaps its own copy of the raw offset, as the preview does.
                    controlMovement = this.PageDesignRef.GetMagnetPoint(cb, controlMovement, 50);
                }

                // After snapping, the position is clamped inside the group; a 50-wide control at x
                // 240 in a 300-wide group moved by 30 stops at 250. Lines shift both end points by
                // the clamped difference, and only controls whose location changed are queued.
                newControlPoint.Offset(controlMovement);
                newControlPoint = this.PreventControlMoveOutline(cb, newControlPoint);
                ControlBase newControlBase = cb.Clone() as ControlBase;
                if (cb is LineShape)
                {
                    LineShape lineInfo = newControlBase as LineShape;
                    Point diff = new Point(newControlPoint.X - cb.Location.X, newControlPoint.Y - cb.Location.Y);
                    lineInfo.StartPoint = new Point(lineInfo.StartPoint.X + diff.X, lineInfo.StartPoint.Y + diff.Y);
                    lineInfo.EndPoint = new Point(lineInfo.EndPoint.X + diff.X, lineInfo.EndPoint.Y + diff.Y);
                }
                else
                {
                    newControlBase.Location = newControlPoint;
                }

                if (cb.Location.Equals(newControlBase.Location) == false)
                {
                    chageGroupList.Add(new ChangeCommandInfo(cb, newControlBase));
                }

            }
            if (chageGroupList.Count > 0)
            {
                this.PageDesignRef.GetDesignChildWindow(this.PageDesignRef).ChangeControls(chageGroupList);
            }
            this.PageDesignRef.UpdatePropertyGrid();
            this.PageDesignRef.OperatingObject = null;
        }

        /// <summary>
        /// Previews are drawn only once a point has been recorded for the running operation, and
        /// for resize only while a marker is held.
        /// </summary>
        private void DrawOperatingTracks(MillimeterGraphics g)
        {
            if (this._mouseMoveOperation == MouseMoveOperationMode.Relocate)
            {
                if (this._operationMovingPoint == Point.Empty)
                {
                    return;
                }

                this.DrawRelocateTracks(g);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
            {
                if (_operationDraggingPoint == Point.Empty)
                {
                    return;
                }
                this.DrawDragSelectTracks(g);
            }
            else if (this._mouseMoveOperation == MouseMoveOperationMode.Resize)
            {
                if (this._operationResizingPoint == Point.Empty)
                {
                    return;
                }

                if (this._currentResizeMarker == null)
                {
                    return;
                }

                this.DrawResizeTracks(g);
            }
        }

        /// <summary>
        /// Lines and rectangles use separate previews because a line's grabbed end is a point, not
        /// a corner of bounds.
        /// </summary>
        private void DrawResizeTracks(MillimeterGraphics g)
        {
            ControlBase mainSelectedControl = this._currentResizeMarker.ControlSelector.ControlRef;
            if (mainSelectedControl is LineShape)
            {
                this.DrawResizeTracksForLine(g, mainSelectedControl);
            }
            else
            {
                this.DrawResizeTracksForRectControls(g, mainSelectedControl);
            }
        }
        /// <summary>
        /// Follows the same base, terminal and clamp steps as ResizeSelectedRectControls, so the
        /// preview matches the committed size. The page returns the main resize distance, which
        /// then drives the outlines of the other selected controls.
        /// </summary>
        private void DrawResizeTracksForRectControls(MillimeterGraphics g, ControlBase mainSelectedControl)
        {
            Point baseResizePoint = this.PageDesignRef.GetBasePointForResize(_currentResizeMarker);
            Point totalResultPoint = this.PageDesignRef.GetTerminalPointForResize(this._currentResizeMarker, this._operationResizingPoint);
            totalResultPoint = this.PreventControResizeOutlineAbs(totalResultPoint);

            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / this.PageDesignRef.ZoomRate))
            {
                pen.DashStyle = DashStyle.Dash;
                Size resizeDistance = this.PageDesignRef.DrawResizeTracksByAbsTwoPoint(g, pen, baseResizePoint, totalResultPoint, mainSelectedControl);

                List<ControlBase> compareControlBases = this.GetSelectedControls();
                foreach (ControlBase controlBase in compareControlBases)
                {
                    if (this._currentResizeMarker.ControlSelector.ControlRef != controlBase)
                        this.PageDesignRef.DrawResizeTracksByControl(g, pen, resizeDistance, controlBase, this._currentResizeMarker);
                }
            }
        }


        /// <summary>
        /// End points are made absolute before the grabbed one is replaced, because the resizing
        /// point is already absolute.
        /// </summary>
        private void DrawResizeTracksForLine(MillimeterGraphics g, ControlBase mainSelectedControl)
        {
            LineShape lineInfo = mainSelectedControl as LineShape;
            Point parentLocation = ControlBase.GetAbsoluteParentPosition(mainSelectedControl, Point.Empty);
            Point start = lineInfo.StartPoint;
            start.Offset(parentLocation);
            Point end = lineInfo.EndPoint;
            end.Offset(parentLocation);

            Point newControlPoint = this._operationResizingPoint;
            newControlPoint = this.PreventControResizeOutlineAbs(newControlPoint);
            if (this._currentResizeMarker.Postion == ContentAlignment.TopLeft)
            {
                start = newControlPoint;
            }
            else
            {
                end = newControlPoint;
            }
            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / this.PageDesignRef.ZoomRate))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawLine(pen, start, end);
            }
        }

        /// <summary>
        /// Normalizes the rectangle as DragSelectControls does, then offsets it by the group's
        /// absolute location because the press and drag points are group-relative.
        /// </summary>
        private void DrawDragSelectTracks(MillimeterGraphics g)
        {
            Point aLocation = Point.Empty;
            int xExtent = this._operationDraggingPoint.X - this._operationStartLocation.X;
            int yExtent = this._operationDraggingPoint.Y - this._operationStartLocation.Y;
            if (xExtent > 0)
            {
                aLocation.X = this._operationStartLocation.X;
            }
            else
            {
                aLocation.X = this._operationStartLocation.X + xExtent;
            }
            if (yExtent > 0)
            {
                aLocation.Y = this._operationStartLocation.Y;
            }
            else
            {
                aLocation.Y = this._operationStartLocation.Y + yExtent;
            }

            aLocation.Offset(this.AbsoluteLocation);
            Size aSize = new Size(Math.Abs(xExtent), Math.Abs(yExtent));

            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1f) / this.PageDesignRef.ZoomRate))
            {
                pen.DashStyle = DashStyle.DashDot;
                g.DrawRectangle(pen, new Rectangle(aLocation, aSize));
            }
        }

        /// <summary>
        /// One dashed pen, 1.5 points wide scaled by the zoom rate, is shared by all outlines.
        /// </summary>
        private void DrawRelocateTracks(MillimeterGraphics g)
        {
            Point movementPoint = new Point(this._operationMovingPoint.X - this._operationStartLocation.X, this._operationMovingPoint.Y - this._operationStartLocation.Y);
            List<ControlBase> controlBases = this.GetSelectedControls();
            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / this.PageDesignRef.ZoomRate))
            {
                pen.DashStyle = DashStyle.Dash;

                foreach (ControlBase control in controlBases)
                {
                    DrawRelocateTracksByControl(g, movementPoint, pen, control);
                }
            }
        }

        private void DrawRelocateTracksByControl(MillimeterGraphics g, Point movementPt, Pen pen, ControlBase control)
        {
            // Preview snaps each control from the raw offset, as TransferSelectedControls does, so
            // preview and result snap alike when several controls snap.
            if (IsAltKeyDown == false)
            {
                movementPt = this.PageDesignRef.GetMagnetPoint(control, movementPt, 50);
            }

            // Line outlines are shifted without clamping, while rectangles are clamped to the
            // group as in the commit and then made absolute.
            if (control is LineShape)
            {
                Point parentLocation = ControlBase.GetAbsoluteParentPosition(control, Point.Empty);
                LineShape lineInfo = control as LineShape;
                Point start = lineInfo.StartPoint;
                start.Offset(movementPt);
                start.Offset(parentLocation);
                Point end = lineInfo.EndPoint;
                end.Offset(movementPt);
                end.Offset(parentLocation);
                g.DrawLine(pen, start, end);
            }
            else
            {
                Point newControlPoint = control.Location;

                newControlPoint.Offset(movementPt);
                newControlPoint = this.PreventControlMoveOutline(control, newControlPoint);
                newControlPoint.Offset(this.AbsoluteLocation);

                g.DrawRectangle(pen, new Rectangle(newControlPoint, control.Size));
            }
        }

        /// <summary>
        /// Clamps a relative location to the range 0 through group size minus control size on each
        /// axis. The upper bound is applied last, so a control larger than the group wins there: a
        /// 120-wide control in a 100-wide group gets x -20.
        /// </summary>
        private Point PreventControlMoveOutline(ControlBase control, Point newControlPoint)
        {
            int xLocation = 0;
            int yLocation = 0;
            int rightCorner = this.Size.Width - control.Size.Width;
            int bottomCorner = this.Size.Height - control.Size.Height;

            if (newControlPoint.X < xLocation)
            {
                newControlPoint.X = xLocation;
            }
            if (newControlPoint.X > rightCorner)
            {
                newControlPoint.X = rightCorner;
            }
            if (newControlPoint.Y < yLocation)
            {
                newControlPoint.Y = yLocation;
            }
            if (newControlPoint.Y > bottomCorner)
            {
                newControlPoint.Y = bottomCorner;
            }
            return newControlPoint;
        }

        /// <summary>
        /// Clamps an absolute point to the group's absolute bounds, with the right and bottom edges
        /// included.
        /// </summary>
        private Point PreventControResizeOutlineAbs(Point newControlPoint)
        {
            int xLocation = this.AbsoluteLocation.X;
            int yLocation = this.AbsoluteLocation.Y;
            int rightCorner = this.AbsoluteLocation.X + this.Size.Width;
            int bottomCorner = this.AbsoluteLocation.Y + this.Size.Height;

            if (newControlPoint.X < xLocation)
            {
                newControlPoint.X = xLocation;
            }
            if (newControlPoint.X > rightCorner)
            {
                newControlPoint.X = rightCorner;
            }
            if (newControlPoint.Y < yLocation)
            {
                newControlPoint.Y = yLocation;
            }
            if (newControlPoint.Y > bottomCorner)
            {
                newControlPoint.Y = bottomCorner;
            }
            return newControlPoint;
        }

        /// <summary>
        /// Returns direct children in ControlList order whose selection mode is anything but None;
        /// nested controls are not included.
        /// </summary>
        private List<ControlBase> GetSelectedControls()
        {
            List<ControlBase> controlBases = new List<ControlBase>();

            foreach (ControlBase targetControl in this.ControlList)
            {
                if (targetControl.ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    controlBases.Add(targetControl);
                }
            }
            return controlBases;
        }
        #endregion
    }
}
