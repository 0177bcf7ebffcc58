/*
 * Turns the form's visible body pages into Page elements under one Pages element, sharing page
 * counters with the field calculator through ExportState. A first pass counts the output pages, so
 * TotalPageIndex is known before any content is exported. A second pass exports each page's
 * header, footer and body controls through ExportPage. The body export can come back as several
 * ControlList/PictureList pairs, and each pair becomes its own Page with the next page number,
 * header content on every part and footer content only on the last. CurrentPageIndex is updated
 * before each part's content is exported, so page-number fields pick it up.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.ValueTypes;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace ZalraRia.eForm.Export.Document
{
    class ExportPages
    {
        ExportState _expState;

        public ExportPages(ExportState expState)
        {
            this._expState = expState;
        }

        /// <summary>
        /// Returns null for a null form; otherwise returns the Pages element, which stays empty
        /// when every page is hidden or yields no content.
        /// </summary>
        public XmlElement Export(FormElement formElement)
        {
            if (formElement == null)
            {
                return null;
            }

            XmlElement xmlPages = this._expState.XmlDoc.CreateElement(string.Empty, "Pages", string.Empty);
            int width;
            int height;
            Padding formMargin;
            string orientationString;

            width = formElement.Size.Width;
            height = formElement.Size.Height;
            formMargin = formElement.Margin;

            orientationString = "";
            // Only Landscape maps to "Landscape"; Portrait and any other orientation value are
            // written as the string "Potrait".
            if (formElement.PageOrientation.Equals(PageOrientation.Portrait))
            {
                orientationString = "Potrait";
            }
            else
            {
                if (formElement.PageOrientation.Equals(PageOrientation.Landscape))
                {
                    orientationString = "Landscape";
                }
                else
                {
                    orientationString = "Potrait";
                }
            }

            // Form's Section
            Body formBody = formElement.Body;
            Header formHeader = formElement.Header;
            Footer formFooter = formElement.Footer;
            Background backgroundElement = formElement.Background;

            int pageIndex = 0;
            int totalPage = 0;

            // 총 페이지 개수 만큼
            foreach (Page page in formBody.PageList)
            {
                if (page.PageHidden == true) continue;
                // Each visible page counts once, plus once per break-point line on it; e.g. two
                // visible pages, one holding two break-point lines, give a total of 4.
                totalPage++;

                IList<ControlBase> pageList = new List<ControlBase>(page.ControlList);
                foreach (ControlBase control in pageList)
                {
                    if (control is LineShape)
                    {
                        LineShape lineShape = control as LineShape;
                        if (this._expState.IsBreakPoint(lineShape))
                        {
                            totalPage++;
                        }
                    }
                }
            }
            // Stored before the second pass, so header, footer and field values exported below can
            // show the total page count.
            _expState.TotalPageIndex = Convert.ToString(totalPage);
            
            foreach (Page page in formBody.PageList)
            {
                if (page.PageHidden == true) continue;
                // 페이지 카운트 증가
                pageIndex++;
                // Set before the header, footer and body are exported, so their page-number fields
                // read this page's number.
                _expState.CurrentPageIndex = Convert.ToString(pageIndex);
                XmlElement xmlPage = this._expState.XmlDoc.CreateElement(string.Empty, "Page", string.Empty);
                xmlPage.SetAttribute("Name", "Page_" + pageIndex);
                xmlPage.SetAttribute("PageNo", Convert.ToString(pageIndex));
                // PaperType is always A4; the form's real size goes in the width and height
                // attributes.
                xmlPage.SetAttribute("PaperType", "A4");
                xmlPage.SetAttribute("PaperWidthForUserDefind", Convert.ToString(width));
                xmlPage.SetAttribute("PaperHeightForUserDefind", Convert.ToString(height));
                xmlPage.SetAttribute("PaperOrientation", orientationString);
                xmlPage.SetAttribute("LeftMargin", Convert.ToString(formMargin.Left));
                xmlPage.SetAttribute("TopMargin", Convert.ToString(formMargin.Top));
                xmlPage.SetAttribute("RightMargin", Convert.ToString(formMargin.Right));
                xmlPage.SetAttribute("BottomMargin", Convert.ToString(formMargin.Bottom));

                // Body controls start at Y 0 and move down by the header height when a header is
                // shown.
                int baseYPos = 0;
                // Top of the footer area is the form height minus the footer height and both
                // vertical margins; e.g. height 1123, footer 50 and margins 20/20 give 1033. With
                // no footer, the footer height counts as 0.
                int footerBaseYPos = formElement.Size.Height - ((formFooter != null ? formFooter.Height : 0) + formElement.Margin.Top + formElement.Margin.Bottom);

                XmlElement xmlHeader = null;
                XmlElement xmlFooter = null;

                if (page.UseHeader && formHeader != null)
                {
                    ExportPage pageHeader = new ExportPage(this._expState);
                    xmlHeader = pageHeader.Exprot(0, 0, formHeader.ControlList);
                    baseYPos = baseYPos + formHeader.Height;
                }

                if (page.UseFooter && formFooter != null)
                {
                    ExportPage pageFooter = new ExportPage(this._expState);
                    xmlFooter = pageFooter.Exprot(0, footerBaseYPos, formFooter.ControlList);
                }

                IList<ControlBase> pageList = new List<ControlBase>(page.ControlList);

                ControlBase controlBase = null;

                // If a page holds several break-point lines, the last one in the list is the one
                // kept.
                foreach (ControlBase control in pageList)
                {
                    if (control is LineShape)
                    {
                        LineShape lineShape = control as LineShape;
                        if (this._expState.IsBreakPoint(lineShape))
                        {
                            controlBase = lineShape;
                        }
                    }
                }

                // Reorders the controls around the break line. Each control whose Y is less than
                // the line's is inserted just before the line, keeping their order, and every
                // other control, ties included, goes after it. E.g. a line at Y 500 and controls
                // at 100, 600, 300 give 100, 300, line, 600.
                if (controlBase != null)
                {
                    IList<ControlBase> sortList = new List<ControlBase>();
                    sortList.Add(controlBase);
                    foreach (ControlBase controlBase2 in pageList)
                    {
                        int lineIndex = sortList.IndexOf(controlBase);
                        int yCompare;
                        yCompare = controlBase.Location.Y.CompareTo(controlBase2.Location.Y);
                        if (controlBase != controlBase2)
                        {
                            if (yCompare == 1)
                            {
                                sortList.Insert(lineIndex, controlBase2);
                            }
                            else
                            {
                                sortList.Add(controlBase2);
                            }
                        }
                    }

                    pageList = sortList;
                }


                ExportPage exportPage = new ExportPage(this._expState);
                // The body is placed below the header offset; a null result means the page
                // produced nothing and is handled in the else branch.
                XmlElement xmlPageMain = exportPage.Exprot(0, baseYPos, new List<ControlBase>(pageList));
                if (xmlPageMain != null)
                {
                    // These lists are live: moving a ControlList or PictureList into xmlPage
                    // removes it from xmlPageMain and shrinks both lists, which is why the loop
                    // always reads index 0. Each ControlList is expected to have a PictureList at
                    // the same position.
                    XmlNodeList xmlControlList = xmlPageMain.GetElementsByTagName("ControlList");
                    XmlNodeList xmlPictureList = xmlPageMain.GetElementsByTagName("PictureList");
                    for (int i = 0; i < xmlControlList.Count; i++)
                    {
                        // Cloned before any content is appended, so the copy holds only the page
                        // attributes and serves as the empty Page for the next part.
                        XmlElement cloneXmlPage = xmlPage.Clone() as XmlElement;
                        if (xmlHeader != null)
                        {
                            // Header content is placed ahead of the body content in every part.
                            xmlControlList[i].InnerXml = xmlHeader.GetElementsByTagName("ControlList")[0].InnerXml + xmlControlList[i].InnerXml;
                            xmlPictureList[i].InnerXml = xmlHeader.GetElementsByTagName("PictureList")[0].InnerXml + xmlPictureList[i].InnerXml;
                        }
                        // Since i is always 0 here, this holds only when one part is left, so the
                        // footer lands on the last part alone.
                        if (i == xmlControlList.Count - 1 && xmlFooter != null)
                        {
                            xmlControlList[i].InnerXml = xmlFooter.GetElementsByTagName("ControlList")[0].InnerXml + xmlControlList[i].InnerXml;
                            xmlPictureList[i].InnerXml = xmlFooter.GetElementsByTagName("PictureList")[0].InnerXml + xmlPictureList[i].InnerXml;
                        }
                        xmlPage.AppendChild(xmlControlList[i]);
                        xmlPage.AppendChild(xmlPictureList[i]);
                        // Together with the loop's i++, this keeps i at 0. After the move, i
                        // equals Count - 1 (that is, -1) only when no parts remain, so the check
                        // below decides whether another Page is needed.
                        i--;
                        xmlPages.AppendChild(xmlPage);
                        if (i != xmlControlList.Count - 1)
                        {
                            xmlPage = cloneXmlPage;
                            // Extra parts take the following numbers; e.g. page 2 split into three
                            // parts becomes pages 2, 3 and 4, and the next visible page continues
                            // at 5.
                            pageIndex++;
                            xmlPage.SetAttribute("Name", "Page_" + pageIndex);
                            xmlPage.SetAttribute("PageNo", Convert.ToString(pageIndex));
                            _expState.CurrentPageIndex = Convert.ToString(pageIndex);
                            // Header and footer are exported again, so their page-number fields
                            // show the new part's number.
                            if (xmlHeader != null)
                                xmlHeader = new ExportPage(this._expState).Exprot(0, 0, formHeader.ControlList);
                            if (xmlFooter != null)
                                xmlFooter = new ExportPage(this._expState).Exprot(0, footerBaseYPos, formFooter.ControlList);
                        }
                    }

                    // A body with no ControlList still yields one Page element carrying only its
                    // attributes.
                    if (xmlControlList.Count == 0)
                    {
                        xmlPages.AppendChild(xmlPage);
                    }
                }
                else
                {
                    // The number is given back so the next visible page reuses it, and no Page
                    // element is added for this page.
                    pageIndex--;
                    continue;
                }
            }
            return xmlPages;
        }
    }
}
