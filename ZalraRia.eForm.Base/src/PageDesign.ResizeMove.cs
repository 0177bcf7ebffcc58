/*
 * Handles the interactive editing of the page designer: it builds the right-click menu for the
 * current selection, selects controls with a rubber-band drag, moves and resizes the selected
 * controls by mouse or arrow key, and hit-tests resize and relocate markers. Moves and resizes
 * never change a control in place. Each one clones the control, gives the clone the new location,
 * size or line endpoints, pairs it with the original in a ChangeCommandInfo, and passes the whole
 * batch to the design child window's ChangeControls in a single call. The mouse-driven methods
 * read drag state that is set elsewhere: _operationStartLocation, _operationDraggingPoint,
 * _operationMovingPoint, _operationResizingPoint and _currentResizeMarker. A Point.Empty value
 * means no drag happened, and most of these methods clear OperatingObject when they finish. The
 * sections they act on depend on the design type, and CurrentPageIndex is one-based, so page 1
 * maps to PageList[0].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Security.Cryptography;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.PlugInIF;
using ZalraRia.eForm.Base.ValueTypes;
using System.Net;
using System.Media;
using System.Web;

namespace ZalraRia.eForm.Base
{
    public partial class PageDesign : PageViewBase
    {
        /// <summary>
        /// Rebuilds the control context menu for the current selection and returns whether it
        /// should open. It returns false when nothing is selected. It returns true early, with only
        /// the shared items configured, when the selected controls differ in type. Otherwise it
        /// also adds the per-control items and returns true.
        /// </summary>
        public bool PrepareContextMenu()
        {
            // Per-control items added on an earlier call are stripped first so they do not pile up
            // from one opening to the next. This call also hides _toolStripSeparator2.
            RemoveEachControlMenu(_contextMenuForControl.Items);
            List<ControlBase> allSelectedControls = GetAllSectionSelectedControls();

            ControlBase selectedControl = null;
            // With an empty selection, the editing items are disabled and every selection-specific
            // item is hidden before the method reports that the menu should not open.
            if (allSelectedControls.Count == 0)
            {
                _toolMenuItemCut.Enabled = false;
                _toolMenuItemCopy.Enabled = false;
                _toolMenuItemDelete.Enabled = false;
                _toolMenuGroupAlign.Visible = false;
                _toolMenuGroupOrder.Visible = false;
                _toolStripSeparator1.Visible = false;
                _toolMenuItemUserControl.Visible = false;
                _toolMenuItemExternalControl.Visible = false;
                _toolStripSeparatorField.Visible = false;
                _toolStripMenuItemDataFieldRelease.Visible = false;
                _toolStripMenuItemParameterFieldRelease.Visible = false;
                _toolStripMenuItemScriptFieldRelease.Visible = false;
                _toolStripMenuItemSystemFieldRelease.Visible = false;
                _toolStripMenuItemTransFormFieldRelease.Visible = false;
                _toolMenuItemDynamicChangeProperties.Visible = false;
                _toolMenuParentSelected.Visible = false;
                _toolMenuValueDelete.Visible = false;
                return false;
            }

            _toolMenuItemCut.Enabled = true;
            _toolMenuItemCopy.Enabled = true;
            _toolMenuItemDelete.Enabled = true;
            _toolMenuGroupAlign.Visible = true;
            _toolMenuGroupOrder.Visible = true;
            _toolStripSeparator1.Visible = true;
            _toolStripSeparator2.Visible = true;
            _toolMenuItemUserControl.Visible = true;
            
            // The external-control item is shown only when the user is logged on, external control
            // management is switched on, no external group is being edited and the window is not
            // in page-template mode. If DesignChildWindowRef or FormDocument is null, the item
            // keeps whatever visibility it had from the previous call.
            if (DesignChildWindowRef != null)
            {
                if (DesignChildWindowRef.IsLogOn())
                {
                    var isUseExternalControl = (bool) TheApp.GetAppVariable(AppVariableKeys.UseExternalControlMgt);

                    if (FormDocument != null)
                    {
                        if (FormDocument.CurrentEditExternalGroup == null & isUseExternalControl &&
                            !DesignChildWindowRef.IsOperationModePageTemplate())
                        {
                            _toolMenuItemExternalControl.Visible = true;
                        }
                        else
                        {
                            _toolMenuItemExternalControl.Visible = false;
                        }
                    }
                }
                else
                {
                    _toolMenuItemExternalControl.Visible = false;
                }
            }
            
            // These items are reset here and turned back on further down only for selections that
            // qualify.
            _toolStripSeparatorField.Visible = false;
            _toolMenuItemDynamicChangeProperties.Visible = false;
            _toolMenuParentSelected.Visible = false;
            _toolMenuValueDelete.Visible = true;
            //for corrent field unlink menu
            if (allSelectedControls.Count < 2)
            {
                _toolMenuParentSelected.Visible = true;
                _toolMenuParentSelected.Enabled = false;
                _toolStripMenuItemDataFieldRelease.Visible = false;
                _toolStripMenuItemParameterFieldRelease.Visible = false;
                _toolStripMenuItemScriptFieldRelease.Visible = false;
                _toolStripMenuItemSystemFieldRelease.Visible = false;
                _toolStripMenuItemTransFormFieldRelease.Visible = false;

                // The count is known to be exactly 1 here, so index 0 exists.
                ControlBase ctrolBase = allSelectedControls[0];
                // The parent type is matched by its short class name only, so a class with one of
                // these names in any namespace also matches.
                if (ctrolBase.ParentElement.GetType().Name.Equals("Cell") ||
                    ctrolBase.ParentElement.GetType().Name.Equals("GroupBox") ||
                    ctrolBase.ParentElement.GetType().Name.Equals("CheckSelect") ||
                    ctrolBase.ParentElement.GetType().Name.Equals("RadioSelect")
                    )
                {
                    _toolMenuParentSelected.Enabled = true;
                }
                // Each cast yields null when the control does not implement that interface. A
                // control can implement several of them, so several release items can appear at
                // once.
                IParameterField clinkToParameter = ctrolBase as IParameterField;    //파라미터 필드 지정해지
                IScriptField clinkToScript = ctrolBase as IScriptField;              //스크립트 필드 지정해지
                IDataField clinkToData = ctrolBase as IDataField;                       //데이타 필드 지정해지
                ITransformField clinkToTransform = ctrolBase as ITransformField;        //Transform 필드 지정해지
                ISystemField clinkToSystem = ctrolBase as ISystemField;                 //시스템 필드 지정해지
                // IsClinkTo becomes true once any binding is found, and only then is the field
                // separator shown.
                bool IsClinkTo = false;
                if (clinkToParameter != null)
                {
                    if (!string.IsNullOrEmpty(clinkToParameter.ParameterField))
                    {
                        _toolStripMenuItemParameterFieldRelease.Visible = true;
                        IsClinkTo = true;
                    }
                    else
                    {
                        _toolStripMenuItemParameterFieldRelease.Visible = false;
                    }
                }
                if (clinkToData != null)
                {
                    if (!string.IsNullOrEmpty(clinkToData.DataField))
                    {
                        _toolStripMenuItemDataFieldRelease.Visible = true;
                        IsClinkTo = true;
                    }
                    else
                    {
                        _toolStripMenuItemDataFieldRelease.Visible = false;
                    }
                }
                if (clinkToTransform != null)
                {
                    if (!string.IsNullOrEmpty(clinkToTransform.TransformField))
                    {
                        _toolStripMenuItemTransFormFieldRelease.Visible = true;
                        IsClinkTo = true;
                    }
                    else
                    {
                        _toolStripMenuItemTransFormFieldRelease.Visible = false;
                    }
                }
                if (clinkToSystem != null)
                {
                    // A system field counts as unbound when its value is SystemFieldType.None, not
                    // when a string is empty as with the other bindings.
                    if (clinkToSystem.SystemField != SystemFieldType.None)
                    {
                        _toolStripMenuItemSystemFieldRelease.Visible = true;
                        IsClinkTo = true;
                    }
                    else
                    {
                        _toolStripMenuItemSystemFieldRelease.Visible = false;
                    }
                }
                if (clinkToScript != null)
                {
                    if (!string.IsNullOrEmpty(clinkToScript.ScriptField))
                    {
                        _toolStripMenuItemScriptFieldRelease.Visible = true;
                        IsClinkTo = true;
                    }
                    else
                    {
                        _toolStripMenuItemScriptFieldRelease.Visible = false;
                    }
                }

                if (IsClinkTo)
                {
                    _toolStripSeparatorField.Visible = true;
                }
            }
            else
            {
                // With two or more controls selected, the separator and the data, parameter,
                // system and transform release items are hidden.
                _toolStripSeparatorField.Visible = false;
                _toolStripMenuItemDataFieldRelease.Visible = false;
                _toolStripMenuItemParameterFieldRelease.Visible = false;
                _toolStripMenuItemSystemFieldRelease.Visible = false;
                _toolStripMenuItemTransFormFieldRelease.Visible = false;
            }


            // The first control whose type differs from the first selected one ends the method
            // with true. Example: with a CheckBox and a DatePicker selected, no per-control,
            // table-edit, data-format or dynamic-property items are added.
            selectedControl = allSelectedControls[0];
            foreach (ControlBase c in allSelectedControls)
            {
                if (c.GetType().Equals(selectedControl.GetType()) == false)
                {
                    return true;
                }
            }
            if (selectedControl != null)
            {
                _toolMenuItemDynamicChangeProperties.Visible = false;
                // Items supplied by the control are appended and routed to
                // ControlEachMenuItem_Click, which passes each item's Tag to the child window as
                // the command. RemoveEachControlMenu removes them on the next call only if their
                // Tag starts with "BYCTRL".
                foreach (ToolStripMenuItem t in selectedControl.GetMenuItems())
                {
                    if (_toolStripSeparator2.Visible == false)
                    {
                        _toolStripSeparator2.Visible = true;
                    }
                    t.Click += new EventHandler(ControlEachMenuItem_Click);
                    _contextMenuForControl.Items.Add(t);
                }

                // When the control sits inside a table cell, directly or through nested controls,
                // and the page is not in all-transmission mode, an item is added that toggles
                // editing of the table's inner controls. Its label reflects the table's current
                // IsTransmissionEvent state.
                TableLayout pt = GetParentTableLayout(selectedControl);
                if (pt != null && !IsPageTableAllTransmissionMode)
                {
                    ToolStripMenuItem insideControlEditCommandMenu = new ToolStripMenuItem();
                   
                    if (pt.IsTransmissionEvent == false)
                    {
                        insideControlEditCommandMenu.Text = "하위컨트롤 편집";
                    }
                    else
                    {
                        insideControlEditCommandMenu.Text = "하위컨트롤 편집 해제";
                    }

                    // This fixed Tag is both the command name sent to the child window and the
                    // "BYCTRL" prefix that lets RemoveEachControlMenu strip the item before the
                    // next opening.
                    insideControlEditCommandMenu.Tag = "BYCTRL_SET_TABLELAYOUT_INNERCONTROL_EDIT";
                    insideControlEditCommandMenu.Click += new EventHandler(ControlEachMenuItem_Click);
                    _contextMenuForControl.Items.Add(insideControlEditCommandMenu);
                }

                if (selectedControl is IDataFormatting)
                {
                    _toolStripSeparator2.Visible = true;
                    _toolMenuItemDataFormat.Visible = true;
                    _contextMenuForControl.Items.Add(_toolMenuItemDataFormat);
                }

                // These checks run after the per-control items were added, so for a CheckBox or
                // RadioButton they override the separator visibility set above. They also hide the
                // user and external control items.
                if (selectedControl is Controls.CheckBox)
                {
                    _toolStripSeparator2.Visible = false;
                    _toolMenuItemUserControl.Visible = false;
                    _toolMenuItemExternalControl.Visible = false;
                }

                if (selectedControl is Controls.RadioButton)
                {
                    _toolStripSeparator2.Visible = false;
                    _toolMenuItemUserControl.Visible = false;
                    _toolMenuItemExternalControl.Visible = false;
                }

                if (selectedControl is RadioSelect ||
                    selectedControl is CheckSelect ||
                    selectedControl is DropDownSelect ||
                    selectedControl is DatePicker
                    || selectedControl is SignatureInput 
                    || selectedControl is InlineTextEdit || selectedControl is MultilineTextEdit
                    || selectedControl is PopupHelper || selectedControl is FingerPrintScaner 
                    )
                {
                    // Mixed types have already returned, so this count check separates a single
                    // control from several controls of the same type. Only a single control gets
                    // the dynamic-property item.
                    if (allSelectedControls.Count < 2)
                    {
                        _toolStripSeparator2.Visible = true;
                        _toolMenuItemDynamicChangeProperties.Visible = true;
                    }
                }

                return true;
            }
            return false;
        }
              
        /// <summary>
        /// Walks up ParentElement to find the TableLayout that owns a control. When the parent is a
        /// Cell, the cell's grandparent is returned as a TableLayout, or null if it is not one. A
        /// ControlBase that is not in a cell recurses on its parent, so a control inside a GroupBox
        /// inside a cell still finds its table. The walk ends with null at the first element that
        /// is not a ControlBase.
        /// </summary>
        private TableLayout GetParentTableLayout(DocumentElementBase selectedControl)
        {
            if (selectedControl.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell)
            {
                return selectedControl.ParentElement.ParentElement.ParentElement as TableLayout;
            }
            if (selectedControl is ControlBase)
            {
                return GetParentTableLayout(selectedControl.ParentElement);
            }
            return null;
        }

        /// <summary>
        /// Re-reads the selection at click time and does nothing if it is empty. A single control
        /// goes to the single-control overload of DoCommandControlMenu and several go to the list
        /// overload. The UI is refreshed only when the command reports true.
        /// </summary>
        private void ControlEachMenuItem_Click(object sender, EventArgs e)
        {
            List<ControlBase> selectedList = GetAllSectionSelectedControls();
            if (selectedList == null || selectedList.Count < 1)
            {
                return;
            }
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            IDesignChildWindow parentFormRef = GetDesignChildWindow(this);
            if (selectedList.Count > 1)
            {
                if (parentFormRef.DoCommandControlMenu(selectedList, tsmi.Tag.ToString()))
                {
                    FormElementChangeUpdateUI();
                }
            }
            else
            {
                if (parentFormRef.DoCommandControlMenu(selectedList[0], tsmi.Tag.ToString()))
                {
                    FormElementChangeUpdateUI();
                }
            }
        }
        /// <summary>
        /// Matching items are collected first and removed in a second loop, because removing items
        /// from a collection while enumerating it throws. The separator is hidden here and shown
        /// again only when per-control items are added.
        /// </summary>
        private void RemoveEachControlMenu(ToolStripItemCollection toolStripItemCollection)
        {
            List<ToolStripItem> removeMenuItemList = new List<ToolStripItem>();
            foreach (ToolStripItem item in toolStripItemCollection)
            {
                if (item.Tag != null && item.Tag.ToString().Substring(0, "BYCTRL".Length).Equals("BYCTRL"))
                {
                    removeMenuItemList.Add(item);
                }
            }
            foreach (ToolStripItem item in removeMenuItemList)
            {
                toolStripItemCollection.Remove(item);
            }
            _toolStripSeparator2.Visible = false;
        }

        /// <summary>
        /// Finishes a rubber-band selection. It marks every control whose absolute bounds lie fully
        /// inside the dragged rectangle, in each section the current design type uses. Controls
        /// outside the rectangle keep their existing selection mode.
        /// </summary>
        private void DragSelectControls()
        {
            if (_operationDraggingPoint == Point.Empty)
            {
                return;
            }
            
            Point startLocation = Point.Empty;
            var moveX = _operationDraggingPoint.X - _operationStartLocation.X;
            var moveY = _operationDraggingPoint.Y - _operationStartLocation.Y;

            // The two drag points can lie in any order, so the rectangle is normalised. Example:
            // start (100,200) and drag point (40,260) give moveX -60 and moveY 60, so the
            // rectangle starts at (40,200) with size 60x60.
            if (moveX > 0)
                startLocation.X = _operationStartLocation.X;
            else
                startLocation.X = _operationStartLocation.X + moveX;
            if (moveY > 0)
                startLocation.Y = _operationStartLocation.Y;
            else
                startLocation.Y = _operationStartLocation.Y + moveY;

            Size draggingArea = new Size(Math.Abs(moveX), Math.Abs(moveY));
            Rectangle draggingRectangle = new Rectangle(startLocation, draggingArea);

            List<SectionElementBase> operationUsingSectionList = GetSectionUseByHeaderFooter();
            // In header/footer design with neither header nor footer enabled on the page, the list
            // is empty and nothing is selected.
            if (operationUsingSectionList.Count < 1)
            {
                return;
            }
            foreach (SectionElementBase curSection in operationUsingSectionList)
            {
                List<ControlBase> controlsInSection = GetControls(curSection.ControlList, true, true, true, false, false);
                // The flag starts true for each section and is cleared after the first contained
                // control. That control becomes MainSelected, so each section can have its own
                // main selection, and every later contained control is Selected.
                bool alreadyDefinedMainSelected = true;
                foreach (ControlBase cb in controlsInSection)
                {
                    // Absolute location is used so that nested controls are tested in the same
                    // space as top-level ones.
                    Rectangle cbRectangle = new Rectangle(cb.AbsoluteLocation, cb.Size);
                    if (draggingRectangle.Contains(cbRectangle))
                    {
                        if (alreadyDefinedMainSelected)
                        {
                            cb.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
                            alreadyDefinedMainSelected = false;
                        }
                        else
                        {
                            cb.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                        }
                    }
                }
            }
            // The editing UI is refreshed for the new selection, and clearing OperatingObject ends
            // the drag operation.
            UpdateEditingUI();
            OperatingObject = null;
        }

        public bool IsLogOn()
        {
            var childWindow = GetDesignChildWindow(this);

            return childWindow.IsLogOn();
        }

        /// <summary>
        /// Returns the sections that editing operations act on. In background design this is only
        /// the background. Otherwise it is the current page, or in header/footer mode the header
        /// and/or footer when the current page enables them, so the list can be empty.
        /// </summary>
        public List<SectionElementBase> GetSectionUseByHeaderFooter()
        {
            List<SectionElementBase> out_result = new List<SectionElementBase>();
            if (IsDesignType == DesignType.Background)
            {
                out_result.Add(FormElement.Background);
            }
            else
            {
                Page currentPageRef = FormElement.Body.PageList[CurrentPageIndex - 1];
                if (IsHeaderFooterDesign)
                {
                    if (currentPageRef.UseHeader)
                    {
                        out_result.Add(FormElement.Header);
                    }
                    if (currentPageRef.UseFooter)
                    {
                        out_result.Add(FormElement.Footer);
                    }
                }
                else
                {
                    out_result.Add(FormElement.Body.PageList[CurrentPageIndex - 1]);
                }
            }
            return out_result;
        }
        /// <summary>
        /// Refreshes the clipboard, font and color, text alignment, control alignment and ordering
        /// tool states, then the property grid. The order matches the calls below.
        /// </summary>
        private void UpdateEditingUI(bool beforePagePropGridBind = false)
        {
            UpdateEditingUIClipboarding();
            UpdateEditingUIFontAndColorEdit();
            UpdateEditingUITextAlign();
            UpdateEditingUIControlAlign();
            UpdateEditingUIControlOrdering();
            UpdatePropertyGrid();
        }

        /// <summary>
        /// Resizes every selected control from the keyboard. When exact is false, each step is
        /// multiplied by 50, so widthInc 1 becomes 50 units. Controls inside table cells are
        /// skipped, and all changes go to ChangeControls as one batch.
        /// </summary>
        private void ResizeSelectedControlsByArrowKey(int widthInc, int heightInc, bool exact) 
        {
            if (!exact)
            {
                widthInc *= 50;
                heightInc *= 50;
            }
            List<ControlBase> selectedList = GetAllSectionSelectedControls();
            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();
            foreach (ControlBase selectedControl in selectedList)
            {
                if (selectedControl.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell)
                {
                    continue;
                }
                ControlBase preChangedControl = selectedControl.Clone() as ControlBase;
                preChangedControl.Size = new Size(preChangedControl.Size.Width + widthInc, preChangedControl.Size.Height + heightInc);

                // The new bottom-right corner in absolute coordinates is the absolute location
                // plus the new size. PreventControlResizeOutlineAbs may pull this corner back.
                Point preventedBeforeInfo = Point.Add(selectedControl.AbsoluteLocation, preChangedControl.Size);
                Point preventedAfterInfo = PreventControlResizeOutlineAbs(selectedControl, preventedBeforeInfo);
                // When the corner was clamped, the size is rebuilt from the clamped corner minus
                // the absolute location. Example: location (100,100), size (200,80), widthInc 50
                // gives corner (350,180); if it is clamped to (320,180), the size becomes
                // (220,80).
                if (!preventedBeforeInfo.Equals(preventedAfterInfo))
                {
                    preventedAfterInfo = Point.Subtract(preventedAfterInfo, new Size(selectedControl.AbsoluteLocation.X, selectedControl.AbsoluteLocation.Y));
                    preChangedControl.Size = new Size(preventedAfterInfo.X, preventedAfterInfo.Y);
                }

                // Controls other than lines cannot drop below 50 in either dimension. A width
                // under 50 is raised to 50, and a height under 50 is raised to 50.
                if (!(preChangedControl is LineShape))
                {
                    if (preChangedControl.Size.Width < 50)
                    {
                        preChangedControl.Size = new Size(50, preChangedControl.Size.Height + heightInc);
                    }
                    if (preChangedControl.Size.Height < 50)
                    {
                        preChangedControl.Size = new Size(preChangedControl.Size.Width + widthInc, 50);
                    }
                }

                // Every keyboard resize entry is flagged with StopChangedEvent before the batch is
                // sent.
                ChangeCommandInfo changeInfo = new ChangeCommandInfo(selectedControl, preChangedControl);
                changeInfo.StopChangedEvent = true;
                chageGroupList.Add(changeInfo);                 
            }
            if (chageGroupList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(chageGroupList);
            }
            // The page is repainted and the grid refreshed even when no change was queued. Focus
            // returns to the page afterwards.
            Invalidate();
            UpdatePropertyGrid();
            OperatingObject = null;
            Focus();

        }
        /// <summary>
        /// Applies a mouse resize that ended on _currentResizeMarker, whose owning control is
        /// treated as the main control. A line has its endpoint moved, while other controls get a
        /// rectangle resize that the other selected controls follow.
        /// </summary>
        private void ResizeSelectedControls()
        {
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
            if (chageGroupList.Count > 0)
            {                
                GetDesignChildWindow(this).ChangeControls(chageGroupList);               
            }            
            OperatingObject = null;
            UpdatePropertyGrid();            
        }

        /// <summary>
        /// Moves one endpoint of the main line to the mouse point. The absolute mouse point is made
        /// parent-relative by subtracting the parent's absolute position. Example: mouse (500,300)
        /// with parent at (100,50) gives (400,250).
        /// </summary>
        private void ResizeSelectedLineControls(ControlBase mainSelectedControl, List<ChangeCommandInfo> chageGroupList)
        {
            LineShape preChangedLine = mainSelectedControl.Clone() as LineShape;
            Point changedLocation = _operationResizingPoint;
            Point absParentPos = ControlBase.GetAbsoluteParentPosition(mainSelectedControl, Point.Empty);
            changedLocation.Offset(new Point(absParentPos.X * -1, absParentPos.Y * -1));

            // The TopLeft marker moves StartPoint, and any other marker moves EndPoint. Only the
            // main line changes, and the change is recorded even if the point is the same.
            if (_currentResizeMarker.Postion == ContentAlignment.TopLeft)
            {
                preChangedLine.StartPoint = changedLocation;
            }
            else
            {
                preChangedLine.EndPoint = changedLocation;
            }
            chageGroupList.Add(new ChangeCommandInfo(mainSelectedControl, preChangedLine));

        }

        /// <summary>
        /// Resizes the main control between a fixed base point from the marker and a terminal point
        /// from the mouse, clamped by PreventControlResizeOutlineAbs. The other selected non-line
        /// controls are resized in proportion to their size.
        /// </summary>
        private void ResizeSelectedRectControls(ControlBase mainSelectedControl, List<ChangeCommandInfo> chageGroupList)
        {
            Point BasePointForResize = GetBasePointForResize(_currentResizeMarker);              
            Point terminalPointForResize = GetTerminalPointForResize(_currentResizeMarker, _operationResizingPoint);
            terminalPointForResize = PreventControlResizeOutlineAbs(mainSelectedControl, terminalPointForResize);  

            // This is the signed drag extent from base to terminal. The other controls scale it by
            // their size relative to the main control.
            Size resizedDifferentialSize = new Size(terminalPointForResize.X - BasePointForResize.X, terminalPointForResize.Y - BasePointForResize.Y);

            // The rectangle is absolute, while Location is relative to the parent, so only the
            // difference between the rectangle's corner and the current absolute location is
            // added. Example: absolute (100,100), rectangle at (90,100), relative (20,30) becomes
            // (10,30).
            Rectangle rect = GetRectangleByAbsTwoPoint(BasePointForResize, terminalPointForResize);
            Size preResizedOffsetSize = new Size(rect.Location.X - mainSelectedControl.AbsoluteLocation.X, rect.Location.Y - mainSelectedControl.AbsoluteLocation.Y);

            ControlBase preChangedControl = null;
            // SpreadSelectBase controls are cloned with Clone(true); every other control is cloned
            // with Clone().
            if (mainSelectedControl is SpreadSelectBase)
            {
                preChangedControl = mainSelectedControl.Clone(true) as ControlBase;
            }
            else
            {
                preChangedControl = mainSelectedControl.Clone() as ControlBase;
            }

            preChangedControl.Location = new Point(mainSelectedControl.Location.X + preResizedOffsetSize.Width, mainSelectedControl.Location.Y + preResizedOffsetSize.Height);
            preChangedControl.Size = rect.Size;

            // A change is recorded only when the size or location actually differs, and the main
            // control's entry does not set StopChangedEvent.
            if (!mainSelectedControl.Size.Equals(preChangedControl.Size) || !mainSelectedControl.Location.Equals(preChangedControl.Location))
            {
                ChangeCommandInfo info = new ChangeCommandInfo(mainSelectedControl, preChangedControl);
                chageGroupList.Add(info);
            }
           
            List<ControlBase> allSelectedControls = GetAllSectionSelectedControls(false);
            foreach (ControlBase curControl in allSelectedControls)
            {
                // Every non-line control other than the main one uses its own marker at the same
                // position, and therefore its own base point.
                if (!(curControl is LineShape) && _currentResizeMarker.ControlSelector.ControlRef != curControl)
                {
                    ResizeMarker rm = curControl.ControlSelector.GetResizeMarkerByPosition(_currentResizeMarker.Postion);
                    Point basePointForResize = GetBasePointForResize(rm);
                    // The ratios use the main control's size before the change. Example: main
                    // width 200, other width 100 and a differential width of 300 put the other
                    // control's terminal X at its base X plus 150.
                    double ratioReWidth = (double)curControl.Size.Width / (double)_currentResizeMarker.ControlSelector.ControlRef.Size.Width;
                    double ratioReHeight = (double)curControl.Size.Height / (double)_currentResizeMarker.ControlSelector.ControlRef.Size.Height;
                    Point terminalPoint = new Point(basePointForResize.X + (int)((resizedDifferentialSize.Width) * ratioReWidth), basePointForResize.Y + (int)((resizedDifferentialSize.Height) * ratioReHeight));
                    terminalPoint = PreventControlResizeOutlineAbs(curControl, terminalPoint);   
                 
                    rect = GetRectangleByAbsTwoPoint(basePointForResize, terminalPoint);
                    preResizedOffsetSize = new Size(rect.Location.X - curControl.AbsoluteLocation.X, rect.Location.Y - curControl.AbsoluteLocation.Y);
                    ControlBase preChangedSelectedControl = curControl.Clone() as ControlBase;
                    preChangedSelectedControl.Location = new Point(preChangedSelectedControl.Location.X + preResizedOffsetSize.Width, preChangedSelectedControl.Location.Y + preResizedOffsetSize.Height);
                    preChangedSelectedControl.Size = rect.Size;

                    // Entries for the following controls are recorded only when they actually
                    // change, and each is flagged StopChangedEvent.
                    if (!curControl.Size.Equals(preChangedSelectedControl.Size) || !curControl.Location.Equals(preChangedSelectedControl.Location))
                    {
                        ChangeCommandInfo info = new ChangeCommandInfo(curControl, preChangedSelectedControl);
                        info.StopChangedEvent = true;
                        chageGroupList.Add(info);
                    }
                }
            }
        }      

        /// <summary>
        /// Moves selected controls from the keyboard, but only those under the same parent as the
        /// main selected control. Nothing happens without a main selection or when that parent does
        /// not implement IHasControls. When exact is false, each step is multiplied by 50.
        /// </summary>
        private void TransferSelectedControlsByArrowKey(int moveX, int moveY, bool exact)
        {
            List<ControlBase> selectedList = GetAllSectionSelectedControls();
            ControlBase mainSelectedControl = null;
            foreach (ControlBase curControl in selectedList)
            {
                if (curControl.ControlSelector.ControlSelectedMode == ControlSeletedMode.MainSelected)
                {
                    mainSelectedControl = curControl;
                    break;
                }
            }
            if (mainSelectedControl == null)
            {
                return;
            }
            if (!exact)
            {
                moveX *= 50;
                moveY *= 50;
            }

            IHasControls iHaveControlBase = mainSelectedControl.ParentElement as IHasControls;
            if (iHaveControlBase == null)
            {
                return;
            }
            
            List<ControlBase> targetControlList = GetSelectedControls(iHaveControlBase.ControlList, false);
            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();
            foreach (ControlBase curControl in targetControlList)
            {
                // Controls inside table cells are skipped and keep their position.
                if (curControl.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell)
                {
                    continue;
                }

                // Location is parent-relative, so the offset is applied to it directly and then
                // clamped by PreventControlMoveOutline. A change is queued even if clamping leaves
                // the position unchanged.
                Point movedTargetControlPoint = curControl.Location;
                movedTargetControlPoint.Offset(new Point(moveX, moveY));
                movedTargetControlPoint = PreventControlMoveOutline(curControl, movedTargetControlPoint);
                ControlBase clonedControl;
                if (curControl is SpreadSelectBase)
                {
                    clonedControl = curControl.Clone(true) as ControlBase;
                }
                else
                {
                    clonedControl = curControl.Clone() as ControlBase;
                }
                clonedControl.Location = movedTargetControlPoint;
                ChangeCommandInfo changeInfo = new ChangeCommandInfo(curControl, clonedControl);
                chageGroupList.Add(changeInfo);
            }
            if (chageGroupList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(chageGroupList);
            }
            Invalidate();
            UpdatePropertyGrid();
        }

        /// <summary>
        /// Applies a mouse move of every selected control by the distance from the start point to
        /// the last moving point. Example: start (100,100) and moving point (130,90) give an offset
        /// of (30,-10).
        /// </summary>
        private void TransferSelectedControls()
        {
            if (_operationMovingPoint == Point.Empty)
            {
                return;
            }
           
            Point transferredOffset = new Point(_operationMovingPoint.X - _operationStartLocation.X, _operationMovingPoint.Y - _operationStartLocation.Y);         
            List<ControlBase> targetSectionAllSelectedControlsList = GetAllSectionSelectedControls(false);
            List<ChangeCommandInfo> chageGroupList = new List<ChangeCommandInfo>();

            foreach (ControlBase targetControl in targetSectionAllSelectedControlsList)
            {
                // A selected control inside a table cell ends the method here, before
                // ChangeControls, so none of the queued moves are applied and OperatingObject
                // stays set.
                if (targetControl.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell)
                {
                    return;
                }
                Point movedTargetControlPoint = targetControl.Location;
                Point controlOffset = transferredOffset;

                // Holding Alt turns off snapping. Otherwise a per-control copy of the offset goes
                // through GetMagnetPoint with 50 as its last argument, so every control snaps from
                // the raw offset, not from the one snapped for the control before.
                if (!IsAltKeyDown)
                {
                    controlOffset = GetMagnetPoint(targetControl, controlOffset, 50);
                }

                // The snapped offset is added to the parent-relative location and then clamped by
                // PreventControlMoveOutline.
                movedTargetControlPoint.Offset(controlOffset);
                movedTargetControlPoint = PreventControlMoveOutline(targetControl, movedTargetControlPoint);

                ControlBase clonedControl;
                if (targetControl is SpreadSelectBase)
                {
                    clonedControl = targetControl.Clone(true) as ControlBase;
                }
                else
                {
                    clonedControl = targetControl.Clone() as ControlBase;
                }

                // A line moves by shifting both endpoints by the clamped local offset. It is
                // skipped when both endpoints equal those of the clone's OriginObject.
                if (targetControl is LineShape)
                {
                    LineShape clonedLine = (LineShape)clonedControl;
                    Point localLinedOffset = new Point(movedTargetControlPoint.X - targetControl.Location.X, movedTargetControlPoint.Y - targetControl.Location.Y);
                    clonedLine.StartPoint = new Point(clonedLine.StartPoint.X + localLinedOffset.X, clonedLine.StartPoint.Y + localLinedOffset.Y);
                    clonedLine.EndPoint = new Point(clonedLine.EndPoint.X + localLinedOffset.X, clonedLine.EndPoint.Y + localLinedOffset.Y);
                    if (((LineShape)clonedLine.OriginObject).StartPoint.Equals(clonedLine.StartPoint) && ((LineShape)clonedLine.OriginObject).EndPoint.Equals(clonedLine.EndPoint))
                    {
                        continue;
                    }
                }
                else
                {
                    clonedControl.Location = movedTargetControlPoint;
                }
                // Any control whose location is unchanged after snapping and clamping is left out
                // of the batch.
                if (targetControl.Location.Equals(clonedControl.Location))
                {
                    continue;
                }
                ChangeCommandInfo changeInfo = new ChangeCommandInfo(targetControl, clonedControl);
                chageGroupList.Add(changeInfo);
            }
            if (chageGroupList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(chageGroupList);
            }
                              
            OperatingObject = null;
            Invalidate();
            UpdatePropertyGrid();                      
        }


        /// <summary>
        /// Returns the resize marker under the mouse for the active design type. Background design
        /// checks the background. Foreground checks the header, then the current page, then the
        /// footer, and the first hit wins. Template checks only the current page. Null event args
        /// or any other design type give null.
        /// </summary>
        public ResizeMarker GetResizeMarker(MouseEventArgs e)
        {
            if (e == null)
            {
                return null;
            }
            ResizeMarker resultResizeMarker = null;

            if (IsDesignType == DesignType.Background)
            {
                resultResizeMarker = FindResizeMarker(e, FormElement.Background.ControlList);                
            }
            else if (IsDesignType == DesignType.Foreground)
            {
                resultResizeMarker = FindResizeMarker(e, FormElement.Header.ControlList);
                if (resultResizeMarker == null)
                {
                    resultResizeMarker = FindResizeMarker(e, FormElement.Body.PageList[CurrentPageIndex - 1].ControlList);
                }
                if (resultResizeMarker == null)
                {
                    resultResizeMarker = FindResizeMarker(e, FormElement.Footer.ControlList);
                }                    
            }
            else if (IsDesignType == DesignType.Template && resultResizeMarker == null)
            {
                resultResizeMarker = FindResizeMarker(e, FormElement.Body.PageList[CurrentPageIndex - 1].ControlList); 
            }
            
            return resultResizeMarker;
        }

        /// <summary>
        /// Works like GetResizeMarker but finds relocate markers. In template design it checks the
        /// background before the current page.
        /// </summary>
        public RelocateMarker GetRelocateMarker(MouseEventArgs e)
        {
            if (e == null)
            {
                return null;
            }
            RelocateMarker resultRelocateMarker = null;

            if (IsDesignType == DesignType.Background)
            {
                resultRelocateMarker = FindRelocateMarker(e, FormElement.Background.ControlList);
            }
            else if (IsDesignType == DesignType.Foreground)
            {
                resultRelocateMarker = FindRelocateMarker(e, FormElement.Header.ControlList);
                if (resultRelocateMarker == null)
                {
                    resultRelocateMarker = FindRelocateMarker(e, FormElement.Body.PageList[CurrentPageIndex - 1].ControlList);
                }
                if (resultRelocateMarker == null)
                {
                    resultRelocateMarker = FindRelocateMarker(e, FormElement.Footer.ControlList);
                }
            }
            else if (IsDesignType == DesignType.Template)
            {
                resultRelocateMarker = FindRelocateMarker(e, FormElement.Background.ControlList);
                if (resultRelocateMarker == null)
                {
                    resultRelocateMarker = FindRelocateMarker(e, FormElement.Body.PageList[CurrentPageIndex - 1].ControlList);
                }
            }

            return resultRelocateMarker;
        }
        /// <summary>
        /// Reports false when no design child window is found.
        /// </summary>
        public bool IsDynamicValueView()
        {
            var childWindow = GetDesignChildWindow(this);
            
            return childWindow != null && childWindow.IsDynamicValueView;
        }       

        /// <summary>
        /// Searches depth-first. A hit inside a child list or a table cell returns at once, while a
        /// direct hit is only recorded and can be replaced by a later control in the same list.
        /// </summary>
        public RelocateMarker FindRelocateMarker(MouseEventArgs e, List<ControlBase> controlList)
        {
            RelocateMarker resultRelocateMarker = null;

            foreach (ControlBase curControl in controlList)
            {
                if (curControl.ControlList.Count > 0)
                {
                    RelocateMarker ret = FindRelocateMarker(e, curControl.ControlList);
                    if (ret != null)
                    {
                        return ret;
                    }
                }
                if (curControl is TableLayout)
                {
                    TableLayout pt = curControl as TableLayout;
                    // Only the cell under the pointer is searched. The pixel mouse point is
                    // converted to decimillimeters at the current ZoomRate and made relative to
                    // the table's absolute location before GetTargetCell is called.
                    Point parentRelMousePoint = Unit.Pixel2Decimillimeter(e.Location, ZoomRate);
                    parentRelMousePoint.X = parentRelMousePoint.X - pt.AbsoluteLocation.X;
                    parentRelMousePoint.Y = parentRelMousePoint.Y - pt.AbsoluteLocation.Y;
                    Cell beHavedCell = pt.GetTargetCell(parentRelMousePoint);
                    if (beHavedCell != null)
                    {
                        RelocateMarker ret = FindRelocateMarker(e, beHavedCell.ControlList); 
                        if (ret != null)
                        {
                            return ret;
                        }
                    }
                }
                // A direct hit needs three things: the marker rectangle contains the raw pixel
                // mouse point, the control is selected in some mode, and the control is not itself
                // inside a Cell.
                if (curControl.RelocateMarker != null)
                {
                    if (curControl.RelocateMarker.MarkerRect.Contains(e.Location)
                        && curControl.ControlSelector.ControlSelectedMode != ControlSeletedMode.None
                        && !(curControl.ParentElement is Cell)
                        && curControl.RelocateMarker != null)
                    {
                        resultRelocateMarker = curControl.RelocateMarker;
                    }
                }
            }
               
            return resultRelocateMarker;
        }


    }

}
