/*
 * Initializes the field from XML by copying each attribute of the node onto this object by name;
 * child nodes are not read.
 */
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 파라미터 필드 표현
    /// </summary>
    public class ParameterField : FieldBase
    {
        public override void InitializeObject(XmlElement xmlNode)
        {
            foreach (XmlAttribute controlAttribute in xmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, controlAttribute.Name, controlAttribute.Value);
            }
        }
    }
}
