/*
 * Runs the interactive design surface for one form element. It scales the page to the current
 * zoom, paints the layers that fit the active design type, and turns mouse input into selecting,
 * moving, resizing, drag-selecting, pasting or adding controls. Most mouse handlers convert the
 * pointer to absolute decimillimeter coordinates and find the section under it, then the control
 * under that. That control goes first through UseCheckMouseEventArgs, and the page acts only when
 * IsUseEvent stays false. A press records a start point and may begin an operation, moves update
 * tracking points, and release commits the operation and clears that state. While FormDocument has
 * an external group being edited, that group becomes the target of clicks, presses and hovers.
 */
namespace ZalraRia.eForm.Base
{
    using ZalraRia.eForm.Base.Controls;
    using ZalraRia.eForm.Base.Document;
    using ZalraRia.eForm.Base.Properties;
    using ZalraRia.eForm.Base.ValueTypes;
    using CLIP.eForm.NetUtility;
    using fastJSON;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using CLIP.eForm.UI.Parts;
    

    public partial class PageDesign : PageViewBase
    {
        #region Declaration...

        /// <summary>
        /// Created in the constructor with a fixed logger name, level Info and log file name.
        /// </summary>
        private LoggingUtility _loggingDesignerUtility;
        /// <summary>
        /// These tracking points hold absolute decimillimeter positions, with Point.Empty meaning
        /// unset. OnMouseUp clears all four after committing an operation.
        /// </summary>
        private System.Drawing.Point _operationMovingPoint = System.Drawing.Point.Empty;
        private System.Drawing.Point _operationDraggingPoint = System.Drawing.Point.Empty;
        private System.Drawing.Point _operationResizingPoint = System.Drawing.Point.Empty;
        /// <summary>
        /// Recorded on each press that gets past the paste and add-new checks. OnMouseMove measures
        /// a jitter window of under 3 units on each axis from here.
        /// </summary>
        private System.Drawing.Point _operationStartLocation = System.Drawing.Point.Empty;
        /// <summary>
        /// Drives the press-move-release cycle. OnMouseMove only starts an operation while this is
        /// None, and OnMouseUp dispatches on it to commit Relocate, Resize or DragSelect before
        /// setting it back to None.
        /// </summary>
        private MouseMoveOperationMode _mouseMoveOperation = MouseMoveOperationMode.None;
        /// <summary>
        /// True only after a press that hit no control. The dragging point advances only while this
        /// flag and DragSelect mode both hold, so a press on a control never grows a selection
        /// rectangle.
        /// </summary>
        private bool _isDragSelectStart;
        private ResizeMarker _currentResizeMarker;
        /// <summary>
        /// Set when a press lands on a control, and cleared by the first move that leaves the
        /// jitter window, so slight movement right after pressing a control is ignored.
        /// </summary>
        private bool _isControlMouseDown;
        /// <summary>
        /// While set, clicks paste at the pointer and presses are swallowed without raising
        /// MouseDown. Moves only record the pointer and repaint.
        /// </summary>
        private bool _isPasteControls;
        private bool _isPasteWord;
        private bool _isOnlyCheckBox;
        private bool _isOnlyRadioButton;
        private List<ControlBase> _pasteControls = new List<ControlBase>();
        private ControlBase _pasteStyleControl;
        /// <summary>
        /// Holds what the current operation works on. OnMouseMove stores the page itself here when
        /// it starts a drag selection, and a press on empty space clears it.
        /// </summary>
        private object _operatingObject;
        /// <summary>
        /// Looked up only outside the Windows Forms designer, so it stays null at design time.
        /// </summary>
        private DefaultControlInfo _defaultControlInfo;
        private bool _isPageTableAllTransmissionMode = false;
        #endregion Declaration...
        public PageDesign()
        {
            InitializeComponent();

            //flickering 제어
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Hooks this page into application-wide variable-change, redo, undo and property-grid
            // notifications raised through TheApp.
            TheApp.OnChangeAppVariable += new EventHandler<ChangeAppVarialbeEventArgs>(TheApp_OnChangeAppVariable);
            TheApp.OnCommandRedo += new EventHandler(TheApp_OnCommandRedo);
            TheApp.OnCommandUndo += new EventHandler(TheApp_OnCommandUndo);
            TheApp.OnChangePropertyGrid += new EventHandler(TheApp_OnChangePropertyGrid);

            if (!IsInDesignMode)
            {
                _defaultControlInfo = DefaultControlInfo.Instance();
            }

            _loggingDesignerUtility = LoggingUtility.GetLoggingUtility("ZalraRia.eForm.Designer", log4net.Core.Level.Info, "ZalraRia", "ZalraRia.eForm.Designer", "CLIP.eForm.log.txt");
        }

