/*
 * Turns a barcode or image control into an Image XML element for the export document, placed at
 * the control's absolute position. Export takes a shared lock, calls one of the two
 * GetPictureAttribute overloads, and then reads the static UrlOrPath that the overload may have
 * set. When UrlOrPath is set, the image is referenced by path or URL with PictureID -1. Otherwise
 * the Picture element carrying the hex-encoded bytes is attached and referenced by the static
 * PictureID. Each overload picks its source in a fixed order: a ParameterField value that passes
 * IsImageVAlue, then an SVRIMG entry in the Tag, then Base64 data taken from the control itself.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;
using System.IO;
using System.Drawing;
using ZalraRia.eForm.Base.ValueTypes;
using System.Net;
using System.Text.RegularExpressions;

namespace ZalraRia.eForm.Export.Document.Controls
{
    /// <summary>
    /// 匯出條碼控件
    /// </summary>
    class ExportControlImage
    {
        /// <summary>
        /// ExportState
        /// </summary>
        private ExportState _expState;

        /// <summary>
        /// Counter shared by every instance of this class. Each Picture element gets the next
        /// value, and Export copies it into PictureID right after, so both steps run under
        /// _pictureSync. Within this class it is only ever incremented, so IDs keep rising across
        /// exports.
        /// </summary>
        static int PictureID { get; set; }
        /// <summary>
        /// Set by GetPictureAttribute when the image is to be referenced by path or URL instead of
        /// embedded. Export reads it to choose the output form and then resets it to null, so it
        /// must be read before the next control is processed.
        /// </summary>
        static string UrlOrPath { get; set; }
        /// <summary>
        /// Guards PictureID and UrlOrPath across concurrent exports.
        /// </summary>
        private static readonly object _pictureSync = new object();
        /// <summary>
        /// Keeps the export state whose XmlDoc creates every element here, and which supplies
        /// parameter values and the fixed image path.
        /// </summary>
        public ExportControlImage(ExportState expState)
        {
            this._expState = expState;
            var test = this._expState;
        }


        /// <summary>
        /// 是否為合法的URL
        /// </summary>
        private bool IsUrlMatch(string url)
        {
            return Regex.IsMatch(url.ToLower(), @"https?://([\w-]+\.)+[\w-]+(/[\w-./?%&=]*)?");
        }
        /// <summary>
        /// 判斷是否為合法Url或檔案路徑
        /// </summary>
        private bool IsImageVAlue(string filePath)
        {
            // Null or empty is never an image source. A URL-like string is accepted without being
            // fetched; any other string is accepted only when a file exists at that path.
            if (string.IsNullOrEmpty(filePath))
                return false;

            if (!IsUrlMatch(filePath))
            {
                if(File.Exists(filePath))
                    return true;
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 透過檔案路徑或Url取得影像
        /// </summary>
        private Byte[] GetImageValue(String filePath)
        {
            // Empty input gives null, as does a non-URL path whose file does not exist, because
            // data is then never assigned.
            if (string.IsNullOrEmpty(filePath))
                return null;

            byte[] data = null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                
                if (!IsUrlMatch(filePath))
                {
                    if (File.Exists(filePath))
                    {
                        // The file is decoded as an image and re-saved in its own RawFormat, so
                        // the returned bytes are the re-encoded image in the file's format.
                        Image iImage = Image.FromFile(filePath);
                        if (iImage != null)
                        {
                            iImage.Save(memoryStream, iImage.RawFormat);
                            data = memoryStream.ToArray();
                        }
                    }
                }
                else
                {
                    System.Net.WebClient webClient = new WebClient();
                    // A URL is downloaded as raw bytes; they are not checked to be an image.
                    data = webClient.DownloadData(filePath);
                }
            }
            return data;
        }
        /// <summary>
        /// 取得影像轉Base64String
        /// </summary>
        private XmlElement GetPictureAttribute(ImageBase control)
        {
            // A null control gives null. The element starts as Base64String data in JPG format,
            // and the ParameterField, SVRIMG and Base64 branches below overwrite DataType and
            // FileFormat where they apply.
            if (control != null)
            {
                ImageSourceType imgType = ImageSourceType.Base64String;
                ImageBox temp = null;
                string backGroundImage = string.Empty;
                // Only a control whose ToString() gives exactly this name supplies its own image
                // text. A Path source is converted to Base64 by the control, and any other source
                // uses Value as is. Every other control leaves backGroundImage empty, so it can
                // only get an image from ParameterField or Tag.
                if (control.ToString().Equals("ZalraRia.eForm.Base.Controls.ImageBox"))
                {
                    temp = control as ImageBox;
                    if (ImageSourceType.Path == temp.ImageSource)
                    {
                        backGroundImage = temp.GetCurrentImageToBase64String();
                    }
                    else
                    {
                        backGroundImage = temp.Value;
                    }
                }

                XmlElement htmlElementPicture = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.Picture, string.Empty);

                // Incremented before any of the early null returns below, so a control that ends
                // with no image still uses up an ID.
                PictureID++;
                htmlElementPicture.SetAttribute(XMLTag.ID, Convert.ToString(PictureID));

                //取得影像檔資料型態
                htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(imgType));
                //取得影像格式
                htmlElementPicture.SetAttribute(XMLTag.FileFormat, "JPG");

                //紀錄ParameterField
                if (!control.ParameterField.Equals(string.Empty))
                {
                    // A parameter value that is an existing file or a URL-like string wins over
                    // every other source. It is written as a Path CDATA and published through
                    // UrlOrPath.
                    String pictureBox = _expState.GetParameterFieldValue(control.ParameterField);


                    //如果PictureBox不為空
                    if (IsImageVAlue(pictureBox))
                    {
                        UrlOrPath = pictureBox;
                        htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(ImageSourceType.Path));
                        htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(UrlOrPath));
                        return htmlElementPicture;
                    }
                }

                // 由後台表單輸入SVRIMG
                if (control.Tag != null && !control.Tag.Equals(string.Empty))
                {
                    // Tag is read as comma-separated entries, and the first entry containing
                    // SVRIMG (in any case) together with an '=' is used. For example,
                    // 'SVRIMG="logo.png"]' takes its last '=' piece '"logo.png"]'; the quotes and
                    // ']' become spaces, and trimming leaves 'logo.png'.
                    string[] tagPreProcedure = control.Tag.Split(',');
                    for (int i = 0; i < tagPreProcedure.Length; i++)
                    {
                        if (tagPreProcedure[i].ToUpper().Contains("SVRIMG"))
                        {
                            string[] FixPicturePath = tagPreProcedure[i].Split('=');
                            if (FixPicturePath.Length > 1)
                            {
                                string fixPath = FixPicturePath[FixPicturePath.Length - 1].Replace('"', ' ').Replace(']', ' ').Trim();
                                // Without a configured FixImagePath the control yields no image at
                                // all, even if Base64 data is available.
                                if (_expState.FixImagePath == null)
                                {
                                    return null;
                                }
                                htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(ImageSourceType.Path));
                                // Plain string concatenation with no separator inserted, so a
                                // prefix 'C:\img\' plus 'logo.png' gives 'C:\img\logo.png'.
                                UrlOrPath = _expState.FixImagePath + fixPath;
                                htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(UrlOrPath));

                                return htmlElementPicture;
                            }
                        }
                    }
                }


                //用來傳回的資料
                //將Image轉byte
                byte[] picData = null;

                if (imgType == ImageSourceType.Base64String)
                {
                    //取得影像
                    if (!backGroundImage.Equals(""))
                    {
                        string base64 = "";
                        // A data URI such as 'data:image/png;base64,iVBO...' has its header before
                        // the first comma. Plain Base64 text has no header and keeps the default
                        // JPG. The header is matched by substring in the order shown, so
                        // 'data:image/png;base64' sets PNG.
                        string imageHeader = backGroundImage.Contains("data:image") ? backGroundImage.Split(',')[0] : string.Empty;

                        //設定編碼方法
                        if (imageHeader.Contains("gif"))
                        {
                            htmlElementPicture.SetAttribute(XMLTag.FileFormat, "GIF");
                        }
                        else if (imageHeader.Contains("jpg"))
                        {
                            htmlElementPicture.SetAttribute(XMLTag.FileFormat, "JPG");
                        }
                        else if (imageHeader.Contains("jpeg"))
                        {
                            htmlElementPicture.SetAttribute(XMLTag.FileFormat, "JPG");
                        }
                        else if (imageHeader.Contains("png"))
                        {
                            htmlElementPicture.SetAttribute(XMLTag.FileFormat, "PNG");
                        }
                        else if (imageHeader.Contains("bmp"))
                        {
                            htmlElementPicture.SetAttribute(XMLTag.FileFormat, "BMP");
                        }

                        //取得編碼字串
                        if (backGroundImage.Contains("data:image"))
                        {
                            // A data URI with no comma has no payload, and the method returns
                            // null.
                            if (backGroundImage.Split(',').Length > 1)
                                base64 = backGroundImage.Split(',')[1];
                            else
                                return null; 
                        }
                        else
                        {
                            base64 = backGroundImage;
                        }

                        //解碼字串
                        try
                        {
                            // Text that is not valid Base64 is retried as a file path or URL, and
                            // becomes a Path reference if that check passes. If it fails too, the
                            // control yields null.
                            picData = Convert.FromBase64String(base64);
                        }
                        catch
                        {
                            if (IsImageVAlue(base64)) //路径
                            {
                                htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(ImageSourceType.Path));
                                UrlOrPath = base64;
                                htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(base64));
                                return htmlElementPicture;
                            }
                            else
                                return null;
                        }
                    }
                }
                else if (temp != null)//路徑或URL
                {
                    UrlOrPath = temp.Value;
                    htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(temp.Value));
                    return htmlElementPicture;
                }

                // No decoded bytes, for example when backGroundImage is empty, means no Picture
                // element is returned.
                if (picData == null)
                    return null;

                //轉16進位
                var pictureData = BitConverter.ToString(picData).Replace("-", string.Empty);

                // Bytes are stored as uppercase hex without separators. BitConverter gives
                // 'FF-D8-FF', and removing '-' leaves 'FFD8FF', two characters per byte.
                htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(pictureData));

                return htmlElementPicture;
            }


            return null;

        }
        /// <summary>
        /// 取得條碼二進位資料
        /// </summary>
        private XmlElement GetPictureAttribute(BarCode control)
        {

            // Follows the same source order and output as the ImageBase overload, except that the
            // Base64 data always comes from the barcode's DrawBase64String. A decoding failure is
            // not caught here, so invalid Base64 reaches Export as a FormatException.
            if (control != null)
            {
                XmlElement htmlElementPicture = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.Picture, string.Empty);

                PictureID++;
                htmlElementPicture.SetAttribute(XMLTag.ID, Convert.ToString(PictureID));
                //取得影像檔資料型態
                htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(ImageSourceType.Base64String));
                //取得影像格式
                htmlElementPicture.SetAttribute(XMLTag.FileFormat, "JPG");

                //紀錄ParameterField
                if (!control.ParameterField.Equals(string.Empty))
                {
                    // The parameter value is checked first, as in the ImageBase overload.
                    String pictureBox = _expState.GetParameterFieldValue(control.ParameterField);

                    //如果PictureBox不為空
                    if (IsImageVAlue(pictureBox))
                    {
                        //取得影像檔資料型態
                        UrlOrPath = pictureBox;
                        htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(ImageSourceType.Path));
                        htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(UrlOrPath));
                        return htmlElementPicture;
                    }
                }

                // 由後台表單輸入SVRIMG
                if (control.Tag != null && !control.Tag.Equals(string.Empty))
                {
                    // SVRIMG parsing is the same as in the ImageBase overload, including the null
                    // return when FixImagePath is not set.
                    string[] tagPreProcedure = control.Tag.Split(',');
                    for (int i = 0; i < tagPreProcedure.Length; i++)
                    {
                        if (tagPreProcedure[i].ToUpper().Contains("SVRIMG"))
                        {
                            string[] FixPicturePath = tagPreProcedure[i].Split('=');
                            if (FixPicturePath.Length > 1)
                            {
                                string fixPath = FixPicturePath[FixPicturePath.Length - 1].Replace('"', ' ').Replace(']', ' ').Trim();
                                if (_expState.FixImagePath == null)
                                {
                                    return null;
                                }
                                htmlElementPicture.SetAttribute(XMLTag.DataType, TransferValue.TransFerImageSourceType(ImageSourceType.Path));
                                UrlOrPath = _expState.FixImagePath + fixPath;
                                htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(UrlOrPath));

                                return htmlElementPicture;
                            }
                        }
                    }
                }

                //用來傳回的資料
                //將Image轉byte
                byte[] picData = null;

                //取得影像
                var buffer = control.DrawBase64String();
                // A null or empty drawing leaves picData null, and the method returns null.
                if (buffer != null && !buffer.Equals(string.Empty))
                {
                    string base64 = "";
                    string imageHeader = buffer.Contains("data:image") ? buffer.Split(',')[0] : string.Empty;

                    //設定編碼方法
                    if (imageHeader.Contains("gif"))
                    {
                        htmlElementPicture.SetAttribute(XMLTag.FileFormat, "GIF");
                    }
                    else if (imageHeader.Contains("jpg"))
                    {
                        htmlElementPicture.SetAttribute(XMLTag.FileFormat, "JPG");
                    }
                    else if (imageHeader.Contains("jpeg"))
                    {
                        htmlElementPicture.SetAttribute(XMLTag.FileFormat, "JPG");
                    }
                    else if (imageHeader.Contains("png"))
                    {
                        htmlElementPicture.SetAttribute(XMLTag.FileFormat, "PNG");
                    }
                    else if (imageHeader.Contains("bmp"))
                    {
                        htmlElementPicture.SetAttribute(XMLTag.FileFormat, "BMP");
                    }

                    //取得編碼字串
                    if (buffer.Contains("data:image"))
                    {
                        if (buffer.Split(',').Length > 1)
                            base64 = buffer.Split(',')[1];
                        else
                            return null;
                    }
                    else
                    {
                        base64 = buffer;
                    }

                    //解碼字串
                    picData = Convert.FromBase64String(base64);
                }


                if (picData == null)
                    return null;

                //轉16進位
                var pictureData = BitConverter.ToString(picData).Replace("-", string.Empty);

                // Hex-encoded the same way as in the ImageBase overload.
                htmlElementPicture.AppendChild(this._expState.XmlDoc.CreateCDataSection(pictureData));

                return htmlElementPicture;
            }


            return null;

        }

        /// <summary>
        /// 匯出條碼元素
        /// </summary>
        public XmlElement Export(int x, int y, ControlBase control)
        {
            // X1/Y1 are the control's Location shifted by the caller's offset. For example, offset
            // (10, 20) and Location (5, 5) give X1=15, Y1=25. Width and height are copied
            // unchanged.
            XmlElement htmlElementImage = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.Image, string.Empty);

            int sizeX = control.Location.X + x;
            int sizeY = control.Location.Y + y;

            int sizeW = control.Size.Width;
            int sizeH = control.Size.Height;

            htmlElementImage.SetAttribute(XMLTag.X1, Convert.ToString(sizeX));
            htmlElementImage.SetAttribute(XMLTag.Y1, Convert.ToString(sizeY));
            htmlElementImage.SetAttribute(XMLTag.Width, Convert.ToString(sizeW));
            htmlElementImage.SetAttribute(XMLTag.Height, Convert.ToString(sizeH));

            // The lock spans the Picture ID increment, the read of UrlOrPath and its reset, so
            // another export cannot change either static in between.
            lock (_pictureSync)
            {
            BarCode temp = null;
            ImageBase imageBosControl = null;
            // BarCode is tested before ImageBase, so a control matching BarCode always uses the
            // barcode overload.
            if ((temp = control as BarCode) != null)
            {
                //取得影像
                var htmlElementPicture = this.GetPictureAttribute(temp);
                if (htmlElementPicture == null)
                    return null;

                // A path or URL source is referenced with PictureID -1 and the URL attribute. The
                // Picture element, which holds only the same path, is not attached.
                if (UrlOrPath != null)
                {
                    htmlElementImage.SetAttribute(XMLTag.PictureID, "-1");
                    htmlElementImage.SetAttribute(XMLTag.URL, UrlOrPath);
                }
                else
                {
                    // For embedded data, PictureID is read right after GetPictureAttribute
                    // incremented it, so it equals the attached Picture's ID.
                    htmlElementImage.SetAttribute(XMLTag.PictureID, Convert.ToString(PictureID));
                    htmlElementImage.SetAttribute(XMLTag.URL, "");
                    htmlElementImage.AppendChild(htmlElementPicture);
                }
                // Cleared before returning so the next control starts without a leftover path.
                UrlOrPath = null;
                return htmlElementImage;
            }
            else if ((imageBosControl = control as ImageBase) != null)
            {
                //取得影像
                var htmlElementPicture = this.GetPictureAttribute(imageBosControl);
                if (htmlElementPicture == null)
                    return null;

                if (UrlOrPath != null)
                {
                    htmlElementImage.SetAttribute(XMLTag.PictureID, "-1");
                    htmlElementImage.SetAttribute(XMLTag.URL, UrlOrPath);
                }
                else
                {
                    htmlElementImage.SetAttribute(XMLTag.PictureID, Convert.ToString(PictureID));
                    htmlElementImage.SetAttribute(XMLTag.URL, "");
                    htmlElementImage.AppendChild(htmlElementPicture);
                }
                UrlOrPath = null;
                return htmlElementImage;
            }
            // Controls of neither type produce no element.
            return null;
            }
        }
    }
}
