using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Parts;

namespace ZalraRia.eForm.Designer
{
    /// <summary>
    /// The design window: the template's page on the design canvas between the rulers, the toolbox
    /// on the left, the property grid and the field list on the right, and the tool strips that
    /// carry the commands of the canvas.
    /// </summary>
    public partial class DesignerForm : Form, IDesignChildWindow
    {
        /// <summary>A new template: one A4 page with a header and a footer.</summary>
        private const string NewTemplateXml = "<document document-state=\"WorkingTemplate\"><global><fields/><connection/></global>"
            + "<form size=\"{width=2100,height=2970}\" margin=\"{left=100,top=100,right=100,bottom=100}\"><pagemanager><order/></pagemanager>"
            + "<background/><header height=\"200\"/><body><page id=\"page1\" index=\"1\"/></body><footer height=\"200\"/></form></document>";
        private const int CanvasMargin = 10;

        private readonly PageDesign _pageDesign = new PageDesign();
        private readonly Panel _canvas = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DarkGray };
        private readonly HorizontalRuler _horizontalRuler = new HorizontalRuler { Dock = DockStyle.Top, Height = 20 };
        private readonly VerticalRuler _verticalRuler = new VerticalRuler { Dock = DockStyle.Left, Width = 20 };
        private readonly ListBox _toolbox = new ListBox { Dock = DockStyle.Left, Width = 130, IntegralHeight = false };
        private readonly PropertyGrid _propertyGrid = new PropertyGrid { Dock = DockStyle.Fill };
        private readonly ListBox _fieldList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ToolStrip _fileStrip = new ToolStrip();
        private readonly ToolStrip _formatStrip = new ToolStrip();
        private readonly StatusStrip _statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel _statusLabel = new ToolStripStatusLabel();
        private readonly ToolStripLabel _pageLabel = new ToolStripLabel();
        private readonly ToolStripButton _headerFooterButton = new ToolStripButton("머리말/꼬리말") { CheckOnClick = true };
        private readonly ToolStripButton _backgroundButton = new ToolStripButton("배경") { CheckOnClick = true };
        private readonly ToolStripMenuItem _tableEditButton = new ToolStripMenuItem("표 하위 편집") { CheckOnClick = true };
        private readonly ToolStripDropDownButton _userControlButton = new ToolStripDropDownButton("사용자 컨트롤");
        private readonly ToolStripDropDownButton _externalButton = new ToolStripDropDownButton("외부 정의");
        private readonly ToolStripComboBox _fontFamilyBox = new ToolStripComboBox { Width = 110 };
        private readonly ToolStripComboBox _fontSizeBox = new ToolStripComboBox { Width = 40 };
        private readonly Dictionary<FontStyle, ToolStripButton> _fontStyleButtons = new Dictionary<FontStyle, ToolStripButton>();
        private readonly Dictionary<ToolStripItem, AppVariableKeys> _stateItems = new Dictionary<ToolStripItem, AppVariableKeys>();
        private ToolStripItem _foreColorButton;
        private readonly List<Type> _toolboxTypes = new List<Type>();
        private FormDocument _document;
        private string _templatePath;
        private bool _isSyncingUI;

