/*
 * Hosts form controls on a page and routes mouse input to them. ProcMouse turns a pixel position
 * into decimillimetres scaled by ZoomRate, GetTargetControl and GetTableLayoutTargetControl pick
 * the deepest control under that point, and the matching InvokeOnMouse call is made with
 * control-relative coordinates. In direct signature mode, pen strokes dragged over SignatureInput
 * controls are drawn straight onto an on-page panel, recorded in _directSigntureControlOrder and
 * committed by OnTabletLeave. A view may be linked to an original and a mirror view, and repaints
 * go to all of them. SetControlValueById writes a value into a control found by ID while event
 * handling is held off, and many virtual members are empty hooks for derived views.
 */
#pragma warning disable 0219
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using System.Linq;

namespace ZalraRia.eForm.Base
{
    public class PageViewBase : UserControl 
	{
        /// <summary>
        /// 현재 마우스에 걸린 PageView
        /// </summary>
        public static PageViewBase CurrentPageView = null;

        public ControlBase _inputSeqFocusedControl = null;
        public int _inputSeqFocusedControlIndex = -1;
        /// <summary>
        /// The list is null until a caller assigns one; the property stores the reference as given,
        /// so the caller and this view share the same list object.
        /// </summary>
        private List<ControlBase> _currentInputSeqFocusedControlsInThis = null;
        public List<ControlBase> CurrentInputSeqFocusedControlsInThis
        {
            get
            {
                return _currentInputSeqFocusedControlsInThis;
            }
            set
            {
                _currentInputSeqFocusedControlsInThis = value; 
            }
        }

        /// <summary>Barcode OverDraw를 통한 Rendering의 Location 보정 X</summary>
        public int SetBarcodeCorrectionX = -96;
        /// <summary>Barcode OverDraw를 통한 Rendering의 Location 보정 Y</summary>
        public int SetBarcodeCorrectionY = -96;
        
        /// <summary>마지막페이지와 첫페이지간의 입력순서연결 비활성화 </summary>
        private bool _setInputOrderExpandMenuVisible = true;
        public bool SetInputOrderExpandMenuVisible
        {
            get { return _setInputOrderExpandMenuVisible; }
            set { _setInputOrderExpandMenuVisible = value; }
        }

        /// <summary> 텍스트 입력 컨트롤의 Language (ko-KR, en-US,...) Default값 none </summary>
        private string _useTextInputControlAsDefaultLanguage = "none";
        public string UseTextInputControlAsDefaultLanguage
        {
            get { return _useTextInputControlAsDefaultLanguage; }
            set { _useTextInputControlAsDefaultLanguage = value; }
        }

        /// <summary> 모든 컨트롤 Print or SaveImage Hide 여부 (cell 제외) </summary>
        private string _hideAllControlOnPrintOrSaveImage = string.Empty;
        public string HideAllControlOnPrintOrSaveImage
        {
            get
            {
                return _hideAllControlOnPrintOrSaveImage;
            }
            set
            {
                _hideAllControlOnPrintOrSaveImage = value;
            }
        }
        private Color _requiredErrorBoderColor = Color.Red;

        /// <summary>
        /// 필수 정보 누락시 요구되는 컨트롤의 테두리 색 변경에 사
        /// </summary>
        public Color RequiredErrorBoderColor
        {
            get { return _requiredErrorBoderColor; }
            set { _requiredErrorBoderColor = value; }
        }

        /// <summary>
        /// Alpha 160 of 255 makes the default fill roughly 63% opaque red, so the control
        /// underneath stays partly visible.
        /// </summary>
        private Color _requiredErrorFillColor = Color.FromArgb(160, 255, 0, 0);

        /// <summary>
        /// 필수 정보 누락시 요구되는 컨트롤에 ErrorFillColor로 배경 FILL함
        /// </summary>
        public Color RequiredErrorFillColor
        {
            get { return _requiredErrorFillColor; }
            set { _requiredErrorFillColor = value; }
        }
        /// <summary>
        /// Chooses which linked view GetRenderingPageView returns: true, the default, gives the
        /// mirror and false gives the original.
        /// </summary>
        private bool _isDualViewerToActivateControls = true;
        public bool IsDualViewerToActivateControls
        {
            get { return _isDualViewerToActivateControls; }
            set { _isDualViewerToActivateControls = value; }
        }

        /// <summary>
        /// When set, ProcMouse returns null at once in direct signature mode, so no stroke is
        /// started or finished and no mouse event reaches any control.
        /// </summary>
        private bool _skipControlFireUIUpdateEnableOperating;

        public bool SkipControlFireUIUpdateEnableOperating
        {
            get { return _skipControlFireUIUpdateEnableOperating; }
            set { _skipControlFireUIUpdateEnableOperating = value; } 
        }

        private bool _isPopupOutsideClose;
        public bool IsPopupOutsideClose
        {
            get { return _isPopupOutsideClose; }
            set { _isPopupOutsideClose = value; }
        }

