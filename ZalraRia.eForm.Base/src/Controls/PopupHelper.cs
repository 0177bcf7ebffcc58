/*
 * Draws a single-line value box with a popup icon at its right edge and lets the user fill it from
 * a modal PopupHelperDlg. In view mode a click configures the dialog from the URL, HTTP method,
 * caption, size or ratio, encoding and post-data properties, shows it modally, then writes its
 * list results to other controls by id and its single result to Value. In design mode a
 * double-click opens a temporary RichTextBox over the control, and ReleaseEditor commits its text
 * and removes it. The Value setter drives change tracking, repeat-section copies, conditional
 * value changes and script updates, so every path that assigns Value triggers them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using System.Collections.Generic;
using ZalraRia.Utility;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// <para>화면 팝업창을 통해 주소를 작성하여 조회된 값을 표시하는 양식입니다. </para>
    /// <para>팝업창 : 도로명 주소를 검색하여 입력할 수 있는 화면을 제공합니다.</para>
    /// </summary>
    public class PopupHelper : SelectBase, IFontEdit, ITextAlign, IEasyInput
    {
        #region 고정 속성
        /// <summary>
        /// Address given to the dialog as its Url just before it is shown; it is not checked here.
        /// </summary>
        private string _popupHelperUrl = string.Empty;
        private HttpMethodType _httpMethod;
        private string _popupWindowsCaption = string.Empty;
        /// <summary>
        /// Default dialog size; PopupHelper_MouseClick converts it from decimillimeters to pixels,
        /// and an empty size leaves the dialog's own size alone.
        /// </summary>
        private System.Drawing.Size _popupWindowsSize = new System.Drawing.Size(100, 100);
        /// <summary>
        /// When not None, the dialog size is computed from the page view and this ratio instead of
        /// from _popupWindowsSize.
        /// </summary>
        private PopupWindowsRatioType _popupWindowsRatio;
        /// <summary>
        /// Raw post-data string, parsed only when the popup opens, in the form
        /// id=value|+@&amp;+|id=value.
        /// </summary>
        private string _postDataInfo = string.Empty;
        /// <summary>
        /// Passed to the dialog only when non-empty, so setting an empty string keeps the dialog's
        /// own encoding.
        /// </summary>
        private string _postEncode = "UTF-8";
        private bool _showControlIconOnPrintOrSaveImage;
        /// <summary>
        /// Inline design-mode editor; it is non-null only between a double-click and ReleaseEditor,
        /// and ReleaseEditor and the lost-focus handler use null as the "no editor open" test.
        /// </summary>
        private RichTextBox _rtfDynamic;
        #endregion 고정 속성

        #region 감추어진 속성
         /// <summary>
        /// <para>팝업 도움창에서 입력된 결과를 표시합니다.</para>
        /// <para>기본값 : string.Empty</para>
        /// </summary>
        [Browsable(false)]
        [DisplayName("값")]
        [AttributeName("value")]
        public override string Value
        {
            // Reading defers entirely to the base class; only assignment carries extra behaviour.
            get
            {
                return base.Value;
            }
            set
            {
                // 변경됨을 표시
                if (_value != null && !_value.Equals(value))
                {
                    // Change tracking records the new value only after the viewer is initialized,
                    // so values loaded while the form is built are not reported as user changes.
                    if (CheckViewerInitialized())
                    {
                        ChangedControls.Add(this, "value", value);

                    }
                }

                // Captured before the base assignment so that the later checks compare the old
                // value with the new one; after base.Value is set, base.Value already equals
                // value.
                string prevValue = base.Value;

                base.Value = value;

                // A null value is not copied to the other repeat sections.
                if (value != null && CheckViewerInitialized() && ContainsInRepeatSection())
                {
                    SetControlValueAllRepeateSection(_value);
                }

                // Conditional updates run only in view mode, when the value really changed and a
                // condition is set, and not while dynamic properties are being applied, which
                // keeps property-driven assignments from starting new cascades.
                if (CheckViewerInitialized() && !IsDesignMode && prevValue != value && ChangeControlsValueByCondition != string.Empty && !IsDynamicChangePropertiesSettingMode)
                {
                    DoChangeControlsValueByCondition(ChangeControlsValueByCondition, DocumentFunction.None);
                }

                // Script updates are suppressed while the value comes from script field mapping or
                // from data field loading.
                if (!IsDesignMode && prevValue != value && !IsScriptFieldMappingValueMode && !IsSetDataFieldValue )
                {
                    DoChangeControlsValueByScript();
                }
            }
        }

        /// <summary>
        /// 표준지원용 속성 입니다.
        /// </summary>
        [Browsable(false)]
        public override bool UseFixedTextSpace
        {
            // Exposed only to hide it from the property grid; the value is stored by the base
            // class.
            get { return base.UseFixedTextSpace; }
            set { base.UseFixedTextSpace = value; }
        } 
        #endregion 감추어진 속성

        #region 고유 속성

        /// <summary>
        /// 인쇄시나 이미지 저장 시 아이콘을 보이게 하거나 가져옵니다.
        /// </summary>
        [DisplayName("출력시 아이콘 표시")]
        [AttributeName("show-control-icon-on-print-or-save-image")]
        [Category("Behavior")]
        public bool ShowControlIconOnPrintOrSaveImage
        {
            set
            {
                // Read in DrawPopupHelper, where true keeps the icon drawn even on high-DPI output
                // or in documents that exclude control icons.
                _showControlIconOnPrintOrSaveImage = value;
            }
            get
            {
                return _showControlIconOnPrintOrSaveImage;
            }
        }

        /// <summary>
        /// <para>텍스트 세로 정렬을 설정하거나, 가져 옵니다.</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Top : 내용이 위쪽으로 정렬됩니다.</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Middle : 내용이 가운데로 정렬됩니다.</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Bottom : 내용이 아래쪽으로 정렬됩니다.</para>
        /// <para>기본값 : ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Middle</para>
        /// </summary>
        
        [DisplayName("세로 정렬")]
        [AttributeName("vertical-align")]
        [Category("Appearance")]
        [TypeConverter(typeof(Base.ValueTypes.ValueTypesConverter))]
        public VerticalAlign VerticalAlign { get; set; }

        /// <summary>
        /// <para>텍스트 가로 정렬을 설정하거나, 가져옵니다.</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Left : 내용이 왼쪽으로 정렬됩니다</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Center : 내용이 가운데로 정렬됩니다</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Right : 내용이 오른쪽으로 정렬됩니다</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Between : 내용이 양쪽으로 정렬됩니다</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Distribution : 내용이 배분 정렬됩니다</para>
        /// <para>기본값 : ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Center</para>
        /// </summary>
        
        [DisplayName("가로 정렬")]
        [AttributeName("horizontal-align")]
        [Category("Appearance")]
        [TypeConverter(typeof(Base.ValueTypes.ValueTypesConverter))]
        public HorizontalAlign HorizontalAlign { get; set; }

        /// <summary>
        /// <para>컨트롤 안에 표시되는 글자 속성을 가져옵니다.</para>
        /// <para>기본값 : new System.Drawing.Font("굴림", 10F, FontStyle.Regular, GraphicsUnit.Pixel) 출력예) 굴림, 10pt</para>
        /// </summary>
        [AttributeName("font")]
        [DisplayName("글꼴")]
        [Category("Appearance")]
        public Font Font
        {
            // Used by DrawPopupHelper for the drawn text, and its family and size are used by the
            // inline editor.
            set;
            get;
        }

        /// <summary>
        /// <para>글자색을 설정하거나, 가져옵니다.</para>
        /// 기본값 : Color.Black
        /// </summary>
        
        [DisplayName("글자 색")]
        [AttributeName("fore-color")]
        [Category("Appearance")]
        public Color ForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// 팝업 도움창의 URL을 설정하거나, 가져옵니다.
        /// </summary>
        [AttributeName("popup-helper-url")]
        [DisplayName("팝업 도움창 주소")]
        [Editor(typeof(PopupHelperUrlEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ProhibitionStringInputConverter))]
        [Category("Behavior")]
        public string PopupHelperUrl
        {
            set
            {
                // Stored as is and given to the dialog as its Url when the popup opens.
                _popupHelperUrl = value;
            }
            get
            {
                return _popupHelperUrl;
            }
        }

        /// <summary>
        /// 데이터 전송 방식을 설정하거나, 가져옵니다.
        /// </summary>
        
        [DisplayName("전송 방식")]
        [AttributeName("http-method")]
        [Category("Behavior")]
        public HttpMethodType HttpMethod
        {
            set
            {
                // Copied to the dialog's HttpMethod before every popup.
                _httpMethod = value;
            }
            get
            {
                return _httpMethod;
            }
        }

        /// <summary>
        /// 화면 팝업창의 비율을 설정하거나, 가져옵니다.
        /// </summary>
        
        [DisplayName("화면 팝업창 비율")]
        [AttributeName("popup-windows-ratio")]
        [Category("Behavior")]
        [TypeConverter(typeof(ValueTypes.ValueTypesConverter))]
        public PopupWindowsRatioType PopupWindowsRatio
        {
            set
            {
                // Any value other than None makes PopupHelper_MouseClick size the dialog through
                // GetPopupDisplaySize.
                _popupWindowsRatio = value;
            }
            get
            {
                return _popupWindowsRatio;
            }
        }

        /// <summary>
        /// 팝업 도움창의 제목을 설정하거나, 가져옵니다.
        /// </summary>
        
        [DisplayName("팝업창 타이틀")]
        [AttributeName("popup-windows-caption")]
        [Category("Behavior")]
        public string PopupWindowsCaption
        {
            set
            {
                // An empty caption keeps the dialog's default title.
                _popupWindowsCaption = value;
            }
            get
            {
                return _popupWindowsCaption;
            }
        }

        /// <summary>
        /// 팝업창의 크기(픽셀)를 설정하거나, 가져옵니다.
        /// </summary>
        
        [DisplayName("팝업창 크기")]
        [AttributeName("popup-windows-size")]
        [Category("Behavior")]
        public System.Drawing.Size PopupWindowsSize
        {
            set
            {
                // A value of Size.Empty skips all dialog sizing, including the ratio path.
                _popupWindowsSize = value;
            }
            get
            {
                return _popupWindowsSize;
            }
        }

        /// <summary>
        /// 데이터 전송 정보를 설정하거나, 가져옵니다.
        /// 형식: 아이디=값|+@&+|아이디=값
        /// </summary>
        
        [DisplayName("데이터 정보")]
        [AttributeName("post-data-info")]
        [Editor(typeof(PopupHelperPostDataInformationEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ProhibitionStringInputConverter))]
        [Category("Behavior")]
        public string PostDataInfo
        {
            set
            {
                // Parsed on every popup open; malformed entries are skipped there instead of being
                // rejected here.
                _postDataInfo = value;
            }
            get
            {
                return _postDataInfo;
            }
        }

        /// <summary>
        /// 데이터 전송 정보에 대한 Encode 설정을 설정하거나, 가져옵니다.
        /// </summary>
        
        [DisplayName("Encode")]
        [AttributeName("post-encode")]
        [TypeConverter(typeof(ValueTypes.ValueTypesConverterEncoding))]
        [Category("Behavior")]
        public string PostEncode
        {
            set
            {
                // Forwarded to the dialog's PostEncode only when non-empty.
                _postEncode = value;
            }
            get
            {
                return _postEncode;
            }
        }
        #endregion 고유 속성


        /// <summary>
        /// PopupHelper Constructor
        /// </summary>
        public PopupHelper()
        {
        }
        /// <summary>
        /// 접근성 음성 메시지
        /// </summary>     
        public override string GetAccessibleVoiceMessage()
        {
            // Joins name, value and the popup control type text with single spaces; an empty Value
            // leaves two spaces in a row.
            string message = this.AccessibleName + " " + this.Value + " " + Properties.Resources.acce_msg_ctrl_type_popup;
            
            return message;
        }

        /// <summary>
        /// 폼 문서의 속성 정보에서 컨트롤 속성 정보를 읽어와서 컨트롤에 적용 합니다.
        /// </summary>
        /// <param name="xmlElement">속성 정보가 담긴 XMLElement</param>
        public override void InitializeObject(System.Xml.XmlElement xmlElement)
        {
            // Each XML attribute is passed by name and value to
            // TypeFormattingUtility.SetObjectValue before the base class handles the element.
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            base.InitializeObject(xmlElement);
        }

        /// <summary>
        /// The design view uses the same drawing as the runtime view, then adds the base class's
        /// design decorations.
        /// </summary>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawPopupHelper(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// PopupHelper 컨트롤을 주어진 그래픽 객체에 그립니다.
        /// </summary>
        /// <param name="g">그리기를 출력할 그래픽 객체</param>
        private void DrawPopupHelper(MillimeterGraphics g)
        {
            // Control rectangle in document coordinates; the icon strip is cut from its right
            // side.
            float currentZoomRate = GetZoomRate();
            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            float popupIconAreaSize = POPUP_ICON_AREA_SIZE; //팝업 아이콘 면적

            // Icon strip of POPUP_ICON_AREA_SIZE width with the full control height, flush with
            // the right edge; for a control 300 wide at X 0 it spans X 250 to 300.
            Rectangle iconArea = new Rectangle(controlArea.Right - (int)popupIconAreaSize, controlArea.Y, (int)popupIconAreaSize, controlArea.Height);

            // 컨트롤 모양 그리기
            DrawShape(g, controlArea);

            float penWidth = (int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth));
            Rectangle drawArea = GetDrawArea(controlArea, BorderWidth, Margin);
            // Narrowed by the icon width plus 2, so the text never runs under the icon; for a
            // 300-wide draw area the text gets 248.
            drawArea.Width = drawArea.Width - (iconArea.Width + 2);

            // Text is laid out with zero letter and line spacing, the word-break flag set to true
            // and WordBreakType.None.
            SetTextDrawInfo(drawArea, Value, Font, ForeColor, VerticalAlign, HorizontalAlign, 0, 0, true, WordBreakType.None);
            // The outer clip limits the background, border and icon to the control; it is restored
            // last.
            RectangleF prevClipRect = this.SetClipRect(g, controlArea, BorderWidth);

            Document.FormDocument document = Document.DocumentElementBase.GetFormDocument(this);

            bool drawIcon = false;

             // Here drawIcon set to true means the icon is skipped. A graphics with DpiX above 100
             // hides the icon unless ShowControlIconOnPrintOrSaveImage is set, while a screen at
             // the common 96 dpi keeps it.
             if ((g.OriginGraphics.DpiX > 100) && (ShowControlIconOnPrintOrSaveImage == false))
            {
               drawIcon = true;
            }

            // Documents flagged to exclude control icons hide it too, again unless
            // ShowControlIconOnPrintOrSaveImage is set.
            if (document != null && document.CaseOfExcludeControlIcon && ShowControlIconOnPrintOrSaveImage == false)
            {
                drawIcon = true;
            }

            if (drawIcon == false)
            {
                DrawIcon(g, iconArea);
            }

            // The inner clip to the narrowed text area keeps long values from spilling into the
            // icon strip; each Reset restores the rectangle saved by its own Set, so the two are
            // undone in reverse order.
            RectangleF prevClipRectMargin = SetClipRect(g, drawArea, BorderWidth); //기존 클릿영역      
            DrawText(g, false);
            ResetClipRect(g, prevClipRectMargin);

            ResetClipRect(g, prevClipRect);
        }

        /// <summary>
        /// Background fill and border only; the text and icon are drawn by the caller over this.
        /// </summary>
        private void DrawShape(MillimeterGraphics g, System.Drawing.Rectangle controlArea)
        {
            // Background
            if (BackgroundColorVisible)
            {
                // The fill is skipped when BackgroundColorVisible is false, leaving whatever is
                // underneath visible.
                using (SolidBrush brush = new SolidBrush(BackgroundColor))
                {
                    g.FillRectangle(brush, controlArea);
                }
            }
            //선택 컨트롤의 경우(표에 있는 컨트롤은)는 표에서 표시 하기에 여기서는 표시 하지 않음.
            Base.Controls.TableInnerType.Cell parentCell = this.ParentElement as Base.Controls.TableInnerType.Cell;

            // Border
            //선택 컨트롤의 경우(표에 있는 컨트롤은)는 표에서 표시 하기에 여기서는 표시 하지 않음.
            if (BorderVisible && parentCell == null)
            {
                using (Pen borderPen = new Pen(BorderColor))
                {
                    borderPen.DashStyle = (DashStyle)BorderDashStyle;
                    // The border width property is in points and is converted to pixels for the
                    // pen.
                    borderPen.Width = Unit.Pt2Pixel(BorderWidth);

                    g.DrawRectangle(borderPen, controlArea);
                }
            }
        }
        /// <summary>
        /// Width of the icon strip, in the same units as Size and AbsoluteLocation.
        /// </summary>
        const int POPUP_ICON_AREA_SIZE = 50; //팝업 아이콘 면적
        /// <summary>
        /// Side of the icon's square, used for both its width and its height.
        /// </summary>
        const int POPUP_ICON_SIZE = 25; //팝업 아이콘 크기

        /// <summary>
        /// Draws a 25-square box with an L-shaped outline offset up and to the right behind it,
        /// centred in iconArea, with a 1-point black pen.
        /// </summary>
        private void DrawIcon(MillimeterGraphics g, Rectangle iconArea)
        {
            using (System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.White))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
                {
                    pen.Width = Unit.Pt2Pixel(1f);
                    // Centre of the strip; for an iconArea at (250, 0) sized 50 by 40 the centre
                    // is (275, 20).
                    int iconCenterX = iconArea.X + (int)(iconArea.Width / 2);
                    int iconCenterY = iconArea.Y + (int)(iconArea.Height / 2);

                    // The square starts 15 left of and 7 above the centre, so with centre (275,
                    // 20) it spans (260, 13) to (285, 38).
                    int rectX = iconCenterX - 15;
                    int rectY = iconCenterY - 7;

                    // The L runs from (rectX+7, rectY-6) right to (rectX+31, rectY-6), then down
                    // to (rectX+31, rectY+18); point2 and point3 are the same point, so the two
                    // lines join at the corner.
                    Point point1 = new Point(rectX + 7, rectY - 6);
                    Point point2 = new Point(rectX + POPUP_ICON_SIZE + 6, rectY - 6);
                    Point point3 = new Point(rectX + POPUP_ICON_SIZE + 6, rectY - 6);
                    Point point4 = new Point(rectX + POPUP_ICON_SIZE + 6, rectY + POPUP_ICON_SIZE - 7);
                    
                    Rectangle rect = new Rectangle(rectX, rectY, POPUP_ICON_SIZE, POPUP_ICON_SIZE);
                    
                    g.DrawRectangle(pen, rect);

                    // The path is disposed by hand after drawing because it is not wrapped in a
                    // using block.
                    GraphicsPath myPath = new GraphicsPath();
                    myPath.StartFigure();
                    myPath.AddLine(point1, point2);
                    myPath.AddLine(point3, point4);
                    g.DrawPath(pen, myPath);
                    myPath.Dispose();
                }
            }
        }

        /// <summary>
        /// PopupHelper 컨트롤을 주어진 그래픽 객체에 그립니다.
        /// </summary>
        /// <param name="g">그리기를 출력할 그래픽 객체</param>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // Runtime drawing: values from a transform field are applied before drawing, so the
            // new value is what gets painted.
            if (IsUpdateSkipCase(g)) return;

            // A value-only redraw returns early when neither a parameter field nor a transform
            // field could have changed the value.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                return;
            }

            // A transform field value is applied only when no data field value has been set, so
            // loaded data takes precedence.
            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true);
            }

            DrawPopupHelper(g);

            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }

            // The base class draws after the control itself, so its output lies over the box.
            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// Refreshes the value from transform and script fields and marks required errors without
        /// drawing the box itself.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g)) return;

            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                return;
            }

            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true);
            }

            if (!ScriptField.Equals(string.Empty))
            {
                // Script field values are applied on every call regardless of IsSetDataFieldValue,
                // after the transform field, so a script value overrides a transform value.
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);
            }

            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }
        }

        /// <summary>
        /// Leaving the main selection commits any open inline editor; ReleaseEditor returns at once
        /// when none is open.
        /// </summary>
        protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode)
        {
            if (selectedMode != ControlSeletedMode.MainSelected)
            {
                ReleaseEditor();
            }
        }
        /// <summary>
        /// Inline editing opens only in design mode and only for a plain double-click, since Ctrl
        /// or Shift double-clicks are left to selection handling.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            // 디자인 모드이고, 컨트롤 키와 쉬프트 키를 누른 상태가 아닐 경우
            if (IsDesignMode && IsControlKeyDown == false && IsShiftKeyDown == false)
            {
                Label_MouseDoubleClick(e);
            }

            base.OnMouseClick(e);
        }
        /// <summary>
        /// Creates a RichTextBox over the control's on-screen area and fills it with the current
        /// Value, all text selected, for direct editing.
        /// </summary>
        private void Label_MouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {

            float currentZoomRate = GetZoomRate();

            _rtfDynamic = new RichTextBox();
            _rtfDynamic.Text = Value;
            // Location and size are scaled by the zoom rate in decimillimeters, rounded, then
            // converted to pixels; at zoom 1.5 an X of 100 becomes 150 before conversion.
            _rtfDynamic.Location = Unit.Decimillimeter2Pixel(new System.Drawing.Point((int)System.Math.Round(AbsoluteLocation.X * currentZoomRate),
                (int)System.Math.Round(AbsoluteLocation.Y * currentZoomRate)),
               1);
            _rtfDynamic.Size = Unit.Decimillimeter2Pixel(new System.Drawing.Size((int)System.Math.Round(Size.Width * currentZoomRate),
                (int)System.Math.Round(Size.Height * currentZoomRate)),
                1);

            // The editor uses the control's font family and size but always the regular style.
            _rtfDynamic.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Regular);
            _rtfDynamic.ScrollBars = RichTextBoxScrollBars.None;
            // Single-line with no wrapping, matching the one-line value drawn by DrawPopupHelper.
            _rtfDynamic.Multiline = false;
            _rtfDynamic.WordWrap = false;
            _rtfDynamic.Margin = Unit.Decimillimeter2Pixel(Margin, 1);
            _rtfDynamic.ZoomFactor = currentZoomRate;// 컨트롤의 확대 수치로 확대해서 RichTextBox 출력

            if (BackgroundColorVisible)
            {
                // Alpha is forced to 255 because Windows Forms controls like RichTextBox reject
                // transparent background colours by default.
                _rtfDynamic.BackColor = Color.FromArgb(255, BackgroundColor.R, BackgroundColor.G, BackgroundColor.B);
            }

            // Both losing focus and pressing Escape or Return lead to Label_LostFoucs, which
            // commits the text through ReleaseEditor.
            _rtfDynamic.LostFocus += new EventHandler(Label_LostFoucs);
            _rtfDynamic.KeyUp += new KeyEventHandler(Label_KeyUp);

            // The editor is a child of the host control, so ReleaseEditor must remove it from the
            // same host.
            GetHostControl().Controls.Add(_rtfDynamic);
            _rtfDynamic.Focus();
            _rtfDynamic.ShortcutsEnabled = true;
            _rtfDynamic.SelectAll();

        }

        /// <summary>
        /// Commits the inline editor when it loses focus; a null editor means it was already
        /// released, for example by a key press followed by the focus loss.
        /// </summary>
        private void Label_LostFoucs(object sender, EventArgs e)
        {
            if (_rtfDynamic == null) return;

            if (_rtfDynamic.Text.Equals(string.Empty) && _rtfDynamic.TextLength > 0)
            {
                _rtfDynamic = null;
                return;
            }

            ReleaseEditor();
        }

        /// <summary>
        /// Writes the editor text back and removes the editor, in that order, because the text is
        /// read from _rtfDynamic before it is set to null.
        /// </summary>
        public void ReleaseEditor()
        {
            if (_rtfDynamic == null) return;


            // In design mode the change goes through PageDesignRef instead of the Value setter, so
            // the runtime change tracking and script cascades do not run.
            if (IsDesignMode)
            {
                PageDesignRef.ChangeControlValue(this, _rtfDynamic.Text);
            }
            else
            {
                Value = _rtfDynamic.Text;
            }

            Control parentControl = GetHostControl();
            parentControl.Controls.Remove(_rtfDynamic);
            _rtfDynamic = null;
            // Invalidate(true) repaints the host and its children so the freshly committed value
            // is drawn where the editor was.
            parentControl.Invalidate(true);
        }

        private void Label_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape commits like Return; there is no path that throws away the edited text.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                Label_LostFoucs(sender, e);
            }
        }

        /// <summary>
        /// The popup opens on click only in view mode, when the control is enabled and visible and
        /// CheckForParentEnable returns false.
        /// </summary>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            //디자인 모드가 아니고, 입력가능하고, 화면 표시되는 상태일 경우
            if (!IsDesignMode && Enable && Visible && !CheckForParentEnable())
            {
                PopupHelper_MouseClick(e);
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Lets other code open the popup without a mouse event; the click handler never reads its
        /// argument, so null is accepted.
        /// </summary>
        public void OnPopupHelper_MouseClick()
        {
            PopupHelper_MouseClick(null);
        }

        /// <summary>
        /// Returns Size.Empty when the ratio is None, which makes the caller fall back to
        /// PopupWindowsSize.
        /// </summary>
        private Size GetPopupDisplaySize(PageViewBase pageView, PopupWindowsRatioType ratioType)
        {
            Size displayedSize = Size.Empty;
            Size containerSize = Size.Empty;

            if (pageView.Parent != null)
            {
                // The container size stays empty when the page view has no parent, and then only
                // the zoom-adjusted page size is scaled.
                containerSize = pageView.Parent.Size;
            }

            if (ratioType != PopupWindowsRatioType.None)
            {
                Size imageSize = pageView.Size;
                float currentZoomRate = GetZoomRate();
                
                // Zoom above 1 is divided out so the popup follows the unzoomed page; zoom of 1 or
                // less keeps the page size.
                if (currentZoomRate > 1)
                {
                    imageSize.Width = (int)(imageSize.Width / currentZoomRate);
                    imageSize.Height = (int)(imageSize.Height / currentZoomRate);
                }

                if (containerSize != Size.Empty)
                {
                    // With a parent, the height becomes the parent's height minus the tool-window
                    // caption and frame, while the width still comes from the page. For a page
                    // 1000 by 1400 at zoom 2 and a parent 900 tall with a 30-pixel caption and
                    // frame, the size is 500 by 870 before scaling.
                    int captionHeight = SystemInformation.ToolWindowCaptionHeight + SystemInformation.FrameBorderSize.Height;
                    imageSize.Height = containerSize.Height - captionHeight;
                }

                float currentScale = 1;
               
                // Maps the ratio to a factor from 1 down to 0.5; the 500 by 870 example at
                // Ratio_80 gives 400 by 696 after truncation.
                switch (ratioType)
                {
                    case PopupWindowsRatioType.Ratio_100:
                        currentScale = 1;
                        break;
                    case PopupWindowsRatioType.Ratio_90:
                        currentScale = 0.9f;
                        break;
                    case PopupWindowsRatioType.Ratio_80:
                        currentScale = 0.8f;
                        break;
                    case PopupWindowsRatioType.Ratio_70:
                        currentScale = 0.7f;
                        break;
                    case PopupWindowsRatioType.Ratio_60:
                        currentScale = 0.6f;
                        break;
                    case PopupWindowsRatioType.Ratio_50:
                        currentScale = 0.5f;
                        break;
                }

                displayedSize.Height = (int)(imageSize.Height * currentScale);
                displayedSize.Width = (int)(imageSize.Width * currentScale);
            }

            return displayedSize;
        }
        /// <summary>
        /// Opens the popup dialog and applies its results; the mouse argument is never read.
        /// </summary>
        private void PopupHelper_MouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView != null)
            {
                // The page view repaints only when it reports that the focus moved to this
                // control.
                if (pageView.SetFocusByControl(this))
                {
                    pageView.Invalidate();
                }
            }

            PopupHelperDlg dlg = new PopupHelperDlg();

            dlg.TargetControl = this;
            dlg.HttpMethod = HttpMethod;

            if(!string.IsNullOrEmpty(PopupWindowsCaption) )
            {
                dlg.Text = PopupWindowsCaption;
            }

            // Ratio sizing is reached only when PopupWindowsSize is non-empty; a computed empty
            // size falls back to the fixed size.
            if (PopupWindowsSize != Size.Empty)
            {
                if (PopupWindowsRatio == PopupWindowsRatioType.None)
                {
                    dlg.ClientSize = Unit.Decimillimeter2Pixel(PopupWindowsSize, 1);
                }
                else
                {
                    Size size = GetPopupDisplaySize(pageView, PopupWindowsRatio);

                    if (size != Size.Empty)
                    {
                        dlg.ClientSize = size;
                    }
                    else
                    {
                        dlg.ClientSize = Unit.Decimillimeter2Pixel(PopupWindowsSize, 1);
                    }
                }
            }

            if (!string.IsNullOrEmpty(PostEncode))
            {
                dlg.PostEncode = PostEncode;
            }

            if (!string.IsNullOrEmpty(PostDataInfo))
            {
                // 데이터 전송 정보 : 아이디=값|+@&+|아이디=값
                string[] postDataList = StringEx.SplitString(PostDataInfo, "|+@&+|");
                // Entries must split on '=' into exactly two parts, so "a=b=c" and "a" are
                // skipped. The dictionary is created only when a valid entry exists, and ids must
                // be unique, since Dictionary.Add throws ArgumentException on a repeated key.
                if (postDataList != null)
                {
                    foreach (string data in postDataList)
                    {
                        string[] index = data.Split('=');

                        if (index.Length == 2)
                        {
                            string id = index[0];
                            string parameter = index[1];

                            if (dlg.PostData == null)
                            {
                                dlg.PostData = new Dictionary<string, string>();
                            }
                            dlg.PostData.Add(id, parameter);
                        }
                    }
                }
            }

            dlg.Url = PopupHelperUrl;

            // Shown modally with the host as owner; nothing is written back unless the dialog
            // returns OK.
            if (dlg.ShowDialog(GetHostControl()) == DialogResult.OK)
            {
                // 입력 결과가 존재할 경우
                if (dlg.PopupListResult != null && dlg.PopupListResult.Count > 0)
                {
                    //팝업 연계 컨트롤 값 설정
                    foreach (string key in dlg.PopupListResult.Keys)
                    {
                        // Each key of the list result is treated as a control id and given its
                        // value through the page view.
                        string popupValue = dlg.PopupListResult[key];
                        SetControlValue(key, popupValue);
                    }
                }

                // 입력 결과가 존재할 경우
                if (dlg.PopupResult != null)
                {
                    // The own value is set after the linked controls, through the Value setter, so
                    // change tracking, repeat-section copies and scripts run for this control too.
                    Value = dlg.PopupResult;
                    if (CheckViewerInitialized())
                    {
                        // Once the viewer is initialized, the value is marked as a user entry,
                        // which is what IsProtectingUserEntryValue records.
                        IsProtectingUserEntryValue = true;
                    }

                    //이력뷰 전역변수 값 설정
                    if (!string.IsNullOrEmpty(ParameterField) && GlobalParameterValueSync )
                    {
                        // The value is pushed to the global parameter only when a parameter field
                        // is set and synchronization is enabled.
                        SynchronizeGlobalParameterValue(ParameterField, Value);
                    }
                }

                if (pageView != null)
                {
                    // A mirror view is repainted in preference to the original view; then this
                    // view is repainted.
                    if (pageView.MirrorPageView != null)
                    {
                        pageView.MirrorPageView.Invalidate(true);
                    }
                    else if (pageView.OriginalView != null)
                    {
                        pageView.OriginalView.Invalidate(true);
                    }
                    pageView.Invalidate(true);
                }
            }
        }
        /// <summary>
        /// Sets another control's value by id in this control's document, with this control passed
        /// as the one making the change.
        /// </summary>
        private void SetControlValue(string controlId, string value)
        {
            PageViewBase pageView = GetHostControl() as PageViewBase;
            FormDocument document = Document.DocumentElementBase.GetFormDocument(this, true);
            // Does nothing when the host is not a PageViewBase or no form document is found, so
            // such results are dropped without an error.
            if (pageView != null && document != null)
            {
                pageView.SetControlValueById(controlId,value, document, true, this);
            }
        }


    }
}
