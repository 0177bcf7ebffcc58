/*
 * Holds one POST parameter: the key is set from the node's "key" attribute, and the value from the
 * text of its first child.
 */
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// POST 파라미터 KEY, VALUE 데이터
    /// </summary>
    [ElementName("post-param")]
    public class PostParam : DocumentElementBase
    {
        private string _key;
        private string _value;

        public override void InitializeObject(XmlElement xmlNode)
        {
            foreach (XmlAttribute controlAttribute in xmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, controlAttribute.Name, controlAttribute.Value);
            }


            // The first child must be a CDATA section, because the cast throws for any other node
            // type; with no children, Value is left unchanged.
            if (xmlNode.FirstChild != null)
            {
                Value = ((XmlCDataSection)xmlNode.FirstChild).Data;
            }
        }

        [AttributeName("key")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }


    }


}
