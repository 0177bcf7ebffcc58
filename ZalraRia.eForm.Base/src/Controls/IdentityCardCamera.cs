/*
 * Implements a form control that holds one image, obtained from a camera overlay, a local file, a
 * file path or an http(s) URL, and draws it inside the control's area together with a camera icon.
 * A run-time click opens an action panel on the host page, and its buttons lead to a CameraControl
 * overlay, a file dialog, deletion or closing; these handlers remove the panel and lift the page's
 * mouse lock again. The Value setter turns whatever is assigned into the Base64 cache in
 * _base64ImageData, and DrawImage decodes that cache on every redraw. In Path mode, captured
 * photos are written into a DataImage folder under local application data, and Value keeps the
 * file path. The host captured in OnMouseClick is read later by the camera and enable/disable
 * steps, so the panel must be opened by a click before those run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    ///   카메라를 통해 읽어온 신분증 이미지를 저장할 수 있는 컨트롤입니다.
    /// </summary>
    public class IdentityCardCamera : ZalraRia.eForm.Base.Controls.ImageBase, IEasyInput
    {
        /// <summary>
        /// Icon edge length in the form's units. DrawIcon converts it to pixels at the current zoom
        /// rate, and it applies the same conversion to its 10-unit offset.
        /// </summary>
        private const int CAMERA_ICON_SIZE = 50;

        /// <summary>
        /// Capture overlay from the latest ImageOpenForCamera call. It stays set after the camera
        /// closes, and the close and delete buttons call ExitCamera on it whenever it is present.
        /// </summary>
        private CameraControl _cameraControl;
        /// <summary>
        /// Action panel built anew on each run-time click. Only the LostFocus handler sets it back
        /// to null.
        /// </summary>
        private CameraOpenPanel _cameraOpenPanel;
        /// <summary>
        /// Host captured in OnMouseClick. ImageOpenForCamera and SetEnableInHostChildControls read
        /// it instead of calling GetHostControl, so a click must have happened before they run.
        /// </summary>
        private Control _hostConrol;
        private int _inputControlOrder;
        private bool _showControlIconOnPrintOrSaveImage;
        private ZalraRia.eForm.Base.ValueTypes.CameraDisplayLayout _displayMode;
        private bool _saveOriginalCameraImage;
        private ZalraRia.eForm.Base.ValueTypes.ImageSourceType _imageSource;

        /// <summary>
        ///   카메라 촬영 후 저장되는 파일이름을 지정합니다.
        /// </summary>
        private string _imageFileNameWhenSaving;

        private ZalraRia.eForm.Base.ValueTypes.ImageSaveType _imageFileFormatWhenSaving;
        private bool _galleryEnable;

        /// <summary>
        ///   이미지를 Stream화한 Data을 Base64로 변환한 Data입니다.
        /// </summary>
        private string _base64ImageData = string.Empty;

        /// <summary>
        ///   생성자
        /// </summary>
        public IdentityCardCamera()
        {
        }

        /// <summary>
        ///   개체 초기화 시 필요한 로직을 수행합니다.
        /// </summary>
        /// <param name="xmlElement">
        ///   XML Element
        /// </param>
        public override void InitializeObject(System.Xml.XmlElement xmlElement)
        {
            base.InitializeObject(xmlElement);
            // The control is registered for ordered input only at run time and only with an order
            // above zero. An enclosing ExternalGroup takes precedence over the section. If another
            // control already holds the same order number, the first one keeps it and this one is
            // not added.
            if (!this.IsDesignMode && this.InputControlOrder > 0)
            {
                ZalraRia.eForm.Base.Document.SectionElementBase sectionElement = ControlBase.GetSection(this);
                ZalraRia.eForm.Base.Controls.ExternalGroup externalGroup = ControlBase.GetExternalGroup(this);
                if (externalGroup != null)
                {
                    if (!externalGroup.InputControlList.ContainsKey(this.InputControlOrder))
                    {
                        externalGroup.InputControlList.Add(this.InputControlOrder, this);
                    }
                }
                else if (sectionElement != null)
                {
                    if (!sectionElement.InputControlList.ContainsKey(this.InputControlOrder))
                    {
                        sectionElement.InputControlList.Add(this.InputControlOrder, this);
                    }
                }
            }
        }

        /// <summary>
        ///   현재 컨트롤의 성격을 반영하여 적절한 접근성 지원 음성 메시지를 반환합니다.
        /// </summary>
        /// <returns>
        ///   접근성 지원 음성 메시지
        /// </returns>
        public override string GetAccessibleVoiceMessage()
        {
            // The control-type text from the resources is appended after a space. A null
            // AccessibleName concatenates as empty, so only the space and that text remain.
            return this.AccessibleName + " " + ZalraRia.eForm.Base.Properties.Resources.acce_msg_ctrl_type_camera;
        }

        /// <summary>
        ///   컨트롤의 뷰 업데이트시 호출되는 메서드입니다.
        /// </summary>
        /// <param name="g">
        ///   화면에 표시되는 페이지를 그리는 Graphics 클래스의 인스턴스입니다.
        /// </param>
        /// <param name="bDrawValueOnly">
        ///   값을 제외한 컨트롤 Background , 글자등을 변경하지 않은 경우 True 미세입니다.
        /// </param>
        public override void UpdateView(
            ZalraRia.eForm.Base.MillimeterGraphics g,
            bool bDrawValueOnly = false)
        {
            if (this.IsUpdateSkipCase(g) == true)
            {
                return;
            }

            // When only the value is redrawn, a control bound to neither a ParameterField nor a
            // TransformField stops here. A value-only redraw therefore repaints this control only
            // when it is bound to one of those fields.
            if (bDrawValueOnly == true && string.IsNullOrEmpty(this.ParameterField)
                && string.IsNullOrEmpty(this.TransformField))
            {
                return;
            }

            // Background, text, image and icon are drawn first and the required-error marking
            // afterwards, so the marking sits on top; the base class draws last.
            this.DrawCamera(g);
            if (this.RequiredError == true)
            {
                this.DrawRequiredErrorArea(g);
            }

            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (this.IsUpdateSkipCase(g) == true)
            {
                return;
            }

            // Uses the same two guards as UpdateView but repaints only the required-error marking,
            // leaving the image, text and icon as they were drawn.
            if (bDrawValueOnly == true && string.IsNullOrEmpty(this.ParameterField)
                && string.IsNullOrEmpty(this.TransformField))
            {
                return;
            }

            if (this.RequiredError == true)
            {
                this.DrawRequiredErrorArea(g);
            }
        }
        /// <summary>
        ///   Designer에서 폼을 그려줄 때 호출되는 메서드입니다.
        /// </summary>
        /// <param name="g">
        ///   화면에 표시되는 페이지를 그리는 Graphics 클래스의 인스턴스입니다.
        /// </param>
        public override void UpdateDesignView(ZalraRia.eForm.Base.MillimeterGraphics g)
        {
            // Design view always draws the full shape, without the skip and binding checks used at
            // run time.
            this.DrawCamera(g);
            base.UpdateDesignView(g);
        }

        #region 카메라 기능
        /// <summary>
        ///   카메라 컨트롤을 그려주는 메서드입니다.
        /// </summary>
        /// <param name="g">
        ///   화면에 표시되는 페이지를 그리는 Graphics 클래스의 인스턴스입니다.
        /// </param>
        private void DrawCamera(ZalraRia.eForm.Base.MillimeterGraphics g)
        {
            // DrawIcon converts this same rectangle with Decimillimeter2Pixel, so the shape here
            // is laid out in the form's decimillimeter units rather than in pixels.
            Rectangle controlArea = new Rectangle(this.AbsoluteLocation, this.Size);
            this.DrawShape(g, controlArea);
        }

        /// <summary>
        ///   마우스클릭시 호출되는 메서드입니다.
        /// </summary>
        /// <param name="e"></param> 
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            // Clicks do nothing in design mode or on a hidden or disabled control.
            if (this.IsDesignMode == true)
            {
                return;
            }

            if (this.Visible == false)
            {
                return;
            }

            if (this.Enable == false)
            {
                return;
            }

            // Focus moves to this control on a PageViewBase host before the CheckForParentEnable
            // test, so even a click that goes no further still selects the control.
            if (this.GetHostControl() as ZalraRia.eForm.Base.PageViewBase != null)
            {
                (this.GetHostControl() as ZalraRia.eForm.Base.PageViewBase).SetFocusByControl(this);
            }

            // When CheckForParentEnable returns true, the click ends after the focus change and no
            // panel opens.
            if (this.CheckForParentEnable())
            {
                return;
            }

            // The host is stored in _hostConrol because the camera and enable/disable steps read
            // it later rather than asking for it again.
            Control parent = this.GetHostControl();
            this._hostConrol = parent;
            float cameraZoomRate = this.GetZoomRate();

            this._cameraOpenPanel = new CameraOpenPanel();
            // The panel covers the control's area grown by 3 units on each axis. Both its size and
            // its location are converted from form units to pixels at the current zoom rate, so
            // the panel lines up with the control as drawn.
            this._cameraOpenPanel.Size =
                ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(Size.Add(this.Size, new Size(3, 3)), cameraZoomRate);
            this._cameraOpenPanel.Location =
                ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(this.AbsoluteLocation, cameraZoomRate);
            // The local-file button is hidden unless GalleryEnable is set, and the delete button
            // is hidden while no image data is cached, so the panel offers only the actions that
            // apply.
            if (this.GalleryEnable == false)
            {
                this._cameraOpenPanel.BtnLocalFile.Visible = false;
            }

            if (this._base64ImageData == null || this._base64ImageData == string.Empty)
            {
                this._cameraOpenPanel.BtnDelete.Visible = false;
            }

            // A new panel is built on every click, so these handlers are attached to a fresh
            // instance each time and do not accumulate on one panel.
            this._cameraOpenPanel.BtnCamera.MouseClick += new MouseEventHandler(this.ImageOpenForCamera);
            this._cameraOpenPanel.BtnLocalFile.MouseClick += new MouseEventHandler(this.ImageOpenForFile);
            this._cameraOpenPanel.BtnDelete.MouseClick += new MouseEventHandler(this.ImageDeleteForData);
            this._cameraOpenPanel.BtnClose.MouseClick += new MouseEventHandler(this.BtnClose_MouseClick);

            this._cameraOpenPanel.LostFocus += new EventHandler(this._cameraOpenPanel_LostFocus);

            this._cameraOpenPanel.CameraOpenPanelButtonSetting();

            parent.Controls.Add(this._cameraOpenPanel);

            // While the panel is open, IsMouseLock is set on the page and on its mirror view, or
            // on its original view when there is no mirror, and that linked view is repainted.
            if (parent as ZalraRia.eForm.Base.PageViewBase != null)
            {
                if (parent as ZalraRia.eForm.Base.PageViewBase != null)
                {
                    (parent as ZalraRia.eForm.Base.PageViewBase).IsMouseLock = true;
                    if ((parent as ZalraRia.eForm.Base.PageViewBase).MirrorPageView != null)
                    {
                        (parent as ZalraRia.eForm.Base.PageViewBase).MirrorPageView.IsMouseLock = true;
                        (parent as ZalraRia.eForm.Base.PageViewBase).MirrorPageView.Invalidate(true);
                    }
                    else if ((parent as ZalraRia.eForm.Base.PageViewBase).OriginalView != null)
                    {
                        (parent as ZalraRia.eForm.Base.PageViewBase).OriginalView.IsMouseLock = true;
                        (parent as ZalraRia.eForm.Base.PageViewBase).OriginalView.Invalidate(true);
                    }
                }
            }

            // Focusing the panel last means the LostFocus handler attached above fires once focus
            // leaves it, and that handler closes the panel.
            this._cameraOpenPanel.Focus();
        }
        
        private void BtnClose_MouseClick(object sender, MouseEventArgs e)
        {
            // If a CameraControl has been created, ExitCamera is called on it before the panel is
            // removed.
            if (this._cameraControl != null)
            {
                // OpenPanel on CameraControl 시 Close 버튼 Click으로 인하여 Close
                this._cameraControl.ExitCamera();
            }

            Control parent = this.GetHostControl();
            if (this._cameraOpenPanel != null)
            {
                parent.Controls.Remove(this._cameraOpenPanel);
            }

            // The host is repainted together with its children. Then the page mouse lock is
            // lifted, and the controls disabled by ImageOpenForCamera are enabled again.
            parent.Invalidate(true);

            this.PageMouseLock(parent, false);
            this.SetEnableInHostChildControls(true);
        }
        
        public void _cameraOpenPanel_LostFocus(object sender, EventArgs e)
        {
            // Focus moving to one of the panel's own buttons also raises LostFocus. In that case
            // the panel must stay open, while it ContainsFocus, so that the button's click handler
            // can run (Mono raises LostFocus before the button counts as Focused).
            if (this._cameraOpenPanel != null && !this._cameraOpenPanel.ContainsFocus)
            {
                // Only a PageViewBase host is cleaned up here; for any other host the panel stays
                // in place and the field keeps its reference.
                ZalraRia.eForm.Base.PageViewBase parent = this.GetHostControl() as ZalraRia.eForm.Base.PageViewBase;
                if (parent == null)
                {
                    return;
                }

                // The panel is removed from the mirror view, the original view and the host in
                // turn, and Controls.Remove does nothing for a collection that does not hold it.
                // Setting the field to null afterwards makes later close and delete handlers skip
                // the removal.
                if (parent.MirrorPageView != null)
                {
                    parent.MirrorPageView.Controls.Remove(this._cameraOpenPanel);
                }

                if (parent.OriginalView != null)
                {
                    parent.OriginalView.Controls.Remove(this._cameraOpenPanel);
                }

                parent.Controls.Remove(this._cameraOpenPanel);
                this._cameraOpenPanel = null;

                parent.Invalidate(true);

                this.PageMouseLock(parent, false);
                this.SetEnableInHostChildControls(true);
            }
        }
        
        private void SetEnableInHostChildControls(bool isEnabled)
        {
            // A null or non-PageViewBase host fails the is test, so the method returns at once
            // without changing anything.
            Control parent = this._hostConrol;
            if (!(parent is PageViewBase))
            {
                return;
            }

            if ((parent as PageViewBase).OriginalView != null
                && (parent as PageViewBase).OriginalView.Controls.Count > 0)
            {
                // The children of the original view, the mirror view and the host itself are
                // switched in turn. Any CameraControl is skipped, so the live camera overlay stays
                // usable while everything else is disabled.
                foreach (Control item in (parent as PageViewBase).OriginalView.Controls)
                {
                    if (!(item is CameraControl))
                        item.Enabled = isEnabled;
                }
            }

            if ((parent as PageViewBase).MirrorPageView != null
                && (parent as PageViewBase).MirrorPageView.Controls.Count > 0)
            {
                foreach (Control item in (parent as PageViewBase).MirrorPageView.Controls)
                {
                    if (!(item is CameraControl))
                        item.Enabled = isEnabled;
                }
            }

            if (parent.Controls.Count > 0)
            {
                foreach (Control item in parent.Controls)
                {
                    if (!(item is CameraControl))
                        item.Enabled = isEnabled;
                }
            }
        }

        /// <summary>
        ///   촬영하기 기능을 수행하는 메서드입니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageOpenForCamera(object sender, MouseEventArgs e)
        {
            // The action panel is removed before the overlay is created, so only the overlay
            // remains on the host.
            Control parent = this._hostConrol;
            parent.Controls.Remove(this._cameraOpenPanel);
            // A new CameraControl is created for each capture. Its OK, Cancel and image-delete
            // events lead to the handlers below, which close the camera and restore the page.
            this._cameraControl = new CameraControl();
            this._cameraControl.OnOk += new EventHandler(this.CameraControl_OnOk);
            this._cameraControl.OnCancel += new EventHandler(this.CameraControl_OnCancel);
            this._cameraControl.OnImageDelete += new EventHandler(this._cameraControl_OnImageDelete);

            // The overlay is centred horizontally in the host's width. Vertically it is centred in
            // the grandparent's height and then moved by minus the grandparent's DisplayRectangle
            // Y. For example, a grandparent 800 high, an overlay 400 high and a DisplayRectangle Y
            // of -300 give 800/2 - 400/2 + 300 = 500. The host must have a parent here, because
            // parent.Parent is read without a check.
            var dRectangle = parent.Parent.DisplayRectangle;
            int coordinaryy = dRectangle.Location.Y;
            
            this._cameraControl.Location = new Point(
                parent.Size.Width / 2 - this._cameraControl.Size.Width / 2,
                parent.Parent.Size.Height / 2 - this._cameraControl.Size.Height / 2 - coordinaryy);
            
            // BringToFront places the overlay above the page's other child controls, which the
            // next call then disables while the camera is open.
            parent.Controls.Add(this._cameraControl);
            this._cameraControl.BringToFront();
            
            this.SetEnableInHostChildControls(false);
        }
        
        /// <summary>
        ///   로컬 파일 기능을 수행하는 메서드입니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageOpenForFile(object sender, MouseEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // The filter limits the dialog to JPEG, PNG and GIF files.
                openFileDialog.Filter = "Image files (*.jpg, *.jpeg, *.png, *.gif) | *.jpg; *.jpeg; *.png; *.gif";

                Control parent = this.GetHostControl();
                // The panel is removed before the dialog is shown, so it is gone whether the user
                // picks a file or cancels.
                parent.Controls.Remove(this._cameraOpenPanel);
                if (DialogResult.OK == openFileDialog.ShowDialog())
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The file is re-encoded in its own RawFormat into memory and assigned to
                        // Value as Base64 text. That text is neither an existing path nor an
                        // http(s) URL, so the Value setter keeps it as both the value and the
                        // cached image data.
                        using (Image image = Image.FromFile(openFileDialog.FileName))
                        {
                            image.Save(ms, image.RawFormat);
                            this.Value = this.ImageToBase64String(ms.ToArray(), image.RawFormat);
                            if (this.CheckViewerInitialized() == true)
                            {
                                this.IsProtectingUserEntryValue = true;
                            }

                            if (!string.IsNullOrEmpty(this.ParameterField) && this.GlobalParameterValueSync == true)
                            {
                                this.SynchronizeGlobalParameterValue(this.ParameterField, this.Value);
                            }
                        }
                    }
                    // In Path mode, the Base64 value set above is replaced by the chosen file's
                    // name, and the Value setter then reloads that file to rebuild the cache.
                    if (this.ImageSource == ZalraRia.eForm.Base.ValueTypes.ImageSourceType.Path)
                    {
                        this.Value = openFileDialog.FileName;
                    }

                    parent.Invalidate(true);
                }

                // Only the page mouse lock is lifted here, because opening a file never disabled
                // the host's child controls.
                this.PageMouseLock(parent, false);
            }
        }
        
        /// <summary>
        ///   삭제 기능을 수행하는 메서드입니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageDeleteForData(object sender, MouseEventArgs e)
        {
            if (this._cameraControl != null)
            {
                // OpenPanel on CameraControl 시 Close 버튼 Click으로 인하여 Close
                this._cameraControl.ExitCamera();
            }
            // Nothing happens when Value is empty, and in that case the panel stays open.
            if (!string.IsNullOrEmpty(this.Value))
            {
                Control parent = this.GetHostControl();
                if (this._cameraOpenPanel != null)
                {
                    parent.Controls.Remove(this._cameraOpenPanel);
                }

                // A file is deleted only when Value names an existing file and its path contains
                // the configured save name. For example, with the save name "card", a Value ending
                // in DataImage\card.png is deleted, while one ending in CameraImage0.png is kept.
                // With no save name configured, no file is deleted here.
                if (System.IO.File.Exists(this.Value) && !string.IsNullOrEmpty(this.ImageFileNameWhenSaving) && this.Value.Contains(this.ImageFileNameWhenSaving))
                {
                    System.IO.File.Delete(this.Value);
                }

                // Value and the cached Base64 data are both cleared, so DrawImage draws nothing
                // and the next panel hides its delete button.
                this.Value = string.Empty;
                this._base64ImageData = string.Empty;

                parent.Invalidate(true);

                this.PageMouseLock(parent, false);
            }
        }

        private string ChangeFileName(
            string fileName,
            ZalraRia.eForm.Base.ValueTypes.ImageSaveType fileType)
        {
            // Strips an extension that matches the save format, ignoring case, so that the caller
            // can append the format's extension once. For example, "card.PNG" with Png gives
            // "card", while "card.jpg" with Png is returned unchanged and later becomes
            // "card.jpg.png". On a match only the text before the first dot is kept, so
            // "id.front.png" gives "id".
            string returnFileName = fileName;
            string[] nameList = fileName.Split('.');
            if (nameList.Length > 1)
            {
                if (fileType.ToString().ToUpper().Equals(nameList[nameList.Length - 1].ToUpper()))
                {
                    returnFileName = nameList[0];
                }
            }

            return returnFileName;
        }

        private void CheckAndCreateDataImageFolder()
        {
            // Creates the DataImage folder on first use; Directory.CreateDirectory also creates
            // any missing parent folders along the path.
            string dataimageFolder = this.GetDataImageFolder();
            if (!System.IO.Directory.Exists(dataimageFolder))
            {
                System.IO.Directory.CreateDirectory(dataimageFolder);
            }
        }

        private bool IsPathInsideFolder(string path, string folder)
        {
            // Both paths are made absolute so that ".." segments are resolved, and the folder gets
            // exactly one trailing separator so that a sibling folder sharing its prefix does not
            // count as inside. For example, a path in DataImage2 does not start with the DataImage
            // folder plus a separator, so it is rejected. The comparison ignores case.
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                                + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        private string GetDataImageFolder()
        {
            // The folder lies under the user's local application data, and the backslash
            // separators follow the Windows path form.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                   + @"\ZalraRia\ZalraRia.eForm.Viewer\DataImage";
        }

        private System.Drawing.Imaging.ImageFormat GetImageSaveTypeToImageFormat(
            ZalraRia.eForm.Base.ValueTypes.ImageSaveType imageSaveType)
        {
            // Only Png and Jpg are distinguished, and any other ImageSaveType falls back to PNG.
            // GetImageSaveTypeToString uses the same fallback, so the saved bytes and the file
            // extension agree.
            if (imageSaveType == ZalraRia.eForm.Base.ValueTypes.ImageSaveType.Png)
            {
                return System.Drawing.Imaging.ImageFormat.Png;
            }
            else if (imageSaveType == ZalraRia.eForm.Base.ValueTypes.ImageSaveType.Jpg)
            {
                return System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else
            {
                return System.Drawing.Imaging.ImageFormat.Png;
            }
        }

        private string GetImageSaveTypeToString(ZalraRia.eForm.Base.ValueTypes.ImageSaveType imageSaveType)
        {
            if (imageSaveType == ZalraRia.eForm.Base.ValueTypes.ImageSaveType.Png)
            {
                return "png";
            }
            else if (imageSaveType == ZalraRia.eForm.Base.ValueTypes.ImageSaveType.Jpg)
            {
                return "jpg";
            }
            else
            {
                return "png";
            }
        }

        private string GetDataImageName(string dataImageFolder)
        {
            string name = string.Empty;
            // Probes CameraImage0, CameraImage1 and so on in the folder and returns the first full
            // path with no existing file. For example, if CameraImage0.png and CameraImage1.png
            // exist, the result ends in CameraImage2.png. The name is only checked, not reserved,
            // and its extension follows ImageFileFormatWhenSaving.
            int num = 0;
            bool isExit = false;

            while (isExit != true)
            {
                name = dataImageFolder + @"\CameraImage" + num + "." +
                       this.GetImageSaveTypeToString(this.ImageFileFormatWhenSaving);
                if (System.IO.File.Exists(name))
                {
                    num++;
                }
                else
                {
                    isExit = true;
                }
            }

            return name;
        }
        
        private void CameraControl_OnOk(object sender, EventArgs e)
        {
            // The camera is shut down and focus is returned to the host before the result is read.
            // When ResultImage is null nothing is stored, but the page is still repainted and
            // restored below.
            this._cameraControl.ExitCamera();
            Control parent = this.GetHostControl();
            parent.Focus();
            if (this._cameraControl.ResultImage != null)
            {
                // In Path mode the photo is written to disk and Value gets its full path, which
                // the Value setter then loads back into the Base64 cache for drawing.
                if (this.ImageSource == ZalraRia.eForm.Base.ValueTypes.ImageSourceType.Path)
                {
                    this.CheckAndCreateDataImageFolder();

                    string dataimageFolder = this.GetDataImageFolder();

                    // Without a configured save name, each capture gets a new numbered file, so
                    // earlier captures stay on disk.
                    if (string.IsNullOrEmpty(this.ImageFileNameWhenSaving))
                    {
                        string dataImageName = this.GetDataImageName(dataimageFolder);

                        //// 기본으로 설정한 png가 아닌 jpg의 경우 KWS파일에 Image Tag에 저장된 Base64로 인하여 KWS파일의 크기가 대략 2배 커진다
                        this._cameraControl.ResultImage.Save(dataImageName,
                            this.GetImageSaveTypeToImageFormat(this.ImageFileFormatWhenSaving));
                        this.Value = dataImageName;
                    }
                    else
                    {
                        // With a save name, a matching extension is stripped and the format's
                        // extension is added, so every capture uses the same file name. For
                        // example, "card.png" with Png yields DataImage\card.png. A name that
                        // resolves outside the DataImage folder, such as one containing "..\", is
                        // replaced by the next numbered CameraImage name.
                        string fileName = this.ChangeFileName(this.ImageFileNameWhenSaving,
                            this.ImageFileFormatWhenSaving);
                        string fileFullPath = dataimageFolder + "\\" + fileName + "." + this.GetImageSaveTypeToString(this.ImageFileFormatWhenSaving);
                        if (!this.IsPathInsideFolder(fileFullPath, dataimageFolder))
                        {
                            fileFullPath = this.GetDataImageName(dataimageFolder);
                        }

                        this._cameraControl.ResultImage.Save(fileFullPath,
                            this.GetImageSaveTypeToImageFormat(this.ImageFileFormatWhenSaving));
                        this.Value = fileFullPath;
                    }
                }
                else
                {
                    // Outside Path mode, the photo is encoded as PNG in memory and stored in Value
                    // as Base64 text, which the setter also keeps as the cache.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        this._cameraControl.ResultImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        //jpg는 원본의 품질로 인하여 이미지 값이 치명적인 영향을 받을 수 있다.
                        this.Value = this.ImageToBase64String(ms.ToArray(), this._cameraControl.ResultImage.RawFormat);

                        // Once the viewer is initialised, the entry is marked as protected user
                        // input. When GlobalParameterValueSync is on, a bound parameter is also
                        // given the new value.
                        if (this.CheckViewerInitialized() == true)
                        {
                            this.IsProtectingUserEntryValue = true;
                        }

                        if (!string.IsNullOrEmpty(this.ParameterField) && this.GlobalParameterValueSync == true)
                        {
                            this.SynchronizeGlobalParameterValue(this.ParameterField, this.Value);
                        }
                    }
                }
            }

            // These three restore steps run whether or not an image was captured.
            parent.Invalidate(true);

            this.PageMouseLock(parent, false);

            this.SetEnableInHostChildControls(true);
        }

        /// <summary>
        /// Like OK and Cancel, this handler re-enables the host's child controls.
        /// </summary>
        private void _cameraControl_OnImageDelete(object sender, EventArgs e)
        {
            this._cameraControl.ExitCamera();
            Control parent = this.GetHostControl();

            if (!string.IsNullOrEmpty(this.Value))
            {
                // Unlike the panel's delete button, this path deletes any existing file that Value
                // points to inside the DataImage folder, not only files carrying the configured
                // save name.
                if (System.IO.File.Exists(this.Value) && this.IsPathInsideFolder(this.Value, this.GetDataImageFolder()))
                {
                    System.IO.File.Delete(this.Value);
                }

                // Assigning an empty Value also empties the Base64 cache through the setter's last
                // branch, so the image disappears on the repaint below.
                this.Value = string.Empty;

                parent.Invalidate(true);
            }

            this.PageMouseLock(parent, false);
            this.SetEnableInHostChildControls(true);
        }

        /// <summary>
        ///   취소 기능을 수행하는 메서드입니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraControl_OnCancel(object sender, EventArgs e)
        {
            // Cancel leaves Value and the cache untouched. It only closes the camera, repaints the
            // host and restores the page.
            this._cameraControl.ExitCamera();
            Control parent = this.GetHostControl();
            parent.Invalidate(true);

            this.PageMouseLock(parent, false);

            this.SetEnableInHostChildControls(true);
        }        

        #endregion

        #region 부모로부터 상속받은 속성


        /// <summary>
        /// EasyInput 사용시만 값 저장, Value프로퍼티는 항상 값 저장
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool InputValueWhenAutoSave
        {
            // The override only hides the property from the property grid through
            // Browsable(false); reads and writes go straight to the base class.
            get { return base.InputValueWhenAutoSave; }
            set { base.InputValueWhenAutoSave = value; }
        }



        /// <summary>
        ///   컨트롤의 값을 표시합니다.
        /// </summary>
        [System.ComponentModel.Category("Data")]
        [AttributeName("value")]
        [System.ComponentModel.DisplayName("값")]
        public override string Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                // The change is recorded in ChangedControls whenever the new value differs from
                // the stored one, before any loading is attempted.
                if (this._value == null || !this._value.Equals(value))
                {
                    ChangedControls.Add(this, "value", value);
                }

                // An existing file path is loaded, re-encoded in its RawFormat and cached as
                // Base64, while Value itself keeps the path.
                if (System.IO.File.Exists(value))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (Image image = Image.FromFile(value))
                        {
                            image.Save(ms, image.RawFormat);
                            this._base64ImageData = this.ImageToBase64String(ms.ToArray(), image.RawFormat);
                            base.Value = value;
                            return;
                        }
                    }
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(value, @"^(https?):\/\/"))
                {
                    try
                    {
                        using (System.Net.WebResponse webResponse =
                            System.Net.WebRequest.Create(value).GetResponse())
                        using (System.IO.Stream stream = webResponse.GetResponseStream())
                        {
                            Image img = Image.FromStream(stream);
                            using (MemoryStream ms = new MemoryStream())
                            {
                                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                var buffer = ms.ToArray();
                                this._base64ImageData = this.ImageToBase64String(buffer,
                                    System.Drawing.Imaging.ImageFormat.Png);
                                base.Value = value;
                                return;
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while downloading or decoding returns without changing the
                        // stored value or the cache.
                        return;
                    }
                }

                // Anything else, including Base64 text and the empty string, is stored as given
                // and also used as the cache that DrawImage decodes.
                base.Value = value;
                this._base64ImageData = value;
            }
        }
        #endregion

        #region 고유 속성


        /// <summary>
        ///   컨트롤의 입력 순서를 지정합니다.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("input-control-order")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("입력 순서")]
        public int InputControlOrder
        {
            // InitializeObject registers the control under this order only when the order is above
            // zero, so zero or less keeps it out of the input order lists.
            get
            {
                return this._inputControlOrder;
            }

            set
            {
                this._inputControlOrder = value;
            }
        }

        /// <summary>
        /// When set, DrawShape draws the camera icon even above 100 DPI and even when the form
        /// document has CaseOfExcludeControlIcon set.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("show-control-icon-on-print-or-save-image")]
        [System.ComponentModel.DisplayName("출력시 아이콘 표시")]
        public bool ShowControlIconOnPrintOrSaveImage
        {
            get
            {
                return this._showControlIconOnPrintOrSaveImage;
            }

            set
            {
                this._showControlIconOnPrintOrSaveImage = value;
            }
        }

        /// <summary>
        ///   카메라 이미지의 표시 방식을 지정합니다.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [AttributeName("display-mode")]
        [System.ComponentModel.DisplayName("표시 방식")]
        [System.ComponentModel.TypeConverterAttribute(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
        public ZalraRia.eForm.Base.ValueTypes.CameraDisplayLayout DisplayMode
        {
            // DrawImage handles only Stretch and Zoom, so for any other layout no image is drawn.
            get
            {
                return this._displayMode;
            }

            set
            {
                this._displayMode = value;
            }
        }

        /// <summary>
        ///   입력으로 변경되거나 입력필수항목에대한 오류를 체크한후 값에 따라 컨트롤의 속성을 변경하는 컨트롤들의 이름을
        ///   지정합니다.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("change-controls-value-by-condition")]
        [System.ComponentModel.DisplayName("동적 속성 변경")]
        [System.ComponentModel.Browsable(false)]
        public override string ChangeControlsValueByCondition
        {
            get { return base.ChangeControlsValueByCondition; }
            set { base.ChangeControlsValueByCondition = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [AttributeName("save-original-camera-image")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("원본 이미지 저장")]
        public bool SaveOriginalCameraImage
        {
            get
            {
                return this._saveOriginalCameraImage;
            }

            set
            {
                this._saveOriginalCameraImage = value;
            }
        }

        /// <summary>
        /// Path makes captured photos and chosen files end up as a file path in Value; any other
        /// source stores Base64 text in Value.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("image-source")]
        [System.ComponentModel.DisplayName("이미지 참조 방법")]
        [System.ComponentModel.TypeConverterAttribute(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
        public ZalraRia.eForm.Base.ValueTypes.ImageSourceType ImageSource
        {
            get
            {
                return this._imageSource;
            }

            set
            {
                this._imageSource = value;
            }
        }

        /// <summary>
        /// CameraControl_OnOk uses this as the saved file's base name, and ImageDeleteForData uses
        /// it to decide which file may be deleted. When it is empty, captures get numbered names
        /// and the panel's delete removes no file.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("image-file-name-when-saving")]
        [System.ComponentModel.DisplayName("저장시 이미지 파일 이름")]
        public string ImageFileNameWhenSaving
        {
            get
            {
                return this._imageFileNameWhenSaving;
            }

            set
            {
                this._imageFileNameWhenSaving = value;
            }
        }

        /// <summary>
        /// Only Png and Jpg change the output; any other value saves PNG with a png extension.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("image-file-format-when-saving")]
        [System.ComponentModel.DisplayName("저장시 이미지 형식")]
        [System.ComponentModel.TypeConverterAttribute(typeof(ZalraRia.eForm.Base.ValueTypes.ValueTypesConverter))]
        public ZalraRia.eForm.Base.ValueTypes.ImageSaveType ImageFileFormatWhenSaving
        {
            get
            {
                return this._imageFileFormatWhenSaving;
            }

            set
            {
                this._imageFileFormatWhenSaving = value;
            }
        }

        /// <summary>
        /// When false, OnMouseClick hides the panel's local-file button.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("gallery-enable")]
        [System.ComponentModel.DisplayName("로컬파일 사용")]
        public bool GalleryEnable
        {
            get
            {
                return this._galleryEnable;
            }

            set
            {
                this._galleryEnable = value;
            }
        }
        #endregion

        #region 내부 함수

        /// <summary>
        ///   배경색을 채운 후 글자등을 그려주는 메서드입니다.
        /// </summary>
        /// <param name="controlArea">컨트롤영역입니다.</param>
        private void DrawShape(ZalraRia.eForm.Base.MillimeterGraphics g, Rectangle controlArea)
        {
            // The background is filled before clipping, so it covers the whole control area.
            if (this.BackgroundColorVisible)
            {
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.BackgroundColor))
                {
                    g.FillRectangle(brush, controlArea);
                }
            }

            // Drawing is clipped to the control area, using the border width, until ResetClipRect
            // restores the previous region, so text and image stay inside it.
            var oldRegion = this.SetClipRect(g, controlArea, this.BorderWidth);

            // The image area is the control area inset by Margin on each side. For example, a
            // 300×200 control with a margin of 10 on every side gives a 280×180 area starting 10
            // in from the top-left corner.
            Rectangle drawAreaRectangle = new Rectangle(controlArea.X + this.Margin.Left,
                                            controlArea.Top + this.Margin.Top,
                                            this.Size.Width - this.Margin.Horizontal,
                                            this.Size.Height - this.Margin.Vertical);

            if (this.TextVisible)
            {
                this.DrawImageInnerText(g, controlArea);
            }

            //// 이미지는 UI 구조상 Form을 상속한 화면에 포함되지 않기 때문에 FormDocument 내부에 카메라 이미지를 보이지 않아도 되는 Flag를 예외처리함(PreViewE-Form에서 사용)
            ZalraRia.eForm.Base.Document.FormDocument formDocument =
                ZalraRia.eForm.Base.Document.DocumentElementBase.GetFormDocument(this, false);
            bool canImageDraw = true;

            // With ValueHideOnEditing set, the image is drawn only in design mode or when the form
            // document has CaseOfExcludeControlValueDraw set. Without ValueHideOnEditing the image
            // is always drawn.
            if (formDocument != null && formDocument.CaseOfExcludeControlValueDraw)
            {
                canImageDraw = false;
            }
            if (this.ValueHideOnEditing == true)
            {
                if (this.IsDesignMode || canImageDraw == false)
                {
                    this.DrawImage(g, drawAreaRectangle);
                }
            }
            else
            {
                this.DrawImage(g, drawAreaRectangle);
            }

            // The clip is reset before the icon and border are drawn, so neither is cut off by the
            // clip region.
            ResetClipRect(g, oldRegion);
            
            bool IsDontDrawIconCondition = false;
            // The icon is left out when the output exceeds 100 DPI, or when the form document asks
            // to exclude control icons, unless ShowControlIconOnPrintOrSaveImage is set. For
            // example, a 600 DPI page omits it, while a 96 DPI screen shows it.
            if (g.OriginGraphics.DpiX > 100 && ShowControlIconOnPrintOrSaveImage == false)
            {
                IsDontDrawIconCondition = true;
            }

            if (formDocument != null && formDocument.CaseOfExcludeControlIcon && ShowControlIconOnPrintOrSaveImage == false)
            {
                IsDontDrawIconCondition = true;
            }

            if (IsDontDrawIconCondition == false)
            {
                // 인쇄해상도 고려 안하도록 처리.
                this.DrawIcon(g, controlArea);
            }

            ZalraRia.eForm.Base.Controls.TableInnerType.Cell ownerCell = this.ParentElement as ZalraRia.eForm.Base.Controls.TableInnerType.Cell;

            // The rectangular border is skipped when the control sits inside a table Cell.
            // Otherwise it is drawn with the border width converted from points to pixels and with
            // the configured dash style.
            if (this.BorderVisible && ownerCell == null)
            {
                using (Pen pen = new Pen(this.BorderColor))
                {
                    pen.Width = ZalraRia.eForm.Base.Unit.Pt2Pixel(this.BorderWidth);
                    pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.BorderDashStyle;
                    g.DrawRectangle(pen, controlArea);
                }
            }
        }

        private void DrawRadiusRectangle(MillimeterGraphics g, Rectangle rectangle,
            float radiusPercent, float penWidth, Color borderColor, Color backgroundColor)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // The corner size is radiusPercent percent of the shorter side, rounded and never
                // below 1. For example, a 40×20 rectangle at 10 percent gives 20 × 0.1 = 2.
                int arcSize = (int)Math.Round((rectangle.Height > rectangle.Width ?
                    rectangle.Width : rectangle.Height) * (radiusPercent * 0.01f));
                if (arcSize < 1)
                {
                    arcSize = 1;
                }

                // The four arc boxes sit at the top-left, top-right, bottom-right and bottom-left
                // corners, each an arcSize square. Their start angles are 180, 270, 0 and 90 with
                // a 90-degree sweep, so the arcs run clockwise around the rectangle.
                int x1 = rectangle.Left;
                int y1 = rectangle.Top;
                int x2 = rectangle.Right - arcSize;
                int y2 = y1;
                int x3 = x2;
                int y3 = rectangle.Bottom - arcSize;
                int x4 = x1;
                int y4 = y3;

                List<ArcPath> pathList = new List<ArcPath>();
                pathList.Add(new ArcPath(x1, y1, arcSize, arcSize, 180, 90));
                pathList.Add(new ArcPath(x2, y2, arcSize, arcSize, 270, 90));
                pathList.Add(new ArcPath(x3, y3, arcSize, arcSize, 0, 90));
                pathList.Add(new ArcPath(x4, y4, arcSize, arcSize, 90, 90));

                // High-quality smoothing is switched on for the curved path and set back to
                // Default afterwards, so later drawing on the same graphics is not affected.
                g.OriginGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // Color.Empty turns off either part: no fill when it is the background colour, and
                // no outline when it is the border colour.
                if (backgroundColor != Color.Empty)
                {
                    using (SolidBrush brush = new SolidBrush(backgroundColor))
                    {
                        g.FillPathOriginal(brush, pathList);
                    }
                }

                if (borderColor != Color.Empty)
                {
                    using (Pen pen = new Pen(borderColor))
                    {
                        pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.BorderDashStyle;
                        pen.Width = Unit.Pt2Pixel(penWidth);
                        g.DrawPathOriginal(pen, pathList);
                    }
                }

                g.OriginGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            }
        }

        /// <summary>
        ///   카메라 아이콘을 그려주는 함수 입니다.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawIconArea"></param>
        private void DrawIcon(MillimeterGraphics g, Rectangle drawIconArea)
        {
            // The control rectangle, the 10-unit offset and the icon size are converted to pixels
            // at the current zoom rate, because the icon is drawn with the Original drawing calls
            // in pixel coordinates.
            Rectangle iconArea = ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(drawIconArea,
                                                                                            this.GetZoomRate());
            int offset = ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(10, this.GetZoomRate());
            int cameraSize = ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(CAMERA_ICON_SIZE,
                                                                                        this.GetZoomRate());

            int x1 = ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(CAMERA_ICON_SIZE, this.GetZoomRate());
            // The icon is anchored to the top-right corner. Its left edge is one icon width plus
            // the offset in from the right, and its top is the offset down from the top.
            int x3 = iconArea.X + iconArea.Width - cameraSize - offset;
            int x4 = x3;

            int y3 = iconArea.Y + offset;
            int y4 = (int)(y3 + (offset * 0.6));

            // The body starts 0.6 offsets below that top and is one icon size wide and the icon
            // size minus the offset high. For example, with a size of 50 and an offset of 10
            // pixels, the body is 50×40 and starts 6 pixels lower.
            int width2 = cameraSize;
            int height2 = x1 - offset;

            // The raised top part is half the icon wide and high, shifted right by about a quarter
            // of the icon so that it sits centred over the body. With a size of 50 it is 25×25 at
            // x3 + 25 - 12 = x3 + 13.
            int width5 = cameraSize / 2;
            int height5 = x1 / 2;
            int x5 = x3 + (width5 - width5 / 2);
            int y5 = y3;

            Rectangle backAngle = new Rectangle(x5, y5, width5, height5);
            DrawRadiusRectangle(g, backAngle, 10, 1.5f, Color.Black, Color.White);
            Rectangle back = new Rectangle(x4, y4, width2, height2);
            DrawRadiusRectangle(g, back, 20, 1.3f, Color.Black, Color.White);
            // Drawing order matters here: first the top part, then the body over it, then a white
            // inset copy of the top part with no outline. That last copy paints over the body's
            // outline where the two overlap, so they read as one shape.
            Rectangle frontAngle = new Rectangle(x5 + 1, y5 + 1, width5 - 1, height5 - 1);
            DrawRadiusRectangle(g, frontAngle, 10, 1.3f, Color.Empty, Color.White);
            int x11 = x4;
            int y11 = (int)(y4 + (height2 * 0.4));
            Rectangle front = new Rectangle(x11, y11, width2, height2);

            g.OriginGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            using (Pen rPen = new Pen(Color.Black))
            {
                rPen.Width = Unit.Pt2Pixel(1.3f);
                g.DrawLineOriginal(rPen, front.X, front.Y, front.X + front.Width, front.Y);
            }

            //원형 채우기
            int recWidth = (int)(height2 * 0.65);
            int recHeight = recWidth;
            // The lens is a black circle 65 percent of the body height across, placed 57 percent
            // of the way into the spare width and height. For example, a 50×40 body gives a
            // 26-pixel circle about 13 pixels in from the left and 7 down from the top.
            int recX = (int)(x4 + (width2 - recWidth) * 0.57);
            int recY = (int)(y4 + (height2 - recHeight) * 0.57);
            Rectangle rec2 = new Rectangle(recX, recY, recWidth, recHeight);
            using (SolidBrush semiTransBrush = new SolidBrush(Color.Black))
            {
                g.FillEllipseOriginal(semiTransBrush, rec2);
            }

            // A white inner circle 60 percent of the lens size is placed near the lens centre,
            // using a 0.55 factor for its offsets.
            int recWidth4 = (int)(recWidth * 0.6);
            int recHeight4 = recWidth4;
            int recX4 = (int)(recX + (recWidth - recWidth * 0.55) * 0.55);
            int recY4 = (int)(recY + (recHeight - recWidth * 0.55) * 0.55);
            Rectangle rec4 = new Rectangle(recX4, recY4, recWidth4, recHeight4);
            using (SolidBrush semiTransBrush4 = new SolidBrush(Color.White))
            {
                g.FillEllipseOriginal(semiTransBrush4, rec4);
            }
            g.OriginGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

            // The small flash block is 20 percent of the body wide and 10 percent high. It sits
            // near the body's right edge and is raised above the dividing line by 3.8 pixels per
            // unit of zoom.
            int width44 = (int)(width2 * 0.2);
            int height44 = (int)(height2 * 0.1);
            int x44 = (int)(x4 + width2 - width44 - width44 * 0.4);
            int y44 = (int)(y11 - (int)(GetZoomRate() * 3.8));
            Rectangle rec3 = new Rectangle(x44, y44, width44, height44);
            DrawRadiusRectangle(g, rec3, 10, 0.1f, Color.Black, Color.Black);
        }

        private void DrawImage(ZalraRia.eForm.Base.MillimeterGraphics g, Rectangle drawImageArea)
        {
            // Without cached data nothing is drawn. The cache is decoded through GetImage on every
            // redraw, and the decoded image is disposed once it has been drawn.
            if (string.IsNullOrEmpty(this._base64ImageData))
            {
                return;
            }

            using (Image image = this.GetImage())
            {
                if (image == null)
                {
                    return;
                }

                // Only Stretch and Zoom have a case, so any other DisplayMode leaves the area
                // without an image.
                switch (this.DisplayMode)
                {
                    case ZalraRia.eForm.Base.ValueTypes.CameraDisplayLayout.Stretch:
                        {
                            this.DrawImageForDisplayModeStretch(g, image, drawImageArea);
                            break;
                        }

                    case ZalraRia.eForm.Base.ValueTypes.CameraDisplayLayout.Zoom:
                        {
                            this.DrawImageForDisplayModeZoom(g, image, drawImageArea);
                            break;
                        }
                }
            }
        }

        private Image GetImage()
        {
            return this.Base64StringToImage(this._base64ImageData);
        }

        private void DrawImageForDisplayModeTile(
            ZalraRia.eForm.Base.MillimeterGraphics g,
            Image image,
            Rectangle drawImageArea)
        {
            Size imageSize = ZalraRia.eForm.Base.Unit.Pixel2Decimillimeter(image.Size);
            List<Rectangle> tileArea = this.GetDrawTileRectangle(drawImageArea, imageSize);

            foreach (Rectangle tileAreaTile in tileArea)
            {
                Rectangle sourceRectangle = new Rectangle(0, 0, tileAreaTile.Width, tileAreaTile.Height);
                g.DrawImage(image, tileAreaTile, sourceRectangle, GraphicsUnit.Pixel);
            }

            g.DrawRectangle(new Pen(Color.Red), drawImageArea);
        }

        private List<Rectangle> GetDrawTileRectangle(Rectangle drawImageArea, Size imageSize)
        {
            List<Rectangle> tile = new List<Rectangle>();
            int wCnt = (int)Math.Ceiling((float)drawImageArea.Width / (float)imageSize.Width);
            int hCnt = (int)Math.Ceiling((float)drawImageArea.Height / (float)imageSize.Height);

            int currentImageWidth = imageSize.Width;
            int currentImageHeight = imageSize.Height;

            int x = drawImageArea.X;
            int y = drawImageArea.Y;

            for (int h = 0; h < hCnt; h++)
            {
                if (y + imageSize.Height > drawImageArea.Bottom)
                {
                    currentImageHeight = imageSize.Height - (y + imageSize.Height - drawImageArea.Bottom);
                }

                for (int w = 0; w < wCnt; w++)
                {
                    if (x + imageSize.Width > drawImageArea.Right)
                    {
                        currentImageWidth = imageSize.Width - (x + imageSize.Width - drawImageArea.Right);
                    }

                    tile.Add(new Rectangle(x, y, currentImageWidth, currentImageHeight));
                    x = x + imageSize.Width;
                }

                y = y + imageSize.Height;
                x = drawImageArea.X;
                currentImageWidth = imageSize.Width;
            }

            return tile;
        }

        private void DrawImageForDisplayModeZoom(
            ZalraRia.eForm.Base.MillimeterGraphics g,
            Image image,
            Rectangle drawImageArea)
        {
            // The image's pixel size is first converted to the form's units, so that both scale
            // rates compare sizes in the same units.
            Size imageSize = ZalraRia.eForm.Base.Unit.Pixel2Decimillimeter(image.Size);
            float imageWidthRate = (float)drawImageArea.Width / (float)imageSize.Width;
            float imageHeightRate = (float)drawImageArea.Height / (float)imageSize.Height;
            float imageRate;
            // The scale factor is chosen per case. For example, a 200×100 area with a 400×100
            // image gives a width rate of 0.5 and a height rate of 1. Only the width overflows, so
            // 0.5 is used, giving 200×50, centred with Y offset 25. When the image overflows both
            // sides, the smaller of the two rates is taken.
            if (drawImageArea.Width < imageSize.Width)
            {
                if (drawImageArea.Height < imageSize.Height)
                {
                    if (imageWidthRate < imageHeightRate)
                    {
                        imageRate = imageWidthRate;
                    }
                    else
                    {
                        imageRate = imageHeightRate;
                    }
                }
                else
                {
                    imageRate = imageWidthRate;
                }
            }
            else
            {
                if (drawImageArea.Height < imageSize.Height)
                {
                    imageRate = imageHeightRate;
                }
                else
                {
                    if (imageWidthRate < imageHeightRate)
                    {
                        imageRate = imageWidthRate;
                    }
                    else
                    {
                        imageRate = imageHeightRate;
                    }
                }
            }

            // When the image fits on both sides, the smaller rate is at least 1 and enlarges the
            // image until one side touches the area. For example, a 200×100 area with a 50×50
            // image gives rates 4 and 2; 2 is used, giving 100×100, centred with an X offset of
            // 50. The scaled sizes are truncated to whole units.
            imageSize.Width = (int)(imageSize.Width * imageRate);
            imageSize.Height = (int)(imageSize.Height * imageRate);

            if (drawImageArea.Width > imageSize.Width)
            {
                drawImageArea.X = drawImageArea.X + ((drawImageArea.Width - imageSize.Width) / 2);
            }

            if (drawImageArea.Height > imageSize.Height)
            {
                drawImageArea.Y = drawImageArea.Y + ((drawImageArea.Height - imageSize.Height) / 2);
            }

            // The area is shrunk to the scaled size, so DrawImage draws at that size and the image
            // keeps its proportions.
            drawImageArea.Width = imageSize.Width;
            drawImageArea.Height = imageSize.Height;
            g.DrawImage(image, drawImageArea);
        }

        private void DrawImageForDisplayModeStretch(
            ZalraRia.eForm.Base.MillimeterGraphics g,
            Image image,
            Rectangle drawImageArea)
        {
            // Stretch fills the whole area, so the image's aspect ratio is not kept.
            g.DrawImage(image, drawImageArea);
        }

        private void DrawImageForDisplayModeCenter(
            ZalraRia.eForm.Base.MillimeterGraphics g,
            Image image,
            Rectangle drawImageArea)
        {
            Size imageSize = ZalraRia.eForm.Base.Unit.Pixel2Decimillimeter(image.Size);
            Point sourceImagePoint = new Point(0, 0);

            //// 이미지(가로축) 가 DrawArea(화면출력시 그려질 영역) 보다 큰 경우
            if (drawImageArea.Width < imageSize.Width)
            {
                sourceImagePoint.X = (imageSize.Width - drawImageArea.Width) / 2;
                imageSize.Width = drawImageArea.Width;
            }
            else
            {
                //// 이미지(가로축) 가 DrawArea(화면출력시 그려질 영역) 보다 작은 경우
                drawImageArea.X = drawImageArea.X + ((drawImageArea.Width - imageSize.Width) / 2);
                drawImageArea.Width = drawImageArea.Width - (drawImageArea.Width - imageSize.Width);
            }

            //// 이미지(세로축) 가 DrawArea(화면출력시 그려질 영역) 보다 큰 경우
            if (drawImageArea.Height < imageSize.Height)
            {
                sourceImagePoint.Y = (imageSize.Height - drawImageArea.Height) / 2;
                imageSize.Height = drawImageArea.Height;
            }
            else
            {
                //// 이미지(세로축) 가 DrawArea(화면출력시 그려질 영역) 보다 작은 경우
                drawImageArea.Y = drawImageArea.Y + ((drawImageArea.Height - imageSize.Height) / 2);
                drawImageArea.Height = drawImageArea.Height - (drawImageArea.Height - imageSize.Height);
            }

            Rectangle sourceImageRectangle = new Rectangle(sourceImagePoint.X, sourceImagePoint.Y, imageSize.Width, imageSize.Height);
            g.DrawImage(image, drawImageArea, sourceImageRectangle, GraphicsUnit.Pixel);
        }

        private void DrawImageForDisplayModeNone(
            ZalraRia.eForm.Base.MillimeterGraphics g,
            Image image,
            Rectangle drawImageArea)
        {
            g.DrawImageUnscaled(image, drawImageArea);
        }

        /// <summary>
        /// Sets or lifts IsMouseLock on the given host, falling back to GetHostControl when none is
        /// given. It does nothing unless the host is a PageViewBase.
        /// </summary>
        private void PageMouseLock(Control ctlHost = null, bool isMouseLock = false)
        {
            if (ctlHost == null)
            {
                ctlHost = this.GetHostControl();
            }

            ZalraRia.eForm.Base.PageViewBase pageView = ctlHost as ZalraRia.eForm.Base.PageViewBase;
            if (pageView != null)
            {
                pageView.IsMouseLock = isMouseLock;

                // The mirror view is checked first, and the original view only when there is no
                // mirror, so at most one linked view changes beside the page itself.
                if (pageView.MirrorPageView != null)
                {
                    pageView.MirrorPageView.IsMouseLock = isMouseLock;
                    // Linked views are repainted only when unlocking; setting the lock leaves them
                    // as they were drawn.
                    if (isMouseLock == false)
                    {
                        pageView.MirrorPageView.Invalidate(true);
                    }
                }
                else if (pageView.OriginalView != null)
                {
                    pageView.OriginalView.IsMouseLock = isMouseLock;
                    if (isMouseLock == false)
                    {
                        pageView.OriginalView.Invalidate(true);
                    }
                }
            }
        }

        #endregion
    }
}
