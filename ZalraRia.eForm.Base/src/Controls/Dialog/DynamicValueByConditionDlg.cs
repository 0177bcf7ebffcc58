/*
 * Edits one XML task element in a modal dialog: condition elements under its conditions child,
 * action elements under its actions child, and name and flag attributes on the task itself. The
 * constructor stores the task and its owner document, and the Load handler fills the two list
 * views from the XML or appends empty containers. Every button then changes the XML first and
 * rebuilds the matching list from it. Single conditions and actions are edited in
 * DynamicValueConditionDlg and DynamicValueChangeProcessDlg, which write into the element they are
 * given, so list changes land in the caller's XML whichever button closes the dialog; the OK
 * handler only adds the task attributes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class DynamicValueByConditionDlg : Form
    {
        /// <summary>
        /// Passed to every child dialog; Load fills the controls only when this is non-null.
        /// </summary>
        private FormElement _formElement;
        /// <summary>
        /// When true the temp-save checkbox is hidden and the OK handler always writes "False" for
        /// its attribute; it is also forwarded to both child dialogs.
        /// </summary>
        private bool IsControlOrForm;
        private Dictionary<string, string> _pageTemplateList;
        /// <summary>
        /// Forwarded unchanged to both child dialogs.
        /// </summary>
        private ControlBase ExternalGroupControl;

        /// <summary>
        /// The task element under edit; it carries the name, type and enable-on-load-temp-save-file
        /// attributes and the conditions and actions children.
        /// </summary>
        private XmlElement XmlTask { get; set; }
        /// <summary>
        /// Cached conditions child, set by Load or UpdateListboxCondition; every condition handler
        /// does nothing while it is still null.
        /// </summary>
        private XmlElement XmlConditions { get; set; }
        /// <summary>
        /// Cached actions child, set by Load or UpdateListboxChangeProcess; the action handlers do
        /// nothing while it is null.
        /// </summary>
        private XmlElement XmlActions { get; set; }
        /// <summary>
        /// Used to create new condition, action and container elements, so it must be the document
        /// that owns XmlTask, because AppendChild rejects nodes created by another document.
        /// </summary>
        private XmlDocument XmlDoc { get; set; }

        /// <summary>
        /// 디자인을 위한 임시 생성자
        /// </summary>
        public DynamicValueByConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores every argument before any control exists; the controls are filled later in the
        /// Load handler, not here.
        /// </summary>
        public DynamicValueByConditionDlg(XmlDocument xmlDoc, FormElement form, XmlElement xmlVlaue, bool isControlOrForm, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            this.XmlDoc = xmlDoc;
            _formElement = form;
            this.XmlTask = xmlVlaue;
            this.IsControlOrForm = isControlOrForm;
            this.ExternalGroupControl = externalGroupControl;
            this._pageTemplateList = pageTemplateList;

            // With a null task the constructor returns before InitializeComponent, so no controls,
            // layout or event handlers are set up for this instance.
            if (this.XmlTask == null) { return; }
            
            InitializeComponent();
        }


        /// <summary>
        /// Rebuilds the condition list view from scratch, showing each condition's trimmed text in
        /// document order, and refreshes the cached XmlConditions reference.
        /// </summary>
        private void UpdateListboxCondition()
        {
            if (this.XmlTask != null)
            {
                // GetElementsByTagName searches all descendants and the first match is taken;
                // callers only reach this once a conditions element exists under the task.
                XmlConditions = this.XmlTask.GetElementsByTagName("conditions")[0] as XmlElement;

                _listBoxCondition.Items.Clear();

                // Row i of the list shows the i-th condition element, while the other handlers
                // address ChildNodes[i], so the two stay aligned as long as conditions holds only
                // condition elements.
                if (XmlConditions.GetElementsByTagName("condition").Count > 0)
                {
                    foreach (XmlElement tmp in XmlConditions.GetElementsByTagName("condition"))
                    {
                        _listBoxCondition.Items.Add(tmp.InnerText.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Same rebuild as for conditions, applied to the action elements under the first actions
        /// element and to the second list view.
        /// </summary>
        private void UpdateListboxChangeProcess()
        {
            if (this.XmlTask != null)
            {
                XmlActions = this.XmlTask.GetElementsByTagName("actions")[0] as XmlElement;

                _listBoxChangeProcess.Items.Clear();

                if (XmlActions.GetElementsByTagName("action").Count > 0)
                {
                    foreach (XmlElement tmp in XmlActions.GetElementsByTagName("action"))
                    {
                        _listBoxChangeProcess.Items.Add(tmp.InnerText.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Sets the checkbox, title and both lists from the task, and makes sure both containers
        /// exist before any button handler runs.
        /// </summary>
        private void DynamicValueByConditionDlg_Load(object sender, EventArgs e)
        {
            // The temp-save option is offered only when IsControlOrForm is false.
            if (!IsControlOrForm)
            {
                _checkBoxEnableOnLoadTempSaveFile.Visible = true;
            }
            else
            {
                _checkBoxEnableOnLoadTempSaveFile.Visible = false;
            }

            

            if (_formElement != null && this.XmlTask != null)
            {
                // GetAttribute yields an empty string for a missing attribute, so a missing flag
                // leaves the box unchecked; only the exact text "True" checks it.
                if (XmlTask.GetAttribute("enable-on-load-temp-save-file").Equals("True"))
                {
                    _checkBoxEnableOnLoadTempSaveFile.Checked = true;
                }

                _txtTitle.Text = XmlTask.GetAttribute("name");

                // A task without conditions gets an empty conditions element here, so the insert
                // handler has a parent to append to and XmlConditions is no longer null.
                if (XmlTask.GetElementsByTagName("conditions").Count > 0)
                {
                    UpdateListboxCondition();
                }
                else
                {
                    XmlConditions = XmlDoc.CreateElement("conditions");
                    XmlTask.AppendChild(XmlConditions);
                }

                // The same guarantee for actions: afterwards XmlActions is always set when a task
                // and form element were supplied.
                if (XmlTask.GetElementsByTagName("actions").Count > 0)
                {
                    UpdateListboxChangeProcess();
                }
                else
                {
                    XmlActions = XmlDoc.CreateElement("actions");
                    XmlTask.AppendChild(XmlActions);
                }
            }
        }

        #region 조건

        /// <summary>
        /// Builds a new condition in a detached element and attaches it only if the child dialog
        /// returns OK and filled it in.
        /// </summary>
        private void _btnConditionInsert_Click(object sender, EventArgs e)
        {
            if (XmlConditions == null) return;
            XmlElement _xmlCondition = XmlDoc.CreateElement("condition");

            // The current row count is the index the new condition will take, e.g. 3 when three
            // conditions are already listed.
            int listboxcount = _listBoxCondition.Items.Count;
            DynamicValueConditionDlg dlg = new DynamicValueConditionDlg(_formElement, _xmlCondition, IsControlOrForm, listboxcount, ExternalGroupControl);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // A cancelled or empty condition is never appended, so nothing is left in the XML
                // and the detached element is simply dropped.
                if (_xmlCondition.ChildNodes.Count > 0)
                {
                    XmlConditions.AppendChild(_xmlCondition);
                    UpdateListboxCondition();
                }
            }
        }

        /// <summary>
        /// Opens the child dialog on the existing condition element, so its changes are written in
        /// place.
        /// </summary>
        private void _btnConditionEdit_Click(object sender, EventArgs e)
        {
            if (XmlConditions != null)
            {
                // Exactly one selected row is required; otherwise a warning is shown and the
                // selection is cleared.
                if (_listBoxCondition.SelectedItems.Count > 0 && _listBoxCondition.SelectedItems.Count < 2)
                {
                    // 선택된 ListBox의 Index 를 구한다.
                    int selectedIndex = _listBoxCondition.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        DynamicValueConditionDlg dlg = new DynamicValueConditionDlg(_formElement, XmlConditions.ChildNodes[selectedIndex] as XmlElement, IsControlOrForm, selectedIndex, ExternalGroupControl);

                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            // If the child dialog left the edited condition with no child nodes,
                            // it is removed instead of being kept empty.
                            if (XmlConditions.ChildNodes[selectedIndex].ChildNodes.Count < 1)
                            {
                                XmlConditions.RemoveChild(XmlConditions.ChildNodes[selectedIndex]);
                            }

                            UpdateListboxCondition();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base42, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxCondition.SelectedItems.Clear();
                }
            }
        }

        /// <summary>
        /// Removes every selected condition, then rebuilds the list once at the end.
        /// </summary>
        private void _btnConditionDelete_Click(object sender, EventArgs e)
        {
            if (XmlConditions != null)
            {
                if (_listBoxCondition.SelectedItems.Count > 0)
                {
                    // Going from the last selection back keeps the remaining indices valid: with
                    // rows 1 and 3 selected, row 3 is removed first, so row 1 still points at the
                    // same element.
                    for (int i = _listBoxCondition.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        int selectedIndex = _listBoxCondition.SelectedItems[i].Index;

                        // When the first condition goes and another follows, the next one becomes
                        // first and loses its with attribute, so the first condition never carries
                        // one.
                        if (selectedIndex == 0)
                        {
                            if (XmlConditions.GetElementsByTagName("condition").Count > 1)
                            {
                                (XmlConditions.GetElementsByTagName("condition").Item(selectedIndex + 1) as XmlElement).RemoveAttribute("with");
                            }
                        }
                        XmlConditions.RemoveChild(XmlConditions.GetElementsByTagName("condition").Item(selectedIndex));
                    }

                    UpdateListboxCondition();
                }
            }
        }

        /// <summary>
        /// XmlElement.RemoveAll drops every child and also any attribute on the conditions element
        /// itself; the element stays attached, so later inserts still work.
        /// </summary>
        private void _btnConditionAllDelete_Click(object sender, EventArgs e)
        {
            if (XmlConditions != null)
            {
                XmlConditions.RemoveAll();

                UpdateListboxCondition();
            }
        }

        /// <summary>
        /// Same flow as inserting a condition: a detached action element is appended only after an
        /// OK with at least one child node, and no position is passed to the child dialog.
        /// </summary>
        private void _btnChangeProcessInsect_Click(object sender, EventArgs e)
        {
            if (XmlActions == null) return;
            XmlElement _xmlChangeProcess = XmlDoc.CreateElement("action");
    
            DynamicValueChangeProcessDlg dlg = new DynamicValueChangeProcessDlg(_formElement, _xmlChangeProcess, IsControlOrForm, ExternalGroupControl);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (_xmlChangeProcess.ChildNodes.Count > 0)
                {
                    XmlActions.AppendChild(_xmlChangeProcess);
                    UpdateListboxChangeProcess();
                }
            }
        }

        /// <summary>
        /// Edits the single selected action in place and removes it if the child dialog left it
        /// with no child nodes; more or fewer than one selection gives a warning.
        /// </summary>
        private void _btnChangeProcessEdit_Click(object sender, EventArgs e)
        {
            if (XmlActions != null)
            {
                if (_listBoxChangeProcess.SelectedItems.Count > 0 && _listBoxChangeProcess.SelectedItems.Count < 2)
                {
                    int selectedIndex = _listBoxChangeProcess.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        DynamicValueChangeProcessDlg dlg = new DynamicValueChangeProcessDlg(_formElement, XmlActions.ChildNodes[selectedIndex] as XmlElement, IsControlOrForm, ExternalGroupControl);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            if (XmlActions.ChildNodes[selectedIndex].ChildNodes.Count < 1)
                            {
                                XmlActions.RemoveChild(XmlActions.ChildNodes[selectedIndex]);
                            }

                            UpdateListboxChangeProcess();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_09, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base42, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxChangeProcess.SelectedItems.Clear();
                }
            }
        }

        /// <summary>
        /// Deletes selected actions from the highest index down, as for conditions, but without any
        /// attribute clean-up on the following element.
        /// </summary>
        private void _btnChangeProcessDelete_Click(object sender, EventArgs e)
        {
            if (XmlActions != null)
            {
                if (_listBoxChangeProcess.SelectedItems.Count > 0)
                {
                    for (int i = _listBoxChangeProcess.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        int selectedIndex = _listBoxChangeProcess.SelectedItems[i].Index;

                        XmlActions.RemoveChild(XmlActions.GetElementsByTagName("action").Item(selectedIndex));
                    }

                    UpdateListboxChangeProcess();
                }
            }
        }

        /// <summary>
        /// Clears every child and attribute of the actions element while keeping it attached to the
        /// task.
        /// </summary>
        private void _btnChangeProcessAllDelete_Click(object sender, EventArgs e)
        {
            if (XmlActions != null)
            {
                XmlActions.RemoveAll();

                UpdateListboxChangeProcess();
            }
        }

        #endregion

        /// <summary>
        /// Checks that something was configured, writes the task attributes and closes the dialog
        /// with OK.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            if (this.XmlTask != null)
            {
                // InnerText joins the text of all descendants of the task, so an empty result
                // means no condition or action holds any text; the warning keeps the dialog open.
                if (string.IsNullOrEmpty(this.XmlTask.InnerText.Trim()))
                {
                    MessageBox.Show(Resources.msg_warn_base34, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // An empty title leaves any existing name attribute as it was rather than clearing
                // it.
                if (!_txtTitle.Text.Equals(string.Empty))
                {
                    XmlTask.SetAttribute("name", _txtTitle.Text);
                }
                XmlTask.SetAttribute("type", "xml");

                // The flag is "True" only when the checkbox is both shown and checked, so for
                // IsControlOrForm true it is always "False".
                string enableOnLoadTempSaveFile = "False";
                if (_checkBoxEnableOnLoadTempSaveFile.Visible && _checkBoxEnableOnLoadTempSaveFile.Checked)
                    enableOnLoadTempSaveFile = "True";
                XmlTask.SetAttribute("enable-on-load-temp-save-file", enableOnLoadTempSaveFile);
            }

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Moves the single selected condition one place up by exchanging its content with the one
        /// above.
        /// </summary>
        private void _btnConditionUp_Click(object sender, EventArgs e)
        {
            if (XmlConditions != null)
            {
                if (_listBoxCondition.SelectedItems.Count > 0 && _listBoxCondition.SelectedItems.Count < 2)
                {
                    int selectedIndex = _listBoxCondition.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        ListViewItem _tmpSelectedItem = _listBoxCondition.Items[selectedIndex];

                        if (selectedIndex - 1 > -1)
                        {
                            _listBoxCondition.Items.RemoveAt(selectedIndex);
                            _listBoxCondition.Items.Insert(selectedIndex - 1, _tmpSelectedItem);

                            // Only the inner XML is exchanged, so each condition element keeps its
                            // own attributes, such as with, at its position.
                            string xnCurrent = XmlConditions.ChildNodes[selectedIndex].InnerXml;
                            string xnPre1 = XmlConditions.ChildNodes[selectedIndex - 1].InnerXml;

                            XmlConditions.ChildNodes[selectedIndex - 1].InnerXml = xnCurrent;
                            XmlConditions.ChildNodes[selectedIndex].InnerXml = xnPre1;

                            // The rebuild clears the list, which drops the selection; that is why
                            // the item at the new index is selected again below. Example: row 2
                            // selected, contents of 1 and 2 exchanged, row 1 then selected.
                            UpdateListboxCondition();
                            selectedIndex--;
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // On the top row no move happens and the same row is selected again after
                        // the warning.
                        _listBoxCondition.Items[selectedIndex].Selected = true;
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base43, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Gives focus back to the list so the restored selection is visible.
                _listBoxCondition.Select();
            }
        }

        /// <summary>
        /// Moves the selected condition one place down; on the last row it warns instead, e.g. with
        /// four rows, row 3 cannot move.
        /// </summary>
        private void _btnConditionDown_Click(object sender, EventArgs e)
        {
            if (XmlConditions != null)
            {
                if (_listBoxCondition.SelectedItems.Count > 0 && _listBoxCondition.SelectedItems.Count < 2)
                {
                    int selectedIndex = _listBoxCondition.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        ListViewItem _tmpSelectedItem = _listBoxCondition.Items[selectedIndex];

                        if (selectedIndex + 1 < _listBoxCondition.Items.Count)
                        {
                            _listBoxCondition.Items.RemoveAt(selectedIndex);
                            _listBoxCondition.Items.Insert(selectedIndex + 1, _tmpSelectedItem);
                            
                            // Same inner-XML swap in the other direction.
                            string xnCurrent = XmlConditions.ChildNodes[selectedIndex].InnerXml;
                            string xnNext1 = XmlConditions.ChildNodes[selectedIndex + 1].InnerXml;

                            XmlConditions.ChildNodes[selectedIndex + 1].InnerXml = xnCurrent;
                            XmlConditions.ChildNodes[selectedIndex].InnerXml = xnNext1;

                            // Incremented before the rebuild so that row selectedIndex + 1, the
                            // moved condition, is the one selected afterwards.
                            selectedIndex++;

                            UpdateListboxCondition();
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        _listBoxCondition.Items[selectedIndex].Selected = true;
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base43, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                _listBoxCondition.Select();
            }
        }

        /// <summary>
        /// Moves the selected action up by exchanging whole elements, so attributes move with the
        /// content, unlike the condition swap.
        /// </summary>
        private void _btnProcessUp_Click(object sender, EventArgs e)
        {
            if (XmlActions != null)
            {
                if (_listBoxChangeProcess.SelectedItems.Count > 0 && _listBoxChangeProcess.SelectedItems.Count < 2)
                {
                    int selectedIndex = _listBoxChangeProcess.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        ListViewItem _tmpSelectedItem = _listBoxChangeProcess.Items[selectedIndex];

                        if (selectedIndex - 1 > -1)
                        {
                            _listBoxChangeProcess.Items.RemoveAt(selectedIndex);
                            _listBoxChangeProcess.Items.Insert(selectedIndex - 1, _tmpSelectedItem);

                            // Deep clones are taken first because the first ReplaceChild detaches
                            // the original element at the upper position.
                            XmlNode xnCurrent = (XmlActions.ChildNodes[selectedIndex] as XmlElement).CloneNode(true);
                            XmlNode xnPre1 = (XmlActions.ChildNodes[selectedIndex - 1] as XmlElement).CloneNode(true);

                            // Order matters: after the first replace, ChildNodes[selectedIndex] is
                            // still the original current element, which the second replace then
                            // swaps for the clone of the previous one. Example: actions A,B with B
                            // selected end as B,A.
                            XmlActions.ReplaceChild(xnCurrent, XmlActions.ChildNodes[selectedIndex - 1]);
                            XmlActions.ReplaceChild(xnPre1, XmlActions.ChildNodes[selectedIndex]);
                            selectedIndex--;

                            UpdateListboxChangeProcess();
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        _listBoxChangeProcess.Items[selectedIndex].Selected = true;
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base43, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                _listBoxChangeProcess.Select();
            }
        }

        /// <summary>
        /// Mirror of the move up for actions: clones the selected and following elements and
        /// replaces each with the other's clone, then reselects the moved action at its new index.
        /// </summary>
        private void _btnProcessDown_Click(object sender, EventArgs e)
        {
            if (XmlActions != null)
            {
                if (_listBoxChangeProcess.SelectedItems.Count > 0 && _listBoxChangeProcess.SelectedItems.Count < 2)
                {
                    int selectedIndex = _listBoxChangeProcess.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        ListViewItem _tmpSelectedItem = _listBoxChangeProcess.Items[selectedIndex];

                        if (selectedIndex + 1 < _listBoxChangeProcess.Items.Count)
                        {
                            _listBoxChangeProcess.Items.RemoveAt(selectedIndex);
                            _listBoxChangeProcess.Items.Insert(selectedIndex + 1, _tmpSelectedItem);

                            XmlNode xnCurrent = (XmlActions.ChildNodes[selectedIndex] as XmlElement).CloneNode(true);
                            XmlNode xnNext1 = (XmlActions.ChildNodes[selectedIndex + 1] as XmlElement).CloneNode(true);

                            XmlActions.ReplaceChild(xnCurrent, XmlActions.ChildNodes[selectedIndex + 1]);
                            XmlActions.ReplaceChild(xnNext1, XmlActions.ChildNodes[selectedIndex]);

                            selectedIndex++;
                            UpdateListboxChangeProcess();
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        _listBoxChangeProcess.Items[selectedIndex].Selected = true;
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base43, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                _listBoxChangeProcess.Select();
            }
        }

        /// <summary>
        /// Double-clicking a condition row behaves like the edit button: exactly one selection,
        /// in-place edit, and removal if the result is empty.
        /// </summary>
        private void OnListBoxCondition_DoubleClick(object sender, MouseEventArgs e)
        {
            if (XmlConditions != null)
            {
                if (_listBoxCondition.SelectedItems.Count > 0 && _listBoxCondition.SelectedItems.Count < 2)
                {
                    // 선택된 ListBox의 Index 를 구한다.
                    int selectedIndex = _listBoxCondition.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        DynamicValueConditionDlg dlg = new DynamicValueConditionDlg(_formElement, XmlConditions.ChildNodes[selectedIndex] as XmlElement, IsControlOrForm, selectedIndex, ExternalGroupControl);

                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            if (XmlConditions.ChildNodes[selectedIndex].ChildNodes.Count < 1)
                            {
                                XmlConditions.RemoveChild(XmlConditions.ChildNodes[selectedIndex]);
                            }

                            UpdateListboxCondition();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base42, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxCondition.SelectedItems.Clear();
                }
            }
        }

        /// <summary>
        /// Double-clicking an action row behaves like the action edit button and opens the
        /// change-process dialog on the selected element.
        /// </summary>
        private void _listBoxChangeProcess_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (XmlConditions != null)
            {
                if (_listBoxChangeProcess.SelectedItems.Count > 0 && _listBoxChangeProcess.SelectedItems.Count < 2)
                {
                    int selectedIndex = _listBoxChangeProcess.SelectedItems[0].Index;

                    if (selectedIndex >= 0)
                    {
                        // The element is edited in place and removed below if the child dialog
                        // leaves it without child nodes.
                        DynamicValueChangeProcessDlg dlg = new DynamicValueChangeProcessDlg(_formElement, XmlActions.ChildNodes[selectedIndex] as XmlElement, IsControlOrForm, ExternalGroupControl);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            if (XmlActions.ChildNodes[selectedIndex].ChildNodes.Count < 1)
                            {
                                XmlActions.RemoveChild(XmlActions.ChildNodes[selectedIndex]);
                            }

                            UpdateListboxChangeProcess();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.msg_warn_base_09, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base42, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxChangeProcess.SelectedItems.Clear();
                }
            }
        }

    }
}
