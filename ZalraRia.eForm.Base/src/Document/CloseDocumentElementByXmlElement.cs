/*
 * Builds an object model of an eForm document's global section from XML. Global copies its own XML
 * attributes onto itself through TypeFormattingUtility.SetObjectValue. It then passes its
 * "fields", "connection" and optional "customdialogs" child elements to child objects, setting
 * each child's ParentElement first. The three attribute classes tag classes and properties with
 * XML element or attribute names, and mark whether a list property repeats per child element.
 * FieldBase.CreateField maps a type keyword to a concrete field class. CustomDialogs keeps a list
 * of CustomDialog objects built from "customdialog" children and answers id lookups and id clash
 * checks over that list.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    #region ** Global Class **
    /// <summary>
    /// Root of the "global" element; owns one Fields, one Connection and one CustomDialogs, each
    /// created with the object so none starts out null.
    /// </summary>
    [ElementNameAttribute("global")]
    public class Global : DocumentElementBase
    {
        #region ** Members **

        /// <summary>
        /// Fields has no setter, so this instance stays the same for the whole life of the Global
        /// object; only its contents change.
        /// </summary>
        private Fields _fields = new Fields();
        /// <summary>
        /// Connection and CustomDialogs can be swapped through their setters; until then these
        /// default instances are used.
        /// </summary>
        private Connection _connection = new Connection();
        private CustomDialogs _customDialogs = new CustomDialogs();

        #endregion

        #region ** Properties **

        [ElementNameAttribute("fields")]
        public Fields Fields
        {
            get
            {
                return _fields;
            }
        }

        [ElementNameAttribute("connection")]
        public Connection Connection
        {
            get 
            {
                return _connection; 
            }
            set 
            {
                _connection = value; 
            }
        }

        [ElementNameAttribute("customdialogs")]
        public CustomDialogs CustomDialogs
        {
            get
            {
                return _customDialogs;
            }
            set
            {
                _customDialogs = value;
            }
        }

        #endregion

        #region ** Override Methods **

        /// <summary>
        /// Order matters: attributes of the global element are applied first, then each child
        /// object is wired and initialized in turn (fields, connection, custom dialogs).
        /// </summary>
        public override void InitializeObject(XmlElement globalXmlElement)
        {
            foreach (XmlAttribute attribute in globalXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            // SelectSingleNode looks only at direct children named "fields"; when none exists, or
            // the node is not an element, the "as" cast gives null and that null is what
            // Fields.InitializeObject receives.
            XmlElement fieldsXmlElement = globalXmlElement.SelectSingleNode("fields") as XmlElement;
            // The back link is set before InitializeObject, so it is already in place while the
            // child reads its own element.
            _fields.ParentElement = this;
            _fields.InitializeObject(fieldsXmlElement);

            XmlElement connectionXmlElement = globalXmlElement.SelectSingleNode("connection") as XmlElement;
            _connection.ParentElement = this;
            _connection.InitializeObject(connectionXmlElement);

            XmlElement customDialogsXmlElement = globalXmlElement.SelectSingleNode("customdialogs") as XmlElement;
            // When the element is absent, _customDialogs keeps its empty default list and its
            // ParentElement is never assigned.
            if (customDialogsXmlElement != null) //eform.xsd에 없는 속성이므로 eform.exe만 그냥 컴파일 되고 그 외 파일들은 컴파일이 안됨..
            {
                _customDialogs.ParentElement = this;
                _customDialogs.InitializeObject(customDialogsXmlElement);
            }
        }

        #endregion
    }
    #endregion


    #region ** Common Attribute **
    /// <summary>
    /// Property가 속해 있는 XML Attribute Node의 이름을 나타낸다.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class AttributeNameAttribute : Attribute
    {
        #region ** Members **
        private string _attributeName = string.Empty;
        #endregion

        #region ** Constructors **
        /// <summary>
        /// The name passed here identifies the XML attribute that backs the tagged property, for
        /// example "id" on CustomDialog.Id.
        /// </summary>
        public AttributeNameAttribute(string attributeName)
        {
            _attributeName = attributeName;
        }
        #endregion

        #region ** Properties **
        public string AttributeName
        {
            get
            {
                return _attributeName;
            }
            set
            {
                _attributeName = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Class 또는 Property가 속해 있는 XML Element Node의 이름을 나타낸다.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class ElementNameAttribute : Attribute
    {
        #region ** Members **
        private string _elementName = string.Empty;
        #endregion

        #region ** Constructors **
        /// <summary>
        /// The name passed here identifies the XML element for the tagged class or property, for
        /// example "customdialogs" on the CustomDialogs class.
        /// </summary>
        public ElementNameAttribute(string elementName)
        {
            _elementName = elementName;
        }
        #endregion

        #region ** Properties **
        public string ElementName
        {
            get
            {
                return _elementName;
            }
            set
            {
                _elementName = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Child Element를 순환 처리 할 경우 IterativeElementAttribute를 true로 할 경우
    /// Child Element를 순환 처리 하도록 한다.
    /// 만일 Child Element를 순환 처리를 하지 않기 위해서는 
    /// IterativeElementAttribute를 false 처리 하면 된다. 
    /// 단, List 객체만 이 방식을 따른다.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IterativeElementAttribute : Attribute
    {
        #region ** Members **

        /// <summary>
        /// The constructor always takes a value and overwrites this, so the true initializer never
        /// survives construction.
        /// </summary>
        private bool _isIterative = true;

        #endregion

        #region ** Constructors **

        public IterativeElementAttribute(bool isIterative)
        {
            _isIterative = isIterative;
        }

        #endregion

        #region ** Properties **

        public bool IsIterative
        {
            get
            {
                return _isIterative;
            }
            set
            {
                _isIterative = value;
            }
        }

        #endregion
    }
    #endregion

    #region ** Field Base **
    /// <summary>
    /// Common base for field kinds; all three strings start empty and stay empty when the matching
    /// XML attribute is missing.
    /// </summary>
    [ElementNameAttribute("field")]
    public abstract class FieldBase : DocumentElementBase
    {
        #region ** Members **

        private string _name = string.Empty;
        private string _description = string.Empty;
        private string _innerValue = string.Empty;

        #endregion

        #region ** Properties **

        [AttributeNameAttribute("name")]
        public string Name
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

        [AttributeNameAttribute("description")]
        public string Description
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
        /// Backed by _innerValue and mapped to the XML attribute "value".
        /// </summary>
        [AttributeNameAttribute("value")]
        public string Value
        {
            get
            {
                return _innerValue;
            }
            set
            {
                _innerValue = value;
            }
        }

        #endregion

        #region ** Public Methods **

        /// <summary>
        /// Matching ignores case, since each comparison lowercases the input first: "Data" and
        /// "DATA" both give XmlDataField. A null fieldType throws NullReferenceException at the
        /// first ToLower. Any other word throws UserException with the given text in its message.
        /// The returned object is empty; the caller still has to call InitializeObject on it.
        /// </summary>
        public static FieldBase CreateField(string fieldType)
        {
            if (fieldType.ToLower().Equals("data"))
            {
                return new XmlDataField();
            }
            else if (fieldType.ToLower().Equals("parameter"))
            {
                return new ParameterField();
            }
            else if (fieldType.ToLower().Equals("system"))
            {
                return new SystemField();
            }
            else if (fieldType.ToLower().Equals("transform"))
            {
                return new TransformField();
            }
            else if (fieldType.ToLower().Equals("script"))
            {
                return new ScriptField();
            }
            else
            {
                throw new ZalraRia.Exceptions.UserException(string.Format("'{0}'에 해당하는 생성 대상 Type이 존재 하지 않습니다.", fieldType));
            }
        }

        #endregion
    }

    #region ** Script Field Class **
    public class ScriptField : FieldBase
    {
        #region ** Override Methods **

        /// <summary>
        /// Reads only the attributes of its element; child nodes are ignored.
        /// </summary>
        public override void InitializeObject(XmlElement xmlNode)
        {
            foreach (XmlAttribute attribute in xmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
        }

        #endregion
    }
    #endregion
    #endregion

    #region ** Custom Dialogs **

    [ElementNameAttribute("customdialogs")]
    public class CustomDialogs : DocumentElementBase
    {
        #region ** Members **

        /// <summary>
        /// Starts empty; the setter lets a caller replace the whole list.
        /// </summary>
        private List<CustomDialog> _customDialogList = new List<CustomDialog>();

        #endregion

        #region ** Properties **

        /// <summary>
        /// IterativeElement(true) marks this list as filled from repeated "customdialog" children;
        /// Browsable(false) keeps it out of the property grid.
        /// </summary>
        [IterativeElementAttribute(true)]
        [ElementNameAttribute("customdialog")]
        [System.ComponentModel.Browsable(false)]
        public List<CustomDialog> CustomDialogList
        {
            get
            {
                return _customDialogList;
            }
            set
            {
                _customDialogList = value;
            }
        }

        #endregion

        #region ** Override Methods **

        /// <summary>
        /// A null element returns at once and leaves the list as it was. The list is not cleared
        /// first, so calling this twice on the same object appends every dialog a second time.
        /// </summary>
        public override void InitializeObject(XmlElement CustomDialogsXmlElement)
        {
            if (CustomDialogsXmlElement == null)
            {
                return;
            }

            foreach (XmlAttribute attribute in CustomDialogsXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            // Each dialog is added to the list before its attributes are read, so the list keeps
            // document order. Nodes that are not elements are skipped by the null check.
            foreach (object customDialogXmlObject in CustomDialogsXmlElement.SelectNodes("customdialog"))
            {
                XmlElement customDialogXmlElement = customDialogXmlObject as XmlElement;

                if (customDialogXmlElement != null)
                {
                    CustomDialog customDialog = new CustomDialog();
                    this.CustomDialogList.Add(customDialog);
                    customDialog.InitializeObject(customDialogXmlElement);
                }
            }
        }

        #endregion

        #region ** Public Methods **

        /// <summary>
        /// Appends with no duplicate check; CheckOverlapId is the way to test an id first.
        /// </summary>
        public void AddCustomDialog(CustomDialog customDialog)
        {
            CustomDialogList.Add(customDialog);
        }

        /// <summary>
        /// Collects the comma-separated AssociatedControl entries of every dialog whose Id differs
        /// from nowCustomDialog.Id, then tests for an exact match. Example: A = "sig1,sig2", B =
        /// "sig3"; with id "sig2" and nowCustomDialog B the result is true, and with
        /// nowCustomDialog A it is false. Entries are not trimmed, so "sig1, sig2" stores " sig2",
        /// which does not match "sig2".
        /// </summary>
        public bool CheckAssociatedId(string id, CustomDialog nowCustomDialog)
        {
            List<string> associatedList = new List<string>();

            foreach (CustomDialog customDialog in CustomDialogList)
            {
                if (customDialog.Id != nowCustomDialog.Id)
                {
                    associatedList.AddRange(customDialog.AssociatedControl.Split(','));
                }
            }

            return associatedList.Contains(id);
        }

        /// <summary>
        /// Returns true when a dialog other than the one whose Id is currentId already uses id.
        /// Example: dialogs "d1", "d2": ("d2", "d1") gives true, while ("d1", "d1") gives false, so
        /// keeping a dialog's own id is not a clash.
        /// </summary>
        public bool CheckOverlapId(string id, string currentId)
        {
            foreach (CustomDialog customDialog in CustomDialogList)
            {
                if (customDialog.Id != currentId && customDialog.Id == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first dialog whose Id equals id under case-sensitive ordinal string
        /// comparison, or null when none matches.
        /// </summary>
        public CustomDialog GetCustomDialog(string id)
        {
            foreach (CustomDialog customDialog in CustomDialogList)
            {
                if (customDialog.Id == id)
                {
                    return customDialog;
                }
            }

            return null;
        }

        #endregion
    }

    [ElementNameAttribute("customdialog")]
    public class CustomDialog : DocumentElementBase
    {
        #region ** Members **

        [System.ComponentModel.Browsable(false)]
        private bool _isContainsInRepeatSection;
        private bool _landscapeInput;
        [System.ComponentModel.Browsable(false)]
        private List<ZalraRia.eForm.Base.Controls.SignatureInput> _associatedSignatureInputs = new List<ZalraRia.eForm.Base.Controls.SignatureInput>();

        private ZalraRia.eForm.Base.ValueTypes.CustomDialogType _type;

        private string _id = string.Empty;
        private string _name = string.Empty;
        private string _associatedControl = string.Empty;
        /// <summary>
        /// These defaults (spacing 10, Middle alignment, dialog in use) stay in effect whenever the
        /// XML leaves the matching attribute out, because InitializeObject only sets attributes
        /// that are present.
        /// </summary>
        private int _controlSpacing = 10;
        private ZalraRia.eForm.Base.ValueTypes.VerticalAlign _customDialogVerticalAlign = ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Middle;
        private bool _useCustomDialog = true;

        #endregion

        #region ** Properties **

        public bool IsContainsInRepeatSection
        {
            get
            {
                return _isContainsInRepeatSection;
            }
            set
            {
                _isContainsInRepeatSection = value;
            }
        }

        public List<ZalraRia.eForm.Base.Controls.SignatureInput> AssociatedSignatureInputs
        {
            get { return _associatedSignatureInputs; }

            set { _associatedSignatureInputs = value; }
        }

        /// <summary>
        /// Id is the key used by GetCustomDialog, CheckOverlapId and CheckAssociatedId, and is
        /// shown in the property grid through PageIdConverter.
        /// </summary>
        [AttributeNameAttribute("id")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Design")]
        [System.ComponentModel.DisplayName("이름")]
        [System.ComponentModel.TypeConverter(typeof(PageIdConverter))]
        public string Id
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

        [AttributeNameAttribute("name")]
        [System.ComponentModel.Category("Design")]
        [System.ComponentModel.DisplayName("설명")]
        public string Name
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
        /// Holds a comma-separated list of control ids, split on ',' by
        /// CustomDialogs.CheckAssociatedId.
        /// </summary>
        [AttributeNameAttribute("associated-control")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DisplayName("연결된 컨트롤")]
        public string AssociatedControl
        {
            get
            {
                return _associatedControl;
            }

            set
            {
                _associatedControl = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeNameAttribute("control-spacing")]
        [System.ComponentModel.DisplayName("컨트롤간 간격")]
        public int ControlSpacing
        {
            get { return _controlSpacing; }
            set { _controlSpacing = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeNameAttribute("landscape-input")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("서명창 가로모드만 사용")]
        public bool LandscapeInput
        {
            get { return _landscapeInput; }

            set { _landscapeInput = value; }
        }

        /// <summary>
        /// Hidden from the property grid but still read from and mapped to the XML attribute
        /// "type".
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(false)]
        [AttributeNameAttribute("type")]
        public ZalraRia.eForm.Base.ValueTypes.CustomDialogType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeNameAttribute("custom-dialog-vertical-align")]
        [System.ComponentModel.DisplayName("사용자 정의 다이얼로그 세로 정렬")]
        [System.ComponentModel.TypeConverter(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
        public ZalraRia.eForm.Base.ValueTypes.VerticalAlign CustomDialogVerticalAlign
        {
            get 
            {
                return _customDialogVerticalAlign; 
            }

            set
            {
                _customDialogVerticalAlign = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeNameAttribute("use-custom-dialog")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("사용자 정의 다이얼로그 사용 여부")]
        public bool UseCustomDialog
        {
            get { return _useCustomDialog; }

            set { _useCustomDialog = value; }
        }

        #endregion

        #region ** Override Methods **

        /// <summary>
        /// Only attributes are read; a null element throws NullReferenceException when Attributes
        /// is accessed.
        /// </summary>
        public override void InitializeObject(XmlElement CustomDialogXmlElement)
        {
            foreach (System.Xml.XmlAttribute attribute in CustomDialogXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
        }

        #endregion

        #region ** Public Methods **

        /// <summary>
        /// Same steps as InitializeObject, used to re-apply attributes to an existing dialog.
        /// Properties whose attributes are absent from the new element keep their current values
        /// rather than returning to defaults.
        /// </summary>
        public void RenewInitializeObject(XmlElement CustomDialogXmlElement)
        {
            foreach (System.Xml.XmlAttribute attribute in CustomDialogXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
        }

        #endregion
    }

    #endregion
}
