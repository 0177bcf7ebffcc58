/*
 * Handles editing on the design surface: finding the resize marker under the mouse, deleting
 * selected or given controls, changing the selection, and placing a control chosen in the toolbox.
 * Mouse positions are divided by the zoom rate and turned into decimillimeter points. Each point
 * is then resolved to a section (background, header, current body page or footer) and, inside it,
 * to a container such as a group box, table cell, select control or external group. Additions and
 * deletions are sent to the design child window, after which the page is invalidated and
 * UpdateEditingUI refreshes the editing state. Toolbox state is shared through TheApp application
 * variables: the selected control type, the add target and the cursor. New controls get an id made
 * of the type name plus the first free number across all pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.Service;
using ZalraRia.Exceptions;
using log4net;
using System.Drawing.Drawing2D;
using GroupBox = ZalraRia.eForm.Base.Controls.GroupBox;
using RadioButton = ZalraRia.eForm.Base.Controls.RadioButton;
using CheckBox = ZalraRia.eForm.Base.Controls.CheckBox;

namespace ZalraRia.eForm.Base
{
    public partial class PageDesign : PageViewBase
    {
        #region ** FindResizeMarker - 리사이즈 마커를 찾는다.
        /// <summary>
        /// Searches the tree depth first for the marker under the mouse. Nested child lists are
        /// searched first, then the controls of the table cell under the pointer, and only then the
        /// control's own markers. A hit in a nested list is returned at once. A hit among a
        /// control's own markers is only kept, so a later control in the same list can replace it
        /// and the last match wins. Returns null when nothing is hit.
        /// </summary>
        private ResizeMarker FindResizeMarker(MouseEventArgs e, List<ControlBase> controlList)
        {
            ResizeMarker resizeMaker = null;

            foreach (ControlBase control in controlList)
            {
                if (control.ControlList.Count > 0)
                {
                    ResizeMarker findResizeMarker = FindResizeMarker(e, control.ControlList);
                    if (findResizeMarker != null)
                    {
                        return findResizeMarker;
                    }
                }

                if (control is TableLayout)
                {
                    TableLayout tableLayout = control as TableLayout;
                    // - 배치관리에 섹션 정보가 없기때문에 여기서 변수를 추가하여 테이블레이아웃의 절대좌표를 제외한 마우스 포인트를 인자로 대입
                    Point point = GetZoomMouseDecimillimeterAbsPoint(e);
                    // Cell lookup works in table-relative decimillimeters, so the zoomed absolute
                    // point is shifted by the table's AbsoluteLocation; e.g. a pointer at (1200,
                    // 800) over a table at (1000, 500) looks up the cell at (200, 300).
                    point.X = point.X - tableLayout.AbsoluteLocation.X;
                    point.Y = point.Y - tableLayout.AbsoluteLocation.Y;
                    Controls.TableInnerType.Cell cell = tableLayout.GetTargetCell(point);

                    if (cell != null)
                    {
                        ResizeMarker findResizeMarker = FindResizeMarker(e, cell.ControlList);
                        if (findResizeMarker != null)
                        {
                            return findResizeMarker;
                        }
                    }
                }

                if (control.ControlSelector != null)
                {
                    if (control.ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                    {
                        // A control whose parent is a table cell contributes no markers of its own
                        // at this point, even when it is selected.
                        if ((control.ParentElement as Controls.TableInnerType.Cell) == null)
                        {
                            foreach (ResizeMarker marker in control.ControlSelector.ResizeMarkers)
                            {
                                // Markers are tested against the raw pixel location of the event,
                                // not the zoom-converted point. Each rectangle is widened by 3 on
                                // every side, so a click just outside the drawn marker still
                                // counts.
                                Rectangle rect = marker.MarkerRect;
                                rect.Inflate(3, 3);

                                if (rect.Contains(e.Location))
                                {
                                    resizeMaker = marker;
                                }
                            }
                        }
                    }
                }

            }
            return resizeMaker;
        }
        #endregion

        #region ** DeleteSelectedControls - 선택된 컨트롤을 삭제한다.
        /// <summary>
        /// 선택된 컨트롤을 삭제한다.
        /// </summary>
        public void DeleteSelectedControls()
        {
            // Collects one delete command per selected control across every section in view and
            // hands them all to the design window in a single DeleteControls call. If an ordered
            // input control was among them, the input order of the remaining controls is then
            // renumbered.
            List<DeleteControlCommandInfo> deleteInfoList = new List<DeleteControlCommandInfo>();
            List<ControlBase> selectedControlList = null;
            DeleteControlCommandInfo deleteInfo = null;

            SectionElementBase[] sections = null;

            // The sections searched depend on the design mode: the background only, or header,
            // current body page and footer, or in template mode just the current body page.
            // CurrentPageIndex is 1-based, hence the -1.
            if (IsDesignType == ValueTypes.DesignType.Background)
            {
                sections = new SectionElementBase[] { FormElement.Background };
            }
            else if (IsDesignType == ValueTypes.DesignType.Foreground)
            {
                sections = new SectionElementBase[] {FormElement.Header,
                                                     FormElement.Body.PageList[CurrentPageIndex - 1],
                                                     FormElement.Footer};
            }
            else if (IsDesignType == ValueTypes.DesignType.Template)
            {
                sections = new SectionElementBase[] { FormElement.Body.PageList[CurrentPageIndex - 1] };
            }

            bool bolIsDeleteEasyInputControl = false;
            foreach (SectionElementBase section in sections)
            {
                selectedControlList = GetSelectedControls(section.ControlList, true);
                if (FormDocument != null)
                {
                    // While an external group is being edited, a selection that contains an
                    // ExternalGroup cancels the whole delete. The method returns before any
                    // command is sent, even for sections already gathered.
                    if (FormDocument.CurrentEditExternalGroup != null && CheckTypeToTargetControls("ExternalGroup", selectedControlList))
                    {
                        return;
                    }
                }

                foreach (ControlBase targetControl in selectedControlList)
                {
                    deleteInfo = new DeleteControlCommandInfo();
                    // The parent becomes the receiver of the delete command, so each selected
                    // control's ParentElement must implement IHasControls or this cast throws.
                    deleteInfo.Receiver = (IHasControls)targetControl.ParentElement;
                    deleteInfo.DeleteControl = targetControl;
                    deleteInfoList.Add(deleteInfo);

                    // Only a control with a positive InputControlOrder makes renumbering
                    // necessary; deleting controls whose order is 0 leaves the order of the rest
                    // untouched.
                    if (targetControl is IEasyInput && (targetControl as IEasyInput).InputControlOrder > 0)
                    {
                        bolIsDeleteEasyInputControl = true;
                    }
                }
            }

            if (deleteInfoList.Count > 0)
            {
                object obj = null;
                var designChildWindow = GetDesignChildWindow(this);
                // The object returned by DeleteControls is handed on to the ChangeControls call
                // below.
                obj = designChildWindow.DeleteControls(deleteInfoList, obj, true);

                if (bolIsDeleteEasyInputControl)
                {
                    List<ControlBase> inputControls = null;
                    if (FormDocument != null)
                    {
                        // While an external group is being edited only the group's own controls
                        // are renumbered; otherwise the input controls of all sections are.
                        if (FormDocument.CurrentEditExternalGroup != null)
                        {
                            inputControls = GetInputControls((this.FormDocument.CurrentEditExternalGroup as ExternalGroup).GetAllControls(null));
                        }
                        else
                        {
                            inputControls = GetInputControls(GetAllSectionControls(true, true, false));
                        }
                    }
                    else
                    {
                        inputControls = GetInputControls(GetAllSectionControls(true, true, false));
                    }

                    List<ChangeCommandInfo> modifyInfoList = InitializeInputOrder(inputControls);
                    if (modifyInfoList.Count > 0)
                    {
                        designChildWindow.ChangeControls(modifyInfoList, obj);
                    }
                }

                Invalidate();
                UpdateEditingUI(false);
            }
        }

        /// <summary>
        /// Builds one change command per input control, pairing the control with a clone whose
        /// InputControlOrder is its 1-based position in the list; e.g. three controls get orders 1,
        /// 2 and 3. The originals stay untouched; applying the changes is up to the caller. A null
        /// list yields an empty result.
        /// </summary>
        private List<ChangeCommandInfo> InitializeInputOrder(List<ControlBase> inputControls)
        {
            List<ChangeCommandInfo> modifyInfoList = new List<ChangeCommandInfo>();
            if (inputControls == null)
            {
                return modifyInfoList;
            }

            int order = 1;
            foreach (ControlBase targetControl in inputControls)
            {
                ChangeCommandInfo modifyInfo = new ChangeCommandInfo();

                modifyInfo.BeforeChangeElement = targetControl;
                ControlBase newControl = null;
                // SpreadSelectBase controls are cloned through the Clone(true) overload, all other
                // controls through Clone().
                if (targetControl is SpreadSelectBase)
                {
                    newControl = targetControl.Clone(true) as ControlBase;
                }
                else
                {
                    newControl = targetControl.Clone() as ControlBase;
                }
                // The counter advances for every control in the list, so a control that is not
                // IEasyInput still uses up a number.
                if (targetControl is IEasyInput)
                {
                    (newControl as IEasyInput).InputControlOrder = order;
                }
                modifyInfo.AfterChangeElement = newControl;

                modifyInfoList.Add(modifyInfo);

                order++;
            }

            return modifyInfoList;
        }
        #endregion

        #region ** DeleteTargetControl - 지정한 컨트롤을 삭제한다.
        /// <summary>
        /// 지정한 컨트롤을 삭제한다.
        /// </summary>
        public void DeleteTargetControl(ControlBase targetControlToDelete)
        {
            // Deletes one given control through the same DeleteControls path as a multi-selection
            // delete, using its ParentElement as the receiver. Unlike DeleteSelectedControls it
            // does no input-order renumbering.
            List<DeleteControlCommandInfo> deleteInfoList = new List<DeleteControlCommandInfo>();
            DeleteControlCommandInfo deleteInfo = null;

            SectionElementBase[] sections = null;

            if (IsDesignType == ValueTypes.DesignType.Background)
            {
                sections = new SectionElementBase[] { FormElement.Background };
            }
            else if (IsDesignType == ValueTypes.DesignType.Foreground)
            {
                sections = new SectionElementBase[] {FormElement.Header,
                                                     FormElement.Body.PageList[CurrentPageIndex - 1],
                                                     FormElement.Footer};
            }
            else if (IsDesignType == ValueTypes.DesignType.Template)
            {
                sections = new SectionElementBase[] { FormElement.Body.PageList[CurrentPageIndex - 1] };
            }


            deleteInfo = new DeleteControlCommandInfo();
            deleteInfo.Receiver = (IHasControls)targetControlToDelete.ParentElement;
            deleteInfo.DeleteControl = targetControlToDelete;
            deleteInfoList.Add(deleteInfo);

            if (deleteInfoList.Count > 0)
            {
                var designChildWindow = GetDesignChildWindow(this);
                designChildWindow.DeleteControls(deleteInfoList, null, true);

                Invalidate();
                UpdateEditingUI(false);
            }
        }
        #endregion

        #region ** SelectControls - 마우스로 클릭한 컨트롤을 선택한다.

        /// <summary>
        /// 마우스로 클릭한 컨트롤을 선택한다.
        /// </summary>
        private bool SelectControls(Point mouseDmmPoint, ControlBase targetControl)
        {
            // A click on an unselected control without Ctrl or Shift clears every selection and
            // makes the clicked control the single, main selection.
            if (targetControl.ControlSelector.ControlSelectedMode == ControlSeletedMode.None && IsMultiSelectState == false)
            {
                ReleaseControlSelected(null);
                targetControl.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
            }
            else
            {
                // An ExternalGroup that is not edit-locked is passed to ReleaseControlSelected as
                // its argument, and the method returns at once, skipping the multi-select handling
                // below.
                if ((targetControl is ExternalGroup) && (targetControl as ExternalGroup).IsEditLock == false)
                {
                    ReleaseControlSelected(targetControl);
                    Invalidate();
                    UpdateEditingUI(false);
                    return true;
                }

                // In every other case each other selected control is demoted to Selected, so
                // exactly one control, the clicked one, ends up MainSelected. For example, with A
                // main and B selected, Ctrl-clicking C leaves A and B Selected and C MainSelected.
                // Clicking the already selected B makes B main.
                foreach (ControlBase control in GetAllSectionSelectedControls(true))
                {
                    if (targetControl != control)
                    {
                        control.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                    }
                }

                targetControl.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
            }
            Invalidate();
            UpdateEditingUI(false);
            return true;
        }

        /// <summary>
        /// Marks the listed controls as selected with one of them as main, without clearing
        /// selections outside the list. A mainSelectedControl that is not in the list is not
        /// marked.
        /// </summary>
        public void SetSelectControls(List<ControlBase> selectedTargetControls, ControlBase mainSelectedControl)
        {
            foreach (ControlBase control in selectedTargetControls)
            {
                if (control == mainSelectedControl)
                {
                    control.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
                }
                else
                {
                    control.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                }
            }
            Invalidate();
            UpdateEditingUI(false);
        }
        /// <summary>
        /// Marks one control as main selected; every other control keeps the selection mode it had.
        /// </summary>
        public void SetSelectControl(ControlBase mainSelectedControl)
        {
            mainSelectedControl.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
            
            Invalidate();
            UpdateEditingUI(false);
        }

        /// <summary>
        /// True while Ctrl or Shift is held, read from Control.ModifierKeys at the moment of the
        /// call rather than from an event.
        /// </summary>
        private bool IsMultiSelectState
        {
            get
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control ||
                        (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// For each control that has children, clears the selection of all its descendants,
        /// including controls inside table cells. The control itself is passed as the control to
        /// exclude, so its own mode stays as it is.
        /// </summary>
        private void ReleaseChildControlSelected(List<ControlBase> excludeControl)
        {
            foreach (ControlBase control in excludeControl)
            {
                if (control.ControlList.Count > 0)
                {
                    ReleaseChildControlSelected(control, control.ControlList);
                }
            }
        }

        #region - ReleaseChildControlSelected(ControlBase excludeControl, List<ControlBase> controls)
        /// <summary>
        /// Walks the list recursively and sets every control except excludeControl to None. Table
        /// layouts are also descended through their cells; other containers are descended through
        /// ControlList.
        /// </summary>
        private void ReleaseChildControlSelected(ControlBase excludeControl, List<ControlBase> controls)
        {
            foreach (ControlBase control in controls)
            {
                if (control is TableLayout)
                {
                    ReleaseTableLayoutChildControlSelected(excludeControl, control as TableLayout);
                }

                if (excludeControl != control)
                {
                    control.ControlSelector.ControlSelectedMode = ControlSeletedMode.None;
                }

                if (control.ControlList.Count > 0)
                {
                    ReleaseChildControlSelected(excludeControl, control.ControlList);
                }
            }
        }

        /// <summary>
        /// Visits every Cell of every row and clears the selection of the controls in it; CellBase
        /// entries that are not a Cell are skipped.
        /// </summary>
        private void ReleaseTableLayoutChildControlSelected(ControlBase excludeControl, TableLayout tableLayout)
        {
            foreach (Controls.TableInnerType.Row row in tableLayout.Rows)
            {
                foreach (Controls.TableInnerType.CellBase cellBase in row.Cells)
                {
                    Controls.TableInnerType.Cell cell = cellBase as Controls.TableInnerType.Cell;
                    if (cell != null)
                    {
                        foreach (ControlBase contorl in cell.ControlList)
                        {
                            if (cell.ControlList.Count > 0)
                            {
                                ReleaseChildControlSelected(excludeControl, cell.ControlList);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #region ** AddNewControl - 선택된 컨트롤을 추가한다.
        /// <summary>
        /// 인자로 받은 좌표 포인트를 데시밀리미터 좌표 포인트로 변경하여 반환한다.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Point GetZoomMouseDecimillimeterAbsPoint(MouseEventArgs e)
        {
            // Divides the pixel position by the zoom rate, rounds to whole pixels and converts to
            // decimillimeters. For example, at _zoomRate 2.0 an e.X of 301 gives 150.5, which
            // Math.Round turns into 150 by rounding to even.
            return Unit.Pixel2Decimillimeter(new Point((int)Math.Round(((double)e.X) / _zoomRate), (int)Math.Round(((double)e.Y) / _zoomRate)), 1);
        }

        /// <summary>
        /// Same conversion for a point that does not come from a mouse event.
        /// </summary>
        private Point GetZoomMouseDecimillimeterAbsPoint(Point point)
        {
            return Unit.Pixel2Decimillimeter(new Point((int)Math.Round(((double)point.X) / _zoomRate), (int)Math.Round(((double)point.Y) / _zoomRate)), 1);
        }

        /// <summary>
        /// 인자로 받은 좌표 포인트를 기준으로 새로운 컨트롤을 추가한다.
        /// </summary>
        /// <param name="mousePoint"></param>
        /// <returns></returns>
        private bool AddNewControl(Point mousePoint)
        {
            // Places a control of the toolbox's selected type at mousePoint. It resolves the
            // section and the control under the point, picks the container to receive the new
            // control, and checks the add target and the toolbox type. It then creates the
            // control, adds it through DesignChildWindowRef and passes it to
            // ReleaseControlSelected. Returns false when the point is outside every section, a
            // warning is shown, or creation is cancelled.
            SectionElementBase section = GetSectionByMousePoint(mousePoint);
            if (section == null) return false;

            ControlBase targetControl = GetTargetControl(section.ControlList, mousePoint, false, true);

            ControlBase originalTargetControl = targetControl;

            // Over a table, the control inside the cell under the point is preferred as container,
            // but only if it implements IChildAddable and the toolbox type fits it; otherwise the
            // table itself stays the target.
            if (targetControl is TableLayout)
            {
                targetControl = GetTableLayoutTargetControl(targetControl as TableLayout, mousePoint, true);

                if (targetControl == null)
                {
                    targetControl = originalTargetControl;
                }
                else if (targetControl is IChildAddable)
                {
                    Type controlType = GetToolboxControlType();

                    // Check boxes go only into a CheckSelect, and a CheckSelect takes nothing but
                    // check boxes; e.g. dropping a Label onto a CheckSelect in a cell falls back
                    // to the table. RadioButton and RadioSelect follow the same pairing below.
                    if ((controlType.Name.Equals("CheckBox") && !(targetControl is CheckSelect))
                        || (!controlType.Name.Equals("CheckBox") && (targetControl is CheckSelect)))
                    {
                        targetControl = originalTargetControl;
                    }
                    else if ((controlType.Name.Equals("RadioButton") && !(targetControl is RadioSelect))
                        || (!controlType.Name.Equals("RadioButton") && (targetControl is RadioSelect)))
                    {
                        targetControl = originalTargetControl;
                    }
                }
                else
                {
                    targetControl = originalTargetControl;
                }
            }

            // A non-null AddNewTarget restricts adding to that one control. Any other target
            // clears the selection, shows a warning and aborts before anything is created.
            object addNewTarget = TheApp.GetAppVariable(AppVariableKeys.AddNewTarget);
            if (addNewTarget != null && addNewTarget != targetControl)
            {
                // 선택 해제
                ReleaseControlSelected(null);

                MessageBox.Show(Resources.msg_warn_base_02, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            Type toolboxControlType = GetToolboxControlType();
            // When the toolbox holds PageDesign.DummyControl as its type, a warning is shown
            // instead of creating a control.
            if (toolboxControlType.Equals(typeof(PageDesign.DummyControl)))
            {
                // 선택 해제
                ReleaseControlSelected(null);

                MessageBox.Show(Resources.msg_warn_base_01, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            ControlBase newControl = CreateNewControl(toolboxControlType);

            // CreateNewControl returns null when the table row and column prompt was cancelled.
            if (newControl == null)
            {
                return false;
            }

            // Group boxes, table layouts (unless the new control is itself a table), external
            // groups, and select controls receiving their matching item act as containers.
            // Anything else, including a point over no control at all, is added straight to the
            // section.
            if (targetControl is GroupBox
                || (targetControl is RadioSelect && newControl is RadioButton)
                || (targetControl is CheckSelect && newControl is CheckBox)
                || (((targetControl is TableLayout) && !(newControl is TableLayout)) || (targetControl is ExternalGroup)))
            {
                // Container placement uses the point relative to the target's absolute location;
                // e.g. mouse (1500, 900) over a group box at (1000, 500) gives (500, 400).
                var absPoint = new Point(mousePoint.X - targetControl.AbsoluteLocation.X,
                                         mousePoint.Y - targetControl.AbsoluteLocation.Y);

                // 확장그룹 및 확장그룹포함 개체들이 추가될 list 
                List<ControlBase> insertControlList = null;
                object receiver = null;
                // An edit-locked external group takes no children. The control is placed into the
                // section as in the plain branch further down, except that
                // UpdatePageTableAllTransmissionModeUI is not called.
                if ((targetControl is ExternalGroup) && (targetControl as ExternalGroup).IsEditLock)
                {
                    Point point = mousePoint;
                    // RectInPage is subtracted to turn the page point into coordinates relative to
                    // the section.
                    point.Offset((section.RectInPage.X * -1), (section.RectInPage.Y * -1));

                    newControl.ParentElement = section;
                    newControl.Location = point;
                    SetAddNewContrlLocationAndSize(newControl, section);

                    // A new line starts at the control's location and ends 200 to the right of it,
                    // so it is drawn horizontal.
                    if (newControl is LineShape)
                    {
                        (newControl as LineShape).StartPoint = newControl.Location;
                        (newControl as LineShape).EndPoint = new Point(newControl.Location.X + 200, newControl.Location.Y);
                    }

                    DesignChildWindowRef.AddNewControl(section.ControlList, newControl, null);

                    ReleaseControlSelected(newControl);
                    return true;
                }
                else if ((targetControl as IChildAddable).InitializeNewControl(absPoint,
                                                    newControl,
                                                    out insertControlList,
                                                    ref receiver))
                {
                    // After InitializeNewControl has filled insertControlList and receiver, a null
                    // list is treated as a failed add: the selection is cleared and false is
                    // returned.
                    if (insertControlList == null)
                    {
                        ReleaseControlSelected(null);
                        return false;
                    }

                    // A new item inside a matching select control is passed to that select's
                    // SetDuplicateRadioButtonValueChange or SetDuplicateCheckBoxValueChange before
                    // it is added.
                    if (newControl is RadioButton && targetControl is RadioSelect)
                    {
                        (targetControl as RadioSelect).SetDuplicateRadioButtonValueChange(newControl as RadioButton);
                    }

                    if (newControl is CheckBox && targetControl is CheckSelect)
                    {
                       (targetControl as CheckSelect).SetDuplicateCheckBoxValueChange(newControl as CheckBox);
                    }

					//그룹박스의 경우 캡션을 NO
					if (newControl is GroupBox)
                    {
                        (newControl as GroupBox).UseCaption = false;
                    }

                    // Fitting is skipped when the target is a table; otherwise the size is clamped
                    // against the new control's ParentElement.
                    SetAddNewContrlLocationAndSize(newControl, targetControl);

                    // The list and receiver chosen by InitializeNewControl are passed on, so the
                    // control is added wherever the container decided.
                    DesignChildWindowRef.AddNewControl(insertControlList, newControl, receiver);

                    //TableLayout명 + 라디오를 라벨 텍스트로 바로 변하도록 아래 함수를 호출.
                    DesignChildWindowRef.UpdatePageTableAllTransmissionModeUI();

                    ReleaseControlSelected(newControl);
                    return true;
                }
            }
            else
            {
                // Plain placement: the control becomes a direct child of the section at the
                // section-relative point.
                var point = mousePoint;
                point.Offset((section.RectInPage.X * -1), (section.RectInPage.Y * -1));

                newControl.ParentElement = section;
                newControl.Location = point;
                SetAddNewContrlLocationAndSize(newControl, section);

                if (newControl is LineShape)
                {
                    (newControl as LineShape).StartPoint = newControl.Location;
                    (newControl as LineShape).EndPoint = new Point(newControl.Location.X + 200, newControl.Location.Y);
                }

                DesignChildWindowRef.AddNewControl(section.ControlList, newControl, null);
                DesignChildWindowRef.UpdatePageTableAllTransmissionModeUI();
            }

            // The new control is passed to ReleaseControlSelected, as in the other paths that add
            // a control.
            ReleaseControlSelected(newControl);
            return true;
        }

        /// <summary>
        /// Clamps the new control's size to the size of its ParentElement and then moves it inside
        /// the outline with PreventControlMoveOutline; e.g. a 500 x 300 control in a parent of 400
        /// x 1000 becomes 400 x 300. A TableLayout target skips all of this.
        /// </summary>
        private void SetAddNewContrlLocationAndSize(ControlBase newControl, DocumentElementBase target)
        {
            if (!(target is TableLayout))
            {
                // - 최초 추가될 컨트롤의 사이즈를 cell안에 넘치지 않도록 수정.
                Size parentSize = GetParentSize(newControl.ParentElement);
                Size size = new Size();
                size = newControl.Size;

                if (parentSize.Width < size.Width)
                {
                    size.Width = parentSize.Width;
                }

                if (parentSize.Height < size.Height)
                {
                    size.Height = parentSize.Height;
                }

                newControl.Size = size;

                // A new table has its rows, columns and cell locations rebuilt after the resize,
                // so they follow the clamped size.
                if (newControl is TableLayout)
                {
                    (newControl as TableLayout).SetRowsAndColumn();
                    (newControl as TableLayout).SetLocationOfAllCell();
                }

                newControl.Location = PreventControlMoveOutline(newControl, newControl.Location);
            }
        }
        #endregion

        #region ** GetParentSize - 부모의 사이즈를 구한다.
        /// <summary>
        /// Returns the space a child can use. For a control this is its own size, minus the caption
        /// height for a group box that shows a caption; for a section it is the form size less
        /// margins. A parent that is neither a control nor a section yields an empty size.
        /// </summary>
        private Size GetParentSize(DocumentElementBase parent)
        {
            Size parentSize = new Size();

            if (parent is ControlBase)
            {
                parentSize = ((ControlBase)parent).Size;

                GroupBox groupbox = parent as GroupBox;
                if (groupbox != null
                    && groupbox.UseCaption == true)
                {
                    // Caption height is the font size converted from points and rounded up, so a
                    // fractional 35.3 takes 36 off the height.
                    float dmmFontHeight = Unit.Pt2Decimillimeter(groupbox.Font.Size);
                    parentSize.Height -= (int)Math.Ceiling(dmmFontHeight);
                }
            }
            else if (parent is SectionElementBase)
            {
                // Header and footer heights count only when the current page uses them, and they
                // only affect the body page height.
                int headerHeight = 0;
                int footerHeight = 0;

                if (FormElement.Body.PageList[CurrentPageIndex - 1].UseHeader)
                {
                    headerHeight = FormElement.Header.Height;
                }

                if (FormElement.Body.PageList[CurrentPageIndex - 1].UseFooter)
                {
                    footerHeight = FormElement.Footer.Height;
                }

                // Every section gets the form width less the horizontal margin; a section of a
                // type not listed below keeps height 0.
                parentSize.Width = FormElement.Size.Width - FormElement.Margin.Horizontal;

                if (parent is Header)
                {
                    parentSize.Height = ((Header)parent).Height;
                }
                else if (parent is Page)
                {
                    // For example, form height 2970 with header 300, footer 200 and vertical
                    // margin 200 leaves 2270 for the page.
                    parentSize.Height = FormElement.Size.Height
                                         - (headerHeight + footerHeight + FormElement.Margin.Vertical);
                }
                else if (parent is Footer)
                {
                    parentSize.Height = ((Footer)parent).Height;
                }
                else if (parent is Background)
                {
                    parentSize.Height = FormElement.Size.Height - FormElement.Margin.Vertical;
                }
            }

            return parentSize;
        }
        #endregion

        #region - UpdateCustomDialogControl	
        /// <summary>
        /// Forwards to the design window's refresh of the custom dialog control UI, and does
        /// nothing while no design window is set.
        /// </summary>
        public void UpdateCustomDialogControl()
        {
            if (this.DesignChildWindowRef != null)
            {
                this.DesignChildWindowRef.UpdateCustomDialogControlUI();
            }
        }
        #endregion

        #region - UpdateExternalUsercontrol	
        /// <summary>
        /// Same forwarding for the external user control UI.
        /// </summary>
        public void UpdateExternalUsercontrol()
        {
            if (this.DesignChildWindowRef != null)
            {
                this.DesignChildWindowRef.UpdateExternalUsercontrolUI();
            }
        }
        #endregion

        #region - UpdateDataServiceTemplateControl
        /// <summary>
        /// 데이터서비스 템플릿 UI를 갱신한다.
        /// </summary>
        public void UpdateDataServiceTemplateControl()
        {
            // Forwards with false as the argument to UpdateDataServiceTemplateUI.
            if (this.DesignChildWindowRef != null)
            {
                this.DesignChildWindowRef.UpdateDataServiceTemplateUI(false);
            }
        }
        #endregion

        /// <summary>
        /// 좌표에 해당하는 섹션을 구한다.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public SectionElementBase GetSectionByMousePoint(Point point, bool withHeaderFooterDesign = false)
        {
            // Background design always returns the background section, whatever the point.
            if (IsDesignType == ValueTypes.DesignType.Background)
            {
                return FormElement.Background;
            }
            
            // withDesign is true when the caller asked for it or IsHeaderFooterDesign is on, while
            // withHeaderFooterDesign itself stays false in the latter case; the branch below
            // depends on that difference.
            var withDesign = (withHeaderFooterDesign == false) ? IsHeaderFooterDesign : withHeaderFooterDesign;
            
            if (IsDesignType == ValueTypes.DesignType.Foreground || IsDesignType == ValueTypes.DesignType.Template)
            {
                Page page = FormElement.Body.PageList[CurrentPageIndex - 1];
                // While adding or pasting, header and footer are checked before the body page,
                // each only if the page uses it, so where rectangles meet the header or footer
                // wins.
                if (IsAddNewControlState || _isPasteControls)
                {
                    if (page.UseHeader)
                    {
                        if (FormElement.Header.RectInPage.Contains(point))
                        {
                            return FormElement.Header;
                        }
                    }

                    if (page.UseFooter)
                    {
                        if (FormElement.Footer.RectInPage.Contains(point))
                        {
                            return FormElement.Footer;
                        }
                    }

                    if (FormElement.Body.PageList[CurrentPageIndex - 1].RectInPage.Contains(point))
                    {
                        return FormElement.Body.PageList[CurrentPageIndex - 1];
                    }
                }
                else if (withDesign)
                {
                    if (page.UseHeader)
                    {
                        if (FormElement.Header.RectInPage.Contains(point))
                        {
                            return FormElement.Header;
                        }
                    }

                    if (page.UseFooter)
                    {
                        if (FormElement.Footer.RectInPage.Contains(point))
                        {
                            return FormElement.Footer;
                        }
                    }

                    // In header/footer design the body page matches only when the caller passed
                    // withHeaderFooterDesign itself. With only IsHeaderFooterDesign on, a point in
                    // the body gives null.
                    if (withHeaderFooterDesign)
                    {
                        if (FormElement.Body.PageList[CurrentPageIndex - 1].RectInPage.Contains(point))
                        {
                            return FormElement.Body.PageList[CurrentPageIndex - 1];
                        }
                    }
                }
                else
                {
                    // In normal design only the current body page can be hit.
                    if (FormElement.Body.PageList[CurrentPageIndex - 1].RectInPage.Contains(point))
                    {
                        return FormElement.Body.PageList[CurrentPageIndex - 1];
                    }
                }
            }

            // Null when no section contains the point, or for a design type not handled above.
            return null;
        }

        #region ** Properties
        /// <summary>
        /// 이 데자인 화면을 표시하고 있는 MdiChildWindow.
        /// </summary>
        private IDesignChildWindow DesignChildWindowRef
        {
            // Set elsewhere; AddNewControl, CreateNewControl and the command handlers use it
            // directly, while the Update forwarders test it for null first.
            get;
            set;
        }
        #endregion

        #region ** CreateNewControl - 새로운 컨트롤을 생성한다.
        /// <summary>
        /// Builds a new control from _defaultControlInfo by the toolbox type name and gives it a
        /// fresh id. Tables first ask the design window for their row and column counts through the
        /// shared _tableLayoutRowCount and _tableLayoutColCount fields. A row count of -1 means the
        /// prompt was cancelled, and null is returned.
        /// </summary>
        private ControlBase CreateNewControl(Type controlType)
        {
            ControlBase newControl = null;

            if (controlType.Name.Equals("TableLayout"))
            {
                DesignChildWindowRef.GetTableRowCol(ref _tableLayoutRowCount, ref _tableLayoutColCount);

                // 사용차가 취소를 눌렀을 경우
                if (_tableLayoutRowCount == -1)
                {
                    return newControl;
                }

                newControl = _defaultControlInfo.GetMatchControl(controlType.Name, _tableLayoutRowCount, _tableLayoutColCount) as ControlBase;
                newControl.Id = GetNewControlId(controlType.Name);
            }
            else if ((controlType.Name.Equals("CheckSelect")) || (controlType.Name.Equals("RadioSelect")))
            {
                newControl = _defaultControlInfo.GetMatchControl(controlType.Name, 0, 0) as ControlBase;
                newControl.Id = GetNewControlId(controlType.Name);

                // Items of a new select are not in the document yet, so the select's own
                // ControlList is passed as extra used ids. Ids already given to earlier items are
                // seen by later ones, so each item gets a distinct number.
                foreach (ControlBase childControl in newControl.ControlList)
                {
                    childControl.Id = GetNewControlId(childControl.ControlType.ToString(), newControl.ControlList);
                }
                // Tables get no default value; select and other controls show their id as their
                // text.
                SetNewControlDefaultValue(newControl);
            }
            else
            {
                newControl = _defaultControlInfo.GetMatchControl(controlType.Name, 0, 0) as ControlBase;
                newControl.Id = GetNewControlId(controlType.Name);

                SetNewControlDefaultValue(newControl);
            }

            return newControl;
        }

        /// <summary>
        /// Text edits and labels get the id as Value, images get it as Text; controls of other
        /// types are left unchanged.
        /// </summary>
        private void SetNewControlDefaultValue(ControlBase newControl)
        {
            string newControlId = newControl.Id;

            if (newControl is TextEditBase)
            {
                (newControl as TextEditBase).Value = newControlId;
            }
            else if (newControl is LabelBase)
            {
                (newControl as LabelBase).Value = newControlId;
            }
            else if (newControl is ImageBase)
            {
                (newControl as ImageBase).Text = newControlId;
            }
        }

        /// <summary>
        /// 페이지 내에서 <paramref name="checkControlId"/>에 해당하는 문서 요소의 Id가 있는지 검사한다. 
        /// </summary>
        /// <param name="checkControlId">검사할 문서 요소 Id</param>
        /// <returns></returns>
        private bool GetOverlapControlId(string checkControlId, List<ControlBase> insertControlList = null)
        {
            // True when the id is already taken: the optional extra list is checked first, then
            // every control of every page and section.
            List<ControlBase> pageControlList = GetAllPagesAllSectionControls(true, true, true, true);
            if (insertControlList != null)
            {
                foreach (ControlBase targetControl in insertControlList)
                {
                    if (checkControlId.Equals(targetControl.Id))
                    {
                        return true;
                    }
                }
            }
            foreach (ControlBase control in pageControlList)
            {
                if (checkControlId.Equals(control.Id))
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// 입력된 컨트롤 타입명의 뒤에 1씩 숫자를 늘려가면서 문서의 모든 컨트롤 ID를 비교하여 현재 페이지에 존재하지 않는 ID가 나오면 해당 ID를 반환한다.
        /// </summary>
        /// <param name="sourecControlId">컨트롤을 Id로 사용할 타입명.</param>
        /// <returns>새롭게 반환된 컨트롤 Id</returns>
        /// <exception cref="ZalraRia.Exceptions.UserException">사용 가능한 컨트롤 Id를 찾지 못한 경우</exception>
        public string GetNewControlId(string sourecControlId, List<ControlBase> insertControlList = null)
        {
            // 이미 사용 중인 Id가 담길 리스트
            List<string> validIdList = new List<string>();

            // 모든 Id를 순회하여 사용 중인 Id를 모은다.
            foreach (ControlBase control in GetAllPagesAllSectionControls(true, true, true, true))
            {
                // Ids of controls in every page and section are gathered first, then those in the
                // optional list, into one list of used ids.
                validIdList.Add(control.Id);
            }
            if (insertControlList != null)
            {
                foreach (ControlBase control in insertControlList)
                {
                    validIdList.Add(control.Id);
                }
            }

            // Tries the type name plus 1, 2 and so on up to 9998, and returns the first candidate
            // not in use; e.g. with Label1 and Label3 taken, Label2 is returned. If all are taken,
            // a UserException is thrown.
            for (int i = 1; i < 9999; i++)
            {
                string newControlId = string.Format("{0}{1}", sourecControlId, i);

                if (!validIdList.Contains(newControlId))
                {
                    return newControlId;
                }
            }

            throw new UserException(Resources.msg_exception_base_05);
        }

        /// <summary>
        /// 입력된 컨트롤 타입명의 뒤에 1씩 숫자를 늘려가면서 문서의 모든 컨트롤 ID를 비교하여 현재 페이지에 존재하지 않는 ID가 나오면 해당 ID를 반환한다.
        /// </summary>
        /// <param name="sourecControlId">컨트롤을 Id로 사용할 타입명.</param>
        /// <returns>새롭게 반환된 컨트롤 Id</returns>
        /// <exception cref="ZalraRia.Exceptions.UserException">사용 가능한 컨트롤 Id를 찾지 못한 경우</exception>
        public string GetNewControlIdInNameList(string sourecControlId, List<string> insertControlNameList = null)
        {
            // 이미 사용 중인 Id가 담길 리스트
            List<string> validIdList = new List<string>();

            // 모든 Id를 순회하여 사용 중인 Id를 모은다.
            foreach (ControlBase control in GetAllPagesAllSectionControls(true, true, true, false))
            {
                // Unlike GetNewControlId, the last flag passed to GetAllPagesAllSectionControls is
                // false here, and the extra used ids arrive as plain names instead of controls.
                validIdList.Add(control.Id);
            }
            if (insertControlNameList != null)
            {
                foreach (string controlName in insertControlNameList)
                {
                    validIdList.Add(controlName);
                }
            }

            for (int i = 1; i < 9999; i++)
            {
                string newControlId = string.Format("{0}{1}", sourecControlId, i);

                if (!validIdList.Contains(newControlId))
                {
                    return newControlId;
                }
            }

            throw new UserException(Resources.msg_exception_base_05);
        }
        #endregion

        #region ** GetDesignChildWindow - 디자인 화면의 MDIChild 폼을 구한다.
        /// <summary>
        /// Walks up the WinForms Parent chain, starting at start's parent, and returns the first
        /// IDesignChildWindow found, or null when the chain ends; start itself is never tested.
        /// </summary>
        internal IDesignChildWindow GetDesignChildWindow(Control start)
        {
            if (start.Parent == null) return null;
            if (start.Parent is IDesignChildWindow)
            {
                return start.Parent as IDesignChildWindow;
            }
            else
            {
                return GetDesignChildWindow(start.Parent);
            }
        }
        #endregion

        #region ** Function::PrivateFunction - GetToolboxControlType // 툴박스에서 지정한 컨트롤 타입을 구한다.
        /// <summary>
        /// Null when no toolbox type is selected; IsAddNewControlState depends on exactly that.
        /// </summary>
        private Type GetToolboxControlType()
        {
            return TheApp.GetAppVariable(AppVariableKeys.SelectedControlType) as Type;
        }
        #endregion

        #region ** Function::PrivateFunction - ReleaseToolboxControlSelect // ToolBox에서 선택된 컨트롤 타입을 초기화 한다.
        /// <summary>
        /// Clears the toolbox choice: default cursor, no add target and no type. Afterwards
        /// IsAddNewControlState is false.
        /// </summary>
        private void ReleaseToolboxControlSelect()
        {
            TheApp.SetAppVariable(AppVariableKeys.SelectedControlCursor, Cursors.Default);
            TheApp.SetAppVariable(AppVariableKeys.AddNewTarget, null);
            TheApp.SetAppVariable(AppVariableKeys.SelectedControlType, null);
        }
        #endregion

        #region ** Function::PrivateFunction - IsAddNewControl // 새로운 컨트롤 추가 상태인지 체크한다.
        public bool IsAddNewControlState
        {
            get
            {
                if (GetToolboxControlType() == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #region ** EventHandler::TheApp_OnChangeAppVariable
        private void TheApp_OnChangeAppVariable(object sender, ChangeAppVarialbeEventArgs e)
        {
            // Only changes of SelectedControlCursor are acted on, by passing the new cursor to
            // SetCursor; other keys are ignored.
            AppVariableKeys key = e.Key;
            switch (key)
            {
                case AppVariableKeys.SelectedControlCursor:
                    Cursor cursor = e.Value as Cursor;
                    SetCursor(cursor);
                    break;
            }
        }
        #endregion

        #region ** EventHandler::TheApp_OnCommandUndo // 뒤로가기 버튼 클릭시 작동 메서드(실행취소)
        private void TheApp_OnCommandUndo(object sender, EventArgs e)
        {
            // Only the active page in the active MDI child reacts, so other open designs leave the
            // command alone.
            if (false == IsActive)
            {
                return;
            }

            if (false == this.DesignChildWindowRef.IsActiveMdiChild)
            {
                return;
            }
            // Table cell parent links are rebuilt after an undo, before the editing state and the
            // property grid are refreshed.
            UpdateAllTableCellParent();
            UpdateEditingUI(false);
        }
        #endregion

        #region ** EventHandler::TheApp_OnCommandRedo // 앞으로 가기 버튼 클릭시 작동 메서드(다시실행)
        /// <summary>
        /// Applies the same guards and the same refresh as undo.
        /// </summary>
        private void TheApp_OnCommandRedo(object sender, EventArgs e)
        {
            if (false == IsActive)
            {
                return;
            }

            if (false == this.DesignChildWindowRef.IsActiveMdiChild)
            {
                return;
            }
            UpdateAllTableCellParent();
            UpdateEditingUI(false);
        }
        #endregion

        #region ** TheApp_OnChangePropertyGrid //
        /// <summary>
        /// After a property grid change, the table cell parent links are rebuilt and the editing UI
        /// refreshed. Unlike undo and redo, the page is then also repainted; the same activity
        /// guards apply.
        /// </summary>
        private void TheApp_OnChangePropertyGrid(object sender, EventArgs e)
        {
            if (false == IsActive)
            {
                return;
            }

            if (false == this.DesignChildWindowRef.IsActiveMdiChild)
            {
                return;
            }

            UpdateAllTableCellParent();
            UpdateEditingUI(false);
            Invalidate();
        }
        #endregion
    }
}
