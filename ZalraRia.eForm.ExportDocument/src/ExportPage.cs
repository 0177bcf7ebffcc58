/*
 * Builds Page elements, each holding ControlList and PictureList children, from a single control
 * or from a list of top-level controls. DivisionControl dispatches each control by its ControlType
 * text to the shape, image, line or table exporter, and recurses into groups with their absolute
 * offset. It also moves the Picture elements of images into the picture list. DivisionControl
 * returns false only for a page-break line; the list overload then closes the current segment,
 * shifts its offset by the line's BreakPoint and starts fresh lists. Before a segment is appended,
 * ButtonList elements are moved to the end and nested Page elements are flattened into the outer
 * lists.
 */
using System;
using System.Drawing;
using System.Xml;
using ZalraRia.eForm.Export.Document.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;
using System.Collections.Generic;
using System.Linq;
namespace ZalraRia.eForm.Export.Document
{
    /// <summary>
    /// 匯出Page
    /// </summary>
    class ExportPage
    {
        private ExportState _expState;
        /// <summary>
        /// Position of the last break line, taken from ExportControlLine. It persists across calls
        /// on this instance and is replaced only when another break line is met.
        /// </summary>
        Point BreakPoint = new Point(0, 0);
        public ExportPage(ExportState expState)
        {
            this._expState = expState;
            var test = this._expState;
        }

        /// <summary>
        /// 1.0支檔ControlType
        /// InlineLabel=例行性文字
        /// InlineTextEdit=例行性輸入
        /// TextContents=大段文字
        /// MultilineTextEdit=多行輸入
        /// TableLayout=表格
        /// CheckSelect=選單
        /// RadioSelect=單項
        /// GroupBox=群組
        /// ExternalGroup=外部群組
        /// ImageBox=影像
        /// SignatureInput=簽名
        /// RectangleShape=矩形
        /// LineShape=線
        /// BarCode=條碼
        /// </summary>
        private bool DivisionControl(int x, int y, XmlElement xmlControls, XmlElement xmlPictures, ControlBase control)
        {

            //匯出InlineLabel
            if (control.ControlType.Equals("InlineLabel") ||
                control.ControlType.Equals("InlineTextEdit") ||
                control.ControlType.Equals("TextContents") ||
                control.ControlType.Equals("MultilineTextEdit") ||
                control.ControlType.Equals("RectangleShape"))
            {

                // Text, input and rectangle controls all go through the shape exporter at the
                // caller's offset.
                ExportControlShape htmlControlShape = new ExportControlShape(_expState);
                XmlElement xmlControlShape = htmlControlShape.Export(x, y, control);
                if (xmlControlShape != null)
                    xmlControls.AppendChild(xmlControlShape);
            }
            else if (control.ControlType.Equals("CheckSelect") || control.ControlType.Equals("RadioSelect"))
            {
                // Options are exported one by one at the container's absolute position, so each
                // option's own Location is relative to the container.
                int controlX = x + control.Location.X;
                int controlY = y + control.Location.Y;
                //區分CheckSelect 和 RadioSelect
                CheckSelect checkSelect = control as CheckSelect;
                if (checkSelect != null)
                {
                    foreach (CheckBox checkBox in checkSelect.ControlList)
                    {
                        ExportControlShape htmlControlShape = new ExportControlShape(_expState);
                        XmlElement xmlControlShape = htmlControlShape.Export(controlX, controlY, checkBox);
                        if (xmlControlShape != null)
                            xmlControls.AppendChild(xmlControlShape);
                    }
                }

                RadioSelect radioSelect = control as RadioSelect;
                if (radioSelect != null)
                {
                    foreach (RadioButton radioButton in radioSelect.ControlList)
                    {
                        ExportControlShape htmlControlShape = new ExportControlShape(_expState);
                        XmlElement xmlControlShape = htmlControlShape.Export(controlX, controlY, radioButton);
                        if (xmlControlShape != null)
                            xmlControls.AppendChild(xmlControlShape);
                    }
                }
            }
            //匯出ImageBox
            else if (control.ControlType.Equals("ImageBox")||control.ControlType.Equals("SignatureInput"))
            {
                ExportControlImage htmlControlImage = new ExportControlImage(_expState);
                XmlElement xmlControlShape = htmlControlImage.Export(x, y, control);
                if (xmlControlShape != null)
                {
                    // Picture children are moved out of the Image element into the page's picture
                    // list. Iterating backwards keeps the indices valid, because
                    // GetElementsByTagName returns a live list and AppendChild detaches each node
                    // from the Image element.
                    var xmlPicture = xmlControlShape.GetElementsByTagName("Picture");
                    for (int i = xmlPicture.Count - 1; i >= 0; i--)
                    {
                        xmlPictures.AppendChild(xmlPicture.Item(i));
                    }


                    xmlControls.AppendChild(xmlControlShape);
                }
            }
            //匯出LineShape
            else if (control.ControlType.Equals("LineShape"))
            {
                ExportControlLine htmlControlLine = new ExportControlLine(_expState);
                XmlElement xmlControlShape = htmlControlLine.Export(x, y, control);
                if (xmlControlShape != null)
                {
                    // A page-break line is not written to the list. Instead the page index is
                    // advanced (a null index counts as 0 for Convert.ToInt32), and the break
                    // position is kept so the caller can split the page when it sees false.
                    if (htmlControlLine.BreakPointMarkAny)
                    {
                        //設定PageIndex
                        int currentPageIndex = Convert.ToInt32(_expState.CurrentPageIndex);
                        _expState.CurrentPageIndex = Convert.ToString(currentPageIndex + 1);
                        //修改控件X,Y
                        BreakPoint = htmlControlLine.BreakPoint;
                        return false;
                    }
                    xmlControls.AppendChild(xmlControlShape);
                }
            }
            //匯出TableLayout
            else if (control.ControlType.Equals("TableLayout"))
            {
                ExportControlTable htmlControlTable = new ExportControlTable(_expState);
                XmlElement xmlControlShape = htmlControlTable.Export(x, y, control);
                if (xmlControlShape != null)
                    xmlControls.AppendChild(xmlControlShape);
            }
            //匯出GroupBox
            else if (control.ControlType.Equals("GroupBox") || control.ControlType.Equals("ExternalGroup"))
            {
                int controlX = x + control.Location.X;
                int controlY = y + control.Location.Y;
                // Child results are not checked here. A break line inside a group still advances
                // the page index and updates BreakPoint, but it does not end the segment at this
                // level.
                foreach (ControlBase childControl in control.ControlList)
                {
                    //向下呼叫DivisionControl
                    DivisionControl(controlX, controlY, xmlControls, xmlPictures, childControl);
                }
            }
            else if (control.ControlType.Equals("BarCode"))
            {
                // Unlike images, the barcode's Picture element stays inside its Image element and
                // is not moved to the picture list.
                ExportControlImage htmlControlImage = new ExportControlImage(_expState);
                XmlElement xmlControlShape = htmlControlImage.Export(x, y, control);
                if (xmlControlShape != null)
                {
                    xmlControls.AppendChild(xmlControlShape);
                }
            }
            // Returns true for every control except a page-break line, including unknown types,
            // which add nothing.
            return true;
        }

