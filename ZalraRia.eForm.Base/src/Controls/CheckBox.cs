/*
 * A form checkbox draws its own background, border, icon, optional text and check mark through
 * MillimeterGraphics, and keeps its Value unique among the siblings of a parent CheckSelect. Each
 * paint runs DrawCheckBox, which first reloads icon colours from the host page view's JSON and
 * then rebuilds _chkArea from text placement and alignment. The click handler hit-tests against
 * the _chkArea left by the last paint, so clicks depend on an earlier draw. A click toggles
 * Selected and locks mouse input on the page views; the next DrawSelectedCheck call releases that
 * lock through the shared IsCurrentLockControl flag.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using fastJSON;
using DocAttribute = ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls {
    /// <summary>
    /// Selection state is kept locally in _selected, and a parent CheckSelect, when present, is
    /// told of changes once a valid Value has been accepted.
    /// </summary>
    public class CheckBox : EntryBase, IFontEdit, ITextAlign {

        /// <summary>
        /// Default icon width and height, in the same units as Size and AbsoluteLocation; the
        /// drawing code adds border widths converted with Pt2Decimillimeter to these coordinates.
        /// </summary>
        const int CHECK_AREA_SIZE = 40;

        /// <summary>
        /// Backs the Enable override on its own; the setter stores here and never forwards the
        /// value to the base class.
        /// </summary>
        bool _enable = true;
        CheckBoxCheckShapeWidthType _checkShapeWidth = CheckBoxCheckShapeWidthType.DefaultLine;
        Size _checkBoxIconSize = new Size(CHECK_AREA_SIZE, CHECK_AREA_SIZE);
        CheckBoxShapeType _checkBoxShape;
        /// <summary>
        /// Icon rectangle in absolute coordinates, rebuilt on every DrawCheckBox. It stays Empty
        /// until the first paint, and an empty rectangle contains no point, so an icon-only click
        /// before any paint never toggles.
        /// </summary>
        Rectangle _chkArea = Rectangle.Empty;

        string _value = "value";
        string _text = "text";
        bool _textVisible = true;
        bool _isChkEventReceiveControlArea = true;

        /// <summary>
        /// These four icon colours are the defaults until UpdateIconStyle overwrites them. The
        /// background default has alpha 0, so the icon fill is invisible unless a style supplies a
        /// colour.
        /// </summary>
        Color _checkBoxIconBorderColor = Color.FromArgb(255, 0, 0, 0);
        Color _checkBoxIconBackgroundColor = Color.FromArgb(0, 255, 255, 255);
        Color _checkBoxIconSelectColor = Color.FromArgb(255, 0, 0, 0);
        Color _checkBoxIconGuideColor = Color.FromArgb(190, 194, 194, 194);

        /// <summary>
        /// When true, a faint check in the guide colour is drawn over the icon whether or not the
        /// box is selected.
        /// </summary>
        bool _useCheckSelectionGuide = false;

        /// <summary>
        /// 선택 여부
        /// </summary>
        bool _selected = false;
        /// <summary>
        /// Becomes true only after the Value setter accepts a value. From then on the Selected
        /// setter also asks the parent to refresh its selected values; before that it only stores
        /// the flag.
        /// </summary>
        bool _isVaueSetting = false;
        bool _excludeBackgroundColor = false;
        bool _excludeBackgroundColorOnChecked = false;
        /// <summary>
        /// Set by a click that locked page view mouse input, and cleared by DrawSelectedCheck after
        /// it unlocks those views on the next paint.
        /// </summary>
        bool IsCurrentLockControl = false;
        [DocAttribute.AttributeName("size")]
        [Browsable(true), Category("Layout")]
        public override Size Size {
            get {
                return base.Size;
            }
            // In design mode, a real size change makes the parent CheckSelect release its editor.
            // The comparison reads the current Size, so it must run before base.Size is assigned.
            set {
                //디자인 모드에서 사이즈를 변경할 경우, 난이도 관련 에디팅 삭제
                if (IsDesignMode && ParentElement != null && Size.Equals(value) == false) {
                    CheckSelect rb = ParentElement as CheckSelect;
                    if (rb != null) {
                        rb.ReleaseEditor();
                    }
                }

                base.Size = value;
            }
        }
        [DocAttribute.AttributeName("enable")]
        [Browsable(true), Category("Behavior"), DisplayName("활성화")]
        public override bool Enable {
            get {
                return _enable;
            }
            set {
                _enable = value;
            }
        }

        //뷰어 동작에 관련하지 않음
        [Browsable(false)]
        public string AccessibleName {
            get {
                return base.AccessibleName;
            }
            set {
                base.AccessibleName = value;
            }
        }
        //뷰어 동작에 관련하지 않음
        [Browsable(false)]
        public int AccessibleControlOrder {
            get {
                return base.AccessibleControlOrder;
            }
            set {
                base.AccessibleControlOrder = value;
            }
        }

        [Browsable(false)]
        public int InputControlOrder {
            get {
                return base.InputControlOrder;
            }
            set {
                base.InputControlOrder = value;
            }
        }

        //뷰어 동작에 관련하지 않음
        [Browsable(false)]
        public override bool ValueHideOnEditing {
            get {
                return base.ValueHideOnEditing;
            }
            set {
                base.ValueHideOnEditing = value;
            }
        }

        //뷰어 동작에 관련하지 않음
        [Browsable(false)]
        public override string ChangeControlsValueByCondition {
            get {
                return base.ChangeControlsValueByCondition;
            }
            set {
                base.ChangeControlsValueByCondition = value;
            }
        }

        /// <summary>
        /// 체크 셀렉션 가이드 표현 여부
        /// </summary>
        [Category("Behavior")]
        [DocAttribute.AttributeName("use-check-selection-guide")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("체크 선택 가이드 사용")]
        public bool UseCheckSelectionGuide {
            get {
                return _useCheckSelectionGuide;
            }
            set {
                _useCheckSelectionGuide = value;
            }
        }
        /// <summary>
        /// Write-only and carries no document attribute name. Bracket makes DrawCheckIcon draw
        /// bracket corners; every other value draws a plain rectangle.
        /// </summary>
        public CheckBoxShapeType CheckBoxShape {
            set {
                _checkBoxShape = value;
            }
        }
        /// <summary>
        /// 체크 모양 두께
        /// </summary>
        [Category("Appearance")]
        [DocAttribute.AttributeName("check-shape-width")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("체크 굵기")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public CheckBoxCheckShapeWidthType CheckShapeWidth {
            get {
                return _checkShapeWidth;
            }
            set {
                _checkShapeWidth = value;
            }
        }
        /// <summary>
        /// 텍스트 세로 정렬
        /// </summary>
        [Category("Appearance")]
        [DocAttribute.AttributeName("vertical-align")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("세로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public VerticalAlign VerticalAlign {
            get;
            set;
        }
        /// <summary>
        /// 텍스트 가로 정렬
        /// </summary>
        [Category("Appearance")]
        [DocAttribute.AttributeName("horizontal-align")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("가로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public HorizontalAlign HorizontalAlign {
            get;
            set;
        }
        #region 텍스트 폰트 : Font
        [Category("Appearance")]
        [DocAttribute.AttributeName("font")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("글꼴")]
        public Font Font {
            get;
            set;
        }
        #endregion
        #region 텍스트 색 : ForeColor
        [Category("Appearance")]
        [DocAttribute.AttributeName("fore-color")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("글자 색")]
        public Color ForeColor {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// 체크 아이콘 사이즈
        /// </summary>
        [Category("Appearance")]
        [DocAttribute.AttributeName("checkbox-icon-size")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("아이콘 크기")]
        public Size CheckBoxIconSize {
            get {
                return _checkBoxIconSize;
            }
            set {
                _checkBoxIconSize = value;
            }
        }
        /// <summary>
        /// 선택 여부
        /// </summary>
        [Category("Data")]
        [DocAttribute.AttributeName("selected")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("선택")]
        public bool Selected {
            get {
                return _selected;
            }
            // The field is always updated. The parent callback fires only after a valid Value was
            // accepted, so Selected applied while loading attributes before "value" does not reach
            // the parent.
            set {
                _selected = value;
                if (_isVaueSetting) {
                    CheckSelect rb = ParentElement as CheckSelect;
                    if (rb != null) {
                        rb.SetSelectedCheckBoxValue();
                    }
                }
            }
        }
        /// <summary>
        /// Sets selection without any parent callback, unlike the Selected setter.
        /// </summary>
        internal void SetSelected(bool isChecked) {
            _selected = isChecked;
        }
        /// <summary>
        /// 체크 박스 값
        /// </summary>
        [Category("Data")]
        [DocAttribute.AttributeName("value")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("값")]
        public string Value {
            get {
                return _value;
            }
            // A differing value is recorded in ChangedControls once the viewer is initialized.
            // This happens before validation, so it is recorded even when the checks below reject
            // the value.
            set {
                if (_value != null &&
                    !_value.Equals(value) &&
                    CheckViewerInitialized()) {
                    ChangedControls.Add(this, "value", value);
                }
                // An accepted value also turns on parent notification for later Selected changes
                // and asks the parent to recompute its selected values right away.
                if (!IsBlankOrOverlapValue(value)) {
                    _value = value;
                    _isVaueSetting = true;
                    CheckSelect rb = ParentElement as CheckSelect;
                    if (rb != null) {
                        rb.SetSelectedCheckBoxValue();
                    }
                } else {
                    //로드 모드가 아닐 때만 경고창 출력
                    if (IsLoadingMode == false) {
                        MessageBox.Show(Resources.msg_warn_base_08, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else {
                        //중복된 값이 존재하면 일단 임의값으로 설정.
                        //현 상황은 로딩모드이므로 부모 Component가 이어즈 다른 컨트롤들에 있는 정보를 활용하여 유일한 값으로 재설정 해줄것임
                        CheckSelect checkSelect = ParentElement as CheckSelect;
                        if (checkSelect != null) {
                            _value = checkSelect.GetNonDuplicateValue("value", checkSelect.ControlList.Count);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 체크 박스 텍스트
        /// </summary>
        [Category("Data")]
        [DocAttribute.AttributeName("text")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("텍스트")]
        public string Text {
            get {
                return _text;
            }
            set {
                _text = value;
            }
        }
        /// <summary>
        /// 텍스트 표시 여부
        /// </summary>
        [Category("Behavior")]
        [DocAttribute.AttributeName("text-visible")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("텍스트 표현")]
        public bool TextVisible {
            get {
                return _textVisible;
            }
            set {
                _textVisible = value;
            }
        }
        /// <summary>
        /// 선택 이벤트 수신 컨트롤 영역 - true : 컨트롤 전체 false : 체크 박스 모양 영역
        /// </summary>
        [Category("Behavior")]
        [DocAttribute.AttributeName("is-chk-event-receive-control-area")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("선택영역 전체")]
        public bool IsChkEventReceiveControlArea {
            get {
                return _isChkEventReceiveControlArea;
            }
            set {
                _isChkEventReceiveControlArea = value;
            }
        }

        [Category("Behavior")]
        [DocAttribute.AttributeName("exclude-background-color")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("인쇄 저장시 배경색 제외")]
        public bool ExcludeBackgroundColor {
            get {
                return _excludeBackgroundColor;
            }
            set {
                _excludeBackgroundColor = value;
            }
        }

        [Category("Behavior")]
        [DocAttribute.AttributeName("exclude-background-color-on-checked")]
        [DocAttribute.DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("체크시 배경색 제외")]
        public bool ExcludeBackgroundColorOnChecked {
            get {
                return _excludeBackgroundColorOnChecked;
            }
            set {
                _excludeBackgroundColorOnChecked = value;
            }
        }

        /// <summary>
        /// 입력된 값이 공백이거나, 혹은 다른 선택 항목 중에 겹치는 값이 있는지 확인함
        /// </summary>
        /// <param name="value">설정하고자 하는 값</param>
        /// <returns>공백, 중복과 같은 문제점이 있으면 true, 없으면 false</returns>
        private bool IsBlankOrOverlapValue(string value) {
            CheckSelect checkSelect = ParentElement as CheckSelect;
            if (checkSelect != null) {
                //빈값 체크
                if (string.IsNullOrEmpty(value)) {
                    return true;
                }
                //공백이 있는지 체크
                if (value.Contains(",") ||
                    value.Contains(" ")) {
                    return true;
                }
                foreach (CheckBox ctrl in checkSelect.ControlList) {
                    if (ctrl != this) {
                        if (ctrl.Value.Equals(value)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each XML attribute is applied in document order while IsLoadingMode is true, so a
        /// duplicate or blank "value" is renamed through the parent instead of raising a message
        /// box. Loading mode is switched off before base.InitializeObject runs.
        /// </summary>
        public override void InitializeObject(XmlElement xmlElement) {
            IsLoadingMode = true;
            //State 초기 설정
            foreach (XmlAttribute xmlAttribute in xmlElement.Attributes) {
                TypeFormattingUtility.SetObjectValue(this, xmlAttribute.Name, xmlAttribute.Value);
            }
            IsLoadingMode = false;

            base.InitializeObject(xmlElement);
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false) {
            if (IsUpdateSkipCase(g)) {
                return;
            }

            DrawCheckBox(g, bDrawValueOnly);
            base.UpdateView(g, bDrawValueOnly);
        }
        /// <summary>
        /// Only performs the skip check and draws nothing; the whole checkbox is painted by
        /// UpdateView.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false) {
            if (IsUpdateSkipCase(g)) {
                return;
            }
        }
        public override void UpdateDesignView(MillimeterGraphics g) {
            DrawCheckBox(g, false);
            base.UpdateDesignView(g);
        }
        /// <summary>
        /// Runs on every paint and reads the style JSON from the original page view. An empty
        /// string, a parse failure or a non-object result leaves the colours untouched. Each of the
        /// four keys is optional, and a null entry is skipped, so colours set by an earlier paint
        /// persist when a later style omits that key.
        /// </summary>
        private void UpdateIconStyle() {
            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView != null) {
                string setIconStyleJson = pageView.GetOriginalPageView().SetCheckBoxIconStyleJson;
                if (string.IsNullOrEmpty(setIconStyleJson)) {
                    return;
                }

                object result = null;
                try {
                    result = JSON.Parse(setIconStyleJson);
                } catch (Exception) {
                    return;
                }

                Dictionary<string, object> dict = result as Dictionary<string, object>;
                if (dict == null) {
                    return;
                }
                if (dict.ContainsKey("border-color")) {
                    object color = dict["border-color"];
                    if (color != null) {
                        Color a = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
                        _checkBoxIconBorderColor = a;
                    }
                }
                if (dict.ContainsKey("background-color")) {
                    object color = dict["background-color"];
                    if (color != null) {
                        Color a = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
                        _checkBoxIconBackgroundColor = a;
                    }
                }
                if (dict.ContainsKey("select-color")) {
                    object color = dict["select-color"];
                    if (color != null) {
                        Color a = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
                        _checkBoxIconSelectColor = a;
                    }
                }
                if (dict.ContainsKey("guide-color")) {
                    object color = dict["guide-color"];
                    if (color != null) {
                        Color a = (Color)TypeParseUtility.DynamicParse(typeof(Color), color as string);
                        _checkBoxIconGuideColor = a;
                    }
                }
            }
        }
        /// <summary>
        /// Paint order: background and border, then icon and text inside the clip. After the clip
        /// is reset come the optional guide and finally the check mark. The check's upper stroke
        /// ends above the icon's top edge, and drawing it after ResetClipRect keeps that stroke
        /// from being clipped to the control.
        /// </summary>
        private void DrawCheckBox(MillimeterGraphics g, bool bDrawValueOnly = false) {
            UpdateIconStyle();

            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);
            // Provisional icon position: left of the control plus the converted border width
            // rounded up plus the left margin, centred vertically. For example, Left 100, a border
            // converting to 3.5 (ceiling 4) and margin 10 give X 114. Height 100 with icon height
            // 40 gives Y offset 30.
            _chkArea = new Rectangle(controlArea.Left + (int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Left,
                                     controlArea.Y + (controlArea.Height - CheckBoxIconSize.Height) / 2,
                                     CheckBoxIconSize.Width,
                                     CheckBoxIconSize.Height);

            DrawShape(controlArea, g);

            //영역 클립 설정
            RectangleF clip = SetClipRect(g, controlArea, BorderWidth);

            Rectangle drawArea = GetDrawArea(controlArea, BorderWidth, Margin);
            // The text area begins 10 units right of the provisional icon and loses the icon width
            // plus that gap. With the text hidden, the layout is still computed, but in
            // transparent colour and without calling DrawText.
            drawArea.Width = drawArea.Width - _chkArea.Width - 10;
            drawArea.X = _chkArea.X + _chkArea.Width + 10;
            PointF youEndPoint = PointF.Empty;
            if (TextVisible) {
                //텍스트 정렬 계산
                SetTextDrawInfo(drawArea, Text, Font, ForeColor,
                                VerticalAlign, HorizontalAlign,
                                0, 0, true, WordBreakType.None);
                youEndPoint = DrawText(g, bDrawValueOnly);
            } else {
                //텍스트 정렬 계산
                SetTextDrawInfo(drawArea, Text, Font, Color.Transparent,
                                 VerticalAlign, HorizontalAlign,
                                 0, 0, true, WordBreakType.None);
            }

            // An Empty end point, always the case when the text is hidden, means the icon is
            // placed by the two alignments alone against the control's inner edges.
            if (youEndPoint == PointF.Empty) {
                double tempX = 0;
                double tempY = 0;
                if (HorizontalAlign == HorizontalAlign.Left) {
                    tempX = controlArea.Left + (int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Left;
                } else if (HorizontalAlign == HorizontalAlign.Right) {
                    // Right alignment example: Left 100, Width 300, border 4, right margin 10 and
                    // icon 40 give X = 400 - 54 = 346. Centre alignment gives 100 + 150 - 20 =
                    // 230.
                    tempX = controlArea.Left + controlArea.Width - ((int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Right + CheckBoxIconSize.Width);
                } else {
                    tempX = controlArea.Left + controlArea.Width / 2 - CheckBoxIconSize.Width / 2;
                }

                if (VerticalAlign == ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Top) {
                    tempY = controlArea.Top + ((int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Top);
                } else if (VerticalAlign == ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Bottom) {
                    tempY = controlArea.Bottom - ((int)Math.Ceiling(Unit.Pt2Decimillimeter(BorderWidth)) + Margin.Bottom + CheckBoxIconSize.Height);
                } else {
                    tempY = controlArea.Top + controlArea.Height / 2 - CheckBoxIconSize.Height / 2;
                }
                _chkArea = new Rectangle((int)tempX,
                                         (int)tempY,
                                         CheckBoxIconSize.Width,
                                         CheckBoxIconSize.Height);
            } else {
                // With drawn text, the icon sits 10 units left of the X that DrawText returned.
                // Its vertical centre is aligned with half the measured text height below the
                // returned Y. _chkArea.Width here still holds CheckBoxIconSize.Width from the
                // provisional rectangle.
                SizeF textSize = g.MeasureString(Text, Font);
                _chkArea = new Rectangle((int)youEndPoint.X - _chkArea.Width - 10,
                                         (int)youEndPoint.Y + (int)(textSize.Height / 2) - (int)(CheckBoxIconSize.Height / 2),
                                          CheckBoxIconSize.Width,
                                          CheckBoxIconSize.Height);
            }
            DrawCheckIcon(g);

            ResetClipRect(g, clip);

            //체크 가이드 그리기
            if (UseCheckSelectionGuide) {
                DrawCheckSelectionGuide(g);
            }

            DrawSelectedCheck(g);
        }

        /// <summary>
        /// Background exclusion applies when the target's horizontal DPI exceeds 100 or the
        /// document sets CaseOfExcludeBackgroundColor. The DPI test takes effect only when a
        /// FormDocument is found.
        /// </summary>
        private void DrawShape(Rectangle controlArea, MillimeterGraphics g) {
            //배경색 출력 여부에 따른 분기
            FormDocument formDocument = GetFormDocument(this);
            bool caseOfExcludeBackgroundColor = false;
            if (g.OriginGraphics.DpiX > 100) {
                caseOfExcludeBackgroundColor = true;
            }
            if (formDocument != null && formDocument.CaseOfExcludeBackgroundColor == true) {
                caseOfExcludeBackgroundColor = true;
            }

            if (BackgroundColorVisible) {
                // Fill rule: the background is skipped when a document exists, the exclusion case
                // holds and ExcludeBackgroundColor is set. It is also skipped when
                // ExcludeBackgroundColorOnChecked is set and the box is selected. For example,
                // printing at 600 DPI with ExcludeBackgroundColor true draws no fill; a 96 DPI
                // screen without the document flag does.
                if (!(formDocument != null && caseOfExcludeBackgroundColor) || !ExcludeBackgroundColor) {
                    if (!ExcludeBackgroundColorOnChecked || !Selected) {
                        using (SolidBrush backBrush = new SolidBrush(BackgroundColor)) {
                            g.FillRectangle(backBrush, controlArea);
                        }
                    }
                }
            }

            //기본 테두리
            if (BorderVisible) {
                using (Pen pen = new Pen(BorderColor)) {
                    pen.DashStyle = (DashStyle)BorderDashStyle;
                    // The border width is in points and goes through Pt2Pixel, while the check
                    // stroke width is converted with Decimillimeter2Pixel.
                    pen.Width = Unit.Pt2Pixel(BorderWidth);
                    g.DrawRectangle(pen, controlArea);
                }
            }
        }

        /// <summary>
        /// The icon is filled first and then outlined, so the outline stays on top of the fill.
        /// </summary>
        private void DrawCheckIcon(MillimeterGraphics g) {
            using (SolidBrush backBrush = new SolidBrush(_checkBoxIconBackgroundColor)) {
                g.FillRectangle(backBrush, _chkArea);
            }

            using (Pen iconPen = new Pen(_checkBoxIconBorderColor)) {
                if (_checkBoxShape == CheckBoxShapeType.Bracket) {
                    g.DrawLine(iconPen, new Point(_chkArea.Left, _chkArea.Top), new Point(_chkArea.Left, _chkArea.Bottom));
                    g.DrawLine(iconPen, new Point(_chkArea.Right, _chkArea.Top), new Point(_chkArea.Right, _chkArea.Bottom));
                    // The bracket is two full vertical sides plus four short horizontal ticks,
                    // each one fifth of the icon width; a 40-wide icon gets ticks of 8.
                    int guide = (_chkArea.Right - _chkArea.Left) / 5;
                    g.DrawLine(iconPen, new Point(_chkArea.Left, _chkArea.Top), new Point(_chkArea.Left + guide, _chkArea.Top));
                    g.DrawLine(iconPen, new Point(_chkArea.Right, _chkArea.Top), new Point(_chkArea.Right - guide, _chkArea.Top));
                    g.DrawLine(iconPen, new Point(_chkArea.Left, _chkArea.Bottom), new Point(_chkArea.Left + guide, _chkArea.Bottom));
                    g.DrawLine(iconPen, new Point(_chkArea.Right, _chkArea.Bottom), new Point(_chkArea.Right - guide, _chkArea.Bottom));

                } else {
                    g.DrawRectangle(iconPen, _chkArea);
                }
            }
        }
        private void DrawSelectedCheck(MillimeterGraphics g) {
            // Releasing the lock here, on the paint that follows a click's Invalidate, unlocks
            // this view and either the mirror or the original view. The other view is invalidated
            // so it repaints too. This runs before the Selected test, so unchecking also releases
            // the lock.
            if (IsCurrentLockControl == true) {
                PageViewBase pageView = GetHostControl() as PageViewBase;
                if (pageView != null) {
                    pageView.IsMouseLock = false;
                    if (pageView.MirrorPageView != null) {
                        pageView.MirrorPageView.IsMouseLock = false;
                        pageView.MirrorPageView.Invalidate(true);
                    } else if (pageView.OriginalView != null) {
                        pageView.OriginalView.IsMouseLock = false;
                        pageView.OriginalView.Invalidate(true);
                    }
                }
                IsCurrentLockControl = false;
            }

            if (Selected == false) {
                return;
            }

            g.OriginGraphics.SmoothingMode = SmoothingMode.HighQuality;
            Color chkColor = _checkBoxIconSelectColor;
            if (chkColor == Color.Transparent) {
                chkColor = _checkBoxIconSelectColor;
            }
            using (Pen pen = new Pen(chkColor)) {
                // The stroke width is the smaller icon side divided by the integer value of
                // _checkShapeWidth, so larger enum values give thinner strokes.
                float minSize = (CheckBoxIconSize.Width < CheckBoxIconSize.Height) ? CheckBoxIconSize.Width : CheckBoxIconSize.Height;
                float width = minSize / (int)_checkShapeWidth;
                pen.StartCap = LineCap.Triangle;
                pen.EndCap = LineCap.Triangle;
                pen.Width = Unit.Decimillimeter2Pixel(width, 1);

                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Worked example for a 40x40 icon: the first stroke runs from (X+6.67, Y+8) down
                // to (X+20, Y+30). The second runs from there up to (Right-4, Top-8), which is 8
                // units above the icon. Width/2 and Height/4 use integer division, so a 41-wide
                // icon still gives 20.
                float x1 = minSize / 6.0f;
                float y1 = minSize / 5.0f;

                float x2 = _chkArea.Width / 2;
                float y2 = _chkArea.Height / 2 + (_chkArea.Height / 4);
                float x3 = _chkArea.Width / 2;
                float y3 = _chkArea.Height / 2 + (_chkArea.Height / 4);

                float x4 = minSize / 10.0f;             //체크 모양 우측상단 검정띠 길이
                float y4 = minSize / 5.0f;

                g.DrawLine(pen, _chkArea.X + x1, _chkArea.Y + y1, _chkArea.X + x2, _chkArea.Y + y2);
                g.DrawLine(pen, _chkArea.X + x3, _chkArea.Y + y3, _chkArea.Right - x4, _chkArea.Top - y4);
            }

            g.SmoothingMode = SmoothingMode.Default;
        }
        /// <summary>
        /// Uses the same geometry and stroke width as DrawSelectedCheck but the guide colour, and
        /// is drawn whatever the selection state.
        /// </summary>
        private void DrawCheckSelectionGuide(MillimeterGraphics g) {
            g.OriginGraphics.SmoothingMode = SmoothingMode.HighQuality;
            using (Pen pen = new Pen(_checkBoxIconGuideColor)) {
                float minSize = (CheckBoxIconSize.Width < CheckBoxIconSize.Height) ? CheckBoxIconSize.Width : CheckBoxIconSize.Height;
                float width = minSize / (int)_checkShapeWidth;
                pen.StartCap = LineCap.Triangle;
                pen.EndCap = LineCap.Triangle;
                pen.Width = Unit.Decimillimeter2Pixel(width, 1);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                float x1 = minSize / 6.0f;
                float y1 = minSize / 5.0f;

                float x2 = _chkArea.Width / 2;
                float y2 = _chkArea.Height / 2 + (_chkArea.Height / 4);
                float x3 = _chkArea.Width / 2;
                float y3 = _chkArea.Height / 2 + (_chkArea.Height / 4);

                float x4 = minSize / 10.0f;             //체크 모양 우측상단 검정띠 길이
                float y4 = minSize / 5.0f;
                g.DrawLine(pen, _chkArea.X + x1, _chkArea.Y + y1, _chkArea.X + x2, _chkArea.Y + y2);
                g.DrawLine(pen, _chkArea.X + x3, _chkArea.Y + y3, _chkArea.Right - x4, _chkArea.Top - y4);
            }
            g.SmoothingMode = SmoothingMode.Default;
        }
        /// <summary>
        /// CheckBox MouseClick 이벤트
        /// </summary>
        private void CheckBox_MouseClick(MouseEventArgs e) {
            // With the whole-control option, the hit area is the control size at (0,0), treating
            // e.Location as control-relative. Otherwise the absolute _chkArea is shifted into that
            // space. For example, an icon at (346,230) in a control at (100,200) becomes (246,30).
            Rectangle checkAreaRect = Rectangle.Empty;
            if (IsChkEventReceiveControlArea) {
                checkAreaRect = new Rectangle(new Point(0, 0), Size);
            } else {
                checkAreaRect = _chkArea;
                //클릭 좌표와 체크박스 영역 좌표를 일치시켜줌.
                checkAreaRect.Location = Point.Subtract(checkAreaRect.Location, new Size(AbsoluteLocation.X, AbsoluteLocation.Y));
            }
            // A toggle needs a hit, an initialized viewer and non-design mode. FocusID below runs
            // for every click that reaches this method, hit or not.
            if (checkAreaRect.Contains(e.Location) &&
                CheckViewerInitialized() &&
                !IsDesignMode) {

                PageViewBase pageView = GetHostControl() as PageViewBase;
                if (pageView != null) {
                    // Mouse input on the page views stays locked from here until the paint
                    // triggered by the Invalidate below runs DrawSelectedCheck.
                    pageView.IsMouseLock = true;
                    if (pageView.MirrorPageView != null) {
                        pageView.MirrorPageView.IsMouseLock = true;
                    } else if (pageView.OriginalView != null) {
                        pageView.OriginalView.IsMouseLock = true;
                    }
                    IsCurrentLockControl = true;
                }

                // Toggling goes through the Selected setter, so once a valid Value exists the
                // parent also refreshes its selected values. The parent then updates focus state
                // and the host repaints.
                Selected = !Selected;
                CheckSelect checkSelect = ParentElement as CheckSelect;
                if (checkSelect != null) {
                    checkSelect.UpdateChildFocusState(this);
                }

                GetHostControl().Invalidate(true);
            }

            FocusID();
        }
        protected override void OnMouseClick(MouseEventArgs e) {
            // A missing or non-CheckSelect parent counts as enabled. The click is handled only
            // when neither this control nor the parent group is disabled, the control is visible,
            // not in design mode, and CheckForParentEnable returns false. The base handler runs
            // either way.
            bool isEnable = true;
            CheckSelect cs = this.ParentElement as CheckSelect;
            if (cs != null) {
                if (cs.Enable) {
                    isEnable = true;
                } else {
                    isEnable = false;
                }
            }
            if (!IsDesignMode && Enable && isEnable && this.Visible == true && !CheckForParentEnable()) {
                CheckBox_MouseClick(e);
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
        }
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
        }
    }
}
