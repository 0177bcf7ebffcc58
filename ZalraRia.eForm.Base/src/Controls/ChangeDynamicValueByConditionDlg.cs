/*
 * Edits a list of conditional "task" entries that are stored as bracketed text in Value. On load,
 * the bracket tags named in _replaceKeyword are turned into angle-bracket tags so that the text
 * parses as XML into XmlDoc, and XmlTasks is pointed at its first "tasks" element. The list view
 * shows one row per task element, in document order. The add, edit, delete and move handlers
 * change the XML tree directly, pass single task elements to child dialogs, and then rebuild the
 * list. OK turns the tags back into brackets and writes the text to Value, or writes an empty
 * string when the root has no children left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
namespace ZalraRia.eForm.Base.Controls
{
    public class ChangeDynamicValueByConditionDlg : Form
    {
        #region <<< PRIVATE FIELDS >>>
        /// <summary>
        /// Owns every task element this dialog creates or loads, so elements made for new tasks can
        /// be appended under XmlTasks and handed to the child dialogs along with this document.
        /// </summary>
        private XmlDocument XmlDoc = new XmlDocument();
        private FormElement _formElement;
        /// <summary>
        /// Not read here; it is only passed on to the child dialogs. The editor sets it to true for
        /// EntryBase and ImageBase instances.
        /// </summary>
        private bool IsControlOrForm;
        /// <summary>
        /// 양식종류에 해당하는 Key, Value 정보 (양식편집의 설정에서 참조가능한 양식종류, 양식내 객체의 경로 정보)
        /// </summary>
        private Dictionary<string, string> _pageTemplateList;
        /// <summary>
        /// Passed unchanged to every child dialog; it may be null.
        /// </summary>
        private Document.ControlBase ExternalGroupControl;

        private System.ComponentModel.IContainer components = null;
        private Label label3;
        private Label label7;
        private Button _btnOk;
        private Button _btnCancel;
        private Button _btnInsert;
        private Button _btnEdit;
        private Button _btnDelete;
        private Button _btnAllDelete;
        private ListView _listViewCondition;
        private Button _btnUp;
        private Button _btnDown;
        private ColumnHeader columnHeader1;
        private Button _btnScriptInsert;
        
        /// <summary>
        /// Each inbound prefix is paired by position with the outbound prefix in the next list. Any
        /// text starting with one of these prefixes is treated as a tag up to the next ']' outside
        /// ' or " quotes, including text inside task content.
        /// </summary>
        private List<string> _replaceKeyword = new List<string>() { "[tasks", "[/tasks", "[task", "[/task", "[conditions", "[/conditions", "[condition", "[/condition", "[actions", "[/actions", "[action", "[/action" };
        /// <summary>
        /// Used only by the OK handler, with "&gt;" as the end symbol, to turn the serialized XML
        /// tags back into bracket form.
        /// </summary>
        private List<string> _replaceOutKeyword = new List<string>() { "<tasks", "</tasks", "<task", "</task", "<conditions", "</conditions", "<condition", "</condition", "<actions", "</actions", "<action", "</action" };
        #endregion

        #region <<< PUBLIC PROPERTIES >>>
        /// <summary>
        /// XmlTasks Element
        /// </summary>
        private XmlElement XmlTasks { get; set;}
        
        /// <summary>
        /// Holds the input text while the dialog loads and the result after OK. Load casts it to
        /// string, so a non-string value throws InvalidCastException there. Cancel leaves it as it
        /// was passed in.
        /// </summary>
        public object Value { get; set; }

        #endregion
        
        #region <<< CONSTRUCTORS >>>
        /// <summary>
        /// Leaves Value null, so Load returns at once and no task list is loaded.
        /// </summary>
        public ChangeDynamicValueByConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the context before InitializeComponent runs; the Load handler reads Value later,
        /// when the form is shown.
        /// </summary>
        public ChangeDynamicValueByConditionDlg(FormElement form, object value, bool isControlOrForm, Document.ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            _formElement = form;
            Value = value;
            IsControlOrForm = isControlOrForm;
            ExternalGroupControl = externalGroupControl;
            _pageTemplateList = pageTemplateList;
            InitializeComponent();
        }
        
        #endregion

        #region <<< PRIVATE METHODS >>>
        
        /// <summary>
        /// Rebuilds every row from scratch, so row index i always matches the i-th element returned
        /// by GetElementsByTagName("task"). Edit, delete and move depend on that match.
        /// </summary>
        private void UpdateListViewCondtion()
        {
            _listViewCondition.Items.Clear();
                    
            if (XmlTasks != null)
            {
                XmlNodeList nodeList = XmlTasks.GetElementsByTagName("task");

                // GetElementsByTagName walks all descendants in document order, which is the order
                // the rows are added in.
                int cnt = nodeList.Count;
                for (int i = 0; i < cnt; i++)
                {
                    XmlElement task = nodeList.Item(i) as XmlElement;

                    // A task with no name attribute (GetAttribute returns an empty string) is
                    // shown by its trimmed inner text instead.
                    string taskName = task.GetAttribute("name");
                    if (taskName.Equals(string.Empty))
                        taskName = task.InnerText.Trim();

                    _listViewCondition.Items.Add(taskName);
                }
            }
        }


        /// <summary>
        /// Rewrites every tag that starts with keywordPrefix, from the prefix up to the first
        /// endSymbol after it outside ' or " quotes; brackets inside quotes are kept. Text outside
        /// matched tags, and all text from a prefix with no endSymbol after it, is copied unchanged. Example:
        /// "[tasks][task name="a"]x[/task][/tasks]" with prefix "[task" gives
        /// "&lt;tasks&gt;&lt;task name="a"&gt;x[/task][/tasks]". The closing tags are left for the
        /// "[/task" passes.
        /// </summary>
        private string modifyTagKeyword(string xmlString, string keywordPrefix, string endSymbol, bool changeReplace = false)
        {
            string _tempValue = string.Empty;
            int tmpValueLength = 0;
            int idxKeyword = 0;

            while ((idxKeyword = xmlString.IndexOf(keywordPrefix, 0)) != -1)
            {//매칭되는 태그가 있으면
                // The last valid index is used below to measure the rest of the string. Example:
                // for length 20 and a "]" found at 9, the remainder starts at 10 and has length
                // (19 - 10) + 1 = 10, which is the whole rest.
                tmpValueLength = xmlString.Length - 1;

                // The search starts one character past the prefix start. The closing symbol must
                // be found outside quotes so that a ']' or '>' inside an attribute value does not
                // end the tag.
                int endKeywordIndex = ChangeSaveErrorConditionDlg.findTagEnd(xmlString, endSymbol, idxKeyword + 1);
                if (endKeywordIndex == -1)
                    break;
                string frontExpression = xmlString.Substring(0, idxKeyword);
                // The tag slice includes the end symbol itself, so the end symbol is converted
                // along with the opening bracket.
                string tagExpression = xmlString.Substring(idxKeyword, (endKeywordIndex - idxKeyword) + endSymbol.Length);


                // "<task>" 이면 "[task]"로 변경된다.
                // "</task>" 이면 "[/task]"로 변경된다.
                if (changeReplace)
                {
                    // Only brackets outside quotes are swapped, so angle or square brackets inside
                    // attribute values keep their original form.
                    tagExpression = ChangeSaveErrorConditionDlg.replaceOutsideQuotes(tagExpression, '<', '[');
                    tagExpression = ChangeSaveErrorConditionDlg.replaceOutsideQuotes(tagExpression, '>', ']');
                }
                // "[task]" 이면 "<task>"로 변경된다.
                // "[/task]" 이면 "</task>"로 변경된다.
                else
                {
                    tagExpression = ChangeSaveErrorConditionDlg.replaceOutsideQuotes(tagExpression, '[', '<');
                    tagExpression = ChangeSaveErrorConditionDlg.replaceOutsideQuotes(tagExpression, ']', '>');
                }
                // 접두사 표현
                _tempValue += frontExpression;
                // 태그로 인식한 조건표현
                _tempValue += tagExpression;
                // 본문표현
                xmlString = xmlString.Substring(endKeywordIndex + endSymbol.Length, (tmpValueLength - (endKeywordIndex + endSymbol.Length)) + 1);
            }

            // 조건표현 끝에 종료조건을 만나지 못했을 경우 나머지 본문을 전부 리턴한다.
            _tempValue += xmlString;

            return _tempValue;
        }
        #endregion

        #region EVENT HANDLER
        /// <summary>
        /// A null Value leaves XmlTasks unset, so the handlers that check for null do nothing and an
        /// added task starts a new root. Text that fails to parse, or has no "tasks" element, has the
        /// same effect.
        /// </summary>
        private void ChangeFieldValueDlg_Load(object sender, EventArgs e)
        {
            // Null means nothing to load; XmlTasks stays null until a task is added.
            if (Value == null)
                return;

            string condtionValue = (string)Value;
            // An empty string starts a fresh, detached "tasks" root, so the list is empty but
            // editing works at once.
            if (string.IsNullOrEmpty(condtionValue))
            {
                XmlTasks = XmlDoc.CreateElement("tasks");
                return;
            }


            // Each prefix pass converts every tag that starts with it. A "[task" pass would also
            // catch "[tasks", but by then those tags have already been converted.
            foreach (string keyword in _replaceKeyword)
            {
                condtionValue = modifyTagKeyword(condtionValue, keyword, "]");
            }


            try
            {
                // A parse failure leaves XmlTasks null and the list empty. The handlers then
                // behave as if no value had been given.
                XmlDoc.LoadXml(condtionValue);
            }
            catch
            {
                return;
            }



            if (XmlDoc.GetElementsByTagName("tasks").Count < 1)
                return;

            // Only the first "tasks" element is used, even when the document has more than one.
            XmlTasks = XmlDoc.GetElementsByTagName("tasks")[0] as XmlElement;
            UpdateListViewCondtion();
        }


        private void _btnInsert_Click(object sender, EventArgs e)
        {
            // The element is created from XmlDoc up front but is appended only if the child dialog
            // returns OK, so cancelling adds nothing.
            XmlElement task = XmlDoc.CreateElement("task");
            DynamicValueByConditionDlg popup = new DynamicValueByConditionDlg(XmlDoc, _formElement, task, IsControlOrForm, ExternalGroupControl, _pageTemplateList);
            if (popup.ShowDialog(this) == DialogResult.OK)
            {
                // The root is created lazily and is not appended to XmlDoc. Only its OuterXml is
                // read at OK.
                if (XmlTasks == null)
                    XmlTasks = XmlDoc.CreateElement("tasks");
                XmlTasks.AppendChild(task);
                UpdateListViewCondtion();
            }
        }

        private void _btnScriptInsert_Click(object sender, EventArgs e)
        {
            // Same flow as the plain add, but the task is filled in by the script condition
            // dialog.
            XmlElement task = XmlDoc.CreateElement("task");
            DynamicValueByScriptConditionDlg popup = new DynamicValueByScriptConditionDlg(XmlDoc, _formElement, task, IsControlOrForm, ExternalGroupControl, _pageTemplateList);
            if (popup.ShowDialog(this) == DialogResult.OK)
            {
                if (XmlTasks == null)
                    XmlTasks = XmlDoc.CreateElement("tasks");
                XmlTasks.AppendChild(task);
                UpdateListViewCondtion();
            }
        }

        private void _btnEdit_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                // Editing needs exactly one selected row. Otherwise a warning is shown and the
                // selection is cleared.
                if ((_listViewCondition.SelectedItems.Count) > 0 && (_listViewCondition.SelectedItems.Count < 2))
                {
                    int selectIndex = _listViewCondition.SelectedItems[0].Index;
                    XmlElement task = XmlTasks.GetElementsByTagName("task").Item(selectIndex) as XmlElement;

                    // Tasks with type="script" open the script dialog, and all other tasks open
                    // the plain condition dialog. Both dialogs edit the element in place, so only
                    // the list needs refreshing.
                    if (task.GetAttribute("type").Equals("script"))
                    {
                        DynamicValueByScriptConditionDlg popup = new DynamicValueByScriptConditionDlg(XmlDoc, _formElement, task, IsControlOrForm, ExternalGroupControl, _pageTemplateList);
                        if (popup.ShowDialog(this) == DialogResult.OK)
                        {
                            UpdateListViewCondtion();
                        }
                    }
                    else
                    {
                        DynamicValueByConditionDlg popup = new DynamicValueByConditionDlg(XmlDoc, _formElement, task, IsControlOrForm, ExternalGroupControl, _pageTemplateList);
                        if (popup.ShowDialog(this) == DialogResult.OK)
                        {
                            UpdateListViewCondtion();
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resources.msg_warn_base42, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listViewCondition.SelectedItems.Clear();
                }
            }
        }

        private void _btnDelete_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                if ((_listViewCondition.SelectedItems.Count) > 0)
                {
                    // Works back through the selection so that each removal leaves the task
                    // indexes of earlier selected rows unchanged.
                    for (int i = _listViewCondition.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        int selectIndex = _listViewCondition.SelectedItems[i].Index;
                        // The row index is resolved against a fresh task list each time, matching
                        // the order UpdateListViewCondtion used.
                        XmlTasks.RemoveChild(XmlTasks.GetElementsByTagName("task").Item(selectIndex));
                    }
                    UpdateListViewCondtion();
                }
            }
        }

        private void _btnAllDelete_Click(object sender, EventArgs e)
        {
            if (XmlTasks == null)
                return;

            // Removes every child and attribute of the root. OK then writes an empty string
            // because no child nodes remain.
            XmlTasks.RemoveAll();
            UpdateListViewCondtion();
        }

        private void _btnUp_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                // Moving needs exactly one selected row; otherwise msg_warn_base43 is shown.
                if ((_listViewCondition.SelectedItems.Count) > 0 && (_listViewCondition.SelectedItems.Count < 2))
                {
                    if (_listViewCondition.SelectedItems.Count > 0)
                    {
                        int selectIndex = _listViewCondition.SelectedItems[0].Index;
                        if (selectIndex != 0)
                        {
                            // The node list from GetElementsByTagName is live, so after the
                            // removal below, index selectIndex - 1 still names the task that sat
                            // above the moved one.
                            XmlNodeList childNodes = XmlTasks.GetElementsByTagName("task");
                            XmlNode cloneNode = childNodes[selectIndex].CloneNode(true);

                            XmlTasks.RemoveChild(childNodes[selectIndex]);

                            // Inserts the deep copy in front of its former neighbour. Example:
                            // with tasks A, B, C and B selected (1), B is removed and its copy
                            // goes before A, giving B, A, C.
                            XmlTasks.InsertBefore(cloneNode, childNodes[selectIndex - 1]);

                            UpdateListViewCondtion();
                            selectIndex--;
                        }
                        else
                        {
                            // The first row cannot move up. The same row stays selected below.
                            MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // Reselects the moved task at its new index, because the list was rebuilt
                        // and the old selection was lost.
                        _listViewCondition.Items[selectIndex].Selected = true;
                    }
                }else
                {
                    MessageBox.Show(Resources.msg_warn_base43, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Gives focus back to the list so that the selection stays visible.
                _listViewCondition.Select();
            }
        }

        private void _btnDown_Click(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                if ((_listViewCondition.SelectedItems.Count) > 0 && (_listViewCondition.SelectedItems.Count < 2))
                {
                    if (_listViewCondition.SelectedItems.Count > 0)
                    {
                        int selectIndex = _listViewCondition.SelectedItems[0].Index;
                        // The last row cannot move down; it gets the same warning as the top row.
                        if (selectIndex < (_listViewCondition.Items.Count - 1))
                        {
                            XmlNodeList childNodes = XmlTasks.GetElementsByTagName("task");
                            XmlNode cloneNode = childNodes[selectIndex].CloneNode(true);

                            XmlTasks.RemoveChild(childNodes[selectIndex]);
                            // Because the live list shifted after the removal,
                            // childNodes[selectIndex] is now the former next task. Example: with
                            // A, B, C and B selected (1), B is removed, the list becomes A, C,
                            // index 1 is C, and the copy goes after it, giving A, C, B.
                            XmlTasks.InsertAfter(cloneNode, childNodes[selectIndex]);

                            selectIndex++;

                            UpdateListViewCondtion();
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_warn_base_04, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        _listViewCondition.Items[selectIndex].Selected = true;
                    }
                }else
                {
                    MessageBox.Show(Resources.msg_warn_base43, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                _listViewCondition.Select();
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // With no root (null or unparsable input), OK closes without changing Value.
            if (XmlTasks == null)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            string conditionValue = XmlTasks.OuterXml;
            if(string.IsNullOrEmpty(conditionValue))
                return;
            
            // Each outbound prefix turns its angle-bracket tags back into brackets, with '>' as
            // the tag end and brackets inside quotes kept.
            foreach (string keyword in _replaceOutKeyword)
            {
                conditionValue = modifyTagKeyword(conditionValue, keyword, ">",true);
            }
            
            Value = conditionValue;
            // A root with no children serializes as a self-closed "tasks" tag, so an empty string
            // is stored instead.
            if (XmlTasks.ChildNodes.Count < 1)
                Value = "";
            DialogResult = DialogResult.OK;
        }

        private void OnListViewCondition_DoubleClick(object sender, EventArgs e)
        {
            if (XmlTasks != null)
            {
                ListView lv = sender as ListView;
                if (lv != null)
                {
                    if (lv.SelectedItems.Count > 0)
                    {
                        // Uses the first selected row, so unlike the edit button, a multi-row
                        // selection still opens the first one.
                        int selectIndex = lv.SelectedItems[0].Index;

                        XmlElement task = XmlTasks.GetElementsByTagName("task").Item(selectIndex) as XmlElement;
                        if (task.GetAttribute("type").Equals("script"))
                        {
                            DynamicValueByScriptConditionDlg popup = new DynamicValueByScriptConditionDlg(XmlDoc, _formElement, task, IsControlOrForm, ExternalGroupControl, _pageTemplateList);
                            if (popup.ShowDialog(this) == DialogResult.OK)
                            {                               
                                UpdateListViewCondtion();
                            }
                        }
                        else
                        {
                            DynamicValueByConditionDlg popup = new DynamicValueByConditionDlg(XmlDoc, _formElement, task, IsControlOrForm, ExternalGroupControl, _pageTemplateList);
                            if (popup.ShowDialog(this) == DialogResult.OK)
                            {
                                UpdateListViewCondtion();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container along with the form.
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
        /// Wires the Load event to the loader and makes _btnCancel both the Cancel result and the
        /// form's CancelButton, so Esc closes without touching Value.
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
            // ChangeDynamicValueByConditionDlg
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
            this.Name = "ChangeDynamicValueByConditionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "동적속성 변경";
            this.Load += new System.EventHandler(this.ChangeFieldValueDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