        public DesignerForm()
        {
            this.Text = "e-Form Designer";
            this.Size = new Size(1280, 900);

            _pageDesign.Location = new Point(CanvasMargin, CanvasMargin);
            _pageDesign.AllowDrop = true;
            _pageDesign.BroadcastMouseMove += (s, e) => ShowStatus(string.Format("{0}, {1}", e.X, e.Y));
            _canvas.Controls.Add(_pageDesign);
            _canvas.Scroll += (s, e) => UpdateRulers();
            _canvas.MouseWheel += (s, e) => UpdateRulers();

            Panel rulerTop = new Panel { Dock = DockStyle.Top, Height = 20 };
            Panel centre = new Panel { Dock = DockStyle.Fill };
            rulerTop.Controls.Add(_horizontalRuler);
            centre.Controls.Add(_canvas);
            centre.Controls.Add(_verticalRuler);
            centre.Controls.Add(rulerTop);

            SplitContainer rightPanel = new SplitContainer { Dock = DockStyle.Right, Width = 320, Orientation = Orientation.Horizontal, SplitterDistance = 500 };
            rightPanel.Panel1.Controls.Add(_propertyGrid);
            rightPanel.Panel2.Controls.Add(_fieldList);
            rightPanel.Panel2.Controls.Add(CreateFieldStrip());

            InitializeToolbox();
            InitializeFileStrip();
            InitializeFormatStrip();
            this.Controls.Add(centre);
            this.Controls.Add(_toolbox);
            this.Controls.Add(rightPanel);
            this.Controls.Add(_formatStrip);
            this.Controls.Add(_fileStrip);
            this.Controls.Add(_statusStrip);
            _statusStrip.Items.Add(_statusLabel);

            _propertyGrid.PropertyValueChanged += PropertyGrid_PropertyValueChanged;
            _fieldList.MouseDown += FieldList_MouseDown;
            TheApp.OnChangeAppVariable += TheApp_OnChangeAppVariable;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheApp.OnChangeAppVariable -= TheApp_OnChangeAppVariable;
            base.OnFormClosed(e);
        }

        public PageDesign PageDesign
        {
            get { return _pageDesign; }
        }

        public FormDocument Document
        {
            get { return _document; }
        }

        #region Template: new, open, save

