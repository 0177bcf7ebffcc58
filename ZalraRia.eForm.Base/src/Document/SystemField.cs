/*
 * Initializes a system field from XML by copying each node attribute onto this object, so
 * "sys-value" fills SysValue.
 */
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 시스템 필드 표현
    /// </summary>
    public class SystemField : FieldBase
    {
        /// <summary>
        /// Stays empty rather than null when the node has no sys-value attribute.
        /// </summary>
        private string _sysValue = string.Empty;

        public override void InitializeObject(XmlElement xmlNode)
        {
            foreach (XmlAttribute controlAttribute in xmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, controlAttribute.Name, controlAttribute.Value);
            }
        }

        /// <summary>
        /// 필드의 시스템 종류
        /// </summary>
        [AttributeName("sys-value")]
        public string SysValue
        {
            get { return _sysValue; }
            set { _sysValue = value; }
        }
    }
}