        /// <summary>
        /// The base version hands back an empty string through the out parameter and ignores guid
        /// and version, so any real content comes from a derived view.
        /// </summary>
        public virtual void FireOnSetExternalControls(string guid, int version, out string externalControlsContents)
        {
            externalControlsContents = string.Empty;
        }
        
        private string _textInputAreaLimit = string.Empty;

        public string TextInputAreaLimit
        {
            get { return _textInputAreaLimit; }
            set { _textInputAreaLimit = value; }
        }
        /// <summary>
        /// Mirror에 펜 객체
        /// </summary>
        public PageViewBase MirrorPageView
        {
            get
            {
                return mirrorView;
            }
            set
            {
                mirrorView = value;
            }
        }
        /// <summary>
        /// ProcMouse treats a view that has an original as the mirror side and copies the
        /// original's direct signature mode on every event; ViewInvalidate repaints whichever of
        /// the two links is set.
        /// </summary>
        private PageViewBase mirrorView;
        /// <summary>
        /// Original의 펜 객체 , 이 펜을 통해 Mirror의 펜을 제어
        /// </summary>
        public PageViewBase OriginalView
        {
            get
            {
                return originalView;
            }
            set
            {
                originalView = value;
            }
        }
        private PageViewBase originalView;
        /// <summary>
        /// 싸인을 시작(down)한 PageView의 좌표 및 처리
        /// </summary>
        private ControlBase _positionSignatureInput = null;
        /// <summary>
        /// True between a Down and the next Up or Click, and only tracked in direct signature mode;
        /// a Move starts or continues a stroke only while it is true.
        /// </summary>
        private bool _stateMouseDown = false;
        /// <summary>
        /// Holds the pixel location of the last event that reached the stroke logic in direct
        /// signature mode; the on-page panel coordinates are built from it.
        /// </summary>
        private Point _stateMouseDownPoint = new Point();
        /// <summary>
        /// Remembers the control that got the last Down, so a Click is forwarded only to that same
        /// control, after which it is cleared.
        /// </summary>
        private ControlBase _positionDownControl = null;

        /// <summary>
        /// True once a pen stroke has been started on a SignatureInput since the last OnTabletLeave
        /// or since IsDirectSignatureMode was turned off.
        /// </summary>
        public bool DirectSignOn
        {
            get { return _directSignOn; }
        }
        /// <summary>
        /// Ends a direct signature session: pending controls are committed in the order they were
        /// first signed, the list is emptied so none is committed twice, and the original, mirror
        /// and this view are repainted. FireUIUpdateEnableOperating(true) runs even when nothing
        /// was signed, and it does nothing in this base class.
        /// </summary>
        public void OnTabletLeave()
        {
            _directSignOn = false;
            if (_directSigntureControlOrder.Count > 0)
            {
                DoChangeSigntureControlsValueProcess(_directSigntureControlOrder);
                _directSigntureControlOrder.Clear();
                ViewInvalidate();
            }
            FireUIUpdateEnableOperating(true);
        }

        #region 초기화 여부

        /// <summary>
        /// SetControlValueById turns this on for the duration of a value change and then restores
        /// the earlier value, so a nested call leaves the outer state as it was.
        /// </summary>
        private bool _initializePageView = false;

        /// <summary>
        /// DynamicRender, DynamicChange에서만 사용. 
        /// 특별한 경우가 아니면 컨트롤의 이벤트 기능은 동작되지 않습니다.
        /// </summary>
        public bool IsInitializePageView
        {
            get { return _initializePageView; }
            set { _initializePageView = value; }
        }

        #endregion

        #region 반복구역을 InputSeqGetFocus시 선택되는 컨트롤로 사용여부
        /// <summary>
        /// 반복 구역을 InputSeqGetFocus시 선택되는 컨트롤로 사용여부
        /// </summary>
        private bool _setUseInputControlsInRepeatSection = false;
        public bool SetUseInputControlsInRepeatSection
        {
            get { return _setUseInputControlsInRepeatSection; }
            set { _setUseInputControlsInRepeatSection = value; }
        }
        #endregion

        #region 첫번 째 반복 구역내 InputControlSeq를 우선적으로 선택여부
        /// <summary>
        /// 첫번 째 반복 구역내 InputControlSeq를 우선적으로 선택여부
        /// </summary>
        private bool _setUseInputControlOrderInFirstActivationRepeatSection = false;
        public bool SetUseInputControlOrderInFirstActivationRepeatSection
        {
            get { return _setUseInputControlOrderInFirstActivationRepeatSection; }
            set { _setUseInputControlOrderInFirstActivationRepeatSection = value; }
        }
        #endregion


        #region 펜 입력 모드 여부

        /// <summary>
        /// 펜 입력 모드 여부 ,싸인패드 입력처리
        /// </summary>
        private bool _isPenInputMode = false;
        public bool IsPenInputMode
        {
            get
            {
                return _isPenInputMode;
            }
            set
            {
                _isPenInputMode = value;
            }
        }
        #endregion

        #region 직접 싸인 입력 모드 여부