        public void NewTemplate()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(NewTemplateXml);
            LoadTemplate(xml, null);
        }

        public void OpenTemplate(string path)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            LoadTemplate(xml, path);
        }

        /// <summary>
        /// Loads the template into a new document in design mode and hands it to the canvas, which
        /// shows its first page in the form layer.
        /// </summary>
        private void LoadTemplate(XmlDocument xml, string path)
        {
            FormDocument document = new FormDocument();
            document.IsInitializeOpenDesign = true;
            document.InitializeObject(xml.DocumentElement);

            _document = document;
            _templatePath = path;
            _undoUnits.Clear();
            _redoUnits.Clear();
            _pageDesign.FormLoadComplete = false;
            _pageDesign.IsDesignType = DesignType.Foreground;
            _pageDesign.IsBackgroundDesign = false;
            _pageDesign.FormDocument = document;
            _pageDesign.FormElement = document.Form;
            _pageDesign.CurrentPageIndex = 1;
            _pageDesign.ZoomRate = 1f;
            _pageDesign.IsActive = true;
            _pageDesign.FormLoadComplete = true;
            _backgroundButton.Checked = false;
            this.Text = "e-Form Designer - " + (path == null ? "새 서식" : Path.GetFileName(path));
            RefreshView();
            _pageDesign.UpdatePropertyGrid(false);
            UpdateFieldList();
        }

        /// <summary>
        /// The template XML of the document, its page order rebuilt from the body's pages first so
        /// that every page is written.
        /// </summary>
        public string GetTemplateXml()
        {
            _document.Form.PageManager.InitializeOrderPage();
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            xml.AppendChild(_document.ToXmlElement(xml));
            return xml.OuterXml;
        }

        public void SaveTemplate(string path)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(GetTemplateXml());
            xml.Save(path);
            _templatePath = path;
            this.Text = "e-Form Designer - " + Path.GetFileName(path);
            ShowStatus("저장: " + path);
        }

        private void SaveTemplateAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "XML|*.xml", FileName = _templatePath == null ? "template.xml" : Path.GetFileName(_templatePath) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveTemplate(dialog.FileName);
                }
            }
        }

        private void OpenTemplateByDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "XML|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenTemplate(dialog.FileName);
                }
            }
        }

        #endregion

        #region Pages, layers, view

        public int PageCount
        {
            get { return _document.Form.Body.PageList.Count; }
        }

        public void MovePage(int pageIndex)
        {
            if (pageIndex < 1 || pageIndex > PageCount)
            {
                return;
            }
            _pageDesign.ReleaseControlSelected(null);
            _pageDesign.CurrentPageIndex = pageIndex;
            RefreshView();
            _pageDesign.UpdatePropertyGridByCurrentPage();
        }

        /// <summary>
        /// Switches between the form layer and the background layer.
        /// </summary>
        public void SetBackgroundDesign(bool isBackground)
        {
            _pageDesign.ReleaseControlSelected(null);
            _pageDesign.IsHeaderFooterDesign = false;
            _pageDesign.IsDesignType = isBackground ? DesignType.Background : DesignType.Foreground;
            _pageDesign.IsBackgroundDesign = isBackground;
            _backgroundButton.Checked = isBackground;
            UpdateHeaderFooterEditUI();
            _pageDesign.UpdatePropertyGrid(true);
            RefreshView();
        }

        public void SetHeaderFooterDesign(bool isHeaderFooter)
        {
            if (_pageDesign.IsDesignType != DesignType.Foreground)
            {
                isHeaderFooter = false;
            }
            _pageDesign.IsHeaderFooterDesign = isHeaderFooter;
            UpdateHeaderFooterEditUI();
        }

        /// <summary>
        /// Sizes the canvas to the form at the zoom, and sets the rulers to the form's size and
        /// margins.
        /// </summary>
        private void RefreshView()
        {
            _pageDesign.ZoomRate = _pageDesign.ZoomRate;
            FormElement form = _document.Form;
            _horizontalRuler.ContentSize = form.Size;
            _horizontalRuler.ContentMargin = form.Margin;
            _horizontalRuler.ContentZoomRate = _pageDesign.ZoomRate;
            _verticalRuler.ContentSize = form.Size;
            _verticalRuler.ContentMargin = form.Margin;
            _verticalRuler.ContentZoomRate = _pageDesign.ZoomRate;
            UpdateRulers();
            _pageLabel.Text = string.Format("{0} / {1}", _pageDesign.CurrentPageIndex, PageCount);
            _pageDesign.Invalidate();
        }

        private void UpdateRulers()
        {
            _horizontalRuler.ShiftWidth = CanvasMargin + _verticalRuler.Width;
            _horizontalRuler.ScrollLength = -_canvas.AutoScrollPosition.X;
            _horizontalRuler.ContentSize = _horizontalRuler.ContentSize;
            _verticalRuler.ShiftHeight = CanvasMargin;
            _verticalRuler.ScrollLength = -_canvas.AutoScrollPosition.Y;
            _verticalRuler.ContentSize = _verticalRuler.ContentSize;
        }

        private void SetZoom(float zoomRate)
        {
            _pageDesign.ZoomRate = zoomRate;
            RefreshView();
        }

        private void ShowStatus(string text)
        {
            _statusLabel.Text = text;
        }

        #endregion

        #region Toolbox, property grid, fields

        /// <summary>
        /// One toolbox entry per control type of the default control properties (the file beside
        /// the program, else the one built into the library, as DefaultControlInfo reads them).
        /// Choosing one makes the next left click on the page add that control.
        /// </summary>
        private void InitializeToolbox()
        {
            XmlDocument defaults = new XmlDocument();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControlDefaultProperties.xml");
            if (File.Exists(file))
            {
                defaults.Load(file);
            }
            else
            {
                using (Stream stream = typeof(DefaultControlInfo).Assembly.GetManifestResourceStream("ZalraRia.eForm.Base.ControlDefaultProperties.xml"))
                {
                    defaults.Load(stream);
                }
            }
            _toolbox.Items.Add("(선택)");
            _toolboxTypes.Add(null);
            foreach (XmlElement control in defaults.SelectNodes("controls/control"))
            {
                Type type = typeof(ControlBase).Assembly.GetType("ZalraRia.eForm.Base.Controls." + control.GetAttribute("control-type"));
                if (type != null && !_toolboxTypes.Contains(type))
                {
                    _toolboxTypes.Add(type);
                    _toolbox.Items.Add(type.Name);
                }
            }
            _toolbox.SelectedIndexChanged += (s, e) =>
            {
                if (!_isSyncingUI && _toolbox.SelectedIndex >= 0)
                {
                    SelectToolboxControl(_toolboxTypes[_toolbox.SelectedIndex]);
                }
            };
        }

        public void SelectToolboxControl(Type controlType)
        {
            TheApp.SetAppVariable(AppVariableKeys.AddNewTarget, null);
            TheApp.SetAppVariable(AppVariableKeys.SelectedControlType, controlType);
            TheApp.SetAppVariable(AppVariableKeys.SelectedControlCursor, controlType == null ? Cursors.Default : Cursors.Cross);
        }

        private void TheApp_OnChangeAppVariable(object sender, ChangeAppVarialbeEventArgs e)
        {
            _isSyncingUI = true;
            try
            {
                switch (e.Key)
                {
                    case AppVariableKeys.DesignSelectChange:
                        _propertyGrid.SelectedObjects = e.Value as object[];
                        break;
                    case AppVariableKeys.SelectedControlType:
                        _toolbox.SelectedIndex = _toolboxTypes.IndexOf(e.Value as Type);
                        break;
                    case AppVariableKeys.UpdateFontStyle:
                        string styles = e.Value as string ?? "0000";
                        int i = 0;
                        foreach (ToolStripButton button in _fontStyleButtons.Values)
                        {
                            button.Checked = styles[i++] == '1';
                        }
                        break;
                    case AppVariableKeys.UpdateFontFamily:
                        _fontFamilyBox.Text = e.Value as string ?? string.Empty;
                        break;
                    case AppVariableKeys.UpdateFontSize:
                        _fontSizeBox.Text = e.Value == null ? string.Empty : e.Value.ToString();
                        break;
                    case AppVariableKeys.UpdateFontColor:
                        _foreColorButton.ForeColor = e.Value is Color ? (Color)e.Value : SystemColors.ControlText;
                        break;
                    case AppVariableKeys.UpdateHorizontalTextAlign:
                    case AppVariableKeys.UpdateVerticalTextAlign:
                    case AppVariableKeys.UpdateControlAlign:
                    case AppVariableKeys.UpdatePageHAlign:
                    case AppVariableKeys.UpdateControlOrdering:
                    case AppVariableKeys.UpdateClipboarding:
                        foreach (KeyValuePair<ToolStripItem, AppVariableKeys> item in _stateItems)
                        {
                            if (item.Value != e.Key)
                            {
                                continue;
                            }
                            if (item.Key.Tag == null)
                            {
                                item.Key.Enabled = (bool)e.Value;
                            }
                            else
                            {
                                ((ToolStripMenuItem)item.Key).Checked = item.Key.Tag.Equals(e.Value);
                            }
                        }
                        break;
                }
            }
            finally
            {
                _isSyncingUI = false;
            }
        }

        /// <summary>
        /// The grid edits clones of the selection; the edit goes back to the live elements as one
        /// change command, so it can be undone. Mono's grid takes typed text without the property's
        /// converter, so it runs here: a text it refuses changes nothing (the grid shows the live
        /// values again) and shows its message.
        /// </summary>
        private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor property = e.ChangedItem.PropertyDescriptor;
            if (e.ChangedItem.Value is string && property.Converter.CanConvertFrom(typeof(string)))
            {
                object value;
                try
                {
                    value = property.Converter.ConvertFrom((ITypeDescriptorContext)e.ChangedItem, null, e.ChangedItem.Value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _pageDesign.UpdatePropertyGrid();
                    return;
                }
                foreach (object selected in _propertyGrid.SelectedObjects)
                {
                    property.SetValue(selected, value);
                }
            }
            List<ChangeCommandInfo> changes = new List<ChangeCommandInfo>();
            foreach (object selected in _propertyGrid.SelectedObjects)
            {
                DocumentElementBase clone = selected as DocumentElementBase;
                if (clone != null && clone.OriginObject is DocumentElementBase)
                {
                    changes.Add(new ChangeCommandInfo((DocumentElementBase)clone.OriginObject, clone));
                }
            }
            ChangeControls(changes);
            RefreshView();
        }

        private ToolStrip CreateFieldStrip()
        {
            ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            strip.Items.Add(new ToolStripLabel("필드"));
            strip.Items.Add("+데이터", null, (s, e) => AddField("data"));
            strip.Items.Add("+파라미터", null, (s, e) => AddField("parameter"));
            strip.Items.Add("삭제", null, (s, e) => DeleteSelectedField());
            return strip;
        }

        /// <summary>
        /// The document's fields and the system fields; an entry dragged onto a control binds it.
        /// </summary>
        private void UpdateFieldList()
        {
            _fieldList.Items.Clear();
            foreach (FieldSet fieldSet in _document.Global.Fields.FieldSetList)
            {
                if (fieldSet.FieldType == "system")
                {
                    continue;
                }
                foreach (FieldBase field in fieldSet.FieldList)
                {
                    _fieldList.Items.Add(new FieldEntry(fieldSet.FieldType + ": " + field.Name, field, fieldSet));
                }
            }
            foreach (SystemFieldType systemField in Enum.GetValues(typeof(SystemFieldType)))
            {
                if (systemField != SystemFieldType.None)
                {
                    _fieldList.Items.Add(new FieldEntry("system: " + systemField, systemField, null));
                }
            }
        }

        private void FieldList_MouseDown(object sender, MouseEventArgs e)
        {
            int index = _fieldList.IndexFromPoint(e.Location);
            if (index >= 0 && e.Button == MouseButtons.Left)
            {
                _fieldList.SelectedIndex = index;
                _fieldList.DoDragDrop(new DataObject(((FieldEntry)_fieldList.Items[index]).Value), DragDropEffects.Link);
            }
        }

        private void AddField(string fieldType)
        {
            string[] values = InputDialog.Show(this, fieldType == "data" ? "데이터 필드" : "파라미터 필드", new[] { "이름" }, new[] { string.Empty });
            if (values == null || values[0].Trim().Length == 0)
            {
                return;
            }
            if (fieldType == "data")
            {
                _document.InsertDataField(values[0].Trim(), this);
            }
            else
            {
                _document.InsertParameterField(values[0].Trim(), this);
            }
        }

        private void DeleteSelectedField()
        {
            FieldEntry entry = _fieldList.SelectedItem as FieldEntry;
            if (entry != null && entry.FieldSet != null)
            {
                DeleteField(entry.FieldSet.FieldList, (FieldBase)entry.Value);
            }
        }

        private class FieldEntry
        {
            public FieldEntry(string text, object value, FieldSet fieldSet)
            {
                Text = text;
                Value = value;
                FieldSet = fieldSet;
            }

            public string Text { get; private set; }
            public object Value { get; private set; }
            public FieldSet FieldSet { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #region Tool strips

        private void InitializeFileStrip()
        {
            _fileStrip.Items.Add("새로 만들기", null, (s, e) => NewTemplate());
            _fileStrip.Items.Add("열기", null, (s, e) => OpenTemplateByDialog());
            _fileStrip.Items.Add("저장", null, (s, e) => { if (_templatePath == null) SaveTemplateAs(); else SaveTemplate(_templatePath); });
            _fileStrip.Items.Add("다른 이름으로 저장", null, (s, e) => SaveTemplateAs());
            _fileStrip.Items.Add("페이지 템플릿으로 저장", null, (s, e) => SavePageTemplateByDialog());
            _fileStrip.Items.Add(new ToolStripSeparator());
            _fileStrip.Items.Add("실행 취소", null, (s, e) => OnUndo());
            _fileStrip.Items.Add("다시 실행", null, (s, e) => OnRedo());
            _fileStrip.Items.Add(new ToolStripSeparator());
            _fileStrip.Items.Add("페이지 삽입", null, (s, e) => OnInsertPage());
            _fileStrip.Items.Add("◀", null, (s, e) => MovePage(_pageDesign.CurrentPageIndex - 1));
            _fileStrip.Items.Add(_pageLabel);
            _fileStrip.Items.Add("▶", null, (s, e) => MovePage(_pageDesign.CurrentPageIndex + 1));
            _fileStrip.Items.Add(new ToolStripSeparator());
            _headerFooterButton.Click += (s, e) => SetHeaderFooterDesign(_headerFooterButton.Checked);
            _backgroundButton.Click += (s, e) => SetBackgroundDesign(_backgroundButton.Checked);
            _fileStrip.Items.Add(_headerFooterButton);
            _fileStrip.Items.Add(_backgroundButton);
            ToolStripDropDownButton view = new ToolStripDropDownButton("보기");
            foreach (int percent in new[] { 50, 75, 100, 150 })
            {
                float rate = percent / 100f;
                view.DropDownItems.Add(percent + "%", null, (s, e) => SetZoom(rate));
            }
            view.DropDownItems.Add(new ToolStripSeparator());
            _tableEditButton.Click += (s, e) => PageTableAllTransmissionModeChange(_tableEditButton.Checked);
            view.DropDownItems.Add(_tableEditButton);
            ToolStripMenuItem dynamicView = new ToolStripMenuItem("동적 값 보기") { CheckOnClick = true };
            dynamicView.Click += (s, e) => { IsDynamicValueView = dynamicView.Checked; _pageDesign.Invalidate(); };
            view.DropDownItems.Add(dynamicView);
            _fileStrip.Items.Add(view);
            _fileStrip.Items.Add(new ToolStripSeparator());
            _userControlButton.DropDownOpening += (s, e) => FillUserControlMenu();
            _externalButton.DropDownOpening += (s, e) => FillExternalDefinitionMenu();
            _fileStrip.Items.Add(_userControlButton);
            _fileStrip.Items.Add(_externalButton);
        }

        /// <summary>
        /// The commands the canvas offers for its ribbon: font, colour, text alignment, control
        /// alignment, same size and spacing, order, page alignment and the clipboard; the canvas's
        /// state enables them and shows the selection's font, colour and text alignment.
        /// </summary>
        private void InitializeFormatStrip()
        {
            foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
            {
                _fontFamilyBox.Items.Add(family.Name);
            }
            foreach (int size in new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36 })
            {
                _fontSizeBox.Items.Add(size.ToString());
            }
            _fontFamilyBox.SelectedIndexChanged += (s, e) => { if (!_isSyncingUI) _pageDesign.OnChangeFontFamilyName(_fontFamilyBox.Text); };
            _fontSizeBox.SelectedIndexChanged += (s, e) => { if (!_isSyncingUI) _pageDesign.OnChangeFontSize(int.Parse(_fontSizeBox.Text)); };
            _formatStrip.Items.Add(_fontFamilyBox);
            _formatStrip.Items.Add(_fontSizeBox);
            foreach (KeyValuePair<FontStyle, string> style in new Dictionary<FontStyle, string> { { FontStyle.Bold, "굵게" }, { FontStyle.Italic, "기울임" }, { FontStyle.Underline, "밑줄" }, { FontStyle.Strikeout, "취소선" } })
            {
                ToolStripButton button = new ToolStripButton(style.Value) { CheckOnClick = true };
                FontStyle fontStyle = style.Key;
                button.Click += (s, e) => _pageDesign.OnChangeFontStyleChecked(button.Checked, fontStyle);
                _fontStyleButtons.Add(style.Key, button);
                _formatStrip.Items.Add(button);
            }
            _foreColorButton = _formatStrip.Items.Add("글자색", null, (s, e) =>
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        _pageDesign.OnChangeForeColor(dialog.Color);
                    }
                }
            });
            _formatStrip.Items.Add(new ToolStripSeparator());
            ToolStripDropDownButton textAlign = new ToolStripDropDownButton("글자 정렬");
            foreach (HorizontalAlign align in new[] { HorizontalAlign.Left, HorizontalAlign.Center, HorizontalAlign.Right })
            {
                StateItem(textAlign.DropDownItems.Add("가로 " + align, null, (s, e) => _pageDesign.OnChangeHorizontalTextAlign(align)), AppVariableKeys.UpdateHorizontalTextAlign, align);
            }
            foreach (VerticalAlign align in Enum.GetValues(typeof(VerticalAlign)))
            {
                StateItem(textAlign.DropDownItems.Add("세로 " + align, null, (s, e) => _pageDesign.OnChangeVerticalTextAlign(align)), AppVariableKeys.UpdateVerticalTextAlign, align);
            }
            _formatStrip.Items.Add(textAlign);
            ToolStripDropDownButton controlAlign = new ToolStripDropDownButton("컨트롤 정렬");
            foreach (object align in new object[] { HorizontalAlign.Left, HorizontalAlign.Center, HorizontalAlign.Right, VerticalAlign.Top, VerticalAlign.Middle, VerticalAlign.Bottom })
            {
                StateItem(controlAlign.DropDownItems.Add(align.GetType().Name.Substring(0, 1) + " " + align, null, (s, e) => _pageDesign.OnCommandControlAlign(align)), AppVariableKeys.UpdateControlAlign);
            }
            foreach (PageHorizontalAlign align in Enum.GetValues(typeof(PageHorizontalAlign)))
            {
                StateItem(controlAlign.DropDownItems.Add("페이지 가로 " + align, null, (s, e) => _pageDesign.OnCommandControlPageHAlign(align, _document)), AppVariableKeys.UpdatePageHAlign);
            }
            foreach (PageVerticalAlign align in Enum.GetValues(typeof(PageVerticalAlign)))
            {
                StateItem(controlAlign.DropDownItems.Add("페이지 세로 " + align, null, (s, e) => _pageDesign.OnCommandControlPageVAlign(align, _document)), AppVariableKeys.UpdatePageHAlign);
            }
            _formatStrip.Items.Add(controlAlign);
            ToolStripDropDownButton sameSize = new ToolStripDropDownButton("크기/간격");
            sameSize.DropDownItems.Add("같은 너비", null, (s, e) => _pageDesign.OnCommandControlSameWidth());
            sameSize.DropDownItems.Add("같은 높이", null, (s, e) => _pageDesign.OnCommandControlSameHeight());
            sameSize.DropDownItems.Add("같은 크기", null, (s, e) => _pageDesign.OnCommandControlSameAll());
            sameSize.DropDownItems.Add("가로 간격 같게", null, (s, e) => _pageDesign.OnCommandControlSameHorizontalInterval());
            sameSize.DropDownItems.Add("세로 간격 같게", null, (s, e) => _pageDesign.OnCommandControlSameVerticalInterval());
            _formatStrip.Items.Add(StateItem(sameSize, AppVariableKeys.UpdateControlAlign));
            ToolStripDropDownButton order = new ToolStripDropDownButton("순서");
            order.DropDownItems.Add("맨 앞으로", null, (s, e) => _pageDesign.OnCommandControlForemost());
            order.DropDownItems.Add("맨 뒤로", null, (s, e) => _pageDesign.OnCommandControlBackmost());
            order.DropDownItems.Add("앞으로", null, (s, e) => _pageDesign.OnCommandControlFore());
            order.DropDownItems.Add("뒤로", null, (s, e) => _pageDesign.OnCommandControlBack());
            _formatStrip.Items.Add(StateItem(order, AppVariableKeys.UpdateControlOrdering));
            _formatStrip.Items.Add(new ToolStripSeparator());
            StateItem(_formatStrip.Items.Add("잘라내기", null, (s, e) => _pageDesign.OnCommandClipboardingCut()), AppVariableKeys.UpdateClipboarding);
            StateItem(_formatStrip.Items.Add("복사", null, (s, e) => _pageDesign.OnCommandClipboardingCopy()), AppVariableKeys.UpdateClipboarding);
            _formatStrip.Items.Add("붙여넣기", null, (s, e) => _pageDesign.OnCommandClipboardingPaste());
            StateItem(_formatStrip.Items.Add("스타일 복사", null, (s, e) => _pageDesign.CopyStyleControl()), AppVariableKeys.UpdateClipboarding);
            _formatStrip.Items.Add("스타일 붙여넣기", null, (s, e) => _pageDesign.PasteStyleControl());
        }

        /// <summary>
        /// An item that the canvas's state under the key enables, or, with a value, checks when the
        /// selection has that value.
        /// </summary>
        private ToolStripItem StateItem(ToolStripItem item, AppVariableKeys key, object value = null)
        {
            item.Tag = value;
            _stateItems.Add(item, key);
            return item;
        }

        #endregion
    }
}
