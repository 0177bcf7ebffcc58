/*
 * Builds an object model from a fields XML element. Fields reads each field-set child into a
 * FieldSet, and each FieldSet applies its own attributes, then turns every field child into a
 * FieldBase built by FieldBase.CreateField for the set's field type. After parsing, Fields adds an
 * empty set for each of five known field classes in the executing assembly that the XML did not
 * declare. Each child gets its ParentElement before its own InitializeObject runs. Lookups by type
 * or name ignore case and return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ZalraRia.eForm.Base;

namespace ZalraRia.eForm.Base.Document
{
	#region Fields
	[ElementName("fields")]
	public class Fields : DocumentElementBase
	{
		/// <summary>
		/// The FieldSetList property hands out this same list instance, so callers can add to or
		/// remove from it directly.
		/// </summary>
		private List<FieldSet> _fieldSetList = new List<FieldSet>();

        #region Public properties

        [IterativeElement(true), ElementName("field-set")]
        public List<FieldSet> FieldSetList
        {
            get
            {
                return _fieldSetList;
            }
        }

        #endregion

        #region Public methods
        public override void InitializeObject(System.Xml.XmlElement fieldsXmlElement)
        {
            XmlNodeList fieldSetNodeList = fieldsXmlElement.SelectNodes("field-set");

            foreach (XmlNode fieldSetXmlNode in fieldSetNodeList)
            {
                if (fieldSetXmlNode is XmlElement)
                {
                    FieldSet fieldSet = new FieldSet();
                    // The set is listed and parented before it parses, so the parent link already
                    // exists while its fields are built.
                    FieldSetList.Add(fieldSet);
                    fieldSet.ParentElement = this;
                    fieldSet.InitializeObject(fieldSetXmlNode as XmlElement);
                }
            }

            // Only direct subclasses of FieldBase pass the BaseType check below, so a class that
            // derives from another field class is ignored.
            List<Type> classTypeList = new List<Type>(Assembly.GetExecutingAssembly().GetTypes());

            foreach (Type classType in classTypeList)
            {
                if (classType.BaseType == typeof(FieldBase))
                {
                    string fieldTypeStr = string.Empty;

                    // Maps a class name to its field-type string, e.g. XmlDataField gives "data";
                    // any other name leaves the string empty and the class is skipped.
                    switch (classType.Name)
                    {
                        case "SystemField":
                            fieldTypeStr = "system";
                            break;
                        case "ParameterField":
                            fieldTypeStr = "parameter";
                            break;
                        case "TransformField":
                            fieldTypeStr = "transform";
                            break;
                        case "XmlDataField":
                            fieldTypeStr = "data";
                            break;
                        case "ScriptField":
                            fieldTypeStr = "script";
                            break;
                    }

                    if (!string.IsNullOrEmpty(fieldTypeStr))
                    {
                        bool fieldSetExists = false;

                        // This match is case-sensitive, unlike GetFieldSet, so a set declared as
                        // "Data" does not stop an extra "data" set from being added.
                        foreach (FieldSet fieldSet in _fieldSetList)
                        {
                            if (fieldSet.FieldType == fieldTypeStr)
                            {
                                fieldSetExists = true;
                                break;
                            }
                        }

                        if (!fieldSetExists)
                        {
                            FieldSet fieldSet = new FieldSet();
                            _fieldSetList.Add(fieldSet);
                            fieldSet.ParentElement = this;
                            // The added set has its field type but no fields and no XML behind it.
                            TypeFormattingUtility.SetObjectValue(fieldSet, "field-type", fieldTypeStr);
                        }
                    }
                }
            }
        }

        public FieldSet GetFieldSet(string fieldType)
        {
            foreach (FieldSet fieldSet in _fieldSetList)
            {
                // Case-insensitive match returning the first set found; fieldType must not be
                // null.
                if (fieldSet.FieldType.ToLower().Equals(fieldType.ToLower()))
                {
                    return fieldSet;
                }
            }

            return null;
        }
        #endregion
    }
	#endregion

	#region FieldSet
	[ElementName("field-set")]
	public class FieldSet : DocumentElementBase
	{
        #region Private members
        private string _fieldType = string.Empty;
		private List<FieldBase> _fieldList = new List<FieldBase>();
		private List<XmlDataField> _externalGroupFieldList = new List<XmlDataField>();
        #endregion

        #region Constructor
        /// <summary>
        /// With no argument the field type starts as an empty string.
        /// </summary>
        public FieldSet(string type="")
        {
            FieldType = type;
        }
        #endregion

        #region Public methods

        #region Public methods
        public override void InitializeObject(System.Xml.XmlElement fieldSetXmlNode)
        {
            // Attributes are applied before the field loop because CreateField below depends on
            // FieldType being set.
            foreach (XmlAttribute fieldSetXmlAttribute in fieldSetXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, fieldSetXmlAttribute.Name, fieldSetXmlAttribute.Value);
            }

            foreach (XmlNode fieldXmlNode in fieldSetXmlNode.SelectNodes("field"))
            {
                if (fieldXmlNode is XmlElement)
                {
                    // Every field element in this set gets the same class, chosen by the set's
                    // FieldType.
                    FieldBase field = FieldBase.CreateField(FieldType);
                    FieldList.Add(field);
                    field.ParentElement = this;
                    field.InitializeObject(fieldXmlNode as XmlElement);
                }
            }
        }
        #endregion

        #region Attributes mapped to properties
        [AttributeName("field-type")]
        public string FieldType
        {
            get
            {
                return _fieldType;
            }
            set
            {
                _fieldType = value;
            }
        }
        #endregion

        #region Elements mapped to properties
        [ElementName("field"), IterativeElement(true)]
        public List<FieldBase> FieldList
        {
            get
            {
                return _fieldList;
            }
        }
        #endregion

        public FieldBase GetField(string fieldName)
        {
            foreach (FieldBase field in _fieldList)
            {
                // With duplicate names the first field in list order wins; fieldName must not be
                // null.
                if (field.Name.ToLower().Equals(fieldName.ToLower()))
                {
                    return field;
                }
            }

            return null;
        }      
        #endregion

        /// <summary>
        /// Finds the field named externalGroupName and gathers its child fields into a new "data"
        /// set. It returns null when the name is empty, no field matches or the field has no
        /// children. The same field objects are added, not copies, and the new set has no parent.
        /// </summary>
        public FieldSet GetExternalGroupDataFieldInsideDataFieldSet(string externalGroupName)
        {
            if (!string.IsNullOrEmpty(externalGroupName))
            {
                FieldSet fieldSet = new FieldSet("data");
                FieldBase field = GetField(externalGroupName);
                if (field == null)
                {
                    return null;
                }

                if ((field as XmlDataField).FieldList.Count > 0)
                {
                    foreach (FieldBase externalField in (field as XmlDataField).FieldList)
                    {
                        fieldSet.FieldList.Add(externalField);
                    }

                    return fieldSet;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends with no duplicate check; GetExternalGroupFieldList returns this live list rather
        /// than a copy.
        /// </summary>
        public void AddExternalGroupField(XmlDataField field)
        {
            _externalGroupFieldList.Add(field);
        }

        public List<XmlDataField> GetExternalGroupFieldList()
        {
            return _externalGroupFieldList;
        }
	}
	#endregion
}
