/*
 * Lets a designer edit a list of save-error tasks that is kept as a string in which the task
 * markup's angle brackets are written as square brackets. On load, modifyTagKeyword turns the
 * bracketed tags back into XML, XmlDoc parses it, and the first tasks element becomes XmlTasks.
 * Every button handler edits XmlTasks in place, and UpdateListViewCondtion then rebuilds the list
 * so that row positions match task positions. A single task is added or edited by handing its
 * element to SaveErrorConditionDlg or SaveErrorConditionOfScriptDlg, and OK turns XmlTasks back
 * into bracketed text in Value. ChangeSaveErrorConditionEditor is the property-grid editor that
 * works out the form, parent group and page design for the edited object, then opens this dialog,
 * or a different one when Ctrl+Shift is held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using System.Xml;
using ZalraRia.eForm.Base.Controls.Dialog;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 저장 오류 조건 설정 Dlg
    /// </summary>
    public class ChangeSaveErrorConditionDlg : Form
    {
        /// <summary>
        /// 설정된 xml Docuement
        /// </summary>
        XmlDocument XmlDoc = new XmlDocument();
        /// <summary>
        /// The tasks element being edited, or null when Value was null, failed to parse or had no
        /// tasks element. When this form creates it, it is never appended to XmlDoc, but OuterXml
        /// still serializes it on OK.
        /// </summary>
        private XmlElement XmlTasks
        {
            get;
            set;
        }
        /// <summary>
        /// These three fields are only handed on to the task dialogs this form opens; none of them
        /// is read here.
        /// </summary>
        private FormElement _formElement = null;
        private Dictionary<string, string> _pageTemplateList;
        private ControlBase ExternalGroupControl;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnInsert;
        private System.Windows.Forms.Button _btnEdit;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Button _btnAllDelete;
        private System.Windows.Forms.ListView _listViewCondition;
        private System.Windows.Forms.Button _btnUp;
        private System.Windows.Forms.Button _btnDown;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button _btnScriptInsert;

        /// <summary>
        /// 값
        /// </summary>
        public object Value
        {
            // Holds the bracketed task markup passed in. After OK it holds the re-bracketed
            // markup, or an empty string when no task is left. Cancel leaves it as it was passed
            // in.
            get;
            set;
        }

        /// <summary>
        /// Opening and closing prefixes for the six element names tasks, task, conditions,
        /// condition, actions and action. Only tags that start with one of these are converted on
        /// load. _replaceOutKeyword lists the same prefixes with angle brackets for the reverse
        /// conversion on OK.
        /// </summary>
        private List<string> _replaceKeyword = new List<string>() { "[tasks", "[/tasks", "[task", "[/task", "[conditions", "[/conditions", "[condition", "[/condition", "[actions", "[/actions", "[action", "[/action" };

        private List<string> _replaceOutKeyword = new List<string>() { "<tasks", "</tasks", "<task", "</task", "<conditions", "</conditions", "<condition", "</condition", "<actions", "</actions", "<action", "</action" };




        /// <summary>
        /// 저장 오류 조건 설정
        /// </summary>
        public ChangeSaveErrorConditionDlg()
        {
            // With this constructor, Value stays null, so Load returns at once and the list stays
            // empty until a task is added.
            InitializeComponent();
        }

        /// <summary>
        /// 저장 오류 조건 설정
        /// </summary>
        public ChangeSaveErrorConditionDlg(FormElement form, object value, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            // Load reads Value only when the form is shown, so these assignments can come before
            // InitializeComponent.
            _formElement = form;
            Value = value;
            ExternalGroupControl = externalGroupControl;
            _pageTemplateList = pageTemplateList;

            InitializeComponent();
        }

        /// <summary>
        /// Row i of the list always stands for element i of XmlTasks.GetElementsByTagName("task"),
        /// and the edit, delete and move handlers map selections back through that index.
        /// </summary>
        private void UpdateListViewCondtion()
        {
            _listViewCondition.Items.Clear();
            if (XmlTasks != null)
            {
                // GetElementsByTagName searches all descendants, so nested task elements get rows
                // too, in document order.
                XmlNodeList taskNodes = XmlTasks.GetElementsByTagName("task");
                for (int i = 0, count = taskNodes.Count; i < count; i++)
                {
                    XmlElement node = taskNodes.Item(i) as XmlElement;
                    string name = node.GetAttribute("name");

                    // GetAttribute returns an empty string when there is no name attribute, so
                    // such a task is shown by its trimmed inner text instead.
                    if (name.Equals(string.Empty))
                    {
                        name = node.InnerText.Trim();
                    }
                    _listViewCondition.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Xml 파싱시 '<' , '>', '&' 3가지 문자의 태그 문자는 무시하고 charData 문자로 파싱하여 처리 되므로
        /// '<' -> '[', '>' -> ']', '&' -> '&amp;' 으로 변경시 storage에서 Xml Parsing오류가 발생하여 임시 해결하도록 함
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="keywordPrefix"></param>
        /// <param name="endSymbol"></param>
        /// <param name="changeReplace"></param>
        /// <returns></returns>
        private string modifyTagKeyword(string xmlString, string keywordPrefix, string endSymbol, bool changeReplace = false)
        {
            // Converts each tag that starts with keywordPrefix, ending at the first endSymbol
            // after it that is outside ' or " quotes. Every bracket inside that span is swapped, except
            // any in quoted attribute values. For example "a[task n=\"x\"]b" with "[task" and "]" gives "a<task
            // n=\"x\">b". Text outside matched tags is copied unchanged. The loop ends because
            // each pass continues only on the tail after the converted tag, or at a prefix with no
            // end after it, whose text is kept unchanged.
            string newXmlString = string.Empty;
            int lastIndex = 0;

            int originIndex = 0;

            // IndexOf searches the remaining tail from its start on each pass, because converted
            // tags have already been moved into newXmlString.
            while ((originIndex = xmlString.IndexOf(keywordPrefix.ToString())) != -1)
            {
                // The tail's last index is recomputed each pass, because xmlString shrinks on
                // every iteration.
                lastIndex = xmlString.Length - 1;
                // The search for the end symbol starts just after the prefix's first character, so
                // the prefix's own bracket is never taken as the end.
                int replaceIndex = findTagEnd(xmlString, endSymbol, originIndex + 1);
                if (replaceIndex == -1)
                    break;
                // keywordStr runs from the prefix through the end symbol inclusive. For "x[task]y"
                // that is originIndex 1 and replaceIndex 6, giving prefixStr "x" and keywordStr
                // "[task]".
                string prefixStr = xmlString.Substring(0, originIndex);
                string keywordStr = xmlString.Substring(originIndex, (replaceIndex - originIndex) + endSymbol.Length);

                if (changeReplace)
                {
                    keywordStr = replaceOutsideQuotes(keywordStr, '<', '[');
                    keywordStr = replaceOutsideQuotes(keywordStr, '>', ']');
                }
                else
                {
                    keywordStr = replaceOutsideQuotes(keywordStr, '[', '<');
                    keywordStr = replaceOutsideQuotes(keywordStr, ']', '>');
                }

                newXmlString += prefixStr;
                newXmlString += keywordStr;
                // Keeps what follows the end symbol. For "x[task]y", lastIndex is 7 and the start
                // is 7, so the length is (7 - 7) + 1 = 1, giving "y".
                xmlString = xmlString.Substring((replaceIndex + endSymbol.Length), (lastIndex - (replaceIndex+ endSymbol.Length)) + 1);
            }
            newXmlString += xmlString;

            return newXmlString;
        }

        /// <summary>
        /// Returns the first index at or after startIndex where endSymbol appears outside quotes,
        /// or -1 if there is none, which includes the case where an opened quote never closes. For
        /// [task n="a]b"] scanned from 1, the ] at 10 is inside quotes and 13 is returned.
        /// </summary>
        internal static int findTagEnd(string text, string endSymbol, int startIndex)
        {
            // The quote that opened a value, ' or ", is the only one that closes it.
            char quote = '\0';
            for (int i = startIndex; i < text.Length; i++)
            {
                if (quote == '\0' && (text[i] == '"' || text[i] == '\''))
                    quote = text[i];
                else if (text[i] == quote)
                    quote = '\0';
                else if (quote == '\0' && string.CompareOrdinal(text, i, endSymbol, 0, endSymbol.Length) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Uses the same quote tracking as findTagEnd, applied to a character copy. Quote
        /// characters are never replaced, and everything after an unclosed quote stays as it is.
        /// Replacing ']' with '&gt;' in [task n="a]"] gives [task n="a]"&gt;.
        /// </summary>
        internal static string replaceOutsideQuotes(string text, char oldChar, char newChar)
        {
            char[] chars = text.ToCharArray();
            char quote = '\0';
            for (int i = 0; i < chars.Length; i++)
            {
                if (quote == '\0' && (chars[i] == '"' || chars[i] == '\''))
                    quote = chars[i];
                else if (chars[i] == quote)
                    quote = '\0';
                else if (quote == '\0' && chars[i] == oldChar)
                    chars[i] = newChar;
            }
            return new string(chars);
        }

        /// <summary>
        /// 로드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeFieldValueDlg_Load(object sender, EventArgs e)
        {
            // A null Value leaves XmlTasks null, so the guarded handlers do nothing and an added task
            // starts a new root.
            if (Value == null)
                return;
            // Value must be a string here; any other type makes the cast throw.
            string ValueTemp = (string)Value;
            // An empty Value starts an empty, detached tasks element, so OK later produces an
            // empty string if nothing is added.
            if (string.IsNullOrEmpty(ValueTemp))
            {
                XmlTasks = XmlDoc.CreateElement("tasks");
                return;
            }

            // Turns [tasks], [task ...], [/task] and the other listed tags into real XML tags so
            // that LoadXml can parse them.
            foreach (string keyword in _replaceKeyword)
                ValueTemp = modifyTagKeyword(ValueTemp, keyword, "]", false);

            //역활 : 로직을 담고 있는 문자를 Xml에서 비규격적인 문자를 diable 시킴
            //주의사항 : 모조건 repalce로 되돌려 줘야함
            try
            {
                // A parse failure leaves XmlTasks null and the list empty, so OK then confirms
                // Value without change.
                XmlDoc.LoadXml(ValueTemp);
            }
            catch
            {
                return;
            }
            if (XmlDoc.GetElementsByTagName("tasks").Count < 1)
                return;

            // Only the first tasks element in document order is edited.
            XmlTasks = XmlDoc.GetElementsByTagName("tasks")[0] as XmlElement;
            UpdateListViewCondtion();
        }

        /// <summary>
        /// 추가
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnInsert_Click(object sender, EventArgs e)
        {
            // The node is created by XmlDoc because AppendChild accepts only nodes owned by the
            // same document.
            XmlElement newNode = XmlDoc.CreateElement("task");

            SaveErrorConditionDlg SaveErrorConditionDlg = new SaveErrorConditionDlg(XmlDoc, _formElement, newNode, ExternalGroupControl, _pageTemplateList);
            // The new task is appended only on OK; on cancel the created element is dropped.
            if (SaveErrorConditionDlg.ShowDialog() == DialogResult.OK)
            {
                // XmlTasks is null here when Value was null or could not be parsed, so a fresh
                // tasks element is started.
                if (XmlTasks == null)
                    XmlTasks = XmlDoc.CreateElement("tasks");
                XmlTasks.AppendChild(newNode);
                UpdateListViewCondtion();
            }
        }

        /// <summary>
        /// Works like _btnInsert_Click but opens the script task dialog, owned by this form.
        /// </summary>
        private void _btnScriptInsert_Click(object sender, EventArgs e)
        {
            XmlElement newNode = XmlDoc.CreateElement("task");

            SaveErrorConditionOfScriptDlg SaveErrorConditionDlg = new SaveErrorConditionOfScriptDlg(XmlDoc, _formElement, newNode, ExternalGroupControl, _pageTemplateList);
            if (SaveErrorConditionDlg.ShowDialog(this) == DialogResult.OK)
            {
                if (XmlTasks == null)
                    XmlTasks = XmlDoc.CreateElement("tasks");
                XmlTasks.AppendChild(newNode);
                UpdateListViewCondtion();
            }
        }

        /// <summary>
        /// 편집
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnEdit_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                // Editing needs exactly one selected row. Any other count shows a warning and
                // clears the selection.
                if (false == (_listViewCondition.SelectedItems.Count > 0 && _listViewCondition.SelectedItems.Count < 2))
                {
                    MessageBox.Show(Resources.msg_warn_base42,
                    Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listViewCondition.SelectedItems.Clear();
                    return;
                }
                if (_listViewCondition.SelectedItems.Count > 0)
                {
                    int selectedIndex = _listViewCondition.SelectedItems[0].Index;
                    // The row index selects the matching task element because the list was built
                    // in the same order.
                    XmlElement newNode = XmlTasks.GetElementsByTagName("task").Item(selectedIndex) as XmlElement;
                    // A task whose type attribute is "script" opens the script dialog; a missing
                    // type reads as an empty string and gets the regular dialog. The list is
                    // rebuilt only on OK.
                    if (newNode.GetAttribute("type").Equals("script"))
                    {
                        SaveErrorConditionOfScriptDlg SaveErrorConditionDlg = new SaveErrorConditionOfScriptDlg(XmlDoc, _formElement, newNode, ExternalGroupControl, _pageTemplateList);
                        if (SaveErrorConditionDlg.ShowDialog(this) == DialogResult.OK)
                            UpdateListViewCondtion();
                    }
                    else
                    {
                        SaveErrorConditionDlg SaveErrorConditionDlg = new SaveErrorConditionDlg(XmlDoc, _formElement, newNode, ExternalGroupControl, _pageTemplateList);
                        if (SaveErrorConditionDlg.ShowDialog() == DialogResult.OK)
                            UpdateListViewCondtion();
                    }
                }
            }
        }

        /// <summary>
        /// 삭제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                if (_listViewCondition.SelectedItems.Count > 0)
                {
                    // Selected rows are reported in ascending index order, so walking backwards
                    // removes higher positions first and the positions still to remove keep
                    // pointing at the same tasks.
                    for (int i = _listViewCondition.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        int selectedIndex = _listViewCondition.SelectedItems[i].Index;
                        // RemoveChild accepts only direct children of XmlTasks, so this relies on
                        // each listed task being one.
                        XmlTasks.RemoveChild(XmlTasks.GetElementsByTagName("task").Item(selectedIndex));
                    }
                    UpdateListViewCondtion();
                }
            }
        }

        /// <summary>
        /// 모두 삭제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnAllDelete_Click(object sender, EventArgs e)
        {
            // XmlElement.RemoveAll removes the tasks element's attributes as well as all of its
            // children.
            if (XmlTasks != null)
                XmlTasks.RemoveAll();
            UpdateListViewCondtion();
        }

        /// <summary>
        /// 위로
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnUp_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                // Moving needs exactly one selected row. Otherwise a warning is shown and focus
                // returns to the list.
                if (false == (_listViewCondition.SelectedItems.Count > 0 && _listViewCondition.SelectedItems.Count < 2))
                {
                    MessageBox.Show(Resources.msg_warn_base43,
                    Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listViewCondition.Select();
                    return;
                }
                if (_listViewCondition.SelectedItems.Count > 0)
                {
                    int selectedIndex = _listViewCondition.SelectedItems[0].Index;
                    // The first row cannot move up; it is warned about and stays selected.
                    if (selectedIndex == 0)
                    {
                        MessageBox.Show(Resources.msg_warn_base_04,
                        Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The list returned here is live, so it reflects the removal below before
                        // InsertBefore reads it.
                        XmlNodeList taskNodes = XmlTasks.GetElementsByTagName("task");

                        // For tasks A, B, C with C (index 2) selected, C is cloned and removed,
                        // then inserted before taskNodes[1], which is still B, giving A, C, B.
                        XmlNode targetNode = taskNodes[selectedIndex].CloneNode(true);
                        XmlTasks.RemoveChild(taskNodes[selectedIndex]);
                        XmlTasks.InsertBefore(targetNode, taskNodes[selectedIndex - 1]);
                        UpdateListViewCondtion();
                        --selectedIndex;
                    }
                    // Rebuilding the list dropped the selection, so the moved row at its new index
                    // is selected again.
                    _listViewCondition.Items[selectedIndex].Selected = true;
                }

                _listViewCondition.Select();
            }
        }

        /// <summary>
        /// 아래로
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnDown_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                if (false == (_listViewCondition.SelectedItems.Count > 0 && _listViewCondition.SelectedItems.Count < 2))
                {
                    MessageBox.Show(Resources.msg_warn_base43,
                    Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listViewCondition.Select();
                    return;
                }
                if (_listViewCondition.SelectedItems.Count > 0)
                {
                    int selectedIndex = _listViewCondition.SelectedItems[0].Index;
                    // The last row cannot move down; it is warned about and stays selected.
                    if (selectedIndex >= _listViewCondition.Items.Count - 1)
                    {
                        MessageBox.Show(Resources.msg_warn_base_04,
                        Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // For tasks A, B, C with A (index 0) selected, A is cloned and removed.
                        // The live list then has B at index 0, and the clone is inserted after it,
                        // giving B, A, C.
                        XmlNodeList taskNodes = XmlTasks.GetElementsByTagName("task");

                        XmlNode targetNode = taskNodes[selectedIndex].CloneNode(true);
                        XmlTasks.RemoveChild(taskNodes[selectedIndex]);
                        XmlTasks.InsertAfter(targetNode, taskNodes[selectedIndex]);
                        // The moved task now sits one row lower, which is the row selected again
                        // after the rebuild.
                        ++selectedIndex;
                        UpdateListViewCondtion();
                    }
                    _listViewCondition.Items[selectedIndex].Selected = true;
                }

                _listViewCondition.Select();
            }
        }

        /// <summary>
        /// 확인
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // With no task list loaded the value is confirmed unchanged.
            if (XmlTasks == null)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // OuterXml includes the tasks element's own start and end tags.
            string ValueTemp = XmlTasks.OuterXml;
            if (string.IsNullOrEmpty(ValueTemp))
                return;

            // Turns the angle brackets of the listed tags back into square brackets, leaving
            // quoted attribute values alone. For example, <tasks><task name="a" /></tasks> becomes
            // [tasks][task name="a" /][/tasks].
            foreach (string keyword in _replaceOutKeyword)
                ValueTemp = modifyTagKeyword(ValueTemp, keyword, ">", true);

            //역활 : outxml로 encoding 시키면서 병행사용 불가능한 문자 '[',']'으로 변경 '<','>'사용불가
            //주의사항 : 모조건 repalce로 되돌려 줘야함
            Value = ValueTemp;
            // An empty task list would serialize as "[tasks /]"; it is stored as an empty string
            // instead.
            if (XmlTasks.ChildNodes.Count < 1)
                Value = "";

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Does the same as _btnEdit_Click but without the single-selection check, using the first
        /// selected row.
        /// </summary>
        private void OnListViewCondition_DoubleClick(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                ListView listview = sender as ListView;
                if (listview != null && listview.SelectedItems.Count > 0)
                {
                    int selectedIndex = listview.SelectedItems[0].Index;

                    XmlElement newNode = XmlTasks.GetElementsByTagName("task").Item(selectedIndex) as XmlElement;
                    if (newNode.GetAttribute("type").Equals("script"))
                    {
                        SaveErrorConditionOfScriptDlg SaveErrorConditionDlg = new SaveErrorConditionOfScriptDlg(XmlDoc, _formElement, newNode, ExternalGroupControl, _pageTemplateList);
                        if (SaveErrorConditionDlg.ShowDialog(this) == DialogResult.OK)
                            UpdateListViewCondtion();
                    }
                    else
                    {
                        SaveErrorConditionDlg SaveErrorConditionDlg = new SaveErrorConditionDlg(XmlDoc, _formElement, newNode, ExternalGroupControl, _pageTemplateList);
                        if (SaveErrorConditionDlg.ShowDialog() == DialogResult.OK)
                            UpdateListViewCondtion();
                    }
                }
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so in practice only the base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires each button's Click, the list's DoubleClick and the
        /// form's Load to the handlers above. Cancel carries DialogResult.Cancel and is the
        /// CancelButton, so Escape closes without touching Value; OK sets DialogResult in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnInsert = new System.Windows.Forms.Button();
            this._btnEdit = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnAllDelete = new System.Windows.Forms.Button();
            this._listViewCondition = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this._btnUp = new System.Windows.Forms.Button();
            this._btnDown = new System.Windows.Forms.Button();
            this._btnScriptInsert = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(14, 213);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(372, 2);
            this.label3.TabIndex = 70;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(372, 208);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 12);
            this.label7.TabIndex = 69;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnOk.Location = new System.Drawing.Point(157, 229);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 25);
            this._btnOk.TabIndex = 67;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(247, 229);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 25);
            this._btnCancel.TabIndex = 68;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnInsert
            // 
            this._btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnInsert.Location = new System.Drawing.Point(17, 178);
            this._btnInsert.Name = "_btnInsert";
            this._btnInsert.Size = new System.Drawing.Size(101, 23);
            this._btnInsert.TabIndex = 71;
            this._btnInsert.Text = "추가...";
            this._btnInsert.UseVisualStyleBackColor = true;
            this._btnInsert.Click += new System.EventHandler(this._btnInsert_Click);
            // 
            // _btnEdit
            // 
            this._btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnEdit.Location = new System.Drawing.Point(243, 178);
            this._btnEdit.Name = "_btnEdit";
            this._btnEdit.Size = new System.Drawing.Size(65, 23);
            this._btnEdit.TabIndex = 72;
            this._btnEdit.Text = "편집...";
            this._btnEdit.UseVisualStyleBackColor = true;
            this._btnEdit.Click += new System.EventHandler(this._btnEdit_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDelete.Location = new System.Drawing.Point(320, 178);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(65, 23);
            this._btnDelete.TabIndex = 73;
            this._btnDelete.Text = "삭제";
            this._btnDelete.UseVisualStyleBackColor = true;
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnAllDelete
            // 
            this._btnAllDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAllDelete.Location = new System.Drawing.Point(397, 178);
            this._btnAllDelete.Name = "_btnAllDelete";
            this._btnAllDelete.Size = new System.Drawing.Size(65, 23);
            this._btnAllDelete.TabIndex = 74;
            this._btnAllDelete.Text = "모두삭제";
            this._btnAllDelete.UseVisualStyleBackColor = true;
            this._btnAllDelete.Click += new System.EventHandler(this._btnAllDelete_Click);
            // 
            // _listViewCondition
            // 
            this._listViewCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listViewCondition.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._listViewCondition.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this._listViewCondition.FullRowSelect = true;
            this._listViewCondition.GridLines = true;
            this._listViewCondition.Location = new System.Drawing.Point(17, 44);
            this._listViewCondition.Name = "_listViewCondition";
            this._listViewCondition.Size = new System.Drawing.Size(447, 128);
            this._listViewCondition.TabIndex = 75;
            this._listViewCondition.UseCompatibleStateImageBehavior = false;
            this._listViewCondition.View = System.Windows.Forms.View.Details;
            this._listViewCondition.DoubleClick += new System.EventHandler(this.OnListViewCondition_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "조건";
            this.columnHeader1.Width = 434;
            // 
            // _btnUp
            // 
            this._btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnUp.Location = new System.Drawing.Point(396, 15);
            this._btnUp.Name = "_btnUp";
            this._btnUp.Size = new System.Drawing.Size(31, 23);
            this._btnUp.TabIndex = 76;
            this._btnUp.Text = "▲";
            this._btnUp.UseVisualStyleBackColor = true;
            this._btnUp.Click += new System.EventHandler(this._btnUp_Click);
            // 
            // _btnDown
            // 
            this._btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDown.Location = new System.Drawing.Point(433, 15);
            this._btnDown.Name = "_btnDown";
            this._btnDown.Size = new System.Drawing.Size(31, 23);
            this._btnDown.TabIndex = 77;
            this._btnDown.Text = "▼";
            this._btnDown.UseVisualStyleBackColor = true;
            this._btnDown.Click += new System.EventHandler(this._btnDown_Click);
            // 
            // _btnScriptInsert
            // 
            this._btnScriptInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnScriptInsert.Location = new System.Drawing.Point(130, 178);
            this._btnScriptInsert.Name = "_btnScriptInsert";
            this._btnScriptInsert.Size = new System.Drawing.Size(101, 23);
            this._btnScriptInsert.TabIndex = 78;
            this._btnScriptInsert.Text = "스크립트 추가...";
            this._btnScriptInsert.UseVisualStyleBackColor = true;
            this._btnScriptInsert.Click += new System.EventHandler(this._btnScriptInsert_Click);
            // 
            // ChangeSaveErrorConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(479, 268);
            this.Controls.Add(this._btnScriptInsert);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._btnDown);
            this.Controls.Add(this._btnUp);
            this.Controls.Add(this._listViewCondition);
            this.Controls.Add(this._btnAllDelete);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnEdit);
            this.Controls.Add(this._btnInsert);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(495, 306);
            this.Name = "ChangeSaveErrorConditionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "저장 오류 조건 설정";
            this.Load += new System.EventHandler(this.ChangeFieldValueDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// 저장오류 조건 설정 UITypeEditor
    /// </summary>
    class ChangeSaveErrorConditionEditor : System.Drawing.Design.UITypeEditor
    {
        /// <param name="context"></param>
        /// <returns></returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The modal style asks the property grid to call EditValue when the ellipsis button is
            // clicked; without an instance, the base style applies.
            if (context != null && context.Instance != null)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Finds the form, the parent group control and the page design for the edited object,
            // then shows a dialog. Every path that shows no dialog, or whose dialog is not
            // confirmed, returns the incoming value.
            FormElement form = null;
            PageDesign pageDesign = null;

            System.Windows.Forms.Design.IWindowsFormsEditorService svc = null;
            // The editor service is only checked for presence; both dialogs below are shown
            // directly.
            if (context != null && context.Instance != null && provider != null)
            {
                svc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            }

            if (svc != null)
            {
                ControlBase parentControl = null;
                // Each branch reads the object that sits behind the grid's instance through
                // OriginObject.
                if (context.Instance is FormElement)
                {
                    form = ((FormElement)context.Instance).OriginObject as FormElement;
                }
                else if (context.Instance is Body)
                {
                    // For a Body, the form is the parent element of its origin body.
                    form = (((Body)context.Instance).OriginObject as Body).ParentElement as FormElement;
                }
                else if (context.Instance is ExternalGroup)
                {
                    ExternalGroup externalGroup = (ExternalGroup)context.Instance;
                    // For an ExternalGroup, the group itself becomes the parent control. The form
                    // comes from the group's own form document if it has one, otherwise from the
                    // document found by GetFormDocument.
                    parentControl = (context.Instance as ControlBase).OriginObject as ControlBase;

                    if ((externalGroup.OriginObject as ExternalGroup).FormDocument != null)
                    {
                        form = (externalGroup.OriginObject as ExternalGroup).FormDocument.Form;
                    }
                    else
                    {
                        FormDocument formDocument = DocumentElementBase.GetFormDocument(parentControl, true);
                        if (formDocument != null)
                            form = formDocument.Form;
                    }
                }
                else
                {
                    // Any other kind of instance throws with a resource message.
                    throw new System.Exception(Resources.msg_exception_base_03);
                }

                if (context.Instance is ControlBase)
                {
                    ControlBase controlBase = (ControlBase)context.Instance;
                    if (controlBase != null)
                    {
                        pageDesign = (controlBase.OriginObject as ControlBase).PageDesignRef;

                        if (pageDesign != null)
                        {
                            // This call can replace parentControl through its ref argument.
                            pageDesign.CheckParentToTargetControl("ExternalGroup", controlBase.OriginObject as ControlBase, ref parentControl);
                        }
                    }
                }

                // If the control gave no page design, the form's host control is used, when it is
                // a PageDesign.
                if (pageDesign == null)
                {
                    if (form != null)
                        pageDesign = form.GetHostControl() as PageDesign;
                }

                Dictionary<string, string> pageTemplateList = null;
                if (pageDesign != null)
                {
                    pageTemplateList = pageDesign.GetPageTemplateList();
                }
                else
                {
                    // Without a page design there is no template list, so the value is returned
                    // unchanged.
                    return value;
                }

                if (form != null || parentControl != null)
                {
                    // A parent control with no resolved form returns the value unchanged. When
                    // both are null, control falls through to the final return.
                    if (parentControl != null && form == null)
                        return value;

                    // When the pages have no controls and there is no template list, a warning is
                    // shown instead of the dialog.
                    if (pageDesign.GetAllPagesAllSectionControls(true, true, true, false).Count < 1 && pageTemplateList == null)
                    {
                        MessageBox.Show(Resources.msg_warn_base36,
                            Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return value;
                    }

                    // Both dialogs are built, and the cast requires value to be a string or null,
                    // but only one of the dialogs is shown.
                    ChangeSaveErrorConditionDlg SaveErrorConditionDlg = new ChangeSaveErrorConditionDlg(form, value, parentControl, pageTemplateList);
                    ChangeControlsValueByConditionDlg changeValueDlg = new ChangeControlsValueByConditionDlg((string)value);

                    // Holding exactly Ctrl+Shift when the edit starts opens
                    // ChangeControlsValueByConditionDlg on the raw string in place of the task
                    // list dialog.
                    if (Control.ModifierKeys == (Keys.Control | Keys.Shift))
                    {
                        if (changeValueDlg.ShowDialog() == DialogResult.OK)
                        {
                            value = changeValueDlg.Value;
                            return value;
                        }
                    }
                    else if (SaveErrorConditionDlg.ShowDialog() == DialogResult.OK)
                    {

                        value = SaveErrorConditionDlg.Value;
                        return value;
                    }
                }
            }

            // Reached on cancel or when no service was found, returning the original value.
            return value;
        }
    }
}
