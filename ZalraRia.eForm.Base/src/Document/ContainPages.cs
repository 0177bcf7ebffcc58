/*
 * Holds the ordered list of ContainPage entries read from a page-list element and offers lookup
 * and removal by page id or by list position. InitializeObject copies the element's attributes
 * onto this object, then rebuilds the list from each child page element. Each new page is added to
 * the list and given this object as its parent before it reads its own attributes. Id lookups use
 * string.Equals, so they are case-sensitive and return the first match in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 문서에 필요한 객체들 리스트와 필요한 정보
    /// </summary>
    [ElementName("containpages")]
    public class ContainPages : DocumentElementBase
    {
        /// <summary>
        /// Starts empty, so a ContainPages built by hand and filled through AddPage needs no XML.
        /// </summary>
        private List<ContainPage> _containPageList = new List<ContainPage>();

        /// <summary>
        /// 페이지 구성 순서 정보들
        /// </summary>
        [ElementName("page")]
        public List<ContainPage> ContainPageList
        {
            get { return _containPageList; }
            set { _containPageList = value; }
        }

        /// <summary>
        /// binding 리스트와 필요한 정보
        /// </summary>
        /// <param name="containpageXmlElement"></param>
        public override void InitializeObject(XmlElement containpageXmlElement)
        {
            foreach (XmlAttribute attribute in containpageXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            // Clearing first makes a second call replace the list rather than append to it; pages
            // keep document order because each is added before it is initialized.
            ContainPageList.Clear();

            foreach (XmlElement pageXmlElement in containpageXmlElement.SelectNodes("page"))
            {
                ContainPage containPage = new ContainPage();
                ContainPageList.Add(containPage);
                containPage.ParentElement = this;
                containPage.InitializeObject(pageXmlElement);
            }
        }

        /// <summary>
        /// binding 리스트와 필요한 정보
        /// </summary>
        /// <param name="containpageXmlElement"></param>
        public void RenewInitializeObject(XmlElement containpageXmlElement, Dictionary<string, bool> hiddenPages)
        {
            // Builds the list with the same steps as InitializeObject, clearing it before adding
            // one ContainPage per child page element.
            foreach (XmlAttribute attribute in containpageXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            ContainPageList.Clear();

            foreach (XmlElement pageXmlElement in containpageXmlElement.SelectNodes("page"))
            {
                ContainPage containPage = new ContainPage();
                ContainPageList.Add(containPage);
                containPage.ParentElement = this;
                containPage.InitializeObject(pageXmlElement);
           }
        }

        /// <summary>
        /// 리스트에 추가
        /// </summary>
        public void AddPage(ContainPage page)
        {
            ContainPageList.Add(page);
        }

        /// <summary>
        /// The System.Int32.
        /// </summary>
        public int GetPageCount()
        {
            return ContainPageList.Count;
        }

        /// <summary>
        /// The System.Collections.Generic.List`1[T -> ZalraRia.eForm.Base.Document.ContainPage].
        /// </summary>
        public System.Collections.Generic.List<ContainPage> GetPageList()
        {
            // Returns the live list, so changes made through it act on this object.
            return ContainPageList;
        }

        /// <summary>
        /// The ZalraRia.eForm.Base.Document.ContainPage.
        /// </summary>
        public ContainPage GetPage(string id)
        {
            foreach (ContainPage containPage in ContainPageList)
            {
                // Equals is called on each stored Id, so an id in another letter case does not
                // match; null comes back when nothing matches.
                if (containPage.Id.Equals(id))
                {
                    return containPage;
                }
            }

            return null;
        }

        /// <summary>
        /// The ZalraRia.eForm.Base.Document.ContainPage.
        /// </summary>
        public ContainPage GetPage(int index)
        {
            // An index of -1 yields null, as does any index at or past the count: with 3 pages,
            // index 2 returns the last page and 3 returns null.
            if (index == -1)
            {
                return null;
            }

            if (ContainPageList.Count > index)
            {
                return ContainPageList[index];
            }

            return null;
        }

        /// <summary>
        /// 속성 값에 해당되는 Order 정보 삭제
        /// </summary>
        /// <param name="id"></param>
        public void RemovePage(string id)
        {
            // GetPage returns null when no page has this id, and List.Remove of null then removes
            // nothing; only the first page with the id is removed.
            ContainPageList.Remove(GetPage(id));
        }

        /// <summary>
        /// 색인에 해당되는 Order 정보 삭제
        /// </summary>
        /// <param name="index"></param>
        public void RemovePage(int index)
        {
            // RemoveAt throws ArgumentOutOfRangeException for an index outside the list.
            ContainPageList.RemoveAt(index);
        }

        /// <summary>
        /// 페이지를 제거합니다.
        /// </summary>
        /// <param name="index"></param>
        public void RemovePage(int index, string id)
        {
            // Removes only when the index is below the count and the page there has exactly this
            // id, so an index that now points at a different page leaves the list unchanged.
            if (index < ContainPageList.Count)
            {
                if (ContainPageList[index].Id == id)
                {
                    ContainPageList.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Empties the list but keeps the same list object, so a reference taken from GetPageList
        /// sees the empty list.
        /// </summary>
        public void ClearPage()
        {
            ContainPageList.Clear();
        } 
    }
}
