/*
 * Builds a data field from an XML element that may hold nested data fields, and registers grouping
 * fields with the field set that owns them. Attributes are copied onto properties, the element's
 * text becomes the value, and each child field element is created, parented and initialized in
 * turn.
 */
using System.Collections.Generic;
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    public class XmlDataField : FieldBase
    {
        private List<FieldBase> _fieldList = new List<FieldBase>();
        private string _xPath = string.Empty;
        private bool _isFieldGroup;

        #region Properties

        [ElementName("field")]
        public List<FieldBase> FieldList
        {
            get { return _fieldList; }
            set { _fieldList = value; }
        }

        public bool IsFieldGroup
        {
            get { return _isFieldGroup; }
            set { _isFieldGroup = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// ParentElement must already be set, since the registration at the end depends on it.
        /// Value takes InnerText, which for an element with child elements also includes their
        /// text.
        /// </summary>
        public override void InitializeObject(XmlElement xmlNode)
        {
            foreach (XmlAttribute attr in xmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
            }

            Value = xmlNode.InnerText;

            foreach (var childNode in xmlNode.SelectNodes("field"))
            {
                XmlElement element = childNode as XmlElement;

                //CDATA, Comment 등은 XmlElement 가 아니므로 SKIP
                if (element != null)
                {
                    // The parent is set before the child initializes, so a child using this method
                    // finds no FieldSet parent and does not register itself.
                    FieldBase childField = CreateField("data");
                    _fieldList.Add(childField);
                    childField.ParentElement = this;
                    childField.InitializeObject(element);
                }
            }

            // A field is added as an external group field only if it has children or is flagged as
            // a group, and only if its parent is a FieldSet.
            if (FieldList.Count > 0 || IsFieldGroup)
            {
                FieldSet fieldSet = ParentElement as FieldSet;
                if (fieldSet != null)
                {
                    fieldSet.AddExternalGroupField(this);
                }
            }
        }

        #endregion

        #region XmlProperties

        [AttributeName("xpath")]
        public string XPath
        {
            get { return _xPath; }
            set { _xPath = value; }
        }

        #endregion
    }
}