        /// <summary>
        /// 직접 싸인 입력 모드 여부 ,싸인패드 입력처리
        /// </summary>
        private bool _isDirectSignatureMode = false;
        private bool _directSignOn = false;

        /// <summary>
        /// Without a parent the view counts as being in draw mode; otherwise the parent must
        /// implement IViewer, because the cast throws InvalidCastException for any other parent
        /// type.
        /// </summary>
        public bool IsDrawMode
        {
            get
            {
                if (this.Parent == null) return true;
                return ((IViewer)this.Parent).IsDrawMode;
            }
        }

        /// <summary>
        /// On a mirror view ProcMouse overwrites this from the original on every mouse event, so
        /// the mirror follows the original's mode.
        /// </summary>
        public bool IsDirectSignatureMode
        {
            get
            {
                return _isDirectSignatureMode;
            }

            // Turning the mode off drops the recorded signature controls without committing them
            // and clears DirectSignOn; only OnTabletLeave commits the list.
            set
            {
                _isDirectSignatureMode = value;
                if (_isDirectSignatureMode == false)
                {
                    _directSigntureControlOrder.Clear();
                    _directSignOn = false;
                }


            }
        }
        #endregion

        #region 편집컨트롤 객체 
        /// <summary>
        /// 편집컨트롤 객체 
        /// </summary>
        public ControlBase ActivatedEditingControl
        {
            get;
            set;
        }
        #endregion

        private bool enableAccessibility;
        public bool EnableAccessibility
        {
            get { return enableAccessibility; }
            set { enableAccessibility = value; }
        }

        private bool _runAsRepositoryV2;
        public bool RunAsRepositoryV2
        {
            get { return _runAsRepositoryV2; }
            set { _runAsRepositoryV2 = value; }
        }

        #region 직접 펜 싸인시 변경 컨트롤 순서 보관 리스트
        /// <summary>
        /// 직접 펜 싸인시 변경 컨트롤 순서 보관  리스트
        /// </summary>
        private List<ControlBase> _directSigntureControlOrder = new List<ControlBase>();
        #endregion

        #region 직접 펜 싸인 처리시 신규의 PageView처리시 변경된 컨트롤의 값을 변경해줌
        /// <summary>
        /// 직접 펜 싸인 처리시 신규의 PageView처리시 변경된 컨트롤의 값을 변경해줌
        /// </summary>
        /// <param name="controls"></param>
        public void DoChangeSigntureControlsValueProcess(List<ControlBase> controls)
        {

            // Only ImageBase controls get the value change; other control types in the list are
            // skipped. The list is walked in order, so controls commit in the order they were
            // added.
            foreach (ControlBase controlBase in controls)
            {

                if (controlBase is ImageBase)
                {
                    ((ImageBase)controlBase).DoChangeControlsValueProcess();
                }
            }

        }

        #endregion
        # region 사용자 정의 템플릿 PageTemplateList
        public Dictionary<string, string> PageTemplateList = null;
        public Dictionary<string, string> GetPageTemplateList()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// ProcMouse divides pixel coordinates by this before converting them, so it must not be
        /// zero; at 2.0 a click at pixel (200, 100) is handled as (100, 50) at 1:1 scale.
        /// </summary>
        public virtual float ZoomRate
        {
            get { return _zoomRate; }
            set { _zoomRate = value; }
        }

        protected float _zoomRate = 1f;

        /// <summary>
        /// Returning the current DisplayRectangle location keeps the scroll position unchanged when
        /// a child control becomes active, instead of letting WinForms scroll that child into view.
        /// </summary>
        protected override System.Drawing.Point ScrollToControl(System.Windows.Forms.Control activeControl)
        {

            return this.DisplayRectangle.Location;
        }


        #region 컨트롤의 마우스 처리 공용화 
        /// <summary>
        /// Scans every control and keeps the last hit, so a later sibling wins over an earlier one
        /// and a hit among a control's children wins over the control itself. Invisible controls
        /// are skipped together with their children; disabled ones are skipped only when
        /// exceptVisibleControl is true. Children are searched even when the point lies outside
        /// their parent. Returns null if nothing matches.
        /// </summary>
        protected ControlBase GetTargetControl(List<ControlBase> controls, Point mousePt, bool exceptVisibleControl = false, bool findExternalEditLock = false)
        {


            ControlBase targetControl = null;
            foreach (ControlBase cb in controls)
            {
                if (cb.Visible && !(!cb.Enable && exceptVisibleControl))
                {
                    // With findExternalEditLock, an ExternalGroup marked IsEditLock is passed over
                    // along with everything inside it at the level being scanned.
                    if (findExternalEditLock && cb is ExternalGroup && ((ExternalGroup)cb).IsEditLock)
                        continue;

                    if (cb.AbsPointInThis(mousePt))
                    {
                        targetControl = cb;

                        // A hit on a TableLayout is narrowed to the control in the cell under the
                        // point; if the cell yields nothing, the table itself stays the target.
                        if (targetControl != null && targetControl is TableLayout)
                        {
                            var tableLayoutTargetControl = GetTableLayoutTargetControl(targetControl as TableLayout, mousePt);

                            if (tableLayoutTargetControl != null)
                            {
                                targetControl = tableLayoutTargetControl;
                            }
                        }
                    }

                    if (cb.ControlList.Count > 0)
                    {
                        var findControl = GetTargetControl(cb.ControlList, mousePt, exceptVisibleControl);
                        if (findControl != null)
                        {
                            targetControl = findControl;
                        }
                    }
                }
            }
            return targetControl;
        }

