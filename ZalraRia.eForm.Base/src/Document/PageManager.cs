using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.Exceptions;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// Form 내의 Page 관리자, Page 별 엘리먼트 정보와 API 를 가지는 클래스입니다.
    /// 
    /// </summary>
    [ElementName("pagemanager")]
    public class PageManager : DocumentElementBase
    {
        /// <summary>
        /// The order list is the sequence of OrderPage entries that all index-based lookups below
        /// walk; Body.PageList keeps its own, separate order.
        /// </summary>
        private Order _order = new Order();
        /// <summary>
        /// 생성될 때 상위 FormElement 의 참조를 가지게 됩니다.
        /// </summary>
        public FormElement FormElement;

        /// <summary>
        /// Another PageManager whose order list marks pages already completed; IsCheckCompletedPage
        /// tests membership in it.
        /// </summary>
        private PageManager _completedPageManager;
        /// <summary>
        /// Xml 파일로 부터 파싱하여 초기화 합니다.
        /// </summary>
        /// <param name="pageManagerXmlNode"></param>
        public override void InitializeObject(XmlElement pageManagerXmlNode)
        {
            // Each XML attribute is applied to the property of the same name before the order
            // element is read.
            foreach (XmlAttribute pageXmlAttribute in pageManagerXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, pageXmlAttribute.Name, pageXmlAttribute.Value);
            }
            var orderXmlNode = pageManagerXmlNode.SelectSingleNode("order") as XmlElement;
            // ParentElement is set before InitializeObject so the Order can reach this manager
            // while it parses.
            Order.ParentElement = this;
            Order.InitializeObject(orderXmlNode);
        }

        /// <summary>
        /// Same steps as InitializeObject, but the existing Order is refreshed through
        /// RenewInitializeObject instead of initialized.
        /// </summary>
        public void RenewInitializeObject(XmlElement pageManagerXmlNode)
        {
            foreach (XmlAttribute pageXmlAttribute in pageManagerXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, pageXmlAttribute.Name, pageXmlAttribute.Value);
            }
            var orderXmlNode = pageManagerXmlNode.SelectSingleNode("order") as XmlElement;
            Order.ParentElement = this;
            Order.RenewInitializeObject(orderXmlNode);
        }

        /// <summary>
        /// Order (정렬/재정렬 관리자)
        /// </summary>
        [ElementName("order")]
        [Browsable(false)]
        public Order Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public PageManager CompletedPageManager
        {
            get { return _completedPageManager; }
            set { _completedPageManager = value; }
        }



        public void ChangeFormElement(FormElement formElement)
        {
            FormElement = formElement;
        }

        #region Check CompletedPage 관련 ---------------------------------

        /// <summary>
        /// The index is a counted page index and is first mapped to a position in the order list;
        /// the result is false when no completed manager is set, the id is missing, or that manager
        /// has no such page.
        /// </summary>
        public bool IsCheckCompletedPage(int currentPageIndex)
        {
            PageManager pageManager = CompletedPageManager;
            if (pageManager == null)
                return false;

            string currentPageId = GetPageId(currentPageIndex);
            if (string.IsNullOrEmpty(currentPageId))
                return false;

            OrderPage orderPage = pageManager.GetOrderPage(currentPageId);
            if (orderPage == null)
                return false;

            return true;
        }

        /// <summary>
        /// Id form of the check above: it is true only when a completed manager is set and holds an
        /// order page with this id.
        /// </summary>
        public bool IsCheckCompletedPage(string currentPageID)
        {
            PageManager pageManager = CompletedPageManager;
            if (pageManager == null)
                return false;

            if (string.IsNullOrEmpty(currentPageID))
                return false;

            OrderPage orderPage = pageManager.GetOrderPage(currentPageID);
            if (orderPage == null)
                return false;

            return true;
        }

        #endregion * Check CompletedPage 관련 ---------------------------------

        #region FormElement 공용 메서드 ---------------------------------------
        /// <summary>
        /// Page Index 로 디스플레이 된 String 으로 String 형태의 숫자를 반환 합니다.
        /// </summary>
        /// <param name="index">표시되는 Page Index + 1</param>
        /// <returns></returns>
        public string GetDisplayPageStringIndex(int index)
        {
            if (FormElement == null)
                return string.Empty;

            // The argument is one-based, so for example index 3 looks up counted page 2.
            var page = GetPage(index - 1);

            if (page == null)
                return string.Empty;

            // Annex and attach pages are labelled with a prefix and the same one-based number, so
            // a page at index 3 shows as "별지 3".
            if (page.PageType == PageType.Annex)
            {
                return string.Format("별지 {0}", index);
            }
            if (page.PageType == PageType.Attach)
            {
                return string.Format("첨지 {0}", index);
            }
            return index.ToString();
        }

        /// <summary>
        /// Page Index 로 해당 Page 를 반환한다.
        /// </summary>
        /// <param name="index">Page Index</param>
        /// <returns></returns>
        public Page GetAllDocumentPage(int index)
        {
            if (FormElement == null)
                return null;

            // Unlike GetPage(int), this indexes the raw order list with no counting, so hidden
            // pages are reachable and an out-of-range index throws.
            OrderPage orderPage = Order.OrderPageList[index];
            string pageId = string.Empty;

            if (orderPage == null)
                return null;

            pageId = orderPage.Id;

            Page page = FormElement.GetPage(pageId);

            if (page != null)
                return page;

            // A page that the form body does not hold is looked up among the page-template pages.
            page = PageTemplateManager.GetPageTemplateInPage(pageId);
            return page;
        }

        /// <summary>
        /// Page Index 로 해당 Page 를 반환한다.
        /// </summary>
        /// <param name="index">Page Index</param>
        /// <returns></returns>
        public Page GetPage(int index)
        {
            if (FormElement == null)
                return null;

            // The index counts only visible numbered pages, annexes and attaches; GetOrderPage
            // maps it to a position in the order list.
            OrderPage orderPage = GetOrderPage(index);
            string pageId = string.Empty;
            if (orderPage == null)
                return null;

            pageId = orderPage.Id;

            Page page = FormElement.GetPage(pageId);

            if (page != null)
                return page;
            
            page = PageTemplateManager.GetPageTemplateInPage(pageId);
            return page;
        }

        /// <summary>
        /// Page id 로 해당 Page 를 반환한다.
        /// </summary>
        /// <param name="id">Page id</param>
        /// <returns></returns>
        public Page GetPage(string id)
        {
            if (FormElement == null)
                return null;

            Page page = FormElement.GetPage(id);
            if (page != null)
                return page;

            page = PageTemplateManager.GetPageTemplateInPage(id);
            return page;
        }

        public string GetPageId(int index)
        {
            if (FormElement == null)
                return null;

            OrderPage orderPage = GetOrderPage(index);
            string pageId = string.Empty;
            if (orderPage == null)
                return null;

            return orderPage.Id;
        }

        /// <summary>
        /// 문서 작성기 Page index 추출.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetPageNumberIndex(string id)
        {
            // Throws when no order page has this id, because the result of Order.GetPage is not
            // checked.
            return Order.GetPage(id).PageNumber;
        }
        
        /// <summary>
        /// Page index 추출
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetDesignerPageIndex(string id)
        {
            return Order.GetAllPageIndex(id);
        }

        /// <summary>
        /// Body 페이지와 동기화된 index 로 Page 객체
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Page GetBodyPageIndex(int index)
        {
            // Indexes the body page list directly, so hidden pages count here, and there is no
            // FormElement null check.
            return FormElement.Body.PageList[index];
        }

        /// <summary>
        /// Body 페이지 index
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isOnlyPage">isOnlyPage : true -> 일반 페이지만 count</param>
        /// <returns></returns>
        public int GetBodyPageIndex(string id, bool isOnlyPage = false)
        {
            if (FormElement == null)
                return 0;

            // The result is one-based and 0 means not found; with isOnlyPage set, only
            // PageType.Normal entries are counted.
            int i = 1;
            foreach (var page in FormElement.Body.PageList)
            {
                if (isOnlyPage)
                {
                    if (page.PageType == PageType.Normal)
                    {
                        if (page.Id.Equals(id))
                            return i;
                        i++;
                    }
                }
                else
                {
                    if (page.Id.Equals(id))
                        return i;
                    i++;
                }
            }
            return 0;
        }

        /// <summary>
        /// Body 페이지 수
        /// </summary>
        /// <param name="isOnlyPage"></param>
        /// <returns></returns>
        public int GetDesignerPageCount(bool isOnlyPage = false)
        {
            if (FormElement == null)
                return 0;

            if (isOnlyPage)
            {
                int i = 0;
                foreach (var page in FormElement.Body.PageList)
                {
                    if (page.PageType == PageType.Normal)
                        i++;
                }
                return i;
            }
            else
            {
                return FormElement.Body.PageList.Count;
            }
        }

        public int GetPageCount(bool isOnlyPage = false)
        {
            if (FormElement == null)
                return 0;

            if (isOnlyPage)
            {
                int i = 0;
                foreach (var page in Order.GetOrderPageList())
                {
                    // A page number of -1 marks a hidden or unnumbered page, which is left out of
                    // the count.
                    if (page.PageType == PageType.Normal && page.PageNumber != -1)
                        i++;
                }
                return i;
            }
            else
            {
                return Order.GetPageCount();
            }
        }

        /// <summary>
        /// 인쇄 시 제외되지 않는(ExceptCurrentPageWhenPrinting = false) 페이지 수
        /// </summary>
        /// <returns></returns>
        public int GetAllPageTypePageCount()
        {
            if (FormElement == null)
                return 0;

            int i = 0;
            foreach (var page in Order.GetOrderPageList())
            {
                // Every order page must resolve through GetPage, or this line throws on null.
                if (!GetPage(page.Id).ExceptCurrentPageWhenPrinting)
                {
                    // A page is counted when it has a number or is an annex or attach, the same
                    // rule GetOrderPageCount uses.
                    if (page.PageNumber != -1 || page.PageType == PageType.Annex || page.PageType == PageType.Attach)
                        i++;
                }
            }
            return i;
        }

        /// <summary>
        /// 인쇄 시 제외되지 않는 페이지 중 해당 순번의 Page
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Page GetAllPageTypePageIndex(int index)
        {
            if (FormElement == null)
                return null;

            // i is one-based and goes up only for printable pages, but the check below runs on
            // every entry, so a non-printed page that follows the match can be returned while i
            // still equals index.
            int i = 0;
            foreach (var page in Order.GetOrderPageList())
            {
                Page pageOriginObj = GetPage(page.Id);
                if (!pageOriginObj.ExceptCurrentPageWhenPrinting)
                {
                    if (page.PageNumber != -1 || page.PageType == PageType.Annex || page.PageType == PageType.Attach)
                        i++;
                }

                if (i == index)
                    return pageOriginObj;
            }
            return null;
        }

        /// <summary>
        /// 해당 Order index 이전에 있는 인쇄 시 제외되지 않는 페이지 수
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetOrderExceptCurrentPageWhenPrintingByRealPageIndex(int index)
        {
            int nReturn = 0;

            // Counts the printable entries before raw position index; past the end it returns the
            // total.
            for (int i = 0; i < Order.OrderPageList.Count; i++)
            {
                if (i == index)
                    return nReturn;

                var page = Order.OrderPageList[i];
                if (!GetPage(page.Id).ExceptCurrentPageWhenPrinting)
                {
                    nReturn++;
                }
            }

            return nReturn;
        }

        /// <summary>
        /// Page id 중복 검사
        /// </summary>
        /// <param name="id">중복 검사할 id</param>
        /// <returns></returns>
        public bool CheckOverlapId(string id)
        {
            if (FormElement == null)
                return false;

            foreach (var page in Order.OrderPageList)
            {
                if (page.Id.Equals(id))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// new page id 생성 - page 순번에 따라 생성, 고유번호 xxx
        /// </summary>
        /// <returns></returns>
        public string GetNewPageId()
        {
            if (FormElement == null)
                return string.Empty;

            var pageIdList = new List<string>();
            var newPageId = "page";
            var pageTemp = string.Empty;

            // In a template body, new ids take the form "<bodyId>_pageN" and existing ids are
            // compared in that prefixed form.
            if (FormElement.Body.SectionType == SectionType.Template && !string.IsNullOrEmpty(FormElement.Body.Id))
            {
                pageTemp = FormElement.Body.Id;
                newPageId = pageTemp + "_" + newPageId;
            }

            foreach (var page in FormElement.Body.PageList)
            {
                if (string.IsNullOrEmpty(pageTemp))
                {
                    pageIdList.Add(page.Id);
                }
                else
                {
                    var pageTempId = pageTemp + "_";
                    // A body page whose id lacks the prefix is compared as if it carried it, so an
                    // unprefixed "page1" still blocks "<bodyId>_page1".
                    if (!page.Id.Contains(pageTempId))
                    {
                        pageIdList.Add(pageTempId + page.Id);
                    }
                    else
                    {
                        pageIdList.Add(page.Id);
                    }
                }
            }

            // Tries suffixes 1 through 9998 and returns the first free one; when all are taken, a
            // UserException is thrown.
            int idx = 1;
            while (idx < 9999)
            {
                string newId = string.Format("{0}{1}", newPageId, idx);
                if (!pageIdList.Contains(newId))
                    return newId;

                idx++;
            }

            throw new UserException(Properties.Resources.msg_exception_base_05);
        }

        /// <summary>
        /// 순서가 있는 페이지의 Count 를 반환한다.
        /// </summary>
        /// <param name="isAllOrderPage">false : 일반 페이지만 count</param>
        /// <returns></returns>
        public int GetOrderPageCount(bool isAllOrderPage = false)
        {
            if (Order != null)
            {
                if (isAllOrderPage)
                    return Order.GetPageCount();

                // isAllOrderPage == false 인 경우 Order List 에서 요구되어지는 lsit 만 보낸다.
                int nReturn = 0;
                foreach (var page in Order.OrderPageList)
                {
                    // Counts numbered pages plus all annex and attach pages, which matches the
                    // counting rule in GetOrderOnlyPageIndex.
                    if ((page.PageType == PageType.Normal && page.PageNumber != -1) 
                        || (page.PageType == PageType.Annex || page.PageType == PageType.Attach))
                        nReturn++;
                }

                return nReturn;
            }
            // Returns 1, not 0, when there is no Order.
            return 1;
        }

        /// <summary>
        /// FormElement 에서 OrderPage 의 초기화를 수행합니다.
        /// </summary>
        public void InitializeOrderPage()
        {
            // Numbering starts at 1 and only visible PageType.Normal entries get a number; hidden
            // pages get -1 and other types keep the OrderPage default.
            int pageNumber = 0;
             
            if (FormElement == null)
                return;

            if (Order == null)
                return;

            // The order list is rebuilt from the body page list, so any custom order is lost.
            Order.ClearPage();

            foreach (var page in FormElement.Body.PageList)
            {
                OrderPage orderPage = new OrderPage();
                orderPage.Id = page.Id;

                if (page.PageHidden)
                {
                    orderPage.PageNumber = -1;
                }
                else
                {
                    if (page.PageType == PageType.Normal)
                        orderPage.PageNumber = ++pageNumber;
                }

                orderPage.PageType = page.PageType;
                Order.GetOrderPageList().Add(orderPage);
            }
        }

        /// <summary>
        /// 페이지 종류에 따른 새로운 페이지를 생성
        /// </summary>
        /// <param name="type">0 : page
        ///     2 : attach
        /// </param>
        /// <returns>생성된 페이지 id</returns>
        public string CreateNewPage(ValueTypes.PageType type)
        {
            if (FormElement == null)
                return string.Empty;

            // The new page takes the next index after all order pages, and AddOrderPage uses that
            // index as its page number.
            var pageIndex = GetPageCount() + 1;
            var newPage = new Page();
            newPage.Id = GetNewPageId();
            newPage.Index = pageIndex;
            newPage.ParentElement = FormElement.Body;

            if (type == ValueTypes.PageType.Attach)
            {
                // Attach pages are created without a header or footer.
                newPage.UseHeader = false;
                newPage.UseFooter = false;
            }
            newPage.PageType = type;

            FormElement.Body.PageList.Add(newPage);
            AddOrderPage(newPage);

            return newPage.Id;
        }

        /// <summary>
        /// 특정 Page 에 인서트 하는 메서드
        /// </summary>
        /// <param name="index">값에 해당하는 인덱스의 뒤로 붙는다.</param>
        /// <param name="type">0 : page
        ///     2 : attach
        /// </param>
        /// <param name="useBackground"></param>
        /// <param name="page">붙여질 페이지 지정이 가능</param>
        /// <returns>해당 Page 의 Page Id</returns>
        public string InsertNewPage(int index, PageType type, bool useBackground = false, Page page = null)
        {
            if (FormElement == null)
                return string.Empty;

            if (page == null)
            {
                page = new Page();
                // A page with no given id gets a GUID id, unlike CreateNewPage, which uses the
                // sequential page id scheme.
                page.Id = System.Guid.NewGuid().ToString("N");
                page.PageType = type;
                if (type == PageType.Attach)
                {
                    page.UseHeader = false;
                    page.UseFooter = false;
                }
            }

            page.Index = index;
            page.IsDynamicAddPage = true;
            page.ParentElement = FormElement.Body;
            // Background, header and footer renderings are taken from the form, and the header and
            // footer are tied back to this page.
            page.SetRenderingBackground(FormElement.Background);
            page.SetRenderingHeader(FormElement.Header);
            page.SetRenderingFooter(FormElement.Footer);
            page.GetHeader().RelatePage = page;
            page.GetFooter().RelatePage = page;

            // This repeats the attach settings so that a page passed in by the caller also loses
            // its header and footer.
            if (type == PageType.Attach)
            {
                page.UseHeader = false;
                page.UseFooter = false;
                page.IsDynamicAddPage = true;
            }

            page.PageType = type;
            page.UseBackground = useBackground;
            // The page is appended at the end of the body list but placed at the counted position
            // in the order list.
            FormElement.Body.PageList.Add(page);

            InsertOrderPage(index, page);
            return page.Id;
        }

        /// <summary>
        /// 해당 인덱스와 타입에 맞는 페이지 제거
        /// </summary>
        /// <param name="index">지워질 페이지의 Body Index</param>
        /// <param name="type">0 : page
        ///     2 : attach // default.
        /// </param>
        /// <returns>성공 : true, 실패: false</returns>
        public bool DeletePage(int index, PageType type = PageType.Attach)
        {
            if (FormElement == null)
                return false;

            // The index is a position in the body page list; the page is also removed from the
            // order list by its id.
            if (FormElement.Body.PageList[index].PageType == type)
            {
                RemoveOrderPage(FormElement.Body.PageList[index].Id);
                FormElement.Body.PageList.RemoveAt(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 해당 인덱스로 생성된 페이지를 제거
        /// </summary>
        /// <param name="index">지워질 페이지의 OrderPage Index</param>
        /// <returns>성공 : true, 실패: false</returns>
        public bool DeleteDynamicPage(int index)
        {
            if (FormElement == null)
                return false;

            // The index is a counted order index here; a null page throws.
            var page = FormElement.PageManager.GetPage(index);
            if (page.IsDynamicAddPage.Equals(true))
            {
                FormElement.Body.PageList.Remove(page);
                RemoveOrderPage(page.Id);
                return true;
            }
            return false;
        }

        public bool DeleteDynamicPage(string pageID, out int deletePageCount)
        {
            deletePageCount = 0;
            if (FormElement == null)
                return false;

            if (FormElement.PageTemplateManager != null)
            {
                var descriptor = string.Empty;
                var duplicateIndex = 0;

                var isInPage = FormElement.PageTemplateManager.IsPageInPageTemplate(pageID, out descriptor, out duplicateIndex);

                if (isInPage)
                {
                    // When the page belongs to a template, every page in that template is removed
                    // from the order list, and the template is removed as well.
                    var pageTemplate = FormElement.PageTemplateManager.GetPageTemplate(descriptor, duplicateIndex);

                    if (pageTemplate != null)
                    {
                        var isCheck = false;
                        foreach (var containPage in pageTemplate.ContainPages.ContainPageList)
                        {
                            if (RemoveOrderPage(containPage.Id))
                            {
                                // The count covers only pages up to and including pageID, since
                                // isCheck is set after the matching page is counted.
                                if (!isCheck)
                                    deletePageCount++;
                            }
                            if (pageID.Equals(containPage.Id))
                                isCheck = true;
                        }

                        FormElement.PageTemplateManager.DeletePageTemplate(descriptor,
                                                                           pageTemplate.DuplicateIndex);

                        PageTemplateManager.DeletePageTemplateFormDocument(descriptor, pageTemplate.DuplicateIndex);
                        return true;
                    }
                }
            }

            foreach (var page in FormElement.Body.PageList)
            {
                var dynamicPage = page.IsDynamicAddPage;
                if (dynamicPage.Equals(true) && page.Id.Equals(pageID))
                {
                    // The method returns right after Remove, so changing the list inside the
                    // foreach does not cause an enumeration error.
                    FormElement.Body.PageList.Remove(page);
                    RemoveOrderPage(page.Id);
                    deletePageCount++;
                    return true;
                }
            }

            return false;
        }

        public string CreateNewOrderPage(ValueTypes.PageType type)
        {
            var pageIndex = GetPageCount() + 1;
            var newPage = new OrderPage();
            newPage.Id = GetNewPageId();
            // Attach pages get no number (-1); other pages get the count plus 1, and no body page
            // is created.
            if (type == ValueTypes.PageType.Attach)
                newPage.PageNumber = -1;
            else
                newPage.PageNumber = pageIndex;


            newPage.PageType = type;
            Order.GetOrderPageList().Add(newPage);            

            return newPage.Id;
        }

        /// <summary>
        /// UseHeader 된 페이지 인덱스. 없으면 -1
        /// </summary>
        /// <returns></returns>
        public int GetFirstPageByUseHeader()
        {
            var pageCount = GetPageCount();
            for (int i = 0; i < pageCount; i++)
            {
                // The result is one-based, and -1 means no page uses a header.
                if (GetPage(i).UseHeader)
                    return i + 1;
            }
            return -1;
        }

        /// <summary>
        /// UseFooter 된 페이지 인덱스. 없으면 -1
        /// </summary>
        /// <returns></returns>
        public int GetFirstPageByUseFooter()
        {
            var pageCount = GetPageCount();
            for (int i = 0; i < pageCount; i++)
            {
                if (GetPage(i).UseFooter)
                    return i + 1;
            }
            return -1;
        }

        /// <summary>
        /// OrderPage 역순서 인벡스
        /// </summary>
        /// <param name="id">OrderPage Id</param>
        /// <returns></returns>
        public int GetOrderPageIndex(string id)
        {
            // Returns a one-based position that skips hidden pages (PageType.Normal with number -1);
            // 0 means not found.
            int nReturn = 1;

            if (Order != null)
            {
                for (int i = 0; i < Order.GetOrderPageList().Count; i++)
                {
                    if (Order.GetOrderPageList()[i].Id.Equals(id))
                        return nReturn;

                    if (!(Order.GetOrderPageList()[i].PageType == PageType.Normal && Order.GetOrderPageList()[i].PageNumber == -1))
                        nReturn++;
                }                    
            }

            return 0;
        }

        /// <summary>
        /// OrderPage 역순서 인벡스
        /// </summary>
        /// <param name="id">OrderPage Id</param>
        /// <returns></returns>
        public int GetOrderAllPageIndex(string id)
        {
            // Returns a one-based position over all entries; -1 means not found.
            int nReturn = 1;

            if (Order != null)
            {
                for (int i = 0; i < Order.GetOrderPageList().Count; i++)
                {
                    if (Order.GetOrderPageList()[i].Id.Equals(id))
                        return nReturn;

                    nReturn++;
                }
            }

            return -1;
        }

        /// <summary>
        /// OrderPage 의 PageNumber 를 반환
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetOrderPageNumber(string id)
        {
            return Order.GetPage(id).PageNumber;
        }


        /// <summary>
        /// OrderPage 를 반환
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OrderPage GetOrderPage(string id)
        {
            return Order.GetPage(id);
        }

        /// <summary>
        /// OrderPage 를 반환
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public OrderPage GetOrderPage(int index)
        {
            // Maps a zero-based counted index to an order-list position and then looks the page up
            // through Order.GetPage.
            return Order.GetPage(GetOrderOnlyPageIndex(index));
        }
        

        /// <summary>
        /// id 에 따라 Order Page List 에서 삭제
        /// PageNumber Update 수행
        /// </summary>
        /// <param name="page"></param>
        public void RemoveOrderPage(Page page)
        {
            // Page.Index is one-based, so 1 is subtracted to get the order position.
            Order.RemovePage(page.Index - 1, page.Id);
        }

        /// <summary>
        /// id 에 따라 Order Page List 에서 삭제
        /// PageNumber Update 수행
        /// </summary>
        /// <param name="id"></param>
        public bool RemoveOrderPage(string id)
        {
            return Order.RemovePage(id);
        }

        /// <summary>
        /// index 에 따라 Order Page List 에서 삭제
        /// </summary>
        /// <param name="index">PageIndex, 내부적으로 실제 Index 계산 처리 해서 넘겨줘야 한다. GetOrderRealPageIndex 참조.</param>
        public void RemoveOrderPage(int index)
        {
            Order.RemovePage(index);
        }

        /// <summary>
        /// Index의 이전을 기준으로 Order List 에 추가
        /// </summary>
        /// <param name="index">PageIndex</param>
        /// <param name="orderList">OrderPage List</param>
        public void PrevInsertOrderRange(int index, List<OrderPage> orderList)
        {
            // Inserts before the order position of the given counted index, which
            // GetOrderRealPageIndex treats as one-based.
            Order.OrderPageList.InsertRange(GetOrderRealPageIndex(index), orderList);
        }

        /// <summary>
        /// Index의 다음을 기준으로 Order List 에 추가
        /// </summary>
        /// <param name="index">PageIndex</param>
        /// <param name="orderList">OrderPage List</param>
        public void NextInsertOrderRange(int index, List<OrderPage> orderList)
        {
            Order.OrderPageList.InsertRange(GetOrderRealPageIndex(index) + 1, orderList);
        }

        /// <summary>
        /// Index의 다음을 기준으로 Order List 에 추가
        /// </summary>
        /// <param name="index">PageIndex</param>
        /// <param name="orderList">OrderPage List</param>
        public void NextInsertAllOrderRange(int index, List<OrderPage> orderList)
        {
            Order.OrderPageList.InsertRange(index, orderList);
        }

        /// <summary>
        /// Index의 이전을 기준으로 Order List 에 추가
        /// </summary>
        /// <param name="index">PageIndex</param>
        /// <param name="orderList">OrderPage List</param>
        public void PrevInsertAllOrderRange(int index, List<OrderPage> orderList)
        {
            // The index is one-based, so an index of 0 gives -1 and InsertRange throws.
            Order.OrderPageList.InsertRange(index -1, orderList);
        }



        /// <summary>
        /// OrderPage 객체는 PageNumber 가 필요하지 않음(AddOrderPage 참조)
        /// </summary>
        /// <param name="index">PageIndex</param>
        /// <param name="page">OrderPage</param>
        public void InsertOrderPage(int index, OrderPage page)
        {
            Order.OrderPageList.Insert(index, page);
        }

        /// <summary>
        /// Page 객체 쿼리(OrderPage)
        /// </summary>
        /// <param name="index">PageIndex</param>
        /// <param name="page">Page</param>
        public void InsertOrderPage(int index, Page page)
        {
            var orderPage = new OrderPage();
            orderPage.Id = page.Id;
            orderPage.PageType = page.PageType;

            // The counted index is turned into a list position; with no attach page in between,
            // that position also becomes the page number.
            var orderIndex = GetOrderInsertPageIndex(index);
            if (orderPage.PageType == PageType.Attach)
                orderPage.PageNumber = -1;
            else
                orderPage.PageNumber = orderIndex;

            Order.OrderPageList.Insert(orderIndex, orderPage);
        }

        /// <summary>
        /// OrderPage Index 를 가져온다
        /// </summary>
        /// <param name="index">id에 해당 되는 페이지의 Index</param>
        /// <returns></returns>
        public int GetOrderOnlyPageIndex(int index)
        {
            int forNum = 0;
            for (int i = 0; i < Order.OrderPageList.Count; i++)
            {
                OrderPage page = Order.OrderPageList[i];
                // Stops once index + 1 pages have been counted and returns the position before,
                // which is the index-th counted page when counting is zero-based, for example
                // index 0 gives position 0.
                if(forNum == index + 1)
                    return i - 1;

                if ((page.PageNumber == -1 && page.PageType == PageType.Annex) 
                    || (page.PageNumber == -1 && page.PageType == PageType.Attach)
                    || (page.PageNumber != -1 && page.PageType == PageType.Normal))
                    forNum++;
            }
            // When no match is found, the last position is returned, or -1 when the list is empty.
            return Order.OrderPageList.Count - 1;
        }

        /// <summary>
        /// 행정메모(=별지)나 설명서를 제외한 실제 Order페이지 index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetOrderRealPageIndex(int index)
        {
            int forNum = 0;

            for (int i = 0; i < Order.OrderPageList.Count; i++)
            {
                OrderPage page = Order.OrderPageList[i];
                if ((page.PageNumber == -1 && page.PageType == PageType.Annex)
                    || (page.PageNumber == -1 && page.PageType == PageType.Attach)
                    || (page.PageNumber != -1 && page.PageType == PageType.Normal))
                    forNum++;

                // One-based: with index 1 the first counted entry is found; index 0 matches only
                // if the first entry is not counted.
                if (forNum == index)
                    return i;
            }
            return Order.OrderPageList.Count - 1;
        }

        /// <summary>
        /// 행정메모(=별지)나 설명서를 제외한 실제 Order페이지 index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetOrderInsertPageIndex(int index)
        {
            int forNum = 0;

            for (int i = 0; i < Order.OrderPageList.Count; i++)
            {
                OrderPage page = Order.OrderPageList[i];

                // Returns the position just before the index-th counted entry and before it is
                // counted, so index 0 gives 0; when index passes the end, the list Count is
                // returned, which appends.
                if (forNum == index)
                    return i;

                if ((page.PageNumber == -1 && page.PageType == PageType.Annex)
                    || (page.PageNumber == -1 && page.PageType == PageType.Attach)
                    || (page.PageNumber != -1 && page.PageType == PageType.Normal))
                    forNum++;
            }
            return Order.OrderPageList.Count;
        }

        /// <summary>
        /// OrderPage 객체 삽입
        /// </summary>
        /// <param name="page">Page</param>
        public void AddOrderPage(Page page)
        {
            var orderPage = new OrderPage();
            orderPage.Id = page.Id;
            orderPage.PageType = page.PageType;

            if (orderPage.PageType == PageType.Attach)
                orderPage.PageNumber = -1;
            else
                orderPage.PageNumber = page.Index;

            Order.OrderPageList.Add(orderPage);
        }

        /// <summary>
        /// 행정메모(=별지) 객체들을 제외한 나머지 PageNumber 객체들을 재정렬
        /// </summary>
        public void RenumberOrderPage()
        {
            int pageNumber = 1;
            for (int i = 0; i < Order.OrderPageList.Count; i++)
            {
                // Numbered pages are renumbered in order from 1; every other entry, including
                // annexes and hidden pages, is set to -1.
                if(Order.OrderPageList[i].PageType == PageType.Normal && Order.OrderPageList[i].PageNumber != -1)
                {
                    Order.OrderPageList[i].PageNumber = pageNumber;
                    pageNumber++;
                }
                else
                {
                    Order.OrderPageList[i].PageNumber = -1;
                }
            }
        }
        #endregion * FormElement 공용 메서드 ---------------------------------------
    }
}
