/*
 * Keeps a group of child controls on a form page, draws them and handles their editing. At load it
 * builds the group and its children from XML. When drawn it paints a frame, which can leave a gap
 * in the top border for a caption, then asks each child to draw itself within the group's clip. In
 * design mode, mouse events reach each child in that child's own coordinates. The group also runs
 * three gestures of its own: drag-select, move and resize. Mouse down and mouse move pick the
 * gesture and record points, each repaint draws a dashed preview, and mouse up applies the changes
 * through the page's design window and clears the gesture state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using System.ComponentModel;
using System.IO;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// A container control that holds its children in ControlList and keeps their positions
    /// relative to its own top-left corner, within limits set by its size and caption.
    /// </summary>
    public class GroupBox : ContainerBase, IFontEdit
    {
        /// <summary>
        /// The gesture in progress. It is None between gestures, is set by mouse down or by the
        /// first dragging mouse move, and is applied and reset to None on mouse up.
        /// </summary>
        private MouseMoveOperationMode _mouseMoveOperation;
        /// <summary>
        /// The last mouse arguments broadcast by the page. The resize and move marker lookups pass
        /// this stored value to the page, not the arguments of the current event.
        /// </summary>
        private MouseEventArgs _mouseMoveEventArgs;
        /// <summary>
        /// The group-relative point where the mouse was pressed. Move deltas and the drag-select
        /// rectangle are both measured from it.
        /// </summary>
        private Point _operationStartLocation = Point.Empty;
        /// <summary>
        /// For each of the three gesture points, Point.Empty means the pointer has not moved yet,
        /// so committing and preview drawing skip that gesture.
        /// </summary>
        private Point _operationDraggingPoint = Point.Empty;
        private Point _operationMovingPoint = Point.Empty;
        /// <summary>
        /// Unlike the other two gesture points, this one is stored in page-absolute coordinates.
        /// </summary>
        private Point _operationResizingPoint = Point.Empty;
        /// <summary>
        /// The resize handle grabbed at mouse down. Its ControlSelector.ControlRef is the main
        /// control being resized, and its Postion picks which corner or end moves.
        /// </summary>
        private ResizeMarker _currentResizeMarker;
        private bool _useCaption;
        private string _caption;
        private GroupBoxBorderType _borderType;
        /// <summary>
        /// Makes sure the page's BroadcastMouseMove handler is attached only once, on the first
        /// design-view paint.
        /// </summary>
        private bool _isMouseEventBind;
        /// <summary>
        /// Horizontal distance from the group's left edge to where the caption starts. The top
        /// border's gap starts here too, and the same value is passed to GetMagnetPoint when
        /// snapping.
        /// </summary>
        private const int CAPTION_START_POINT_X = 50;
        /// <summary>
        /// Width of the strip at the group's right edge that holds the design-time icon.
        /// </summary>
        private const int GROUPBOX_ICON_AREA_SIZE = 70;
        /// <summary>
        /// Image data in base64, decoded by Base64StringToImage each time the icon is drawn.
        /// </summary>
        private const string GROUPBOX_ICON = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAOCAYAAAAmL5yKAAAAIGNIUk0AAHolAACAgwAA+f8AAIDpAAB1MAAA6mAAADqYAAAXb5JfxUYAAAAJcEhZcwAACxMAAAsTAQCanBgAAABGSURBVDhPY8AAblf/46WxgYmz5/wHYSgXVTGaATC1cPUoGmEA3TYctoP1YhiAZiMYkGQACWDUgFEDQACuF8QgBzMwMDAAAKNnixiqKdcmAAAAAElFTkSuQmCC";

        /// <summary>
        /// GroupBox의 생성자입니다.
        /// </summary>
        public GroupBox()
        {
        }

        /// <summary>
        /// 접근성 음성 안내 메시지를 가져옵니다.
        /// </summary>
        public override string GetAccessibleVoiceMessage()
        {
            // Joins the accessible name and the resource type label with one space.
            return AccessibleName + " " + Resources.acce_msg_ctrl_type_groupbox;
        }

        /// <summary>
        /// 개체에 필요한 초기화 작업을 합니다.
        /// </summary>
        /// <param name="controlXmlNode">이 개체에 대한 문서를 구성하는 XmlElement 입니다.</param>
        public override void InitializeObject(XmlElement controlXmlNode)
        {
            // Loading mode stays on while attributes and children are applied. Each XML attribute
            // is passed by name to TypeFormattingUtility.SetObjectValue. Loading mode is switched
            // off before the base call, so the base initialization runs outside loading mode.
            IsLoadingMode = true;
            // set Attributes
            foreach (XmlAttribute attr in controlXmlNode.Attributes)
                TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);

            // set Child controls
            XmlNodeList childControls = controlXmlNode.SelectNodes("control");
            // Only direct child elements named "control" are read here. Children nested deeper are
            // created when each child's own InitializeObject reads its element.
            foreach (XmlNode childControlNode in childControls)
            {
                XmlElement childControlElement = childControlNode as XmlElement;
                if (childControlElement != null)
                {
                    // The control-type attribute chooses the concrete class. The child is added to
                    // ControlList and given its parent before it initializes itself, so its own
                    // setup can already reach this group.
                    ControlBase childControl = ControlBase.CreateControl(childControlElement.GetAttribute("control-type"));
                    ControlList.Add(childControl);
                    childControl.ParentElement = this;
                    childControl.InitializeObject(childControlElement);
                }
            }
            IsLoadingMode = false;
            // The base initialization runs last, after every child exists.
            base.InitializeObject(controlXmlNode);
        }

        /// <summary>
        /// MilimeterGraphics 객체를 이용하여 컨트롤의 모양을 업데이트합니다.
        /// </summary>
        /// <param name="g">MillimeterGraphics 객체</param>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // When IsUpdateSkipCase says so, nothing is drawn, not even the children.
            if (IsUpdateSkipCase(g))
                return;

            // The frame, caption and children are drawn before the base drawing runs.
            DrawGroupBox(g, bDrawValueOnly);

            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // The value-only path skips the frame and caption completely and only asks the
            // children to draw their values.
            if (IsUpdateSkipCase(g))
                return;

            DrawGroupBoxValue(g, bDrawValueOnly);
        }

        /// <summary>
        /// Draws the shape unless only values are wanted, clips to the control area with the border
        /// width, draws the caption, then draws each child. The clip set here is restored at the
        /// end.
        /// </summary>
        private void DrawGroupBox(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            if (!bDrawValueOnly)
                DrawShape(controlArea, g);

            // SetClipRect returns the previous clip, which is restored below. Children drawn with
            // in-between paints are cut off at the group's bounds.
            RectangleF prevClipRect = SetClipRect(g, controlArea, BorderWidth);

            Cell parentTableCell = ParentElement as Cell;
            // No caption is drawn inside a table Cell, matching DrawShape, which draws no border
            // there either.
            if (!bDrawValueOnly && BorderVisible && parentTableCell == null)
                DrawCaption(g);

            foreach (ControlBase control in ControlList)
            {
                // In design mode every child draws its design view whatever its Visible value. At
                // run time, hidden children still get the value-only call.
                if (IsDesignMode)
                {
                    control.UpdateDesignView(g);
                }
                else
                {
                    // 부모에 Visible false 설정 시 자식도 false로 적용하기 위함
                    if (control.Visible)
                        control.UpdateView(g, bDrawValueOnly);
                    else
                        control.UpdateViewValue(g, bDrawValueOnly);
                }
            }
            // Restores the previous clip so later drawing on the same graphics is not cut to this
            // group.
            ResetClipRect(g, prevClipRect);
        }
        /// <summary>
        /// Forwards the value-only draw to each child in ControlList order, or the design view in
        /// design mode.
        /// </summary>
        private void DrawGroupBoxValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            foreach (ControlBase control in ControlList)
            {
                if (IsDesignMode)
                    control.UpdateDesignView(g);
                else
                    control.UpdateViewValue(g, bDrawValueOnly);
            }
        }

        /// <summary>
        /// 에디터 뷰에서 개체를 그릴 때 호출됩니다.
        /// </summary>
        /// <param name="g"></param>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawGroupBox(g, false);// 이 코드는 UpdateView쪽에 있는 코드라서 안써도 될 것 같지만 써주어야 한다!

            // The handler is attached lazily here, on the first design paint, because the flag
            // keeps the subscription from being repeated on every repaint.
            if (!_isMouseEventBind)
            {
                PageDesignRef.BroadcastMouseMove += HostPage_MouseMove;
                _isMouseEventBind = true;
            }

            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            // When a caption is used, the icon strip starts 22 units below the group's top.
            // Otherwise it starts at the top.
            int controlTopOffset = AbsoluteLocation.Y;
            if (UseCaption)
                controlTopOffset += 22;

            // The icon strip has the full group height and sits flush against the right edge.
            Rectangle iconArea = new Rectangle(controlArea.Right - GROUPBOX_ICON_AREA_SIZE, controlTopOffset, GROUPBOX_ICON_AREA_SIZE, Size.Height);
            bool isHighDpiMode = false;
            // The icon is drawn only when the horizontal DPI of the underlying graphics is 100 or
            // less.
            if (g.OriginGraphics.DpiX > 100)
            {
                isHighDpiMode = true;
            }

            if (isHighDpiMode == false)
            {
                DrawIcon(g, iconArea);
            }
            // Gesture previews are drawn after the children and the icon, so the dashed outlines
            // appear on top of them.
            DrawOperatingTracks(g);
            base.UpdateDesignView(g);
        }
        /// <summary>
        /// Decodes the icon image on each call and disposes it once drawn.
        /// </summary>
        private void DrawIcon(MillimeterGraphics g, Rectangle iconArea)
        {
            using (Image base64Image = Base64StringToImage(GROUPBOX_ICON))
            {
                var zoomRate = GetZoomRate();
                // The image's pixel size is converted to decimillimeters at 96 DPI. The icon is
                // then placed 10 units left of the strip's right edge and 13 units below the
                // strip's top.
                Size iconSize = Unit.Pixel2Decimillimeter(base64Image.Size, 1, 96);

                Point iconLocation = new Point(iconArea.Right - iconSize.Width - 10, iconArea.Location.Y + 13);
                Rectangle sIconRange = new Rectangle(0, 0, iconSize.Width, iconSize.Height);

                g.DrawImage(base64Image, new Rectangle(iconLocation, iconSize), sIconRange, GraphicsUnit.Pixel);
            }
        }

        private Image Base64StringToImage(string base64String)
        {
            var bytes = Convert.FromBase64String(base64String);
            Image image = null;

            // The stream must stay open for the lifetime of the image, so it is not disposed here.
            var stream = new MemoryStream(bytes, 0, bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
            // The second argument turns on the image's embedded color management.
            image = Image.FromStream(stream, true);

            return image;
        }

        /// <summary>
        /// Places a control that is being added at the click point, pushed below the caption band.
        /// The caller adds it to the list returned in addTargetList, which is ControlList. This
        /// method always returns true.
        /// </summary>
        public override bool InitializeNewControl(Point mousePoint, ControlBase newControl, out List<ControlBase> addTargetList, ref object objTransUnit)
        {
            newControl.ParentElement = this;
            Point newMousePoint = mousePoint;

            // The caption band's height is the font size converted to decimillimeters and rounded
            // up. For example, if the conversion gives 31.75, a click at Y = 10 is moved to Y =
            // 32.
            if (UseCaption && newMousePoint.Y < (int)Math.Ceiling(Unit.Pt2Decimillimeter(Font.Size)))
                newMousePoint.Y = (int)Math.Ceiling(Unit.Pt2Decimillimeter(Font.Size));


            // A new line starts at the adjusted point. Its end is 200 units to the right of the
            // unadjusted mouse point, at that point's Y.
            if (newControl is LineShape)
            {
                (newControl as LineShape).StartPoint = newMousePoint;
                (newControl as LineShape).EndPoint = new Point(mousePoint.X + 200, mousePoint.Y);
            }
            else
            {
                newControl.Location = newMousePoint;
            }
            // The caller adds the new control to this list, so it becomes a direct child of the
            // group.
            addTargetList = ControlList;
            return true;
        }

        /// <summary>
        /// At run time, or with plain mouse arguments, the double click goes straight to the base
        /// handler. With no child under the pointer, Tag is set to the group so the caller knows
        /// which object was hit.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (!IsDesignMode)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            UseCheckMouseEventArgs ev = e as UseCheckMouseEventArgs;
            if (ev == null)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            ControlBase childControl = GetChildControlAtRelativePoint(e.Location);
            if (childControl == null)
            {
                ev.Tag = this;
                base.OnMouseDoubleClick(e);
                return;
            }

            // The event is sent again in the child's coordinates. For example, a group-relative
            // (120, 80) over a child at (100, 50) becomes (20, 30). The child's IsUseEvent result
            // is then copied back.
            UseCheckMouseEventArgs newevent = new UseCheckMouseEventArgs(
                ev.Button, ev.Clicks, ev.X - childControl.Location.X, ev.Y - childControl.Location.Y, ev.Delta);
            childControl.InvokeOnMouseDoubleClick(newevent);
            ev.IsUseEvent = newevent.IsUseEvent;
            base.OnMouseDoubleClick(ev);
        }

        /// <summary>
        /// In design mode, picks the target of a press and possibly starts a move or resize
        /// gesture. While the page is adding a new control, the press is left entirely to the base
        /// handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!IsDesignMode)
            {
                base.OnMouseDown(e);
                return;
            }

            if (PageDesignRef.IsAddNewControlState)
            {
                base.OnMouseDown(e);
                return;
            }

            UseCheckMouseEventArgs ev = e as UseCheckMouseEventArgs;
            if (ev == null)
            {
                base.OnMouseDown(e);
                return;
            }

            // The press point is recorded even when no child is hit, because a drag-select started
            // by a later mouse move measures from it.
            _operationStartLocation = ev.Location;
            ControlBase childControl = GetChildControlAtRelativePoint(e.Location);
            if (childControl == null)
            {
                ev.Tag = this;
                base.OnMouseDown(e);
                return;
            }

            UseCheckMouseEventArgs newEvent = new UseCheckMouseEventArgs(
                ev.Button, ev.Clicks, ev.X - childControl.Location.X, ev.Y - childControl.Location.Y, ev.Delta);
            childControl.InvokeOnMouseDown(newEvent);

            // When the child took the event itself, the owner it reported in Tag, which can be one
            // of its own descendants, is passed up. If it reported none, the child itself is
            // passed up.
            if (newEvent.IsUseEvent)
            {
                ControlBase useEventOwner = newEvent.Tag as ControlBase;
                if (useEventOwner != null)
                {
                    ev.Tag = useEventOwner;
                    ev.IsUseEvent = true;
                }
                else
                {
                    ev.Tag = childControl;
                    ev.IsUseEvent = true;
                }
            }
            else
            {
                // When the child did not take the event, the group claims it and checks the
                // markers under the pointer to decide whether a resize or move begins.
                ev.Tag = childControl;
                ev.IsUseEvent = true;
                SetMouseMoveOperation(e, childControl);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// In design mode, either tracks hover and gesture start, or updates the point of the
        /// gesture already running. Each branch ends in the base handler.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!IsDesignMode)
            {
                base.OnMouseMove(e);
                return;
            }

            if (PageDesignRef.IsAddNewControlState)
            {
                base.OnMouseMove(e);
                return;
            }

            UseCheckMouseEventArgs ev = e as UseCheckMouseEventArgs;
            if (ev == null)
            {
                base.OnMouseMove(e);
                return;
            }

            // By default the move counts as used. Only moving over empty group area clears this.
            ev.IsUseEvent = true;
            // Hit-testing happens only while no gesture is running. Once one starts, later moves
            // update its point even when the pointer leaves the child.
            if (_mouseMoveOperation == MouseMoveOperationMode.None)
            {
                ControlBase childControl = GetChildControlAtRelativePoint(e.Location);
                if (childControl == null)
                {
                    ev.IsUseEvent = false;
                    // Pressing and moving over empty area starts a drag-select, but only if no
                    // other object on the page owns a gesture. The group then claims ownership
                    // through OperatingObject.
                    if (e.Button != MouseButtons.None && PageDesignRef.OperatingObject == null)
                    {
                        _mouseMoveOperation = MouseMoveOperationMode.DragSelect;
                        PageDesignRef.OperatingObject = this;
                    }
                }
                else
                {
                    UseCheckMouseEventArgs newEvent = new UseCheckMouseEventArgs(
                        e.Button, e.Clicks, e.X - childControl.Location.X, e.Y - childControl.Location.Y, e.Delta);
                    childControl.InvokeOnMouseMove(newEvent);
                    // If the child does not use the move, the group checks markers. With no button
                    // held this only changes the cursor, and with a button held it can start a
                    // gesture.
                    if (!newEvent.IsUseEvent)
                        SetMouseMoveOperation(e, childControl);
                }
            }
            // The gesture point is updated from the group-relative location of the current event.
            if (_mouseMoveOperation == MouseMoveOperationMode.Relocate)
            {
                UpdateOperationMovingPoint(ev.Location);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
            {
                UpdateOperationDraggingPoint(ev.Location);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.Resize)
            {
                UpdateOperationResizingPoint(ev.Location);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!IsDesignMode)
            {
                base.OnMouseUp(e);
                return;
            }

            if (PageDesignRef.IsAddNewControlState)
            {
                base.OnMouseUp(e);
                return;
            }

            // The pending operation is committed first and all operation state, the page's
            // operating object included, is cleared afterwards however the commit returned. A later
            // press then starts clean, and DrawOperatingTracks draws nothing.
            if (_mouseMoveOperation != MouseMoveOperationMode.None)
            {
                if (_mouseMoveOperation == MouseMoveOperationMode.Relocate)
                    TransferSelectedControls();
                else if (_mouseMoveOperation == MouseMoveOperationMode.Resize)
                    ResizeSelectedControls();
                else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
                    DragSelectControls();

                _mouseMoveOperation = MouseMoveOperationMode.None;
                _operationStartLocation = Point.Empty;
                _operationMovingPoint = Point.Empty;
                _operationDraggingPoint = Point.Empty;
                _operationResizingPoint = Point.Empty;
                _currentResizeMarker = null;
                PageDesignRef.OperatingObject = null;
            }

            // Every child gets the release, not only the one under the pointer, each in its own
            // coordinates. A child that tracks its own gesture therefore sees the release even
            // when the pointer ended outside it.
            foreach (ControlBase control in ControlList)
            {
                UseCheckMouseEventArgs newEvent = new UseCheckMouseEventArgs(
                    e.Button, e.Clicks, e.X - control.Location.X, e.Y - control.Location.Y, e.Delta);
                control.InvokeOnMouseUp(newEvent);
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// 텍스트 여백영역 를 가져오거나 설정합니다.
        /// </summary>
        [Browsable(false)]
        public override bool UseFixedTextSpace
        {
            // Passes straight through to the base value. The attribute only hides it from the
            // property grid.
            get { return base.UseFixedTextSpace; }
            set { base.UseFixedTextSpace = value; }
        }

        /// <summary>
        /// 제목을 사용하는지 여부를 설정하거나 가져옵니다.
        /// </summary>
        [AttributeName("use-caption")]
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("제목 사용")]
        public bool UseCaption
        {
            // Changes layout in several places: DrawShape lowers the frame, InitializeNewControl
            // and the two clamping helpers keep children below the caption band, and the design
            // icon shifts down.
            get { return _useCaption; }
            set { _useCaption = value; }
        }
        /// <summary>
        /// 제목 을 가져오거나 설정합니다.
        /// </summary>
        [AttributeName("caption")]
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("제목")]
        public string Caption
        {
            // The caption is measured with Font in DrawShape and DrawCaption, so the border gap
            // matches the width of the drawn text.
            get { return _caption; }
            set { _caption = value; }
        }
        
        /// <summary>
        /// 글꼴 을 가져오거나 설정합니다.
        /// </summary>
        [AttributeName("font")]
        [Category("Appearance")]
        [DisplayName("글꼴")]
        public Font Font { get; set; }

        /// <summary>
        /// 글자 색 을 가져오거나 설정합니다.
        /// </summary>
        [AttributeName("fore-color")]
        [Category("Appearance")]
        [DisplayName("글자 색")]
        public Color ForeColor { get; set; }

        /// <summary>
        /// 테두리 타입을 가져오거나 설정합니다.
        /// </summary>
        [AttributeName("border-type")]
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("테두리 종류")]
        [TypeConverterAttribute(typeof(ValueTypesConverter))]
        public GroupBoxBorderType BorderType
        {
            // Rectangle adds the left and right sides. Other values draw only the top and bottom
            // lines.
            get { return _borderType; }
            set { _borderType = value; }
        }

        private void HostPage_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the latest page-level mouse arguments for the marker lookups.
            _mouseMoveEventArgs = e;
        }

        /// <summary>
        /// Sets the cursor and, when a button is held, chooses the gesture. A resize marker under
        /// the pointer wins first. Otherwise a move starts when the target has no RelocateMarker,
        /// which makes the whole control draggable. It also starts when the pointer is on the
        /// target's move marker. Anything else leaves the default cursor and starts no gesture.
        /// </summary>
        private void SetMouseMoveOperation(MouseEventArgs e, ControlBase targetControl)
        {
            ResizeMarker resizeMarker = GetResizeMarker(e);
            RelocateMarker relocateMarker = null;

            if (targetControl.RelocateMarker != null)
                relocateMarker = GetRelocateMarker(e);

            // With no button held, only the cursor changes and no gesture starts. For an
            // ExternalGroup with no RelocateMarker, the hover cursor is Default when it is not
            // edit-locked and SizeAll when it is.
            if (e.Button == MouseButtons.None)
            {
                if (resizeMarker != null)
                    PageDesignRef.Cursor = resizeMarker.Cursor;
                else if (targetControl.RelocateMarker == null)
                    if (targetControl is ExternalGroup)
                        if (!((ExternalGroup)targetControl).IsEditLock)
                            PageDesignRef.Cursor = Cursors.Default;
                        else
                            PageDesignRef.Cursor = Cursors.SizeAll;
                    else PageDesignRef.Cursor = Cursors.SizeAll;
                else if (relocateMarker != null)
                    PageDesignRef.Cursor = Cursors.SizeAll;
                else
                    PageDesignRef.Cursor = Cursors.Default;
            }
            else
            {
                // Starting a resize records the grabbed marker for the commit and preview, and
                // claims the page's OperatingObject.
                if (resizeMarker != null)
                {
                    PageDesignRef.Cursor = resizeMarker.Cursor;
                    _mouseMoveOperation = MouseMoveOperationMode.Resize;
                    _currentResizeMarker = resizeMarker;
                    PageDesignRef.OperatingObject = this;
                }
                else if (targetControl.RelocateMarker == null)
                {
                    PageDesignRef.Cursor = Cursors.SizeAll;
                    _mouseMoveOperation = MouseMoveOperationMode.Relocate;
                    PageDesignRef.OperatingObject = this;
                }
                else if (relocateMarker != null)
                {
                    PageDesignRef.Cursor = Cursors.SizeAll;
                    _mouseMoveOperation = MouseMoveOperationMode.Relocate;
                    PageDesignRef.OperatingObject = this;
                }
                else
                    PageDesignRef.Cursor = Cursors.Default;
            }
        }

        /// <summary>마지막 마우스 위치의 이동 마커를 가져옵니다.</summary>
        /// <param name="e">MouseEventArgs객체</param>
        private RelocateMarker GetRelocateMarker(MouseEventArgs e)
        {
            // Without a page there is nothing to query, so there is no marker.
            if (this.PageDesignRef == null)
                return null;
            return this.PageDesignRef.GetRelocateMarker(_mouseMoveEventArgs);
        }

        /// <summary>마지막 마우스 위치의 크기 조정 마커를 가져옵니다.</summary>
        /// <param name="e">MouseEventArgs객체</param>
        private ResizeMarker GetResizeMarker(MouseEventArgs e)
        {
            // As with the move marker, a missing page gives null, and SetMouseMoveOperation then
            // falls through to the move or default branches.
            if (this.PageDesignRef == null)
                return null;
            return this.PageDesignRef.GetResizeMarker(_mouseMoveEventArgs);
        }

        private void UpdateOperationMovingPoint(Point point)
        {
            // X or Y counts as unchanged only when it equals the start coordinate exactly, because
            // the integer test start-1 < v < start+1 has no other solution. Without Alt, a point
            // within one unit of the start on both axes is ignored and the move preview stays where
            // it was; purely horizontal or vertical drags are recorded.
            if (!IsAltKeyDown && (_operationStartLocation.X + 1 > point.X && _operationStartLocation.X - 1 < point.X 
                && _operationStartLocation.Y + 1 > point.Y && _operationStartLocation.Y - 1 < point.Y))
                return;

            // The point is kept in group-relative coordinates. The page invalidation triggers a
            // repaint, and DrawOperatingTracks draws the move preview during it.
            _operationMovingPoint = point;
            PageDesignRef.Invalidate();
        }

        /// <summary>
        /// Unlike moving and resizing, a drag-select has no dead zone, so any pointer move updates
        /// the rectangle.
        /// </summary>
        private void UpdateOperationDraggingPoint(Point point)
        {
            _operationDraggingPoint = point;
            PageDesignRef.Invalidate();
        }

        private void UpdateOperationResizingPoint(Point point)
        {
            // This uses the same rule as the move update: without Alt, a point within one unit of
            // the start on both axes is ignored. The check runs on the relative point, before it is
            // shifted to absolute coordinates.
            if (!IsAltKeyDown && (_operationStartLocation.X + 1 > point.X && _operationStartLocation.X - 1 < point.X 
                && _operationStartLocation.Y + 1 > point.Y && _operationStartLocation.Y - 1 < point.Y))
                return;

            // The point becomes absolute by adding the group's AbsoluteLocation, matching the
            // absolute coordinates that the page's resize helpers and
            // PreventControResizeOutlineAbs use.
            point.Offset(AbsoluteLocation);
            _operationResizingPoint = point;
            PageDesignRef.Invalidate();
        }

        /// <summary>
        /// Selects the children lying fully inside the dragged rectangle. If the pointer never
        /// moved, nothing happens.
        /// </summary>
        private void DragSelectControls()
        {
            if (_operationDraggingPoint == Point.Empty)
                return;

            Point minPoint = Point.Empty;
            // Normalizes the rectangle for any drag direction. For example, a press at (100, 80)
            // dragged to (40, 120) gives a width of -60 and a height of 40, so the rectangle is
            // (40, 80, 60, 40).
            int dragWidth = _operationDraggingPoint.X - _operationStartLocation.X;
            int dragHeight = _operationDraggingPoint.Y - _operationStartLocation.Y;

            if (dragWidth > 0)
                minPoint.X = _operationStartLocation.X;
            else
                minPoint.X = _operationStartLocation.X + dragWidth;

            if (dragHeight > 0)
                minPoint.Y = _operationStartLocation.Y;
            else
                minPoint.Y = _operationStartLocation.Y + dragHeight;

            Size selectRectSize = new Size(Math.Abs(dragWidth), Math.Abs(dragHeight));
            Rectangle selectRect = new Rectangle(minPoint, selectRectSize);
            bool isSelected = true;
            // Child locations are group-relative, the same space as the rectangle. A child only
            // partly inside is skipped, and children outside keep their earlier selection mode.
            foreach (ControlBase control in ControlList)
            {
                Rectangle controlRect = new Rectangle(control.Location, control.Size);
                if (selectRect.Contains(controlRect))
                {
                    // The first contained child in ControlList order becomes the main selection,
                    // and every later one is an ordinary selection.
                    if (isSelected)
                    {
                        control.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
                        isSelected = false;
                    }
                    else
                    {
                        control.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                    }
                }
            }
            // If any child is selected now, including one selected earlier, the group itself is
            // deselected. The page's editing toolbars and property grid are then refreshed.
            if (GetSelectedControls().Count > 0)
                ControlSelector.ControlSelectedMode = ControlSeletedMode.None;

            PageDesignRef.UpdateEditingUIFontAndColorEdit();
            PageDesignRef.UpdateEditingUITextAlign();
            PageDesignRef.UpdateEditingUIControlAlign();
            PageDesignRef.UpdateEditingUIControlOrdering();
            PageDesignRef.UpdatePropertyGrid();
            PageDesignRef.OperatingObject = null;
        }
        /// <summary>
        /// Applies a resize to the main control and, for rectangles, to the other selected
        /// children. If the pointer never moved, nothing is changed.
        /// </summary>
        private void ResizeSelectedControls()
        {
            // 이벤트결과 위치로 위치/사이즈 조정
            if (_operationResizingPoint == Point.Empty)
            {
                return;
            }

            ControlBase mainSelectedControl = _currentResizeMarker.ControlSelector.ControlRef;
            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();

            if (mainSelectedControl is LineShape)
            {
                ResizeSelectedLineControls(mainSelectedControl, chageGroupList);
            }
            else
            {
                ResizeSelectedRectControls(mainSelectedControl, chageGroupList);
            }

            // All changes are passed as pairs of original and modified clone to the design window
            // in one ChangeControls call. Nothing is called when no control changed.
            if (chageGroupList.Count > 0)
                PageDesignRef.GetDesignChildWindow(PageDesignRef).ChangeControls(chageGroupList, null);

            PageDesignRef.UpdatePropertyGrid();
            PageDesignRef.OperatingObject = null;
        }

        /// <summary>
        /// Moves one end of a line to the resize point, clamped to the group. The point is made
        /// relative to the line's parent by subtracting the parent's absolute position. The TopLeft
        /// marker moves the start point, and any other marker moves the end point.
        /// </summary>
        private void ResizeSelectedLineControls(ControlBase mainSelectedControl, List<ChangeCommandInfo> chageGroupList)
        {
            LineShape movedControl = mainSelectedControl.Clone() as ControlBase as LineShape;

            Point newLocation = _operationResizingPoint;
            newLocation = PreventControResizeOutlineAbs(newLocation);
            Point parentAbsPoint = ControlBase.GetAbsoluteParentPosition(mainSelectedControl, Point.Empty);
            newLocation.Offset(new Point(parentAbsPoint.X * -1, parentAbsPoint.Y * -1));
            if (_currentResizeMarker.Postion == ContentAlignment.TopLeft)
            {
                movedControl.StartPoint = newLocation;
            }
            else
            {
                movedControl.EndPoint = newLocation;
            }
            chageGroupList.Add(new ChangeCommandInfo(mainSelectedControl, movedControl));
        }

        /// <summary>
        /// The page gives the fixed base point and the dragged terminal point of the resize, and
        /// the rectangle between them sets the main control's new size. Its new absolute location
        /// minus its old one is added to its relative Location. For example, a control at relative
        /// (100, 50) and absolute (300, 200) whose new rectangle starts at absolute (280, 200)
        /// moves to relative (80, 50).
        /// </summary>
        private void ResizeSelectedRectControls(ControlBase mainSelectedControl, List<ChangeCommandInfo> chageGroupList)
        {
            // 리사이인 시작점
            Point rStartPoint = PageDesignRef.GetBasePointForResize(_currentResizeMarker);
            Point rEndPoint = PageDesignRef.GetTerminalPointForResize(_currentResizeMarker, _operationResizingPoint);
            rEndPoint = PreventControResizeOutlineAbs(rEndPoint);
            Size rPointDistSize = new Size(rEndPoint.X - rStartPoint.X, rEndPoint.Y - rStartPoint.Y);
            Rectangle changeRect = PageDesignRef.GetRectangleByAbsTwoPoint(rStartPoint, rEndPoint);
            Size locationOffset = new Size(changeRect.Location.X - mainSelectedControl.AbsoluteLocation.X, changeRect.Location.Y - mainSelectedControl.AbsoluteLocation.Y);
            ControlBase movedControl = mainSelectedControl.Clone() as ControlBase;
            movedControl.Location = new Point(mainSelectedControl.Location.X + locationOffset.Width, mainSelectedControl.Location.Y + locationOffset.Height);
            movedControl.Size = changeRect.Size;
            // The main control is recorded only when its size or location really changed.
            if (!mainSelectedControl.Size.Equals(movedControl.Size) || !mainSelectedControl.Location.Equals(movedControl.Location))
            {
                chageGroupList.Add(new ChangeCommandInfo(mainSelectedControl, movedControl));
            }
            foreach (ControlBase tSelectedControl in GetSelectedControls())
            {
                // Lines and the main control are skipped. Every other selected control resizes
                // from its own marker at the same position as the grabbed one.
                if (!(tSelectedControl is LineShape) && _currentResizeMarker.ControlSelector.ControlRef != tSelectedControl)
                {
                    ResizeMarker selectedControlMarker = tSelectedControl.ControlSelector.GetResizeMarkerByPosition(_currentResizeMarker.Postion);
                    Point sStartPoint = PageDesignRef.GetBasePointForResize(selectedControlMarker);

                    // The other control's drag distance is scaled by its size relative to the main
                    // control. For example, with a width of 50 against the main control's 100 and
                    // a drag of 40 units, its terminal point moves 20 units.
                    double sizePersentageWidth = (double)tSelectedControl.Size.Width / (double)_currentResizeMarker.ControlSelector.ControlRef.Size.Width;
                    double sizePersentageHeight = (double)tSelectedControl.Size.Height / (double)_currentResizeMarker.ControlSelector.ControlRef.Size.Height;
                    Point sEndPoint = new Point(sStartPoint.X + (int)(rPointDistSize.Width * sizePersentageWidth), sStartPoint.Y + (int)(rPointDistSize.Height * sizePersentageHeight));

                    Rectangle sChangeRect = PageDesignRef.GetRectangleByAbsTwoPoint(sStartPoint, sEndPoint);
                    Size selectedLocationOffset = new Size(sChangeRect.Location.X - tSelectedControl.AbsoluteLocation.X, sChangeRect.Location.Y - tSelectedControl.AbsoluteLocation.Y);

                    ControlBase movedSelectedControl = tSelectedControl.Clone() as ControlBase;
                    movedSelectedControl.Location = new Point(movedSelectedControl.Location.X + selectedLocationOffset.Width, movedSelectedControl.Location.Y + selectedLocationOffset.Height);
                    movedSelectedControl.Size = sChangeRect.Size;
                    // Controls whose scaled resize changes neither size nor location are left out
                    // of the batch.
                    if (tSelectedControl.Size.Equals(movedSelectedControl.Size) && tSelectedControl.Location.Equals(movedSelectedControl.Location))
                    {
                        continue;
                    }
                    chageGroupList.Add(new ChangeCommandInfo(tSelectedControl, movedSelectedControl));
                }
            }
        }

        /// <summary>
        /// Moves every selected child by the delta from the press point to the last move point.
        /// Each control is snapped, then clamped, and the changes are applied as one batch. If the
        /// pointer never moved, nothing is changed.
        /// </summary>
        private void TransferSelectedControls()
        {
            if (_operationMovingPoint == Point.Empty)
                return;

            // For example, a press at (50, 50) and a last point of (70, 45) give a delta of (20,
            // -5), so a child at (10, 10) aims for (30, 5) before snapping and clamping.
            Point baseMovement = new Point(_operationMovingPoint.X - _operationStartLocation.X, _operationMovingPoint.Y - _operationStartLocation.Y);
            List<ControlBase> selectedControls = GetSelectedControls();
            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();

            foreach (ControlBase selectedControl in selectedControls)
            {
                // 이벤트결과 위치로 위치/사이즈 조정
                Point movedControlLocation = selectedControl.Location;
                Point controlMovement = baseMovement;
                // 알트키를 누르지 않았을 때
                if (!IsAltKeyDown)
                {
                    // 인접 개체와의 스냅 보정
                    controlMovement = PageDesignRef.GetMagnetPoint(selectedControl, controlMovement, CAPTION_START_POINT_X);
                }
                movedControlLocation.Offset(controlMovement);
                // Clamping runs after snapping, so the final position always stays inside the
                // group's area.
                movedControlLocation = PreventControlMoveOutline(selectedControl, movedControlLocation);

                ControlBase movedControl = selectedControl.Clone() as ControlBase;
                if(selectedControl is LineShape)
                {
                    var lineControl = movedControl as LineShape;
                    // A line moves both its ends by the offset that remained after clamping, so
                    // its length and angle stay the same.
                    Point movedPoint = new Point(movedControlLocation.X - selectedControl.Location.X, movedControlLocation.Y - selectedControl.Location.Y);
                    lineControl.StartPoint = new Point(lineControl.StartPoint.X + movedPoint.X, lineControl.StartPoint.Y + movedPoint.Y);
                    lineControl.EndPoint = new Point(lineControl.EndPoint.X + movedPoint.X, lineControl.EndPoint.Y + movedPoint.Y);
                }
                else
                {
                    movedControl.Location = movedControlLocation;
                }
                // Controls whose Location is unchanged after clamping, for example when already
                // against an edge, are not recorded.
                if (!selectedControl.Location.Equals(movedControl.Location))
                    chageGroupList.Add(new ChangeCommandInfo(selectedControl, movedControl));
            }
            if (chageGroupList.Count > 0)
                PageDesignRef.GetDesignChildWindow(PageDesignRef).ChangeControls(chageGroupList, null);
            PageDesignRef.UpdatePropertyGrid();
            PageDesignRef.OperatingObject = null;
        }

        /// <summary>
        /// Draws the dashed preview of the running gesture, and draws nothing until its point has
        /// moved. A resize also needs the recorded marker.
        /// </summary>
        private void DrawOperatingTracks(MillimeterGraphics g)
        {
            if (_mouseMoveOperation == MouseMoveOperationMode.Relocate)
            {
                if (_operationMovingPoint == Point.Empty)
                    return;
                DrawRelocateTracks(g);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
            {
                if (_operationDraggingPoint == Point.Empty)
                    return;
                DrawDragSelectTracks(g);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.Resize)
            {
                if (_operationResizingPoint == Point.Empty)
                    return;
                if (_currentResizeMarker == null)
                    return;
                DrawResizeTracks(g);
            }
        }

        private void DrawResizeTracks(MillimeterGraphics g)
        {
            // The preview chooses its shape from the main control's type, just as
            // ResizeSelectedControls does.
            ControlBase mainSelectedControl = _currentResizeMarker.ControlSelector.ControlRef;
            if (mainSelectedControl is LineShape)
            {
                DrawResizeTracksForLine(g, mainSelectedControl);
            }
            else
            {
                DrawResizeTracksForRectControls(g, mainSelectedControl);
            }

        }

        private void DrawResizeTracksForRectControls(MillimeterGraphics g, ControlBase mainSelectedControl)
        {
            // 리사이인 시작점
            Point rStartPoint = PageDesignRef.GetBasePointForResize(_currentResizeMarker);
            Point rEndPoint = PageDesignRef.GetTerminalPointForResize(_currentResizeMarker, _operationResizingPoint);
            rEndPoint = PreventControResizeOutlineAbs(rEndPoint);
            // The pen is 1.5 points converted to pixels and divided by the page zoom rate, so the
            // nominal width shrinks as the zoom rate grows.
            using (Pen trackPen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / PageDesignRef.ZoomRate))
            {
                trackPen.DashStyle = DashStyle.Dash;

                // The page draws the main outline and returns its location offset, and the other
                // selected controls' outlines are drawn from that offset.
                Size locationOffset = PageDesignRef.DrawResizeTracksByAbsTwoPoint(g, trackPen, rStartPoint, rEndPoint,
                    mainSelectedControl);

                foreach (ControlBase selectedControl in GetSelectedControls())
                {
                    if (_currentResizeMarker.ControlSelector.ControlRef != selectedControl)
                    {
                        PageDesignRef.DrawResizeTracksByControl(g, trackPen, locationOffset, selectedControl, _currentResizeMarker);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the line's ends in absolute coordinates by adding its parent's absolute position.
        /// It then replaces the start or end with the clamped resize point, following the same
        /// marker rule as the commit.
        /// </summary>
        private void DrawResizeTracksForLine(MillimeterGraphics g, ControlBase mainSelectedControl)
        {
            LineShape mainLineControl = mainSelectedControl as LineShape;
            Point parentAbsPoint = ControlBase.GetAbsoluteParentPosition(mainSelectedControl, Point.Empty);
            Point movedStartPoint = mainLineControl.StartPoint;
            movedStartPoint.Offset(parentAbsPoint);
            Point movedEndPoint = mainLineControl.EndPoint;
            movedEndPoint.Offset(parentAbsPoint);

            Point newLocation = _operationResizingPoint;
            newLocation = PreventControResizeOutlineAbs(newLocation);
            if (_currentResizeMarker.Postion == ContentAlignment.TopLeft)
            {
                movedStartPoint = newLocation;
            }
            else
            {
                movedEndPoint = newLocation;
            }

            using (Pen trackPen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / PageDesignRef.ZoomRate))
            {
                trackPen.DashStyle = DashStyle.Dash;
                g.DrawLine(trackPen, movedStartPoint, movedEndPoint);
            }
        }



        /// <summary>
        /// Normalizes the rectangle the same way DragSelectControls does, then adds the group's
        /// absolute location because drawing uses page coordinates.
        /// </summary>
        private void DrawDragSelectTracks(MillimeterGraphics g)
        {
            Point minPoint = Point.Empty;
            int dragWidth = _operationDraggingPoint.X - _operationStartLocation.X;
            int dragHeight = _operationDraggingPoint.Y - _operationStartLocation.Y;

            if (dragWidth > 0)
                minPoint.X = _operationStartLocation.X;
            else
                minPoint.X = _operationStartLocation.X + dragWidth;

            if (dragHeight > 0)
                minPoint.Y = _operationStartLocation.Y;
            else
                minPoint.Y = _operationStartLocation.Y + dragHeight;

            minPoint.Offset(AbsoluteLocation);
            Size selectRectSize = new Size(Math.Abs(dragWidth), Math.Abs(dragHeight));

            // The rectangle uses a thinner 1-point dash-dot pen, which sets it apart from the move
            // and resize previews.
            using (Pen trackPen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1) / PageDesignRef.ZoomRate))
            {
                trackPen.DashStyle = DashStyle.DashDot;
                g.DrawRectangle(trackPen, new Rectangle(minPoint, selectRectSize));
            }
        }

        /// <summary>
        /// Draws one dashed outline for each selected child, all from the same base delta.
        /// </summary>
        private void DrawRelocateTracks(MillimeterGraphics g)
        {
            Point baseMovement = new Point(_operationMovingPoint.X - _operationStartLocation.X, _operationMovingPoint.Y - _operationStartLocation.Y);
            List<ControlBase> selectedControls = GetSelectedControls();
            using (Pen trackPen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / PageDesignRef.ZoomRate))
            {
                trackPen.DashStyle = DashStyle.Dash;
                foreach (ControlBase selectedControl in selectedControls)
                {
                    DrawRelocateTracksByControl(g, baseMovement, trackPen, selectedControl);
                }
            }
        }

        private void DrawRelocateTracksByControl(MillimeterGraphics g, Point movementPt, Pen pen, ControlBase control)
        {
            // Snapping is applied per control, as in TransferSelectedControls, so each outline
            // sits where that control would land.
            if (!IsAltKeyDown)
            {
                movementPt = PageDesignRef.GetMagnetPoint(control, movementPt, CAPTION_START_POINT_X);
            }
            if (control is LineShape)
            {
                // Line previews get the snap, then are moved to absolute coordinates through the
                // parent's absolute position.
                Point parentAbsPoint = ControlBase.GetAbsoluteParentPosition(control, Point.Empty);
                LineShape mainLineControl = control as LineShape;
                Point movedControlStart = mainLineControl.StartPoint;
                movedControlStart.Offset(movementPt);
                movedControlStart.Offset(parentAbsPoint);
                Point movedControlEnd = mainLineControl.EndPoint;
                movedControlEnd.Offset(movementPt);
                movedControlEnd.Offset(parentAbsPoint);
                g.DrawLine(pen, movedControlStart, movedControlEnd);
            }
            else
            {
                Point movedControlLocation = control.Location;
                movedControlLocation.Offset(movementPt);
                // Rectangles are clamped in group-relative space, the same as in the commit, and
                // only then shifted to absolute for drawing.
                movedControlLocation = PreventControlMoveOutline(control, movedControlLocation);
                movedControlLocation.Offset(AbsoluteLocation);
                g.DrawRectangle(pen, new Rectangle(movedControlLocation, control.Size));
            }
        }

        /// <summary>
        /// 그룹 영역을 벗어나는 선택된 컨트롤이 생기지 않도록 포인트를 조정함
        /// </summary>
        /// <param name="newControlPoint"></param>
        /// <returns></returns>
        private Point PreventControlMoveOutline(ControlBase control, Point newControlPoint)
        {
            // The limits are group-relative: X from 0 to the group width minus the child width, Y
            // likewise, and the minimum Y drops below the caption band only when the group is not
            // inside a table Cell. For example, a 500-wide group and a 120-wide child give a
            // maximum X of 380, so a requested 420 becomes 380.
            int groupMinX = 0;

            int groupMinY = 0;
            int groupMaxX = Size.Width - control.Size.Width;
            int groupMaxY = Size.Height - control.Size.Height;
            Cell parentTableCell = ParentElement as Cell;
            if (UseCaption && parentTableCell == null)
                groupMinY = (int)Math.Ceiling(Unit.Pt2Decimillimeter(Font.Size));

            // The minimum is checked before the maximum. When a child is wider or taller than the
            // group, the maximum applies last and the coordinate ends up negative.
            if (newControlPoint.X < groupMinX)
                newControlPoint.X = groupMinX;

            if (newControlPoint.X > groupMaxX)
                newControlPoint.X = groupMaxX;

            if (newControlPoint.Y < groupMinY)
                newControlPoint.Y = groupMinY;

            if (newControlPoint.Y > groupMaxY)
                newControlPoint.Y = groupMaxY;

            return newControlPoint;
        }

        /// <summary>
        /// 그룹 영역을 벗어나는 선택된 컨트롤이 생기지 않도록 포인트를 조정함
        /// </summary>
        /// <param name="newControlPoint"></param>
        /// <returns></returns>
        private Point PreventControResizeOutlineAbs(Point newControlPoint)
        {
            // Clamps a single absolute point, such as a resize corner or line end, to the group's
            // whole absolute area rather than to a child's size. The caption band is applied
            // whenever UseCaption is set, including inside a Cell.
            int groupMinX = AbsoluteLocation.X;
            int groupMaxX = AbsoluteLocation.X + Size.Width;
            int groupMinY = AbsoluteLocation.Y;
            int groupMaxY = AbsoluteLocation.Y + Size.Height;

            if (UseCaption)
                groupMinY += (int)Math.Ceiling(Unit.Pt2Decimillimeter(Font.Size));

            if (newControlPoint.X < groupMinX)
                newControlPoint.X = groupMinX;

            if (newControlPoint.X > groupMaxX)
                newControlPoint.X = groupMaxX;

            if (newControlPoint.Y < groupMinY)
                newControlPoint.Y = groupMinY;

            if (newControlPoint.Y > groupMaxY)
                newControlPoint.Y = groupMaxY;

            return newControlPoint;
        }

        /// <summary>
        /// Collects every child whose selection mode is not None, in ControlList order, whether
        /// main or ordinary selection.
        /// </summary>
        private List<ControlBase> GetSelectedControls()
        {
            List<ControlBase> result = new List<ControlBase>();
            foreach (ControlBase control in ControlList)
            {
                if (control.ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    result.Add(control);
                }
            }
            return result;
        }

        private void DrawShape(Rectangle controlArea, MillimeterGraphics g)
        {
            // With no caption the measured size stays zero, so the two top segments below meet and
            // the top line is unbroken.
            SizeF captionMeasuredSize = (SizeF)new Size(0, 0);
            if (UseCaption)
            {
                captionMeasuredSize = g.MeasureString(Caption, Font);
                // Lowers the frame by half the caption's height so the top border runs through the
                // middle of the caption text. The background fill uses this lowered area too.
                controlArea.Height -= (int)(captionMeasuredSize.Height / 2);
                controlArea.Y += (int)(captionMeasuredSize.Height / 2);
            }

            if (BackgroundColorVisible)
            {
                using (SolidBrush backgroundBrush = new SolidBrush(BackgroundColor))
                    g.FillRectangle(backgroundBrush, controlArea);
            }
            Cell parentTableCell = ParentElement as Cell;

            if (BorderVisible && parentTableCell == null)
            {
                using (Pen trackPen = new Pen(BorderColor))
                {
                    trackPen.DashStyle = (DashStyle)BorderDashStyle;
                    // The border width is in points, converted to pixels for the pen.
                    trackPen.Width = (Unit.Pt2Pixel(BorderWidth));

                    int captionWidth = CAPTION_START_POINT_X;

                    // The left top segment ends at the caption start, but never beyond the group's
                    // width.
                    int captionStartX = captionWidth > Size.Width ? Size.Width : captionWidth;

                    g.DrawLine(trackPen, controlArea.X, controlArea.Top, controlArea.X + captionStartX, controlArea.Top);

                    // The right top segment starts after the caption's measured width. For
                    // example, at width 600 with a caption 80 wide, the segments span 0 to 50 and
                    // 130 to the right edge. When the caption reaches past the width, no right
                    // segment is drawn.
                    if (Size.Width > captionStartX + captionMeasuredSize.Width)
                        g.DrawLine(trackPen, controlArea.X + captionStartX + captionMeasuredSize.Width, controlArea.Top
                            , controlArea.Right, controlArea.Top);
                    if (BorderType == GroupBoxBorderType.Rectangle)
                    {
                        g.DrawLine(trackPen, controlArea.Left, controlArea.Top, controlArea.Left, controlArea.Bottom);
                        g.DrawLine(trackPen, controlArea.Right, controlArea.Top, controlArea.Right, controlArea.Bottom);
                    }
                    g.DrawLine(trackPen, controlArea.X, controlArea.Bottom, controlArea.Right, controlArea.Bottom);
                }
            }
        }

        private void DrawCaption(MillimeterGraphics g)
        {
            // Does nothing unless the caption is turned on. UpdateView's path also calls it only
            // when the border is visible and the group is not in a Cell.
            if (UseCaption)
            {

                using (SolidBrush foreBrush = new SolidBrush(ForeColor))
                {
                    using (StringFormat stringFormat = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip))
                    {
                        SizeF captionMeasuredSize = g.MeasureString(Caption, Font);

                        Rectangle captionLocation = new Rectangle();
                        // The caption box starts CAPTION_START_POINT_X to the right of the group's
                        // absolute left, at the group's original top rather than the lowered
                        // frame. Its size is the measured text rounded up.
                        captionLocation.Location = new Point(AbsoluteLocation.X + CAPTION_START_POINT_X, AbsoluteLocation.Y);
                        captionLocation.Size = new Size((int)Math.Ceiling(captionMeasuredSize.Width), (int)Math.Ceiling(captionMeasuredSize.Height));

                        // The text is centered both ways in the box, with no word break, and drawn
                        // through the shared DrawText routine using the text settings stored by
                        // SetTextDrawInfo.
                        SetTextDrawInfo(captionLocation, Caption, Font, ForeColor, VerticalAlign.Middle, HorizontalAlign.Center, 0, 0, true, WordBreakType.None);
                        DrawText(g, false);
                    }
                }
            }
        }
    }
}