        /// <summary>
        /// Resolves a point inside a table to a control in one of its cells. mousePt is absolute;
        /// it is shifted by the table's AbsoluteLocation only to find the cell, while nested
        /// searches keep the absolute point, so a point (500, 300) on a table at (400, 200) looks
        /// up the cell at (100, 100). Only the first control in the cell's ControlList is
        /// considered, because every path through the loop returns. Returns null when no cell is
        /// found or the cell is empty.
        /// </summary>
        protected ControlBase GetTableLayoutTargetControl(TableLayout tableLayout, Point mousePt, bool isAddControl = true)
        {
            var absPointLocation = Point.Subtract(mousePt, new Size(tableLayout.AbsoluteLocation.X, tableLayout.AbsoluteLocation.Y));

            // With isAddControl false, a table whose IsTransmissionEvent is off yields null, so
            // the caller keeps the table itself.
            if (!tableLayout.IsTransmissionEvent && !isAddControl)            
                return null;
            
            var targetCell = tableLayout.GetTargetCell(absPointLocation);

            if (targetCell == null)
                return null;

            ControlBase targetControl = null;

            foreach (ControlBase cb in targetCell.ControlList)
            {
                // A nested table is resolved recursively; if it yields no target, the nested table
                // itself is returned.
                if (cb is TableLayout)
                {
                    targetControl = GetTableLayoutTargetControl(cb as TableLayout, mousePt, isAddControl);
                    if (targetControl == null)
                        targetControl = cb;
                    
                    return targetControl;
                }

                // For a control with children, the deepest hit child is preferred, drilling
                // further if that child is a table; with no hit among the children the container
                // itself is returned.
                if (cb.ControlList.Count > 0)
                {
                    targetControl = GetTargetControl(cb.ControlList, mousePt);
                    if (targetControl == null)
                    {
                        targetControl = cb;
                        return targetControl;
                    }
                    else
                    {
                        if (targetControl is TableLayout)
                        {
                            ControlBase findTableLayoutTargetCotrol = null;
                            findTableLayoutTargetCotrol = GetTableLayoutTargetControl(targetControl as TableLayout, mousePt, isAddControl);
                            if (findTableLayoutTargetCotrol != null)
                            {
                                targetControl = findTableLayoutTargetCotrol;
                                return targetControl;
                            }
                        }

                        return targetControl;
                    }
                }
                else
                {
                    // A control without children is returned without its own hit test, since only
                    // the cell was tested against the point.
                    return cb;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Repaints the linked original, the linked mirror and this view, so all linked views
        /// refresh together.
        /// </summary>
        private void ViewInvalidate()
        {
            if (originalView != null)
            {
                originalView.Invalidate();
            }
            if (mirrorView != null)
            {
                mirrorView.Invalidate();
            }
            this.Invalidate();
        }

        /// <summary>
        /// May return null when the chosen link has not been set; unlike GetOriginalPageView it
        /// does not fall back to this view.
        /// </summary>
        public PageViewBase GetRenderingPageView()
        {
            if (IsDualViewerToActivateControls)
            {
                return MirrorPageView;
            }
            else
            {
                return OriginalView;
            }
        }

        /// <summary>
        /// A view with no OriginalView is itself the original, so this never returns null.
        /// </summary>
        public PageViewBase GetOriginalPageView()
        {
            if (OriginalView != null)
            {
                return OriginalView;
            }
            else
            {
                return this;
            }
        }

        #region Mouse 처리
        /// <summary>
        /// Converts the event position, finds the target, runs the direct signature logic when that
        /// mode is on, then forwards the event to the target. operation must be "Down", "Up",
        /// "Click", "DoubleClick" or "Move"; any other string dispatches nothing. In direct
        /// signature mode it returns early: with null when SkipControlFireUIUpdateEnableOperating
        /// is set, and with the SignatureInput when a non-popup signature is under the pointer, so
        /// that control never gets the generic InvokeOnMouse call.
        /// </summary>
        protected ControlBase ProcMouse(MouseEventArgs e, string operation, List<ControlBase> controls, bool exceptVisibleControl = false)
        {

            // Zoom is removed first and pixels then become decimillimetres, the unit compared
            // against AbsPointInThis and AbsoluteLocation; the int cast truncates, so at zoom 1.5
            // pixel 100 becomes 66 before conversion.
            Point pointDecimillimeter = Unit.Pixel2Decimillimeter(new Point((int)(e.X / _zoomRate), (int)(e.Y / _zoomRate)), 1);


            ControlBase targetControl = GetTargetControl(controls, pointDecimillimeter, exceptVisibleControl);

            // The original side forces pen input on and resets DirectSignOn on every event, while
            // a mirror only copies the original's signature mode and keeps its own pen input
            // setting.
            if (OriginalView != null)
            {
                IsDirectSignatureMode = OriginalView.IsDirectSignatureMode;
            }
            else
            {
                IsPenInputMode = true;
                _directSignOn = false; //손가락 mouseMove event 등으로 인하여 protect 설정
            }


            if (IsDirectSignatureMode)
            {
                if (SkipControlFireUIUpdateEnableOperating)
                {
                    return null;
                }
                // A table under the pointer is replaced by the control in its cell; this can
                // become null for an empty cell, which then ends any running stroke below.
                if (targetControl != null && targetControl is TableLayout)
                {
                    targetControl = GetTableLayoutTargetControl(targetControl as TableLayout, pointDecimillimeter);
                }

                //서명처리를 이곳에서 아예 끝냄 
                if (operation == "Down")
                {
                    // Down only arms the stroke; the panel is opened by the first Move over a
                    // signature while armed.
                    _stateMouseDown = true;
                }
                else if (operation == "Up" || operation == "Click")
                {
                    _stateMouseDown = false;
                    // An open stroke is finished by a mouse-up on the panel and then confirmed
                    // with OnOkPageSignaturePanel, in that order.
                    if (_positionSignatureInput != null)
                    {

                        Point tempPoint = ((SignatureInput)_positionSignatureInput).GetOnPageSignaturePanel().GetOwner().Location;

                        // The X argument simplifies to _stateMouseDownPoint.X minus the panel
                        // owner's X because e.X cancels out; here _stateMouseDownPoint still holds
                        // the previous event's location. For a stored point (300, 200) and an
                        // owner at (250, 150), the panel receives (50, 50).
                        MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, e.X - tempPoint.X - (e.X - (_stateMouseDownPoint.X)), e.Y - tempPoint.Y - (e.Y - (_stateMouseDownPoint.Y)), e.Delta);



                        ((SignatureInput)_positionSignatureInput).GetOnPageSignaturePanel().InvokeOnMouseUp(ev);


                        ((SignatureInput)_positionSignatureInput).
                            OnOkPageSignaturePanel(null, null);
                        
                    }
                    _positionSignatureInput = null;

                }

                if (targetControl != null)
                {

                    // Stored before the Move handling, so the panel coordinates built below reduce
                    // to the current e.Location minus the panel owner's location.
                    _stateMouseDownPoint = e.Location;

                    // Moving onto a control other than the one being signed ends the current
                    // stroke first, including moves onto non-signature controls.
                    if (operation == "Move" && IsPenInputMode)
                    {
                        //다른 페이지로 이동시 싸인 종료  
                        if (_positionSignatureInput != targetControl)
                        {
                            if (_positionSignatureInput != null)
                            {
                                Point tempPoint = ((SignatureInput) _positionSignatureInput)
                                    .GetOnPageSignaturePanel().GetOwner().Location;
                                MouseEventArgs ev =
                                    new MouseEventArgs(e.Button, e.Clicks, e.X - tempPoint.X - (e.X - (_stateMouseDownPoint.X)), e.Y - tempPoint.Y - (e.Y - (_stateMouseDownPoint.Y)), e.Delta);
                                

                                ((SignatureInput)_positionSignatureInput).GetOnPageSignaturePanel().InvokeOnMouseUp(ev);


                                ((SignatureInput) _positionSignatureInput).
                                    OnOkPageSignaturePanel(null, null);
                            }

                            _positionSignatureInput = null;
                        }

                        if (targetControl is SignatureInput)
                        {

                            if (((SignatureInput) targetControl).UsePopup == false)
                            {
                                //마우스 다운의 의한 싸인입력의 처리  &&  마우스 다운의  PageView와 마우스 무브의 PageView가 같으면

                                if ((_positionSignatureInput != targetControl) && _stateMouseDown)
                                {
                                    if (!_directSigntureControlOrder.Contains(targetControl))
                                    {
                                        _directSigntureControlOrder.Add(targetControl);
                                        _directSignOn = true;
                                    }

                                    _positionSignatureInput = targetControl;

                                    AllChildControlsDispose();

                                    ((SignatureInput) _positionSignatureInput).InitOnPageSignaturePanel(this);
                                    Point tempPoint = ((SignatureInput) _positionSignatureInput)
                                        .GetOnPageSignaturePanel().GetOwner().Location;
                                    MouseEventArgs ev =
                                        new MouseEventArgs(e.Button, e.Clicks, e.X - tempPoint.X - (e.X - (_stateMouseDownPoint.X)), e.Y - tempPoint.Y - (e.Y - (_stateMouseDownPoint.Y)), e.Delta);


                                    ((SignatureInput) _positionSignatureInput).GetOnPageSignaturePanel().InvokeOnMouseDown(ev);
                                }
                                else if ((_positionSignatureInput == targetControl) && _stateMouseDown)
                                {
                                    Point tempPoint =
                                        ((SignatureInput) _positionSignatureInput).GetOnPageSignaturePanel()
                                            .GetOwner().Location;
                                    MouseEventArgs ev =
                                        new MouseEventArgs(e.Button, e.Clicks, e.X - tempPoint.X - (e.X - (_stateMouseDownPoint.X)),
                                            e.Y - tempPoint.Y - (e.Y - (_stateMouseDownPoint.Y)), e.Delta);

                                    ((SignatureInput)_positionSignatureInput).GetOnPageSignaturePanel().InvokeOnMouseMove(ev);

                                }
                            }
                        }
                        else
                        {
                            // Reached when the target is not a SignatureInput; any previous stroke
                            // was already finished by the check above.
                            _positionSignatureInput = null;
                        }
                    }

                    // Returning here keeps non-popup signatures out of the generic dispatch below
                    // for every operation, not only Move.
                    if (targetControl is SignatureInput)
                    {
                        if (((SignatureInput) targetControl).UsePopup == false)
                        {
                            return targetControl as SignatureInput;
                        }
                    }
                }
                else
                {
                    // With nothing under the pointer, any running stroke is ended, using the
                    // current location as the stored point.
                    _stateMouseDownPoint = e.Location;
                    if (_positionSignatureInput != null)
                    {
                        Point tempPoint = ((SignatureInput)_positionSignatureInput).GetOnPageSignaturePanel().GetOwner().Location;

                        MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, e.X - tempPoint.X - (e.X - (_stateMouseDownPoint.X)), e.Y - tempPoint.Y - (e.Y - (_stateMouseDownPoint.Y)), e.Delta);

                        ((SignatureInput)_positionSignatureInput).GetOnPageSignaturePanel().InvokeOnMouseUp(ev);


                        ((SignatureInput)_positionSignatureInput).
                            OnOkPageSignaturePanel(null, null);
                    }
                    _positionSignatureInput = null;
                }
            }

            // Coordinates passed to the control are decimillimetres relative to its
            // AbsoluteLocation, not pixels.
            if ((targetControl != null))
            {
                MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, (pointDecimillimeter.X - targetControl.AbsoluteLocation.X), (pointDecimillimeter.Y - targetControl.AbsoluteLocation.Y), e.Delta);
                switch (operation)
                {
                    case "Move":
                        targetControl.InvokeOnMouseMove(ev);
                        break;
                    case "Click":
                        // A Click counts only if the same control got the preceding Down;
                        // _positionDownControl is cleared either way.
                        if (_positionDownControl == targetControl)
                        {
                            targetControl.InvokeOnMouseClick(ev);
                        }
                        _positionDownControl = null;
                        break;
                    case "DoubleClick":
                        targetControl.InvokeOnMouseDoubleClick(ev);
                        break;
                    case "Up":
                        targetControl.InvokeOnMouseUp(ev);
                        break;
                    case "Down":
                        _positionDownControl = targetControl;
                        targetControl.InvokeOnMouseDown(ev);
                        break;
                }


            }
            else if (operation.Equals("Down"))
            {
                // A Down on empty space moves focus to the view and closes open child controls
                // through AllChildControlsDispose, which derived views implement.
                this.Focus();
                AllChildControlsDispose();
            }


            return targetControl;
        }

