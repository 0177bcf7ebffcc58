/*
 * Edits one task element in place: a title kept in its name attribute, a list of condition
 * elements and a list of action elements, each shown in a list box as its trimmed text. The load
 * handler finds or creates the conditions and actions containers and caches them in XmlConditions
 * and XmlActions, which most handlers check before touching the XML. Adding and editing go through
 * two child dialogs that change the element they are given. After each change the matching list
 * box is rebuilt from the XML, so list positions line up with child positions. OK stamps the name
 * and type attributes and closes the dialog.
 */
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class SaveErrorConditionDlg : Form
    {
        /// <summary>
        /// The element handed in by the caller. The list buttons write their changes into it at
        /// once, and Cancel does not undo them.
        /// </summary>
        private XmlElement XmlTask { get; set; }
        /// <summary>
        /// Cached conditions container. It is set by the load handler or by a list refresh and
        /// stays null until then.
        /// </summary>
        private XmlElement XmlConditions { get; set; }
        /// <summary>
        /// Cached actions container. It follows the same rules as XmlConditions.
        /// </summary>
        private XmlElement XmlActions { get; set; }
        private FormElement _formElement;
        private Dictionary<string, string> _pageTemplateList;
        /// <summary>
        /// Used only to create new elements, which must come from the same document as XmlTask
        /// before they can be appended to it.
        /// </summary>
        private XmlDocument XmlDoc { get; set; }
        private ControlBase ExternalGroupControl;

        public SaveErrorConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When xmlVlaue is null the fields are still stored, but InitializeComponent is not
        /// reached, so no controls or event handlers are set up.
        /// </summary>
        public SaveErrorConditionDlg(XmlDocument xmlDoc, FormElement form,
                                        XmlElement xmlVlaue, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            XmlDoc = xmlDoc;
            _formElement = form;
            XmlTask = xmlVlaue;
            ExternalGroupControl = externalGroupControl;
            _pageTemplateList = pageTemplateList;
            if (XmlTask == null)
                return;
            InitializeComponent();
        }

        private void UpdateListboxCondition()
        {
            if (XmlTask != null)
            {
                // GetElementsByTagName searches all descendants, so this takes the first
                // conditions element anywhere under the task. The load handler calls this only
                // after it has found one.
                XmlConditions = XmlTask.GetElementsByTagName("conditions")[0] as XmlElement;
                _listBoxCondition.Items.Clear();
                if (XmlConditions.GetElementsByTagName("condition").Count > 0)
                {
                    // Items are added in document order, so list index i stands for the i-th
                    // condition. The edit and move handlers rely on this when they use the index
                    // on ChildNodes.
                    foreach (XmlElement element in XmlConditions.GetElementsByTagName("condition"))
                        _listBoxCondition.Items.Add(element.InnerText.Trim());
                }
            }
        }

        private void UpdateListboxChangeProcess()
        {
            if (XmlTask != null)
            {
                // Takes the first actions element under the task, found the same way as the
                // conditions container.
                XmlActions = XmlTask.GetElementsByTagName("actions")[0] as XmlElement;
                _listBoxChangeProcess.Items.Clear();
                if (XmlActions.GetElementsByTagName("action").Count > 0)
                {
                    foreach (XmlElement element in XmlActions.GetElementsByTagName("action"))
                        _listBoxChangeProcess.Items.Add(element.InnerText.Trim());
                }
            }

            // Once one or more actions exist the add button is disabled, so only one action can be
            // added through it. Deleting the last action turns the button back on here.
            if (_listBoxChangeProcess.Items.Count > 0)
                _btnChangeProcessInsect.Enabled = false;
            else
                _btnChangeProcessInsect.Enabled = true;
        }

        private void DynamicValueByConditionDlg_Load(object sender, System.EventArgs e)
        {
            if (_formElement != null && XmlTask != null)
            {
                // The title box shows the name attribute, or stays empty when the attribute is
                // missing.
                _txtTitle.Text = XmlTask.GetAttribute("name");
                //조건
                if (XmlTask.GetElementsByTagName("conditions").Count > 0)
                    UpdateListboxCondition();
                else
                {
                    // A container is created when none exists, so that later inserts have a
                    // parent. The list box stays empty in this case.
                    XmlConditions = XmlDoc.CreateElement("conditions");
                    XmlTask.AppendChild(XmlConditions);
                }

                //실행할 작업
                if (XmlTask.GetElementsByTagName("actions").Count > 0)
                    UpdateListboxChangeProcess();
                else
                {
                    // Same for actions. The add button keeps its enabled state from the designer,
                    // because no list refresh runs on this path.
                    XmlActions = XmlDoc.CreateElement("actions");
                    XmlTask.AppendChild(XmlActions);
                }
            }
        }

        private void _btnConditionInsert_Click(object sender, System.EventArgs e)
        {
            // The new element stays detached until the child dialog returns OK and the element has
            // content. Cancel, or an element left empty, leaves the document unchanged.
            XmlElement xmlCondition = XmlDoc.CreateElement("condition");
            // The index passed is the position the new condition will take. For example, with 2
            // conditions listed, the new one gets index 2.
            int index = _listBoxCondition.Items.Count;
            SaveErrorConditionOfConditionDlg dlg = new SaveErrorConditionOfConditionDlg(_formElement, xmlCondition, index, ExternalGroupControl, _pageTemplateList);
            if (dlg.ShowDialog() == DialogResult.OK && xmlCondition.ChildNodes.Count > 0)
            {
                XmlConditions.AppendChild(xmlCondition);
                UpdateListboxCondition();
            }
        }

        private void _btnConditionEdit_Click(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                int index = _listBoxCondition.SelectedIndex;
                if (index > -1)
                {
                    // The child dialog edits the existing element in place rather than a copy.
                    SaveErrorConditionOfConditionDlg dlg = new SaveErrorConditionOfConditionDlg(_formElement, XmlConditions.ChildNodes[index] as XmlElement, index,
                                                                                    ExternalGroupControl, _pageTemplateList);
                    if ( dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A condition left with no child nodes after editing is removed instead of
                        // being kept empty, and the refresh then drops it from the list.
                        if (XmlConditions.ChildNodes[index].ChildNodes.Count < 1)
                            XmlConditions.RemoveChild(XmlConditions.ChildNodes[index]);
                        UpdateListboxCondition();
                    }
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _btnConditionDelete_Click(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                int index = _listBoxCondition.SelectedIndex;
                if (index != -1)
                {
                    //삭제할 것이 첫번째 거고 총 갯수가 하나보다 클 때 다음 것의 with="and", with="or"를 삭제
                    if (index == 0 && XmlConditions.GetElementsByTagName("condition").Count > 1)
                    {
                        (XmlConditions.GetElementsByTagName("condition").Item(index + 1) as XmlElement).RemoveAttribute("with");
                    }
                    // Worked case: with A, B (with="and") and C, deleting A first strips with from
                    // B, then removes A, leaving B as a first item with no connector.
                    XmlConditions.RemoveChild(XmlConditions.GetElementsByTagName("condition").Item(index));
                    UpdateListboxCondition();
                }
            }
        }

        private void _btnConditionAllDelete_Click(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                // RemoveAll drops every child and also the container's own attributes. The
                // container itself stays attached, so later inserts still have a parent.
                XmlConditions.RemoveAll();
                UpdateListboxCondition();
            }
        }

        private void _btnChangeProcessInsect_Click(object sender, System.EventArgs e)
        {
            // As with conditions, the action is appended only on OK with content. No index is
            // passed to this child dialog.
            XmlElement xmlAction = XmlDoc.CreateElement("action");
            SaveErrorConditionOfProcessDlg dlg = new SaveErrorConditionOfProcessDlg(_formElement, xmlAction, ExternalGroupControl);
            if (dlg.ShowDialog() == DialogResult.OK && xmlAction.ChildNodes.Count > 0)
            {
                XmlActions.AppendChild(xmlAction);
                UpdateListboxChangeProcess();
            }
        }

        private void _btnChangeProcessEdit_Click(object sender, System.EventArgs e)
        {
            if (XmlActions != null)
            {
                int index = _listBoxChangeProcess.SelectedIndex;
                if (index > -1)
                {
                    // The action editor changes the selected element in place.
                    SaveErrorConditionOfProcessDlg dlg = new SaveErrorConditionOfProcessDlg(_formElement, XmlActions.ChildNodes[index] as XmlElement,
                                                                                                ExternalGroupControl);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // An action emptied by the editor is removed. The refresh then also
                        // re-enables the add button when no action is left.
                        if (XmlActions.ChildNodes[index].ChildNodes.Count < 1)
                            XmlActions.RemoveChild(XmlActions.ChildNodes[index]);
                        UpdateListboxChangeProcess();
                    }
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_09, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _btnChangeProcessDelete_Click(object sender, System.EventArgs e)
        {
            if (XmlActions != null)
            {
                int index = _listBoxChangeProcess.SelectedIndex;
                if (index != -1)
                {
                    // Removal is by position among action descendants, matching the list box
                    // order.
                    XmlActions.RemoveChild(XmlActions.GetElementsByTagName("action").Item(index));
                    UpdateListboxChangeProcess();
                }
            }
        }

        private void _btnChangeProcessAllDelete_Click(object sender, System.EventArgs e)
        {
            if (XmlActions != null)
            {
                // Clearing all actions lets the following refresh re-enable the add button.
                XmlActions.RemoveAll();
                UpdateListboxChangeProcess();
            }
        }

        private void _btnOk_Click(object sender, System.EventArgs e)
        {
            if (XmlTask != null)
            {
                // InnerText covers the whole task, so any text in a condition or action passes
                // this check. With none, the warning and return leave the dialog open, because
                // DialogResult is not set.
                if (string.IsNullOrEmpty(XmlTask.InnerText.Trim()))
                {
                    MessageBox.Show(Resources.msg_warn_base34, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty title keeps whatever name attribute is already there rather than
                // clearing it.
                if (!_txtTitle.Text.Equals(string.Empty))
                    XmlTask.SetAttribute("name", _txtTitle.Text);
                // The type attribute is set to "xml" on every successful OK.
                XmlTask.SetAttribute("type", "xml");
            }
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Double-clicking a condition follows the same flow as the condition edit button,
        /// including removal of a condition left empty.
        /// </summary>
        private void OnListBoxCondition_DoubleClick(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                int index = _listBoxCondition.SelectedIndex;
                if (index > -1)
                {
                    SaveErrorConditionOfConditionDlg dlg = new SaveErrorConditionOfConditionDlg(_formElement, XmlConditions.ChildNodes[index] as XmlElement, index,
                                                                                    ExternalGroupControl, _pageTemplateList);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (XmlConditions.ChildNodes[index].ChildNodes.Count < 1)
                            XmlConditions.RemoveChild(XmlConditions.ChildNodes[index]);
                        UpdateListboxCondition();
                    }
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the action editor for the selected action, with the same rule as the edit button
        /// that an emptied action is removed.
        /// </summary>
        private void OnListBoxChangeProcess_DoubleClick(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                int index = _listBoxChangeProcess.SelectedIndex;
                if (index > -1)
                {
                    SaveErrorConditionOfProcessDlg dlg = new SaveErrorConditionOfProcessDlg(_formElement, XmlActions.ChildNodes[index] as XmlElement,
                                                                                                ExternalGroupControl);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (XmlActions.ChildNodes[index].ChildNodes.Count < 1)
                            XmlActions.RemoveChild(XmlActions.ChildNodes[index]);
                        UpdateListboxChangeProcess();
                    }
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_09, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _btnConditionUp_Click(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                int index = _listBoxCondition.SelectedIndex;
                if (index > -1)
                {
                    // The list item is moved by remove and insert, then selected again by value.
                    object temp1 = _listBoxCondition.Items[index];
                    if (index - 1 > -1)
                    {
                        _listBoxCondition.Items.RemoveAt(index);
                        _listBoxCondition.Items.Insert(index - 1, temp1);

                        //xml에서 swap
                        var temp2 = XmlConditions.ChildNodes[index].InnerXml;
                        var temp3 = XmlConditions.ChildNodes[index - 1].InnerXml;
                        // Only the inner XML is exchanged, so each condition element keeps its own
                        // attributes, such as with, at its position. The down move does the
                        // same.
                        XmlConditions.ChildNodes[index].InnerXml = temp3;
                        XmlConditions.ChildNodes[index - 1].InnerXml = temp2;

                        // Selecting the moved item again keeps it highlighted, so repeated clicks
                        // keep moving the same condition.
                        _listBoxCondition.SelectedItem = temp1;
                    }
                    else
                        MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _btnConditionDown_Click(object sender, System.EventArgs e)
        {
            if (XmlConditions != null)
            {
                int index = _listBoxCondition.SelectedIndex;
                if (index > -1)
                {
                    object temp1 = _listBoxCondition.Items[index];
                    // Bottom-edge check: with 3 items and index 2, 3 < 3 is false, so the warning
                    // is shown and nothing moves.
                    if (index + 1 < _listBoxCondition.Items.Count)
                    {
                        _listBoxCondition.Items.RemoveAt(index);
                        _listBoxCondition.Items.Insert(index + 1, temp1);
                        // Only the inner XML is exchanged, as in the up move, so each condition
                        // element keeps its own attributes, such as with, at its position.
                        var temp2 = XmlConditions.ChildNodes[index].InnerXml;
                        var temp3 = XmlConditions.ChildNodes[index + 1].InnerXml;
                        XmlConditions.ChildNodes[index].InnerXml = temp3;
                        XmlConditions.ChildNodes[index + 1].InnerXml = temp2;

                        _listBoxCondition.SelectedItem = temp1;
                    }
                    else
                        MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _btnProcessUp_Click(object sender, System.EventArgs e)
        {
            if (XmlActions != null)
            {
                int index = _listBoxChangeProcess.SelectedIndex;
                if (index > -1)
                {
                    object temp1 = _listBoxChangeProcess.Items[index];
                    if (index - 1 > -1)
                    {
                        _listBoxChangeProcess.Items.RemoveAt(index);
                        _listBoxChangeProcess.Items.Insert(index - 1, temp1);
                        // Unlike conditions, actions are swapped as whole deep clones, so each
                        // action's attributes move with it.
                        var temp2 = (XmlActions.ChildNodes[index] as XmlElement).CloneNode(true);
                        var temp3 = (XmlActions.ChildNodes[index - 1] as XmlElement).CloneNode(true);
                        // Trace with [X, Y] and index 1: position 0 becomes a copy of Y, then
                        // position 1 becomes a copy of X, giving [Y, X]. The original nodes are
                        // discarded.
                        XmlActions.ReplaceChild(temp2, XmlActions.ChildNodes[index - 1]);
                        XmlActions.ReplaceChild(temp3, XmlActions.ChildNodes[index]);

                        _listBoxChangeProcess.SelectedItem = temp1;
                    }
                    else
                        MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _btnProcessDown_Click(object sender, System.EventArgs e)
        {
            if (XmlActions != null)
            {
                int index = _listBoxChangeProcess.SelectedIndex;
                if (index > -1)
                {
                    object temp1 = _listBoxChangeProcess.Items[index];
                    if (index + 1 < _listBoxChangeProcess.Items.Count)
                    {
                        _listBoxChangeProcess.Items.RemoveAt(index);
                        _listBoxChangeProcess.Items.Insert(index + 1, temp1);
                        // Mirrors the up move: deep clones of the selected action and the one
                        // below it are swapped.
                        var temp2 = (XmlActions.ChildNodes[index] as XmlElement).CloneNode(true);
                        var temp3 = (XmlActions.ChildNodes[index + 1] as XmlElement).CloneNode(true);
                        // Trace with [X, Y] and index 0: position 1 becomes a copy of X, then
                        // position 0 becomes a copy of Y, giving [Y, X].
                        XmlActions.ReplaceChild(temp2, XmlActions.ChildNodes[index + 1]);
                        XmlActions.ReplaceChild(temp3, XmlActions.ChildNodes[index]);

                        // Selecting the item again keeps the moved action highlighted for the next
                        // click.
                        _listBoxChangeProcess.SelectedItem = temp1;
                    }
                    else
                        MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(Resources.msg_warn_base_10, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
