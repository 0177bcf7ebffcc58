/*
 * Builds the Document element of the export XML. The descriptive attributes are written empty,
 * PageCount is copied from the shared state's TotalPageIndex, and CoordinateErrorLimit is fixed at
 * 10.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Export.Document
{
    class ExportDocument
    {
        ExportState _expState;

        public ExportDocument(ExportState expState)
        {
            this._expState = expState;
        }

        /// <summary>
        /// PageCount is only filled once ExportPages.Export has stored the total, so this must run
        /// after it, as FormExport.Export does.
        /// </summary>
        public XmlElement Export(ExportType formType)
        {
            XmlElement xmlDocument = this._expState.XmlDoc.CreateElement(string.Empty, "Document", string.Empty);
            xmlDocument.SetAttribute("Version", "");
            xmlDocument.SetAttribute("Title", "");
            xmlDocument.SetAttribute("Subject", "");
            xmlDocument.SetAttribute("Author", "");
            xmlDocument.SetAttribute("Keyword", "");
            xmlDocument.SetAttribute("ETC", "");
            xmlDocument.SetAttribute("PageCount", Convert.ToString(this._expState.TotalPageIndex));
            xmlDocument.SetAttribute("CoordinateErrorLimit", "10");
            return xmlDocument;
        }
    }
}
