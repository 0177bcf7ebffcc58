/*
 * Tracks the page templates inserted into a form document and builds a separate FormDocument for
 * each inserted template. Per-instance state is PageTemplateList, filled from pagetemplate XML or
 * by AddPageTemplate, where copies sharing an id are told apart by DuplicateIndex. Static state is
 * shared by every instance: the list of PageTemplateManagerInfo entries built by
 * InitializePageTemplateFormDocument, and the id and version of the template most recently
 * initialized. InitializePageTemplateFormDocument merges a template's parts into the embedded
 * bin.xml skeleton through GetCreateDocumentPageTemplate, loads the result, registers the template
 * with the main document and returns the new document's page Order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;   
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using ZalraRia.eForm.Base.Dialog;
using System.Web;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// CLIP.e-Form.에서 페이지 템플릿 정보를 처리한다.
    /// </summary>
    [ElementName("pagetemplatemanager")]
    public class PageTemplateManager : DocumentElementBase
    {
        /// <summary>
        /// 페이지 템플릿 전역 변수들
        /// </summary>

        public static string CurrentInitializePageTemplateID = string.Empty;
        /// <summary>
        /// Both are set by InitializePageTemplateFormDocument to the template it is processing and
        /// stay set after it returns; the version string is later converted to int for the
        /// registered PageTemplateManagerInfo.
        /// </summary>
        public static string CurrentInitializePageTemplateVersion = string.Empty;

        /// <summary>
        /// 페이지 템플릿 관리 목록
        /// </summary>
        private List<PageTemplate> _pagetemplateList = new List<PageTemplate>();

        /// <summary>
        /// 페이지 템플릿을 출력하기 위해 form을 별도로 작성한다.
        /// </summary>
        private static List<PageTemplateManagerInfo> _pageTemplateFormDocument = new List<PageTemplateManagerInfo>();

        /// <summary>
        /// 페이지 템플릿을 관리하는 생성자
        /// </summary>
        public PageTemplateManager()
        {
        }

        /// <summary>
        /// e-Form document를 초기화 한다.
        /// </summary>
        /// <param name="pageTemplateManagerXmlNode">e-Form xml template</param>
        public override void InitializeObject(XmlElement pageTemplateManagerXmlNode)
        {
            foreach (XmlAttribute attribute in pageTemplateManagerXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            // The list is not cleared, so entries already present are kept and the new templates
            // follow them in document order.
            foreach (XmlElement pageTemplateXmlNode in pageTemplateManagerXmlNode.SelectNodes("pagetemplate"))
            {
                // Each template gets its parent before PageTemplate.InitializeObject reads its
                // page list, and that call sets IsInitializePageTemplate to true, which the
                // AfterLoadingDocument queries exclude.
                PageTemplate pagetemplate = new PageTemplate();
                PageTemplateList.Add(pagetemplate);
                pagetemplate.ParentElement = this;
                pagetemplate.InitializeObject(pageTemplateXmlNode);
            }
        }

        /// <summary>
        /// Performs the same steps as InitializeObject, including appending to PageTemplateList
        /// without clearing it.
        /// </summary>
        public void RenewInitializeObject(XmlElement pageTemplateManagerXmlNode)
        {
            foreach (XmlAttribute attribute in pageTemplateManagerXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            foreach (XmlElement pageTemplateXmlNode in pageTemplateManagerXmlNode.SelectNodes("pagetemplate"))
            {
                PageTemplate pagetemplate = new PageTemplate();
                PageTemplateList.Add(pagetemplate);
                pagetemplate.ParentElement = this;
                pagetemplate.InitializeObject(pageTemplateXmlNode);
            }
        }

        /// <summary>
        /// 삽입하고자 하는 page template이 현재 문서에 존재 여부를 확인한다.
        /// </summary>
        /// <param name="pageTemplate">문서의 페이지 template</param>
        /// <returns>존재 여부</returns>
        private bool IsPageTemplateInInsert(PageTemplate pageTemplate, out int duplicateIndex)
        {
            // duplicateIndex ends one above the highest DuplicateIndex among entries with the same
            // Id, or 0 when there are none: stored indexes 0 and 1 give 2. The returned flag is
            // decided by the last same-Id entry in list order and is true only when its Version
            // equals the incoming one; with no same-Id entry it stays false.
            bool isLoad = false;
            duplicateIndex = 0;

            foreach (PageTemplate isPageTemplate in _pagetemplateList)
            {
                if (isPageTemplate.Id.Equals(pageTemplate.Id))
                {
                    // duplicateIndex is already one past every index seen so far, so this test
                    // only raises it and keeps the maximum plus one whatever the list order:
                    // indexes 1 then 0 still give 2.
                    if (duplicateIndex <= isPageTemplate.DuplicateIndex)
                    {
                        duplicateIndex = isPageTemplate.DuplicateIndex;
                        duplicateIndex++;
                    }

                    isLoad = true;                 
                    // isLoad is reset on every match, so a same-version entry seen earlier is
                    // overridden by a later entry with a different version.
                    if(!isPageTemplate.Version.Equals(pageTemplate.Version))
                    {
                      isLoad = false;
                    }
                }
            }

            return isLoad;
        }

        /// <summary>
        /// page id를 사용하여 page template id를 검색한다.
        /// </summary>
        /// <param name="pageId">page id</param>
        /// <returns>검색성공 : page template id, 검색실패 : string.Empty</returns>
        public string GetPageTemplateIdByPageID(string pageId)
        {
            // Returns the first template in list order whose contain pages include the id,
            // comparing strings exactly.
            foreach (PageTemplate isPageTemplate in _pagetemplateList)
            {
                if (isPageTemplate.IsContainPage(pageId))
                {
                    return isPageTemplate.Id;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// page id를 사용하여 page template id를 검색한다.
        /// </summary>
        /// <param name="pageId">page id</param>
        /// <returns>검색성공 : page template id, 검색실패 : string.Empty</returns>
        public string GetPageTemplateIdByPageID(string pageId, ref string version)
        {
            foreach (PageTemplate isPageTemplate in _pagetemplateList)
            {
                if (isPageTemplate.IsContainPage(pageId))
                {
                    // version is written only on a match; on a miss the caller's value is left as
                    // it was.
                    version = isPageTemplate.Version;
                    return isPageTemplate.Id;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 페이지 템플릿을 리스트에 추가한다.
        /// </summary>
        /// <param name="pageTemplate">추가할 페이지 템플릿</param>
        public void AddPageTemplate(PageTemplate pageTemplate, FormDocument mainFormDoc, FormDocument formDoc, out int duplicateIndex)
        {
            // The template is appended with the computed DuplicateIndex in both branches;
            // ChangeUtility.ChangeNameAddPageIndex is called first only when the last same-id
            // entry has the same version. Example: two stored copies of id A with indexes 0 and 1
            // make this one index 2.
            int dupIndex = 0;
                  
            if (!IsPageTemplateInInsert(pageTemplate, out dupIndex))
            {
                pageTemplate.DuplicateIndex = dupIndex;
                PageTemplateList.Add(pageTemplate);
            }
            else
            {
                ChangeUtility.ChangeNameAddPageIndex(mainFormDoc, formDoc, pageTemplate);
                pageTemplate.DuplicateIndex = dupIndex;
                PageTemplateList.Add(pageTemplate);                
            }

            // Runs for every added template, after it has joined the list, and the same index is
            // passed back to the caller through duplicateIndex.
            ChangeUtility.ChangeNameOverlapPageIndex(mainFormDoc, formDoc, pageTemplate);
            duplicateIndex = dupIndex;
        }

        /// <summary>
        /// Unlike the four-argument overload, this neither adds the template to PageTemplateList
        /// nor sets DuplicateIndex; it calls ChangeUtility.ChangeNameToMatch on formDoc once per
        /// contain page with its SourceId and Id.
        /// </summary>
        public void AddPageTemplate(PageTemplate pageTemplate, FormDocument formDoc)
        {
            // 서버와의 통신 후 페이지 템플릿 추가 시 페이지ID를 원본페이지ID로 수정
            if (pageTemplate != null && pageTemplate.ContainPages != null)
            {
                foreach (ContainPage containPage in pageTemplate.ContainPages.ContainPageList)
                {
                    ChangeUtility.ChangeNameToMatch(formDoc, containPage.SourceId, containPage.Id, true);
                }
            }    
        }

        /// <summary>
        /// 페이지템플릿 ID와 페이지 ID로 존재여부 확인
        /// </summary>
        /// <param name="pageID">페이지 ID</param>
        /// <param name="pageTemplateID">페이지템플릿 ID</param>
        /// <param name="duplicateIndex">페이지템플릿 복사본 인덱스</param>
        /// <returns>존재 여부</returns>
        public bool IsPageInPageTemplate(string pageID, out string pageTemplateID, out int duplicateIndex)
        {
            // Stops at the first template in list order that contains the page; on a miss the
            // outputs are string.Empty and 0.
            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                foreach (ContainPage page in pageTemplate.ContainPages.ContainPageList)
                {
                    if (page.Id.Equals(pageID))
                    {
                        pageTemplateID = pageTemplate.Id;
                        duplicateIndex = pageTemplate.DuplicateIndex;

                        return true;
                    }
                }
            }

            pageTemplateID = string.Empty;
            duplicateIndex = 0;

            return false;
        }

        /// <summary>
        /// 해당 페이지가 페이지 템플릿에 포함되어 있는지 확인
        /// </summary>
        /// <param name="pageID">아이디</param>
        /// <param name="sourceID">출력시 복제할 페이지템플릿 ID</param>
        /// <returns></returns>
        public bool IsContainPageTemplateInPage(string pageID, ref string sourceID)
        {
            // sourceID is assigned only on a match; when false is returned the caller's value is
            // kept.
            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                foreach (ContainPage page in pageTemplate.ContainPages.ContainPageList)
                {
                    if (page.Id.Equals(pageID))
                    {
                        sourceID = page.SourceId;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 페이지 템플릿이 현재 문서에 포함되어 있는지 확인
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <returns></returns>
        public bool IsContainPageTemplate(string pageTemplateID)
        {
            bool isContain = false;

            // Matches any entry with the id, whatever its DuplicateIndex or initialization flag.
            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                if (pageTemplate.Id.Equals(pageTemplateID))
                {
                    isContain = true;
                    break;
                }
            }

            return isContain;
        }

        /// <summary>
        /// 페이지 템플릿의 개수 확인
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <returns></returns>
        public int GetContainPageTemplateCount(string pageTemplateID)
        {
            // Each stored copy of the id counts once, so copies with indexes 0 and 1 give 2.
            int count = 0;

            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                if (pageTemplate.Id.Equals(pageTemplateID))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 로드 완료 후 포함된 페이지템플릿이 존재하는지 확인
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <returns></returns>
        public bool IsContainPageTemplateAfterLoadingDocument(string pageTemplateID)
        {
            bool isContain = false;

            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                // Only entries whose IsInitializePageTemplate is false match, such as those built
                // by CreatePageTemplate, and not those read through PageTemplate.InitializeObject,
                // which sets the flag to true.
                if (pageTemplate.Id.Equals(pageTemplateID) && !pageTemplate.IsInitializePageTemplate)
                {
                    isContain = true;
                    break;
                }
            }

            return isContain;
        }

        /// <summary>
        /// 로드 완료 후 포함된 페이지템플릿의 개수 확인
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <returns></returns>
        public int GetContainsPageTemplateCountAfterLoadingDocument(string pageTemplateID)
        {
            int count = 0;

            // Applies the same filter as IsContainPageTemplateAfterLoadingDocument but counts
            // every match instead of stopping at the first.
            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                if (pageTemplate.Id.Equals(pageTemplateID) && !pageTemplate.IsInitializePageTemplate)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 페이지 ID를 이용하여 페이지 템플릿 정보를 리턴
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <param name="duplicateIndex"></param>
        /// <returns></returns>
        public PageTemplate GetPageTemplate(string pageTemplateID, int duplicateIndex)
        {
            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                // Id and DuplicateIndex must both match; the first such entry is returned, or
                // null.
                if (pageTemplate.Id.Equals(pageTemplateID) && pageTemplate.DuplicateIndex == duplicateIndex)
                {
                    return pageTemplate;
                }
            }

            return null;
        }

        /// <summary>
        /// 페이지 템플릿 정보 삭제
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <param name="duplicateIndex"></param>
        public bool DeletePageTemplate(string pageTemplateID, int duplicateIndex)
        {
            PageTemplate pageTemplateInfo = null;

            // The loop keeps the last matching entry, and removal waits until after the loop so
            // the list is not changed while it is being enumerated; only that one entry is
            // removed.
            foreach (PageTemplate pageTemplate in _pagetemplateList)
            {
                if (pageTemplate.Id.Equals(pageTemplateID) && pageTemplate.DuplicateIndex == duplicateIndex)
                {
                    pageTemplateInfo = pageTemplate;                    
                }
            }

            if (pageTemplateInfo != null)
            {
                _pagetemplateList.Remove(pageTemplateInfo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save 오류조건이 존재하는지 확인
        /// </summary>
        /// <returns></returns>
        public bool CheckSaveErrorCondtion()
        {
            // Scans the shared static list of template documents, not this instance's
            // PageTemplateList, and returns true at the first document whose form reports an error
            // from ExcuteSaveErrorCondition(true).
            if (GetPageTemplateFormDocument().Count > 0)
            {
                foreach (PageTemplateManagerInfo pageTemplateManagerInfo in GetPageTemplateFormDocument())
                {
                    // 오류메시지 반환
                    if (pageTemplateManagerInfo.PageTemplateDocument.Form.ExcuteSaveErrorCondition(true))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// 페이지 템플릿 formdocument 정보를 리턴한다.
        /// </summary>
        /// <returns>Formdocument list</returns>
        public static List<PageTemplateManagerInfo> GetPageTemplateFormDocument()
        {
            // Returns the live static list, so an Add through it, as
            // InitializePageTemplateFormDocument does, changes the state every manager sees.
            return _pageTemplateFormDocument;
        }

        /// <summary>
        /// Formdocument 정보를 삭제
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <param name="duplicateIndex"></param>
        public static bool DeletePageTemplateFormDocument(string pageTemplateID, int duplicateIndex)
        {
            foreach (PageTemplateManagerInfo pageTemplateManagerInfo in _pageTemplateFormDocument)
            {
                if (pageTemplateManagerInfo.Id.Equals(pageTemplateID) && pageTemplateManagerInfo.DuplicateIndex == duplicateIndex)
                {
                    // Returning right after Remove ends the foreach before it can advance, which
                    // on the modified list would throw InvalidOperationException; only the first
                    // matching entry is removed.
                    _pageTemplateFormDocument.Remove(pageTemplateManagerInfo);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 페이지 템플릿 리스트 정보를 리턴한다.
        /// </summary>
        [ElementName("pagetemplate")]
        [Browsable(false)]
        public List<PageTemplate> PageTemplateList
        {
            get { return _pagetemplateList; }
            set { _pagetemplateList = value; }
        }

        /// <summary>
        /// 페이지 템플릿 정보를 생성한다.
        /// </summary>
        /// <param name="xmlPageTemplate">Xml 페이지 템플릿</param>
        /// <returns>페이지 템플릿</returns>
        private static PageTemplate CreatePageTemplate(XmlElement xmlPageTemplate)
        {
            // Builds a detached PageTemplate straight from attributes without
            // PageTemplate.InitializeObject, so IsInitializePageTemplate stays false and no
            // ParentElement is set.
            PageTemplate pageTemplate = new PageTemplate();
            pageTemplate.Id = xmlPageTemplate.GetAttribute("id");
            pageTemplate.Version = xmlPageTemplate.GetAttribute("version");
            string pageTemplateDuplicateIndex = xmlPageTemplate.GetAttribute("duplicate-index");

            // A missing or empty duplicate-index leaves 0; a non-numeric value makes
            // Convert.ToInt32 throw FormatException.
            if (!string.IsNullOrEmpty(pageTemplateDuplicateIndex))
            {
                pageTemplate.DuplicateIndex = Convert.ToInt32(pageTemplateDuplicateIndex);                
            }

            XmlElement xmlContainPages = xmlPageTemplate.SelectSingleNode("containpages") as XmlElement;

            // containpages 추가되기 전의 버전 예외 처리
            if (xmlContainPages == null)
            {
                // When containpages is absent, a containpage element is read in the same way.
                xmlContainPages = xmlPageTemplate.SelectSingleNode("containpage") as XmlElement;
            }

            // With neither element, the page list comes from pagemanager/order/page, each page
            // using its own id as both Id and SourceId; this path expects a pagemanager child to
            // be present.
            if (xmlContainPages == null)
            {
                ContainPages containPages = new ContainPages();
                pageTemplate.ContainPages = containPages;

                XmlElement pageManager = xmlPageTemplate.SelectSingleNode("pagemanager") as XmlElement;

                foreach (XmlElement page in pageManager.SelectNodes("order/page"))
                {
                    ContainPage containPage = new ContainPage();
                    containPage.Id = page.GetAttribute("id");
                    containPage.SourceId = page.GetAttribute("id");

                    containPages.AddPage(containPage);
                }
            }
            else
            {
                ContainPages containPages = new ContainPages();
                pageTemplate.ContainPages = containPages;

                // Id and SourceId come from the id and source-id attributes; a missing attribute
                // gives an empty string from GetAttribute.
                foreach (XmlElement containPage in xmlContainPages.SelectNodes("page"))
                {
                    ContainPage cPage= new ContainPage();
                    cPage.Id = containPage.GetAttribute("id");
                    cPage.SourceId = containPage.GetAttribute("source-id");

                    containPages.AddPage(cPage);
                }
            }            

            return pageTemplate;
        }

        /// <summary>
        /// bin에 저장되어있는 기본 xml template을 읽어서 반환한다.
        /// </summary>
        /// <param name="pages">페이지 xml</param>
        /// <param name="changeControlsValueByCondition">값변경조건</param>
        /// <param name="pagemanager">페이지 관리자</param>
        /// <param name="customdialogs">사용자정의폼</param>
        /// <param name="dataField">데이터 필드</param>
        /// <param name="ParamField">파리미터 필드</param>
        /// <param name="transField">트랜스폼 필드</param>
        /// <param name="scriptField">스크립트 필드</param>
        /// <returns></returns>
        public static string GetCreateDocumentPageTemplate(string pages, string changeControlsValueByCondition, string pagemanager, string customdialogs, string dataField, string ParamField, string transField, string scriptField, string saveErrorCondition)
        {
            XmlDocument xmlTemplate = new XmlDocument();

            string templateXml = string.Empty;

            // The skeleton is the embedded resource ZalraRia.eForm.Base.Resources.bin.xml; if it
            // does not parse, the method returns string.Empty rather than throwing.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ZalraRia.eForm.Base.Resources.bin.xml"))
            using (StreamReader reader = new StreamReader(stream))
            {
                templateXml = reader.ReadToEnd();
            }

            try
            {
                xmlTemplate.LoadXml(templateXml);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            // Each field-set under document/global/fields is filled by its field-type: data,
            // parameter, transform and script receive the matching argument as inner XML, and any
            // other type keeps its skeleton content. Setting InnerXml parses the argument, so each
            // one must be a well-formed fragment.
            foreach (XmlElement fieldsetElement in xmlTemplate.SelectNodes("document/global/fields/field-set"))
            {
                string fieldType = fieldsetElement.GetAttribute("field-type");

                if (fieldType.Equals("data"))
                {
                    fieldsetElement.InnerXml = dataField;
                }
                else if (fieldType.Equals("parameter"))
                {
                    fieldsetElement.InnerXml = ParamField;
                }
                else if (fieldType.Equals("transform"))
                {
                    fieldsetElement.InnerXml = transField;
                }
                else if (fieldType.Equals("script"))
                {
                    fieldsetElement.InnerXml = scriptField;
                }
            }

            XmlElement customDialogsElement = xmlTemplate.SelectSingleNode("document/global/customdialogs") as XmlElement;
            customDialogsElement.InnerXml = customdialogs;

            XmlElement xmlForm = xmlTemplate.SelectSingleNode("document/form") as XmlElement;
            // Both condition strings are stored as attribute text on document/form, not inserted
            // as child XML.
            xmlForm.SetAttribute("change-controls-value-by-condition", changeControlsValueByCondition);
            xmlForm.SetAttribute("save-error-condition", saveErrorCondition);

            XmlElement pageManager = xmlForm.SelectSingleNode("pagemanager") as XmlElement;

            // A pagemanager element is created under form only when the skeleton lacks one, so the
            // page manager content is always placed.
            if (pageManager == null)
            {
                pageManager = xmlTemplate.CreateElement("pagemanager");
                xmlForm.AppendChild(pageManager);
            }

            pageManager.InnerXml = pagemanager;

            XmlElement xmlBodyElement = xmlTemplate.SelectSingleNode("document/form/body") as XmlElement;
            xmlBodyElement.InnerXml = pages;

            // Every page taken from the template is marked is-dynamic-add-page=True in the
            // returned XML.
            foreach (XmlElement xmlPageElement in xmlBodyElement.SelectNodes("page"))
            {
                xmlPageElement.SetAttribute("is-dynamic-add-page", "True");
            }

            return xmlTemplate.OuterXml;
        }

        /// <summary>
        /// 페이지 템플릿과 form과의 binding
        /// </summary>
        /// <param name="xmlPageTemplate"></param>
        /// <param name="formDoc"></param>
        private static void PageTemplateFieldBinding(XmlElement xmlPageTemplate, FormDocument formDoc, Dictionary<string, string> globalParameters = null, Dictionary<string, string> formParams = null)
        {
            // 페이지 템플릿 파라미터 필드
            XmlElement paramFields = xmlPageTemplate.SelectSingleNode("fields/parameterfields") as XmlElement;

            // Adds the template's parameter fields to the main document's parameter field set and
            // skips any name already there, so an existing main-document parameter keeps its
            // value.
            if (paramFields != null)
            {
                FieldSet parameterFieldSet = formDoc.Global.Fields.GetFieldSet("parameter");

                foreach (XmlNode xmlParam in paramFields.ChildNodes)
                {
                    if (parameterFieldSet.GetField(xmlParam.Attributes["name"].Value) == null)
                    {
                        ParameterField paramField = new ParameterField();
                        paramField.Name = xmlParam.Attributes["name"].Value;
                        paramField.Description = xmlParam.Attributes["description"].Value;

                        // 페이지 템플릿필드 정보 보다 리스트에서 넘긴정보를 우선하여 출력한다.
                        if (globalParameters != null && globalParameters.ContainsKey(paramField.Name))
                        {
                            paramField.Value = globalParameters[paramField.Name];
                        }

                        // formParams is applied after globalParameters and so wins; the template's
                        // value attribute is used only when both leave the value null or empty.
                        // Example: global A=1 and form A=2 give 2, while a form A set to an empty
                        // string overrides global A=1 and then falls back to the template's value
                        // attribute.
                        if (formParams != null && formParams.ContainsKey(paramField.Name))
                        {
                            paramField.Value = formParams[paramField.Name];
                        }

                        if (string.IsNullOrEmpty(paramField.Value))
                        {
                            paramField.Value = xmlParam.Attributes["value"].Value;
                        }
                         
                        // The field goes straight into the main document's set, so a later
                        // template with the same name skips it.
                        parameterFieldSet.FieldList.Add(paramField);
                    }
                }
            }
        }

        /// <summary>
        /// 페이지 Xml값을 변경한다.
        /// </summary>
        /// <param name="originalPagesXmlElement"></param>
        /// <param name="pagesXmlElement"></param>
        /// <returns></returns>
        private static string ChangeXmlPages(PageTemplate pageTemplate, XmlElement pagesXmlElement, FormDocument mainFormDocument)
        {
            XmlDocument xmlDoc = new XmlDocument();          
            // Pages are gathered in a separate XmlDocument and copied back as a string through
            // InnerXml, since nodes owned by one XmlDocument cannot be appended to another without
            // importing them.
            XmlElement resultXmlElement = xmlDoc.CreateElement("pages");
            bool isChanged = false;

            foreach (XmlElement pageXmlElement in pagesXmlElement.SelectNodes("page"))
            {
                // 중복페이지 찾기
                string findID = pageTemplate.GetFindIDChanged(pageXmlElement.GetAttribute("id"));
                // GetFindIDChanged maps the template page id through the template's SourceId to
                // the current page Id; when the main document has that page, its XML is taken from
                // the main document and the page is deleted there.
                Page originalPage = mainFormDocument.Form.GetPage(findID);

                if (originalPage != null)
                {                  
                    resultXmlElement.AppendChild(originalPage.ToXmlElement(xmlDoc));
                    mainFormDocument.Form.DeletePage(originalPage);
                    isChanged = true;
                }
            }

            // The pages element is replaced only when at least one page was found, and then it
            // holds only the found pages in template order; unmatched template pages are dropped.
            // With no match it is returned unchanged. The element is changed in place, so the
            // caller's pagetemplate XML changes too.
            if (isChanged)
            {
                pagesXmlElement.InnerXml = resultXmlElement.InnerXml;
            }
            
            return pagesXmlElement.InnerXml;
        }

        /// <summary>
        /// 속성이름으로 태그이름을 찾아서 반환한다.
        /// </summary>
        /// <param name="elementXmlNode">찾을 Xml 엘리먼트</param>
        /// <param name="tagName">찾을 태그</param>
        /// <param name="attributeName">찾을 속성 이름</param>
        /// <param name="attributeValue">찾을 속성값</param>
        /// <returns> 찾은 XmlNode</returns>
        private static XmlElement GetTagNameInAttributeValue(XmlElement elementXmlNode, string tagName, string attributeName, string attributeValue)
        {
            try
            {
                // tagName is evaluated as an XPath expression relative to the element; any
                // exception, such as one from an expression that is not valid XPath, yields null
                // just like a miss.
                foreach (XmlElement nodeElement in elementXmlNode.SelectNodes(tagName))
                {
                    if (nodeElement.GetAttribute(attributeName).Equals(attributeValue))
                    {
                        return nodeElement;
                    }
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// bin source xml에 페이지 템플릿 내용을 추가
        /// </summary>
        /// <param name="printAllDocument">모든 form 출력 여부</param>
        /// <param name="formDocument">form 정도</param>
        public static Order InitializePageTemplateFormDocument(string pageTemplateXmlString, FormDocument mainFormDocument, Dictionary<string, string> globalParameters, Dictionary<string, string> formParams = null, XmlElement xmlElementPageTemplate = null, XmlElement pageTemplateData = null, bool isLoadXmlElement = false)
        {            
            XmlDocument xmlPageTemplateDoc = new XmlDocument();
            xmlPageTemplateDoc.LoadXml(pageTemplateXmlString);

            // The template may be wrapped in a data root or be the root itself; with neither,
            // nothing is built and null is returned.
            XmlElement xmlPageTemplate = xmlPageTemplateDoc.SelectSingleNode("data/pagetemplate") as XmlElement;

            if (xmlPageTemplate == null)
            {
                xmlPageTemplate = xmlPageTemplateDoc.SelectSingleNode("pagetemplate") as XmlElement;
            }

            if (xmlPageTemplate != null)
            {
                // 초기화 
                string pageTemplateID = xmlPageTemplate.GetAttribute("id");
                int duplicateIndex = 0;
                PageTemplateManagerInfo pageTemplateManagerInfo = new PageTemplateManagerInfo();
                // The pagetemplate XML is captured here, before ChangeXmlPages can rewrite its
                // pages, so GetOriginalPageTemplateToAllString later returns the unmodified text.
                pageTemplateManagerInfo.PageTemplateOriginalString = xmlPageTemplate.OuterXml;

                // Parameters are merged into the main document first, so they are already in the
                // main parameter field set passed to SetValuesInFields below.
                PageTemplateFieldBinding(xmlPageTemplate, mainFormDocument, globalParameters, formParams);
                PageTemplate tmpPageTemplate= null;

                // 페이지 템플릿 등록시
                if (xmlElementPageTemplate == null)
                {
                    // When an element from the document is given, the template's id, version,
                    // duplicate-index and pages come from it instead of from the downloaded XML.
                    tmpPageTemplate = CreatePageTemplate(xmlPageTemplate);                  
                }
                else 
                {
                    tmpPageTemplate = CreatePageTemplate(xmlElementPageTemplate);  
                }

                // duplicateIndex starts from the parsed attribute; on the registration path
                // AddPageTemplate replaces it with the computed copy index.
                duplicateIndex = tmpPageTemplate.DuplicateIndex;
                CurrentInitializePageTemplateID = tmpPageTemplate.Id;
                CurrentInitializePageTemplateVersion = tmpPageTemplate.Version;

                // 페이지 xml 정보 정비
                XmlElement pageXmlElement = xmlPageTemplate.SelectSingleNode("pages") as XmlElement;
                string pageXmlString = pageXmlElement.InnerXml;

                // Only for a template already in the document: pages that the main document holds
                // are moved out of it into this template's page XML.
                if (xmlElementPageTemplate != null)
                {
                    // 문서에 페이지템플릿 추가시에는 pagemanager에서 관리하는 Order와 실제 페이지 리스트의 개수가 맞지 않는 오류 발생가능성이 존재
                    pageXmlString = ChangeXmlPages(tmpPageTemplate, pageXmlElement, mainFormDocument);
                }

                                
                // These elements are required: a missing pagemanager, customdialogs,
                // changecontrolsvaluebycondition or any of the four fields children makes the cast
                // give null and the InnerXml access throw NullReferenceException. Only
                // saveerrorcondition is optional.
                string pageManagerXmlString = (xmlPageTemplate.SelectSingleNode("pagemanager") as XmlElement).InnerXml;                
                string customdialogsXmlString = (xmlPageTemplate.SelectSingleNode("customdialogs") as XmlElement).InnerXml;

                // The text is HTML-decoded twice, so a doubly escaped &amp;lt; becomes &lt; and
                // then <.
                string changeControlsValueByConditionXmlString = HttpUtility.HtmlDecode(HttpUtility.HtmlDecode((xmlPageTemplate.SelectSingleNode("changecontrolsvaluebycondition") as XmlElement).InnerText));
                string dataFieldXmlString = (xmlPageTemplate.SelectSingleNode("fields/datafields") as XmlElement).InnerXml;
                string paramFieldXmlString = (xmlPageTemplate.SelectSingleNode("fields/parameterfields") as XmlElement).InnerXml;
                string transFieldXmlString = (xmlPageTemplate.SelectSingleNode("fields/transformfields") as XmlElement).InnerXml;
                string scriptFieldXmlString = (xmlPageTemplate.SelectSingleNode("fields/scriptfields") as XmlElement).InnerXml;
                XmlNode saveErrorConditionNode = xmlPageTemplate.SelectSingleNode("saveerrorcondition");
                string saveErrorConditionXml = string.Empty;

                if (saveErrorConditionNode != null)
                {
                    saveErrorConditionXml = HttpUtility.HtmlDecode(HttpUtility.HtmlDecode((saveErrorConditionNode as XmlElement).InnerText));
                }

                // 페이지 템플릿 xml 정보 가져오기
                string formDocumentXml = GetCreateDocumentPageTemplate(pageXmlString, changeControlsValueByConditionXmlString, pageManagerXmlString, customdialogsXmlString, dataFieldXmlString, paramFieldXmlString, transFieldXmlString, scriptFieldXmlString, saveErrorConditionXml);
                XmlDocument createFormDoc = new XmlDocument();
                createFormDoc.LoadXml(formDocumentXml);

                // pageTemplateDoc is a new document built from the merged skeleton; it is tied to
                // the main document only by the assignments further down.
                FormDocument pageTemplateDoc = new FormDocument();

                if (isLoadXmlElement)
                {
                    // 사본의 문서 상태를 원본의 문서상태로 지정해주어야 정상렌더링수행
                    pageTemplateDoc.DocumentState = mainFormDocument.DocumentState;
                }

                pageTemplateDoc.RenewInitializeObject(createFormDoc.SelectSingleNode("document") as XmlElement, null, false);

                // 메인 문서와 페이지 템플릿 문서 파라미터 연결
                pageTemplateDoc.SetValuesInFields(mainFormDocument.Global.Fields.GetFieldSet("parameter"));

                // 메인 하나의 문서가 객체 속성을 리스트에 추가한다.
                if (xmlElementPageTemplate == null)
                {
                    // A new registration goes through the four-argument overload, which appends to
                    // the main document's PageTemplateList and writes the computed copy index into
                    // duplicateIndex. The element path only renames pages and leaves both the list
                    // and duplicateIndex untouched.
                    mainFormDocument.Form.PageTemplateManager.AddPageTemplate(tmpPageTemplate, mainFormDocument, pageTemplateDoc, out duplicateIndex);
                }
                else
                {
                    //양식 살펴보기에서 출력 시에는 bin.xml의 id 번호와 UserControlHelper 초기화의 id값 번호 불일치로 출력오류 발생가능성이 존재
                    mainFormDocument.Form.PageTemplateManager.AddPageTemplate(tmpPageTemplate, pageTemplateDoc);
                }

                // 출력부 커스텀폼 초기화
                pageTemplateDoc.InitializeInterfaceCustomDialog();
                pageTemplateDoc.InitializeCustomDialog();

                // DataControl 컨트롤 초기화
                pageTemplateDoc.InitializeFormValues();
                
                // 페이지 템플릿의 속성이 포함된 Data 값을 Label 컨트롤에 출력한다.
                // 양식 살펴보기의 경우에도 페이지템플릿의 속성값이 포함된 data.xml 데이터를 출력할 수 있어야함
                if (pageTemplateData != null)
                {                 
                    // Stored values go into the template document's data field set, not the main
                    // document's.
                    FieldSet dataFieldSet = pageTemplateDoc.Global.Fields.GetFieldSet("data");

                    // 전자결재 프로젝트에서 Prefix앞에 붙이는 값까지 고려해 주어야 정상찾기 가능. (UseOpinionDocument)
                    string prefix = pageTemplateData.GetAttribute("prefix");
                    string usePrefix = pageTemplateData.GetAttribute("use-prefix");
                    string findId = pageTemplateID;

                    // The prefix is put before the template id only when both attributes are
                    // non-empty and use-prefix reads true in any letter case. Example: prefix X_,
                    // id PT1 and index 2 look for a child element X_PT1 whose duplicate-index is
                    // 2.
                    if (!string.IsNullOrEmpty(prefix) && !string.IsNullOrEmpty(usePrefix) && usePrefix.ToLower().Equals("true"))
                    {
                        findId = prefix + findId;
                    }

                    // duplicateIndex.ToString() gives the plain decimal form, so an attribute
                    // written as 2 matches but 02 does not.
                    XmlElement pageTemplateDataNode = GetTagNameInAttributeValue(pageTemplateData, findId, "duplicate-index", duplicateIndex.ToString());    

                    if (pageTemplateDataNode != null)
                    {   
                        if (pageTemplateDataNode.GetAttribute("duplicate-index").Equals(duplicateIndex.ToString()))
                        {
                            // 메인 폼의 데이터를 폼에 저장
                            foreach (XmlDataField dataField in dataFieldSet.FieldList)
                            {
                                // Each data field is looked up as a child element of the same name
                                // whose first child is cast to a CDATA section; fields without
                                // such an element keep their value, and a first child of another
                                // node type makes the cast throw InvalidCastException.
                                XmlNode pageTemplateDataValue = pageTemplateDataNode.SelectSingleNode(dataField.Name);

                                if (pageTemplateDataValue != null)
                                {
                                    dataField.Value = ((XmlCDataSection)pageTemplateDataValue.FirstChild).Data;
                                }
                            }
                        }
                       
                        // 폼에 저장한 데이터(중복페이지)를 폼에 출력
                        pageTemplateDoc.Form.SetDataFiledValueFromDataXml(dataFieldSet);
                    }
                }
                
                // 폼에 Order 이벤트 반영
                pageTemplateDoc.MainFormDocument = mainFormDocument;

                pageTemplateDoc.IsPageTemplateFormDocument = true;

                // 사본 폼의 Customdialog 에 반복구간 사본 원본 리스트 정보 설정
                foreach (CustomDialog customDialog in mainFormDocument.Global.CustomDialogs.CustomDialogList)
                {
                    // 반복구간에 포함된 Customdialogs 정보를 추가한다
                    if (customDialog.IsContainsInRepeatSection)
                    {
                        // Only main-document custom dialogs that lie in a repeat section are
                        // added, as clones rather than the main document's own objects.
                        pageTemplateDoc.Global.CustomDialogs.AddCustomDialog(customDialog.Clone() as CustomDialog);
                    }
                }

                pageTemplateDoc.SetDynamicRenderingSection(mainFormDocument);
                
                // 페이지 템플릿의 문서를 저장한다.
                pageTemplateDoc.Form.PageTemplateManager.MainFormDocument = mainFormDocument;

                pageTemplateManagerInfo.Id = pageTemplateID;
                pageTemplateManagerInfo.DuplicateIndex = duplicateIndex;
                pageTemplateManagerInfo.PageTemplateDocument = pageTemplateDoc;
                // Version must be an integer string here, since Convert.ToInt32 throws
                // FormatException on an empty or non-numeric value; the entry joins the shared
                // list only after the template document is fully set up.
                pageTemplateManagerInfo.Version = Convert.ToInt32(CurrentInitializePageTemplateVersion);
                GetPageTemplateFormDocument().Add(pageTemplateManagerInfo);

                // The caller receives the template document's page Order; null is returned only
                // when no pagetemplate element was found.
                return pageTemplateDoc.Form.PageManager.Order;
            }

            return null;
        }

        /// <summary>
        /// 업데이트 목록에 없는 페이지 템플릿 정보를 리턴
        /// </summary>
        /// <returns></returns>
        public static string GetOriginalPageTemplateToAllString()
        {
            string originalString = string.Empty;
            PageTemplateManagerChecker pageTemplateManagerChecker = new PageTemplateManagerChecker();

            foreach (PageTemplateManagerInfo pageInfo in _pageTemplateFormDocument)
            {
                // The condition reduces to no entry with this id and version having been taken
                // yet, so the original XML is concatenated once per distinct id and version pair
                // in list order: entries A/1, A/1, A/2 contribute the first and third.
                if (!pageTemplateManagerChecker.ContainsID(pageInfo.Id) || pageTemplateManagerChecker.ContainsID(pageInfo.Id) && !pageTemplateManagerChecker.ContainsIDAndVersion(pageInfo.Id, pageInfo.Version))
                {
                    PageTemplateManagerInfo pageTemplateManagerInfo = new PageTemplateManagerInfo();
                    pageTemplateManagerInfo.Id = pageInfo.Id;
                    pageTemplateManagerInfo.Version = pageInfo.Version;
                    pageTemplateManagerChecker.Add(pageTemplateManagerInfo);
                    originalString += pageInfo.PageTemplateOriginalString;
                }
            }

            return originalString;
        }

        /// <summary>
        /// 페이지 템플릿 FormDocument 정보를 제거
        /// </summary>
        public static void ClearPageTemplateFormDocument()
        {
            _pageTemplateFormDocument.Clear();
        }

        /// <summary>
        /// 페이템 템플릿 ID를 생성한다.
        /// </summary>
        /// <returns></returns>
        public static string CreatePageTemplateID()
        {
            // Tries PageTemplate1, PageTemplate2 and so on up to PageTemplate9998 and returns the
            // first not used as an Id in the shared list; if all are taken, string.Empty is
            // returned.
            for (int i = 1; i < 9999; i++)
            {
                string createPageTemplateID = string.Format("{0}{1}", "PageTemplate", i);

                if (!IsPageTemplateFormDocument(createPageTemplateID))
                {
                    return createPageTemplateID;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// PageTemplateFormDocument 중복 정보 체크
        /// </summary>
        /// <param name="pageTemplateID"></param>
        /// <returns></returns>
        public static bool IsPageTemplateFormDocument(string pageTemplateID)
        {
            // Checks only the shared static list, not any instance's PageTemplateList.
            foreach (PageTemplateManagerInfo pageTemplateManagerInfo in _pageTemplateFormDocument)
            {
                if (pageTemplateManagerInfo.Id.Equals(pageTemplateID))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 폼에 포함되어 있는 page 정보 리턴
        /// </summary>
        /// <param name="id"></param>
        public static Page GetPageTemplateInPage(string id)
        {
            Page page = null;

            // Returns the page from the first template document, in registration order, whose form
            // has this id; null when none has it or the list is empty.
            foreach (PageTemplateManagerInfo pageTemplateManagerInfo in _pageTemplateFormDocument)
            {
                page = pageTemplateManagerInfo.PageTemplateDocument.Form.GetPage(id);

                if (page != null)
                {
                    return page;
                }
            }

            return page;
        }
    }

    /// <summary>
    /// 페이지 템플릿 매니저 정보 클래스 
    /// </summary>
    public class PageTemplateManagerInfo
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id = string.Empty;

        /// <summary>
        /// 버전
        /// </summary>
        public int Version = -1;

        /// <summary>
        /// 페이지 템플릿 Form 정보
        /// </summary>
        public FormDocument PageTemplateDocument = null;

        /// <summary>
        /// The Duplicate Index
        /// </summary>
        public int DuplicateIndex;

        /// <summary>
        ///  The Original Page Template String
        /// </summary>
        public string PageTemplateOriginalString = string.Empty;        

        /// <summary>
        /// 페이지 템플릿
        /// </summary>
        public PageTemplateManagerInfo()
        {
        }
    }

    /// <summary>
    /// 페이지 템플릿 매니저 체크 클래스 
    /// </summary>
    public class PageTemplateManagerChecker
    {
        /// <summary>
        /// The Page Template Manager Info List
        /// </summary>
        private List<PageTemplateManagerInfo> PageTemplateManagerInfoList = new List<PageTemplateManagerInfo>();

        /// <summary>
        /// 페이지 템플릿
        /// </summary>
        public PageTemplateManagerChecker()
        {
        }

        /// <summary>
        /// 페이지 템플릿을 추가
        /// </summary>
        /// <param name="pageTemplateManagerInfo">
        /// The Page Template Manager Info.
        /// </param>
        public void Add(PageTemplateManagerInfo pageTemplateManagerInfo)
        {
            // Entries are stored as given with no duplicate check;
            // GetOriginalPageTemplateToAllString checks with ContainsIDAndVersion before each Add.
            PageTemplateManagerInfoList.Add(pageTemplateManagerInfo);
        }

        /// <summary>
        /// ID 목록에 포함 되어 있는지 체크
        /// </summary>
        /// <param name="id">
        /// The ID.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool ContainsID(string id)
        {
            foreach (PageTemplateManagerInfo pageTemplateManagerInfo in PageTemplateManagerInfoList)
            {
                // Matches on Id alone and ignores Version.
                if (id.Equals(pageTemplateManagerInfo.Id))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ID 및 버전 목록이 포함되어 있는지 체크
        /// </summary>
        /// <param name="id">
        /// The ID.
        /// </param>
        /// <param name="version">
        /// The Version.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool ContainsIDAndVersion(string id, int version)
        {
            foreach (PageTemplateManagerInfo pageTemplateManagerInfo in PageTemplateManagerInfoList)
            {
                // Id and the integer Version must both match the same entry.
                if (id.Equals(pageTemplateManagerInfo.Id) && version == pageTemplateManagerInfo.Version)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
