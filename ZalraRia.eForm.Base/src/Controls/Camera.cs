/*
 * Shows a form control that lets a user attach a photo from a camera, from a local file or from a
 * URL, and draws that image with a small camera icon on the page. A click opens a chooser panel
 * over the control. Its buttons either start a capture control, pick a file, or delete the current
 * image; then the page is unlocked and redrawn. Every path that sets an image goes through the
 * Value setter, which keeps the shown base64 data in step with Value. Value may hold a file path,
 * an http(s) URL or the base64 text itself. The page lock and the disabling of sibling controls
 * are set when a panel or capture control opens, and are undone by each close, cancel, OK, delete
 * and focus-loss handler.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Registers itself as an ordered input control and draws through the drawing pass of
    /// ImageBase; the chooser panel, capture control and host control are kept in fields between
    /// the click and the button handlers that follow it.
    /// </summary>
    public class Camera : ImageBase,IEasyInput
    {
        /// <summary>
        /// Edge of the drawn camera icon in decimillimeters; DrawIcon converts it to pixels at the
        /// current zoom.
        /// </summary>
        const int CAMERA_ICON_SIZE = 50;

        public Camera()
            : base()
        {
        }

        /// <summary>
        /// The most recently created capture control; it is kept after the capture ends so later
        /// close and delete handlers can still call ExitCamera on it.
        /// </summary>
        private CameraControl _cameraControl;
        /// <summary>
        /// The chooser panel opened by the last click; the focus-loss handler sets it back to null
        /// once the panel is removed.
        /// </summary>
        private CameraOpenPanel _cameraOpenPanel;
        private int _inputControlOrder;
        private bool _showControlIconOnPrintOrSaveImage;
        private CameraDisplayLayout _displayMode;
        private bool _saveOriginalCameraImage;
        private ImageSourceType _imageSource;
        private String _imageFileNameWhenSaving;
        private ImageSaveType _imageFileFormatWhenSaving;
        private bool _galleryEnable;
        /// <summary>
        /// Encoded image that DrawImage decodes and paints; the Value setter keeps it in step with
        /// Value, and while it is empty nothing is drawn and the delete button is hidden.
        /// </summary>
        private String _base64ImageData = String.Empty;

        /// <summary>
        /// After the base load, a viewer-mode control with an order above zero registers itself for
        /// ordered input. It goes into its external group if it has one, otherwise into its
        /// section.
        /// </summary>
        public override void InitializeObject(XmlElement xmlElement)
        {
            base.InitializeObject(xmlElement);

            //입력 순서 > 0인 경우가 입력 컨트롤임
            if (!IsDesignMode && InputControlOrder > 0)
            {
                SectionElementBase section = ControlBase.GetSection(this);
                ExternalGroup eGroup = ControlBase.GetExternalGroup(this);

                if (eGroup != null)
                {
                    // The list is keyed by order, so when two controls share an order the first to
                    // load keeps the slot and the later one is silently left out.
                    if (!eGroup.InputControlList.ContainsKey(InputControlOrder))
                        eGroup.InputControlList.Add(InputControlOrder, this);
                }
                else if(section != null)
                {
                    if (!section.InputControlList.ContainsKey(InputControlOrder))
                        section.InputControlList.Add(InputControlOrder, this);
                }
            }
        }

        /// <summary>
        /// Spoken description is the accessible name followed by the localized camera type word,
        /// separated by a space.
        /// </summary>
        public override string GetAccessibleVoiceMessage()
        {
            return this.AccessibleName + " " + Resources.acce_msg_ctrl_type_camera;
        }

        #region Array
        /// <summary>
        /// Full redraw: the background, image, icon and border are drawn first, then the
        /// required-error overlay, then the base class draws its part on top.
        /// </summary>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (this.IsUpdateSkipCase(g))
                return;

            // A value-only pass redraws only controls bound to a parameter or transform field,
            // since only those can change value outside user input.
            if (bDrawValueOnly)
            {
                if (String.IsNullOrEmpty(this.ParameterField) && String.IsNullOrEmpty(this.TransformField))
                            return;
            }

            DrawCamera(g);

            if (this.RequiredError)
                DrawRequiredErrorArea(g);

            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// Value-only redraw that paints just the required-error overlay; the image itself is not
        /// redrawn here.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (this.IsUpdateSkipCase(g))
                return;

            if (bDrawValueOnly)
            {
                if (String.IsNullOrEmpty(this.ParameterField) && String.IsNullOrEmpty(this.TransformField))
                            return;
            }

            if (this.RequiredError)
                DrawRequiredErrorArea(g);
        }


        /// <summary>
        /// Designer view uses the same shape drawing as the viewer, so design and runtime look
        /// alike, including the image when a value is set.
        /// </summary>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawCamera(g);
            base.UpdateDesignView(g);
        }

        #endregion

        /// <summary>
        /// Area is in the control's absolute document coordinates and its own size, both in
        /// decimillimeters.
        /// </summary>
        private void DrawCamera(MillimeterGraphics g)
        {
            Rectangle controlArea = new Rectangle(AbsoluteLocation, this.Size);

            DrawShape(g, controlArea);
        }

        /// <summary>
        /// Opens the chooser panel over the control in viewer mode only, and only when the control
        /// is visible and enabled.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (IsDesignMode)
            {
                return;
            }

            if (!Visible)
            {
                return;
            }

            if (!Enable)
            {
                return;
            }

            PageViewBase currentPageView = this.GetHostControl() as PageViewBase;
            if (currentPageView != null)
            {
                currentPageView.SetFocusByControl(this);
            }

            // Nothing opens when CheckForParentEnable returns true; the focus set just above still
            // applies.
            if (CheckForParentEnable())
                return;

            Control ctlHost = GetHostControl();
            // Remembered for the later button handlers and for SetEnableInHostChildControls, which
            // read this field instead of asking for the host again.
            _hostConrol = ctlHost;

            float fZoomRate = GetZoomRate();

            _cameraOpenPanel = new CameraOpenPanel();
            // Panel is the control's size plus 3 decimillimeters on each axis, converted to pixels
            // at the current zoom and placed at the control's absolute position.
            _cameraOpenPanel.Size = Unit.Decimillimeter2Pixel(Size.Add(this.Size, new Size(3, 3)), fZoomRate);
            _cameraOpenPanel.Location = Unit.Decimillimeter2Pixel(AbsoluteLocation, fZoomRate);

            if (!this.GalleryEnable)
            {
                _cameraOpenPanel.BtnLocalFile.Visible = false;
            }

            // With no image data there is nothing to delete, so the delete button is hidden.
            if (_base64ImageData == null || _base64ImageData == string.Empty)
            {
                _cameraOpenPanel.BtnDelete.Visible = false;
            }

            _cameraOpenPanel.BtnCamera.MouseClick += ImageOpenForCamera;
            _cameraOpenPanel.BtnLocalFile.MouseClick += ImageOpenForFile;
            _cameraOpenPanel.BtnDelete.MouseClick += ImageDeleteForData;
            _cameraOpenPanel.BtnClose.MouseClick += BtnClose_MouseClick;
            // Losing focus closes the panel, so clicking elsewhere on the page dismisses it
            // without a button press.
            _cameraOpenPanel.LostFocus += _cameraOpenPanel_LostFocus;
            

            // Button layout is applied after the visibility changes above, so hidden buttons are
            // already known when it runs.
            _cameraOpenPanel.CameraOpenPanelButtonSetting();
            ctlHost.Controls.Add(_cameraOpenPanel);

            // Mouse input on the page and on its mirror view (or, failing that, its original view)
            // is locked while the panel is open; each close path unlocks it through PageMouseLock.
            if (currentPageView != null)
            {
                currentPageView.IsMouseLock = true;
                if (currentPageView.MirrorPageView != null)
                {
                    currentPageView.MirrorPageView.IsMouseLock = true;                    
                    currentPageView.MirrorPageView.Invalidate(true);
                }
                else if (currentPageView.OriginalView != null)
                {
                    currentPageView.OriginalView.IsMouseLock = true;
                    currentPageView.OriginalView.Invalidate(true);
                }
            }

            // Focus is needed so that a later click outside the panel raises LostFocus.
            _cameraOpenPanel.Focus();
        }

        /// <summary>
        /// Closes any running capture, removes the panel, redraws the host, unlocks the page and
        /// enables its child controls again.
        /// </summary>
        private void BtnClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (_cameraControl != null)
            {
                _cameraControl.ExitCamera();
            }

            Control ctlHost = GetHostControl();
            if (_cameraOpenPanel != null)
                ctlHost.Controls.Remove(_cameraOpenPanel);
            ctlHost.Invalidate(true);
            this.PageMouseLock(ctlHost);
            SetEnableInHostChildControls(true);
        }

        /// <summary>
        /// When focus leaves the panel and its buttons, the panel is taken off the page and off
        /// both linked views, and page input is restored.
        /// </summary>
        public void _cameraOpenPanel_LostFocus(object sender, EventArgs e)
        {
            if (_cameraOpenPanel != null)
            {
                // Focus moving to one of the panel's own buttons also raises LostFocus; the panel
                // is kept while it ContainsFocus (Mono raises LostFocus before the button counts
                // as Focused).
                if (!_cameraOpenPanel.ContainsFocus)
                {
                    PageViewBase currentPageView = this.GetHostControl() as PageViewBase;
                    // If the host is not a page view, the panel stays open and the page stays
                    // locked.
                    if (currentPageView == null)
                        return;

                    if (currentPageView.MirrorPageView != null)
                        currentPageView.MirrorPageView.Controls.Remove(_cameraOpenPanel);
                    if (currentPageView.OriginalView != null)
                        currentPageView.OriginalView.Controls.Remove(_cameraOpenPanel);

                    currentPageView.Controls.Remove(_cameraOpenPanel);
                    // Cleared so BtnClose_MouseClick and ImageDeleteForData skip removing a panel
                    // that is already gone.
                    _cameraOpenPanel = null;
                    currentPageView.Invalidate(true);
                    this.PageMouseLock(currentPageView);
                    SetEnableInHostChildControls(true);
                }
            }
        }

        /// <summary>
        /// Host captured on the last click; it stays null until the first click, and until then
        /// SetEnableInHostChildControls does nothing.
        /// </summary>
        private Control _hostConrol = null;

        /// <summary>
        /// Enables or disables every child of the page, of its original view and of its mirror
        /// view, except capture controls. The open camera stays usable while the rest of the page
        /// is blocked.
        /// </summary>
        private void SetEnableInHostChildControls(bool isEnabled)
        {
            Control ctlHost = _hostConrol as Control;
            if (!(ctlHost is PageViewBase))
                return;

            if ((ctlHost as PageViewBase).OriginalView != null && (ctlHost as PageViewBase).OriginalView.Controls.Count > 0)
            {
                foreach (Control ctl in (ctlHost as PageViewBase).OriginalView.Controls)
                {
                    if (ctl is CameraControl)
                        continue;
                    ctl.Enabled = isEnabled;
                }
            }
            if ((ctlHost as PageViewBase).MirrorPageView != null && (ctlHost as PageViewBase).MirrorPageView.Controls.Count > 0)
            {
                foreach (Control ctl in (ctlHost as PageViewBase).MirrorPageView.Controls)
                {
                    if (ctl is CameraControl)
                        continue;
                    ctl.Enabled = isEnabled;
                }
            }
            if (ctlHost.Controls.Count > 0)
            {
                foreach (Control ctl in ctlHost.Controls)
                {
                    if (ctl is CameraControl)
                        continue;
                    ctl.Enabled = isEnabled;
                }
            }
        }

        /// <summary>
        /// Replaces the chooser panel with a capture control centered on the page and disables the
        /// page's other controls until OK, cancel or delete.
        /// </summary>
        void ImageOpenForCamera(object sender, MouseEventArgs e)
        {
            Control ctlHost = _hostConrol as Control;

            ctlHost.Controls.Remove(_cameraOpenPanel);

            _cameraControl = new CameraControl();
            _cameraControl.OnOk += CameraControl_OnOk;
            _cameraControl.OnCancel += CameraControl_OnCancel;
            _cameraControl.OnImageDelete += _cameraControl_OnImageDelete;

            // Vertical centering uses the parent's height minus the parent's display-area offset.
            // For example, a host 800 wide, parent 600 high, camera 400×300 and offset 0 give a
            // location of (200, 150).
            int dotLineLabel = ctlHost.Parent.DisplayRectangle.Location.Y;
            _cameraControl.Location = new Point((ctlHost.Size.Width / 2) - (_cameraControl.Size.Width / 2), (ctlHost.Parent.Size.Height / 2) - (_cameraControl.Size.Height / 2) - dotLineLabel);

            ctlHost.Controls.Add(_cameraControl);
            _cameraControl.BringToFront();
            SetEnableInHostChildControls(false);
        }

        /// <summary>
        /// Lets the user pick a local image file; the chooser panel is removed before the dialog
        /// opens, whatever the dialog result.
        /// </summary>
        void ImageOpenForFile(object sender, MouseEventArgs e)
        {

            using (OpenFileDialog dlgImportImage = new OpenFileDialog())
            {
                dlgImportImage.Filter = "Image files (*.jpg, *.jpeg, *.png, *.gif) | *.jpg; *.jpeg; *.png; *.gif";

                Control ctlHost = GetHostControl();
                ctlHost.Controls.Remove(_cameraOpenPanel);

                if (DialogResult.OK == dlgImportImage.ShowDialog())
                {

                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (Image image = Image.FromFile(dlgImportImage.FileName))
                        {
                            // Re-encoded with the file's own format before conversion to base64,
                            // so the stored data keeps the original encoding.
                            image.Save(stream, image.RawFormat);
                            // Goes through the Value setter, which treats a non-path, non-URL
                            // string as base64 data and records the change.
                            this.Value = ImageToBase64String(stream.ToArray(), image.RawFormat);
                            if (CheckViewerInitialized())
                                IsProtectingUserEntryValue = true;
                            // With a bound parameter and global sync on, the new value is pushed
                            // to every control sharing that parameter.
                            if (!String.IsNullOrEmpty(this.ParameterField) && this.GlobalParameterValueSync)
                            {
                                SynchronizeGlobalParameterValue(this.ParameterField, this.Value);
                            }
                        }
                    }


                    // In path mode the base64 value just set is replaced by the file path; the
                    // setter then reloads the file to refresh the shown data.
                    if (ImageSource == ImageSourceType.Path)
                    {
                        Value = dlgImportImage.FileName;
                    }

                    ctlHost.Invalidate(true);
                }
                // Runs even when the dialog is cancelled, so the page is unlocked either way.
                PageMouseLock(ctlHost);


            }
        }

        /// <summary>
        /// Deletes the current image when Value is not empty; with an empty Value the panel stays
        /// open and the page stays locked.
        /// </summary>
        void ImageDeleteForData(object sender, MouseEventArgs e)
        {
            if (_cameraControl != null)
            {
                _cameraControl.ExitCamera();
            }

            if (!String.IsNullOrEmpty(this.Value))
            {
                Control ctlHost = GetHostControl();
                if (_cameraOpenPanel != null)
                    ctlHost.Controls.Remove(_cameraOpenPanel);

                // The file on disk is removed only when it exists, the configured save name is set
                // and appears in the path, and the path lies inside the data image folder;
                // otherwise only the value is cleared.
                if (File.Exists(this.Value) && !String.IsNullOrEmpty(ImageFileNameWhenSaving) && this.Value.Contains(ImageFileNameWhenSaving) && IsInDataImageFolder(this.Value))
                {
                    File.Delete(this.Value);
                }
                Value = String.Empty;
                _base64ImageData = String.Empty;
                ctlHost.Invalidate(true);
                PageMouseLock(ctlHost);
            }
        }

        /// <summary>
        /// Strips the extension when it matches the save type. For example, "photo.png" with Png
        /// gives "photo", and "a.b.png" gives "a", because only the first dot-separated part is
        /// kept. "photo.jpeg" with Jpg is returned unchanged, since "JPEG" differs from "JPG".
        /// </summary>
        private String ChangeFileName(String fileName, ImageSaveType fileType)
        {
            String retFileName = fileName;
            String[] splitFileName = fileName.Split(new char[] { '.' });

            if (splitFileName.Length > 1)
            {
                if (fileType.ToString().ToUpper().Equals(splitFileName[splitFileName.Length - 1].ToUpper()))
                {
                    retFileName = splitFileName[0];
                }
            }

            return retFileName;
        }

        /// <summary>
        /// Makes sure the capture save folder exists before a file is written into it.
        /// </summary>
        private void CheckAndCreateDataImageFolder()
        {
            String dataImageFolder = GetDataImageFolder();

            if (!Directory.Exists(dataImageFolder))
            {
                Directory.CreateDirectory(dataImageFolder);
            }
        }

        private String GetDataImageFolder()
        {
            // Per-user local application data folder with a fixed subfolder, joined with
            // backslashes.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\ZalraRia\ZalraRia.eForm.Viewer\DataImage";
        }

        /// <summary>
        /// Tells whether a path lies under the data image folder after resolving both to full
        /// paths. Comparison ignores case.
        /// </summary>
        private bool IsInDataImageFolder(String path)
        {
            // A trailing separator is forced so a sibling such as "DataImage2\x.png" does not
            // match the "DataImage" prefix.
            String folder = Path.GetFullPath(GetDataImageFolder()).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            String fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Maps the save type to an encoder; any value other than Png or Jpg falls back to PNG,
        /// matching GetImageSaveTypeToString.
        /// </summary>
        private ImageFormat GetImageSaveTypeToImageFormat(ImageSaveType imageSaveType)
        {
            if (imageSaveType == ImageSaveType.Png)
            {
                return ImageFormat.Png;
            }
            else if (imageSaveType == ImageSaveType.Jpg)
            {
                return ImageFormat.Jpeg;
            }

            return ImageFormat.Png;
        }

        /// <summary>
        /// File extension for the save type, with the same PNG fallback as the encoder mapping so
        /// names and contents agree.
        /// </summary>
        private String GetImageSaveTypeToString(ImageSaveType imageSaveType)
        {
            if (imageSaveType == ImageSaveType.Png)
            {
                return "png";
            }
            else if (imageSaveType == ImageSaveType.Jpg)
            {
                return "jpg";
            }

            return "png";
        }

        /// <summary>
        /// Picks the first free name in the folder by counting up: CameraImage0.png, then
        /// CameraImage1.png, and so on, until a name does not exist yet.
        /// </summary>
        private String GetDataImageName(String dataImageFolder)
        {
            String dataImage = String.Empty;
            int dataImageCount = 0;
            Boolean isFileNameDuplicated = false;

            while (!isFileNameDuplicated)
            {
                dataImage = dataImageFolder + "\\" + "CameraImage" + dataImageCount + "." + GetImageSaveTypeToString(ImageFileFormatWhenSaving);
                if (File.Exists(dataImage))
                {
                    dataImageCount++;
                }
                else
                {
                    isFileNameDuplicated = true;
                }
            }

            return dataImage;
        }

        #region Camera control

        /// <summary>
        /// Ends the capture and stores the result either as a saved file path or as base64 data,
        /// depending on ImageSource; then it redraws and restores the page.
        /// </summary>
        private void CameraControl_OnOk(object sender, EventArgs e)
        {
            // The capture is stopped before the result is read; ResultImage is still read from the
            // control afterward.
            _cameraControl.ExitCamera();

            Control ctlHost = GetHostControl();
            ctlHost.Focus();

            if (_cameraControl.ResultImage != null)
            {
                if (ImageSource == ImageSourceType.Path)
                {
                    CheckAndCreateDataImageFolder();
                    String dataImageFolder = GetDataImageFolder();

                    // Without a configured name a new numbered file is created; with one, the same
                    // name and extension are reused on every capture.
                    if (String.IsNullOrEmpty(ImageFileNameWhenSaving))
                    {
                        String dataImage = GetDataImageName(dataImageFolder);
                        _cameraControl.ResultImage.Save(dataImage, GetImageSaveTypeToImageFormat(ImageFileFormatWhenSaving));
                        // Setting a path makes the Value setter load the file back and refresh the
                        // drawn base64 data.
                        Value = dataImage;
                    }
                    else
                    {
                        String changedFileName = ChangeFileName(ImageFileNameWhenSaving, ImageFileFormatWhenSaving);
                        String makedPathImageDataSavePath = dataImageFolder + "\\" + changedFileName + "." + GetImageSaveTypeToString(ImageFileFormatWhenSaving);
                        _cameraControl.ResultImage.Save(makedPathImageDataSavePath, GetImageSaveTypeToImageFormat(ImageFileFormatWhenSaving));
                        Value = makedPathImageDataSavePath;
                    }
                }
                else
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // Stored data is PNG-encoded; the format passed on for the base64
                        // conversion is the result image's own RawFormat.
                        _cameraControl.ResultImage.Save(stream,ImageFormat.Png);

                        this.Value = ImageToBase64String(stream.ToArray(), _cameraControl.ResultImage.RawFormat);
						if (CheckViewerInitialized())
							IsProtectingUserEntryValue = true;
						if (!String.IsNullOrEmpty(this.ParameterField) && this.GlobalParameterValueSync)
						{
							SynchronizeGlobalParameterValue(this.ParameterField, this.Value);
						}
					}
                }
            }

            ctlHost.Invalidate(true);
            PageMouseLock(ctlHost);
            SetEnableInHostChildControls(true);
        }

        /// <summary>
        /// Delete pressed inside the capture control: stops the capture, removes the file if it
        /// lies in the data image folder, clears Value and restores the page.
        /// </summary>
        private void _cameraControl_OnImageDelete(object sender, EventArgs e)
        {
            if (_cameraControl != null)
            {
                _cameraControl.ExitCamera();
            }

            if (!String.IsNullOrEmpty(this.Value))
            {
                // Unlike ImageDeleteForData, no save-name check applies here; any existing file
                // inside the data image folder is deleted.
                if (File.Exists(this.Value) && IsInDataImageFolder(this.Value))
                {
                    File.Delete(this.Value);
                }
                // Only Value is cleared here; _base64ImageData is not reset on this path.
                Value = String.Empty;
                Control ctlHost = GetHostControl();
                ctlHost.Invalidate(true);
                PageMouseLock(ctlHost);
            }
            // Unlocks the page through a freshly fetched host, so the lock is released even when
            // Value was already empty.
            PageMouseLock();
            SetEnableInHostChildControls(true);
        }

        /// <summary>
        /// Leaves Value untouched; it only stops the capture and restores the page.
        /// </summary>
        private void CameraControl_OnCancel(object sender, EventArgs e)
        {
            _cameraControl.ExitCamera();

            Control ctlHost = GetHostControl();
            ctlHost.Invalidate(true);
            PageMouseLock(ctlHost);
            SetEnableInHostChildControls(true);
        }

        #endregion Camera control

        #region Property

        /// <summary>
        /// Hidden from the property grid; behavior is the base class's.
        /// </summary>
        [Browsable(false)]
        public override bool InputValueWhenAutoSave
        {
            get
            {
                return base.InputValueWhenAutoSave;
            }
            set
            {
                base.InputValueWhenAutoSave = value;
            }
        }

        [Category("Data")]
        [AttributeName("value")]
        [DisplayName("값")]
        public override String Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // A change is recorded the first time a value is set, and later only when it
                // differs and the viewer is initialized, so loading a document does not count as
                // an edit.
                if (_value == null || (!_value.Equals(value) && CheckViewerInitialized()))
                {
                    ChangedControls.Add(this, "value", value);
                }

                if (File.Exists(value))
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(value))
                        {
                            image.Save(stream, image.RawFormat);
                            _base64ImageData = ImageToBase64String(stream.ToArray(), image.RawFormat);
                            base.Value = value;                            
                        }
                    }
                }
                else
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(value, "^(https?):\\/\\/"))
                    {
                        try
                        {
                            using (WebResponse wrs = WebRequest.Create(value).GetResponse())
                            {
                                using (System.IO.Stream stream = wrs.GetResponseStream())
                                {
                                    Image img = Image.FromStream(stream);                                    

                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        img.Save(ms, ImageFormat.Png);
                                        var buff = ms.ToArray();
                                        _base64ImageData = ImageToBase64String(buff, ImageFormat.Png);
                                        base.Value = value;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        base.Value = value;
                        // The same string is both the stored value and the drawn data, so it must
                        // be base64 image text for anything to appear.
                        _base64ImageData = value;
                    }
                }
            }
        }

        /// <summary>
        /// 입력 컨트롤인 경우 입력순서 값(1 이상)을 가짐
        /// </summary>
        [Category("Behavior")]
        [AttributeName("input-control-order")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [Browsable(true)]
        [ReadOnly(true)]
        [DisplayName("입력 순서")]
        public int InputControlOrder
        {
            get { return _inputControlOrder; }
            set { _inputControlOrder = value; }
        }

        [Category("Behavior")]
        [AttributeName("show-control-icon-on-print-or-save-image")]
        [DisplayName("출력시 아이콘 표시")]
        public bool ShowControlIconOnPrintOrSaveImage
        {
            get { return _showControlIconOnPrintOrSaveImage; }
            set { _showControlIconOnPrintOrSaveImage = value; }
        }

        [Category("Appearance")]
        [AttributeName("display-mode")]
        [DisplayName("표시 방식")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public CameraDisplayLayout DisplayMode
        {
            // Only Stretch and Zoom are drawn by DrawImage; for any other value nothing is drawn.
            get { return _displayMode; }
            set { _displayMode = value; }
        }

        [Category("Behavior")]
        [AttributeName("change-controls-value-by-condition")]
        [DisplayName("동적 속성 변경")]
        [Browsable(false)]
        public override String ChangeControlsValueByCondition
        {
            get { return base.ChangeControlsValueByCondition; }
            set { base.ChangeControlsValueByCondition = value; }
        }

        [Category("Behavior")]
        [AttributeName("save-original-camera-image")]
        [Browsable(false)]
        [DisplayName("원본 이미지 저장")]
        public bool SaveOriginalCameraImage
        {
            get { return _saveOriginalCameraImage; }
            set { _saveOriginalCameraImage = value; }
        }

        [Category("Behavior")]
        [AttributeName("image-source")]
        [DisplayName("이미지 참조 방법")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public ImageSourceType ImageSource
        {
            // Path makes captures and file picks store a file path in Value; any other value
            // stores base64 data.
            get { return _imageSource; }
            set { _imageSource = value; }
        }

        [Category("Behavior")]
        [AttributeName("image-file-name-when-saving")]
        [DisplayName("저장시 이미지 파일 이름")]
        public String ImageFileNameWhenSaving
        {
            // When set, each capture overwrites the same file name, and ImageDeleteForData deletes
            // a file on disk only if its path contains this name.
            get { return _imageFileNameWhenSaving; }
            set { _imageFileNameWhenSaving = value; }

        }

        [Category("Behavior")]
        [AttributeName("image-file-format-when-saving")]
        [DisplayName("저장시 이미지 형식")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public ImageSaveType ImageFileFormatWhenSaving
        {
            // Sets both the file extension and the encoder used for saved captures.
            get { return _imageFileFormatWhenSaving; }
            set { _imageFileFormatWhenSaving = value; }
        }

        [Category("Behavior")]
        [AttributeName("gallery-enable")]
        [DisplayName("로컬파일 사용")]
        public bool GalleryEnable
        {
            // When false, the local file button is hidden in the chooser panel.
            get { return this._galleryEnable; }
            set { this._galleryEnable = value; }
        }

        #endregion Property

        #region Back, Border

        /// <summary>
        /// 테두리와 배경 그리기
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controlArea"></param>
        private void DrawShape(MillimeterGraphics g, Rectangle controlArea)
        {
            // Background is filled before the clip is set, so it covers the whole control area.
            if (this.BackgroundColorVisible)
            {
                using (SolidBrush brush = new SolidBrush(this.BackgroundColor))
                {
                    g.FillRectangle(brush, controlArea);
                }
            }

            RectangleF originalClipRect = SetClipRect(g, controlArea, this.BorderWidth);
            // Image area is the control area inset by Margin on each side.
            Rectangle imageArea = new Rectangle(controlArea.X + Margin.Left, controlArea.Top + Margin.Top, this.Size.Width - Margin.Horizontal, this.Size.Height - Margin.Vertical);

            if (this.TextVisible)
                DrawImageInnerText(g, controlArea);

            #region 이미지 그리기

            FormDocument fDoc = DocumentElementBase.GetFormDocument(this, false);
            bool isValueDraw = true;

            if (fDoc != null && fDoc.CaseOfExcludeControlValueDraw)
                isValueDraw = false;

            // With ValueHideOnEditing on, the image appears only in design mode or when the
            // document excludes value drawing; otherwise it is always drawn.
            if (this.ValueHideOnEditing)
            {
                if (IsDesignMode || !isValueDraw)
                {
                    DrawImage(g, imageArea);
                }
            }
            else
            {
                DrawImage(g, imageArea);
            }
            #endregion

            // Clip is restored before the icon and border, so they are not cut by the border clip.
            ResetClipRect(g, originalClipRect);

            // 아이콘 그리기
            bool isDrawIcon = false;
            // The icon is skipped on output above 100 DPI, or when the document excludes control
            // icons, unless ShowControlIconOnPrintOrSaveImage forces it.
            if (g.OriginGraphics.DpiX > 100.0f && !this.ShowControlIconOnPrintOrSaveImage)
                isDrawIcon = true;
            if (fDoc != null && fDoc.CaseOfExcludeControlIcon && !this.ShowControlIconOnPrintOrSaveImage)
                isDrawIcon = true;

            if (!isDrawIcon)
                DrawIcon(g, controlArea);

            Cell parentCell = this.ParentElement as Cell;
            // Inside a table cell the cell draws the border, so the control draws its own border
            // only when it stands alone.
            if (this.BorderVisible && parentCell == null)
            {
                using (Pen borderPen = new Pen(this.BorderColor))
                {
                    borderPen.Width = Unit.Pt2Pixel(this.BorderWidth);
                    borderPen.DashStyle = (DashStyle)this.BorderDashStyle;
                    g.DrawRectangle(borderPen, controlArea);
                }
            }
        }

        #endregion


        /// <summary>
        /// Fills and outlines a rounded rectangle through four corner arcs; Color.Empty for either
        /// color skips that part.
        /// </summary>
        private void DrawRadiusRectangle(MillimeterGraphics g, Rectangle rectangle, float radiusPercent, float penWidth, Color borderColor, Color backgroundColor)
        {
            using (GraphicsPath gp = new GraphicsPath())
            {
                // Corner size is a percentage of the shorter side, at least 1. For example, a
                // 40×20 rectangle at 10% gives round(2.0) = 2.
                int radius = (int)Math.Round((rectangle.Height > rectangle.Width ? rectangle.Width : rectangle.Height) * (radiusPercent * 0.01f));
                if (radius < 1)
                    radius = 1;

                int nLeft = rectangle.Left;
                int nTop = rectangle.Top;

                int nRight = rectangle.Right - radius;
                int nTop2 = nTop;

                int nRight2 = nRight;
                int nBottom = rectangle.Bottom - radius;

                int nLeft2 = nLeft;
                int nBottom2 = nBottom;

                List<ArcPath> arcPaths = new List<ArcPath>();

                // Arcs run clockwise from the top-left corner, starting at 180, 270, 0 and 90
                // degrees, each sweeping 90, so joining them traces the outline.
                arcPaths.Add(new ArcPath(nLeft, nTop, radius, radius, 180, 90));
                arcPaths.Add(new ArcPath(nRight, nTop2, radius, radius, 270, 90));
                arcPaths.Add(new ArcPath(nRight2, nBottom, radius, radius, 0, 90));
                arcPaths.Add(new ArcPath(nLeft2, nBottom2, radius, radius, 90, 90));

                g.OriginGraphics.SmoothingMode = SmoothingMode.HighQuality;
                if (backgroundColor != Color.Empty)
                {
                    using (SolidBrush brush = new SolidBrush(backgroundColor))
                    {
                        g.FillPathOriginal(brush, arcPaths);
                    }
                }
                if (borderColor != Color.Empty)
                {
                    using (Pen pen = new Pen(borderColor))
                    {
                        pen.DashStyle = (DashStyle)this.BorderDashStyle;
                        pen.Width = Unit.Pt2Pixel(penWidth);
                        g.DrawPathOriginal(pen, arcPaths);
                    }
                }
                // Smoothing is reset so drawing that follows is not affected.
                g.OriginGraphics.SmoothingMode = SmoothingMode.Default;
            }

        }

        /// <summary>
        /// Draws a camera glyph in the control's top-right corner, in pixels at the current zoom.
        /// It is built from a top tab, a body, a divider line, a lens ring and a small flash box.
        /// </summary>
        private void DrawIcon(MillimeterGraphics g, Rectangle drawIconArea)
        {
            Rectangle convdrawIconArea = Unit.Decimillimeter2Pixel(drawIconArea, GetZoomRate(), 0.0f);

            int margin = Unit.Decimillimeter2Pixel(10, GetZoomRate(), 0.0f);

            int iconWidth = Unit.Decimillimeter2Pixel(CAMERA_ICON_SIZE, GetZoomRate(), 0.0f);
            int iconHeight = Unit.Decimillimeter2Pixel(CAMERA_ICON_SIZE, GetZoomRate(), 0.0f);

            // Right-aligned with a margin of 10 decimillimeters from the right and top edges.
            int drawAreaX = convdrawIconArea.X + convdrawIconArea.Width - iconWidth - margin;
            int drawAreaY = convdrawIconArea.Y + margin;

            int drawAreaHeight = iconHeight - margin;
            int drawAreaWidth = iconWidth;

            int drawAreaX2 = drawAreaX;
            // Body sits 0.6 margin below the tab top. With iconHeight 40 and margin 8, the body is
            // 40 wide, 32 high and starts 4 pixels lower.
            int drawAreaY2 = (int)(drawAreaY + margin * 0.6);

            int subDrawAreaWidth = iconWidth / 2;
            int subDrawAreaHeight = iconHeight / 2;

            int subDrawAreaX = (drawAreaX) + ((iconWidth / 2) - (subDrawAreaWidth / 2));
            int subDrawAreaY = (drawAreaY);

            Rectangle subDrawArea = new Rectangle(subDrawAreaX, subDrawAreaY, subDrawAreaWidth, subDrawAreaHeight);

            // Tab is half the icon size and centered horizontally. It is drawn first so the body
            // covers its lower half, then its interior is refilled white just inside the border.
            DrawRadiusRectangle(g, subDrawArea, 10f, 1.5f, Color.Black, Color.White);

            Rectangle drawArea = new Rectangle(drawAreaX2, drawAreaY2, drawAreaWidth, drawAreaHeight);

            DrawRadiusRectangle(g, drawArea, 20f, 1.3f, Color.Black, Color.White);

            Rectangle subDrawArea2 = new Rectangle(subDrawAreaX + 1, subDrawAreaY + 1, subDrawAreaWidth - 1, subDrawAreaHeight - 1);

            DrawRadiusRectangle(g, subDrawArea2, 10f, 1.3f, Color.Empty, Color.White);

            int lineStartX = drawAreaX2;
            int lineStartY = (int)(drawAreaY2 + drawAreaHeight * 0.4);

            Rectangle lineArea = new Rectangle(lineStartX, lineStartY, drawAreaWidth, drawAreaHeight);

            g.OriginGraphics.SmoothingMode = SmoothingMode.HighQuality;

            using (Pen pen = new Pen(Color.Black))
            {
                pen.Width = Unit.Pt2Pixel(1.3f);
                g.DrawLineOriginal(pen, lineArea.X, lineArea.Y, lineArea.X + lineArea.Width, lineArea.Y);
            }


            // Lens diameter is 65% of the body height, offset 57% into the free space. A 40×32
            // body gives a 20-pixel lens at (+11, +6).
            int roundWidth = (int)(drawAreaHeight * 0.65);
            int roundHeight = roundWidth;

            int roundX = (int)(drawAreaX2 + (drawAreaWidth - roundWidth) * 0.57);
            int roundY = (int)(drawAreaY2 + (drawAreaHeight - roundHeight) * 0.57);

            Rectangle roundArea = new Rectangle(roundX, roundY, roundWidth, roundHeight);

            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                g.FillEllipseOriginal(brush, roundArea);
            }


            // White pupil is 60% of the lens. For a 20-pixel lens it is 12 pixels, offset (20 −
            // 11) × 0.55 → 4 pixels.
            int roundWidth2 = (int)(roundWidth * 0.6);
            int roundHeight2 = roundWidth2;

            int roundX2 = (int)(roundX + (roundWidth - roundWidth * 0.55) * 0.55);
            int roundY2 = (int)(roundY + (roundHeight - roundWidth * 0.55) * 0.55);

            Rectangle roundArea2 = new Rectangle(roundX2, roundY2, roundWidth2, roundHeight2);

            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                g.FillEllipseOriginal(brush, roundArea2);
            }

            g.OriginGraphics.SmoothingMode = SmoothingMode.Default;

            int miniSubDrawAreaWidth = (int)(drawAreaWidth * 0.2);
            int miniSubDrawAreaHeight = (int)(drawAreaHeight * 0.1);

            int miniSubDrawAreaX = (int)(drawAreaX2 + drawAreaWidth - miniSubDrawAreaWidth - miniSubDrawAreaWidth * 0.4);
            // Flash box sits just above the divider line, raised by 3.8 times the zoom rate.
            int miniSubDrawAreaY = lineStartY - (int)(this.GetZoomRate() * 3.8);

            Rectangle miniSubDrawArea = new Rectangle(miniSubDrawAreaX, miniSubDrawAreaY, miniSubDrawAreaWidth, miniSubDrawAreaHeight);

            DrawRadiusRectangle(g, miniSubDrawArea, 10f, 0.1f, Color.Black, Color.Black);
        }

        /// <summary>
        /// 이미지를 그림
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawImageArea"></param>
        private void DrawImage(MillimeterGraphics g, Rectangle drawImageArea)
        {
            // Nothing is drawn while there is no encoded data or it cannot be decoded; the decoded
            // image is disposed after drawing.
            if(!String.IsNullOrEmpty(_base64ImageData))
            {
                using (Image image = GetImage())
                {
                    if (image == null)
                    {
                        return;
                    }

                    #region Fix download image
                    switch (DisplayMode)
                    {
                        case CameraDisplayLayout.Stretch:
                            DrawImageForDisplayModeStretch(g, image, drawImageArea);
                            break;
                        case CameraDisplayLayout.Zoom:
                            DrawImageForDisplayModeZoom(g, image, drawImageArea);
                            break;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Image를 가져옴
        /// </summary>
        /// <returns></returns>
        private Image GetImage()
        {
            return Base64StringToImage(_base64ImageData);
        }

        private void DrawImageForDisplayModeTile(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            // Image pixel size is converted to decimillimeters as if at 96 DPI, to match the
            // document's units.
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96.0f);

            foreach (Rectangle rect in GetDrawTileRectangle(drawImageArea, imageSize))
            {
                Rectangle tileRect = new Rectangle(0, 0, rect.Width, rect.Height);
                g.DrawImage(image, rect, tileRect, GraphicsUnit.Pixel);
            }

            g.DrawRectangle(new Pen(Color.Red), drawImageArea);
        }

        /// <summary>
        /// Splits the area into image-sized tiles and trims the last column and row to the area's
        /// edge. For example, a 250×120 area at origin with a 100×50 image gives 3×3 tiles; the
        /// last column is 50 wide and the last row is 20 high.
        /// </summary>
        private List<Rectangle> GetDrawTileRectangle(Rectangle drawImageArea, Size imageSize)
        {
            List<Rectangle> rectangles = new List<Rectangle>();

            int columnCount = (int)Math.Ceiling((float)drawImageArea.Width / (float)imageSize.Width);
            int rowCount = (int)Math.Ceiling((float)drawImageArea.Height / (float)imageSize.Height);

            int width = imageSize.Width;
            int height = imageSize.Height;

            int x = drawImageArea.X;
            int y = drawImageArea.Y;

            for (int row = 0; row < rowCount; row++)
            {
                if (y + imageSize.Height > drawImageArea.Bottom)
                {
                    height = imageSize.Height - ((y + imageSize.Height) - drawImageArea.Bottom);
                }

                for (int column = 0; column < columnCount; column++)
                {
                    if (x + imageSize.Width > drawImageArea.Right)
                    {
                        width = imageSize.Width - ((x + imageSize.Width) - drawImageArea.Right);
                    }

                    rectangles.Add(new Rectangle() { X = x, Y = y, Width = width, Height = height });
                    x += imageSize.Width;
                }

                y += imageSize.Height;
                x = drawImageArea.X;
                // Width is reset for each row because only the last column is trimmed, while a
                // trimmed height only ever happens on the last row.
                width = imageSize.Width;
            }

            return rectangles;
        }

        private void DrawImageForDisplayModeZoom(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96.0f);

            float d_w = (float)drawImageArea.Width / (float)imageSize.Width;
            float d_h = (float)drawImageArea.Height / (float)imageSize.Height;

            float zoomRate;
            // The image is scaled to fit inside the area, using the smaller ratio. For an area of
            // 100×50 and an image of 200×200, the ratio is 0.25, giving 50×50.
            if (drawImageArea.Width < imageSize.Width && drawImageArea.Height < imageSize.Height)
            {
                zoomRate = d_w < d_h ? d_w : d_h;
            }
            else
            {
                zoomRate = d_w < d_h ? d_w : d_h;
            }

            // Smaller images are enlarged by the same rule; a 50×25 image in a 100×100 area gives
            // ratio 2 and becomes 100×50.
            imageSize.Width = (int)(imageSize.Width * zoomRate);
            imageSize.Height = (int)(imageSize.Height * zoomRate);

            // Leftover space is split evenly. The 50×50 result in a 100×50 area shifts right by 25
            // and stays at the top.
            if (drawImageArea.Width > imageSize.Width)
            {
                drawImageArea.X = drawImageArea.X + ((drawImageArea.Width - imageSize.Width) / 2);
            }

            if (drawImageArea.Height > imageSize.Height)
            {
                drawImageArea.Y = drawImageArea.Y + ((drawImageArea.Height - imageSize.Height) / 2);
            }

            drawImageArea.Width = imageSize.Width;
            drawImageArea.Height = imageSize.Height;

            g.DrawImage(image, drawImageArea);
        }

        private void DrawImageForDisplayModeStretch(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96.0f);

            if (drawImageArea.Width < imageSize.Width)
            {
                imageSize.Width = drawImageArea.Width;
            }

            if (drawImageArea.Height < imageSize.Height)
            {
                imageSize.Height = drawImageArea.Height;
            }

            // The image is drawn into the whole area, so its aspect ratio is not kept.
            g.DrawImage(image, drawImageArea);
        }

        /// <summary>
        /// Crops the middle of a larger image and centers a smaller one. For example, a width of
        /// 300 in a 200 area is grabbed from 50 at width 200, and a width of 100 in a 200 area is
        /// drawn at +50 with width 100.
        /// </summary>
        private void DrawImageForDisplayModeCenter(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            Size imageSize = Unit.Pixel2Decimillimeter(image.Size, 1, 96.0f);
            Point imageStartGrabLocation = new Point(0, 0);

            if (drawImageArea.Width < imageSize.Width)
            {
                imageStartGrabLocation.X = (imageSize.Width - drawImageArea.Width) / 2;
                imageSize.Width = drawImageArea.Width;
            }
            else
            {
                drawImageArea.X = drawImageArea.X + ((drawImageArea.Width - imageSize.Width) / 2);
                drawImageArea.Width = drawImageArea.Width - (drawImageArea.Width - imageSize.Width);
            }

            if (drawImageArea.Height < imageSize.Height)
            {
                imageStartGrabLocation.Y = (imageSize.Height - drawImageArea.Height) / 2;
                imageSize.Height = drawImageArea.Height;
            }
            else
            {
                drawImageArea.Y = drawImageArea.Y + ((drawImageArea.Height - imageSize.Height) / 2);
                drawImageArea.Height = drawImageArea.Height - (drawImageArea.Height - imageSize.Height);
            }

            Rectangle imageGrabArea = new Rectangle(imageStartGrabLocation.X, imageStartGrabLocation.Y, imageSize.Width, imageSize.Height);

            g.DrawImage(image, drawImageArea, imageGrabArea, GraphicsUnit.Pixel);
        }

        private void DrawImageForDisplayModeNone(MillimeterGraphics g, Image image, Rectangle drawImageArea)
        {
            // Drawn at its native size from the area's top-left corner.
            g.DrawImageUnscaled(image, drawImageArea);
        }

        /// <summary>
        /// Sets the lock state on the page and on its mirror view (or, failing that, its original
        /// view). The default argument unlocks, which is how every close path uses it.
        /// </summary>
        private void PageMouseLock(Control ctlHost = null, Boolean isMouseLock = false)
        {
            if (ctlHost == null)
            {
                ctlHost = GetHostControl();
            }
            PageViewBase _currentPageView = ctlHost as PageViewBase;
            if (_currentPageView != null)
            {
                _currentPageView.IsMouseLock = isMouseLock;
                if (_currentPageView.MirrorPageView != null)
                {
                    _currentPageView.MirrorPageView.IsMouseLock = isMouseLock;
                    // Views are repainted only when unlocking, so they show the state after the
                    // overlay is gone.
                    if (!isMouseLock)
                        _currentPageView.MirrorPageView.Invalidate(true);
                }

                else if (_currentPageView.OriginalView != null)
                {
                    _currentPageView.OriginalView.IsMouseLock = isMouseLock;
                    if (!isMouseLock)
                        _currentPageView.OriginalView.Invalidate(true);
                }

            }
        }
    }
}
