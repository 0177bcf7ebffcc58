using ZalraRia.eForm.Base.Dialog;
using System.Windows.Forms;
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 문서에 필요한 객체들 리스트와 필요한 정보
    /// </summary>
    [ElementName("page")]
    public class ContainPage : DocumentElementBase
    {
        private string _id = string.Empty;
        private string _sourceid = string.Empty;

        /// <summary>
        /// template로 처리한다.
        /// </summary>
        /// <param name="orderXmlElement"></param>
        public override void InitializeObject(XmlElement orderXmlElement)
        {
            // Reads the id and source-id attributes. When source-id is missing, SourceId stays
            // empty.
            foreach (XmlAttribute attribute in orderXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
        }

        /// <summary>
        /// 페이지 id
        /// </summary>
        [AttributeName("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 페이지 source id
        /// </summary>
        [AttributeName("source-id")]
        public string SourceId
        {
            get { return _sourceid; }
            set { _sourceid = value; }
        }
    }
}
