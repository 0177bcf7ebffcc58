/*
 * Handles the design page's selection feedback and the binding of fields to controls by drag and
 * drop. It turns the ordering and alignment menu items on or off from the current selection, and
 * it publishes clones of the selected controls, the section or the form to the property grid
 * through TheApp app variables. OnDragOver finds the section under the pointer, then the control,
 * then an inner control of a TableLayout. It accepts the drop with Link and a highlight rectangle
 * only when the dragged field kind matches an interface the control implements. OnDragDrop repeats
 * that hit test and passes the field kind and name to BindFieldByDragDrop, which edits a clone and
 * gives old/new pairs to DesignChildWindowRef.ChangeControls. The remaining helpers record move,
 * drag-select and resize points for Invalidate-driven track drawing, choose the cursor and mouse
 * operation mode, and read modifier keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.PlugInIF;
using System.Linq;

namespace ZalraRia.eForm.Base
{
    public partial class PageDesign : PageViewBase
    {
        /// <summary>
        /// 컨트롤 오더링 메뉴 Enabled 업데이트 진행
        /// </summary>
        public void UpdateEditingUIControlOrdering()
        {
            // The main selection decides the menu state; with none, only the app variable is
            // cleared and the four menu items keep whatever Enabled state they had.
            ControlBase control = GetMainSelectedControl();
            if (control == null)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateControlOrdering, false);
                return;
            }
            // The loop needs just one unselected sibling under the same parent: with siblings A, B
            // and C and only A main-selected, B and C are None, so ordering is enabled.
            List<ControlBase> siblingControlList = GetSiblingControlList(control, false);
            bool isSelectControl = false;
            foreach (ControlBase siblingControl in siblingControlList)
            {
                // Ordering is enabled only if some sibling of the main selection is not
                // selected. The main control alone does not count.
                if (siblingControl.ControlSelector.ControlSelectedMode == ControlSeletedMode.None)
                    isSelectControl = true;
            }
            // The app variable and all four ordering items always get the same value, so the
            // shared flag and the menu agree.
            if (isSelectControl)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateControlOrdering, true);
                _toolMenuItemOrderForemost.Enabled = true;
                _toolMenuItemOrderBackmost.Enabled = true;
                _toolMenuItemOrderFore.Enabled = true;
                _toolMenuItemOrderBack.Enabled = true;
            }
            else
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateControlOrdering, false);
                _toolMenuItemOrderForemost.Enabled = false;
                _toolMenuItemOrderBackmost.Enabled = false;
                _toolMenuItemOrderFore.Enabled = false;
                _toolMenuItemOrderBack.Enabled = false;
            }
        }

        /// <summary>
        /// 컨트롤 얼라인 메뉴 Enabled 업데이트 진행
        /// </summary>
        public void UpdateEditingUIControlAlign()
        {
            // Unlike the ordering check, the main control is found by scanning the selections of
            // all sections for MainSelected mode rather than through GetMainSelectedControl; the
            // first match ends the scan.
            List<ControlBase> selectControls = GetAllSectionSelectedControls();

            ControlBase control = null;

            foreach (ControlBase selectControl in selectControls)
            {
                if (selectControl.ControlSelector.ControlSelectedMode == ControlSeletedMode.MainSelected)
                {
                    control = selectControl;
                    break;
                }
            }

            // Without a main selection both align variables are cleared; with one, page horizontal
            // alignment is enabled even when that control is the only selection.
            if (control == null)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateControlAlign, false);
                TheApp.SetAppVariable(AppVariableKeys.UpdatePageHAlign, false);
                return;
            }
            TheApp.SetAppVariable(AppVariableKeys.UpdatePageHAlign, true);

            int count = 0;

            // The siblings come from whichever of three parent kinds holds the main control: a
            // section, a container control or a table cell.
            List<ControlBase> controlList = null;
            if (control.ParentElement is SectionElementBase)
            {
                controlList = (control.ParentElement as SectionElementBase).ControlList;
            }
            else if (control.ParentElement is ControlBase)
            {
                controlList = (control.ParentElement as ControlBase).ControlList;
            }
            else if (control.ParentElement is Cell)
            {
                controlList = (control.ParentElement as Cell).ControlList;
            }

            // Only the Selected mode is counted, so the main control itself is excluded and
            // control alignment needs at least one other selected control under the same parent.
            // Example: main plus two selected siblings gives count 2 and enables all six items,
            // while a lone main selection gives 0 and disables them.
            foreach (ControlBase siblingControl in controlList)
            {
                if (siblingControl.ControlSelector.ControlSelectedMode == ControlSeletedMode.Selected)
                    count++;
            }

            if (count > 0)
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateControlAlign, true);
                _toolMenuItemControlAlignLeft.Enabled = true;
                _toolMenuItemControlAlignCenter.Enabled = true;
                _toolMenuItemControlAlignRight.Enabled = true;
                _toolMenuItemControlAlignTop.Enabled = true;
                _toolMenuItemControlAlignMiddle.Enabled = true;
                _toolMenuItemControlAlignBottom.Enabled = true;
            }
            else
            {
                TheApp.SetAppVariable(AppVariableKeys.UpdateControlAlign, false);
                _toolMenuItemControlAlignLeft.Enabled = false;
                _toolMenuItemControlAlignCenter.Enabled = false;
                _toolMenuItemControlAlignRight.Enabled = false;
                _toolMenuItemControlAlignTop.Enabled = false;
                _toolMenuItemControlAlignMiddle.Enabled = false;
                _toolMenuItemControlAlignBottom.Enabled = false;
            }
        }


        /// <summary>
        /// PropertyGrid 업데이트 (컨트롤 선택/PageSection 선택)
        /// </summary>
        public void UpdatePropertyGrid(bool useBackgroundDesign)
        {
            // The non-short-circuit & evaluates both operands; the background clone is published
            // only when the page is in background design and the caller asks for it, otherwise a
            // clone of the whole form is sent.
            if (IsBackgroundDesign & useBackgroundDesign)
                TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { _formElement.Background.Clone() });
            else
                TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { _formElement.Clone() });
        }

        /// <summary>
        /// CurrentPageIndex is 1-based here, so page 1 maps to PageList[0]; the page entry is cast
        /// to a section and published through the overload below.
        /// </summary>
        public void UpdatePropertyGridByCurrentPage()
        {
            UpdatePropertyGrid((SectionElementBase)FormElement.Body.PageList[CurrentPageIndex - 1]);
        }
        
        /// <summary>
        /// A null section falls back to the remembered SelectedSection, then to the form. A
        /// non-null section first becomes the SelectedSection, so a later call to the parameterless
        /// overload with no controls selected publishes it again.
        /// </summary>
        public void UpdatePropertyGrid(SectionElementBase section)
        {
            if (section == null)
            {
                if (_formElement.ParentElement.SelectedSection != null)
                {
                    TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { (_formElement.ParentElement.SelectedSection as DocumentElementBase).Clone() });
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { _formElement.Clone() });
                }
            }
            else
            {
                _formElement.ParentElement.SelectedSection = section;
                TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { section.Clone() });
            }
        }

        /// <summary>
        /// PropertyGrid 업데이트 (컨트롤 선택/PageSection 선택)
        /// </summary>
        public void UpdatePropertyGrid()
        {
            // 기본 컨트롤
            List<ControlBase> selectControls = GetAllSectionSelectedControls();
            // If any cell is among the selected controls, the grid switches to cell editing for
            // the parent table. Otherwise each selected control is cloned and the whole array is
            // published at once, in the order GetAllSectionSelectedControls returned them.
            if (selectControls.Count > 0)
            {
                // Cell이 하나라도 포함되어 있는지 체크
                TableLayout parentTable = IsSelectedControlsTableCellSelectedCheck(selectControls);
                if (parentTable != null)
                {
                    UpdatePropertyGridForCell(parentTable);
                }
                else
                {
                    List<DocumentElementBase> cloneSelectedControls = new List<DocumentElementBase>();
                    foreach (ControlBase control in selectControls)
                    {
                        cloneSelectedControls.Add(control.Clone() as DocumentElementBase);
                    }
                    DocumentElementBase[] clone = cloneSelectedControls.ToArray();
                    TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, clone);
                }
            }
            else
            {
                // With no control selected, the fallback order matches the section overload called
                // with null: the remembered section first, then the form.
                if (_formElement.ParentElement.SelectedSection != null)
                {
                    TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { (_formElement.ParentElement.SelectedSection as DocumentElementBase).Clone() });
                }
                else
                {
                    TheApp.SetAppVariable(AppVariableKeys.DesignSelectChange, new object[] { _formElement.Clone() });
                }
            }
        }

        /// <summary>
        /// Codes outside the four cases show nothing. Only COMMON calls PrepareContextMenu before
        /// showing; the group box and table layout menus are shown as they are, and COMMON_USER
        /// shows the caller's menu only when one is passed. Location is relative to this page.
        /// </summary>
        internal void ShowContextMenu(string contextMenuCode, Point location, ContextMenuStrip userContextMenu = null)
        {
            switch (contextMenuCode)
            {
                case "COMMON": // 기본 컨트롤일 경우
                    PrepareContextMenu();
                    _contextMenuForControl.Show(this, location);
                    break;
                case "FOR_GROUP_BOX": // 컨트롤이 GroupBox일 경우
                    _contextMenuForGroupBox.Show(this, location);
                    break;
                case "FOR_TABLE_LAYOUT": // 컨트롤이 TableLayout일 경우
                    _contextMenuForTableLayout.Show(this, location);
                    break;
                case "COMMON_USER": // 기본 컨트롤일 경우
                    if (userContextMenu != null)
                    {
                        userContextMenu.Show(this, location);
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks up the ancestors of targetControl, not the control itself, and stops at the first
        /// control whose ControlType equals type. It stores that ancestor in parentControl and
        /// returns true; when nothing matches it returns false and leaves parentControl unchanged.
        /// Example: for a text box in a table cell inside an ExternalGroup, the search climbs from
        /// the cell past the table to the group.
        /// </summary>
        public bool CheckParentToTargetControl(string type, ControlBase targetControl, ref ControlBase parentControl)
        {
            bool ret = false;
            if ((targetControl.ParentElement as DocumentElementBase) is ControlBase)
            {
                if ((targetControl.ParentElement as ControlBase).ControlType.Equals(type))
                {
                    parentControl = (targetControl.ParentElement as ControlBase);
                    return true;
                }

                // A control parent that does not match becomes the new start, so the search
                // continues one level higher.
                ret = CheckParentToTargetControl(type, (targetControl.ParentElement as ControlBase), ref parentControl);
                if (ret)
                    return true;
            }
            else if (targetControl.ParentElement as DocumentElementBase is CellBase)
            {
                // A cell is crossed by taking its ParentElement.ParentElement as the owning
                // control; that owner is passed as the new start, so only its ancestors are
                // compared, not its own type.
                ret = CheckParentToTargetControl(type, ((targetControl.ParentElement as CellBase).ParentElement.ParentElement as ControlBase), ref parentControl);
                if (ret)
                    return true;
            }
            return ret;
        }

        /// <summary>
        /// Returns true as soon as any listed control has exactly the given ControlType, and false
        /// for an empty list; unlike the ancestor search above, parents are not examined.
        /// </summary>
        public bool CheckTypeToTargetControls(string type, List<ControlBase> targetControls)
        {
            bool ret = false;
            foreach (ControlBase control in targetControls)
            {
                if (control.ControlType.Equals(type))
                {
                    return true;
                }
            }

            return ret;
        }

        #region Dataset Field 와 Widget 의 Drag And Drop 관련

        // 이미 컨트롤에 몇가지 타입 중 1개가 바인딩 중일 때, 다시 컨트롤에 다른 타입을 드래그 앤 드랍하면, 바인딩 타입을 체크하여 변경여부를 확인한다.
        private bool BindFieldByOverlapCheck(ControlBase targetControl)
        {
            // The first non-empty binding in the order parameter, transform, script, system names
            // the existing binding, and only that one is cleared below. The three string
            // interfaces are read through casts, while ISystemField is tested with is first, so a
            // control without it counts as having no system binding.
            string type = string.Empty;
            if (!(targetControl as IParameterField).ParameterField.Equals(string.Empty))
            {
                type = "parameter";
            }
            else if (!(targetControl as ITransformField).TransformField.Equals(string.Empty))
            {
                type = "transform";
            }
            else if (!(targetControl as IScriptField).ScriptField.Equals(string.Empty))
            {
                type = "script";
            }
            else if (targetControl is ISystemField && (targetControl as ISystemField).SystemField != SystemFieldType.None)
            {
                type = "system";
            }
            // Returns true only when a binding exists and the user declines to replace it, which
            // makes the caller abandon the drop. On Yes the existing binding is cleared on the
            // given control and false is returned; with no binding, false is returned without a
            // prompt.
            if (!type.Equals(string.Empty))
            {
                if (MessageBox.Show(Resources.msg_info_base_01,
                                Resources.msg_caption_info, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                            == DialogResult.Yes)
                {
                    switch (type)
                    {
                        case "parameter":
                            (targetControl as IParameterField).ParameterField = "";
                            break;
                        case "transform":
                            (targetControl as ITransformField).TransformField = "";
                            break;
                        case "system":
                            (targetControl as ISystemField).SystemField = SystemFieldType.None;
                            break;
                        case "script":
                            (targetControl as IScriptField).ScriptField = "";
                            break;
                    }
                }
                else
                    return true;
            }
            return false;
            
        }

        /// <summary>
        /// Binds fieldName to a clone of targetControl and records the live/clone pair for history.
        /// Changes the caller already prepared, such as clearing an earlier binding of the same
        /// data field, are copied first, so everything reaches ChangeControls in one call with the
        /// earlier changes ahead of the new binding.
        /// </summary>
        private void BindFieldByDragDrop(string fieldType, string fieldName, ControlBase targetControl, List<ChangeCommandInfo> dataChangeList = null)
        {
            // Data Manager에 Data 가 바인딩 된 컨트롤 목록이 이미 있을 경우 => dataChangeList
            List<ChangeCommandInfo> newDataChangeList = new List<ChangeCommandInfo>();
            if (dataChangeList != null)
            {
                for (int i = 0; i < dataChangeList.Count; i++)
                {
                    newDataChangeList.Add(dataChangeList[i]);
                }
            }

            ControlBase tartgetBindControl = null;
            // SpreadSelectBase controls are cloned with Clone(true), and other controls with the
            // parameterless Clone. The clone is edited and paired with the live control in
            // ChangeCommandInfo.
            if (targetControl is SpreadSelectBase)
            {
                tartgetBindControl = targetControl.Clone(true) as ControlBase;
            }
            else
            {
                tartgetBindControl = targetControl.Clone() as ControlBase;
            }

            ChangeCommandInfo changeCommand = null;

            // Data bindings skip the overlap prompt because OnDragDrop already handled duplicate
            // data fields. Other kinds ask before replacing an existing non-data binding, and a No
            // ends here with nothing recorded. The check runs on the clone, so a cleared old
            // binding travels in the same change record as the new one.
            if (!fieldType.Equals("data"))
            {
                if (BindFieldByOverlapCheck(tartgetBindControl)) return;
            }

            // 2015-03-23 : imagebox 컨트롤 속성(ImageLoadType=FieldImage, ImageSource=Base64String) 사용하지 않는 문제 수정
            ImageBox imageBox = tartgetBindControl as ImageBox;
            // Any ImageBox target is set to field-image loading from a Base64 string, whatever the
            // field kind.
            if(imageBox != null)
            {
                imageBox.ImageLoadType = ImageLoadType.FieldImage;
                imageBox.ImageSource = ImageSourceType.Base64String;
            }

            // Each case sets one field on the clone and adds one change. An unrecognised fieldType
            // adds nothing, but ChangeControls still receives the caller's changes and the data
            // service UI is still refreshed.
            switch(fieldType)
            {
                case "data":
                    (tartgetBindControl as IDataField).DataField = fieldName;
                    changeCommand = new ChangeCommandInfo(targetControl, tartgetBindControl);
                    newDataChangeList.Add(changeCommand);
                    break;
                case "parameter":
                    (tartgetBindControl as IParameterField).ParameterField = fieldName;
                    changeCommand = new ChangeCommandInfo(targetControl, tartgetBindControl);
                    newDataChangeList.Add(changeCommand);
                    break;
                case "transform":
                    (tartgetBindControl as ITransformField).TransformField = fieldName;
                    changeCommand = new ChangeCommandInfo(targetControl, tartgetBindControl);
                    newDataChangeList.Add(changeCommand);
                    break;
                case "script":
                    (tartgetBindControl as IScriptField).ScriptField = fieldName;
                    changeCommand = new ChangeCommandInfo(targetControl, tartgetBindControl);
                    newDataChangeList.Add(changeCommand);
                    break;
                // The system field name is parsed back to SystemFieldType by enum name; OnDragDrop
                // produces that name with ToString, so the round trip matches.
                case "system":
                    (tartgetBindControl as ISystemField).SystemField = (SystemFieldType)(Enum.Parse(typeof(SystemFieldType), fieldName));
                    changeCommand = new ChangeCommandInfo(targetControl, tartgetBindControl);
                    newDataChangeList.Add(changeCommand);
                    break;
            }

            // Add history
            DesignChildWindowRef.ChangeControls(newDataChangeList);

            //Data Manager 업데이트
            DesignChildWindowRef.UpdateDataServiceTemplateUI(true);
        }
        #endregion
        /// <summary>
        /// Leaving the page clears the drop highlight and repaints, so no stale rectangle stays on
        /// screen after the drag moves away.
        /// </summary>
        protected override void OnDragLeave(EventArgs e)
        {
            _dropHighlightRect = Rectangle.Empty;
            Invalidate();

            base.OnDragLeave(e);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// Runs repeatedly while a field is dragged over the page. The screen position is converted
        /// to client pixels and then, through the zoom rate, to an absolute point in
        /// decimillimeters (tenths of a millimeter), the unit used to hit-test sections and
        /// controls.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (FormDocument == null) return;
            // Every early return below refuses the drop; only the accepting path sets Link.
            drgevent.Effect = DragDropEffects.None;

            // Compute drop point in client coordinates.

            Point atPoint = new Point(drgevent.X, drgevent.Y);
            Point point = PointToClient(atPoint);            
            Point targetPoint = GetZoomMouseDecimillimeterAbsPoint(point);

            // 그리기가 이루어진 PageSectionElementBase 얻기
            SectionElementBase section = GetSectionByMousePoint(targetPoint);
            // Outside any section the drop is refused, but the previous highlight stays, because
            // neither the reset nor Invalidate runs on this path.
            if(section == null)
            {
                return;
            }
            // PageSectionElementBase를 찾은 다음, PageSection Control범위 안에 있는 Control 찾기
            ControlBase targetControl = GetTargetControl(section.ControlList, targetPoint);
            // The table itself is kept so that a point over the table but over no inner control
            // still targets the table.
            var copyOfTargetControl = targetControl;
            if (targetControl is TableLayout)
            {
                targetControl = GetTableLayoutTargetControl(targetControl as TableLayout, targetPoint, true);
                if (targetControl == null)
                    targetControl = copyOfTargetControl;
            }
            if (targetControl != null)
            {
                // External groups limit drops. Inside a group whose IsEditLock is true the drop is
                // refused. Outside any group the drop is refused while FormDocument has an
                // external group under edit.
                ControlBase parentGroupBox = null;
                CheckParentToTargetControl("ExternalGroup", targetControl, ref parentGroupBox);
                if (parentGroupBox != null)
                {
                    if (parentGroupBox is ExternalGroup)
                    {
                        if ((parentGroupBox as ExternalGroup).IsEditLock)
                            return;
                    }
                }
                else if (parentGroupBox == null)
                {
                    if (FormDocument.CurrentEditExternalGroup != null)
                        return;
                }
                // Each payload kind must meet the interface that can store it, and XmlDataField is
                // also refused in background design. A refusal calls base.OnDragOver and returns
                // before Invalidate, so the highlight from the previous call is not cleared.
                if (drgevent.Data.GetData(typeof(XmlDataField)) != null)
                {
                    if(!(targetControl is IDataField) || IsDesignType == DesignType.Background)
                    {
                        base.OnDragOver(drgevent);
                        return;
                    }
                }
                else if (drgevent.Data.GetData(typeof(ParameterField)) != null)
                {

                    if (!(targetControl is IParameterField))
                    {
                        base.OnDragOver(drgevent);
                        return;
                    }
                }
                else if (drgevent.Data.GetData(typeof(TransformField)) != null)
                {
					if (!(targetControl is ITransformField))
                    {
                        base.OnDragOver(drgevent);
                        return;
                    }
                }
				else if (drgevent.Data.GetData(typeof(ScriptField)) != null)
				{
					if (!(targetControl is IScriptField))
					{
						base.OnDragOver(drgevent);
						return;
					}
				}
				else if (drgevent.Data.GetData(typeof(SystemFieldType)) != null)
                {
                    if (!(targetControl is ISystemField))
                    {
                        base.OnDragOver(drgevent);
                        return;
                    }
                }
                else
                {
                    // An unrecognised payload returns with Effect None, without calling
                    // base.OnDragOver and without resetting the highlight.
                    return;
                }

                // Link is the only effect given on acceptance. The highlight is the target's
                // absolute rectangle converted from decimillimeters to pixels at the current
                // ZoomRate and repainted by the Invalidate below.
                drgevent.Effect = DragDropEffects.Link;
                _dropHighlightRect = new Rectangle(Unit.Decimillimeter2Pixel(targetControl.AbsoluteLocation, ZoomRate),
                                                    Unit.Decimillimeter2Pixel(targetControl.Size, ZoomRate));
            }
            else
            {
                // With no control under the point, the drop is refused and the highlight cleared.
                drgevent.Effect = DragDropEffects.None;
                _dropHighlightRect = Rectangle.Empty;
            }

            Invalidate();
            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// Turns the payload into a field kind and a name, hit-tests the drop point the same way as
        /// OnDragOver, and binds. For a data field it first looks for a control already bound to
        /// the same field name. The search covers the external group under edit when there is one,
        /// otherwise the controls gathered from all pages and sections.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            string fieldType = string.Empty;
            string dataType = string.Empty;
            List<ChangeCommandInfo> dataChangeList = null;

            // Data Manaer에 데이이터를 바인딩 한 컨트롤 목록을 넘겨주기 위함...
            if (drgevent.Data.GetData(typeof(XmlDataField)) != null)
            {
                fieldType = "data";
                XmlDataField xmlDataField = (XmlDataField)(drgevent.Data.GetData(typeof(XmlDataField)));

                // After the loop, compareObj is a clone and externalGroup the live control from
                // the last iteration; after a break they form the pair whose data field matched,
                // used below to build the clearing change.
                object compareObj = null;
                ControlBase externalGroup = null;
                bool isExist = false;
                if(FormDocument.CurrentEditExternalGroup != null)
                {
                    List<ControlBase> compareControls = (FormDocument.CurrentEditExternalGroup as ExternalGroup).GetAllControls();
                    foreach (ControlBase control in compareControls)
                    {
                        compareObj = control.Clone();
                        externalGroup = control;
                        // Controls whose DataField is null are skipped, and the comparison with
                        // the dragged field's Name is exact and case-sensitive.
                        if (compareObj is IDataField && (compareObj as IDataField).DataField != null)
                        {
                            if ((compareObj as IDataField).DataField.Equals(xmlDataField.Name))
                            {
                                isExist = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    List<ControlBase> compareControls = GetAllPagesAllSectionControls(true, true, false, false);
                    foreach (ControlBase control in compareControls)
                    {
                        compareObj = control.Clone();
                        externalGroup = control;

                        if (compareObj is IDataField && (compareObj as IDataField).DataField != null)
                        {
                            if ((compareObj as IDataField).DataField.Equals(xmlDataField.Name))
                            {
                                isExist = true;
                                break;
                            }
                        }
                    }
                }
                

                // On Yes, the clone's data field is cleared and the live/clone pair becomes the
                // first change, so the old control loses the binding in the same ChangeControls
                // call in which the new one gains it. On No, the drop is abandoned before the
                // highlight is reset or any state changes.
                if (isExist)
                {
                    if (MessageBox.Show(Resources.msg_info_base_01,
                                            Resources.msg_caption_info, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                                        == DialogResult.Yes)
                    {
                        (compareObj as IDataField).DataField = "";

                        dataChangeList = new List<ChangeCommandInfo>();
                        ChangeCommandInfo changeCommand = new ChangeCommandInfo(externalGroup, compareObj as ControlBase);
                        dataChangeList.Add(changeCommand);
                        dataType = xmlDataField.Name;
                    }
                    else
                        return;
                }
                else
                    dataType = xmlDataField.Name;
            }
            else if (drgevent.Data.GetData(typeof(ParameterField)) != null)
            {
                fieldType = "parameter";
                ParameterField parameterField = (ParameterField)(drgevent.Data.GetData(typeof(ParameterField)));
                dataType = parameterField.Name;
            }
            else if (drgevent.Data.GetData(typeof(TransformField)) != null)
            {
                fieldType = "transform";
                TransformField transformField = (TransformField)(drgevent.Data.GetData(typeof(TransformField)));
                dataType = transformField.Name;
            }
			else if (drgevent.Data.GetData(typeof(ScriptField)) != null)
			{
				fieldType = "script";
				ScriptField scriptField = (ScriptField)(drgevent.Data.GetData(typeof(ScriptField)));
				dataType = scriptField.Name;
			}
            else
            {
                // Any other payload is read as a SystemFieldType and turned into its enum name,
                // which BindFieldByDragDrop parses back.
                fieldType = "system";
                dataType = ((SystemFieldType)(drgevent.Data.GetData(typeof(SystemFieldType)))).ToString();
            }

            // The highlight is cleared before hit testing, but a repaint follows only when a
            // binding is made.
            _dropHighlightRect = Rectangle.Empty;

            // Compute drop point in client coordinates.
            Point atPoint = new Point(drgevent.X, drgevent.Y);
            Point point = PointToClient(atPoint);
            Point targetPoint = GetZoomMouseDecimillimeterAbsPoint(point);

            // 그리기가 이루어진 PageSectionElementBase 얻기
            SectionElementBase section = GetSectionByMousePoint(targetPoint);
            if (section == null)
            {
                return;
            }
            // PageSectionElementBase를 찾은 다음, PageSection Control범위 안에 있는 Control 찾기
            ControlBase targetControl = GetTargetControl(section.ControlList, targetPoint);
            // 원본 보관
            var copyOfTargetControl = targetControl;

            // A CheckBox or RadioButton is recognised by its runtime type name, and the drop is
            // redirected to its parent element as a ControlBase.
            if (targetControl.GetType().Name.Equals("CheckBox") || targetControl.GetType().Name.Equals("RadioButton"))
            {
                targetControl = targetControl.ParentElement as ControlBase;
            }
            // Same table step as in OnDragOver: an inner control under the point wins, otherwise
            // the original hit control is used.
            if (targetControl is TableLayout)
            {
                targetControl = GetTableLayoutTargetControl(targetControl as TableLayout, targetPoint, true);
                if (targetControl == null)
                    targetControl = copyOfTargetControl;
            }
            // 테이블 레이아웃 내부의 컨트롤에도 바인딩 가능
            if (targetControl is IDataField || targetControl is IParameterField ||
                targetControl is ITransformField || targetControl is IScriptField ||
                targetControl is ISystemField)
            {
                if (targetControl != null)
                {
                    // After binding, the property grid is refreshed from the current selection and
                    // the target's selection is released.
                    BindFieldByDragDrop(fieldType, dataType, targetControl, dataChangeList);
                    Invalidate();
                    // 바인딩하고 PropertyGrid 업데이트
                    UpdatePropertyGrid();
                    ReleaseControlSelected(targetControl);
                }
            }

            base.OnDragDrop(drgevent);
        }

        private void UpdateOperationMovingPoint(Point point)
        {
            if (!IsAltKeyDown)
            {
                // Alt skips the dead zone. Without Alt, a point within one unit of the start on
                // both axes is ignored, so a click that does not move never starts a move track,
                // while purely horizontal or vertical drags do.
                if (_operationStartLocation.X + 1 > point.X && _operationStartLocation.X - 1 < point.X &&
                    _operationStartLocation.Y + 1 > point.Y && _operationStartLocation.Y - 1 < point.Y)
                {
                    return;
                }
            }
            // Example with start (100, 100): (100, 100) is ignored, but (101, 100) or (100, 99) is
            // stored, because the strict comparisons leave only the start point itself inside the
            // dead zone.
            _operationMovingPoint = point;
            Invalidate();
        }

        private void UpdateOperationDraggingPoint(Point point)
        {
            // Drag-select has no dead zone; every point is stored and repainted.
            _operationDraggingPoint = point;
            Invalidate();
        }

        private void UpdateOperationResizingPoint(Point point)
        {
            if (!IsAltKeyDown)
            {
                // Same dead zone as the move track: without Alt, a point within one unit of the
                // start on both axes is ignored.
                if (_operationStartLocation.X + 1 > point.X && _operationStartLocation.X - 1 < point.X &&
                    _operationStartLocation.Y + 1 > point.Y && _operationStartLocation.Y - 1 < point.Y)
                {
                    return;
                }
            }
            // The raw point is stored and then replaced by the result of
            // PreventControlResizeOutlineAbs for the control owning the current marker, so the
            // drawn resize track is bounded by that method. _currentResizeMarker must already have
            // been set by SetMouseMoveOperation.
            _operationResizingPoint = point;
            _operationResizingPoint = PreventControlResizeOutlineAbs(_currentResizeMarker.ControlSelector.ControlRef, _operationResizingPoint);
            Invalidate();
        }

        /// <summary>
        /// With no button pressed only the cursor changes; with a button pressed the same checks
        /// also choose the operation mode and make this page the OperatingObject. The order of
        /// precedence is a resize marker under the pointer, then the control's relocate marker,
        /// then ExternalGroup, then any other control, which relocates.
        /// </summary>
        private void SetMouseMoveOperation(MouseEventArgs e, ControlBase targetControl)
        {
            ResizeMarker resizeMarker   = GetResizeMarker(e);            
            // GetRelocateMarker is called only for controls that have a RelocateMarker; for the
            // others relocateMarker stays null.
            RelocateMarker relocateMarker = (targetControl.RelocateMarker != null) ? GetRelocateMarker(e) : null;
            
            if (e.Button == MouseButtons.None)
            {
                if (resizeMarker != null)
                {
                    Cursor = resizeMarker.Cursor;
                }
                else if (targetControl.RelocateMarker != null)
                {
                    if (relocateMarker != null)
                    {
                        Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else if (targetControl is ExternalGroup)
                {
                    if ((targetControl as ExternalGroup).IsEditLock)
                    {
                        Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else
                {
                    Cursor = Cursors.SizeAll;
                }                
            }
            else
            {
                if (resizeMarker != null)
                {
                    Cursor = resizeMarker.Cursor;

                    _mouseMoveOperation = MouseMoveOperationMode.Resize;
                    _currentResizeMarker = resizeMarker;
                    OperatingObject = this;

                }
                else if (targetControl.RelocateMarker != null)
                {
                    if (relocateMarker != null)
                    {
                        Cursor = Cursors.SizeAll;
                        _mouseMoveOperation = MouseMoveOperationMode.Relocate;
                        OperatingObject = this;
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else if ((targetControl is ExternalGroup))
                {
                    if ((targetControl as ExternalGroup).IsEditLock)
                    {
                        Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                    }
                    _mouseMoveOperation = MouseMoveOperationMode.Relocate;
                    OperatingObject = this;
                }
                else
                {
                    Cursor = Cursors.SizeAll;
                    _mouseMoveOperation = MouseMoveOperationMode.Relocate;
                    OperatingObject = this;
                }
            }  
        }

        /// <summary>
        /// Draws the track for the active mouse operation. Each track waits until the Update
        /// methods above have moved its point away from Point.Empty, so a point exactly at (0, 0)
        /// also counts as unset. With no move, drag-select or resize operation active, a paste
        /// preview is drawn while controls are being pasted.
        /// </summary>
        private void DrawOperatingTracks(MillimeterGraphics mg)
        {
            if (_mouseMoveOperation == MouseMoveOperationMode.Relocate)
            {
                if (_operationMovingPoint == Point.Empty)
                {
                    return;
                }
                DrawRelocateTracks(mg);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.DragSelect)
            {
                if (_operationDraggingPoint == Point.Empty)
                {
                    return;
                }
                DrawDragSelectTracks(mg);
            }
            else if (_mouseMoveOperation == MouseMoveOperationMode.Resize)
            {
                if (_operationResizingPoint == Point.Empty)
                {
                    return;
                }
                if (_currentResizeMarker == null)
                {
                    return;
                }
                DrawResizeTracks(mg);
            }
            else
            {
                if (_isPasteControls)
                {
                    // A paste made only of check boxes or only of radio buttons previews just over
                    // a CheckSelect or a RadioSelect respectively and shows Cursors.No elsewhere;
                    // other pastes always preview with the default cursor.
                    if (_isOnlyCheckBox || _isOnlyRadioButton)
                    {
                        // The stored moving point is passed to GetSectionByMousePoint as it is,
                        // without calling GetZoomMouseDecimillimeterAbsPoint as the drag handlers
                        // do.
                        Point atPoint = new Point(_operationMovingPoint.X, _operationMovingPoint.Y);

                        // 그리기가 이루어진 SectionElementBase 얻기
                        SectionElementBase section = GetSectionByMousePoint(atPoint);
                        if (section == null)
                        {
                            return;
                        }
                        // SectionElementBase를 찾은 다음, Section Control범위 안에 있는 Control 찾기
                        ControlBase targetControl = GetTargetControl(section.ControlList, atPoint);

                        if (_isOnlyCheckBox && targetControl is CheckSelect)
                        {
                            Cursor = Cursors.Default;
                            DrawPasteTracks(mg);
                        }
                        else if (_isOnlyRadioButton && targetControl is RadioSelect)
                        {
                            Cursor = Cursors.Default;
                            DrawPasteTracks(mg);
                        }
                        else
                        {
                            Cursor = Cursors.No;
                        }
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                        DrawPasteTracks(mg);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the live modifier state from Control.ModifierKeys at the moment of the call, not
        /// from the event that triggered the handler.
        /// </summary>
        private bool IsControlKeyDown
        {
            get
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same live read of the modifier state, for Shift.
        /// </summary>
        private bool IsShiftKeyDown
        {
            get
            {
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same live read, for Alt; while Alt is held, the start-point dead zone in move and resize
        /// tracking is skipped.
        /// </summary>
        private bool IsAltKeyDown
        {
            get
            {
                if ((ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Line shapes get their own resize track, and every other control is drawn as a rectangle.
        /// _currentResizeMarker must be non-null, which DrawOperatingTracks checks before calling.
        /// </summary>
        private void DrawResizeTracks(MillimeterGraphics mg)
        {
            ControlBase controlBase = _currentResizeMarker.ControlSelector.ControlRef;
            if (controlBase is LineShape)
            {
                DrawResizeTracksForLine(mg, controlBase);
            }
            else
                DrawResizeTracksForRectControls(mg, controlBase);
        }
    }
}
