/*
 * Builds the Option element of the export XML: an Option node with a multi-language flag, an
 * OutputFilename child holding the output path, and a fixed set of per-format option blocks. Every
 * element is created from the XmlDocument held by the shared ExportState, so it can be appended
 * anywhere in that document's tree, and XmlDoc must be set before any method here runs. Export
 * also writes the requested type into a static TransferValue field. Attribute values are constants
 * except the HTML EncodingType, which comes from the caller and defaults to UTF-8 when null.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Export.Document
{
    /// <summary>
    /// Holds no state of its own beyond the shared ExportState, so one instance can produce several
    /// Option elements, each a new detached tree in the same document.
    /// </summary>
    class ExportOption
    {
        /// <summary>
        /// Shared with the other exporters of the same run; only XmlDoc is read here, and it is
        /// read on each call rather than cached.
        /// </summary>
        ExportState _expState;

        public ExportOption(ExportState expState)
        {
            // Only the reference is stored, so XmlDoc may be assigned after construction as long
            // as it is set before Export is called.
            this._expState = expState;
        }

        /// <summary>
        /// Maps one ExportType to its single option element through an if-else chain. A type that
        /// matches no branch, such as NONE, leaves xmlOption null, so the method returns null. Its
        /// attribute values are the same as the blocks built by the overload below, so a change to
        /// one format's settings has to be made in both places to keep them alike.
        /// </summary>
        private XmlElement GetTypeMode(ExportType formType, string encodingType)
        {
            XmlElement xmlOption = null;

            if (formType.Equals(ExportType.XLS))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "EXCEL", string.Empty);
                xmlOption.SetAttribute("ExportMethod", "PagePerSheet");
                xmlOption.SetAttribute("MergeCell", "TRUE");
                xmlOption.SetAttribute("MergeEmptyCell", "TRUE");
                xmlOption.SetAttribute("CoordinateErrorLimit", "10");
                xmlOption.SetAttribute("PrintingMagnification", "100");
                xmlOption.SetAttribute("ProcessGeneralFormat", "AsGeneral");
            }
            else if (formType.Equals(ExportType.HWP))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "HWP", string.Empty);
                xmlOption.SetAttribute("FixSize", "FALSE");
                xmlOption.SetAttribute("AllowOverlay", "TRUE");
                xmlOption.SetAttribute("DefaultCharGap", "-8");
                xmlOption.SetAttribute("MergeTable", "TRUE");
                xmlOption.SetAttribute("SetPageBottomMarginToZero", "FALSE");
                xmlOption.SetAttribute("MergeTableForAllPage", "FALSE");
                xmlOption.SetAttribute("CharRatio", "100");
            }
            else if (formType.Equals(ExportType.HTML))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "HTML", string.Empty);
                xmlOption.SetAttribute("ImageExportingMethod", "Embedding");
                xmlOption.SetAttribute("MergeTable", "FALSE");
                xmlOption.SetAttribute("ProcessCellLikeShape", "FALSE");
                xmlOption.SetAttribute("DisplayPageLine", "TRUE");
                xmlOption.SetAttribute("KeepPageHeight", "FALSE");
                xmlOption.SetAttribute("CoordinateRateForX", "2.6");
                xmlOption.SetAttribute("CoordinateRateForY", "2.5");
                xmlOption.SetAttribute("ApplyWordBreak", "FALSE");
                // encodingType is passed by value, so replacing null here affects only this call
                // and not the caller's variable.
                if (encodingType == null)
                {
                    encodingType = "UTF-8";
                }
                xmlOption.SetAttribute("EncodingType", encodingType);
            }
            else if (formType.Equals(ExportType.PDF))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "PDF", string.Empty);
                xmlOption.SetAttribute("SimpleTextDrawing", "FALSE");
                xmlOption.SetAttribute("SubstituteFontName", "굴림");
            }
            else if (formType.Equals(ExportType.RTF))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "RTF", string.Empty);
                xmlOption.SetAttribute("DefaultCharGap", "0");
                xmlOption.SetAttribute("ProcessEqualAlignment", "Justify");
                xmlOption.SetAttribute("MergeTable", "TRUE");
                xmlOption.SetAttribute("SplitTextLine", "TRUE");
                xmlOption.SetAttribute("ProcessAsUnicode", "TRUE");
            }
            else if (formType.Equals(ExportType.PPT))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "PPT", string.Empty);
                xmlOption.SetAttribute("MergeTable", "TRUE");
            }
            else if (formType.Equals(ExportType.TXT))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "TEXT", string.Empty);
                xmlOption.SetAttribute("LineHeightLimit", "50");
                xmlOption.SetAttribute("ProcessTableInOneLine", "FALSE");
            }
            else if (formType.Equals(ExportType.TIF))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "TIF", string.Empty);
                xmlOption.SetAttribute("BlackWhite", "FALSE");
                xmlOption.SetAttribute("Rotate90", "FALSE");
                xmlOption.SetAttribute("MultiPage", "FALSE");
            }
            else if (formType.Equals(ExportType.BMP))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "BMP", string.Empty);
                xmlOption.SetAttribute("BlackWhite", "FALSE");
                xmlOption.SetAttribute("Rotate90", "FALSE");
            }
            else if (formType.Equals(ExportType.JPG))
            {
                xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "JPG", string.Empty);
                xmlOption.SetAttribute("BlackWhite", "FALSE");
                xmlOption.SetAttribute("Rotate90", "FALSE");
                xmlOption.SetAttribute("XDPI", "96");
                xmlOption.SetAttribute("YDPI", "96");
                xmlOption.SetAttribute("Quality", "100");
            }
            // The element is returned detached; the caller decides where to append it.
            return xmlOption;
        }

        /// <summary>
        /// Every format's option block is emitted under Option, whatever the requested type. The
        /// type itself is selected by the string passed to the native call.
        /// </summary>
        private void GetTypeMode(XmlElement xmlOption, string encodingType)
        {
            // All ten blocks are built first and attached only at the end, so an exception while
            // building leaves xmlOption unchanged.
            XmlElement xmlEXCEL = this._expState.XmlDoc.CreateElement(string.Empty, "EXCEL", string.Empty);
            xmlEXCEL.SetAttribute("ExportMethod", "PagePerSheet");
            xmlEXCEL.SetAttribute("MergeCell", "TRUE");
            xmlEXCEL.SetAttribute("MergeEmptyCell", "TRUE");
            xmlEXCEL.SetAttribute("CoordinateErrorLimit", "10");
            xmlEXCEL.SetAttribute("PrintingMagnification", "100");
            xmlEXCEL.SetAttribute("ProcessGeneralFormat", "AsGeneral");

            XmlElement xmlHWP = this._expState.XmlDoc.CreateElement(string.Empty, "HWP", string.Empty);
            xmlHWP.SetAttribute("FixSize", "FALSE");
            xmlHWP.SetAttribute("AllowOverlay", "TRUE");
            xmlHWP.SetAttribute("DefaultCharGap", "-8");
            xmlHWP.SetAttribute("MergeTable", "TRUE");
            xmlHWP.SetAttribute("SetPageBottomMarginToZero", "FALSE");
            xmlHWP.SetAttribute("MergeTableForAllPage", "FALSE");
            xmlHWP.SetAttribute("CharRatio", "100");

            XmlElement xmlHTML = this._expState.XmlDoc.CreateElement(string.Empty, "HTML", string.Empty);
            xmlHTML.SetAttribute("ImageExportingMethod", "Embedding");
            xmlHTML.SetAttribute("MergeTable", "FALSE");
            xmlHTML.SetAttribute("ProcessCellLikeShape", "FALSE");
            xmlHTML.SetAttribute("DisplayPageLine", "TRUE");
            xmlHTML.SetAttribute("KeepPageHeight", "FALSE");
            xmlHTML.SetAttribute("CoordinateRateForX", "2.6");
            xmlHTML.SetAttribute("CoordinateRateForY", "2.5");
            xmlHTML.SetAttribute("ApplyWordBreak", "FALSE");
            // A null encoding falls back to UTF-8, matching the default used for the XML
            // declaration in FormExport.
            if (encodingType == null)
            {
                encodingType = "UTF-8";
            }
            // This is the only attribute in any block whose value comes from a parameter; a
            // non-null empty string is written as is, since only null is replaced.
            xmlHTML.SetAttribute("EncodingType", encodingType);

            XmlElement xmlPDF = this._expState.XmlDoc.CreateElement(string.Empty, "PDF", string.Empty);
            xmlPDF.SetAttribute("SimpleTextDrawing", "FALSE");
            xmlPDF.SetAttribute("SubstituteFontName", "굴림");

            XmlElement xmlRTF = this._expState.XmlDoc.CreateElement(string.Empty, "RTF", string.Empty);
            xmlRTF.SetAttribute("DefaultCharGap", "0");
            xmlRTF.SetAttribute("ProcessEqualAlignment", "Justify");
            xmlRTF.SetAttribute("MergeTable", "TRUE");
            xmlRTF.SetAttribute("SplitTextLine", "TRUE");
            xmlRTF.SetAttribute("ProcessAsUnicode", "TRUE");

            XmlElement xmlPPT = this._expState.XmlDoc.CreateElement(string.Empty, "PPT", string.Empty);
            xmlPPT.SetAttribute("MergeTable", "TRUE");

            XmlElement xmlTEXT = this._expState.XmlDoc.CreateElement(string.Empty, "TEXT", string.Empty);
            xmlTEXT.SetAttribute("LineHeightLimit", "50");
            xmlTEXT.SetAttribute("ProcessTableInOneLine", "FALSE");

            XmlElement xmlTIF = this._expState.XmlDoc.CreateElement(string.Empty, "TIF", string.Empty);
            xmlTIF.SetAttribute("BlackWhite", "FALSE");
            xmlTIF.SetAttribute("Rotate90", "FALSE");
            xmlTIF.SetAttribute("MultiPage", "FALSE");

            XmlElement xmlBMP = this._expState.XmlDoc.CreateElement(string.Empty, "BMP", string.Empty);
            xmlBMP.SetAttribute("BlackWhite", "FALSE");
            xmlBMP.SetAttribute("Rotate90", "FALSE");

            XmlElement xmlJPG = this._expState.XmlDoc.CreateElement(string.Empty, "JPG", string.Empty);
            xmlJPG.SetAttribute("BlackWhite", "FALSE");
            xmlJPG.SetAttribute("Rotate90", "FALSE");
            xmlJPG.SetAttribute("XDPI", "96");
            xmlJPG.SetAttribute("YDPI", "96");
            xmlJPG.SetAttribute("Quality", "100");

            // Children are appended in this fixed order after the OutputFilename node already
            // under xmlOption, so the Option element always ends with EXCEL, HWP, HTML, PDF, RTF,
            // PPT, TEXT, TIF, BMP, JPG.
            xmlOption.AppendChild(xmlEXCEL);
            xmlOption.AppendChild(xmlHWP);
            xmlOption.AppendChild(xmlHTML);
            xmlOption.AppendChild(xmlPDF);
            xmlOption.AppendChild(xmlRTF);
            xmlOption.AppendChild(xmlPPT);
            xmlOption.AppendChild(xmlTEXT);
            xmlOption.AppendChild(xmlTIF);
            xmlOption.AppendChild(xmlBMP);
            xmlOption.AppendChild(xmlJPG);
        }

        /// <summary>
        /// Returns a detached Option element that the caller must append. For example, Export(PDF,
        /// "C:\\out\\a.pdf", null) yields Option with UseMultiLanguageMode FALSE, an OutputFilename
        /// holding C:\out\a.pdf in CDATA, then the ten format blocks with HTML EncodingType set to
        /// UTF-8.
        /// </summary>
        public XmlElement Export(ExportType formType, string fileName, string encodingType)
        {
            // This sets a static value, so it affects every later reader of TransferValue for the
            // whole process, not just this export.
            Document.Controls.TransferValue.SaveDocumentType = formType;
            // An empty prefix and empty namespace URI give an unqualified element, matching the
            // other nodes in the export XML.
            XmlElement xmlOption = this._expState.XmlDoc.CreateElement(string.Empty, "Option", string.Empty);
            xmlOption.SetAttribute("UseMultiLanguageMode", "FALSE");

            XmlElement xmlFileName = this._expState.XmlDoc.CreateElement(string.Empty, "OutputFilename", string.Empty);
            // The path goes into CDATA so characters such as & or < in a file name need no
            // escaping.
            xmlFileName.AppendChild(this._expState.XmlDoc.CreateCDataSection(fileName));
            // OutputFilename is appended before the format blocks, so it is always the first child
            // of Option.
            xmlOption.AppendChild(xmlFileName);

            // formType is not passed on here, so it reaches only TransferValue; the encoding
            // argument reaches only the HTML block.
            GetTypeMode(xmlOption, encodingType);

            // The same xmlOption instance that received the children is returned; appending it
            // elsewhere moves the whole subtree with it.
            return xmlOption;
        }
    }
}
