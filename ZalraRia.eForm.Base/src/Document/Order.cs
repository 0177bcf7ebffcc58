/*
 * Keeps the ordered list of page entries for a form document and maps it to and from an "order"
 * XML element with "page" children. Loading copies the element's attributes onto matching
 * properties through TypeFormattingUtility and then rebuilds the page list from the "page"
 * children. Saving walks the public properties by reflection and writes the ones marked with
 * AttributeName or ElementName attributes. The remaining methods find, remove and renumber entries
 * by id or by position. A PageNumber of -1 on a normal page keeps that page out of numbering and
 * out of the GetRealPage count.
 */
using ZalraRia.eForm.Base.Properties;
using ZalraRia.Exceptions;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ZalraRia.Utility;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Document
{
    [ElementName("order")]
    public class Order : DocumentElementBase
    {
        /// <summary>
        /// Backing list for OrderPageList, which exposes this same list object; the property setter
        /// can swap in a different list.
        /// </summary>
        private List<OrderPage> _orderPageList = new List<OrderPage>();

        [ElementName("page")]
        public List<OrderPage> OrderPageList
        {
            get
            {
                return this._orderPageList; 
            }
            set
            {
                this._orderPageList = value; 
            }
        }

        /// <summary>
        /// Attributes are applied before the page list is rebuilt. The list is cleared first, so
        /// calling this again replaces the entries instead of adding to them.
        /// </summary>
        public override void InitializeObject(XmlElement orderXmlElement)
        {
            foreach (XmlAttribute attr in orderXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
            }

            _orderPageList.Clear();
            // The XPath "page" selects only direct children named page, so nested elements further
            // down are not read.
            XmlNodeList xnl = orderXmlElement.SelectNodes("page");
            foreach (XmlNode xn in xnl)
            {
                XmlElement orderPageElement = xn as XmlElement;
                if (orderPageElement != null)
                {
                    OrderPage orderPage = new OrderPage();
                    this.OrderPageList.Add(orderPage);
                    // Each entry is added to the list and given its parent before its own
                    // attributes are read.
                    orderPage.ParentElement = this;
                    orderPage.InitializeObject(orderPageElement);
                }
            }
        }

        /// <summary>
        /// Runs the same steps as InitializeObject but is not an override, so callers can reload an
        /// existing Order directly.
        /// </summary>
        public void RenewInitializeObject(XmlElement orderXmlElement)
        {
            foreach (XmlAttribute attr in orderXmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
            }

            _orderPageList.Clear();
            XmlNodeList xnl = orderXmlElement.SelectNodes("page");
            foreach (XmlNode xn in xnl)
            {
                XmlElement orderPageElement = xn as XmlElement;
                if (orderPageElement != null)
                {
                    OrderPage orderPage = new OrderPage();
                    this.OrderPageList.Add(orderPage);
                    orderPage.ParentElement = this;
                    orderPage.InitializeObject(orderPageElement);
                }                
            }
        }

        /// <summary>
        /// Throws UserException when the type has no element name. Otherwise the page list is
        /// re-initialized only when the owning form's page is in design mode.
        /// </summary>
        public override XmlElement ToXmlElement(XmlDocument xmlDoc)
        {
            Type type = GetType();           
            string elementName = GetElementName(type);
            if (string.IsNullOrEmpty(elementName))
                throw new UserException(string.Format(Resources.msg_exception_base_01, type.FullName));
            //페이지삭제와 같은 일을 할때는 pageNumber initialize 가 필요 하지 않으므로, 
            if (ParentElement != null)
            {
                Page pageObj = ((ParentElement as PageManager).FormElement).GetPage();
                if (pageObj != null && pageObj.IsDesignMode == true)
                    (ParentElement as PageManager).InitializeOrderPage();
            }
            XmlElement orderElement = xmlDoc.CreateElement(elementName);
            // An attribute-marked property becomes an XML attribute, and an ElementName-marked
            // property such as OrderPageList becomes child elements. A property marked both ways
            // is written both ways, and inherited attributes are included.
            foreach (PropertyInfo pi in type.GetProperties())
            {
                object[] attrs = pi.GetCustomAttributes(typeof(AttributeNameAttribute), true);
                if (attrs.Length > 0)
                {
                    PropertyAppendXmlAttribute(xmlDoc, orderElement, pi,
                        ((AttributeNameAttribute)attrs[0]).AttributeName);
                }
                attrs = pi.GetCustomAttributes(typeof(ElementNameAttribute), true);
                if (attrs.Length > 0)
                {
                    PropertyAppendXmlChildElement(xmlDoc, orderElement, pi);
                }
            }

            return orderElement;
        }

        /// <summary>
        /// An empty or unknown id leaves every entry unchanged.
        /// </summary>
        public void SetPageNumber(string id, int number)
        {
            OrderPage pageOrder = GetPage(id);
            if (pageOrder != null)
                pageOrder.PageNumber = number;
        }

        public int GetPageCount()
        {
            return OrderPageList.Count;
        }
        
        public List<OrderPage> GetOrderPageList()
        {
            return OrderPageList;
        }

        /// <summary>
        /// 순서 전체를 고려한 Page Index, 1부터 카운트
        /// </summary>
        public int GetAllPageIndex(string id)
        {
            int i = 0;
            foreach (OrderPage orderPage in OrderPageList)
            {
                i++;
                if (orderPage.Id.Equals(id))
                {                    
                    return i;
                }
            }
            return i;
        }
        /// <summary>
        /// Id로 페이지를 검색
        /// </summary>
        public OrderPage GetPage(string id)
        {
            // Null or empty ids return null without scanning; when ids are duplicated, the first
            // match wins.
            if (string.IsNullOrEmpty(id))
                return null;
            
            foreach (OrderPage orderPage in OrderPageList)
            {                
                if (orderPage.Id.Equals(id))
                {
                    return orderPage;
                }
            }
            return null;
        }
        /// <summary>
        /// Index로 페이지를 검색
        /// </summary>
        public OrderPage GetPage(int index)
        {
            // The index is 0-based. The value -1 and any index at or past the end return null.
            if (index == -1)
                return null;

            if (OrderPageList.Count > index)
            {                
                return OrderPageList[index];
            }
            return null;
        }

        public OrderPage GetRealPage(int index)
        {
            int j = 0;
            // j counts only the entries that qualify: normal pages with a number, and annex or
            // attach pages whose number is -1. The entry at which j first reaches the 1-based
            // index is returned. Example: for [Normal 1, Normal -1, Annex -1], index 2 skips the
            // unnumbered normal page and returns the annex entry.
            for (int i = 0; i < OrderPageList.Count; i++)
            {
               
                OrderPage orderPage = OrderPageList[i];
                //페이지의 Index는 PageNumber가 -1이 아님 또는 Annex Page  또는 AttachPage
               
                if ((orderPage.PageNumber == -1 && PageType.Annex == orderPage.PageType)
                    || (orderPage.PageNumber == -1 && PageType.Attach == orderPage.PageType)
                    || ((orderPage.PageNumber != -1) && (PageType.Normal == orderPage.PageType)))
                {                        
                    j++;                    
                }               
                if (j == index)
                {
                    return orderPage;                    
                }
             
            }
            return null;
        }

        public bool RemovePage(string id)
        {
            // The result is true when the removed entry was not normal or carried a number, which
            // tells the caller that the numbering may need renewing.
            bool isRenewPageNumber = false;
            OrderPage orderPage = GetPage(id);
            if (orderPage.PageType != PageType.Normal || orderPage.PageNumber != -1)
            {
                isRenewPageNumber = true;
            }

            OrderPageList.Remove(orderPage);

            return isRenewPageNumber;
        }

        public void RemovePage(int index)
        {
            // An index outside the list makes RemoveAt throw ArgumentOutOfRangeException.
            OrderPageList.RemoveAt(index);            
        }

        public void RemovePage(int index, string id)
        {
            // 페이지를 삭제하는 과정에서 다른 사용자가 변경하는 것을 고려
            // 삭제할 페이지 index와 id가 맞을 경우에만 삭제 시킨다.
            if (index < OrderPageList.Count && OrderPageList[index].Id == id)
            {
                OrderPageList.RemoveAt(index);
            }
        }

        public void ClearPage()
        {
            OrderPageList.Clear();
        }

        public void InitializePageRenumber()
        {
            // Normal numbered pages get 1, 2, 3 in list order, and all other entries keep their
            // values. Example: [Normal 5, Annex -1, Normal -1, Normal 9] becomes 1, unchanged,
            // unchanged, 2.
            int pageNumber = 1;
			foreach (OrderPage orderPage in OrderPageList)
            {                
                if (orderPage.PageType == PageType.Normal && orderPage.PageNumber != -1)
                {
                    orderPage.PageNumber = pageNumber;
                    pageNumber++;                    
                }
            }
        }
    }
}
