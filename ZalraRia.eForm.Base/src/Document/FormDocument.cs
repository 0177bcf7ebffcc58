/*
 * Holds one whole form as a tree: a Global element with the named field sets "data", "parameter",
 * "transform" and "script" plus custom dialogs, and a FormElement with pages, body, header and
 * footer. Both are created with the document and filled in place from a document XML node, in this
 * order: the document's own attributes, then the global child, then the form child. The renewal
 * path raises GlobalObjectsInitialized between the last two steps, so a subscriber can stop the
 * form from being built. After loading, InitializeFormValues pushes system, parameter, conditional
 * and script values into the controls. The other methods add fields, copy incoming values into
 * fields, check that each control's mapped field name exists in its set, and write fields,
 * templates, external groups and data values back out as XML, while custom dialog calls go through
 * an optional utility object.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Document
{
    #region FormDocument Class
    /// <summary>
    /// FormDocument class : 전체 서식에 대한 최상위 문서 
    /// </summary>
    [ElementName("document")]
    public class FormDocument : DocumentElementBase
    {
        #region - Field -
        /// <summary>
        /// Starts at -1 and keeps that value unless the loaded XML carries the "designer-version"
        /// attribute that the DesignerVersion property is tagged with.
        /// </summary>
        private float _designerVersion = -1;
        private string _designerBuildVersion = "1.0.0.0";
        private string _externalControlDefinedPath = string.Empty;
        private string _designerBuildLastVersion = "1.0.0.0";
        private string _description = string.Empty;
        private string _id = string.Empty;
        private string _name = string.Empty;
        private uint _version;
        private bool _changedFormDocument;
        private ControlBase _currentEditExternalGroup;
        /// <summary>
        /// Null until InitializeInterfaceCustomDialog finds an implementation or a caller assigns
        /// one. Every dialog method below checks for null first and then does nothing, or, in
        /// OkSignCustomDialog, answers true.
        /// </summary>
        private ICustomDialogUtility _customDialogUtility;
        /// <summary>
        /// Assigned by RenewInitializeObject only when that call is given a changed form node. A
        /// call without one keeps whatever element was stored before.
        /// </summary>
        private XmlElement _changedFormElement;
        private bool _runAsConsole;
        private bool _isInitializeOpenDesign;
        private bool _runAsRepositoryV2;
        private bool _caseOfExcludeControlIcon;
        private bool _caseOfExcludeBackgroundColor;
        private bool _caseOfExcludeControlValueDraw;
        /// <summary>
        /// Set to true at the start of RenewInitializeObject and never cleared in this class, even
        /// when that load is cancelled.
        /// </summary>
        private bool _runAsRenewalMode;
        /// <summary>
        /// Global and Form are created here and exposed through getter-only properties, so every
        /// load, renewal and serialization in this class works on these same two instances.
        /// </summary>
        private Global _globalElement = new Global();
        private FormElement _formElement = new FormElement();
        private string _tag = string.Empty;
        private DocumentStateType _documentstate;
        /// <summary>
        /// Empty until InitializeFormValues stamps it. A document loaded with a
        /// "first-initialize-date" attribute keeps that date, because the stamp is written only
        /// while the value is empty.
        /// </summary>
        private string _firstInitalizeDate = string.Empty;
        #endregion

        #region - Constructor -
        /// <summary>
        /// 기본 생성자.
        /// </summary>
        public FormDocument()
        {
        }
        #endregion

        #region - Public Properties -
        /// <summary>
        /// Browsable(false) keeps these runtime flags and references out of a PropertyGrid. The
        /// XML-bound properties further down carry Category and DisplayName so the grid can group
        /// and label them.
        /// </summary>
        [Browsable(false)]
        public bool ChangedFormDocument
        {
            get { return _changedFormDocument; }
            set { _changedFormDocument = value; }
        }

        [Browsable(false)]
        public ControlBase CurrentEditExternalGroup
        {
            get { return _currentEditExternalGroup; }
            set { _currentEditExternalGroup = value; }
        }

        [Browsable(false)]
        public ICustomDialogUtility CustomDialogUtility
        {
            get { return _customDialogUtility; }
            set { _customDialogUtility = value; }
        }

        [Browsable(false)]
        public XmlElement ChangedFormElement
        {
            get { return _changedFormElement; }
            set { _changedFormElement = value; }
        }

        [Browsable(false)]
        public bool RunAsConsole
        {
            get { return _runAsConsole; }
            set { _runAsConsole = value; }
        }

        [Browsable(false)]
        public bool IsInitializeOpenDesign
        {
            get { return _isInitializeOpenDesign; }
            set { _isInitializeOpenDesign = value; }
        }

        [Browsable(false)]
        public string ExternalControlDefinedPath
        {
            get { return _externalControlDefinedPath; }
            set { _externalControlDefinedPath = value; }
        }

        [Browsable(false)]
        public bool RunAsRepositoryV2
        {
            get { return _runAsRepositoryV2; }
            set { _runAsRepositoryV2 = value; }
        }

        [Browsable(false)]
        public bool CaseOfExcludeControlIcon
        {
            get { return _caseOfExcludeControlIcon; }
            set { _caseOfExcludeControlIcon = value; }
        }

        [Browsable(false)]
        public bool CaseOfExcludeBackgroundColor
        {
            get { return _caseOfExcludeBackgroundColor; }
            set { _caseOfExcludeBackgroundColor = value; }
        }

        [Browsable(false)]
        public bool CaseOfExcludeControlValueDraw
        {
            get { return _caseOfExcludeControlValueDraw; }
            set { _caseOfExcludeControlValueDraw = value; }
        }

        #endregion

        #region - Public Methods -
        /// <summary>
        /// 커스텀 다이얼로그 인터페이스객체 초기화.
        /// </summary>
        public void InitializeInterfaceCustomDialog()
        {
            // Asks the utility for an object registered under the interface name
            // "ICustomDialogUtility".
            InstanceByInterfaceUtility instanceByIf = new InstanceByInterfaceUtility();
            object instanceObject = null;
            // On failure the method returns early and any utility that was already assigned stays
            // in place.
            if (instanceByIf.GetInstanceByCustomDialogInterface("ICustomDialogUtility", out instanceObject) == false)
                return;

            // The 'as' cast leaves the field null when the returned object does not implement the
            // interface.
            _customDialogUtility = instanceObject as ICustomDialogUtility;
        }

        /// <summary>
        /// 본문 혹은 머리말꼬리말의 컨트롤 변경시   
        /// </summary>
        public void ChangedHeaderOrFooterControlValue(ControlBase controlBase, bool headerOrFooter = false)
        {
            // Copies the value of a body control into the control with the same Id in the page
            // headers (headerOrFooter false, the default) or the page footers (true). The page
            // loop re-reads GetOrderPageCount(false) on each pass.
            if (Form == null) return;
            if (Form.PageManager == null) return;

            for (int i = 0; i < Form.PageManager.GetOrderPageCount(false) ; i++)
            {
                Page page = Form.PageManager.GetPage(i);
                // A missing page ends the whole scan instead of skipping to the next page.
                if (page == null) return;

                if (headerOrFooter == false)
                {
                    foreach (ControlBase ctl in page.GetHeader().ControlList)
                    {
                        if (ctl.Id.Equals(controlBase.Id))
                        {
                            // Copies whose value already equals the source are passed over. The
                            // first copy that differs is updated, and the method then returns, so
                            // copies on later pages are not touched by this call.
                            if (! (ctl as IContainsValue).Value.Equals((controlBase as IContainsValue).Value))
                            {
                                (ctl as IContainsValue).Value = (controlBase as IContainsValue).Value;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    foreach (ControlBase ctl in page.GetFooter().ControlList)
                    {
                        if (ctl.Id.Equals(controlBase.Id))
                        {
                            if (! (ctl as IContainsValue).Value.Equals((controlBase as IContainsValue).Value))
                            {
                                (ctl as IContainsValue).Value = (controlBase as IContainsValue).Value;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 커스텀 다이얼로그 초기화.
        /// </summary>
        public void InitializeCustomDialog()
        {
            // The null section argument distinguishes this document-wide setup from the
            // per-section overload below.
            if (_customDialogUtility != null)
                _customDialogUtility.InitializeCustomDialogUtility(this, null);
        }

        /// <summary>
        /// SetDynamicRenderingSection calls this overload for each page's rendering header and
        /// footer after it attaches them.
        /// </summary>
        public void InitializeCustomDialog(SectionElementBase section)
        {
            if (_customDialogUtility != null)
                _customDialogUtility.InitializeCustomDialogUtility(this, section);
        }
        /// <summary>
        /// Passes the optional condition string straight to the form's own renewal of dynamic
        /// properties.
        /// </summary>
        public void RenewInitializeDynamicChangeProperties(string changeControlsValueByCondition = "")
        {
            if (this.Form != null)
            {
                this.Form.RenewInitializeDynamicChangeProperties(changeControlsValueByCondition);
            }
        }
        /// <summary>
        /// 커스텀 다이얼로그 노출
        /// </summary>
        public void ShowCustomDialog(CustomDialog customDialogElement, System.Windows.Forms.Control owerControl)
        {
            if (_customDialogUtility != null)
                _customDialogUtility.ShowCustomDialog(customDialogElement, owerControl);
        }

        /// <summary>
        /// With no utility present this answers true, so callers go on as if the sign dialog had
        /// been confirmed.
        /// </summary>
        public bool OkSignCustomDialog()
        {
            if (_customDialogUtility != null)
                return _customDialogUtility.OkSignControl();
            
            return true;
        }

        /// <summary>
        /// Cancels the sign control through the utility. The call has no effect when no utility is
        /// set.
        /// </summary>
        public void CloseSignCustomDialog()
        {
            if (_customDialogUtility != null)
                _customDialogUtility.CancelSignControl();
        }

        /// <summary>
        /// Loads the document in three steps: each XML attribute is applied to this object by its
        /// name, then the first "global" child element, then the first "form" child element. A
        /// missing child makes SelectSingleNode return null, and that null is passed on to the
        /// child's InitializeObject.
        /// </summary>
        public override void InitializeObject(XmlElement documentXmlNode)
        {
            // Initialize Document Attribute Values
            foreach (XmlAttribute att in documentXmlNode.Attributes)
                TypeFormattingUtility.SetObjectValue(this, att.Name, att.Value);

            // Initialize Global Element
            XmlElement globalXmlElement = documentXmlNode.SelectSingleNode("global") as System.Xml.XmlElement;
            // ParentElement is assigned before the child loads, so the link back to this document
            // is already in place while the child initializes.
            Global.ParentElement = this;
            Global.InitializeObject(globalXmlElement);

            // Initialize Form Element
            XmlElement formXmlElement = documentXmlNode.SelectSingleNode("form") as XmlElement;
            Form.ParentElement = this;
            Form.InitializeObject(formXmlElement);
        }

        /// <summary>
        /// Both events use CancelEventArgs. GlobalObjectsInitialized is raised by
        /// RenewInitializeObject after Global has loaded and before Form loads.
        /// ParametersObjectsInitialized is raised only when a caller invokes
        /// FireParametersObjectsInitialized.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler GlobalObjectsInitialized;
        public event System.ComponentModel.CancelEventHandler ParametersObjectsInitialized;

        [Browsable(false)]
        public bool RunAsRenewalMode
        {
            get { return _runAsRenewalMode; }
            set { _runAsRenewalMode = value; }
        }

        /// <summary>
        /// Renewal counterpart of InitializeObject. It marks renewal mode, stores the changed form
        /// node if one is given, and loads attributes and Global the same way. It then lets
        /// GlobalObjectsInitialized subscribers veto the form step, and builds the form through
        /// Form.RenewInitializeObject with the hidden-page flag. It returns true when the form was
        /// built. It returns false when a subscriber cancelled, and in that case Global is already
        /// reloaded but Form is left as it was.
        /// </summary>
        public bool RenewInitializeObject(XmlElement documentXmlNode, XmlElement changedFormXmlNode = null, bool isChangePropertyHiddenTargetPageByCondition = true)
        {
            _runAsRenewalMode = true;
            if (changedFormXmlNode != null)
            {
                this.ChangedFormElement = changedFormXmlNode;
            }
            // Initialize Document Attribute Values
            foreach (XmlAttribute att in documentXmlNode.Attributes)
                TypeFormattingUtility.SetObjectValue(this, att.Name, att.Value);

            // Initialize Global Element
            XmlElement globalXmlElement = documentXmlNode.SelectSingleNode("global") as System.Xml.XmlElement;
            Global.ParentElement = this;
            Global.InitializeObject(globalXmlElement);

            // Subscribers run while Global is fully loaded and Form is not yet, so they can
            // inspect or adjust global fields before any form control is rebuilt.
            if  (FireGlobalObjectsInitialized() == true)
            {
                // Initialize Form Element
                XmlElement formXmlElement = documentXmlNode.SelectSingleNode("form") as XmlElement;
                Form.ParentElement = this;
                Form.RenewInitializeObject(formXmlElement, isChangePropertyHiddenTargetPageByCondition);

                return true;
            }
            return false;
        }


        /// <summary>
        /// 외부로 부터 전달 받은 값을 파라미터 필드 값으로 Set.
        /// </summary>
        /// <param name="formParams">외부로 부터 전달 받은 값</param>
        public void SetValuesInParameterFields(Dictionary<string, string> formParams)
        {
            // Copies each parameter field's value from the dictionary entry with the same name,
            // using the dictionary's own key comparer. For example, {"custNo":"42"} sets the
            // parameter field custNo to "42". Fields without an entry keep their current value,
            // and keys that match no field are ignored.
            foreach (FieldBase parameterField in Global.Fields.GetFieldSet("parameter").FieldList)
            {
                if (formParams.ContainsKey(parameterField.Name))
                    parameterField.Value = formParams[parameterField.Name];
            }
        }

        /// <summary>
        /// 외부로 부터 전달 받은 값이 있는 필드셋
        /// </summary>
        /// <param name="fieldSet">외부로 부터 전달 받은 값이 있는 필드셋</param>
        public void SetValuesInFields(FieldSet fieldSet)
        {
            // The incoming set's FieldType chooses which global set receives the values. Values
            // are matched by field name, and global fields that are absent from the incoming set
            // keep their current value.
            string fieldType = fieldSet.FieldType;
            foreach (FieldBase global in Global.Fields.GetFieldSet(fieldType).FieldList)
            {
                FieldBase field = fieldSet.GetField(global.Name);
                if (field != null) global.Value = field.Value;
            }
        }

        /// <summary>
        /// 데이터 필드 동적 추가.
        /// </summary>
        /// <param name="fieldName">필드이름.</param>
        public object InsertDataField(string fieldName, IDesignChildWindow designChildWindowRef = null, object commandRetrunTrx = null)
        {
            // The transaction object passes through unchanged when no field is added. A call for a
            // name that already exists therefore returns commandRetrunTrx as it was given.
            object retrunTrx = commandRetrunTrx;

            FieldSet fieldSet = _globalElement.Fields.GetFieldSet("data");
            if (fieldSet.GetField(fieldName) == null)
            {
                FieldBase newfield = FieldBase.CreateField("data");
                newfield.Name = fieldName;
                // With a design window, the addition is handed to AddNewField and its return value
                // becomes the new transaction object. Without one, the field is appended to the
                // set directly.
                if(designChildWindowRef != null)
                    retrunTrx = designChildWindowRef.AddNewField(fieldSet.FieldList, newfield, retrunTrx);
                else
                    fieldSet.FieldList.Add(newfield);
            }

            return retrunTrx;
        }

        /// <summary>
        /// 파라미터 필드 동적 추가.
        /// </summary>
        /// <param name="fieldName">필드이름.</param>
        public object InsertParameterField(string fieldName, IDesignChildWindow designChildWindowRef = null, object commandRetrunTrx = null)
        {
            // Same flow as InsertDataField, but the new field is created for and added to the
            // "parameter" set.
            object retrunTrx = commandRetrunTrx;

            FieldSet fieldSet = _globalElement.Fields.GetFieldSet("parameter");
            if (fieldSet.GetField(fieldName) == null)
            {
                FieldBase newfield = FieldBase.CreateField("parameter");
                newfield.Name = fieldName;

                if(designChildWindowRef != null)
                    retrunTrx = designChildWindowRef.AddNewField(fieldSet.FieldList, newfield, retrunTrx);
                else
                    fieldSet.FieldList.Add(newfield);
            }

            return retrunTrx;
        }

        /// <summary>
        /// 변형 필드 동적 추가.
        /// </summary>
        /// <param name="fieldName">필드이름.</param>
        public bool InsertTransformField(string fieldName)
        {
            // True only when a new field was appended. A name that already exists in the
            // "transform" set leaves the set unchanged and returns false.
            bool bResult = false;

            FieldSet fieldSet = _globalElement.Fields.GetFieldSet("transform");
            if (fieldSet.GetField(fieldName) == null)
            {
                FieldBase newfield = FieldBase.CreateField("transform");
                newfield.Name = fieldName;
                fieldSet.FieldList.Add(newfield);
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 스크립트 필드 동적 추가.
        /// </summary>
        /// <param name="fieldName">필드이름.</param>
        public bool InsertScriptField(string fieldName)
        {
            // Same duplicate rule as InsertTransformField, applied to the "script" set.
            bool bResult = false;

            FieldSet fieldSet = _globalElement.Fields.GetFieldSet("script");
            if (fieldSet.GetField(fieldName) == null)
            {
                FieldBase newfield = FieldBase.CreateField("script");
                newfield.Name = fieldName;
                fieldSet.FieldList.Add(newfield);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Rebuilds each page's background, header and footer from another document's form. First
        /// the header, footer and margin properties of formDoc's form are assigned to this form.
        /// Then, for every page in this form's body, fresh Background, Header and Footer objects
        /// are loaded from formDoc's serialized sections, so each page gets its own instances.
        /// Those objects are attached to the page, and the page's header and footer sections are
        /// given their custom dialogs.
        /// </summary>
        public void SetDynamicRenderingSection(FormDocument formDoc)
        {
            if (Form != null)
            {
                this.Form.Header = formDoc.Form.Header;
                this.Form.Footer = formDoc.Form.Footer;
                this.Form.Margin = formDoc.Form.Margin;
            }

            foreach (Page page in this.Form.Body.PageList)
            {
                //머리말/꼬리말 복사하여 담기
                XmlDocument xmlDoc = new XmlDocument();
                Background backgroundClone = new Background();
                // The clones are parented to formDoc's form, not to this one.
                backgroundClone.ParentElement = formDoc.Form;
                backgroundClone.InitializeObject(formDoc.Form.Background.ToXmlElement(xmlDoc));

                Header headerClone = new Header();
                headerClone.ParentElement = formDoc.Form;
                headerClone.RenewInitializeObject(formDoc.Form.Header.ToXmlElement(xmlDoc));

                // A reloaded header that has no host control is tied to the page view that hosts
                // this form's header.
                if (headerClone.GetHostControl() == null)
                {
                    headerClone.SetPageViewRef((this.Form.Header.GetHostControl() as PageViewBase));
                }

                Footer footerClone = new Footer();
                footerClone.ParentElement = formDoc.Form;
                footerClone.RenewInitializeObject(formDoc.Form.Footer.ToXmlElement(xmlDoc));

                if (footerClone.GetHostControl() == null)
                {
                    // As with the header, a footer clone without a host is tied to the page view
                    // hosting this form's header.
                    footerClone.SetPageViewRef((this.Form.Header.GetHostControl() as PageViewBase));
                }

                page.SetRenderingBackground(backgroundClone);
                page.SetRenderingHeader(headerClone);
                page.SetRenderingFooter(footerClone);
                // Links the page's header and footer sections back to the page they belong to.
                page.GetHeader().RelatePage = page;
                page.GetFooter().RelatePage = page;
                // Runs after all three rendering sections are set and linked, so the section
                // rectangles are recomputed with them in place.
                page.UpdateSectionRect();

                //머리말/꼬리말에 대화상자로딩 처리
                this.InitializeCustomDialog(page.RenderingHeader);
                this.InitializeCustomDialog(page.RenderingFooter);
            }
        }

        /// <summary>
        /// Returns true when nobody subscribes. Otherwise every handler in the multicast list
        /// receives the same CancelEventArgs, so the result reflects the Cancel value left by the
        /// last handler that touched it. The method returns !Cancel.
        /// </summary>
        public bool FireGlobalObjectsInitialized()
        {
            if (this.GlobalObjectsInitialized != null)
            {
                CancelEventArgs e = new CancelEventArgs();
                e.Cancel = false;
                this.GlobalObjectsInitialized(this, e);
                return !e.Cancel;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as FireGlobalObjectsInitialized, applied to ParametersObjectsInitialized.
        /// </summary>
        public bool FireParametersObjectsInitialized()
        {
            if (this.ParametersObjectsInitialized != null)
            {
                CancelEventArgs e = new CancelEventArgs();
                e.Cancel = false;
                this.ParametersObjectsInitialized(this, e);
                return !e.Cancel;
            }

            return true;
        }
        #endregion
        #region - Attribute Properties -
        /// <summary>
        /// AttributeName ties each of these properties to the document element's XML attribute of
        /// that name. Category and DisplayName group and label them in a PropertyGrid.
        /// </summary>
        [AttributeName("description"), Category("Data"), DisplayName("문서 설명")]
        public String Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// ReadOnly(true) only blocks editing in designers such as a PropertyGrid. The setter is
        /// still used by code, including attribute loading.
        /// </summary>
        [AttributeName("id"), ReadOnly(true), Category("Key"), DisplayName("서식 ID")]
        public String Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [AttributeName("name"), Category("Data"), DisplayName("서식 이름")]
        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Declared as UInt32, so the attribute text has to fit an unsigned 32-bit value.
        /// </summary>
        [AttributeName("version"), ReadOnly(true), Category("Key"), DisplayName("서식 버전")]
        public UInt32 Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        [AttributeName("designer-version"), ReadOnly(true), Category("Data"), DisplayName("디자이너 버전")]
        [Browsable(false)]
        public Single DesignerVersion
        {
            get
            {
                return _designerVersion;
            }
            set
            {
                _designerVersion = value;
            }
        }

        [AttributeName("designer-build-version"), ReadOnly(true), Category("Data"), DisplayName("디자이너 빌드 버전")]
        [Browsable(false)]
        public String DesignerBuildVersion
        {
            get
            {
                return _designerBuildVersion;
            }
            set
            {
                _designerBuildVersion = value;
            }
        }

        [AttributeName("designer-build-last-version"), ReadOnly(true), Category("Data"), DisplayName("디자이너 빌드 버전")]
        [Browsable(false)]
        public String DesignerBuildLastVersion
        {
            get
            {
                return _designerBuildLastVersion;
            }
            set
            {
                _designerBuildLastVersion = value;
            }
        }

        /// <summary>
        /// Getter only: the "global" element always refers to the instance created with the
        /// document.
        /// </summary>
        [ElementName("global")]
        [Browsable(false)]
        public Global Global
        {
            get
            {
                return _globalElement;
            }
        }

        /// <summary>
        /// Getter only, like Global, so the "form" element always refers to the same FormElement.
        /// </summary>
        [ElementName("form")]
        [Browsable(false)]
        public FormElement Form
        {
            get
            {
                return _formElement;
            }
        }

        [AttributeName("tag"), Browsable(false)]
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        [Browsable(false)]
        public string StaticImageBaseUrl { get; set; }

        /// <summary>
        /// 서버처리에 대한 현재 상태 구분
        /// </summary>
        [AttributeName("document-state"), Browsable(false)]
        public DocumentStateType DocumentState
        {
            get { return _documentstate; }
            set { _documentstate = value; }
        }

        [AttributeName("first-initialize-date"), Browsable(false)]
        public string FirstInitializeDate
        {
            get { return _firstInitalizeDate; }
            set { _firstInitalizeDate = value; }
        }

        /// <summary>
        /// Runs the value set-up in a fixed order. It copies the console flag to the form and sets
        /// TheApp.IsInitializePlugin, which this method never resets. It then fills system fields,
        /// stamps the first-initialize date once, maps parameter fields to controls, applies value
        /// changes by condition, links script fields to the controls they affect, and finally
        /// writes script results into controls.
        /// </summary>
        public void InitializeFormValues()
        {
            Form.RunAsConsole = this.RunAsConsole;
            TheApp.IsInitializePlugin = true;
            Form.InitializeSystemFieldValue(); // 시스템 필드셋 초기화.
            // A date is written only when none is present, so running this again or reloading a
            // stamped document keeps the original date.
            if (string.IsNullOrEmpty(FirstInitializeDate))
                FirstInitializeDate = Form.GetNowDate();
            Form.InitializeParameterFieldValueToControlValue(); // 파라미터 필드셋 초기화.
            Form.ExcuteChangeControlsValueByCondition(true); // 동적 변경 필드셋 초기화.            
            Form.InitializeScriptFieldToImpactControls(); // 계산식 필드셋 초기화.

            Form.InitializeScriptFieldValueToControlValue(true);
        }

        /// <summary>
        /// Variant of the method above with two switches. The mapping switch gates the parameter
        /// mapping and both script steps; the dynamic switch gates the condition step. With both
        /// true it matches the parameterless version. With both false, only the console flag,
        /// plugin flag, system fields and date are handled.
        /// </summary>
        public void InitializeFormValues(bool setExecuteMappingFieldsOnCompletedDocument, bool setExecuteDynamicChangePropertiesOnCompletedDocument)
        {
            Form.RunAsConsole = this.RunAsConsole;
            TheApp.IsInitializePlugin = true;
            Form.InitializeSystemFieldValue(); // 시스템 필드셋 초기화.
            if (string.IsNullOrEmpty(FirstInitializeDate))
                FirstInitializeDate = Form.GetNowDate();
            if (setExecuteMappingFieldsOnCompletedDocument) Form.InitializeParameterFieldValueToControlValue(); //파라미터매핑실행.
            if (setExecuteDynamicChangePropertiesOnCompletedDocument) Form.ExcuteChangeControlsValueByCondition(true); // 동적 변경 필드 초기화.
            if (setExecuteMappingFieldsOnCompletedDocument)
            {
                Form.InitializeScriptFieldToImpactControls(); // 계산식 필드 초기화.
                Form.InitializeScriptFieldValueToControlValue(true);
            }
        }

        /// <summary>
        /// 화면 초기화.
        /// </summary>
        /// <param name="hostWindow">컨테너 화면.</param>
        /// <param name="zoomRate">확대비율.</param>
        /// <param name="currentPageIndex">초기 랜더링 페이지 인덱스</param>
        /// <param name="isGenBaseImage">베이스 이미지 생성여부</param>
        public void InitializeView(System.Windows.Forms.Control hostWindow, float zoomRate, int currentPageIndex, bool isGenBaseImage = false)
        {
            Form.InitializeView(hostWindow, zoomRate, 1, isGenBaseImage);
        }

        /// <summary>
        /// 시리즈형 합본출력에서 사용하는 페이지 뷰 콘트롤
        /// </summary>
        public void IncludePageSyncFormView(System.Windows.Forms.Control hostWindow, ZalraRia.eForm.Base.Document.Page page, float zoomRate, int dispIndex, bool isGenBaseImage = false)
        {
            Form.IncludePageSyncFormView(hostWindow, page, zoomRate, 1, isGenBaseImage); //항상 합본출력에서는 디조그에서 1개만 생성함.
        }


        /// <summary>
        /// 필드에 대한 XML 문자열 생성.
        /// </summary>
        /// <param name="datafields">Data필드에 대한 xml문자열.</param>
        /// <param name="parameterfields">Parameter필드에 대한 xml문자열.</param>
        /// <param name="transformfields">Transform필드에 대한 xml문자열.</param>
        /// <param name="scriptfields">Script필드에 대한 xml문자열.</param>
        public void ToFieldsXmlString(out string datafields, out string parameterfields, out string transformfields, out string scriptfields)
        {
            // The four outputs start empty, so each one is defined even when no form is present.
            datafields = string.Empty;
            parameterfields = string.Empty;
            transformfields = string.Empty;
            scriptfields = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();

            if (Form != null)
            {
                // InnerXml returns only the children of each field set element, without the set's
                // own wrapper tag. One throwaway XmlDocument serves as the factory for all four
                // sets.
                datafields = this.Global.Fields.GetFieldSet("data").ToXmlElement(xmlDoc).InnerXml;
                parameterfields = this.Global.Fields.GetFieldSet("parameter").ToXmlElement(xmlDoc).InnerXml;
                transformfields = this.Global.Fields.GetFieldSet("transform").ToXmlElement(xmlDoc).InnerXml;
                scriptfields = this.Global.Fields.GetFieldSet("script").ToXmlElement(xmlDoc).InnerXml;
            }
        }

        /// <summary>
        /// ExternalGroup에 대한 XML Element 생성
        /// </summary>
        public System.Xml.XmlElement ToExternalGroupXmlElement(System.Xml.XmlDocument xmlDoc)
        {
            // Collects every ExternalGroup control reachable through the page manager. Each one
            // becomes an "externalgroup" element with guid and version attributes, and its stored
            // OriginalExternalGroup text is parsed as inner XML, which throws XmlException if that
            // text is not well-formed. The returned element is created by xmlDoc but not appended
            // to it, so the caller has to insert it.
            XmlElement externalGroupsElement = xmlDoc.CreateElement("externalgroups");

            System.Collections.Generic.List<ControlBase> all = Form.GetPagaManagerAllControls(null, false, false, false);

            for (int i = 0; i < all.Count; i++)
            {
                if (all[i] is ZalraRia.eForm.Base.Controls.ExternalGroup)
                {
                    ZalraRia.eForm.Base.Controls.ExternalGroup externalGroup = all[i] as ZalraRia.eForm.Base.Controls.ExternalGroup;

                    XmlElement externalGroupElement = xmlDoc.CreateElement("externalgroup");
                    externalGroupElement.SetAttribute("guid", externalGroup.Guid);
                    externalGroupElement.SetAttribute("version", externalGroup.Version.ToString());
                    externalGroupElement.InnerXml = externalGroup.OriginalExternalGroup;

                    externalGroupsElement.AppendChild(externalGroupElement);
                }
            }
            return externalGroupsElement;
        }

        /// <summary>
        ///  화면에 표시되는 필드매핑이 제대로 되어 있는지 체크.
        /// </summary>
        /// <param name="message">실패시 필드이름 메시지반환</param>
        /// <returns>유효하면 true.</returns>
        public bool CheckValidationFieldsMappingControls(ref string message)
        {
            // Collects mapped field names that have no field in their set and reports them per
            // kind in the message. A control's parameter mapping takes priority: its transform
            // name is checked only when no parameter name is set, and its script name only when
            // neither is set. The data mapping is always checked. A missing name used by two
            // controls is listed twice. The method returns false when any name is missing and true
            // otherwise.
            if (Form == null) return false;
            List<ControlBase> controls = Form.GetAllControls(null, false, false);

            List<string> paramList = new List<string>();
            List<string> tranList = new List<string>();
            List<string> scriptList = new List<string>();
            List<string> dataList = new List<string>();

            foreach (ControlBase controlBase in controls)
            {
                IParameterField parameterField = controlBase as IParameterField;
                if (parameterField != null)
                {
                    if (!string.IsNullOrEmpty(parameterField.ParameterField))
                        IsContainFieldName("Parameter", parameterField.ParameterField, ref paramList);
                }
                ITransformField transformField = controlBase as ITransformField;
                if (transformField != null)
                {
                    if (!string.IsNullOrEmpty(transformField.TransformField) && (parameterField == null || string.IsNullOrEmpty(parameterField.ParameterField)))
                        IsContainFieldName("transform", transformField.TransformField, ref tranList);
                }
                IScriptField scriptField = controlBase as IScriptField;
                if (scriptField != null)
                {
                    if (!string.IsNullOrEmpty(scriptField.ScriptField) && (parameterField == null || string.IsNullOrEmpty(parameterField.ParameterField)) && (transformField == null || string.IsNullOrEmpty(transformField.TransformField)))
                        IsContainFieldName("script", scriptField.ScriptField, ref scriptList);
                }
                IDataField dataField = controlBase as IDataField;
                if (dataField != null)
                {
                    if (!string.IsNullOrEmpty(dataField.DataField))
                        IsContainFieldName("data", dataField.DataField, ref dataList);
                }
            }
            // The incoming message is discarded here, so only this check's result is returned.
            message = string.Empty;

            if (dataList.Count > 0)
            {
                message = message + "저장 데이터 필드 : ";
                foreach (string str in dataList)
                {
                    message = message + str + ", ";
                }
            }
            // Each group is built as "label : a, b, ". Remove(Length - 2, 1) drops the last comma
            // and keeps its space, so data ["x","y"] gives "... : x, y " followed by a newline.
            if (message.Length > 0)
            {
                message = message.Remove(message.Length - 2, 1);
                message = message + "\n";
            }

            if (paramList.Count > 0)
            {
                message = message + "파라미터 필드 : ";
                foreach (string str in paramList)
                {
                    message = message + str + ", ";
                }
                if (message.Length > 0)
                {
                    message = message.Remove(message.Length - 2, 1);
                    message = message + "\n";
                }
            }

            if (tranList.Count > 0)
            {
                message = message + "변형 필드 : ";
                foreach (string str in tranList)
                {
                    message = message + str + ", ";
                }
                if (message.Length > 0)
                {
                    message = message.Remove(message.Length - 2, 1);
                    message = message + "\n";
                }
            }

            if (scriptList.Count > 0)
            {
                message = message + "스크립트 필드 : ";
                foreach (string str in scriptList)
                {
                    message = message + str + ", ";
                }
                if (message.Length > 0)
                {
                    message = message.Remove(message.Length - 2, 1);
                    message = message + "\n";
                }
            }

            if (!string.IsNullOrEmpty(message))
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Uses the same precedence rules as the message version, but appends missing names to the
        /// caller's lists without clearing them first. Once a form exists it always returns true,
        /// so callers must read the lists to learn the outcome.
        /// </summary>
        public bool CheckValidationFieldsMappingControls(ref List<string> parameterFieldList, ref List<string> transformFieldList, ref List<string> scriptFieldList, ref List<string> dataFieldList)
        {
            if (Form == null) return false;
            List<ControlBase> controls = Form.GetAllControls(null, false, false);

            foreach (ControlBase controlBase in controls)
            {
                IParameterField parameterField = controlBase as IParameterField;
                if (parameterField != null)
                {
                    if (!string.IsNullOrEmpty(parameterField.ParameterField))
                        IsContainFieldName("Parameter", parameterField.ParameterField, ref parameterFieldList);
                }

                ITransformField transformField = controlBase as ITransformField;
                if (transformField != null)
                {
                    if (!string.IsNullOrEmpty(transformField.TransformField) && (parameterField == null || string.IsNullOrEmpty(parameterField.ParameterField)))
                        IsContainFieldName("transform", transformField.TransformField, ref transformFieldList);
                }

                IScriptField scriptField = controlBase as IScriptField;
                if (scriptField != null)
                {
                    if (!string.IsNullOrEmpty(scriptField.ScriptField) && (parameterField == null || string.IsNullOrEmpty(parameterField.ParameterField)) && (transformField == null || string.IsNullOrEmpty(transformField.TransformField)))
                        IsContainFieldName("script", scriptField.ScriptField, ref scriptFieldList);
                }

                IDataField dataField = controlBase as IDataField;
                if (dataField != null)
                {
                    if (!string.IsNullOrEmpty(dataField.DataField))
                        IsContainFieldName("data", dataField.DataField, ref dataFieldList);
                }
            }
            return true;
        }

        /// <summary>
        /// Stops at the first mapping whose name is not found. Unlike the overloads above, it
        /// checks the parameter, transform, script and data mappings of each control independently,
        /// with no precedence between them.
        /// </summary>
        public bool CheckValidationFieldsMappingControls()
        {
            if (Form == null) return false;
            List<ControlBase> controls = Form.GetAllControls(null, false, false);

            foreach (ControlBase controlBase in controls)
            {
                IParameterField parameterField = controlBase as IParameterField;
                if (parameterField != null)
                {
                    if (!string.IsNullOrEmpty(parameterField.ParameterField) && !IsContainFieldName("Parameter", parameterField.ParameterField))
                    {
                        return false;
                    }
                }
                ITransformField transformField = controlBase as ITransformField;
                if (transformField != null)
                {
                    if (!string.IsNullOrEmpty(transformField.TransformField) && !IsContainFieldName("transform", transformField.TransformField))
                    {
                        return false;
                    }
                }
                IScriptField scriptField = controlBase as IScriptField;
                if (scriptField != null)
                {
                    if (!string.IsNullOrEmpty(scriptField.ScriptField) && !IsContainFieldName("script", scriptField.ScriptField))
                    {
                        return false;
                    }
                }

                IDataField dataField = controlBase as IDataField;
                if (dataField != null)
                {
                    if (!string.IsNullOrEmpty(dataField.DataField) && !IsContainFieldName("data", dataField.DataField))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Scans the whole named set and adds fieldName to fieldList only when no field matches.
        /// The match uses string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        private void IsContainFieldName(string fieldSetName, string fieldName, ref List<string> fieldList)
        {
            bool bol = false;
            foreach (FieldBase filed in Global.Fields.GetFieldSet((fieldSetName)).FieldList)
            {
                if (filed.Name.Equals(fieldName)) bol = true;
            }
            if (!bol)
            {
                fieldList.Add(fieldName);
            }
        }

        /// <summary>
        /// Same test as the overload above, but it returns as soon as a field with that name is
        /// found.
        /// </summary>
        private bool IsContainFieldName(string fieldSetName, string fieldName)
        {
            foreach (FieldBase field in Global.Fields.GetFieldSet((fieldSetName)).FieldList)
            {
                if (field.Name.Equals(fieldName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 커스텀 다이얼로그 xml 문자열 생성.
        /// </summary>
        /// <returns>커스텀 다이얼로그 XML문자열.</returns>
        public string ToCustomdialogsXmlString()
        {
            // Like ToFieldsXmlString, returns only the inner XML of the custom dialogs element,
            // without its wrapper tag.
            XmlDocument xmlDoc = new XmlDocument();
            return this.Global.CustomDialogs.ToXmlElement(xmlDoc).InnerXml;
        }

        public string ToChangeControlsValueByConditionXmlString()
        {
            return string.Empty;
        }

        /// <summary>
        /// The four child elements created here are placeholders. When a form exists they are
        /// replaced by each set's own ToXmlElement output, so the child names come from that
        /// serialization. The page order is refreshed first. Without a form, an empty "fields"
        /// element is returned.
        /// </summary>
        public System.Xml.XmlElement ToFieldsXmlElement(System.Xml.XmlDocument xmlDoc)
        {
            XmlElement fieldsElement = xmlDoc.CreateElement("fields");
            XmlElement dataFieldsElement = xmlDoc.CreateElement("datafields");
            XmlElement parameterFieldsElement = xmlDoc.CreateElement("parameterfields");
            XmlElement transformFieldsElement = xmlDoc.CreateElement("transformfields");
            XmlElement scriptFieldsElement = xmlDoc.CreateElement("scriptfields");

            if (Form != null)
            {
                Form.PageManager.InitializeOrderPage();

                dataFieldsElement = this.Global.Fields.GetFieldSet("data").ToXmlElement(xmlDoc);
                parameterFieldsElement = this.Global.Fields.GetFieldSet("parameter").ToXmlElement(xmlDoc);
                transformFieldsElement = this.Global.Fields.GetFieldSet("transform").ToXmlElement(xmlDoc);
                scriptFieldsElement = this.Global.Fields.GetFieldSet("script").ToXmlElement(xmlDoc);
                fieldsElement.AppendChild(dataFieldsElement);
                fieldsElement.AppendChild(parameterFieldsElement);
                fieldsElement.AppendChild(transformFieldsElement);
                fieldsElement.AppendChild(scriptFieldsElement);
            }

            return fieldsElement;
        }

        /// <summary>
        /// 템플릿소스 XML 문자열 생성.
        /// </summary>
        /// <param name="pageManagerXmlString">페이지매니저 XML 문자열.</param>
        /// <param name="changeControlsValueByCondition">화면컨트롤 제어사항 XML 문자열.</param>
        /// <param name="saveErrorCondition">저장오류문자열.</param>
        /// <returns>본문구조 XML문자열.</returns>
        public string ToTemplateXmlString(out string pageManagerXmlString, out string changeControlsValueByCondition, out string saveErrorCondition)
        {
            // Refreshes the page order, then serializes the page manager and the body with a
            // throwaway XmlDocument. The body's inner XML is returned and the page manager's inner
            // XML is given out, together with the body's condition and save-error strings. Without
            // a form the return value is null while all three outputs stay empty.
            XmlDocument xmlDoc = new XmlDocument();
            pageManagerXmlString = string.Empty;
            changeControlsValueByCondition = string.Empty;
            saveErrorCondition = string.Empty;

            if (Form != null)
            {
                Form.PageManager.InitializeOrderPage();

                XmlElement pageManagerElement = Form.PageManager.ToXmlElement(xmlDoc);
                XmlElement bodyElement = Form.Body.ToXmlElement(xmlDoc);

                changeControlsValueByCondition = Form.Body.ChangeControlsValueByCondition;
                saveErrorCondition = Form.Body.SaveErrorCondition;
                pageManagerXmlString = pageManagerElement.InnerXml;

                return bodyElement.InnerXml;
            }
            return null;
        }

        /// <summary>
        /// 데이터XML 문자열 생성.
        /// </summary>
        public void DataFieldValuesToDataXmlElements(XmlDocument dataXmlDocument, Dictionary<string, string> dataFieldValues, XmlElement formDataXmlElement, bool useDescription = true)
        {
            // First pulls the current control values into the data fields, then writes one element
            // per data field that has a non-null value into formDataXmlElement. Each field's value
            // is also added to dataFieldValues, or overwrites the existing entry with that key. A
            // field with children gets child elements instead of its own value text, although its
            // value is still recorded in the dictionary.
            FieldSet dataFields = this.Global.Fields.GetFieldSet("data");
            Form.GetDataFiledValueFromControlValue(dataFields);
            // foreach casts every entry of the data set to XmlDataField, so the set must hold only
            // that type.
            foreach (XmlDataField field in dataFields.FieldList)
            {
                if (field != null && field.Value != null)
                {
                    // The field name becomes the element name, so it must be a valid XML name or
                    // CreateElement throws.
                    XmlElement fElement = dataXmlDocument.CreateElement(field.Name);
                    if (useDescription)
                    {
                        XmlAttribute attr = dataXmlDocument.CreateAttribute("description");
                        attr.Value = field.Description;
                        fElement.Attributes.Append(attr);
                    }
                    if (!dataFieldValues.ContainsKey(field.Name))
                    {
                        dataFieldValues.Add(field.Name, field.Value);
                    }
                    else
                    {
                        dataFieldValues[field.Name] = field.Value;
                    }

                    if (field.FieldList.Count > 0)
                    {
                        XmlDataFieldToDataXmlElements(dataXmlDocument, dataFieldValues, fElement, field, useDescription);
                    }
                    else
                    {
                        // Leaf values go into a CDATA section, so characters such as < and & are
                        // kept as they are without escaping.
                        fElement.AppendChild(dataXmlDocument.CreateCDataSection(field.Value));
                    }
                    formDataXmlElement.AppendChild(fElement);
                }
            }
        }

        /// <summary>
        /// Writes one level of child fields under their parent's element. Dictionary keys take the
        /// form "parent/child", so a child zip under addr with value "12345" is stored as
        /// "addr/zip" → "12345". The children's own FieldList is not walked further, and children
        /// with a null value are skipped.
        /// </summary>
        private void XmlDataFieldToDataXmlElements(XmlDocument dataXmlDocument, Dictionary<string, string> dataFieldValues, XmlElement formDataXmlElement, XmlDataField field, bool useDescription)
        {
            foreach (XmlDataField childField in field.FieldList)
            {
                if (childField != null && childField.Value != null)
                {
                    var field1Element = dataXmlDocument.CreateElement(childField.Name);
                    field1Element.AppendChild(dataXmlDocument.CreateCDataSection(childField.Value));

                    if (useDescription)
                    {
                        XmlAttribute attr = dataXmlDocument.CreateAttribute("description");
                        attr.Value = field.Description;
                        field1Element.Attributes.Append(attr);
                    }

                    string nmValue = field.Name + "/" + childField.Name;
                    if (!dataFieldValues.ContainsKey(nmValue))
                    {
                        dataFieldValues.Add(nmValue, childField.Value);
                    }
                    else
                    {
                        dataFieldValues[nmValue] = childField.Value;
                    }

                    formDataXmlElement.AppendChild(field1Element);
                }
            }
        }
        #endregion
    }
    #endregion
}
