/*
 * Applies every template edit the canvas hands over and records it in a TransactionUnit, so that
 * any edit can be undone. BeginUnit either reuses the unit a caller passes back or makes a new
 * one. A new unit joins _undoUnits only when it raises FirstRecorded, so a caller that keeps
 * passing the returned object along groups several commands into one undo step. Undo and redo move
 * units between the two stacks, and each move refreshes pages, fields and view. The control-menu
 * commands clone a control, edit the clone through a dialog and pass both to ChangeControls.
 * Pages, page templates, user controls and repository definitions are read from and written to
 * XML, either on disk or through ExternalDefinitionUtility.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ElementState = ZalraRia.eForm.Designer.TransactionUnit.ElementState;
using ListState = ZalraRia.eForm.Designer.TransactionUnit.ListState;
using RadioButton = ZalraRia.eForm.Base.Controls.RadioButton;
using CheckBox = ZalraRia.eForm.Base.Controls.CheckBox;

namespace ZalraRia.eForm.Designer
{
    /// <summary>
    /// The commands the canvas leaves to its window: every change to the template goes through
    /// them, is applied here and kept as a transaction unit on the undo stack.
    /// </summary>
    public partial class DesignerForm
    {
        /// <summary>
        /// The undo stack, with its top at the end. Outside undo and redo, a unit reaches this list
        /// only through the FirstRecorded handler that BeginUnit hooks up.
        /// </summary>
        private readonly List<TransactionUnit> _undoUnits = new List<TransactionUnit>();
        /// <summary>
        /// Undo fills this list. It is emptied when a new unit records its first change.
        /// </summary>
        private readonly List<TransactionUnit> _redoUnits = new List<TransactionUnit>();
        /// <summary>
        /// Starts true. The canvas reads and sets it through IsActiveMdiChild.
        /// </summary>
        private bool _isActiveMdiChild = true;

        /// <summary>
        /// The number of steps that can be undone. Each unit counts once, however many changes it
        /// holds.
        /// </summary>
        public int UndoCount
        {
            get { return _undoUnits.Count; }
        }

        /// <summary>
        /// The unit handed back in by the caller, or a new one that goes on top of the undo stack
        /// with its first change; a new change ends what could be redone.
        /// </summary>
        private TransactionUnit BeginUnit(object objTransUnit)
        {
            // Anything that is not a TransactionUnit, null included, starts a new unit. Passing
            // back the object a previous command returned adds to that unit instead.
            TransactionUnit unit = objTransUnit as TransactionUnit;
            if (unit == null)
            {
                unit = new TransactionUnit();
                // The push onto the undo stack is tied to the unit's FirstRecorded event, not done
                // on creation. Any redo history is dropped at that point, because those units were
                // recorded against a state that the new change leaves behind.
                unit.FirstRecorded += (s, e) =>
                {
                    // The sender is the unit itself, so the handler needs no captured variable.
                    _undoUnits.Add((TransactionUnit)s);
                    _redoUnits.Clear();
                };
            }
            return unit;
        }

        #region Control and field commands

        public object AddNewControl(List<ControlBase> controls, ControlBase addNewControl, object objTransUnit = null)
        {
            // Appends by inserting at Count. With 3 controls, the new one goes in at index 3.
            return InsertControl(controls, addNewControl, controls.Count, objTransUnit);
        }

        public object InsertControl(List<ControlBase> controls, ControlBase addNewControl, int insertIndex, object objTransUnit = null)
        {
            TransactionUnit unit = BeginUnit(objTransUnit);
            // The whole list is captured before and after, so undo restores the exact order. An
            // insertIndex outside 0..Count makes List.Insert throw ArgumentOutOfRangeException
            // before anything is recorded.
            ListState before = new ListState(controls);
            controls.Insert(insertIndex, addNewControl);
            unit.Add(before, new ListState(controls));
            _pageDesign.Invalidate();
            return unit;
        }

        /// <summary>
        /// Removes each control from its receiver; a deleted external group takes its data field
        /// (the field named after the group) with it unless told otherwise.
        /// </summary>
        public object DeleteControls(List<DeleteControlCommandInfo> deleteGroup, object objTransUnit = null, bool isDeleteExternalGroupDataFields = true)
        {
            // Every removal in the group shares one unit, so a multi-control delete is one undo
            // step.
            TransactionUnit unit = BeginUnit(objTransUnit);
            foreach (DeleteControlCommandInfo info in deleteGroup)
            {
                // List.Remove drops only the first occurrence. If the control is not in the
                // receiver's list, the before and after states are equal.
                ListState before = new ListState(info.Receiver.ControlList);
                info.Receiver.ControlList.Remove(info.DeleteControl);
                unit.Add(before, new ListState(info.Receiver.ControlList));

                // The data field of interest is the one whose name equals the deleted control's
                // Id.
                FieldSet dataFields = _document.Global.Fields.GetFieldSet("data");
                FieldBase groupField = dataFields.GetField(info.DeleteControl.Id);
                // All three tests must hold: the flag is set, the control is an ExternalGroup, and
                // such a field exists. The field is deleted in the same unit, so undoing the
                // delete brings the group and its field back together.
                if (isDeleteExternalGroupDataFields && info.DeleteControl is ExternalGroup && groupField != null)
                {
                    DeleteField(dataFields.FieldList, groupField, unit);
                }
            }
            _pageDesign.Invalidate();
            return unit;
        }

        /// <summary>
        /// Copies the saved properties of each changed clone onto the live element, between the
        /// element's own before and after hooks (a table rescales its cells there, a radio button
        /// clears its siblings); a clone that changes nothing is left out.
        /// </summary>
        public object ChangeControls(List<ChangeCommandInfo> changeGroup, object objTransUnit = null)
        {
            // Every changed element in the group shares this unit, so one undo reverts them all.
            TransactionUnit unit = BeginUnit(objTransUnit);
            bool isChangedEvent = false;
            foreach (ChangeCommandInfo info in changeGroup)
            {
                DocumentElementBase element = info.BeforeChangeElement;
                // This call only decides whether the clone differs. The snapshot on the next line
                // must come from the element as it still is, so the copy proper happens after it.
                if (!ElementState.CopyAttributes(info.AfterChangeElement, element, false))
                {
                    continue;
                }
                // Order matters. Snapshot, before hook, copy, after hook, snapshot. The hooks get
                // the unit and can record their own side changes into the same step.
                ElementState before = new ElementState(element);
                element.OnBeforeCommandDo(info.AfterChangeElement, unit);
                ElementState.CopyAttributes(info.AfterChangeElement, element);
                element.OnAfterCommandDo(info.AfterChangeElement, unit);
                unit.Add(before, new ElementState(element));
                // Any info without StopChangedEvent turns the refresh on. Flags of true, false and
                // true give one property-grid refresh.
                isChangedEvent |= !info.StopChangedEvent;
            }
            if (isChangedEvent)
            {
                // The grid refreshes once per call, not once per element.
                TheApp.InvokeOnChangePropertyGrid();
            }
            _pageDesign.Invalidate();
            return unit;
        }

        public object AddNewField(List<FieldBase> setFieldList, FieldBase field, object objTransUnit = null)
        {
            // Field list changes are recorded like control list changes: the whole list before and
            // after.
            TransactionUnit unit = BeginUnit(objTransUnit);
            ListState before = new ListState(setFieldList);
            setFieldList.Add(field);
            unit.Add(before, new ListState(setFieldList));
            // Refreshes the field list so the panel shows the new field.
            UpdateFieldList();
            return unit;
        }

        /// <summary>
        /// DeleteControls also calls this, passing its own unit, so a group and its data field go
        /// in one step.
        /// </summary>
        public object DeleteField(List<FieldBase> setFieldList, FieldBase field, object objTransUnit = null)
        {
            TransactionUnit unit = BeginUnit(objTransUnit);
            ListState before = new ListState(setFieldList);
            // List.Remove drops the first occurrence only. A field that is not in the list leaves
            // both states equal.
            setFieldList.Remove(field);
            unit.Add(before, new ListState(setFieldList));
            UpdateFieldList();
            return unit;
        }

        /// <summary>
        /// A radio button made the default choice of its group leaves the others unselected, in the
        /// same undo step.
        /// </summary>
        public void RadioButtonSelectedChange(RadioButton origin, object transUnitObject, DocumentElementBase changedElement)
        {
            // Returns without a unit when origin is not inside a RadioSelect or the changed
            // element is not selected. changedElement must be a RadioButton, since it is cast to
            // one.
            RadioSelect group = origin.ParentElement as RadioSelect;
            if (group == null || !((RadioButton)changedElement).Selected)
            {
                return;
            }
            // Passing the unit of the change that selected origin puts the deselections into that
            // change's undo step.
            TransactionUnit unit = BeginUnit(transUnitObject);
            foreach (ControlBase control in group.ControlList)
            {
                RadioButton sibling = control as RadioButton;
                // Siblings are compared with origin by reference. Only those still selected get a
                // recorded change.
                if (sibling != null && sibling != origin && sibling.Selected)
                {
                    ElementState before = new ElementState(sibling);
                    sibling.Selected = false;
                    unit.Add(before, new ElementState(sibling));
                }
            }
        }

        #endregion

        #region Undo, redo, keys

        public void OnUndo()
        {
            // The undo event is raised only when a step was actually taken.
            if (TakeStep(_undoUnits, _redoUnits, true))
            {
                TheApp.InvokeOnCommandUndo();
            }
        }

        public void OnRedo()
        {
            // Redo takes from the redo stack and returns the unit to the undo stack.
            if (TakeStep(_redoUnits, _undoUnits, false))
            {
                TheApp.InvokeOnCommandRedo();
            }
        }

        /// <summary>
        /// Undoes (or redoes) the last unit of one stack and puts it on the other.
        /// </summary>
        private bool TakeStep(List<TransactionUnit> from, List<TransactionUnit> to, bool isUndo)
        {
            // An empty stack does nothing and raises no event.
            if (from.Count == 0)
            {
                return false;
            }
            // The last entry is the most recent unit, so steps come off last in, first out.
            TransactionUnit unit = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            if (isUndo)
            {
                unit.Undo();
            }
            else
            {
                unit.Redo();
            }
            // The same unit moves to the other stack, so redo replays exactly what undo reverted.
            // This direct Add bypasses FirstRecorded, so redo history survives an undo.
            to.Add(unit);
            AfterUndoRedo();
            return true;
        }

        private void AfterUndoRedo()
        {
            // Undo can remove pages, so the current index is clamped. On page 3, undoing the
            // insert that made the third page leaves 2 pages and moves the index to 2.
            _pageDesign.CurrentPageIndex = Math.Min(_pageDesign.CurrentPageIndex, PageCount);
            // Pages and fields may have been restored or removed, so page order, field list and
            // view are rebuilt after every step.
            _document.Form.PageManager.InitializeOrderPage();
            UpdateFieldList();
            RefreshView();
        }

        /// <summary>
        /// The shortcuts the canvas passes on: undo, redo, save, open, new, the page keys and copy
        /// and paste of a control's style; Escape cancels a pending paste or toolbox placement.
        /// </summary>
        public bool ProcessCommandKey(ref Message msg, Keys keyData)
        {
            // keyData carries its modifiers, so only exact combinations match. Ctrl+Shift+Z is not
            // Ctrl+Z.
            switch (keyData)
            {
                case Keys.Control | Keys.Z:
                    OnUndo();
                    return true;
                case Keys.Control | Keys.Y:
                    OnRedo();
                    return true;
                case Keys.Control | Keys.S:
                    // A template that has never been saved has no path, so Ctrl+S falls back to
                    // Save As.
                    if (_templatePath == null) SaveTemplateAs(); else SaveTemplate(_templatePath);
                    return true;
                case Keys.Control | Keys.O:
                    OpenTemplateByDialog();
                    return true;
                case Keys.Control | Keys.N:
                    NewTemplate();
                    return true;
                case Keys.Control | Keys.PageUp:
                    MovePage(_pageDesign.CurrentPageIndex - 1);
                    return true;
                case Keys.Control | Keys.PageDown:
                    MovePage(_pageDesign.CurrentPageIndex + 1);
                    return true;
                // Shift turns copy and paste into copy and paste of a control's style, not of the
                // control.
                case Keys.Shift | Keys.Control | Keys.C:
                    _pageDesign.CopyStyleControl();
                    return true;
                case Keys.Shift | Keys.Control | Keys.V:
                    _pageDesign.PasteStyleControl();
                    return true;
                case Keys.Escape:
                    _pageDesign.EscCancel();
                    return true;
            }
            // False leaves the key to the caller or the base handler.
            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While the property grid has focus, its editors keep their own keys. Ctrl+Z then
            // edits the cell text, not the template.
            if (!_propertyGrid.ContainsFocus && ProcessCommandKey(ref msg, keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Control menu

        public bool DoCommandControlMenu(ViewElementBase beforeChageElement, string commandCode)
        {
            ControlBase control = beforeChageElement as ControlBase;
            TableLayout table = GetTable(control);
            // Table commands are recognised by prefix, and only when the control is a table or
            // sits inside one.
            if (commandCode.StartsWith("BYCTRL_TABLELAYOUT_") && table != null)
            {
                return DoTableCommand(table, commandCode);
            }
            // Other commands match exactly. The result tells the caller whether the template
            // changed, so SaveImage, which only writes a file, returns false.
            switch (commandCode)
            {
                case "BYCTRL_SET_TABLELAYOUT_INNERCONTROL_EDIT":
                    // Toggles whether the table passes events to its inner controls, and clears
                    // the cell selection when it does.
                    table.IsTransmissionEvent = !table.IsTransmissionEvent;
                    table.SelectedCellList.Clear();
                    return true;
                case "BYCTRL_SET_CHECKSELECT_ADD_CHECKBOX":
                case "BYCTRL_SET_RADIOSELECT_ADD_RADIOBUTTON":
                    return AddSelectItem(control);
                case "BYCTRL_SET_DROPDOWNSELECT_ITEM":
                    return EditDropDownItems(control as DropDownSelect);
                case "BYCTRL_IMAGEBOX_SET_IMAGE":
                    return SetImage(control as ImageBox);
                case "BYCTRL_IMAGEBOX_GET_IMAGE":
                    SaveImage(control as ImageBox);
                    return false;
                case "BYCTRL_DATA_FORMATTING":
                    return EditDataFormatting(control);
                case "DYNAMIC_CHANGE_PROPERTIES_CHANGE":
                    return EditDynamicProperties(control);
            }
            return false;
        }

        /// <summary>
        /// With several controls selected, a table command works on the table among them; any
        /// other command on each control of the same kind in turn.
        /// </summary>
        public bool DoCommandControlMenu(List<ControlBase> beforeChageElement, string commandCode)
        {
            // The first table in the selection takes a table command, and the method returns
            // there. The other controls are not touched.
            foreach (ControlBase control in beforeChageElement)
            {
                if (control is TableLayout && commandCode.StartsWith("BYCTRL_TABLELAYOUT_"))
                {
                    return DoCommandControlMenu(control, commandCode);
                }
            }
            // The |= operator always evaluates its right side, so every control is processed even
            // after an earlier one reported a change.
            bool isChanged = false;
            foreach (ControlBase control in beforeChageElement)
            {
                isChanged |= DoCommandControlMenu(control, commandCode);
            }
            return isChanged;
        }

        /// <summary>
        /// The table a control is, or sits in (a cell's row's table).
        /// </summary>
        private static TableLayout GetTable(DocumentElementBase element)
        {
            // Walks up ParentElement, for example cell to row to table. Returns null when no
            // ancestor is a table.
            while (element != null && !(element is TableLayout))
            {
                element = element.ParentElement;
            }
            return element as TableLayout;
        }

        /// <summary>
        /// A new check box or radio button under the last one of its group, with a value no other
        /// child has; the group grows to hold it.
        /// </summary>
        private bool AddSelectItem(ControlBase group)
        {
            // Anything that is not a CheckSelect gets a radio button.
            string type = group is CheckSelect ? "CheckBox" : "RadioButton";
            ControlBase item = DefaultControlInfo.Instance().GetMatchControl(type) as ControlBase;
            // The template control from DefaultControlInfo gets a fresh Id from the canvas before
            // it is placed.
            item.Id = _pageDesign.GetNewControlId(type);
            item.ParentElement = group;
            // bottom is the lowest child edge. Children at Y 0 and Y 20, both 20 high, give 40. An
            // empty group gives 0.
            int bottom = 0;
            foreach (ControlBase child in group.ControlList)
            {
                bottom = Math.Max(bottom, child.Location.Y + child.Size.Height);
            }
            item.Location = new System.Drawing.Point(0, bottom);
            // The default value is replaced by one that no sibling holds, given the current child
            // count.
            if (item is CheckBox)
            {
                ((CheckBox)item).Value = ((CheckSelect)group).GetNonDuplicateValue(((CheckBox)item).Value, group.ControlList.Count);
            }
            else
            {
                ((RadioButton)item).Value = ((RadioSelect)group).GetNonDuplicateValue(((RadioButton)item).Value, group.ControlList.Count);
            }
            object unit = null;
            // The group grows only when the item would stick out. Height 40, bottom 40 and an item
            // 20 high give a new height of 60.
            if (group.Size.Height < bottom + item.Size.Height)
            {
                ControlBase grown = group.Clone() as ControlBase;
                grown.Size = new System.Drawing.Size(group.Size.Width, bottom + item.Size.Height);
                // The resize unit is passed to AddNewControl, so growing and adding undo together.
                // Without a resize, unit stays null and the add gets its own step.
                unit = ChangeControls(new List<ChangeCommandInfo> { new ChangeCommandInfo(group, grown) });
            }
            AddNewControl(group.ControlList, item, unit);
            return true;
        }

        /// <summary>
        /// The items of a drop-down as its "items" text: one "text=value" per line.
        /// </summary>
        private bool EditDropDownItems(DropDownSelect dropDown)
        {
            // Items are stored as "{a=1,b=2}". The braces are stripped only when both are present,
            // and commas become lines, giving "a=1" and "b=2" on two lines. Null Items edits as
            // empty text.
            string items = Regex.Replace(dropDown.Items ?? string.Empty, @"^\{(.*)\}$", "$1").Replace(",", Environment.NewLine);
            string[] values = InputDialog.Show(this, "아이템 편집 (줄마다 텍스트=값)", new[] { "아이템" }, new[] { items }, true);
            // A cancelled dialog returns null and nothing changes.
            if (values == null)
            {
                return false;
            }
            DropDownSelect changed = dropDown.Clone() as DropDownSelect;
            // Splitting on CR and LF with empty entries removed drops blank lines. "a=1", an empty
            // line and "b=2" become "{a=1,b=2}".
            changed.Items = "{" + string.Join(",", values[0].Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) + "}";
            ChangeControls(new List<ChangeCommandInfo> { new ChangeCommandInfo(dropDown, changed) });
            return true;
        }

        /// <summary>
        /// An image file kept inside the template (base64).
        /// </summary>
        private bool SetImage(ImageBox imageBox)
        {
            // A cancelled dialog leaves the control unchanged and returns false.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Image|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                ImageBox changed = imageBox.Clone() as ImageBox;
                changed.ImageLoadType = ImageLoadType.ImageFile;
                changed.ImageSource = ImageSourceType.Base64String;
                // The file's bytes go into Value as base64 text, and the clone is marked as a file
                // image given as a base64 string.
                changed.Value = Convert.ToBase64String(File.ReadAllBytes(dialog.FileName));
                ChangeControls(new List<ChangeCommandInfo> { new ChangeCommandInfo(imageBox, changed) });
                return true;
            }
        }

        private void SaveImage(ImageBox imageBox)
        {
            // The suggested file name is the control's Id with .png. The dialog appears only when
            // the control has a current image.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG|*.png", FileName = imageBox.Id + ".png" })
            {
                if (imageBox.GetCurrentImage() != null && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    imageBox.GetCurrentImage().Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        private bool EditDataFormatting(ControlBase control)
        {
            // The cast gives null for a control that does not support formatting. The check below
            // then returns false before the dialog is shown.
            IDataFormatting changed = control.Clone() as IDataFormatting;
            using (ViewDataFormattingDialog dialog = new ViewDataFormattingDialog())
            {
                dialog.SetCurrntFormat(changed);
                if (changed == null || dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // Format, type and culture are copied from the dialog onto the clone, then applied
                // as one change.
                changed.Format = dialog.Format;
                changed.FormattingType = dialog.FormattingType;
                changed.Culture = dialog.Culture;
            }
            ChangeControls(new List<ChangeCommandInfo> { new ChangeCommandInfo(control, (ControlBase)changed) });
            return true;
        }

        /// <summary>
        /// The control's dynamic value conditions, edited in the library's condition dialog.
        /// </summary>
        private bool EditDynamicProperties(ControlBase control)
        {
            ControlBase changed = control.Clone() as ControlBase;
            // The conditions property is found by name through reflection, so any control type
            // that declares ChangeControlsValueByCondition works here.
            PropertyInfo conditions = changed.GetType().GetProperty("ChangeControlsValueByCondition");
            // The dialog gets the form, the current conditions and the page template list, so
            // conditions can refer to page templates.
            ChangeDynamicValueByConditionDlg dialog = new ChangeDynamicValueByConditionDlg(_document.Form, conditions.GetValue(changed, null), true, null, GetPageTemplateList());
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            // The new conditions go onto the clone. The live control changes only through
            // ChangeControls, so the edit is undoable.
            conditions.SetValue(changed, dialog.Value, null);
            ChangeControls(new List<ChangeCommandInfo> { new ChangeCommandInfo(control, changed) });
            return true;
        }

        #endregion

        #region Window state the canvas reads

        public bool IsActiveMdiChild
        {
            get { return _isActiveMdiChild; }
            set { _isActiveMdiChild = value; }
        }

        public bool IsDynamicValueView { get; set; }

        public void UpdateHeaderFooterEditUI()
        {
            // Syncs the toolbar toggle with the canvas's header and footer design mode.
            _headerFooterButton.Checked = _pageDesign.IsHeaderFooterDesign;
        }

        public void UpdatePageTableAllTransmissionModeUI()
        {
            _tableEditButton.Checked = _pageDesign.IsPageTableAllTransmissionMode;
        }

        public void PageTableAllTransmissionModeChange(bool pageTableAllTransmision)
        {
            // The canvas switches the mode first, then the button reflects it.
            _pageDesign.PageTableAllTransmissionModeChange(pageTableAllTransmision);
            UpdatePageTableAllTransmissionModeUI();
            _pageDesign.Invalidate();
        }

        public void UpdateDataServiceTemplateUI(bool checkFieldConnectInfo)
        {
            UpdateFieldList();
        }

        public void UpdateCustomDialogControlUI()
        {
            _pageDesign.Invalidate();
        }

        public void UpdateExternalUsercontrolUI()
        {
            _pageDesign.Invalidate();
        }

        public void RibbonHomeMenuSelect()
        {
            _formatStrip.Focus();
        }

        /// <summary>
        /// Logged on to the form repository: one is set in the app settings.
        /// </summary>
        public bool IsLogOn()
        {
            // Any non-empty repository setting counts, a local definition file path as well as a
            // web address.
            return !string.IsNullOrEmpty(TheApp.GetAppVariable(AppVariableKeys.repositoryServerUrl) as string);
        }

        public bool IsOperationModePageTemplate()
        {
            // True when the form body is a page template section, not a normal form.
            return _document.Form.Body.SectionType == SectionType.Template;
        }

        public string GetProductPlugInName()
        {
            return AppConfigUtility.AppSettingRead("ProductPlugInName");
        }

        public bool IsExternalControlEditPath()
        {
            return ExternalDefinitionControlType != ExternalControlType.None;
        }

        public ExternalControlType ExternalDefinitionControlType
        {
            get { return ExternalControlType.None; }
        }

        public string ExternalDefinitionControlPath
        {
            get { return string.Empty; }
        }

        #endregion

        #region Pages

        /// <summary>
        /// A new empty page after the current one, which it becomes; one undo step.
        /// </summary>
        public void OnInsertPage()
        {
            // The insert and all page renumbering share one unit, so undo removes the page and
            // restores the old numbers.
            Body body = _document.Form.Body;
            TransactionUnit unit = BeginUnit(null);
            ListState before = new ListState(body.PageList);
            Page page = new Page();
            page.Id = _document.Form.PageManager.GetNewPageId();
            page.ParentElement = body;
            // Page numbers are 1-based, so inserting at the current page number puts the page
            // right after the current one. On page 2 of 3, it goes to list index 2.
            body.PageList.Insert(_pageDesign.CurrentPageIndex, page);
            unit.Add(before, new ListState(body.PageList));
            // Each page should carry Index i+1. Only pages whose number is off get a state pair,
            // for example the new page and every page after it.
            for (int i = 0; i < body.PageList.Count; i++)
            {
                if (body.PageList[i].Index != i + 1)
                {
                    ElementState pageBefore = new ElementState(body.PageList[i]);
                    body.PageList[i].Index = i + 1;
                    unit.Add(pageBefore, new ElementState(body.PageList[i]));
                }
            }
            _document.Form.PageManager.InitializeOrderPage();
            // Moves to the new page, which sits one number after the old current page.
            MovePage(_pageDesign.CurrentPageIndex + 1);
        }

        /// <summary>
        /// Where page templates are kept: the app setting, else a folder beside the program.
        /// </summary>
        public string PageTemplateFolder
        {
            get
            {
                // Path.Combine returns the setting unchanged when it is an absolute path. A
                // relative setting is taken from the program folder.
                string folder = AppConfigUtility.AppSettingRead("pageTemplateFolder");
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder.Length > 0 ? folder : "pagetemplates");
            }
        }

        /// <summary>
        /// The page templates the conditions can test for, id and name: those saved in the page
        /// template folder and those the document holds (id and version).
        /// </summary>
        public Dictionary<string, string> GetPageTemplateList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            // The folder is read again on each call.
            if (Directory.Exists(PageTemplateFolder))
            {
                foreach (string file in Directory.GetFiles(PageTemplateFolder, "*.xml"))
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(file);
                    // The indexer overwrites instead of throwing, so with duplicate ids the last
                    // file read wins.
                    list[xml.DocumentElement.GetAttribute("id")] = xml.DocumentElement.GetAttribute("name");
                }
            }
            // The document's own templates come last. For the same id, they replace a file entry,
            // and the value becomes the version.
            foreach (PageTemplate pageTemplate in _document.Form.PageTemplateManager.PageTemplateList)
            {
                list[pageTemplate.Id] = pageTemplate.Version;
            }
            return list;
        }

        /// <summary>
        /// Saves the template's pages, with their order, fields, dialogs and conditions, as a page
        /// template that a document can take in (the condition texts entity-encoded twice, as the
        /// page template reader decodes them).
        /// </summary>
        public void SavePageTemplate(string id, string name)
        {
            string pageManager, conditions, saveErrorCondition, dataFields, parameterFields, transformFields, scriptFields;
            // Pages come back as the result. Page manager and condition XML come back through out
            // parameters.
            string pages = _document.ToTemplateXmlString(out pageManager, out conditions, out saveErrorCondition);
            _document.ToFieldsXmlString(out dataFields, out parameterFields, out transformFields, out scriptFields);
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("pagetemplate");
            xml.AppendChild(root);
            root.SetAttribute("id", id);
            root.SetAttribute("name", name);
            root.SetAttribute("version", "1");
            // Each pair gives an element name and its XML content. The empty "fields" entry must
            // come before its "fields/..." children, or SelectSingleNode would find no parent.
            foreach (string[] part in new[] { new[] { "pages", pages }, new[] { "pagemanager", pageManager }, new[] { "customdialogs", _document.ToCustomdialogsXmlString() },
                new[] { "fields", string.Empty }, new[] { "fields/datafields", dataFields }, new[] { "fields/parameterfields", parameterFields },
                new[] { "fields/transformfields", transformFields }, new[] { "fields/scriptfields", scriptFields } })
            {
                XmlElement parent = part[0].Contains("/") ? (XmlElement)root.SelectSingleNode("fields") : root;
                // For "pages", IndexOf is -1 and Substring(0) keeps the whole name.
                // "fields/datafields" becomes "datafields". InnerXml parses the content as markup.
                parent.AppendChild(xml.CreateElement(part[0].Substring(part[0].IndexOf('/') + 1))).InnerXml = part[1];
            }
            // "a<b" becomes "a&lt;b", then "a&amp;lt;b". InnerText escapes that once more when
            // saved, and the reader decodes it back.
            root.AppendChild(xml.CreateElement("changecontrolsvaluebycondition")).InnerText = HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(conditions));
            root.AppendChild(xml.CreateElement("saveerrorcondition")).InnerText = HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(saveErrorCondition));
            // CreateDirectory does nothing when the folder exists. A template saved under the same
            // id overwrites the old file.
            Directory.CreateDirectory(PageTemplateFolder);
            xml.Save(Path.Combine(PageTemplateFolder, id + ".xml"));
            ShowStatus("페이지 템플릿 저장: " + id);
        }

        private void SavePageTemplateByDialog()
        {
            string[] values = InputDialog.Show(this, "페이지 템플릿으로 저장", new[] { "아이디", "이름" }, new[] { "PageTemplate1", _document.Name });
            // The id must be one or more word characters (letters, digits, underscore). A
            // cancelled dialog does nothing, and a bad id only shows a status message.
            if (values != null && Regex.IsMatch(values[0], @"^\w+$"))
            {
                SavePageTemplate(values[0], values[1]);
            }
            else if (values != null)
            {
                ShowStatus("페이지 템플릿 아이디는 글자와 숫자로만 씁니다.");
            }
        }

        /// <summary>
        /// The text of an HTML clipboard fragment (a paste from a word processor) as labels, one
        /// per paragraph, stacked down the page; with Shift one label holds it all.
        /// </summary>
        public string GetXmlFromHtml(string htmlContents, bool isShift = false)
        {
            // The markers frame the copied part of a clipboard HTML block. Singleline lets the
            // match span lines. Without markers, the whole text is used.
            Match fragment = Regex.Match(htmlContents, "<!--StartFragment-->(.*)<!--EndFragment-->", RegexOptions.Singleline);
            string html = fragment.Success ? fragment.Groups[1].Value : htmlContents;
            // Closing block tags and br become newlines before all tags are stripped.
            // "<p>A</p><p>B</p>" becomes "A" and "B" on separate lines.
            html = Regex.Replace(html, @"<(br|/p|/div|/li|/h\d|/tr)[^>]*>", "\n", RegexOptions.IgnoreCase);
            // Entities are decoded after the tags are stripped, so text like "&lt;b&gt;" stays as
            // the visible text "<b>".
            string text = HttpUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
            List<string> paragraphs = new List<string>();
            foreach (string line in text.Split('\n'))
            {
                // Lines are trimmed, and lines that are blank after trimming are dropped.
                if (line.Trim().Length > 0)
                {
                    paragraphs.Add(line.Trim());
                }
            }
            if (isShift)
            {
                // Joining with Environment.NewLine puts a '\n' between paragraphs, which the
                // height calculation below counts.
                paragraphs = new List<string> { string.Join(Environment.NewLine, paragraphs) };
            }
            XmlDocument xml = new XmlDocument();
            XmlElement controls = xml.CreateElement("controls");
            xml.AppendChild(controls);
            // Labels span the form's width minus its left and right margins.
            int width = _document.Form.Size.Width - _document.Form.Margin.Horizontal;
            int y = 0;
            foreach (string paragraph in paragraphs)
            {
                InlineLabel label = DefaultControlInfo.Instance().GetMatchControl("InlineLabel") as InlineLabel;
                // Each line is 60 high. Three paragraphs give labels at y 0, 60 and 120. Joined
                // with Shift, one label 180 high.
                int height = 60 * paragraph.Split('\n').Length;
                label.Id = "InlineLabel";
                label.Value = paragraph;
                label.Location = new System.Drawing.Point(0, y);
                label.Size = new System.Drawing.Size(width, height);
                controls.AppendChild(label.ToXmlElement(xml));
                y += height;
            }
            // Returns a <controls> element with one child per label, or an empty one when no text
            // is left.
            return xml.OuterXml;
        }

        #endregion

        #region User controls and external definitions

        /// <summary>
        /// Where user controls (saved sets of controls) are kept: the app setting, else a folder
        /// beside the program.
        /// </summary>
        public string UserControlFolder
        {
            get
            {
                string folder = AppConfigUtility.AppSettingRead("userControlFolder");
                // Resolved as for page templates: an absolute setting as given, a relative one
                // from the program folder.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder.Length > 0 ? folder : "usercontrols");
            }
        }

        /// <summary>
        /// Saves the selected controls as a user control under a name the user gives.
        /// </summary>
        public void AddUserControl(List<ControlBase> controls)
        {
            // The first control's Id is the default name, so the list must not be empty.
            string[] values = InputDialog.Show(this, "사용자 컨트롤", new[] { "이름" }, new[] { controls[0].Id });
            // Cancelling, or giving a blank name, saves nothing.
            if (values == null || values[0].Trim().Length == 0)
            {
                return;
            }
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("controls");
            xml.AppendChild(root);
            foreach (ControlBase control in controls)
            {
                root.AppendChild(control.ToXmlElement(xml));
            }
            Directory.CreateDirectory(UserControlFolder);
            // The file name is the trimmed name with .xml. XmlDocument.Save overwrites a user
            // control of the same name.
            xml.Save(Path.Combine(UserControlFolder, values[0].Trim() + ".xml"));
            ShowStatus("사용자 컨트롤 저장: " + values[0].Trim());
        }

        /// <summary>
        /// Starts placing a saved user control: the next click on the page puts it there.
        /// </summary>
        public void InsertUserControl(string name)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(UserControlFolder, name + ".xml"));
            // The root's inner XML, the saved control elements, is handed to the canvas to place.
            _pageDesign.SetUserControlContents(xml.DocumentElement.InnerXml, true);
            ShowStatus("페이지를 눌러 사용자 컨트롤을 넣습니다: " + name);
        }

        private void FillUserControlMenu()
        {
            // The menu is rebuilt from the folder, so files added or removed since the last
            // rebuild show up.
            _userControlButton.DropDownItems.Clear();
            if (Directory.Exists(UserControlFolder))
            {
                foreach (string file in Directory.GetFiles(UserControlFolder, "*.xml"))
                {
                    // A fresh local on each pass, so each menu item's handler inserts its own
                    // file.
                    string name = Path.GetFileNameWithoutExtension(file);
                    _userControlButton.DropDownItems.Add(name, null, (s, e) => InsertUserControl(name));
                }
            }
        }

        /// <summary>
        /// A repository URL that is no web address is a local definition file.
        /// </summary>
        private static bool IsLocalDefinitionFile
        {
            get
            {
                string url = TheApp.GetAppVariable(AppVariableKeys.repositoryServerUrl) as string ?? string.Empty;
                return !url.StartsWith("http://") && !url.StartsWith("https://");
            }
        }

        private static bool IsRepositoryV2
        {
            // Only the exact string "True" selects the V2 repository.
            get { return TheApp.GetAppVariable(AppVariableKeys.repositoryServerIsV2) as string == "True"; }
        }

        /// <summary>
        /// Stores the selected controls, with their fields, dialogs and conditions, as a new
        /// external definition in the form repository and gives the external group that replaces
        /// them its id; a local definition file only keeps the controls. In the group the controls
        /// stand relative to its location (in the caller's undo step).
        /// </summary>
        public bool AddExternalControl(List<ControlBase> controls, ref string sGuid, string sSize, string sLocation, ref string dataField,
            ref string paramField, ref string transField, ref string scriptFields, ref string customdialogs, ref string changecontrolsvaluebycondition,
            ref string saveErrorCondition, ref string id, ref object changeCmandTransactionUnit)
        {
            // The new group id goes back to the caller through ref id on every path.
            id = _pageDesign.GetNewControlId("ExternalGroup");
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();
            if (IsLocalDefinitionFile)
            {
                // A local file keeps the controls to place again as they are: no linked group
                // replaces them.
                utility.SetExternalDefinitionXml(sGuid, id, string.Empty, ControlsXml(controls), sSize);
                ShowStatus("외부 정의 저장: " + id);
                return false;
            }
            // The group's location, parsed from text. Control positions are taken relative to it.
            System.Drawing.Point origin = (System.Drawing.Point)TypeParseUtility.DynamicParse(typeof(System.Drawing.Point), sLocation);
            List<ChangeCommandInfo> moves = new List<ChangeCommandInfo>();
            foreach (ControlBase control in controls)
            {
                ControlBase moved = control.Clone() as ControlBase;
                // A control at (150,220) in a group at (100,200) moves to (50,20).
                moved.Location = new System.Drawing.Point(control.Location.X - origin.X, control.Location.Y - origin.Y);
                moves.Add(new ChangeCommandInfo(control, moved));
            }
            // The moves join the caller's unit, and the unit is written back so the caller can
            // keep adding to it.
            changeCmandTransactionUnit = ChangeControls(moves, changeCmandTransactionUnit);
            // V2 gets a new guid from the utility and hands it back through ref sGuid. The older
            // repository keeps the caller's guid and also takes the user id.
            if (IsRepositoryV2)
            {
                sGuid = utility.GetExternalControlGuid();
                // ControlsXml runs after ChangeControls has moved the live controls, so the stored
                // XML holds the relative positions.
                return utility.SetExternalControl(sGuid, id, string.Empty, id, ControlsXml(controls), dataField, paramField, transField, scriptFields,
                    customdialogs, changecontrolsvaluebycondition, saveErrorCondition, sSize, string.Empty, false);
            }
            return utility.SetExternalControl(sGuid, id, string.Empty, id, ControlsXml(controls), dataField, paramField, transField, scriptFields,
                customdialogs, changecontrolsvaluebycondition, saveErrorCondition, TheApp.GetAppVariable(AppVariableKeys.UserID) as string,
                sSize, string.Empty, "1", string.Empty);
        }

        private static string ControlsXml(List<ControlBase> controls)
        {
            // ToXmlElement needs the document as a factory. root is never attached, and its
            // InnerXml is just the control elements with no wrapper.
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("controls");
            foreach (ControlBase control in controls)
            {
                root.AppendChild(control.ToXmlElement(xml));
            }
            return root.InnerXml;
        }

        /// <summary>
        /// The definitions of the repository (or the local file), id and name.
        /// </summary>
        public Dictionary<string, string> GetExternalDefinitionList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();
            // V2 lists come as rows of FormId and FormName. The local file and the older
            // repository both give externalControls/externalControl elements with id and name.
            if (IsRepositoryV2 && !IsLocalDefinitionFile)
            {
                foreach (DataRow row in utility.GetExternalControlListV2().Rows)
                {
                    list[row["FormId"].ToString()] = row["FormName"].ToString();
                }
                return list;
            }
            XmlDocument xml = new XmlDocument();
            if (IsLocalDefinitionFile)
            {
                // Here the repository setting is itself the path of the definition file.
                xml.Load(TheApp.GetAppVariable(AppVariableKeys.repositoryServerUrl) as string);
            }
            else
            {
                xml.LoadXml(utility.GetExternalControlList());
            }
            foreach (XmlElement definition in xml.SelectNodes("externalControls/externalControl"))
            {
                list[definition.GetAttribute("id")] = definition.GetAttribute("name");
            }
            return list;
        }

        /// <summary>
        /// Starts placing a definition: from the repository as an external group that keeps its
        /// link (path, guid, version), from the local file as its controls.
        /// </summary>
        public void InsertExternalDefinition(string guid)
        {
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();
            if (IsLocalDefinitionFile)
            {
                // A local definition is placed as its control XML, with no group and no link.
                _pageDesign.SetExternalDefinitionControlContents(utility.GetExtgernalControlsXml(guid));
                return;
            }
            string url = TheApp.GetAppVariable(AppVariableKeys.repositoryServerUrl) as string;
            string encoding = TheApp.GetAppVariable(AppVariableKeys.repositoryHttpRequestEncode) as string;
            // Stays -1 unless the repository call sets it through ref.
            int version = -1;
            XmlElement definition;
            if (IsRepositoryV2)
            {
                XmlDocument result = new XmlDocument();
                // Wrapping in one root lets the returned fragment load even if it is not a single
                // element. The first externalControl in it is used.
                result.LoadXml("<result>" + utility.GetVersionExternalControls(url, guid, string.Empty, string.Empty, ref version, true) + "</result>");
                definition = result.SelectSingleNode("result/externalControl") as XmlElement;
            }
            else
            {
                // url goes by ref, and whatever it holds afterwards is what the group records as
                // its path.
                definition = utility.GetExternalControls(ref url, encoding, encoding, guid, ref version, true);
            }
            XmlDocument xml = new XmlDocument();
            // A control element of type ExternalGroup is built by hand, with a new id and the link
            // back to its source.
            XmlElement group = xml.CreateElement("control");
            group.SetAttribute("control-type", "ExternalGroup");
            group.SetAttribute("id", _pageDesign.GetNewControlId("ExternalGroup"));
            group.SetAttribute("guid", guid);
            group.SetAttribute("path", url);
            group.SetAttribute("external-type", ExternalControlType.Server.ToString());
            group.SetAttribute("version", version.ToString());
            // Without a size on the definition, the group gets a default of 1000 by 500.
            group.SetAttribute("size", definition.GetAttribute("size").Length > 0 ? definition.GetAttribute("size") : "{width=1000,height=500}");
            // The definition must have a controls element. Its children become the group's
            // children.
            group.InnerXml = definition.SelectSingleNode("controls").InnerXml;
            // Fields, dialogs and conditions are passed apart from the controls. Any part the
            // definition lacks comes through as empty text.
            _pageDesign.SetExternalDefinitionControlContents(group.OuterXml, InnerXml(definition, "fields/datafields"), InnerXml(definition, "fields/parameterfields"),
                InnerXml(definition, "fields/transformfields"), InnerXml(definition, "fields/scriptfields"), InnerXml(definition, "customdialogs"),
                InnerXml(definition, "changecontrolsvaluebycondition"), InnerXml(definition, "saveerrorcondition"));
        }

        private static string InnerXml(XmlElement element, string path)
        {
            XmlNode node = element.SelectSingleNode(path);
            // A missing node gives an empty string, not null, so callers need no check.
            return node == null ? string.Empty : node.InnerXml;
        }

        private void FillExternalDefinitionMenu()
        {
            _externalButton.DropDownItems.Clear();
            // Listing can fail on a file or network read. The message goes to the status bar, and
            // items added before the failure stay in the menu.
            try
            {
                foreach (KeyValuePair<string, string> definition in GetExternalDefinitionList())
                {
                    string guid = definition.Key;
                    // Items read "name (guid)". The guid is copied per pass, so each item inserts
                    // its own definition.
                    _externalButton.DropDownItems.Add(definition.Value + " (" + guid + ")", null, (s, e) => InsertExternalDefinition(guid));
                }
            }
            catch (Exception ex)
            {
                ShowStatus(ex.Message);
            }
        }

        #endregion
    }
}
