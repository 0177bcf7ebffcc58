/*
 * Renders an image inside a form control's box from its Value, which holds either base64 image
 * data or a file path or web address, depending on ImageSource. UpdateView and UpdateDesignView
 * draw the box through DrawShape, which clips to the inner area and calls DrawImage; DrawImage
 * then picks one of five layout helpers according to DisplayMode. GetImage loads the image for
 * drawing and caches any image fetched over the network in FirstLoadingBase64String, while
 * GetCurrentImage loads a copy for menu and export use without touching that cache or the error
 * flags. The shared flags InitializationError and _isReloadImage decide whether a failed network
 * fetch is retried; setting Value or clicking the control after a failure re-arms it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    public class ImageBox : ImageBase
    {
        /// <summary>
        /// Stored and exposed through ImagePath; nothing in this class reads it while loading or
        /// drawing.
        /// </summary>
        private string _imagePath;
        private ImageLoadType _imageLoadType;
        private ImageDisplayLayout _displayMode;
        private ImageSourceType _imageSource;
        /// <summary>
        /// Gates the network fetch in GetImage and GetCurrentImage: a failed fetch in GetImage sets
        /// it to false so later repaints stop retrying, and the Value setter or a click while
        /// InitializationError is set turns it back on.
        /// </summary>
        private bool _isReloadImage=true;
        /// <summary>
        /// Base64 PNG copy of the last image downloaded by GetImage, reused on later loads instead
        /// of fetching again; the Value setter clears it so a new address is fetched afresh.
        /// </summary>
        private string FirstLoadingBase64String = string.Empty;
        /// <summary>
        /// 컨트롤 생성자
        /// </summary>
        public ImageBox()
        {
        }

        /// <summary>
        /// Screen-reader text is the accessible name followed by the localized "image" control-type
        /// word from the resources.
        /// </summary>
        public override string GetAccessibleVoiceMessage()
        {
            return AccessibleName + " " + Properties.Resources.acce_msg_ctrl_type_image;
        }

        /// <summary>
        /// 이미지박스 컨트롤을 출력해줍니다.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bDrawValueOnly"></param>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            // A transform field fills Value only while no data-field value has been set, so bound
            // data takes precedence over the transform.
            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true, false);
            }
            // When only values are being redrawn and the control has neither a parameter nor a
            // transform field, its value cannot have changed, so the image is not redrawn.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                return;
            }
            DrawImageBox(g);
            // The required-input error marker is drawn after the image so it sits on top of it.
            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }
            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true, false);
            }            
            // Unlike the transform field, a script field is reapplied on every value update, with
            // no check of IsSetDataFieldValue.
            if (!ScriptField.Equals(string.Empty))
            {
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);
            }            
            // This pass never redraws the image itself; past the early return it only adds the
            // required-error marker.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                return;
            }
            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }
        }

        /// <summary>
        /// 디자인 화면에 이미지박스 컨트롤을 출력해줍니다.
        /// </summary>
        /// <param name="g"></param>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawImageBox(g);
            base.UpdateDesignView(g);
        }

        #region Drawing
        /// <summary>
        /// 이미지 컨트롤을 그립니다.
        /// </summary>
        /// <param name="g"></param>
        private void DrawImageBox(MillimeterGraphics g)
        {
            // The control's box in document coordinates: its absolute location combined with its
            // size.
            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);
            DrawShape(g, controlArea);
        }

        /// <summary>
        /// 마우스 클릭 이벤트 발생 되었을때 발생.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // After a failed load, a click re-enables the network fetch so the next repaint tries
            // the address again.
            if(InitializationError)
            {
                _isReloadImage = true;
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// 마우스 더블클릭 이벤트 발생 되었을때 발생.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        #endregion

        /// <summary>
        /// 메뉴항목을 가져옵니다.
        /// </summary>
        /// <returns></returns>
        public override List<ToolStripMenuItem> GetMenuItems()
        {
            // Builds the two context-menu entries; each carries its command key in Tag.
            List<ToolStripMenuItem> list = new List<ToolStripMenuItem>();
            
            ToolStripMenuItem imageSetting = new ToolStripMenuItem();
            imageSetting.Text = "이미지 설정";
            imageSetting.Tag = "BYCTRL_IMAGEBOX_SET_IMAGE";
            list.Add(imageSetting);

            ToolStripMenuItem imageExtraction = new ToolStripMenuItem();
            imageExtraction.Text = "이미지 추출";
            imageExtraction.Tag = "BYCTRL_IMAGEBOX_GET_IMAGE";
            // GetCurrentImage is called only to test whether an image can be loaded; the copy is
            // disposed at once, and the export entry stays disabled when it returns null. For a
            // web address this may wait on a request with a 10-second timeout.
            Image currentImage = GetCurrentImage();
            if (currentImage != null)
            {
                currentImage.Dispose();
                imageExtraction.Enabled = true;
            }
            else
            {
                imageExtraction.Enabled = false;
            }
            list.Add(imageExtraction);

            return list;
        }

        #region 속성

        /// <summary>
        /// Hidden from the property grid, like the other overrides below that do not apply to an
        /// image control.
        /// </summary>
        [Browsable(false)]
        public override bool InputValueWhenAutoSave { get => base.InputValueWhenAutoSave; set => base.InputValueWhenAutoSave = value; }

        /// <summary>
        /// 이미지박스 컨트롤 사용시 데이터필드 속성값 이미지파일 경로를 사용합니다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("image-path")]
        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }
                
        /// <summary>
        /// 문서에 표시할 이미지의 로딩방법을 설정합니다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("image-load-type")]
        public ImageLoadType ImageLoadType
        {
            get { return _imageLoadType; }
            set { _imageLoadType = value; }
        }

        [Browsable(false)]
        public override string ChangeControlsValueByCondition { get => base.ChangeControlsValueByCondition; set => base.ChangeControlsValueByCondition = value; }
        #endregion


        [Browsable(false)]
        public override bool RequiredInput { get => base.RequiredInput; set => base.RequiredInput = value; }

        [Browsable(false)]
        public string RequiredErrorMessage { get => base.RequiredErrorMessage; set => base.RequiredErrorMessage = value; }

        #region 프로퍼티

        /// <summary>
        /// 표시 방식을 설정합니다.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("표시 방식")]
        [AttributeName("display-mode")]
        [Browsable(false)]
        public ImageDisplayLayout DisplayMode
        {
            get { return _displayMode; }
            set { _displayMode = value; }
        }

        [Category("Behavior")]
        [DisplayName("이미지 참조 방법")]
        [AttributeName("image-source")]
        [Browsable(false)]
        [TypeConverter(typeof(ValueTypesConverter))]
        public ImageSourceType ImageSource
        {
            get { return _imageSource; }
            set { _imageSource = value; }
        }

        /// <summary>
        /// 값
        /// </summary>
        [Category("Data")]
        [DisplayName("값")]
        [AttributeName("value")]
        public override string Value
        {
            get
            {
                return _value;
            }

            set
            {
                // The change is logged in ChangedControls only when there was a previous value,
                // the new one differs and the viewer is initialized, so the initial load is not
                // reported as an edit.
                if (_value != null && !_value.Equals(value) && CheckViewerInitialized())
                    ChangedControls.Add(this, "value", value);
                // A new value clears the error state and re-arms the network fetch, so the next
                // draw tries the new source.
                InitializationError=false;
                _isReloadImage = true;
                _value = value;
                // Inside a repeat section the same value is copied to every repeated instance of
                // this control; a null value is not propagated.
                if (value != null && CheckViewerInitialized() && ContainsInRepeatSection())
                {
                    SetControlValueAllRepeateSection(_value);
                }
                // Dropping the cached download forces the next load to use the new Value rather
                // than the previous image.
                FirstLoadingBase64String = string.Empty;
            }
        }
        #endregion
        #region Drawing

        private void DrawShape(MillimeterGraphics g, Rectangle controlArea)
        {
            // The background fills the whole control area, including border and margin, before the
            // inner area is computed.
            if (BackgroundColorVisible)
                using (SolidBrush brush = new SolidBrush(BackgroundColor))
                {
                    g.FillRectangle(brush, controlArea);
                }

            // The inner drawing area is the control area shrunk by the border width and margin.
            Rectangle drawArea = GetDrawArea(controlArea, BorderWidth, Margin);

            // The clip keeps text and image inside the inner area; the saved clip is restored
            // before the border is drawn so the border is not cut off.
            RectangleF savedClip = SetClipRect(g, drawArea);


            // Inner text is drawn before the image, so the image paints over it wherever the two
            // overlap.
            if (TextVisible)
            {
                DrawImageInnerText(g, controlArea);
            }

            DrawImage(g, drawArea);

            ResetClipRect(g, savedClip);

            Cell cell = ParentElement as Cell;

            // The border is drawn only when the control is not placed inside a table Cell.
            if (BorderVisible && cell == null)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    // BorderWidth is converted from points to pixels, and the integer dash style
                    // is cast straight to DashStyle.
                    pen.Width = Unit.Pt2Pixel(BorderWidth);
                    pen.DashStyle = (DashStyle)BorderDashStyle;

                    g.DrawRectangle(pen, controlArea);
                }
            }
        }

        /// <summary>
        /// Error marker: a dark-red 2-unit rectangle around the draw area crossed by both
        /// diagonals.
        /// </summary>
        private void DrawImageError(MillimeterGraphics g, Rectangle drawImageArea)
        {
            using (var pen = new Pen(Color.FromArgb(200, 0, 0)))
            {
                pen.Width = 2;

                g.DrawRectangle(pen, drawImageArea);
                g.DrawLine(pen, new Point(drawImageArea.Left, drawImageArea.Top), new Point(drawImageArea.Right, drawImageArea.Bottom ));
                g.DrawLine(pen, new Point(drawImageArea.Right, drawImageArea.Top), new Point(drawImageArea.Left, drawImageArea.Bottom ));
            }
        }

        private void DrawImageDisplay(MillimeterGraphics g, Rectangle drawImageArea, Image image)
        {
            // Any DisplayMode value not listed here draws nothing.
            switch (DisplayMode)
            {
                // 축소 옵션이 없음.
                case ImageDisplayLayout.None:
                    DrawImageForDisplayModeNone(g, image, drawImageArea);
                    break;
                case ImageDisplayLayout.Center:
                    DrawImageForDisplayModeCenter(g, image, drawImageArea);
                    break;
                case ImageDisplayLayout.Stretch:
                    DrawImageForDisplayModeStretch(g, image, drawImageArea);
                    break;
                case ImageDisplayLayout.Tile:
                    DrawImageForDisplayModeTile(g, image, drawImageArea);
                    break;
                case ImageDisplayLayout.Zoom:
                    DrawImageForDisplayModeZoom(g, image, drawImageArea);
                    break;
            }
        }

        private void DrawImage(MillimeterGraphics g, Rectangle drawImageArea)
        {
            // An empty Value draws no image at all, not even the placeholder.
            if (!string.IsNullOrEmpty(this.Value))
            {
                using (Image image = GetImage())
                {
                    if (image == null)
                    {
                        return;
                    }
                    
                    // GetImage leaves InitializationError set when loading failed and it returned
                    // the refresh placeholder; the red cross is drawn and the placeholder is
                    // centred on it, ignoring DisplayMode.
                    if (InitializationError)
                    {
                        DrawImageError(g, drawImageArea);
                        DrawImageForDisplayModeCenter(g, image, drawImageArea);
                        return;
                    }

                    GetHostControl();

                    FormDocument FormDocument = GetFormDocument(this);

                    // Dummy becomes false when the document asks to exclude control values from
                    // drawing; with ValueHideOnEditing that is one of the two cases in which the
                    // image is still drawn.
                    bool Dummy = true;
                    if (FormDocument != null)
                    {
                        if (FormDocument.CaseOfExcludeControlValueDraw)
                        {
                            Dummy = false;
                        }
                    }
                    // With ValueHideOnEditing set, the image appears only in design mode or when
                    // the document excludes control values; otherwise it is always drawn.
                    if (ValueHideOnEditing)
                    {
                        if (IsDesignMode || Dummy == false) // DesignMode
                        {
                            DrawImageDisplay(g, drawImageArea, image);
                            return;
                        }
                    }
                    else
                    {
                        DrawImageDisplay(g, drawImageArea, image);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current image as a base64 string by first saving it to PNG bytes; an empty
        /// Value or an image that fails to load gives an empty string.
        /// </summary>
        public string GetCurrentImageToBase64String()
        {
            Image result = null;
            string encodedImageString = string.Empty;
            if (string.IsNullOrEmpty(this.Value))
            {
                return string.Empty;
            }
            // The image from GetCurrentImage belongs to this method and is disposed by the using
            // block after encoding.
            result = GetCurrentImage();
            if (result != null)
            {
                using (result)
                using (MemoryStream m = new MemoryStream())
                {
                    result.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                    byte[] imageBytes = m.ToArray();
                    encodedImageString = ImageToBase64String(imageBytes, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
            return encodedImageString;
        }

        /// <summary>
        /// Loads a fresh image from Value for callers that own and dispose it. It follows the same
        /// source rules as GetImage, but it does not update FirstLoadingBase64String,
        /// InitializationError or _isReloadImage, and it returns null instead of the placeholder
        /// when loading fails.
        /// </summary>
        public Image GetCurrentImage()
        {
            Image result = null;
            switch (ImageSource)
            {
                case ImageSourceType.Base64String:
                    result = Base64StringToImage(this.Value);
                    // Value is treated as base64 first; only when decoding yields nothing, or an
                    // earlier load failed, is it tried as a file path and then as a web address.
                    if (result==null || InitializationError)
                    {
                        if (File.Exists(Value))
                        {
                            result = Image.FromFile(Value, false);
                        }
                        else
                        {
                            // For the base64 source a network fetch is attempted only after an
                            // error has been recorded, no cached download exists and fetching is
                            // re-armed; otherwise the cached download is decoded.
                            if (this.FirstLoadingBase64String.Equals(string.Empty) && InitializationError)
                            {
                                try
                                {
                                    if (_isReloadImage)
                                    {
                                        System.Net.WebRequest webRequest = System.Net.WebRequest.Create(Value);
                                        webRequest.Timeout = 10000;
                                        using (var webResponse = webRequest.GetResponse())
                                        using (var stream = webResponse.GetResponseStream())
                                        {
                                            result = Bitmap.FromStream(stream);
                                            using (var m = new MemoryStream())
                                            {
                                                result.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    return null;
                                }
                                
                            }
                            else
                            {
                                result = Base64StringToImage(this.FirstLoadingBase64String);
                            }
                            
                        }
                    }
                    break;
                // For the path source Value is tried as a local file first; if no file exists
                // there, the cached download is used, or the value is fetched as a web address
                // when nothing is cached.
                case ImageSourceType.Path:
                    if (File.Exists(Value))
                    {
                        result = Image.FromFile(Value, false);
                    }
                    else
                    {
                        // Any exception from the request or image decoding makes this method
                        // return null.
                        if (this.FirstLoadingBase64String.Equals(string.Empty))
                        {
                            try
                            {
                                if (_isReloadImage)
                                {
                                    System.Net.WebRequest webRequest = System.Net.WebRequest.Create(Value);
                                    webRequest.Timeout = 10000;
                                    using (var webResponse = webRequest.GetResponse())
                                    using (var stream = webResponse.GetResponseStream())
                                    {
                                        result = Bitmap.FromStream(stream);
                                        using (var m = new MemoryStream())
                                        {
                                            result.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                                        }
                                    }
                                }
                            }
                            catch(Exception)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            result = Base64StringToImage(this.FirstLoadingBase64String);
                        }
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Loads the image used for drawing. It returns either the real image or the refresh_32
        /// placeholder and never null, and it keeps InitializationError, _isReloadImage and the
        /// download cache up to date. The caller disposes the result.
        /// </summary>
        private Image GetImage()
        {
            Image result = null;
            switch (ImageSource)
            {
                case ImageSourceType.Base64String:
                    // Same order as GetCurrentImage: base64 decode, then local file, then cached
                    // download or web fetch.
                    result = Base64StringToImage(this.Value);
                    if (result == null || InitializationError)
                    {
                        if (File.Exists(Value))
                        {
                            result = Image.FromFile(Value, false);
                        }
                        else
                        {
                            if (this.FirstLoadingBase64String.Equals(string.Empty) && InitializationError)
                            {
                                try
                                {
                                    if (_isReloadImage)
                                    {
                                        System.Net.WebRequest webRequest = System.Net.WebRequest.Create(Value);
                                        webRequest.Timeout = 10000;
                                        using (var webResponse = webRequest.GetResponse())
                                        using (var stream = webResponse.GetResponseStream())
                                        {
                                            result = Bitmap.FromStream(stream);
                                            using (var m = new MemoryStream())
                                            {
                                                result.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                                                byte[] imageBytes = m.ToArray();
                                                // The downloaded image is stored as base64 PNG so
                                                // later repaints decode it from memory instead of
                                                // issuing another request.
                                                this.FirstLoadingBase64String = ImageToBase64String(imageBytes, System.Drawing.Imaging.ImageFormat.Png);
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // On a failed download the error is recorded and fetching is
                                    // switched off, so repaints show the error marker without
                                    // retrying until a click or a new Value.
                                    InitializationError = true;
                                    _isReloadImage = false;
                                }

                            }
                            else
                            {
                                result = Base64StringToImage(this.FirstLoadingBase64String);
                            }
                            
                        }
                        // Any successful load clears an error recorded earlier.
                        if (result != null)
                        {
                            InitializationError = false;
                        }
                        
                    }
                    break;
                case ImageSourceType.Path:
                    if (File.Exists(Value))
                    {
                        result = Image.FromFile(Value, false);
                    }
                    else
                    {
                        // Unlike the base64 branch, the path branch fetches whenever nothing is
                        // cached, even if no error was recorded before.
                        if (this.FirstLoadingBase64String.Equals(string.Empty))
                        {
                            try
                            {
                                if (_isReloadImage)
                                {
                                    System.Net.WebRequest webRequest = System.Net.WebRequest.Create(Value);
                                    webRequest.Timeout = 10000;
                                    using (var webResponse = webRequest.GetResponse())
                                    using (var stream = webResponse.GetResponseStream())
                                    {
                                        result = Bitmap.FromStream(stream);
                                        using (var m = new MemoryStream())
                                        {
                                            result.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                                            byte[] imageBytes = m.ToArray();
                                            this.FirstLoadingBase64String = ImageToBase64String(imageBytes, System.Drawing.Imaging.ImageFormat.Png);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                InitializationError = true;
                                _isReloadImage = false;
                            }
                        }
                        else
                        {
                            result = Base64StringToImage(this.FirstLoadingBase64String);
                        }
                        if (result != null)
                        {
                            InitializationError = false;
                        }
                    }
                    break;
            }

            // A missing image or a remaining error gives the refresh_32 placeholder, so DrawImage
            // always has something to draw and checks InitializationError to add the red cross.
            if (result == null || InitializationError)
            {
                result = Properties.Resources.refresh_32;
            }
            else
            {
                InitializationError = false;
            }

            return result;
        }

        /// <summary>
        /// Repeats the image across the draw area; edge tiles are trimmed so that only the top-left
        /// part of the image fills the leftover space.
        /// </summary>
        private void DrawImageForDisplayModeTile(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96);
            foreach (Rectangle rect in GetDrawTileRectangle(drawImageArea, imageSize))
            {
                Rectangle imageAreaInImage = new Rectangle(0, 0, rect.Width, rect.Height);
                g.DrawImage(image, rect, imageAreaInImage, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Returns one rectangle per tile, row by row from the area's top-left corner. For example,
        /// a 250 by 100 area with a 100 by 100 image gives rowCount 3 and columnCount 1, producing
        /// tiles at x 0, 100 and 200, the last trimmed to width 50.
        /// </summary>
        private List<Rectangle> GetDrawTileRectangle(Rectangle drawImageArea, Size imageSize)
        {
            List<Rectangle> rc = new List<Rectangle>();
            // rowCount counts tiles across the width and columnCount counts tiles down the height;
            // both round up so that a partial tile is included.
            int rowCount = (int)Math.Ceiling((float)drawImageArea.Width / (float)imageSize.Width);
            int columnCount = (int)Math.Ceiling((float)drawImageArea.Height / (float)imageSize.Height);

            int endImageWidth = imageSize.Width;
            int endImageHeight = imageSize.Height;

            int x = drawImageArea.X;
            int y = drawImageArea.Y;
            for (int i = 0; i < columnCount; i++)
            {
                // Tiles that run past the bottom are cut to the remaining height; a tile at y 50
                // of height 100 in an area ending at 120 becomes 70 high.
                if ((y + imageSize.Height) > drawImageArea.Bottom)
                {
                    endImageHeight = imageSize.Height - (y + imageSize.Height - drawImageArea.Bottom);
                }

                for (int j = 0; j < rowCount; j++)
                {
                    // Tiles that run past the right edge are cut the same way; x 200, width 100
                    // and right edge 250 give width 50.
                    if ((x + imageSize.Width) > drawImageArea.Right)
                    {
                        endImageWidth = imageSize.Width - (x + imageSize.Width - drawImageArea.Right);
                    }

                    rc.Add(new Rectangle(x, y, endImageWidth, endImageHeight));

                    x += imageSize.Width;
                }

                // At the start of each new row x and the tile width are reset, while a trimmed
                // height carries over, which only affects rows that are already past the bottom.
                y += imageSize.Height;
                x = drawImageArea.X;
                endImageWidth = imageSize.Width;
            }
            return rc;
        }

        /// <summary>
        /// Scales the image to fit the area with its aspect ratio kept, centring it along the axis
        /// that has room to spare.
        /// </summary>
        private void DrawImageForDisplayModeZoom(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96);
            float rate = (float)drawImageArea.Width / (float)drawImageArea.Height;
            // An image wider than the area in ratio fits the width. A 200 by 100 area (rate 2)
            // with a 400 by 100 image (ratio 4) gets height 200 × 0.25 = 50, shifted down by (100
            // − 50) / 2 = 25.
            if ((float)imageSize.Width / (float)imageSize.Height > rate)
            {
                float x = (float)imageSize.Height / (float)imageSize.Width;
                int s = (int)(drawImageArea.Width * x);
                if (drawImageArea.Height > s)
                {
                    drawImageArea.Y = drawImageArea.Y + (drawImageArea.Height - s) / 2;
                }
                drawImageArea.Height = s;
            }
            else
            {
                // Otherwise it fits the height: a 100 by 200 image in the same area gets width 100
                // × 0.5 = 50, shifted right by (200 − 50) / 2 = 75.
                float rate2 = (float)imageSize.Width / (float)imageSize.Height;
                int value = (int)(drawImageArea.Height * rate2);
                if (drawImageArea.Width > value)
                {
                    drawImageArea.X = drawImageArea.X + (drawImageArea.Width - value) / 2;
                }
                drawImageArea.Width = value;
            }
            g.DrawImage(image, drawImageArea);
        }

        /// <summary>
        /// Draws the whole image scaled to fill the entire draw area, ignoring its aspect ratio.
        /// </summary>
        private void DrawImageForDisplayModeStretch(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96);
            if (drawImageArea.Width < imageSize.Width)
            {
                imageSize.Width = drawImageArea.Width;
            }
            if (drawImageArea.Height < imageSize.Height)
            {
                imageSize.Height = drawImageArea.Height;
            }
            g.DrawImage(image, drawImageArea);
        }

        /// <summary>
        /// Places the image at its natural size in the centre of the area; along any axis where it
        /// is larger than the area, the middle part of the image is shown.
        /// </summary>
        private void DrawImageForDisplayModeCenter(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96);
            Point imagePoint = new Point(0, 0);
            // For an image 160 wide in an area 100 wide, the source starts at x 30 and 100 units
            // are shown; an image 60 wide instead moves the destination right by 20 and narrows it
            // to 60.
            if (drawImageArea.Width < imageSize.Width)
            {
                imagePoint.X = (imageSize.Width - drawImageArea.Width) / 2;
                imageSize.Width = drawImageArea.Width;
            }
            else
            {
                drawImageArea.X = drawImageArea.X + (drawImageArea.Width - imageSize.Width) / 2;
                drawImageArea.Width = imageSize.Width;
            }
            if (drawImageArea.Height < imageSize.Height)
            {
                imagePoint.Y = (imageSize.Height - drawImageArea.Height) / 2;
                imageSize.Height = drawImageArea.Height;
            }
            else
            {
                drawImageArea.Y = drawImageArea.Y + (drawImageArea.Height - imageSize.Height) / 2;
                drawImageArea.Height = imageSize.Height;
            }
            Rectangle imageAreaInImage = new Rectangle(imagePoint.X, imagePoint.Y, imageSize.Width, imageSize.Height);
            g.DrawImage(image, drawImageArea, imageAreaInImage, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Draws the image at natural size anchored at the top-left corner of the area, cropping
        /// its right and bottom parts when it is larger and shrinking the destination when it is
        /// smaller.
        /// </summary>
        private void DrawImageForDisplayModeNone(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96);
            if (drawImageArea.Width < imageSize.Width)
            {
                imageSize.Width = drawImageArea.Width;
            }
            else
            {
                drawImageArea.Width = imageSize.Width;
            }
            if (drawImageArea.Height < imageSize.Height)
            {
                imageSize.Height = drawImageArea.Height;
            }
            else
            {
                drawImageArea.Height = imageSize.Height;
            }
            Rectangle imageAreaInImage = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
            g.DrawImage(image, drawImageArea, imageAreaInImage, GraphicsUnit.Pixel);
        }
        #endregion
    }
}
