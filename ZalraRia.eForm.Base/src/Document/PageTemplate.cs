using System;
using System.Xml;
using System.ComponentModel;
using System.Web;
using ZalraRia.eForm.Base.Dialog;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// CLIP.e-Form.에서 페이지 템플릿 정보를 처리한다.
    /// </summary>
    [ElementName("pagetemplate")]
    public class PageTemplate : DocumentElementBase
    {
        private ContainPages _containPages = new ContainPages();
        private string _version = string.Empty;
        private string _id = string.Empty;

        private bool _isInitializePageTemplate;
        private int _duplicateIndex;

        /// <summary>
        /// e-Form template으로 처리한다.
        /// </summary>
        /// <param name="pageTemplateXmlNode">Xml e-Form template</param>
        public override void InitializeObject(XmlElement pageTemplateXmlNode)
        {
            // Sets id, version and duplicate-index from the attributes through reflection. The
            // contained pages are read afterwards.
            foreach (XmlAttribute attribute in pageTemplateXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }


            XmlElement xmlContainPages = pageTemplateXmlNode.SelectSingleNode("containpages") as XmlElement;

            // containpages 추가되기 전의 버전 예외 처리
            if (xmlContainPages != null)
            {
                this.ContainPages.ParentElement = this;
                this.ContainPages.InitializeObject(xmlContainPages);
            }
            else
            {
                // Older documents use the element name "containpage".
                XmlElement xmlContainPage = pageTemplateXmlNode.SelectSingleNode("containpage") as XmlElement;

                if (xmlContainPage != null)
                {
                    this.ContainPages.ParentElement = this;
                    this.ContainPages.InitializeObject(xmlContainPage);
                }
            }

            // Marks the template as loaded from the saved document. The AfterLoadingDocument
            // counts in the manager exclude these.
            _isInitializePageTemplate = true;
        }

        /// <summary>
        /// Identical to InitializeObject.
        /// </summary>
        public void RenewInitializeObject(XmlElement pageTemplateXmlNode)
        {
            foreach (XmlAttribute attribute in pageTemplateXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }


            XmlElement xmlContainPages = pageTemplateXmlNode.SelectSingleNode("containpages") as XmlElement;

            // containpages 추가되기 전의 버전 예외 처리
            if (xmlContainPages != null)
            {
                this.ContainPages.ParentElement = this;
                this.ContainPages.InitializeObject(xmlContainPages);
            }
            else
            {
                XmlElement xmlContainPage = pageTemplateXmlNode.SelectSingleNode("containpage") as XmlElement;

                if (xmlContainPage != null)
                {
                    this.ContainPages.ParentElement = this;
                    this.ContainPages.InitializeObject(xmlContainPage);
                }
            }

            _isInitializePageTemplate = true;
        }

        /// <summary>
        /// bin으로 저장된 Page Template 생성여부 정보를 리턴 및 설정한다.
        /// </summary>
        public bool IsInitializePageTemplate
        {
            get { return _isInitializePageTemplate; }
            set { _isInitializePageTemplate = value; }
        }

        /// <summary>
        /// containpages 리스트 정보를 리턴한다.
        /// </summary>
        [ElementName("containpages")]
        [Browsable(false)]
        public ContainPages ContainPages
        {
            get { return _containPages; }
            set { _containPages = value; }
        }

        /// <summary>
        /// 버전 정보를 리턴한다.
        /// </summary>
        [AttributeName("version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// page template id 리턴한다.
        /// </summary>
        [AttributeName("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// page template 복사본 key를 리턴 및 설정한다.
        /// </summary>
        [AttributeName("duplicate-index")]
        public int DuplicateIndex
        {
            get { return _duplicateIndex; }
            set { _duplicateIndex = value; }
        }        

        /// <summary>
        /// 중복페이지 검색
        /// </summary>
        /// <param name="originalId">문서에 저장된 source ID</param>
        /// <returns></returns>
        public string GetFindIDChanged(string originalId)
        {
            // Maps a source page id to the page's current id. Returns empty when nothing matches,
            // and GetPage then finds no page.
            foreach (ContainPage containPage in this.ContainPages.ContainPageList)
            {
                if (containPage.SourceId.Equals(originalId))
                {
                    return containPage.Id;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 주어진 페이지가 페이지 템플릿에 포함되어 있는지 여부 확인
        /// </summary>
        /// <param name="pageId">페이지 ID</param>
        /// <returns>
        /// true 포함, false 미포함
        /// </returns>
        public bool IsContainPage(string pageId)
        {
            foreach (ContainPage containPage in this.ContainPages.ContainPageList)
            {
                if (containPage.Id.Equals(pageId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// PageID와 일치하는 SourceID 값을 리턴한다.
        /// </summary>
        /// <param name="pageId">페이지 ID</param>
        /// <returns></returns>
        public string GetSourceIdByPageId(string pageId)
        {
            foreach (ContainPage containPage in this.ContainPages.ContainPageList)
            {
                if (containPage.Id.Equals(pageId))
                {
                    return containPage.SourceId;
                }
            }

            return string.Empty;
        }
    }
}
