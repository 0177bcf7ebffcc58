using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Xml;
using log4net;
using ZalraRia.Exceptions;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// mini 문서 빌드 시 문서 요소 기반 클래스(Base Class)
    /// </summary>
    public abstract class DocumentElementBase : ICloneable
    {
        /// <summary>
        /// xml 노드를 통해 초기화
        /// </summary>
        /// <param name="xmlElement">문서 요소의 xml 노드</param>
        public abstract void InitializeObject(XmlElement xmlElement);

        /// <summary>
        /// The parent element
        /// </summary>
        private DocumentElementBase _parentElement;

        /// <summary>
        /// The form document
        /// </summary>
        public FormDocument MainFormDocument = null;

        /// <summary>
        /// 선택된 섹션
        /// </summary>
        /// <value>선택된 섹션</value>
        [Browsable(false)]
        public Object SelectedSection
        {
            get { return _selectedSection; }
            set { _selectedSection = value; }
        }
        /// <summary>
        /// The selected section
        /// </summary>
        private Object _selectedSection = null;
        /// <summary>
        /// Gets or sets the parent element.
        /// </summary>
        /// <value>The parent element.</value>
        [Browsable(false)]
        public virtual DocumentElementBase ParentElement
        {
            get
            {
                return _parentElement;
            }
            set
            {
                _parentElement = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading mode.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is loading mode; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public Boolean IsLoadingMode
        {
            get;
            set;
        }

        /// <summary>
        /// Page Template 편집 화면인지 확인
        /// Header/Body/Footer 의 다양한 자식 element들의 처리를 구분하는데 사용
        /// </summary>
        [Browsable(false)]
        public bool IsPageTemplateFormDocument
        {
            get { return _isPageTemplateFormDocument; }
            set { _isPageTemplateFormDocument = value; }
        }
        /// <summary>
        /// Page Template 편집 화면인지 확인
        /// Header/Body/Footer 의 다양한 자식 element들의 처리를 구분하는데 사용
        /// </summary>
        private bool _isPageTemplateFormDocument;

        /// <summary>
        /// Gets or sets the origin object.
        /// </summary>
        /// <value>The origin object.</value>
        [Browsable(false)]
        public Object OriginObject
        {
            get { return _originObject; }
            set { _originObject = value; }
        }
        /// <summary>
        /// The origin object
        /// 원본 객체, Undo/Redo 처리를 위해 본 object에 변경 처리 전까지의 정보를 담는 복제본인 cloned object를 생성 처리 시,
        /// cloned object.OriginObject에 원본 object 저장으로 원본 객체 지정
        /// </summary>
        private Object _originObject;

        /// <summary>
        /// 현재 객체 복제
        /// </summary>
        /// <remarks>복제된 객체는 OriginObject에 원본 객체를 참조함</remarks>
        public Object Clone()
        {
            // The copy is built by the parameterless constructor of the runtime type, so every
            // subclass needs one; only properties tagged with AttributeNameAttribute are carried
            // over, and reference values are assigned as the same object.
            Object objClone = Activator.CreateInstance(this.GetType());
            if (objClone != null)
            {
                //프로퍼티 목록 조회
                //AttributeName 별로 현재 objClone 프로퍼티 조회 후, SET

                foreach (PropertyInfo propInfo in objClone.GetType().GetProperties())
                {
                    if (propInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true).Length >= 1)
                    {
                        // The value is read from this instance but the property comes from the
                        // clone's type, which is the same runtime type, so the PropertyInfo
                        // applies to both.
                        object objValue = propInfo.GetValue(this, null);//동적
                        propInfo.SetValue(objClone, objValue, null);
                    }
                }

                ((DocumentElementBase)objClone).OriginObject = this;
            }
            return objClone;
        }

        /// <summary>
        /// 현재 객체 복제
        /// </summary>
        /// <remarks>복제된 객체는 OriginObject에 원본 객체를 참조함</remarks>
        public Object Clone(bool deepClone)
        {
            // Same property copy as Clone(); deepClone only affects nested controls below.
            Object objClone = Activator.CreateInstance(this.GetType());
            if (objClone != null)
            {
                //프로퍼티 목록 조회
                //AttributeName 별로 현재 objClone 프로퍼티 조회 후, SET

                foreach (PropertyInfo propInfo in objClone.GetType().GetProperties())
                {
                    if (propInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true).Length >= 1)
                    {
                        object objValue = propInfo.GetValue(this, null);//동적
                        propInfo.SetValue(objClone, objValue, null);
                    }
                }
                ((DocumentElementBase)objClone).OriginObject = this;
                // Check and radio selects are tested before ControlBase, so their nested controls
                // are never copied here even when deepClone is true; only Value is passed on.
                if (this is CheckSelect || this is RadioSelect)
                {
                    //체크박스 & 라디오버튼은 부모에서 넘어온 value정보를 다시 자식으로 넘겨야 함.
                    ((SelectBase)objClone).Value = (this as SelectBase).Value;
                }
                else if (this is ControlBase)
                {
                    // Without deepClone the clone's ControlList stays as the new instance left it,
                    // so a shallow copy has no nested controls.
                    if (deepClone)
                    {
                        if ((this as ControlBase).ControlList.Count > 0)
                        {
                            //컨트롤 하위 리스트 복제
                            foreach (ControlBase cb in (this as ControlBase).ControlList)
                            {
                                (objClone as ControlBase).ControlList.Add(cb.Clone(deepClone) as ControlBase);
                            }
                        }
                    }
                }
                else if (this is Cell)
                {
                    if (deepClone)
                    {
                        if ((this as Cell).ControlList.Count > 0)
                        {
                            //컨트롤 하위 리스트 복제
                            foreach (ControlBase cb in (this as Cell).ControlList)
                            {
                                (objClone as Cell).ControlList.Add(cb.Clone(deepClone) as ControlBase);
                            }
                        }
                    }
                }
            }
            return objClone;
        }

        /// <summary>
        /// 현재 객체의 정보를 담는 문서 요소 개체를 Xml 문서 객체 생성
        /// </summary>
        /// <param name="xmlDoc">Xml 문서 객체</param>
        /// <returns>개체 정보를 담는 문서 요소</returns>
        public virtual XmlElement ToXmlElement(XmlDocument xmlDoc)
        {
            Type typeOfCurrent = this.GetType();

            // When several ElementNameAttribute tags are found, the last one returned by
            // reflection wins.
            string elementName = GetElementName(typeOfCurrent);

            // An element type with no ElementNameAttribute cannot be written, so writing stops
            // with an exception naming the type.
            if (string.IsNullOrEmpty(elementName))
            {
                throw new UserException(string.Format(Resources.msg_exception_base_01, typeOfCurrent.FullName));
            }
            XmlElement xmlElement = xmlDoc.CreateElement(elementName);

            //프로퍼티 목록 조회
            //AttributeName 별로 xmlAttribute를 생성 및 속성에 append
            foreach (PropertyInfo propInfo in typeOfCurrent.GetProperties())
            {
                object[] attrs = propInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true);
                // Only the first AttributeNameAttribute gives the XML attribute name.
                if (attrs.Length != 0)
                {
                    PropertyAppendXmlAttribute(xmlDoc, xmlElement, propInfo, ((AttributeNameAttribute)attrs[0]).AttributeName);
                }

                // A property may carry both tags; it is then written as an attribute and as child
                // elements.
                if (propInfo.GetCustomAttributes(typeof(ElementNameAttribute), true).Length != 0)
                    PropertyAppendXmlChildElement(xmlDoc, xmlElement, propInfo);
            }

            return xmlElement;
        }

        /// <summary>
        /// 하위 요소들이 데이터 변경
        /// </summary>
        /// <param name="changedElement">처리전 값(propertyinfo.clone)을 가지고 있는 개체</param>
        /// <param name="transUnitObject">command (do/undo) 처리를 위한 개체</param>
        /// <remarks>
        /// OnBeforeCommandDo시 문서 입력 요소들의 개체 처리 전의 값에 대한 정보가 필요함
        /// changedElement는 해당 개체를 clone하여 넘겨줌
        /// </remarks>
        public virtual void OnBeforeCommandDo(DocumentElementBase changedElement, object transUnitObject)
        {
        }

        /// <summary>
        /// Commands the do.
        /// </summary>
        /// <remarks>OnBeforeCommand 함수에서 처리하지 못한 요소를 여기서 처리</remarks>
        /// <param name="changedElement">Clone한 element를 argument로 OnBeforeCommand로 호출</param>
        /// <param name="transUnitObject">The trans unit object.</param>
        public virtual void OnAfterCommandDo(DocumentElementBase changedElement, object transUnitObject)
        {
        }

        /// <summary>
        /// 특정 xml Element 객체를 생성하며 Attribute 속성 정보를 같이 담음
        /// </summary>
        /// <param name="xmlDoc">목표 문서</param>
        /// <param name="xmlElement">문서 요소</param>
        /// <param name="propInfo">객체의 프로퍼티</param>
        internal void PropertyAppendXmlChildElement(XmlDocument xmlDoc, XmlElement xmlElement, PropertyInfo propInfo)
        {
            var propValue = propInfo.GetValue(this, null);
            var element = propValue as DocumentElementBase;
            if (element != null)
            {
                // Version 1.0 documents never write a PageManager child; later versions write it
                // like any other element.
                if (GlobalEvent.IsDocumentVer == 1.0f)
                {
                    if (!(element is PageManager))
                    {
                        var childElement = element.ToXmlElement(xmlDoc);
                        xmlElement.AppendChild(childElement);
                    }
                }
                else
                {
                    var childElement = element.ToXmlElement(xmlDoc);
                    xmlElement.AppendChild(childElement);
                }
            }
            else
            {
                // A value that is neither an element nor a sequence, including null, adds nothing.
                var enumerable = propValue as IEnumerable;
                if (enumerable != null)
                {
                    DateTime start = System.DateTime.Now;
                    // Body writes its pages through a version-specific path instead of walking the
                    // property value.
                    if (this is Body)
                    {
                        // Versions 1.0 and 2.0 take the page list held by the body; any other
                        // version asks the PageManager for pages.
                        if (GlobalEvent.IsDocumentVer == 1.0f || GlobalEvent.IsDocumentVer == 2.0f)
                            PropertyAppendXmlChildElementForBody20(xmlDoc, xmlElement, enumerable);
                        else
                            PropertyAppendXmlChildElementForBody25(xmlDoc, xmlElement, enumerable);
                    }
                    else
                    {
                        foreach (object item in enumerable)
                        {
                            // Items that are not document elements are skipped without error.
                            DocumentElementBase element2 = item as DocumentElementBase;
                            if (element2 != null)
                            {
                                //자식 개체를 생성
                                XmlElement childElement2 = element2.ToXmlElement(xmlDoc);
                                xmlElement.AppendChild(childElement2);

                            }

                        }
                    }
                    DateTime end = System.DateTime.Now;
                    if (this is Body)
                    {
                        // Timing is only traced for Body, where all pages are written.
                        System.Diagnostics.Trace.WriteLine("All Page Process time span =>" + (end-start).TotalMilliseconds);
                    }
                }
            }
        }

        /// <summary>
        /// v2.0
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xmlElement"></param>
        /// <param name="enumerable"></param>
        internal void PropertyAppendXmlChildElementForBody20(XmlDocument xmlDoc, XmlElement xmlElement, IEnumerable enumerable)
        {
            // The enumerable argument is not used; pages always come from the body's own PageList.
            AppendPagesSynchronously(xmlDoc, xmlElement, ((Body)this).PageList);
        }

        /// <summary>
        /// v2.5
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xmlElement"></param>
        /// <param name="enumerable"></param>
        internal void PropertyAppendXmlChildElementForBody25(XmlDocument xmlDoc, XmlElement xmlElement, IEnumerable enumerable)
        {
            // When no FormDocument is found up the parent chain, no pages are written and the body
            // element stays empty.
            FormDocument formDocument = GetFormDocument(this);
            if (formDocument == null) return;
            int page_index = 0;
            // Pages are fetched by index from 0 to the count reported by GetPageCount(false); a
            // null page at an index is skipped.
            int length = formDocument.Form.PageManager.GetPageCount(false);

            for(page_index =0; page_index < length; page_index++ )
            {
                Page page = formDocument.Form.PageManager.GetAllDocumentPage(page_index);
                if(page != null)
                {
                    XmlElement childElement = page.ToXmlElement(xmlDoc);
                    xmlElement.AppendChild(childElement);
                }
            }
        }

        private void AppendPagesSynchronously(XmlDocument xmlDoc, XmlElement xmlElement, IEnumerable pages)
        {
            foreach (object item in pages)
            {
                var page = item as Page;
                if (page != null)
                {
                    XmlElement childElement = page.ToXmlElement(xmlDoc);
                    xmlElement.AppendChild(childElement);
                }
            }
        }

        /// <summary>
        /// 특정 xml 요소 객체 생성 및 컨트롤 자신의 속성 정보를 담고 있는 문서 속성('컨트롤 속성' xml 노드)을 생성
        /// </summary>
        /// <param name="xmlDoc">대상 Xml 문서</param>
        /// <param name="xmlElement">문서 요소</param>
        /// <param name="propInfo">프로퍼티 정보를 담고 있는 프로퍼티 정보 객체</param>
        internal void PropertyAppendXmlAttribute(XmlDocument xmlDoc, XmlElement xmlElement, PropertyInfo propInfo, string xmlAttrName)
        {
            string strValue = string.Empty;
            // The value is turned into text by TypeFormattingUtility, so the attribute text
            // follows its formatting rules.
            strValue = TypeFormattingUtility.DynamicFormatting(propInfo.GetValue(this, null));
            XmlAttribute newXmlAttribute = xmlDoc.CreateAttribute(xmlAttrName);
            newXmlAttribute.InnerText = strValue;
            xmlElement.Attributes.Append(newXmlAttribute);
        }

        /// <summary>
        /// Xml 요소 이름 정보 조회
        /// </summary>
        /// <param name="typeOfElement">객체 형식 정보</param>
        /// <returns>요소 이름</returns>
        internal static string GetElementName(Type typeOfElement)
        {
            string elementName = string.Empty;
            foreach (object o in typeOfElement.GetCustomAttributes(true))
            {
                ElementNameAttribute attr = o as ElementNameAttribute;
                if (attr != null)
                {
                    elementName = attr.ElementName;
                }
            }
            return elementName;
        }

        /// <summary>
        /// Executes the after property change.
        /// </summary>
        /// <remarks>OnAfterProperychanged에서 하위 요소에 대한 처리를 실행, OnAfterProperychanged는 하위 요소 프로퍼티가 변경된 후 자신의 변경 처리 시 해줘야 하는 경우 처리 </remarks>
        public void InvokeOnChangedPropertiesByCommand()
        {
            if (OnChangedPropertiesByCommand != null)
            {
                OnChangedPropertiesByCommand(this, new EventArgs());
            }
        }

        /// <summary>
        /// Occurs when [on after property change].
        /// </summary>
        public event EventHandler OnChangedPropertiesByCommand;
        /// <summary>
        /// Sets the clip rect.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="controlArea">The control area.</param>
        /// <param name="borderWidth">Width of the border.</param>
        /// <returns>RectangleF.</returns>
        internal RectangleF SetClipRect(MillimeterGraphics g, Rectangle controlArea, float borderWidth = 0)
        {
            // The current visible clip is saved and returned so the caller can hand it to
            // ResetClipRect after painting.
            RectangleF backRectF = RectangleF.Empty;
            backRectF = g.OriginGraphics.VisibleClipBounds;

            // Intersecting keeps drawing inside both the existing clip and the control's area.
            g.SetClip(GetClipArea(controlArea, borderWidth), CombineMode.Intersect);

            // If the control lies wholly outside the current clip, the saved clip is put back
            // rather than leaving an empty region that would hide everything.
            if (g.OriginGraphics.VisibleClipBounds.IsEmpty)
            {
                g.OriginGraphics.SetClip(backRectF, CombineMode.Replace);
            }

            return backRectF;
        }

        /// <summary>
        /// Resets the clip rect.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <param name="backRectF">The back rect f.</param>
        internal  void ResetClipRect(MillimeterGraphics g, RectangleF backRectF)
        {
            // Clearing first drops whatever clip painting left, then the saved bounds are
            // restored; an empty saved rectangle leaves the clip cleared.
            g.ResetClip();
            if (!backRectF.Equals(RectangleF.Empty))
            {
                g.OriginGraphics.SetClip(backRectF, CombineMode.Replace);
            }
        }

        /// <summary>
        /// 컨트롤의 클립 영역 조회
        /// </summary>
        /// <param name="controlArea">컨트롤 DocumentElementLocation 영역</param>
        /// <param name="borderWidth">실선 굵기</param>
        /// <returns>클립 Location</returns>
        private RectangleF GetClipArea(Rectangle controlArea, float borderWidth)
        {
            // With no border the clip is the control area itself.
            if (borderWidth == 0)
            {
                return controlArea;
            }

            // The border is converted from points to decimillimeters and half of it is taken off
            // each side. For example, a border of 20 decimillimeters on a 1000 by 500 area at
            // (0,0) gives a clip at (10,10) of 980 by 480. A border wider than the area gives a
            // negative width or height.
            float borderDecimillmeter = Unit.Pt2Decimillimeter(borderWidth);
            return new RectangleF
                       {
                           X = controlArea.X + (borderDecimillmeter / 2),
                           Y = controlArea.Y + (borderDecimillmeter / 2),
                           Width = controlArea.Width - borderDecimillmeter,
                           Height = controlArea.Height - borderDecimillmeter
                       };
        }

        /// <summary>
        /// Gets the form document.
        /// </summary>
        /// <param name="currentElement">Current Element</param>
        /// <param name="orgnalFormDocument">original form(true) or page template form(false)</param>
        /// <returns>Entry Form Document</returns>
        public static FormDocument GetFormDocument(DocumentElementBase currentElement, Boolean orgnalFormDocument = true)
        {
            // param : orgnalFormDocument
            //  true : 원본 폼 문서
            //  false : 페이지 템플릿 편집 형식(중첩된 페이지 및 페이지 매니져를 포함)
            // 문서 요소의 원본 문서(V1.0) 및 본문(페이지 포함 - V2.0) FormDocument를 조회

            if (null == currentElement.ParentElement)
            {
                if (currentElement is FormDocument)
                {
                    if (orgnalFormDocument)
                    {
                        return currentElement as FormDocument;
                    }
                    else
                    {
                        // For a page template editor the main document is returned when set,
                        // otherwise the top document itself.
                        if ((currentElement as FormDocument).MainFormDocument != null)
                        {
                            return (currentElement as FormDocument).MainFormDocument;
                        }
                        else
                        {
                            return currentElement as FormDocument;
                        }
                    }
                }
                else
                {
                    // An element whose topmost ancestor is not a FormDocument belongs to no
                    // document.
                    return null;
                }
            }
            else
            {
                return GetFormDocument(currentElement.ParentElement, orgnalFormDocument);
            }
        }
    }
}
