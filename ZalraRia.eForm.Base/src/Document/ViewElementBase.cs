/*
 * Abstract base for document elements drawn in a page view. It finds the page hosting an element
 * by climbing parent elements to the nearest section, and reports design mode when that page is a
 * PageDesign. It supplies empty virtual drawing and context-menu hooks for derived elements to
 * override. It also lets an element hide or show one of its properties in a property grid by
 * changing, through reflection, the Browsable attribute on that property's TypeDescriptor
 * descriptor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using CLIP.eForm.NetUtility;

using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Document
{
    public abstract class ViewElementBase : DocumentElementBase
    {
        #region Property

        /// <summary>
        /// Desing Mode인지를 나타낼 수 있다.
        /// </summary>
        [Browsable(false)]
        public bool IsDesignMode
        {
            get
            {
                // Null, and so false, when the element has no section above it or the section's
                // host is not a PageViewBase.
                PageViewBase page = GetCurrentPageView( this );
                if ( page == null )
                    return false;
                if ( page is PageDesign )
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Recursive: starting from viewElement itself, climbs ParentElement until it meets a
        /// SectionElementBase and returns that section's host control as a PageViewBase. It returns
        /// null if the chain ends without a section or the host is another type.
        /// </summary>
        protected PageViewBase GetCurrentPageView( DocumentElementBase viewElement )
        {

            SectionElementBase section;
            section = viewElement as SectionElementBase;
            if ( section == null )
            {
                if ( viewElement.ParentElement == null )
                    return null;
                else
                    return GetCurrentPageView( viewElement.ParentElement );
            }
            else
            {
                return section.GetHostControl() as PageViewBase;
            }

       }
        /// <summary>
        /// ViewElement를 Paint할때 호출되는 함수
        /// </summary>
        /// <param name="g"></param>
        public virtual void UpdateView( MillimeterGraphics g, bool bDrawValueOnly = false )
        {
        }

        public virtual void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
        }
        /// <summary>
        /// Design와 Insert Modul을 구분하여 Call됨, 기본적으로 Design에 사용됨
        /// </summary>
        /// <param name="g"></param>
        public virtual void UpdateDesignView( MillimeterGraphics g)
        {
        }

        public virtual void UpdateOrderView(MillimeterGraphics g, DrawingOrderType drawingOrderType, bool bDrawValueOnly = false)
        {
        }

        public virtual void UpdateOrderDesignView(MillimeterGraphics g , DrawingOrderType drawingOrderType)
        {
        }

        /// <summary>
        /// These return empty lists by default, so callers can append to or iterate the result
        /// without null checks.
        /// </summary>
        public virtual  List< ToolStripMenuItem > GetMenuItems()
        {
            return new List< ToolStripMenuItem >();
        }

        public virtual List< ToolStripMenuItem > GetMenuItemsOnMultiSelect()
        {
            return new List< ToolStripMenuItem >();
        }
        /// <summary>
        /// 속성창에 보여지는 Property의 Browsable 설정 조작
        /// </summary>
        /// <param name="strPropertyName">조작할 Property 이름 (카테고리는 반드시 사용해야 함)</param>
        /// <param name="bIsBrowsable">true:보이기 설정, false: 감추기 설정</param>
        public void SetBrowsableProperty(string strPropertyName, bool bIsBrowsable)
        {
            // The descriptor comes from GetType(), so the change applies to the property of the
            // element's runtime type, not just this instance. An unknown property name does
            // nothing.
            var desc = TypeDescriptor.GetProperties(GetType())[strPropertyName];
            if (desc != null)
            {
                var attr = (BrowsableAttribute)desc.Attributes[typeof(BrowsableAttribute)];
                // When no Browsable attribute is declared, the collection returns the shared
                // BrowsableAttribute.Default instance. Mutating that instance would change it
                // everywhere it is used, so a new attribute is appended to the descriptor's
                // private attribute array instead. Otherwise the existing attribute's private
                // browsable field is overwritten in place.
                if (ReferenceEquals(attr, BrowsableAttribute.Default))
                {
                    var arrayProp = typeof(MemberDescriptor).GetProperty("AttributeArray", BindingFlags.NonPublic | BindingFlags.Instance);
                    var list = new List<Attribute>((Attribute[])arrayProp.GetValue(desc, null));
                    list.Add(new BrowsableAttribute(bIsBrowsable));
                    arrayProp.SetValue(desc, list.ToArray(), null);
                }
                else
                    attr.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attr, bIsBrowsable);
            }
        }
        #endregion
    }
}
