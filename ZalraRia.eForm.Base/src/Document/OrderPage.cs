/*
 * One entry in Order's page list: an id, a page type and a page number. InitializeObject sets them
 * from same-named XML attributes through TypeFormattingUtility, and their AttributeName markers
 * give the names used when they are written back.
 */
using ZalraRia.Utility;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Document
{
    [ElementName("page")]
    public class OrderPage : DocumentElementBase
    {
        private string _id = string.Empty;
        /// <summary>
        /// -1 means "no number"; Order's counting and renumbering treat it specially.
        /// </summary>
        private int _pagenumber = -1;
        private PageType _pagetype;

        public override void InitializeObject(XmlElement orderXmlElement)
        {            
            foreach (XmlAttribute attr in orderXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
            }
        }

        [AttributeName("id")]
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

        [AttributeName("page-type")]
        public PageType PageType
        {
            get
            {
               return _pagetype;
            }           
            set
            {
                _pagetype = value;
            }
        }

        [AttributeName("page-number")]
        public int PageNumber
        {
            get            
            {
                return _pagenumber;
            }
            set
            {
                _pagenumber = value;
            }        
        }
    }
}