        #region Property...

        public object OperatingObject
        {
            get { return _operatingObject; }
            set { _operatingObject = value; }
        }

        /// <summary>
        /// DesignMode is not yet set while a component is being constructed, so the LicenseManager
        /// usage-mode check is what lets the constructor detect design time.
        /// </summary>
        private bool IsInDesignMode
        {
            get
            {
                return this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }

        #endregion Property...

        #region Property...

        public override float ZoomRate
        {
            get
            {
                return _zoomRate;
            }
            set
            {
                _zoomRate = value;

                // The size comes from the element's size in decimillimeters, converted to pixels
                // at scale 1, multiplied by the zoom rate and truncated by the int cast. A zoom of
                // 2 makes the control twice its unzoomed pixel size. With no FormElement only the
                // rate is stored and the size is left as it is.
                if (FormElement != null)
                {
                    this.Size = new System.Drawing.Size(
                        (int)(Unit.Decimillimeter2Pixel((float)FormElement.Size.Width, 1d) * _zoomRate),
                        (int)(Unit.Decimillimeter2Pixel((float)FormElement.Size.Height, 1d) * _zoomRate));
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// One-based page number. OnPaint subtracts 1 to index Body.PageList, so in Foreground and
        /// Template design it must lie between 1 and the page count.
        /// </summary>
        private int _currentPageIndex = 1;

        public int CurrentPageIndex
        {
            get { return _currentPageIndex; }
            set { _currentPageIndex = value; }
        }

        public bool IsPageTableAllTransmissionMode
        {
            get { return _isPageTableAllTransmissionMode; }
            set { _isPageTableAllTransmissionMode = value; }
        }

        #endregion Property...

        #region Declaration

        private FormElement _formElement;

        /// <summary>
        /// Kept in control pixel coordinates, not decimillimeters. OnPaint draws it directly on
        /// e.Graphics as a 3-pixel red outline whenever it is not Rectangle.Empty.
        /// </summary>
        private Rectangle _dropHighlightRect = Rectangle.Empty;

        private int _tableLayoutRowCount = 2;
        private int _tableLayoutColCount = 2;

        private FormDocument _formDocument;

        private ValueTypes.DesignType _isDesignType;
        private bool _isUserControlContents = true;
        private bool _isHeaderFooterDesign = false;
        private bool _isBackgroundDesign = false;


        #region Declaration...
        #endregion Declaration...



        private bool _formLoadComplete = false;

        #endregion Declaration

        #region Property...

        internal ContextMenuStrip ContextMenuForTableLayout
        {
            get
            {
                return this._contextMenuForTableLayout;
            }
        }

        /// <summary>
        /// Background나 header, footer, body다.
        /// </summary>
        public FormElement FormElement
        {
            get
            {
                return _formElement;
            }
            set
            {
                // A new element refreshes the UI first. For a non-null element the page then goes
                // back to body locking: in Foreground design header and footer are locked and
                // pages unlocked, and in every design type the selection is cleared.
                _formElement = value;
                FormElementChangeUpdateUI();

                //셋팅 되면 무조건 해더 편집모드 해제
                if (_formElement != null)
                {
                    SetHeaderFooterEditLock(true);
                }
            }
        }

        /// <summary>
        /// 해더, 푸터 Lock 설정 / 풀기
        /// </summary>
        /// <param name="isLock"></param>
        private void SetHeaderFooterEditLock(bool isLock)
        {
            // Without a form element nothing is locked, and the selection is left untouched.
            if (FormElement == null)
            {
                return;
            }

            // Locks change only in Foreground design. isLock true locks header and footer and
            // unlocks every body page; false does the reverse, so only one side stays editable.
            // Other design types keep their locks but still lose the selection and repaint.
            if (this.IsDesignType == ValueTypes.DesignType.Foreground)
            {
                FormElement.Header.IsDesignLock = isLock;
                foreach (Page page in FormElement.Body.PageList)
                {
                    page.IsDesignLock = !isLock;
                }
                FormElement.Footer.IsDesignLock = isLock;
            }
            
            ReleaseControlSelected(null);
            Invalidate();
        }
        
        /// <summary>
        /// MS Office 표 스타일 입력을 이해하려면 FormElement는 MS-Word Document의 Body 역할을 한다.
        /// 따라서, Header, Body, Footer  형식의 객체를 입력 FormElement에 모두 가지고 있는 Parent FormDocument를 이용할 때
        /// 사용되는 속성이다.
        /// </summary>
        [AttributeName("document")]
        [System.ComponentModel.Browsable(false)]
        public FormDocument FormDocument
        {
            get { return _formDocument; }
            set { _formDocument = value; }
        }

        public ValueTypes.DesignType IsDesignType
        {
            get { return _isDesignType; }
            set { _isDesignType = value; }
        }

        /// <summary>
        /// 본문(Designer 가운데, Body에 해당됨) 편집 모드냐 Header, Footer 편집 모드냐
        /// </summary>
        public bool IsHeaderFooterDesign
        {
            get { return _isHeaderFooterDesign; }
            set
            {
                _isHeaderFooterDesign = value;
                // The argument is inverted. Entering header/footer editing (true) unlocks header
                // and footer and locks the pages, and leaving it restores body editing.
                SetHeaderFooterEditLock(!value);//true 면 헤더 편집모드, false 면 바디 편집모드
            }
        }

        public bool IsBackgroundDesign
        {
            get { return _isBackgroundDesign; }
            set
            {
                _isBackgroundDesign = value;
            }
        }


        #endregion Property...

        #region Event => Control override

        protected override void OnLoad(EventArgs e)
        {
            // Resolved before base.OnLoad raises Load, so Load handlers can already use
            // DesignChildWindowRef.
            DesignChildWindowRef = GetDesignChildWindow(this);

            base.OnLoad(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting, like the mouse handlers, does no design work until the form has finished
            // loading.
            if (FormLoadComplete == false)
            {
                base.OnPaint(e);
                return;
            }

            base.OnPaint(e);

            int pageIndex = CurrentPageIndex - 1;

            //Anti aliasing Draw
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            MillimeterGraphics ms = new MillimeterGraphics(e.Graphics, 0.1f, this.ZoomRate);

            // With no form element only the base painting is done.
            if (FormElement == null)
            {
                return;
            }

            // Background design draws only the background layer. Foreground draws the current
            // page's paper first, then the header, the page and the footer, with header and footer
            // drawn only when that page uses them. Template draws just the current page. Each
            // section gets this view through SetPageViewRef before drawing, and every page
            // receives it, not only the visible one.
            if (this.IsDesignType == ValueTypes.DesignType.Background)
            {
                FormElement.Background.SetPageViewRef(this);
                FormElement.Background.UpdateDesignView(ms);
            }
            else if (this.IsDesignType == ValueTypes.DesignType.Foreground)
            {
                FormElement.Body.PageList[pageIndex].UpdatePaperView(ms);

                FormElement.Header.SetPageViewRef(this);
                if (FormElement.Body.PageList[pageIndex].UseHeader)
                {
                    FormElement.Header.UpdateDesignView(ms);
                }
                foreach (Page p in FormElement.Body.PageList)
                {
                    p.SetPageViewRef(this);
                }
                FormElement.Body.PageList[pageIndex].UpdateDesignView(ms);
                FormElement.Footer.SetPageViewRef(this);
                if (FormElement.Body.PageList[pageIndex].UseFooter)
                {
                    FormElement.Footer.UpdateDesignView(ms);
                }
            }
            else if (this.IsDesignType == ValueTypes.DesignType.Template)
            {
                foreach (Page p in FormElement.Body.PageList)
                {
                    p.SetPageViewRef(this);
                }
                FormElement.Body.PageList[pageIndex].UpdateDesignView(ms);
            }

            // The body is drawn in every design type after the section layers. The operation
            // tracks come next, so their feedback lands on top.
            FormElement.Body.UpdateDesignView(ms);            

            DrawOperatingTracks(ms);

            #region DropRectColor Change

            // Drag & Drop 영역 표시
            if (_dropHighlightRect != Rectangle.Empty)
            {
                using (Pen pen = new Pen(Color.Red, 3))
                {
                    e.Graphics.DrawRectangle(pen, _dropHighlightRect);
                }
            }
            #endregion
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (FormLoadComplete == false)
            {
                base.OnMouseClick(e);
                return;
            }

            // The pointer is converted to absolute decimillimeters so it can be compared with the
            // AbsoluteLocation values of controls.
            System.Drawing.Point zoomPoint = GetZoomMouseDecimillimeterAbsPoint(e);
            SectionElementBase s = GetSectionByMousePoint(zoomPoint, false);
            // A click outside every section clears the selection, unless an external group is
            // being edited. In that case the click falls through so the group can still receive
            // it.
            if (s == null)
            {
                if (FormDocument != null)
                {
                    if (FormDocument.CurrentEditExternalGroup == null)
                    {
                        ReleaseControlSelected(null);
                        base.OnMouseClick(e);
                        return;
                    }
                }
                else
                {
                    ReleaseControlSelected(null);
                    base.OnMouseClick(e);
                    return;
                }
            }

            // In paste mode the click is always consumed. The clipboard content is pasted at the
            // pointer unless the cursor shows Cursors.No, and the toolbox selection is then
            // released.
            if (_isPasteControls)
            {
                if (this.Cursor != Cursors.No)
                {
                    PasteFromClipBoard_DataProcess(zoomPoint);
                    ReleaseToolboxControlSelect();
                }
                return;
            }

            // Add-new mode acts only on left clicks inside a section, and the toolbox selection is
            // released after the control is added.
            if (IsAddNewControlState && e.Button == MouseButtons.Left)
            {
                #region ..:: Body, Header, Footer 컨트롤 간 추가 방지 ::..

                if (s == null)
                {
                    base.OnMouseClick(e);
                    return;
                }

                // Adding to a page is refused while header/footer editing has an external group
                // open, and adding to a header or footer is refused while body editing has one
                // open. Both cases show a warning and keep the toolbox selection active.
                if (s.GetType().Name.Equals("Page") && IsHeaderFooterDesign && FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
                {
                    MessageBox.Show(Resources.msg_warn_base39, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (s.GetType().Name.Equals("Header") || s.GetType().Name.Equals("Footer"))
                {
                    if (IsHeaderFooterDesign == false && FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
                    {
                        MessageBox.Show(Resources.msg_warn_base39, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // In Foreground design a click on the other side switches edit mode. A page click
                // leaves header/footer editing and a header or footer click enters it, and the
                // child window's edit UI is updated so the new control goes into the clicked
                // section.
                if (this.IsDesignType == ValueTypes.DesignType.Foreground)
                {
                    if (IsHeaderFooterDesign)
                    {
                        if (s is Page)
                        {
                            IsHeaderFooterDesign = false;
                            GetDesignChildWindow(this).UpdateHeaderFooterEditUI();
                        }
                    }
                    else
                    {
                        if (s is Page == false)
                        {
                            IsHeaderFooterDesign = true;
                            GetDesignChildWindow(this).UpdateHeaderFooterEditUI();
                        }
                    }
                }

                #region ..::  Header, Body, Footer 컨트롤 간 추가 방지의 본뜻 :: ...

                if (this.IsDesignType == ValueTypes.DesignType.Foreground)
                {
                    if (IsHeaderFooterDesign)
                    {
                        if (s is Page)
                        {
                            base.OnMouseClick(e);
                            return;
                        }
                    }
                    else
                    {
                        if (s is Page == false)
                        {
                            base.OnMouseClick(e);
                            return;
                        }
                    }
                }

                #endregion ..::  Header, Body, Footer 컨트롤 간 추가 방지의 본뜻 :: ...

                #endregion ..:: Body, Header, Footer 컨트롤 간 추가 방지 ::..

                // s is not null here. A click outside every section is dropped before the
                // section checks above.
                AddNewControl(zoomPoint);
                
                base.OnMouseClick(e);
                ReleaseToolboxControlSelect();
                return;
            }

            // Outside add-new mode the click is offered to the control under the pointer. The hit
            // test receives the currently selected controls, and an external group being edited
            // replaces whatever was hit.
            ControlBase target = null;
            if (s != null)
            {
                target = GetChildControlAtAbsPoint(s.ControlList, zoomPoint, GetSelectedControls(s.ControlList, true));
            }
            if (FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
            {
                target = FormDocument.CurrentEditExternalGroup;
            }

            // The first hit is kept so that a TableLayout yielding no cell control falls back to
            // the table itself.
            ControlBase tempTargetControlBase = target;

            // 확장GroupBox선택시 등이 TableLayout은 targetControlbase = TableLayout
            // 셀 자체 MouseClick시 targetControlbase = 해당셀컨트롤

            // 테이블레이아웃일경우에 형광펜표시
            // IsTransmissionEvent가 false로 그려졌을경우에는 볼 필요 없음..
            if (target is TableLayout && (target as TableLayout).IsTransmissionEvent)
            {
                // 셀 자체 MouseClick시 targetControlbase = 해당셀컨트롤
                // targetControlBase = inControlBaseCell
                target = GetTableLayoutTargetControl(target as TableLayout, zoomPoint, false);

                if (target == null) // TableLayout에서 못잡았으니 셀의 원본 TableLayout의 target = TableLayoutCell 을 다시사용..
                {
                    target = tempTargetControlBase;
                }
            }

            UseCheckMouseEventArgs useCheckMouseEventArgs = null;
            if (target != null)
            {
                // Coordinates are made relative to the target's AbsoluteLocation. For example, a
                // pointer at (1200, 800) over a target at (1000, 500) arrives as (200, 300).
                useCheckMouseEventArgs = new UseCheckMouseEventArgs(
                    e.Button, 
                    e.Clicks, 
                    zoomPoint.X - target.AbsoluteLocation.X, 
                    zoomPoint.Y - target.AbsoluteLocation.Y, 
                    e.Delta);
                target.InvokeOnMouseClick(useCheckMouseEventArgs);
                if (useCheckMouseEventArgs.IsUseEvent)
                {
                    // 선택로직을 수행하지 않는다.
                    base.OnMouseClick(e);
                    return;
                }
            }

            // Only an unconsumed right click opens the COMMON context menu, placed at the raw
            // pixel location rather than the zoomed point.
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu("COMMON", e.Location, null);
            }

            base.OnMouseClick(e);
        }


        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if(FormLoadComplete == false)
            {
                base.OnMouseDoubleClick(e);
                return;
            }
            
            // A pointer showing Cursors.No blocks double clicks completely, before any section
            // lookup.
            if (this.Cursor == Cursors.No)
            {
                return;
            }

            System.Drawing.Point zoomPoint = GetZoomMouseDecimillimeterAbsPoint(e);

            SectionElementBase s = GetSectionByMousePoint(zoomPoint, false);

            // An external group being edited gets the double click first, whatever is under the
            // pointer. Processing then continues, so a control hit in the section below can
            // receive it too.
            if (FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
            {
                UseCheckMouseEventArgs useCheckMouseEventArgs1 = null;
                useCheckMouseEventArgs1 = new UseCheckMouseEventArgs(
                    e.Button,
                    e.Clicks,
                    zoomPoint.X - FormDocument.CurrentEditExternalGroup.AbsoluteLocation.X,
                    zoomPoint.Y - FormDocument.CurrentEditExternalGroup.AbsoluteLocation.Y,
                    e.Delta);
                FormDocument.CurrentEditExternalGroup.InvokeOnMouseDoubleClick(useCheckMouseEventArgs1);
            }


            if (s == null)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            // Unlike a single click, a double click on the side not being edited does not switch
            // modes; it is just passed to the base handler.
            if (this.IsDesignType == ValueTypes.DesignType.Foreground)
            {
                if (IsHeaderFooterDesign)
                {
                    if (s is Page)
                    {
                        base.OnMouseDoubleClick(e);
                        return;
                    }
                }
                else
                {
                    if (s is Page == false)
                    {
                        base.OnMouseDoubleClick(e);
                        return;
                    }
                }
            }

            if (IsAddNewControlState)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            // Null is passed where the single-click and press paths pass the selected controls.
            // The result is not checked for IsUseEvent because no page behavior follows.
            ControlBase target = GetChildControlAtAbsPoint(s.ControlList, zoomPoint, null);
            UseCheckMouseEventArgs useCheckMouseEventArgs = null;
            if (target != null)
            {
                useCheckMouseEventArgs = new UseCheckMouseEventArgs(
                    e.Button,
                    e.Clicks,
                    zoomPoint.X - target.AbsoluteLocation.X,
                    zoomPoint.Y - target.AbsoluteLocation.Y,
                    e.Delta);
                target.InvokeOnMouseDoubleClick(useCheckMouseEventArgs);
            }
            
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // paste control모드에서는 아래 로직을 실행하지 않는다.
            if (_isPasteControls)
            {
                return;
            }

            if (FormLoadComplete == false)
            {
                base.OnMouseDown(e);
                return;
            }
            _isDragSelectStart = false;      

            if (IsAddNewControlState)
            {
                base.OnMouseDown(e);
                return;
            }

            System.Drawing.Point zoomPoint = GetZoomMouseDecimillimeterAbsPoint(e);

            SectionElementBase selectedSectionElementBase = GetSectionByMousePoint(zoomPoint, false);

            _operationStartLocation = zoomPoint;

            List<ControlBase> selectedControlList = GetAllSectionSelectedControls(true);
            ControlBase target = null;
            if (selectedSectionElementBase != null)
            {
                target = GetChildControlAtAbsPoint(selectedSectionElementBase.ControlList, zoomPoint, selectedControlList);
            }

            if (FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
            {
                target = FormDocument.CurrentEditExternalGroup;
            }

            // A press on empty space arms drag selection, clears the operating object and drops
            // the current selection.
            if (target == null)
            {
                _isDragSelectStart = true;
                OperatingObject = null;
                ReleaseControlSelected(null);
                base.OnMouseDown(e);
                return;
            }

            _isControlMouseDown = true;
            // Ctrl or Shift on a control that is already the main selection deselects it and ends
            // the press there. No operation starts, no repaint is requested and MouseDown is not
            // raised.
            if ((IsControlKeyDown || IsShiftKeyDown) && selectedSectionElementBase != null)
            {
                ControlBase controlBase = GetChildTargetControl(selectedSectionElementBase.ControlList, zoomPoint);
                if (controlBase != null)
                {
                    if (controlBase.ControlSelector.ControlSelectedMode.Equals(ControlSeletedMode.MainSelected))
                    {
                        controlBase.ControlSelector.ControlSelectedMode = ControlSeletedMode.None;
                        return;
                    }
                }
            }

            // When the cursor already shows a resize shape, the operation starts at once, without
            // offering the press to the control or changing the selection.
            if (Cursors.SizeNESW == this.Cursor
                || Cursors.SizeNS == this.Cursor
                || Cursors.SizeNWSE == this.Cursor
                || Cursors.SizeWE == this.Cursor)
            {
                SetMouseMoveOperation(e, target);
            }
            else
            {
                UseCheckMouseEventArgs useCheckMouseEventArgs = new UseCheckMouseEventArgs(e.Button, e.Clicks, zoomPoint.X - target.AbsoluteLocation.X, zoomPoint.Y - target.AbsoluteLocation.Y, e.Delta);
                target.InvokeOnMouseDown(useCheckMouseEventArgs);
                // A control that consumes the press is selected without an operation starting. If
                // it returns a table layout cell in Tag, that cell is selected in its place.
                if (useCheckMouseEventArgs.IsUseEvent)
                {
                    ControlBase tableLayoutCell = useCheckMouseEventArgs.Tag as ControlBase;
                    if (tableLayoutCell != null)
                    {
                        // 라벨 컨트롤을 누르면 테이블레이아웃 컨트롤을 선택상태로 만든다.
                        SelectControls(zoomPoint, tableLayoutCell);
                    }
                    else
                    {
                        SelectControls(zoomPoint, target);
                    }
                }
                else
                {
                    // 리사이저 위치 계산 전에 선택 처리
                    if (Cursors.SizeNESW != this.Cursor && Cursors.SizeNS != this.Cursor && Cursors.SizeNWSE != this.Cursor && Cursors.SizeWE != this.Cursor)
                    {
                        SelectControls(zoomPoint, target);
                    }
                    // An unconsumed press selects the target first and then hands the press to
                    // SetMouseMoveOperation.
                    SetMouseMoveOperation(e, target);
                }
            }

            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            System.Drawing.Point zoomPoint = GetZoomMouseDecimillimeterAbsPoint(e);

            if (FormLoadComplete == false)
            {
                base.OnMouseUp(e);
                return;
            }

            _isDragSelectStart = false;

            if (IsAddNewControlState)
            {
                base.OnMouseUp(e);
                return;
            }


            //...Start Sometime MouseUp Event Not fire On MouseDown Event From Application's Form
            if (_mouseMoveOperation != MouseMoveOperationMode.None)
            {
                // Each operation is committed once on release. Then the mode, the tracking points
                // and the resize marker are all cleared so the next move starts from None.
                if (_mouseMoveOperation == MouseMoveOperationMode.Relocate)
                {
                    TransferSelectedControls();
                }
                else if (_mouseMoveOperation == MouseMoveOperationMode.Resize)
                {
                    ResizeSelectedControls();
                }
                else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
                {
                    DragSelectControls();
                }

                _mouseMoveOperation = MouseMoveOperationMode.None;
                _operationStartLocation = System.Drawing.Point.Empty;
                _operationMovingPoint = System.Drawing.Point.Empty;
                _operationDraggingPoint = System.Drawing.Point.Empty;
                _operationResizingPoint = System.Drawing.Point.Empty;
                _currentResizeMarker = null;
            }

            // Every control that GetAllSectionControls returns receives the release, with
            // coordinates relative to its own position, wherever the pointer is.
            foreach (ControlBase controlBase in GetAllSectionControls(false, false, false))
            {
                UseCheckMouseEventArgs useCheckMouseEventArgs = new UseCheckMouseEventArgs(e.Button, e.Clicks, zoomPoint.X - controlBase.AbsoluteLocation.X, zoomPoint.Y - controlBase.AbsoluteLocation.Y, e.Delta);
                controlBase.InvokeOnMouseUp(useCheckMouseEventArgs);
            }

            SectionElementBase section = GetSectionByMousePoint(zoomPoint, true);

            if (section == null)
            {
                //사용자가 Document 바깥에 마우스 버튼을 놓는 경우 Focus가 다른 Control로 이동했을 수 있다.
                //그것을 다시 페이지를 그리면서 Focus Border를 삭제하기 위해 추가했다.
                Invalidate(); // Focus 삭제만 하면 되므로 PageDocument 전체를 Update하지 않고 Invalidation만 한다. 
                base.OnMouseUp(e);
                return;
            }

            // If nothing is selected after the release, the property grid shows the section under
            // the pointer.
            if (GetAllSectionSelectedControls(true).Count < 1)
            {
                UpdatePropertyGrid(section);
            }

            Invalidate();
            base.OnMouseUp(e);
        }

        public event MouseEventHandler BroadcastMouseMove;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (FormLoadComplete == false)
            {
                base.OnMouseMove(e);
                return;
            }

            // Listeners receive the raw pixel event before any paste, jitter or add-new filtering.
            if (BroadcastMouseMove != null)
            {
                BroadcastMouseMove(this, e);
            }

            System.Drawing.Point zoomPoint = GetZoomMouseDecimillimeterAbsPoint(e);

            SectionElementBase s = GetSectionByMousePoint(zoomPoint, false);

            if (_isPasteControls)
            {
                _operationMovingPoint = zoomPoint;
                this.Invalidate();
                return;
            }

            //..:: 마우스 처음 클릭시 약간의 움직임에 따른 Draging 허용 ::..
            if (_isControlMouseDown)
            {
                // Example: a press at (1000, 500) and a move to (1002, 499) give x = -2 and y = 1,
                // inside the window, so the move is ignored. Reaching (1003, 500) gives x = -3,
                // which clears the flag, and after that even small moves are processed.
                int x = _operationStartLocation.X - zoomPoint.X;
                int y = _operationStartLocation.Y - zoomPoint.Y;

                if (x < 3 && x > -3 && y < 3 && y > -3)
                {
                    _isControlMouseDown = true;
                    return;
                }
            }

            _isControlMouseDown = false;

            if (IsAddNewControlState)
            {
                // In add-new mode a move only updates the cursor. The control under the pointer,
                // taken from its TableLayout cell where one is found, must be the same object as
                // the AddNewTarget app variable to show the selected-control cursor; otherwise
                // Cursors.No appears. Outside any section, or with no AddNewTarget, the cursor
                // stays as it is.
                object append_target = TheApp.GetAppVariable(AppVariableKeys.AddNewTarget);
                if (append_target != null && s != null)
                {
                    ControlBase target = GetTargetControl(s.ControlList, zoomPoint, false, false);
                    ControlBase orgTarget = target;
                    if (target is TableLayout)
                    {
                        target = GetTableLayoutTargetControl(target as TableLayout, zoomPoint, true);
                        if (target == null)
                        {
                            target = orgTarget;
                        }
                    }
                    if (target == append_target)
                    {
                        Cursor cursor = TheApp.GetAppVariable(AppVariableKeys.SelectedControlCursor) as Cursor;
                        SetCursor(cursor);
                    }
                    else
                    {
                        SetCursor(Cursors.No);
                    }
                }

                base.OnMouseMove(e);
                return;
            }

            // none 상태에서만 로직을 수행함.
            if (_mouseMoveOperation == MouseMoveOperationMode.None)
            {
                List<ControlBase> selectedControlList = GetAllSectionSelectedControls(true);
                ControlBase target = null;

                if (s != null)
                {
                    target = GetChildControlAtAbsPoint(s.ControlList, zoomPoint, selectedControlList);
                }

                if (FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
                {
                    target = FormDocument.CurrentEditExternalGroup;
                }

                // Over empty space, or while the operating object is a control, the cursor is
                // reset. Moving with a button held and no operating object starts a drag selection
                // and marks the page itself as the operating object.
                if (target == null || OperatingObject is ControlBase)
                {
                    this.Cursor = Cursors.Default;
                    if (e.Button != MouseButtons.None && OperatingObject == null)
                    {
                        _mouseMoveOperation = MouseMoveOperationMode.DragSelect;
                        OperatingObject = (object)this;
                    }

                    if (OperatingObject != null)
                    {
                        ControlBase controlBase = OperatingObject as ControlBase;
                        if (controlBase != null)
                        {
                            UseCheckMouseEventArgs useCheckMouseEventArgs = new UseCheckMouseEventArgs(e.Button, e.Clicks, zoomPoint.X - controlBase.AbsoluteLocation.X, zoomPoint.Y - controlBase.AbsoluteLocation.Y, e.Delta);
                            controlBase.InvokeOnMouseMove(useCheckMouseEventArgs);
                            if (useCheckMouseEventArgs.IsUseEvent == false)
                            {
                                // Dragging 수행하지 않음.
                                if (_mouseMoveOperation != MouseMoveOperationMode.None)
                                {
                                    SetMouseMoveOperation(e, target);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // 타겟의 AbsolutePoint를 공유한다.
                    UseCheckMouseEventArgs useCheckMouseEventArgs = new UseCheckMouseEventArgs(e.Button, e.Clicks, zoomPoint.X - target.AbsoluteLocation.X, zoomPoint.Y - target.AbsoluteLocation.Y, e.Delta);
                    // The hovered control sees the move first. Only when it does not consume the
                    // move does SetMouseMoveOperation get the event.
                    target.InvokeOnMouseMove(useCheckMouseEventArgs);
                    if (useCheckMouseEventArgs.IsUseEvent == false)
                    {
                        // Dragging 수행하지 않음.
                        SetMouseMoveOperation(e, target);
                    }
                }
                Invalidate();
            }

            // Once an operation is active, each move only updates that operation's tracking point.
            // A drag selection advances only if the press began on empty space.
            if (_mouseMoveOperation == MouseMoveOperationMode.Relocate)
            {
                UpdateOperationMovingPoint(zoomPoint);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect && _isDragSelectStart == true)
            {
                UpdateOperationDraggingPoint(zoomPoint);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.Resize)
            {
                UpdateOperationResizingPoint(zoomPoint);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// KeyData combines the key code with modifier flags, so the code is masked with
        /// Keys.ShiftKey instead of compared for equality.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            //멀티 셀렉에서 캡션 표시를 위해
            if ((e.KeyData & Keys.ShiftKey) == Keys.ShiftKey)
            {
                this.Invalidate();
            }
            base.OnKeyUp(e);
        }

        #endregion Event => Control override
    }
}