        #endregion

        /// <summary>
        /// Exposes the protected AccessibilityNotifyClients so code outside the control can raise
        /// accessibility events for this view.
        /// </summary>
        public void SetAccessibilityNotifyClients(AccessibleEvents accEvent, int childID)
        {
            this.AccessibilityNotifyClients(accEvent, childID);
        }

        private bool _isCompletedReadOnly;
        public bool IsCompletedReadOnly
        {
            get { return _isCompletedReadOnly; }
            set { _isCompletedReadOnly = value; }
        }

        private bool _isMouseLock;
        public bool IsMouseLock
        {
            get { return _isMouseLock; }
            set { _isMouseLock = value; }
        }

        #region 에러누락처리
        /// <summary>
        /// 서명 누락 메세지
        /// </summary>
        private string _signatureMissingMsg = "서명이 누락 되었습니다";
        public string SignatureMissingMsg
        {
            get { return _signatureMissingMsg; }
            set { _signatureMissingMsg = value; }
        }
        #endregion
        #region XML설정값
        /// <summary>
        /// SetPreventPenDrawingOnSection(펜 입력 방지) 설정 값
        /// </summary>
        private string _setPreventPenDrawingOnSectionJson = string.Empty;
        public string SetPreventPenDrawingOnSectionJson
        {
            get
            {
                return this._setPreventPenDrawingOnSectionJson;
            }
            set
            {
                _setPreventPenDrawingOnSectionJson = value;
            }
        }
        /// <summary>
        /// SetCheckBoxIconStyle 사용자 CheckBox 스타일 설정값
        /// </summary>
        private string _setCheckBoxIconStyleJson = string.Empty;
        public string SetCheckBoxIconStyleJson
        {
            get
            {
                return this._setCheckBoxIconStyleJson;
            }
            set
            {
                _setCheckBoxIconStyleJson = value;
            }
        }
        /// <summary>
        /// SetRadioButtonIconStyle 사용자 RadioButton 스타일 설정 값
        /// </summary>
        private string _setRadioButtonIconStyleJson = string.Empty;
        public string SetRadioButtonIconStyleJson
        {
            get
            {
                return this._setRadioButtonIconStyleJson;
            }
            set
            {
                _setRadioButtonIconStyleJson = value;
            }
        }
        /// <summary>
        /// SetSignaturePanelStyle 전자서명 패널 스타일 설정값
        /// </summary>
        private string _setSignaturePanelStyleJson = string.Empty;
        public string SetSignaturePanelStyleJson
        {
            get
            {
                return this._setSignaturePanelStyleJson;
            }
            set
            {
                _setSignaturePanelStyleJson = value;
            }
        }

