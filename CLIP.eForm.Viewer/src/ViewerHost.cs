using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace CLIP.eForm.Viewer
{
    /// <summary>
    /// The control that holds the page views of the open document. The library finds the viewer's
    /// services (pen drawing, focus and popup events) through the parent of each page view.
    /// </summary>
    public class ViewerHost : Panel, IViewer
    {
        private FormDocument _formDocument;
        private PageView _currentPageView;
        private int _currentPageIndex;
        private bool _isDrawMode;
        private DrawingPen _drawingPen = new DrawingPen(Color.Blue, 2);
        /// <summary>Pen strokes in the order they were drawn, so the last one can be removed.</summary>
        private List<KeyValuePair<PageView, DrawingInfo>> _drawingInfoList = new List<KeyValuePair<PageView, DrawingInfo>>();
        private bool _penRemoveEnable;
        private string _focusedControlId = string.Empty;
        private string _lastPopupEvent = string.Empty;

        /// <summary>Raised when the page, the pen state, the focus or a popup event changes.</summary>
        public event EventHandler StateChanged;

        public ViewerHost()
        {
            this.AutoScroll = true;
            this.BackColor = Color.Gray;
        }

        public FormDocument FormDocument
        {
            get { return _formDocument; }
        }

        public PageView CurrentPageView
        {
            get { return _currentPageView; }
        }

        /// <summary>1-based position among the visible pages.</summary>
        public int CurrentPageIndex
        {
            get { return _currentPageIndex; }
        }

        public int PageCount
        {
            get { return _formDocument == null ? 0 : _formDocument.Form.GetTotalPageCount(); }
        }

        public string FocusedControlId
        {
            get { return _focusedControlId; }
        }

        public string LastPopupEvent
        {
            get { return _lastPopupEvent; }
        }

        #region Document
        /// <summary>
        /// Loads the form document file and shows its first page.
        /// </summary>
        public void OpenDocument(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            FormDocument formDocument = new FormDocument();
            formDocument.RunAsRepositoryV2 = TheApp.GetAppVariable(AppVariableKeys.repositoryServerIsV2) as string == "True";
            formDocument.InitializeObject(xmlDoc.DocumentElement);
            formDocument.InitializeInterfaceCustomDialog();
            formDocument.InitializeCustomDialog();
            formDocument.InitializeFormValues();

            this.Controls.Clear();
            _drawingInfoList.Clear();
            _formDocument = formDocument;
            formDocument.InitializeView(this, 1.0f, 1);
            // InitializeFormValues keeps scripts' messages back while the document initialises;
            // from here on the user is filling it in and they show.
            TheApp.IsInitializePlugin = false;
            MovePage(1);
        }

        /// <summary>
        /// Shows the page at the 1-based position among the visible pages.
        /// </summary>
        public bool MovePage(int displayIndex)
        {
            if (_formDocument == null || displayIndex < 1 || displayIndex > PageCount)
            {
                return false;
            }

            _formDocument.Form.MovePageIndex(displayIndex).Focus();
            return true;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is PageView)
            {
                e.Control.VisibleChanged += PageView_VisibleChanged;
            }
        }

        /// <summary>
        /// The shown page view is the current page, whether the viewer or the library (the input
        /// order, a condition that hides pages) moved to it.
        /// </summary>
        private void PageView_VisibleChanged(object sender, EventArgs e)
        {
            PageView pageView = (PageView)sender;
            if (!pageView.Visible || _formDocument == null)
            {
                return;
            }

            _currentPageView = pageView;
            _currentPageIndex = _formDocument.Form.GetDisplayIndexByFormIndex(pageView.GetPageRef().Index);
            foreach (Control control in this.Controls)
            {
                if (control is PageView)
                {
                    (control as PageView).CurrentPageIndex = _currentPageIndex - 1;
                }
            }
            OnStateChanged();
        }

        /// <summary>
        /// Checks the required fields, the validations and the save-error conditions, then writes
        /// the data fields, which DataFieldValuesToDataXmlElements fills from the controls
        /// (GetDataFiledValueFromControlValue), to the data XML file. On a failed check it
        /// shows the first page with a fault and returns the message, else returns null.
        /// </summary>
        public string SaveData(string path)
        {
            FormElement form = _formDocument.Form;
            ReleaseEditingControl();

            form.RequiredInputObjectClear();
            if (form.CheckRequiredInputFromAllPage() == false)
            {
                return ShowFault(form.GetRequiredMinPageIndex(), "필수 입력 항목을 입력하십시오: " + form.GetRequiredInputErrorObject());
            }

            form.ValidationCheckObjectClear();
            if (form.ValidationCheckFromAllPage(false, false) == false)
            {
                return ShowFault(form.GetValidationCheckMinPageIndex(), "입력 값을 확인하십시오: " + form.GetValidationCheckErrorObject());
            }

            if (form.ExcuteSaveErrorCondition())
            {
                return "저장 조건에 맞지 않아 저장하지 않았습니다.";
            }

            XmlDocument dataXml = new XmlDocument();
            XmlElement formDataElement = dataXml.CreateElement("form-data");
            formDataElement.SetAttribute("id", _formDocument.Id);
            formDataElement.SetAttribute("version", _formDocument.Version.ToString());
            dataXml.AppendChild(formDataElement);
            _formDocument.DataFieldValuesToDataXmlElements(dataXml, new Dictionary<string, string>(), formDataElement);
            dataXml.Save(path);
            return null;
        }

        private string ShowFault(int pageIndex, string message)
        {
            // Documents of designer version 2 and 2.5 number a control's page by its position
            // among the shown pages, older ones by the page index.
            if (pageIndex > 0)
            {
                MovePage(_formDocument.DesignerVersion == 2.0f || _formDocument.DesignerVersion == 2.5f ? pageIndex : _formDocument.Form.GetDisplayIndexByFormIndex(pageIndex));
            }
            this.Invalidate(true);
            return message;
        }

        /// <summary>
        /// Renders the current page, with its values and pen strokes, to a PNG file.
        /// </summary>
        public void SavePageImage(string path)
        {
            using (Bitmap bmp = new Bitmap(_currentPageView.Width, _currentPageView.Height))
            {
                _currentPageView.DrawToBitmapCustom(bmp, 96f);
                bmp.Save(path, ImageFormat.Png);
            }
        }

        private void ReleaseEditingControl()
        {
            if (_currentPageView != null && _currentPageView.ActivatedEditingControl is IEditingTextDesign)
            {
                (_currentPageView.ActivatedEditingControl as IEditingTextDesign).ReleaseEditor();
            }
        }
        #endregion

        #region Pen drawing
        /// <summary>
        /// In draw mode the mouse draws free pen strokes on the page instead of filling fields.
        /// </summary>
        public bool IsDrawMode
        {
            get { return _isDrawMode; }
            set
            {
                ReleaseEditingControl();
                _isDrawMode = value;
                OnStateChanged();
            }
        }

        public DrawingPen DrawingPen
        {
            get { return _drawingPen; }
        }

        public void AddNewDrawingInfo(PageView pageView, DrawingInfo drawingInfo)
        {
            _drawingInfoList.Add(new KeyValuePair<PageView, DrawingInfo>(pageView, drawingInfo));
        }

        public bool IsPenRemoveEnable
        {
            get { return _penRemoveEnable; }
        }

        /// <summary>
        /// A page view tells whether it still holds strokes; removal stays enabled while any page
        /// does.
        /// </summary>
        public void PenRemoveEnable(bool enable)
        {
            _penRemoveEnable = enable || _drawingInfoList.Count > 0;
            OnStateChanged();
        }

        /// <summary>
        /// Removes the last stroke drawn on the current page.
        /// </summary>
        public void RemoveLastDrawing()
        {
            for (int i = _drawingInfoList.Count - 1; i >= 0; i--)
            {
                if (_drawingInfoList[i].Key == _currentPageView)
                {
                    DrawingInfo drawingInfo = _drawingInfoList[i].Value;
                    _drawingInfoList.RemoveAt(i);
                    _currentPageView.RemoveDrawingInfo(drawingInfo);
                    return;
                }
            }
        }
        #endregion

        #region Focus and popup events
        public void FocusId(string controlId)
        {
            _focusedControlId = controlId;
            OnStateChanged();
        }

        /// <summary>
        /// A signature field opens its signature window; the status bar names the field.
        /// </summary>
        public void SignaturePopupEvent(string code, string value)
        {
            _lastPopupEvent = "서명 입력: " + code;
            OnStateChanged();
        }

        /// <summary>
        /// The fingerprint scanner is a device this machine lacks: the print comes as an image file
        /// (as the scanner's software saves it), which the field takes as its value.
        /// </summary>
        public void FingerPrintScanerPopupEvent(string code, string value)
        {
            _lastPopupEvent = "지문 입력: " + code;
            OnStateChanged();
            FingerPrintScaner fingerPrintScaner = _formDocument.Form.FindControlById(code, null, false, true) as FingerPrintScaner;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "지문 이미지";
                dialog.Filter = "Image files (*.png, *.jpg, *.bmp)|*.png;*.jpg;*.jpeg;*.bmp";
                if (fingerPrintScaner != null && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fingerPrintScaner.ImportImageFile(dialog.FileName);
                }
            }
        }
        #endregion

        private void OnStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }
    }
}