        /// <summary>
        /// 匯出網頁代碼
        /// </summary>
        public XmlElement Exprot(int x, int y, ControlBase elementControl)
        {
            // Builds a Page for one control tree. When DivisionControl returns false or nothing
            // was exported, the Page is returned with no children.
            XmlElement xmlPage = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.Page, string.Empty);
            XmlElement xmlControlList = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.ControlList, string.Empty);
            XmlElement xmlPictureList = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.PictureList, string.Empty);
            if (DivisionControl(x, y, xmlControlList, xmlPictureList, elementControl))
            {
                if (!xmlControlList.InnerXml.Equals(string.Empty))
                {
                    // ToList takes a snapshot of the live node list. AppendChild on a node already
                    // in the tree moves it, so every ButtonList ends up after the other controls.
                    foreach (XmlElement xmlButtonlistElement in xmlControlList.GetElementsByTagName("ButtonList").Cast<XmlElement>().ToList())
                    {
                        xmlControlList.AppendChild(xmlButtonlistElement);
                    }
                    // Nested Page elements inside the control list are flattened. The j-th
                    // ControlList and the j-th PictureList of each nested Page are appended to the
                    // outer lists through InnerXml, which re-parses the whole list each time, and
                    // then the nested Page is removed. Pairing by index needs each nested Page to
                    // hold as many PictureList as ControlList elements. Going backwards keeps the
                    // live list's indices valid during removal.
                    XmlNodeList xmlNodeList = xmlControlList.GetElementsByTagName(XMLTag.Page);

                    for (int i = xmlNodeList.Count - 1; i >= 0; i--)
                    {
                        XmlNodeList childControlList = (xmlNodeList.Item(i) as XmlElement).GetElementsByTagName(XMLTag.ControlList);
                        XmlNodeList childPictureList = (xmlNodeList.Item(i) as XmlElement).GetElementsByTagName(XMLTag.PictureList);
                        for (int j = 0; j < childControlList.Count; j++)
                        {
                            xmlControlList.InnerXml += childControlList.Item(j).InnerXml;
                            xmlPictureList.InnerXml += childPictureList.Item(j).InnerXml;
                        }

                        xmlNodeList.Item(i).ParentNode.RemoveChild(xmlNodeList.Item(i));
                    }

                    xmlPage.AppendChild(xmlControlList);
                    xmlPage.AppendChild(xmlPictureList);
                }
            }

            return xmlPage;
        }
        /// <summary>
        /// 匯出網頁代碼
        /// 加入匯出外部群組
        /// </summary>
        public XmlElement Exprot(int x, int y, List<ControlBase> elementControls)
        {
            // An empty list gives null rather than an empty Page.
            if (elementControls.Count < 1)
                return null;

            XmlElement xmlPage = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.Page, string.Empty);
            XmlElement xmlControlList = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.ControlList, string.Empty);
            XmlElement xmlPictureList = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.PictureList, string.Empty);
            foreach (ControlBase elementControl in elementControls)
            {
                // Top-level groups are expanded here at their absolute offset with child results
                // unchecked, so a break line inside a group never splits this Page.
                if (elementControl.ControlType.Equals("GroupBox") || elementControl.ControlType.Equals("ExternalGroup"))
                {
                    int controlX = x + elementControl.Location.X;
                    int controlY = y + elementControl.Location.Y;
                    foreach (ControlBase childControl in elementControl.ControlList)
                    {
                        //向下呼叫DivisionControl
                        DivisionControl(controlX, controlY, xmlControlList, xmlPictureList, childControl);
                    }
                    continue;
                }

                // A false return means a page-break line, so the controls gathered so far become
                // one segment of this Page.
                if (!DivisionControl(x, y, xmlControlList, xmlPictureList, elementControl))
                {
                    if (!xmlControlList.InnerXml.Equals(string.Empty))
                    {
                        foreach (XmlElement xmlButtonlistElement in xmlControlList.GetElementsByTagName("ButtonList").Cast<XmlElement>().ToList())
                        {
                            xmlControlList.AppendChild(xmlButtonlistElement);
                        }
                        XmlNodeList xmlNodeList = xmlControlList.GetElementsByTagName(XMLTag.Page);

                        for (int i = xmlNodeList.Count - 1; i >= 0; i--)
                        {
                            XmlNodeList childControlList = (xmlNodeList.Item(i) as XmlElement).GetElementsByTagName(XMLTag.ControlList);
                            XmlNodeList childPictureList = (xmlNodeList.Item(i) as XmlElement).GetElementsByTagName(XMLTag.PictureList);
                            for (int j = 0; j < childControlList.Count; j++)
                            {
                                xmlControlList.InnerXml += childControlList.Item(j).InnerXml;
                                xmlPictureList.InnerXml += childPictureList.Item(j).InnerXml;
                            }

                            xmlNodeList.Item(i).ParentNode.RemoveChild(xmlNodeList.Item(i));
                        }
                        // The offset moves by the negated break position, so later controls are
                        // placed relative to the break line. With y = 0 and a break at absolute Y
                        // 1100, y becomes -1100, and a control at Location.Y 1150 lands at 50. A
                        // second break at Location.Y 2200 then has absolute Y 1100 and takes y to
                        // -2200. The shift sits inside the non-empty check, so a break with
                        // nothing before it leaves the offset unchanged.
                        x += BreakPoint.X;
                        y += BreakPoint.Y;
                        xmlPage.AppendChild(xmlControlList);
                        xmlPage.AppendChild(xmlPictureList);
                    }
                    // Fresh lists for the next segment. The old lists stay attached to the Page,
                    // or are dropped if they were empty.
                    xmlControlList = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.ControlList, string.Empty);
                    xmlPictureList = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.PictureList, string.Empty);
                }
            }
            // The last segment gets the same ButtonList and nested-Page handling as the earlier
            // ones.
            if (!xmlControlList.InnerXml.Equals(string.Empty))
            {
                foreach (XmlElement xmlButtonlistElement in xmlControlList.GetElementsByTagName("ButtonList").Cast<XmlElement>().ToList())
                {
                    xmlControlList.AppendChild(xmlButtonlistElement);
                }
                XmlNodeList xmlNodeList = xmlControlList.GetElementsByTagName(XMLTag.Page);

                for (int i = xmlNodeList.Count - 1; i >= 0; i--)
                {
                    XmlNodeList childControlList = (xmlNodeList.Item(i) as XmlElement).GetElementsByTagName(XMLTag.ControlList);
                    XmlNodeList childPictureList = (xmlNodeList.Item(i) as XmlElement).GetElementsByTagName(XMLTag.PictureList);
                    for (int j = 0; j < childControlList.Count; j++)
                    {
                        xmlControlList.InnerXml += childControlList.Item(j).InnerXml;
                        xmlPictureList.InnerXml += childPictureList.Item(j).InnerXml;
                    }

                    xmlNodeList.Item(i).ParentNode.RemoveChild(xmlNodeList.Item(i));
                }

            }
            // The final lists are appended even when empty, so the Page always ends with a
            // ControlList/PictureList pair.
            xmlPage.AppendChild(xmlControlList);
            xmlPage.AppendChild(xmlPictureList);
            return xmlPage;
        }
    }
}