        private string _setAttachPageLimits = String.Empty;
        public string SetAttachPageLimits
        {
            get
            {
                return _setAttachPageLimits;
            }
            set
            {
                _setAttachPageLimits = value;
            }
        }
        private string _setInsertPageConfigDialogJson = String.Empty;
        public string SetInsertPageConfigDialogJson
        {
            get
            {
                return this._setInsertPageConfigDialogJson;
            }
            set
            {
                this._setInsertPageConfigDialogJson = value;
            }
        }
        #endregion

        /// <summary>
        /// 입력순서 확장 메뉴뷰 스타일
        /// </summary>
        private string _inputOrderExpandStyleJson = string.Empty;
        public string InputOrderExpandStyleJson
        {
            get
            {
                return _inputOrderExpandStyleJson;
            }
            set
            {
                _inputOrderExpandStyleJson = value;
            }
        }

        /// <summary>
        /// 리스트메뉴 스타일
        /// </summary>
        private string _dropdownListStyleJson = string.Empty;
        public string DropdownListStyleJson
        {
            get
            {
                return _dropdownListStyleJson;
            }
            set
            {
                _dropdownListStyleJson = value;
            }
        }

        #region
        /// <summary>
        /// The base versions of these hooks do nothing and return false or null; ProcMouse and
        /// OnTabletLeave call AllChildControlsDispose and FireUIUpdateEnableOperating, so their
        /// effect depends on the derived view.
        /// </summary>
        public virtual bool SetFocusByControl(ControlBase controlBase)
        {
            return false;
        }

