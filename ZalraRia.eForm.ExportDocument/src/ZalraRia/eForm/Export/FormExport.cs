/*
 * Turns a FormDocument into export XML and passes it as a string to a native exporter library
 * chosen by process bitness. Export first corrects the output file name so its extension matches
 * the requested type. It then builds the Export element from the option, pages and document parts,
 * in that order, because the document part reads the page total counted by the pages part. A
 * screen device context is obtained for the native call and released after it.
 */
using System;
using System.Runtime.InteropServices;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Export
{
	public class FormExport
	{
        //
        // 64bit-> Dll 함수
        //
        [DllImport("exporter64.dll", EntryPoint = "exportFromFile")]
        public static extern int exportFromFile64(String type, IntPtr hDC, string filePath);
        [DllImport("exporter64.dll", EntryPoint = "exportFromString")]
        public static extern int exportFromString64([MarshalAs(UnmanagedType.LPStr)]string type, IntPtr displayDC, string xml);

        //
        // 32bit-> Dll 함수
        //
        [DllImport("exporter.dll", EntryPoint = "exportFromFile")]
        public static extern int exportFromFile32(String type, IntPtr hDC, string filePath);
        [DllImport("exporter.dll", EntryPoint = "exportFromString")]
        public static extern int exportFromString32([MarshalAs(UnmanagedType.LPStr)]string type, IntPtr displayDC, string xml);
        //
        // 공용으로 사용 함수.
        //
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Parses the text after the last dot, upper-cased, as an ExportType name; e.g.
        /// "report.pdf" gives PDF. A name without a dot is parsed whole, and any parse failure
        /// gives NONE.
        /// </summary>
        public ExportType GetFileType(string fileName)
        {
            string[] arrFileName = fileName.Split('.');
            try
            {
                return (ExportType)Enum.Parse(typeof(ExportType), arrFileName[arrFileName.Length - 1].ToUpper());
            }
            catch
            {
                return ExportType.NONE;
            }
        }

        /// <summary>
        /// Appends the lower-case type name when the current extension does not match, so
        /// "report.txt" with PDF becomes "report.txt.pdf", while "report.XLS" with XLS stays as it
        /// is.
        /// </summary>
        private string ChangeFileName(string fileName, ExportType fileType)
        {
            string newFileName = fileName;

            if (!fileType.Equals(GetFileType(fileName)))
            {
                newFileName = newFileName + "." + Enum.GetName(typeof(ExportType), fileType).ToLower();
            }
            return newFileName;
        }

        /// <summary>
        /// Maps a type to the name the native exporter is called with: XLS becomes "excel" and TXT
        /// becomes "text". Any type not listed, NONE included, gives an empty string.
        /// </summary>
        private string GetTypeString(ExportType fileType)
        {
            string fileTypeString = "";
            if (fileType.Equals(ExportType.XLS))
            {
                fileTypeString = "excel";
            }
            else if (fileType.Equals(ExportType.HWP))
            {
                fileTypeString = "hwp";
            }
            else if (fileType.Equals(ExportType.HTML))
            {
                fileTypeString = "html";
            }
            else if (fileType.Equals(ExportType.RTF))
            {
                fileTypeString = "rtf";
            }
            else if (fileType.Equals(ExportType.PDF))
            {
                fileTypeString = "pdf";
            }
            else if (fileType.Equals(ExportType.PPT))
            {
                fileTypeString = "ppt";
            }
            else if (fileType.Equals(ExportType.TXT))
            {
                fileTypeString = "text";
            }
            else if (fileType.Equals(ExportType.TIF))
            {
                fileTypeString = "tif";
            }
            else if (fileType.Equals(ExportType.JPG))
            {
                fileTypeString = "jpg";
            }
            else if (fileType.Equals(ExportType.BMP))
            {
                fileTypeString = "bmp";
            }
            return fileTypeString;
        }

        /// <summary>
        /// True when pointers are 8 bytes, that is when the current process is 64-bit, which
        /// selects exporter64.dll over exporter.dll.
        /// </summary>
        private bool Is64BitOS
        {
            get
            {
                if (IntPtr.Size == 8)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns false for a null document or form; otherwise returns true once the XML has been
        /// handed to the native exporter.
        /// </summary>
        public bool Export(ExportType fileType, string fileName, FormDocument formDocument, string encodingType = null)
        {
            if (formDocument == null)
            {
                return false;
            }

            FormElement formElement = formDocument.Form;
            if (formElement == null)
            {
                return false;
            }

            Document.ExportState exportState = new Document.ExportState(formElement);
            exportState.XmlDoc = new System.Xml.XmlDocument();
            // A null encoding defaults to UTF-8; the name goes into the XML declaration and is
            // also passed to the option part.
            if (encodingType == null)
            {
                encodingType = "UTF-8";
            }
            exportState.FixImagePath = formDocument.StaticImageBaseUrl;

            System.Xml.XmlDeclaration XmlHead = exportState.XmlDoc.CreateXmlDeclaration("1.0", encodingType, null);
            exportState.XmlDoc.AppendChild(XmlHead);

            // Only the file name is corrected; the full path is rebuilt from the directory with a
            // backslash separator.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
            string fixFileName = ChangeFileName(fileInfo.Name, fileType);
            string newFilePath = fileInfo.DirectoryName + "\\" + fixFileName;
            
            if (formElement != null)
            {
                System.Xml.XmlElement xmlExport = exportState.XmlDoc.CreateElement(string.Empty, "Export", string.Empty);
                Document.ExportOption expOption = new Document.ExportOption(exportState);
                System.Xml.XmlElement xmlOption = expOption.Export(fileType, newFilePath, encodingType);
                xmlExport.AppendChild(xmlOption);

                Document.ExportPages expPages = new Document.ExportPages(exportState);
                xmlExport.AppendChild(expPages.Export(formElement));

                Document.ExportDocument expDocument = new Document.ExportDocument(exportState);
                System.Xml.XmlElement xmlDocument = expDocument.Export(fileType);
                xmlExport.AppendChild(xmlDocument);

                exportState.XmlDoc.AppendChild(xmlExport);

                // A null window handle returns the screen DC, which the native exporter receives
                // as its display context; it is released once the exporter returns.
                IntPtr hDC = GetDC(IntPtr.Zero);
                // Both branches send the same type string and the full XML text, declaration
                // included, to the library that matches the process bitness.
                if (Is64BitOS == true)
                {
                    exportFromString64(GetTypeString(fileType), hDC, exportState.XmlDoc.OuterXml);
                }
                else
                {
                    exportFromString32(GetTypeString(fileType), hDC, exportState.XmlDoc.OuterXml);
                }
                ReleaseDC(IntPtr.Zero, hDC);
                return true;
            }
            return false;
        }
    }
}
