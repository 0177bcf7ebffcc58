/*
 * Handles keyboard shortcuts on the page designer and keeps the editing toolbar in step with the
 * current selection. ProcessCmdKey is the entry point for keys. It defers to default handling
 * until the form has loaded or while a child control has focus. Otherwise a lone selected control
 * may claim the key first, document shortcuts go to DesignChildWindowRef, and the remaining keys
 * drive copy, paste, tab, arrows, Delete and F2. Style copying stores a cloned source in
 * _pasteStyleControl, which a later PasteStyleControl call reads. Edits are sent as command lists
 * to GetDesignChildWindow(this), and the UpdateEditingUI methods publish selection summaries
 * through TheApp.SetAppVariable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.ValueTypes;
using CheckBox = ZalraRia.eForm.Base.Controls.CheckBox;
using RadioButton = ZalraRia.eForm.Base.Controls.RadioButton;
using GroupBox = ZalraRia.eForm.Base.Controls.GroupBox;

namespace ZalraRia.eForm.Base
{
    public partial class PageDesign
    {
        /// <summary>
        /// 단축키와 방향키 처리를 위해 오버라이드한 것이다.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Until loading has finished, every key takes the normal WinForms route and no
            // designer command can act on a half-built page.
            if (!FormLoadComplete)
                return base.ProcessCmdKey(ref msg, keyData);

            // When a child control holds focus, keys go to it the usual way instead of being read
            // as commands on the designer selection.
            if (ActiveControl != null)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            List<ControlBase> sectionSelectedControls = GetAllSectionSelectedControls(true);

            // Only a single selected control gets first refusal. If it reports isAllowed, the key
            // is consumed here and none of the designer shortcuts below run for it.
            if (sectionSelectedControls.Count == 1)
            {
                bool isAllowed = false;
                sectionSelectedControls[0].OnProcessCmdKey(msg, keyData, out isAllowed);
                if (isAllowed)
                    return true;
            }

            // Cases match the whole key value, modifiers included. Ctrl+Shift+Z does not match
            // Ctrl+Z; it falls through to the default branch.
            switch (keyData)
            {
                // These document-level shortcuts are passed to the owning design window and
                // reported as handled, so base processing never sees them.
                case Keys.Control | Keys.Space:
                case Keys.Control | Keys.PageUp:
                case Keys.Control | Keys.PageDown:
                case Keys.Control | Keys.N:
                case Keys.Control | Keys.O:
                case Keys.Control | Keys.S:
                case Keys.Control | Keys.Y:
                case Keys.Control | Keys.Z:
                    DesignChildWindowRef.ProcessCommandKey(ref msg, keyData);
                    return true;
                case Keys.Control | Keys.C:
                    CopyControls();
                    return true;
                case Keys.Control | Keys.X:
                    CutControls();
                    return true;
                // Ctrl+V and Alt+V both paste and differ only in the flag given to
                // PasteFromClipBoard.
                case Keys.Control | Keys.V:
                    PasteFromClipBoard(false);
                    return true;
                case Keys.Alt | Keys.V:
                    PasteFromClipBoard(true);
                    return true;
                // These Ctrl+Shift combinations also belong to the design window and are forwarded
                // unchanged.
                case Keys.Shift | Keys.Control | Keys.B:
                case Keys.Shift | Keys.Control | Keys.C:
                case Keys.Shift | Keys.Control | Keys.D:
                case Keys.Shift | Keys.Control | Keys.F:
                case Keys.Shift | Keys.Control | Keys.N:
                case Keys.Shift | Keys.Control | Keys.R:
                case Keys.Shift | Keys.Control | Keys.S:
                case Keys.Shift | Keys.Control | Keys.T:
                case Keys.Shift | Keys.Control | Keys.V:
                    DesignChildWindowRef.ProcessCommandKey(ref msg, keyData);
                    return true;
                default:
                    // Anything not matched above is split into a bare key plus Ctrl and Shift
                    // flags, so one switch can serve every modifier combination.
                    Keys pureKeyData = Keys.None;
                    bool isWithControlKey = false;
                    bool isWithShiftKey = false;
                    if ((keyData & Keys.Control) == Keys.Control)
                        isWithControlKey = true;
                    if ((keyData & Keys.ControlKey) == Keys.ControlKey)
                        isWithControlKey = true;
                    if ((keyData & Keys.Shift) == Keys.Shift)
                    {
                        isWithShiftKey = true;
                        // Any Shift combination repaints the canvas before the key itself is
                        // handled.
                        Invalidate();                       
                    }
                    // Strips Control, Alt and Shift from the value. For example Shift+Ctrl+Left
                    // becomes Keys.Left, with isWithShiftKey and isWithControlKey both true.
                    pureKeyData = keyData & ~Keys.Control;
                    pureKeyData &= ~Keys.Alt;
                    pureKeyData &= ~Keys.Shift;

                    switch (pureKeyData)
                    {
                        // Modifiers are already stripped, so Tab and Shift+Tab both move the main
                        // selection forward.
                        case Keys.Tab:
                            SetSelectedNextControlByTabOrder();
                            return true;
                        case Keys.Left:
                        case Keys.Right:
                        case Keys.Up:
                        case Keys.Down:
                            // Handled: on Mono a dialog key would move the focus off the canvas.
                            ProcessArrowKey(pureKeyData, isWithShiftKey, isWithControlKey);
                            return true;
                        // Delete and F2 use break rather than return true, so after the action the
                        // key still reaches base.ProcessCmdKey.
                        case Keys.Delete:
                            DeleteSelectedControls();
                            break;
                        case Keys.F2:
                            SetSelectedEditingControl();
                            break;
                    }
                    break;
            }

            // Keys this method did not consume, plus Delete and F2, end up in default WinForms
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 스타일 붙여넣기
        /// </summary>
        public void PasteStyleControl()
        {
            // Does nothing until CopyStyleControl has stored a source clone.
            if (_pasteStyleControl != null)
            {
                List<ControlBase> sectionSelectedControls = GetAllSectionSelectedControls(true);
                // An empty selection clears the stored style, so further pastes do nothing until a
                // style is copied again.
                if (sectionSelectedControls.Count == 0)
                {
                    _pasteStyleControl = null;
                    return;
                }

                List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();
                // Style properties are copied by name. Source and target may be different control
                // types and share whichever of these names both declare.
                string[] propertyNames = new string[] {@"BorderDashStyle", @"BorderColor"
                    , @"BorderWidth", @"BorderVisible", @"BackgroundColor", @"BackgroundColorVisible"
                    , "Margin", "Font", "ForeColor", "LettersSpace", "LinesSpace"
                    , @"VerticalAlign" ,@"HorizontalAlign" ,@"FontUnderLineVisible",@"FontStrikeoutVisible"};
                List<PropertyInfo> properties = new List<PropertyInfo>();
                for (int i = 0; i < propertyNames.Length; i++)
                {
                    // Names the source type does not declare are dropped here and never copied.
                    PropertyInfo prop = _pasteStyleControl.GetType().GetProperty(propertyNames[i]);
                    if (prop != null)
                    {
                        properties.Add(prop);
                    }
                }
                foreach (ControlBase control in sectionSelectedControls)
                {
                    // CheckSelect, RadioSelect and TableLayout controls never receive a pasted
                    // style.
                    if (!control.ControlType.Equals(@"CheckSelect")
                        && !control.ControlType.Equals(@"RadioSelect")
                        && !control.ControlType.Equals(@"TableLayout"))
                    {
                        // The live control is left untouched. The clone gets the new values, and
                        // the original and clone are paired in a ChangeCommandInfo for the design
                        // window to apply.
                        ControlBase pastedControl = control.Clone() as ControlBase;
                        bool isChanged = false;

                        foreach (PropertyInfo info in properties)
                        {
                            // Looked up on the target's own type, because the target may lack a
                            // property the source has.
                            PropertyInfo newProperty = pastedControl.GetType().GetProperty(info.Name);
                            if (newProperty != null)
                            {
                                object value = info.GetValue(_pasteStyleControl, null);
                                newProperty.SetValue(pastedControl, value, null);
                                // Counted as a change whenever a matching property exists, even if
                                // the value was already equal.
                                isChanged = true;
                            }
                        }
                        if (isChanged)
                            changeCommandInfoList.Add(new ChangeCommandInfo(control, pastedControl));
                    }
                }
                // All changed controls go to the design window in one ChangeControls call,
                // followed by a single toolbar refresh.
                if (changeCommandInfoList.Count > 0)
                {
                    GetDesignChildWindow(this).ChangeControls(changeCommandInfoList, null);
                    UpdateEditingUI(false);
                }
            }
        }

        /// <summary>
        /// 스타일 복사
        /// </summary>
        /// <returns>다른 컨트롤에 스타일을 붙여넣을 수 있는지 여부</returns>
        public bool CopyStyleControl()
        {
            // Needs exactly one selected control. With zero or several it returns false and keeps
            // whatever style was stored before.
            List<ControlBase> sectionSelectedControls = GetAllSectionSelectedControls(true);
            if (sectionSelectedControls.Count == 1)
            {
                // Stores a clone rather than the selected control itself, and PasteStyleControl
                // reads property values from that clone.
                _pasteStyleControl = sectionSelectedControls[0].Clone() as ControlBase;
                return true;
            }
            return false;
        }

        /// <summary>
        /// F2키로 선택된 컨트롤을 편집 상태로 함.
        /// </summary>
        private void SetSelectedEditingControl()
        {
            List<ControlBase> sectionSelectedControls = GetAllSectionSelectedControls(true);
            // F2 acts only when exactly one control is selected.
            if (sectionSelectedControls.Count > 1 || sectionSelectedControls.Count == 0)
                return;
            ControlBase selectedControl = sectionSelectedControls[0];
            // Text-editable controls other than DatePicker get a simulated left double-click at
            // their absolute location, reusing the mouse double-click path into editing.
            if (selectedControl is IEditingTextDesign && !(selectedControl is DatePicker))
            {
                UseCheckMouseEventArgs e = null;
                e = new UseCheckMouseEventArgs(
                    MouseButtons.Left, 1,
                    selectedControl.AbsoluteLocation.X,
                    selectedControl.AbsoluteLocation.Y, 0);
                selectedControl.InvokeOnMouseDoubleClick(e);
            }
            else if (selectedControl is CheckBox || selectedControl is RadioButton)
            {
                // Check boxes and radio buttons send the double-click to their parent, at their
                // Location rather than AbsoluteLocation. Nothing happens if the parent is not a
                // ControlBase.
                UseCheckMouseEventArgs e = null;
                ControlBase parentControl = selectedControl.ParentElement as ControlBase;
                e = new UseCheckMouseEventArgs(
                    MouseButtons.Left, 1,
                    selectedControl.Location.X,
                    selectedControl.Location.Y, 0);
                if (parentControl != null)
                {
                    parentControl.InvokeOnMouseDoubleClick(e);
                }
            }
        }

        /// <summary>
        /// TAB Key로 선택된 컨트롤 다음을 메인 선택으로 함.
        /// </summary>
        private void SetSelectedNextControlByTabOrder()
        {
            List<ControlBase> sectionSelectedControls = GetAllSectionSelectedControls(true);
            ControlBase mainSelectedControl = null;
            // Finds the control marked MainSelected. Without one, Tab does nothing.
            foreach (ControlBase control in sectionSelectedControls)
            {
                if (control.ControlSelector.ControlSelectedMode == ControlSeletedMode.MainSelected)
                {
                    mainSelectedControl = control;
                    break;
                }
            }
            if (mainSelectedControl == null)
            {
                return;
            }
            // Tab order is the order of the main control's siblings in its parent's ControlList.
            // Without an IHasControls parent, Tab does nothing.
            IHasControls parentHasControlsControl = mainSelectedControl.ParentElement as IHasControls;
            if (parentHasControlsControl == null)
            {
                return;
            }

            // If this returns more than one control, the main mark rotates inside that set and the
            // others stay Selected. Example: [A, B(main), C] becomes A and B Selected, C
            // MainSelected. The i++ skips the new main so the else branch cannot demote it.
            List<ControlBase> radioButtonControls = GetSelectedControls(parentHasControlsControl.ControlList, false);
            if (radioButtonControls.Count > 1)
            {
                for (int i = 0; i < radioButtonControls.Count; i++)
                {
                    if (radioButtonControls[i] == mainSelectedControl)
                    {
                        radioButtonControls[i].ControlSelector.ControlSelectedMode =
                            ControlSeletedMode.Selected;
                        // On the last element the main mark wraps to index 0. Index 0 was already
                        // set to Selected earlier in the loop, and this overwrite promotes it.
                        if (i + 1 == radioButtonControls.Count)
                        {
                            radioButtonControls[0].ControlSelector.ControlSelectedMode =
                                ControlSeletedMode.MainSelected;
                        }
                        else
                        {
                            radioButtonControls[i + 1].ControlSelector.ControlSelectedMode =
                                ControlSeletedMode.MainSelected;
                            i++;
                        }
                    }
                    else
                    {
                        radioButtonControls[i].ControlSelector.ControlSelectedMode =
                            ControlSeletedMode.Selected;
                    }
                }
            }
            else
            {
                // Otherwise this walks every sibling in the parent's list. Every sibling is set to
                // None, and only the next one becomes MainSelected, so the selection moves to a
                // single control.
                radioButtonControls = parentHasControlsControl.ControlList;

                for (int i = 0; i < radioButtonControls.Count; i++)
                {
                    if (radioButtonControls[i] == mainSelectedControl)
                    {
                        radioButtonControls[i].ControlSelector.ControlSelectedMode =
                            ControlSeletedMode.None;
                        if (i + 1 == radioButtonControls.Count)
                        {
                            // When wrapping, an ExternalGroup at index 0 is passed over. Example:
                            // [G(ExternalGroup), A, B(main)] leaves G and B None and makes A
                            // MainSelected.
                            if (radioButtonControls[0] is ExternalGroup)
                            {
                                radioButtonControls[1].ControlSelector.ControlSelectedMode =
                                    ControlSeletedMode.MainSelected;
                            }
                            else
                            {
                                radioButtonControls[0].ControlSelector.ControlSelectedMode =
                                    ControlSeletedMode.MainSelected;
                            }
                        }
                        else
                        {
                            radioButtonControls[i + 1].ControlSelector.ControlSelectedMode =
                                ControlSeletedMode.MainSelected;
                            i++;
                        }
                    }
                    else
                    {
                        radioButtonControls[i].ControlSelector.ControlSelectedMode =
                            ControlSeletedMode.None;
                    }
                }
            }
            // Selection state changed outside the normal selection calls, so the toolbar is
            // refreshed and the canvas repainted here.
            UpdateEditingUI(false);
            Invalidate();
        }

        /// <summary>
        /// 방향키에 대해 처리한다.
        /// </summary>
        private void ProcessArrowKey(Keys pureKeyData, bool withShiftKey, bool withControlKey)
        {
            // Shift resizes and a plain arrow moves. Each key becomes a unit step (dx, dy) with y
            // growing downward, so Up is (0, -1) and Shift+Left resizes by (-1, 0). The Ctrl flag
            // is passed through unchanged.
            if (withShiftKey)
            {
                switch (pureKeyData)
                {
                    case Keys.Up:
                        ResizeSelectedControlsByArrowKey(0, -1, withControlKey);
                        break;
                    case Keys.Down:
                        ResizeSelectedControlsByArrowKey(0, 1, withControlKey);
                        break;
                    case Keys.Left:
                        ResizeSelectedControlsByArrowKey(-1, 0, withControlKey);
                        break;
                    case Keys.Right:
                        ResizeSelectedControlsByArrowKey(1, 0, withControlKey);
                        break;
                }
            }
            else
            {
                switch (pureKeyData)
                {
                    case Keys.Up:
                        TransferSelectedControlsByArrowKey(0, -1, withControlKey);
                        break;
                    case Keys.Down:
                        TransferSelectedControlsByArrowKey(0, 1, withControlKey);
                        break;
                    case Keys.Left:
                        TransferSelectedControlsByArrowKey(-1, 0, withControlKey);
                        break;
                    case Keys.Right:
                        TransferSelectedControlsByArrowKey(1, 0, withControlKey);
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps each control in a DeleteControlCommandInfo with the same receiver, sends the whole
        /// batch in one call, then repaints and refreshes the grid. It returns whatever the design
        /// window's DeleteControls returns, and an empty list still makes that call.
        /// </summary>
        internal object DeleteControls(List<ControlBase> controls, IHasControls receiver)
        {
            List<DeleteControlCommandInfo> deleteControlCommandInfoList =
                new List<DeleteControlCommandInfo>();
            foreach (var control in controls)
            {
                DeleteControlCommandInfo deleteControlCommandInfo;
                    deleteControlCommandInfo = new DeleteControlCommandInfo();

                deleteControlCommandInfo.DeleteControl = control;
                deleteControlCommandInfo.Receiver = receiver;
                deleteControlCommandInfoList.Add(deleteControlCommandInfo);
            }
            var returnValue = GetDesignChildWindow(this).DeleteControls(deleteControlCommandInfoList, null, true);
            Invalidate();
            UpdatePropertyGrid();
            return returnValue;
        }

        internal void RadioButtonSelectedChange
            (RadioButton origin, object transUnitObject, DocumentElementBase changedElement)
        {
            // Passes straight through to the design window with no repaint here.
            GetDesignChildWindow(this).RadioButtonSelectedChange(origin, transUnitObject, changedElement);
        }

        internal void ChangeControlValue(IContainsValue control, string changeValue)
        {
            List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();

            // control must also be a ControlBase; otherwise the cast yields null and Clone throws.
            // The clone carries the new value while the live control keeps the old one.
            IContainsValue pastedControl = (control as ControlBase).Clone() as IContainsValue;
            pastedControl.Value = changeValue;
            changeCommandInfoList.Add(new ChangeCommandInfo(control as ControlBase, pastedControl as ControlBase));

            // Submits only when the value actually changes, compared with Equals on the current
            // Value, which must therefore not be null. Repaint and grid refresh happen either way.
            if (!control.Value.Equals(pastedControl.Value))
            {
                GetDesignChildWindow(this).ChangeControls(changeCommandInfoList, null);
            }
            Invalidate();
            UpdatePropertyGrid();
        }

        internal void TableAttributeChange
            (TableLayout tableLayout, string changeType, object transUnitObject = null,
            DocumentElementBase receiverElement = null, DocumentElementBase changedElement = null)
        {
            // Unlike the key-input variant below, this forwarder leaves repainting and grid
            // refresh to the design window.
            GetDesignChildWindow(this).TableAttributeChange(tableLayout, changeType, transUnitObject, receiverElement, changedElement);
        }

        internal void TableKeyInputAttributeChange
            (TableLayout tableLayout, string changeType, Keys keys)
        {
            // After forwarding, the table change is shown by repainting the canvas and refreshing
            // the property grid.
            GetDesignChildWindow(this).TableKeyInputAttributeChange(tableLayout, changeType, keys);
            Invalidate();
            UpdatePropertyGrid();
        }


        internal void TableCellSelectedUpdatePropertyGrid(TableLayout tableLayout)
        {
            // Clears the selection from every other control in the shown sections, then shows the
            // table's selected cells in the grid.
            ReleaseControlSelected(tableLayout);
            UpdatePropertyGridForCell(tableLayout);
        }

        private TableLayout IsSelectedControlsTableCellSelectedCheck(List<ControlBase> selectedControls)
        {
            if (selectedControls.Count > 0)
            {
                // Returns the first selected TableLayout that has at least one selected cell, or
                // null when none has.
                foreach (var documentElementBase in selectedControls)
                {
                    if (documentElementBase is TableLayout && (documentElementBase as TableLayout).SelectedCellList.Count > 0)
                        return documentElementBase as TableLayout;
                }
            }
            return null;
        }

        private void UpdatePropertyGridForCell(TableLayout tableLayout)
        {
            // The grid gets clones of the selected cells, or a clone of the whole table when no
            // cell is selected, so it never holds the live elements.
            List<Cell> selectedCells = tableLayout.SelectedCellList;
            List<DocumentElementBase> objects = new List<DocumentElementBase>();
            if (selectedCells.Count > 0)
            {
                foreach (var documentElementBase in selectedCells)
                {
                    objects.Add(documentElementBase.Clone() as DocumentElementBase);
                }
            }
            else
            {
                objects.Add(tableLayout.Clone() as DocumentElementBase);
            }
            DocumentElementBase[] arr = objects.ToArray();
            // Hands the array to listeners through the DesignSelectChange app variable instead of
            // setting the grid directly.
            TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, arr);
        }

        internal static ControlBase GetChildControlAtAbsPoint(List<ControlBase> controls, Point mousePt,
            List<ControlBase> nowSelectedControls = null)
        {
            ControlBase returnValue = null;

            // Controls that are already selected get first claim on the point, so an overlapped
            // selected control stays the hit target.
            if (nowSelectedControls != null)
            {
                foreach (var nowSelectedControl in nowSelectedControls)
                {
                    // Matches on the simple type name. A selected check box, a radio button, or a
                    // GroupBox or ExternalGroup child ends the selected-control scan entirely,
                    // because break leaves the whole loop, not just this entry.
                    if (nowSelectedControl.GetType().Name.Equals(@"CheckBox")
                        ||
                        nowSelectedControl.GetType().Name.Equals(@"RadioButton")
                        || nowSelectedControl.ParentElement is GroupBox)
                    {
                        break;
                    }
                    if (nowSelectedControl.ParentElement is ExternalGroup)
                    {
                        break;
                    }
                    if (nowSelectedControl.AbsPointInThis(mousePt))
                    {
                        returnValue = nowSelectedControl;
                        return returnValue;
                    }
                }
            }

            // Fallback scan without break, so the last containing control in list order wins. If
            // both A and B in [A, B] contain the point, B is returned.
            foreach (ControlBase control in controls)
            {
                if (control.AbsPointInThis(mousePt))
                {
                    returnValue = control;
                }
            }
            return returnValue;
        }

        private static ControlBase GetTableLayoutChildControlAtAbsPoint(TableLayout tableLayout, Point mousePt)
        {
            // Tables that do not pass events through never yield a child hit.
            if (!tableLayout.IsTransmissionEvent)
                return null;
            // The cell is located with a point relative to the table, but its children are tested
            // with the absolute point. Example: mouse (150, 80) with the table at (100, 50) gives
            // GetTargetCell (50, 30).
            Cell cell = tableLayout.GetTargetCell(Point.Subtract(mousePt,
                                                                 new Size(tableLayout.AbsoluteLocation.X,
                                                                          tableLayout.AbsoluteLocation.Y)));
            if (cell == null)
                return null;

            return GetChildControlAtAbsPoint(cell.ControlList, mousePt);
        }




        /// <summary>
        /// 페이지내 테이블 전체 TransmissionMode 변경
        /// </summary>
        public void PageTableAllTransmissionModeChange(bool isTransmission)
        {
            // Sets the flag on every TableLayout in all sections, found by its ControlType string,
            // and records the page-wide mode in IsPageTableAllTransmissionMode.
            List<ControlBase> controls =
                GetAllSectionControls(true, true, false);
            foreach (var control in controls)
            {
                if (control.ControlType.Equals("TableLayout"))
                {
                    TableLayout tableLayout = control as TableLayout;
                    if (tableLayout != null)
                    {
                        tableLayout.IsTransmissionEvent = isTransmission;
                    }
                }
            }
            IsPageTableAllTransmissionMode = isTransmission;
        }

        /// <summary>
        /// 지정한 컨트롤을 제외하고 선택 상태 풀기
        /// </summary>
        public void ReleaseControlSelected(ControlBase excludeControl)
        {
            SectionElementBase[] sectionElementBases = null;
            // The sections searched depend on the design type. Background uses the background
            // section, Foreground uses header, current body page and footer, and Template uses
            // only the current page. CurrentPageIndex is 1-based, hence the minus one.
            if (IsDesignType == DesignType.Background)
            {
                sectionElementBases = new SectionElementBase[]
				    {
				        FormElement.Background
				    };
            }
            else if (IsDesignType == DesignType.Foreground)
            {
                sectionElementBases = new SectionElementBase[]
				    {
				        FormElement.Header,
				        FormElement.Body.PageList[CurrentPageIndex - 1],
				        FormElement.Footer
				    };
            }
            else if (IsDesignType == DesignType.Template)
            {
                sectionElementBases = new SectionElementBase[]
                {
                    FormElement.Body.PageList[CurrentPageIndex - 1]
                };
            }

            foreach (var sectionElementBase in sectionElementBases)
            {
                ReleaseChildControlSelected(excludeControl, sectionElementBase.ControlList);
            }
            Invalidate();
            UpdateEditingUI(false);
        }

        /// <summary>
        /// 툴바 글꼴, 크기, 글자색 등의 현재 설정값 업데이트
        /// </summary>
        public void UpdateEditingUIFontAndColorEdit()
        {
            // Only the active designer publishes toolbar state, so an inactive page cannot
            // overwrite what the active one shows.
            if (IsActive)
            {
                UpdateEditingUIFontFamilyEdit();
                UpdateEditingUIFontSizeEdit();
                UpdateEditingUIFontStyleCheckBox();
                UpdateEditingUIFontStyleColorEdit();
            }
        }

        /// <summary>
        /// 툴바에 좌우상하 정렬
        /// </summary>
        public void UpdateEditingUITextAlign()
        {
            if (IsActive)
            {
                UpdateEditingUIHorizontalTextAlign();
                UpdateEditingUIVerticalTextAlign();
            }
        }

        private void UpdateEditingUIFontSizeEdit()
        {
            List<ControlBase> controls = GetAllSectionSelectedControls(true);

            // 0 marks "no size seen yet". Sizes are rounded with Math.Round's default to-even
            // rule, so 9.5 and 10.5 both become 10 and count as the same size.
            int fontSize = 0;
            bool isProportion = false;

            foreach (var control in controls)
            {
                if (control is IFontEdit)
                {
                    IFontEdit fontChildControl = control as IFontEdit;
                    if (fontSize == 0)
                    {
                        fontSize = (int)Math.Round(fontChildControl.Font.Size);
                    }
                    else if ((int)Math.Round(fontChildControl.Font.Size) != fontSize)
                    {
                        isProportion = true;
                    }
                }
            }
            // Mixed sizes publish an empty string, an empty selection publishes null, and
            // otherwise the shared rounded size is published.
            if (isProportion)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateFontSize, string.Empty);
            }
            else
            {
                if (controls.Count == 0)
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateFontSize, null);
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateFontSize, fontSize);
                }
            }
        }

        private void UpdateEditingUIFontFamilyEdit()
        {
            List<ControlBase> controls = GetAllSectionSelectedControls(true);

            // The empty string marks "no family seen yet". Families are compared by their Name
            // string.
            string fontFamily = string.Empty;
            bool isProportion = false;

            int controlCount = 0;
            foreach (var control in controls)
            {
                if (control is IFontEdit)
                {
                    controlCount++;
                    IFontEdit fontChildControl = control as IFontEdit;
                    if (string.IsNullOrEmpty(fontFamily))
                    {
                        fontFamily = fontChildControl.Font.FontFamily.Name;
                    }
                    else if (!fontFamily.Equals(fontChildControl.Font.FontFamily.Name))
                    {
                        isProportion = true;
                    }
                }
            }
            // Same convention as font size: an empty string for mixed families, null when no
            // font-editable control is selected, otherwise the common family name.
            if (isProportion)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateFontFamily, string.Empty);
            }
            else
            {
                if (controlCount == 0)
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateFontFamily, null);
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateFontFamily, fontFamily);
                }
            }
        }

        private void UpdateEditingUIFontStyleCheckBox()
        {
            List<ControlBase> controls = GetAllSectionSelectedControls(true);

            // Each flag starts true and is ANDed per font, so it stays set only if every
            // font-editable control has that style.
            bool isBold = true;
            bool isItalic = true;
            bool isUnderline = true;
            bool isStrikeout = true;
            int controlCount = 0;

            foreach (var control in controls)
            {
                if (control is IFontEdit)
                {
                    controlCount++;
                    IFontEdit fontChildControl = control as IFontEdit;
                    isBold &= fontChildControl.Font.Bold;
                    isItalic &= fontChildControl.Font.Italic;
                    isUnderline &= fontChildControl.Font.Underline;
                    isStrikeout &= fontChildControl.Font.Strikeout;
                }
            }
            if (controlCount == 0)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateFontStyle, null);
            }
            else
            {
                // Encodes bold, italic, underline and strikeout as four 0 or 1 digits in that
                // order. Two bold fonts where only one is italic give "1000".
                string keyString = "{0}{1}{2}{3}";

                keyString = string.Format(keyString,
                isBold ? "1" : "0", isItalic ? "1" : "0", isUnderline ? "1" : "0", isStrikeout ? "1" : "0");

                TheApp.SetAppVariable(AppVariableKeys.UpdateFontStyle, keyString);
            }
        }

        private void UpdateEditingUIFontStyleColorEdit()
        {
            List<ControlBase> controls = GetAllSectionSelectedControls(true);

            // Color.Empty marks "no color seen yet". Color.Equals also compares named and
            // known-color state, so Color.Red and an equal ARGB value built with FromArgb count as
            // different.
            Color color = Color.Empty;
            bool isDifferent = false;
            int controlCount = 0;
            foreach (var control in controls)
            {
                if (control is IFontEdit)
                {
                    controlCount++;
                    IFontEdit fontChildControl = control as IFontEdit;
                    if (color == Color.Empty)
                    {
                        color = fontChildControl.ForeColor;
                    }
                    else if (!color.Equals(fontChildControl.ForeColor))
                    {
                        isDifferent = true;
                    }
                }
            }

            // An empty string signals differing colors, and null signals no font-editable control.
            if (isDifferent)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateFontColor, string.Empty);
            }
            else
            {
                if (controlCount == 0)
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateFontColor, null);
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateFontColor, color);
                }
            }
        }

        private void UpdateEditingUIHorizontalTextAlign()
        {
            List<ControlBase> controls = GetAllSectionSelectedControls(true);
            // isSynchronized records whether a first alignment was taken. Left is a real
            // alignment, so the starting value cannot mean "unset".
            bool isSynchronized = false;
            HorizontalAlign editingAlign = HorizontalAlign.Left;
            bool isProportion = false;

            int controlCount = 0;
            foreach (var control in controls)
            {
                if (control is ITextAlign)
                {
                    controlCount++;
                    ITextAlign fontChildControl = control as ITextAlign;
                    if (!isSynchronized)
                    {
                        editingAlign = fontChildControl.HorizontalAlign;
                        isSynchronized = true;
                    }
                    else
                    {
                        if (!editingAlign.Equals(fontChildControl.HorizontalAlign))
                        {
                            isProportion = true;
                        }
                    }
                }
            }
            // An empty string means mixed horizontal alignment and null means no ITextAlign
            // control is selected.
            if (isProportion)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateHorizontalTextAlign, string.Empty);
            }
            else
            {
                if (controlCount == 0)
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateHorizontalTextAlign, null);
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateHorizontalTextAlign, editingAlign);
                }
            }
        }

        private void UpdateEditingUIVerticalTextAlign()
        {
            List<ControlBase> controls = GetAllSectionSelectedControls(true);
            // Same first-value tracking as the horizontal case, with Top as a real starting value
            // rather than a marker.
            bool isSynchronized = false;
            VerticalAlign editingAlign = VerticalAlign.Top;
            bool isProportion = false;

            int controlCount = 0;
            foreach (var control in controls)
            {
                if (control is ITextAlign)
                {
                    controlCount++;
                    ITextAlign fontChildControl = control as ITextAlign;
                    if (!isSynchronized)
                    {
                        editingAlign = fontChildControl.VerticalAlign;
                        isSynchronized = true;
                    }
                    else
                    {
                        if (!editingAlign.Equals(fontChildControl.VerticalAlign))
                        {
                            isProportion = true;
                        }
                    }
                }
            }
            // An empty string means mixed vertical alignment and null means no ITextAlign control
            // is selected.
            if (isProportion)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateVerticalTextAlign, string.Empty);
            }
            else
            {
                if (controlCount == 0)
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateVerticalTextAlign, null);
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.UpdateVerticalTextAlign, editingAlign);
                }
            }
        }

        public void UpdateEditingUIClipboarding()
        {
            // Publishes true when at least one control is selected in any shown section, false
            // otherwise.
            if (GetAllSectionSelectedControls(true).Count == 0)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateClipboarding, false);
            }
            else
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateClipboarding, true);
            }
        }
    }
}