        public virtual void MoveFocusToNextControl(bool p)
        {

        }

        public virtual void FireUIUpdateEnableOperating(bool enable)
        {

        }

        public virtual void SetOverDrawingInfo(Point point, Size size, OverDrawOption overDrawOption, bool isAddInfo = false)
        {

        }
        public virtual void FireUIUpdateOnPaging()
        {

        }



        public virtual void OnProcessViewerSave()
        {

        }
        public virtual ControlBase GetFindControl(string targetControlID)
        {
            return null;
        }

        public virtual int CurrentPageIndex { get; set; }

        public virtual void AllChildControlsDispose()
        {

        }

        #endregion



        #region 자판기 클릭 시 커서가 다른 컨트롤로 이동(input order)
        public virtual void ShiftTabKeyProcessForAccessbility()
        {

        }
        public virtual void TabKeyProcessForAccessbility()
        {

        }
        #endregion
        #region 입력순서 InputSeq 객체
        public virtual bool KeyProcessForInputSequence(Keys keyData)
        {
            return false;
        }
        public virtual void ShiftTabKeyProcessForInputSequence()
        {
        }
        public virtual void TabKeyProcessForInputSequence()
        {
        }
        #endregion
        public virtual void AllChildInputOrderExpandControlDispose()
        {
        }

        /// <summary>
        /// 페이지내 선택된 입력가능한 컨트롤을 선택 해제시키는 메소드
        /// </summary>
        /// <param name="controls">옵션값 null 인경우 form.controls</param>
        /// <param name="isInitializeInputSeqSelected">옵션값 기본 true 선택된 컨트롤 해제</param>
        /// <param name="isInitializeSubInputSeqSelectIndex">기본 true 선택된 sub인풋 해제(테이블 레이아웃의 셀)</param>
        public virtual void ReleaseSelectedInputControlsByPage(List<ControlBase> controls = null, bool isInitializeInputSeqSelected = true, bool isInitializeSubInputSeqSelectIndex = true)
        {

        }

        /// <summary>
        /// 마지막 입력창인지 체크하고 마지막에서 다음 누를 시 다음페이지로 이동하는 (현재 입력창페이지에서 SetLastInputAndMovePage 입력창의 인덱스를 확인하여 다음페이지가 자동으로.로딩 가능)기능
        /// </summary>
        /// <param name="isBackward"></param>
        /// <returns></returns>
        public virtual bool CheckLastInputAndMovePage(bool isBackward, bool isOnlyCheck = false)
        {
            return false;
        }

        public virtual bool IsPenEraserMode()
        {
            return false;
        }
        private int _penEraserSize = 30;
        public int PenEraserSize
        {
            get
            {
                return _penEraserSize;
            }
            set
            {
                _penEraserSize = value;
            }
        }

        #region set - API 재구성
        /// <summary>
        /// Throws UserException when no document or form is loaded, rather than returning false;
        /// otherwise returns true only if the form's FindControlById finds the ID.
        /// </summary>
        public bool IsContainControlById(string controlID, FormDocument formDoc)
        {
            if (formDoc == null)
            {
                throw new Exceptions.UserException("현재 뷰어에 Loading된 문서 서식이 존재 하지 않습니다.");
            }
            if (formDoc.Form == null)
            {
                throw new Exceptions.UserException("현재 Loading된 문서에 Form요소가 존재 하지 않습니다.");
            }

            if (formDoc.Form.FindControlById(controlID, null, false, true) == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns an empty string on success or a message naming the ID when no control is found;
        /// a missing document or form throws instead.
        /// </summary>
        public string SetControlValueById(
            string controlID, 
            string value, 
            FormDocument formDoc, 
            bool isNoProcessDynamicChangeAndScriptField = false,
            ControlBase currentControlBase = null)
        {
            if (formDoc == null)
            {
                throw new Exceptions.UserException("현재 뷰어에 Loading된 문서 서식이 존재 하지 않습니다.");
            }
            if (formDoc.Form == null)
            {
                throw new Exceptions.UserException("현재 Loading된 문서에 Form요소가 존재 하지 않습니다.");
            }

            FormElement form = formDoc.Form;
            
            ControlBase find = null;
            // Without a context control the whole form is searched; with one, the search is
            // limited to its enclosing ExternalGroup when there is one, otherwise the form is
            // searched with a different last flag.
            if (currentControlBase == null)
            {
                find = form.FindControlById(controlID, null, false, true);
            }
            else
            {
                ExternalGroup parentExternalGroup = ControlBase.GetExternalGroup(currentControlBase);
                if (parentExternalGroup == null)
                {
                    find = form.FindControlById(controlID, null, false, false);
                }
                else
                {
                    find = parentExternalGroup.FindControlById(controlID, null);
                    
                }
            }

            if (find == null)
            {
                return String.Format("컨트롤 ID {0}에 해당하는 컨트롤을 찾을 수 없습니다.", controlID);
            }

            //프로세스 관련
            if (isNoProcessDynamicChangeAndScriptField)
            {
                // These flags hold off dynamic property changes and script field mapping while the
                // value is written; they are reset right after the write.
                find.IsDynamicChangePropertiesSettingMode = true;
                find.IsScriptFieldMappingValueMode = true;
            }

            // IsInitializePageView is forced on during the write and the earlier value restored
            // afterwards, so control event handling stays off even if the caller was already
            // initializing.
            bool isInitializeMode = IsInitializePageView;
            IsInitializePageView = true;

            // A control inside a repeat section also has the value copied to every repeated copy
            // and is logged in ChangedControls under "value"; other controls only raise the
            // IsChangedControls flag.
            if (find.ContainsInRepeatSection())
            {
                SetControlValue(value, find);

                if (find.ContainsInRepeatSection())
                {
                    find.SetControlValueAllRepeateSection(value);
                }
                ChangedControls.Add(find, "value", value);
            }
            else
            {
                SetControlValue(value, find);
                ChangedControls.IsChangedControls = true;
            }
            IsInitializePageView = isInitializeMode;

            //프로세스 관련
            if (isNoProcessDynamicChangeAndScriptField)
            {
                find.IsDynamicChangePropertiesSettingMode = false;
                find.IsScriptFieldMappingValueMode = false;
            }
            // After the write, a value-bearing control tied to a non-empty ParameterField with
            // GlobalParameterValueSync on pushes its new Value to the global parameter.
            if (find is IParameterField && find is IContainsValue && !String.IsNullOrEmpty(((IParameterField)find).ParameterField)
                && ((IParameterField)find).GlobalParameterValueSync == true)
            {
                find.SynchronizeGlobalParameterValue(
                    ((IParameterField)find).ParameterField,
                    ((IContainsValue)find).Value
                    );
            }

            // Only this view is repainted here, not the linked original or mirror.
            Invalidate();
            return String.Empty;
        }

        /// <summary>
        /// Controls without IContainsValue are left unchanged and no error is reported; for the
        /// rest, IsProtectingUserEntryValue is set right after the value.
        /// </summary>
        private static void SetControlValue(string value, ControlBase controlBase)
        {
            var containsValueInterface = controlBase as IContainsValue;
            if (containsValueInterface != null)
            {
                containsValueInterface.Value = value;
                controlBase.IsProtectingUserEntryValue = true;
            }
        }
        #endregion
	}
}
