/*
 * Edits one script stored in an XML element. On load the dialog reads the element's "name"
 * attribute, its "enable-on-load-temp-save-file" flag and its inner text. The user then builds the
 * script by inserting tokens from three places: a field tree, a property picker (control, page or
 * custom dialog) and a function picker. OK writes the name, the flag, type="script" and the text
 * (as a single CDATA section) back into the same element. Each picker depends on lists that run
 * parallel to its combo box, so item i of a combo always refers to entry i of its list. Those
 * lists are rebuilt whenever the selection above them changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ZalraRia.eForm.Base.Document;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Properties;
using System.Text.RegularExpressions;
using System.Reflection;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class DynamicValueByScriptConditionDlg : Form
    {

        /// <summary>
        /// The element that Load reads and OK rewrites. When it is null, the constructor returns
        /// before InitializeComponent, so no child controls are created and the Load handler is
        /// never wired.
        /// </summary>
        private XmlElement XmlTask
        {
            get;
            set;
        }

        /// <summary>
        /// Used only to create the CDATA node in _btnOk_Click. It must be the document that owns
        /// XmlTask, because XmlNode.AppendChild throws when the new node belongs to a different
        /// document.
        /// </summary>
        private XmlDocument XmlDoc
        {
            get;
            set;
        }

        /// <summary>
        /// Shown by _txtTransformContents_OnKeyPress just below the end of the script text.
        /// _mathodContextMenuStrip_ItemClick inserts the clicked item's text at the caret.
        /// </summary>
        readonly ContextMenuStrip _mathodContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// Read only in InitComboBoxFucntion, which runs from Load, so it must be set before the
        /// form is shown. The value "SaveErrorCondition" narrows the function list.
        /// </summary>
        string _runningMode = string.Empty;
        public string RunningMode
        {
            get { return _runningMode; }
            set { _runningMode = value; }
        }

        /// <summary>
        /// Runs parallel to _cmbChangeTargetValue: the combo shows each entry's DisplayName, and
        /// the same index gives back the PropertyInfo whose Name goes into the script. It stays
        /// empty when the combo holds only the "none" caption.
        /// </summary>
        List<PropertyInfo> _comboBoxPropertyInfoValueList = new List<PropertyInfo>();
        List<PropertyInfo> _comboBoxPropertyInfoChageValueList = new List<PropertyInfo>();
        /// <summary>
        /// Runs parallel to _cmbChangeTargetFunctionValue, in the same way
        /// _comboBoxPropertyInfoValueList runs parallel to _cmbChangeTargetValue.
        /// _buttonFunctionOutput_Click reads it by that combo's index.
        /// </summary>
        List<PropertyInfo> _comboBoxPropertyInfoFunctionValueList = new List<PropertyInfo>();
        /// <summary>
        /// Holds the filtered, Id-sorted controls whose Ids fill an object combo. The property
        /// picker and the function picker share it, and InitComboBoxControl clears and rebuilds it
        /// for either one. Both build it from the same sources with the same filter and sort, so
        /// each combo's index i maps to entry i.
        /// </summary>
        List<ControlBase> ControlItemList = new List<ControlBase>();
        /// <summary>
        /// Each key is a script template with {0}/{1} placeholders and each value is its help text.
        /// Both are read with ElementAt(SelectedIndex) of _cmbChangeTargetFunction, so entries are
        /// added in the same order as the combo items. Adding a template that is already present
        /// throws ArgumentException.
        /// </summary>
        Dictionary<string, string> FucntionItemList = new Dictionary<string, string>();

        /// <summary>
        /// Supplies parameter and script fields, pages, controls and custom dialogs. Most fill
        /// methods do nothing when it is null.
        /// </summary>
        private FormElement _formElement = null;
        //--if="True", else="False"
        private bool IsControlOrForm = false;
        /// <summary>
        /// When set, parameter fields, controls and custom dialogs come from it, through an "as
        /// ExternalGroup" cast whose result is used directly. In that case page choices are hidden
        /// and SetPageProperty is not offered.
        /// </summary>
        private ControlBase ExternalGroupControl = null;
        /// <summary>
        /// 페이지 템플릿 리스트
        /// </summary>
        private Dictionary<string, string> _pageTemplateList = null;
        public DynamicValueByScriptConditionDlg(XmlDocument xmlDoc, FormElement form, XmlElement xmlVlaue, bool isControlOrForm, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            XmlDoc = xmlDoc;
            _formElement = form;
            XmlTask = xmlVlaue;
            IsControlOrForm = isControlOrForm;
            ExternalGroupControl = externalGroupControl;
            _pageTemplateList = pageTemplateList;
            // Because of this early return, Load and every handler can assume XmlTask is non-null.
            if (XmlTask == null)
                return;
            InitializeComponent();
        }

        /// <summary>
        /// Saves the dialog into XmlTask and closes it with DialogResult.OK. It also sets OK when
        /// XmlTask is null, in which case nothing is written.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            if (XmlTask != null)
            {
                // Trim is used only for this check. A script made only of whitespace is rejected
                // and the dialog stays open, while an accepted script is stored exactly as typed.
                if (string.IsNullOrEmpty(_txtScriptContents.Text.Trim()))
                {
                    MessageBox.Show(Resources.msg_warn_base34, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                // An empty title leaves any existing "name" attribute unchanged instead of
                // clearing it.
                if (!_txtScriptName.Text.Equals(string.Empty))
                {
                    XmlTask.SetAttribute("name", _txtScriptName.Text);
                }
                // The flag is "True" only when the checkbox is both visible and checked. In
                // control/form mode the checkbox is hidden, so the flag is always written as
                // "False".
                string checkStatus = "False";
                if (_checkBoxEnableOnLoadTempSaveFile.Visible)
                {
                    if (_checkBoxEnableOnLoadTempSaveFile.Checked)
                    {
                        checkStatus = "True";
                    }
                }
                XmlTask.SetAttribute("enable-on-load-temp-save-file", checkStatus);
                XmlTask.SetAttribute("type", "script");

                // Removes all earlier children first, so repeated saves leave exactly one CDATA
                // section. Load reads that section back through InnerText.
                XmlTask.InnerXml = "";
                XmlTask.AppendChild(XmlDoc.CreateCDataSection(_txtScriptContents.Text));
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// _btnCancel is also the form's CancelButton and carries DialogResult.Cancel, so closing
        /// here returns Cancel and leaves XmlTask untouched.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The two root nodes. _treeViewFields_OnDoubleClick compares a node's parent with them by
        /// reference to choose the "%Param." or "%System." prefix.
        /// </summary>
        TreeNode _paramFieldsNode;
        TreeNode _systemFieldsNode;

        /// <summary>
        /// Rebuilds only the children of the parameter root. It does nothing until
        /// InitializeFieldViewList has created that root. Each field becomes a node with image 12,
        /// the field description as tooltip, and the field itself as Tag. The node text is the
        /// field name that the double-click inserts.
        /// </summary>
        private void UpdateParamFields()
        {
            if (_paramFieldsNode != null)
            {
                _paramFieldsNode.Nodes.Clear();
                FieldSet xFields = null;
                if (ExternalGroupControl == null)
                {
                    xFields = _formElement.GetParameterAllField();
                }
                else
                {
                    xFields = (ExternalGroupControl as ExternalGroup).GetParameterFieldSet();
                }

                foreach (var xField in xFields.FieldList)
                {
                    var fieldNode = new TreeNode(xField.Name, 12, 12);
                    fieldNode.ToolTipText = xField.Description;
                    fieldNode.Tag = xField;
                    _paramFieldsNode.Nodes.Add(fieldNode);
                }
                _paramFieldsNode.ExpandAll();
            }
        }

        /// <summary>
        /// Builds the field tree once from Load. Calling it again would add a second set of root
        /// nodes, because the tree is never cleared here.
        /// </summary>
        private void InitializeFieldViewList()
        {
            FieldSet xFields = null;
            if (ExternalGroupControl == null)
            {
                xFields = _formElement.GetParameterAllField();
            }
            else
            {
                xFields = (ExternalGroupControl as ExternalGroup).GetParameterFieldSet();
            }

            // The root's Tag is the FieldSet, so it is non-null and passes the Tag check on
            // double-click. Having no parent, the root still inserts nothing.
            _paramFieldsNode = new TreeNode(Resources.tree_node_caption_param_fields, 2, 2);
            _paramFieldsNode.Tag = xFields;
            _treeViewFields.Nodes.Add(_paramFieldsNode);

            // System fields are offered only in control/form mode or for an external group. Each
            // child's Tag is a SystemFieldType value, and its string form becomes the inserted
            // name.
            if (IsControlOrForm || ExternalGroupControl != null)
            {
                _systemFieldsNode = new TreeNode(Resources.tree_node_caption_system_fields, 4, 4);
                _systemFieldsNode.Tag = _formElement.GetScriptAllField();
                _treeViewFields.Nodes.Add(_systemFieldsNode);

                var systemFieldsNodeNow = new TreeNode(Resources.tree_node_caption_system_fields_now, 6, 6);
                systemFieldsNodeNow.Tag = SystemFieldType.NowDate;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeNow);

                var systemFieldsNodeFirstDate = new TreeNode(Resources.tree_node_caption_system_fields_firstinit_date, 6, 6);
                systemFieldsNodeFirstDate.Tag = SystemFieldType.FirstInitializeDate;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeFirstDate);

                var systemFieldsNodeNowPage = new TreeNode(Resources.tree_node_caption_system_fields_current_page, 7, 7);
                systemFieldsNodeNowPage.Tag = SystemFieldType.CurrentPageIndex;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeNowPage);

                var systemFieldsNodeAllPage = new TreeNode(Resources.tree_node_caption_system_fields_total_pages, 8, 8);
                systemFieldsNodeAllPage.Tag = SystemFieldType.TotalPageCount;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeAllPage);

                var systemFieldsNodeNowTotalPage = new TreeNode(Resources.tree_node_caption_system_fields_pagenofm, 9, 9);
                systemFieldsNodeNowTotalPage.Tag = SystemFieldType.PageNofM;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeNowTotalPage);

                var systemFieldsNodeHostName = new TreeNode(Resources.tree_node_caption_system_fields_host_name, 10, 10);
                systemFieldsNodeHostName.Tag = SystemFieldType.HostName;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeHostName);

                var systemFieldsNodeDocumentDescription = new TreeNode(Resources.tree_node_caption_system_fields_document_description, 14, 14);
                systemFieldsNodeDocumentDescription.Tag = SystemFieldType.DocumentDescription;
                _systemFieldsNode.Nodes.Add(systemFieldsNodeDocumentDescription);
            }

            // Adds the parameter children under the root created above.
            UpdateParamFields();
        }

        /// <summary>
        /// Replaces the current selection in the script box with the clicked item's text, then
        /// returns focus so typing continues there.
        /// </summary>
        private void _mathodContextMenuStrip_ItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            string value = e.ClickedItem.Text;
            _txtScriptContents.SelectedText = value;
            _txtScriptContents.Focus();
        }

        /// <summary>
        /// The order of these steps matters. Visibility is set before any combo is filled, and
        /// checking the control radio fills the property picker. Selecting function 0 fills the
        /// function picker. The script text is loaded last.
        /// </summary>
        private void DynamicValueByScriptConditionDlg_Load(object sender, EventArgs e)
        {
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so a new
            // task starts with an empty title.
            _txtScriptName.Text = XmlTask.GetAttribute("name");

            // Control/form mode hides the load-flag checkbox and the custom-dialog radio. This
            // matches InitComboBoxFucntion, which offers SetCustomDialogProperty only outside that
            // mode.
            if (!IsControlOrForm)
            {
                _checkBoxEnableOnLoadTempSaveFile.Visible = true;
            }
            else
            {
                _checkBoxEnableOnLoadTempSaveFile.Visible = false;
                _radioButtonCustomDialogObject.Visible = false;
            }

            if (ExternalGroupControl != null)
            {
                _radioButtonPageObject.Visible = false;
            }
            else
            {
                _radioButtonPageObject.Visible = true;
            }
            // Moves the custom-dialog radio into the page radio's slot (X 76) so that no gap is
            // left where the page radio was hidden.
            if (_radioButtonPageObject.Visible == false)
            {
                _radioButtonCustomDialogObject.Location = new System.Drawing.Point(76, 30);
            }

            // The comparison is exact and case-sensitive: only "True" checks the box, while a
            // missing attribute gives an empty string and leaves it unchecked.
            if (XmlTask.GetAttribute("enable-on-load-temp-save-file").Equals("True"))
            {
                _checkBoxEnableOnLoadTempSaveFile.Checked = true;
            }

            InitializeFieldViewList();

            // No radio is checked by the designer, so this assignment raises
            // _radioButtonControlObject_CheckedChanged. That handler fills the object and property
            // combos.
            _radioButtonControlObject.Checked = true;

            InitComboBoxFucntion(_cmbChangeTargetFunction);
            // The list always contains at least the two ContainsPageTemplate entries, so index 0
            // exists. Selecting it raises _cmbChangeTargetFunction_SelectedValueChanged, which
            // fills the function's object and value combos and the help label.
            _cmbChangeTargetFunction.SelectedIndex = 0;

            // Concatenates the element's text content, which is the CDATA that _btnOk_Click wrote.
            _txtScriptContents.Text = XmlTask.InnerText;
        }


        /// <summary>
        /// Runs before the typed character reaches the box, so Text does not yet contain the '.'.
        /// The method tests the end of the text, not the caret position.
        /// </summary>
        private void _txtTransformContents_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            Regex re = new Regex(@"\b(Fn)\b");
            int wordLength = _txtScriptContents.Text.Length;
            if (wordLength > 1)
            {
                // The search starts two characters from the end, so only a final "Fn" standing as
                // a whole word matches. For example, "a=Fn" (length 4) is searched from index 2
                // and matches, while "xFn" fails the leading \b. A text of length 1 is skipped by
                // the check above.
                if (re.IsMatch(_txtScriptContents.Text, wordLength - 2) && e.KeyChar == '.')
                {
                    int index = _txtScriptContents.Text.Length - 1;
                    var post = _txtScriptContents.GetPositionFromCharIndex(index);
                    // Offsets the menu by 12 pixels right and down from the last character so that
                    // it does not cover the text.
                    post = new System.Drawing.Point(post.X + 12, post.Y + 12);
                    _mathodContextMenuStrip.Show(_txtScriptContents, post);
                }
            }
        }

        /// <summary>
        /// Inserts a field token at the caret. Nodes with a null Tag are ignored.
        /// </summary>
        private void _treeViewFields_OnDoubleClick(object sender, EventArgs e)
        {
            if (_treeViewFields.SelectedNode != null
                && _treeViewFields.SelectedNode.Tag != null)
            {
                var parentNode = _treeViewFields.SelectedNode.Parent;
                string value = string.Empty;
                // A root node has no parent, so value stays empty and the current selection is
                // simply replaced with nothing.
                if (parentNode != null)
                {
                    if (parentNode == _paramFieldsNode)
                    {
                        // The parameter token uses the node text, which is the field name. For
                        // example, field "Amount" becomes "%Param.Amount%".
                        value = "%Param." + _treeViewFields.SelectedNode.Text + "%";
                    }
                    else if (parentNode == _systemFieldsNode)
                    {
                        // The system token uses the Tag's string form rather than the caption
                        // shown in the tree.
                        value = "%System." + _treeViewFields.SelectedNode.Tag + "%";
                    }
                }
                _txtScriptContents.SelectedText = value;
                _txtScriptContents.Focus();
            }
        }

        private int GetControlPropertyInfoValueIndex(List<System.Reflection.PropertyInfo> propertyInfoValueList, string name)
        {
            int idx = 0;
            for (int i = 0; i < propertyInfoValueList.Count; i++)
            {
                PropertyInfo pinfo = propertyInfoValueList[i];
                if(pinfo != null)
                {
                    if(pinfo.Name.ToLower().Equals(name.ToLower()))
                    {
                        return i;
                    }
                }
            }
            return idx;
        }
        /// <summary>
        /// Each template is shown as "key:value", but only the key goes into the script:
        /// _buttonFunctionOutput reads _pageTemplateList.Keys.ElementAt(SelectedIndex). So the
        /// combo must follow the dictionary's enumeration order, as this loop does. Key "T1" with
        /// value "Cover" shows "T1:Cover" and inserts %eForm.ContainsPageTemplate("T1")%;. Returns
        /// false when the dictionary is null or empty.
        /// </summary>
        private bool InitComboBoxPageTemplate(ComboBox cmb)
        {
            cmb.Items.Clear();
            if (_pageTemplateList != null && _pageTemplateList.Count > 0)
            {
                foreach (var template in _pageTemplateList)
                {
                    string key = template.Key.ToString() + ":" + template.Value.ToString();
                    cmb.Items.Add(key);
                }

                cmb.SelectedIndex = 0;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Lists custom dialog Ids in their stored order, without sorting. This keeps combo index i
        /// equal to CustomDialogList[i], which InitComboBoxCustomDialogValue relies on. It returns
        /// false when the form is null or there are no dialogs, and callers then add the "none"
        /// caption themselves.
        /// </summary>
        private bool InitComboBoxCustomDialog(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                CustomDialogs customDialogs = null;
                if (ExternalGroupControl != null)
                {
                    customDialogs = (ExternalGroupControl as ExternalGroup).CustomDialogs;
                }
                else
                {
                    customDialogs = _formElement.GetCustomDialogs(null);
                }
                if (customDialogs.CustomDialogList.Count < 1)
                {
                    return false;
                }
                foreach(CustomDialog dialog in customDialogs.CustomDialogList)
                {
                    string key = dialog.Id;
                    cmb.Items.Add(key);
                }
                cmb.SelectedIndex = 0;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Lists the selectable properties of the custom dialog chosen in the matching object
        /// combo. With no dialogs it shows the "none" caption and leaves the list empty. Callers
        /// ignore the boolean result.
        /// </summary>
        private bool InitComboBoxCustomDialogValue(ComboBox cmb, ref List<PropertyInfo> propertyInfoValueList)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                propertyInfoValueList.Clear();
                CustomDialogs customDialogs = null;
                if (ExternalGroupControl != null)
                {
                    customDialogs = (ExternalGroupControl as ExternalGroup).CustomDialogs;
                }
                else
                {
                    customDialogs = _formElement.GetCustomDialogs(null);
                }

                if (customDialogs.CustomDialogList.Count < 1)
                {
                    cmb.Items.Add(Properties.Resources.msg_caption_none);
                    return false;
                }
                // Picks the object combo that belongs to cmb by reference, so the same method
                // serves both the property picker and the function picker.
                int index = (cmb == _cmbChangeTargetFunctionValue ? _cmbChangeTargetFunctionObject : _cmbChangeTargetObject).SelectedIndex;
                if (index < 0)
                {
                    return false;
                }
                PropertyInfo[] propertyInfo = customDialogs.CustomDialogList[index].GetType().GetProperties();
                int count = propertyInfo.Length;
                if (count < 1)
                {
                    return false;
                }
                for (int i = 0; i < count; i++)
                {
                    // Only the property named "UseCustomDialog" with a non-empty DisplayName is
                    // kept, so this list has at most one entry.
                    if (propertyInfo[i].Name.Equals("UseCustomDialog"))
                    {
                        object[] customAttrs = propertyInfo[i].GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
                        if (customAttrs.Length > 0)
                        {
                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customAttrs[0] as System.ComponentModel.DisplayNameAttribute;
                            if (displayNamePropertyAttr != null && !string.IsNullOrEmpty(displayNamePropertyAttr.DisplayName))
                            {
                                propertyInfoValueList.Add(propertyInfo[i]);
                            }
                        }
                    }
                }
                // Sorts by DisplayName (string.CompareTo, culture-sensitive); a missing attribute
                // sorts as an empty string. The combo is filled from the sorted list afterwards,
                // so both end in the same order.
                propertyInfoValueList.Sort((info1, info2) =>
                                                    {
                                                        string displayName1 = string.Empty;
                                                        string displayName2 = string.Empty;

                                                        object[] customInfo1Attrs = info1.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);

                                                        if (customInfo1Attrs.Length > 0)
                                                        {
                                                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customInfo1Attrs[0] as System.ComponentModel.DisplayNameAttribute;
                                                            if (displayNamePropertyAttr != null)
                                                            {
                                                                displayName1 = displayNamePropertyAttr.DisplayName;
                                                            }
                                                        }

                                                        object[] customInfo2Attrs = info2.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);

                                                        if (customInfo2Attrs.Length > 0)
                                                        {
                                                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customInfo2Attrs[0] as System.ComponentModel.DisplayNameAttribute;
                                                            if (displayNamePropertyAttr != null)
                                                            {
                                                                displayName2 = displayNamePropertyAttr.DisplayName;
                                                            }
                                                        }
                                                        return displayName1.CompareTo(displayName2);
                                                    });
                for (int i = 0; i < propertyInfoValueList.Count; i++)
                {
                    object[] customAttrs = propertyInfoValueList[i].GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
                    if (customAttrs.Length > 0)
                    {
                        System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customAttrs[0] as System.ComponentModel.DisplayNameAttribute;
                        if (displayNamePropertyAttr != null)
                        {
                            cmb.Items.Add(displayNamePropertyAttr.DisplayName);
                        }
                    }
                }
                cmb.SelectedIndex = 0;
            }
            return false;
        }
        /// <summary>
        /// Lists page Ids in PageList order, without sorting, so combo index i is PageList[i] for
        /// InitComboBoxPageValue. It returns false for a null form or an empty PageList.
        /// </summary>
        private bool InitComboBoxPage(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                var pagelist = _formElement.Body.PageList;
                if (pagelist.Count < 1)
                {
                    return false;
                }
                foreach(Page page in pagelist)
                {
                    string key = page.Id;
                    cmb.Items.Add(key);
                }
                cmb.SelectedIndex = 0;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Lists the scriptable properties of the page chosen in the matching object combo. The
        /// combo shows each DisplayName, while the list keeps the PropertyInfo whose Name goes into
        /// the script. For example, a property named BackColor shown as its display name still
        /// inserts "BackColor".
        /// </summary>
        private bool InitComboBoxPageValue(ComboBox cmb, ref List<PropertyInfo> propertyInfoValueList)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                propertyInfoValueList.Clear();
                var pagelist = _formElement.Body.PageList;
                if (pagelist.Count < 1)
                {
                    return false;
                }
                int index = (cmb == _cmbChangeTargetFunctionValue ? _cmbChangeTargetFunctionObject : _cmbChangeTargetObject).SelectedIndex;
                if (index < 0)
                {
                    return false;
                }
                PropertyInfo[] propertyInfo = pagelist[index].GetType().GetProperties();
                int count = propertyInfo.Length;
                if (count < 1)
                {
                    return false;
                }
                for (int i = 0; i < count; i++)
                {
                    // Matching is done on the type's short name, ignoring case. Boolean, Int32,
                    // String, Single and any type named Color are accepted; every other type is
                    // skipped.
                    if (propertyInfo[i].PropertyType.Name.ToLower().Equals("boolean")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("int32")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("string")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("single")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("color"))
                    {
                        // These identity properties are excluded even when they carry a display
                        // name.
                        if (propertyInfo[i].Name.Equals("Tag")
                            || propertyInfo[i].Name.Equals("Name")
                            || propertyInfo[i].Name.Equals("Index")
                            || propertyInfo[i].Name.Equals("Id"))
                        {
                            continue;
                        }

                        object[] customAttrs = propertyInfo[i].GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
                        if (customAttrs.Length > 0)
                        {
                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customAttrs[0] as System.ComponentModel.DisplayNameAttribute;
                            // Properties without a DisplayName, or with an empty one, are dropped.
                            // This guarantees that every kept entry produces exactly one combo
                            // item, which keeps the list and the combo the same length.
                            if (displayNamePropertyAttr != null && !string.IsNullOrEmpty(displayNamePropertyAttr.DisplayName))
                            {
                                propertyInfoValueList.Add(propertyInfo[i]);
                            }
                        }
                    }
                }
                propertyInfoValueList.Sort((info1, info2) =>
                                                    {
                                                        string displayName1 = string.Empty;
                                                        string displayName2 = string.Empty;

                                                        object[] customInfo1Attrs = info1.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);

                                                        if (customInfo1Attrs.Length > 0)
                                                        {
                                                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customInfo1Attrs[0] as System.ComponentModel.DisplayNameAttribute;
                                                            if (displayNamePropertyAttr != null)
                                                            {
                                                                displayName1 = displayNamePropertyAttr.DisplayName;
                                                            }
                                                        }

                                                        object[] customInfo2Attrs = info2.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);

                                                        if (customInfo2Attrs.Length > 0)
                                                        {
                                                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customInfo2Attrs[0] as System.ComponentModel.DisplayNameAttribute;
                                                            if (displayNamePropertyAttr != null)
                                                            {
                                                                displayName2 = displayNamePropertyAttr.DisplayName;
                                                            }
                                                        }
                                                        return displayName1.CompareTo(displayName2);
                                                    });
                for (int i = 0; i < propertyInfoValueList.Count; i++)
                {
                    object[] customAttrs = propertyInfoValueList[i].GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
                    if (customAttrs.Length > 0)
                    {
                        System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customAttrs[0] as System.ComponentModel.DisplayNameAttribute;
                        if (displayNamePropertyAttr != null)
                        {
                            cmb.Items.Add(displayNamePropertyAttr.DisplayName);
                        }
                    }
                }

                cmb.SelectedIndex = 0;

                return true;
            }
            return false;
        }
        /// <summary>
        /// Lists the scriptable properties of the control at parentCmb's index in ControlItemList.
        /// Unlike the page version it does not select an item, so callers set SelectedIndex
        /// themselves.
        /// </summary>
        private bool InitComboBoxControlValue(ComboBox cmb, ComboBox parentCmb, ref List<PropertyInfo> propertyInfoValueList)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                propertyInfoValueList.Clear();
                int index = parentCmb.SelectedIndex;
                if (index < 0)
                {
                    return false;
                }
                // This happens when the parent combo holds only the "none" caption that was
                // appended after a failed fill. In that case ControlItemList is empty, and index 0
                // is greater than Count - 1 (-1). The value combo then shows "none" with an empty
                // list, and the method returns true.
                if (index > ControlItemList.Count - 1)
                {
                    cmb.Items.Add(Properties.Resources.msg_caption_none);
                    return true;
                }
                PropertyInfo[] propertyInfo = ControlItemList[index].GetType().GetProperties();
                int count = propertyInfo.Length;
                if (count < 1)
                {
                    return false;
                }
                for (int i = 0; i < count; i++)
                {
                    // Same type filter as the page version but without Color, so color properties
                    // of controls are not listed.
                    if (propertyInfo[i].PropertyType.Name.ToLower().Equals("boolean")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("int32")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("string")
                        || propertyInfo[i].PropertyType.Name.ToLower().Equals("single"))
                    {
                        // Excludes field bindings, identity, type and condition properties. The
                        // first test ignores case, while the others match exact names.
                        if (propertyInfo[i].Name.ToLower().Equals("controltypename")
                            || propertyInfo[i].Name.Equals("ParameterField")
                            || propertyInfo[i].Name.Equals("SystemField")
                            || propertyInfo[i].Name.Equals("TransformField")
                            || propertyInfo[i].Name.Equals("DataField")
                            || propertyInfo[i].Name.Equals("TransformField")
                            || propertyInfo[i].Name.Equals("ScriptField")
                            || propertyInfo[i].Name.Equals("ChangeControlsValueByCondition")
                            || propertyInfo[i].Name.Equals("Id")

                            || propertyInfo[i].Name.Equals("Tag")
                            || propertyInfo[i].Name.Equals("ControlTypeName")
                            || propertyInfo[i].Name.Equals("ControlType")
                            )
                        {
                            continue;
                        }
                        object[] customAttrs = propertyInfo[i].GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
                        if(customAttrs.Length > 0)
                        {
                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customAttrs[0] as System.ComponentModel.DisplayNameAttribute;
                            if(displayNamePropertyAttr != null && !string.IsNullOrEmpty(displayNamePropertyAttr.DisplayName))
                            {
                                propertyInfoValueList.Add(propertyInfo[i]);
                            }
                        }
                        
                    }
                }
                // Same DisplayName sort as the page and dialog versions. After it, combo index i
                // names the property in list entry i.
                propertyInfoValueList.Sort((info1, info2) =>
                                                    {
                                                        string displayName1 = string.Empty;
                                                        string displayName2 = string.Empty;

                                                        object[] customInfo1Attrs = info1.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);

                                                        if(customInfo1Attrs.Length > 0)
                                                        {
                                                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customInfo1Attrs[0] as System.ComponentModel.DisplayNameAttribute;
                                                            if(displayNamePropertyAttr != null)
                                                            {
                                                                displayName1 = displayNamePropertyAttr.DisplayName;
                                                            }
                                                        }

                                                        object[] customInfo2Attrs = info2.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);

                                                        if (customInfo2Attrs.Length > 0)
                                                        {
                                                            System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customInfo2Attrs[0] as System.ComponentModel.DisplayNameAttribute;
                                                            if (displayNamePropertyAttr != null)
                                                            {
                                                                displayName2 = displayNamePropertyAttr.DisplayName;
                                                            }
                                                        }
                                                        return displayName1.CompareTo(displayName2);
                                                    });
                for(int i = 0; i < propertyInfoValueList.Count; i ++)
                {
                    object[] customAttrs = propertyInfoValueList[i].GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
                    if (customAttrs.Length > 0)
                    {
                        System.ComponentModel.DisplayNameAttribute displayNamePropertyAttr = customAttrs[0] as System.ComponentModel.DisplayNameAttribute;
                        if (displayNamePropertyAttr != null)
                        {
                            cmb.Items.Add(displayNamePropertyAttr.DisplayName);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds ControlItemList for an object combo. The controls come from the external group,
        /// or from the form, and in both cases also from the form background. The shared list is
        /// cleared even when the method returns false, which is the state InitComboBoxControlValue
        /// checks for.
        /// </summary>
        private bool InitComboBoxControl(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                ControlItemList.Clear();
                List<ControlBase> controlItemList = null;
                if (ExternalGroupControl != null)
                {
                    controlItemList = (ExternalGroupControl as ExternalGroup).GetAllControls(null);
                    controlItemList.AddRange(_formElement.Background.GetAllControls(null, false));
                }
                else
                {
                    controlItemList = _formElement.GetAllControls(null, true, false);
                    controlItemList.AddRange(_formElement.Background.GetAllControls(null, false));
                }
                if (controlItemList.Count < 1)
                {
                    return false;
                }
                foreach (ControlBase control in controlItemList)
                {
                    // Checkbox and radio button controls are left out, compared by ControlType
                    // ignoring case.
                    if (control.ControlType.ToLower().Equals("checkbox")
                        || control.ControlType.ToLower().Equals("radiobutton")
                        )
                    {
                        continue;
                    }

                    ControlItemList.Add(control);
                }
                if (ControlItemList.Count < 1)
                {
                    return false;
                }
                // Sorts by Id with string.CompareTo, then fills the combo from the sorted list, so
                // combo index i is ControlItemList[i].
                ControlItemList.Sort((control1, control2) =>
                                            {
                                                return control1.Id.CompareTo(control2.Id);
                                            });
                for (int i = 0; i < ControlItemList.Count; i++)
                {
                    cmb.Items.Add(ControlItemList[i].Id);
                }
                
                return true;
            }
            return false;
        }


        /// <summary>
        /// Fills the function combo and FucntionItemList in step and always returns true. In
        /// placeholders, {0} is the object (page, dialog or control Id, or page template key) and
        /// {1} is the property Name. For example, in the default mode (not control/form, no
        /// external group, no save error) eight functions appear in order: SetPageProperty,
        /// SetCustomDialogProperty, ContainsPageTemplate, ContainsPageTemplateCount,
        /// SetControlProperty, GetGpsCoordinates, and the two AfterLoadingDocument checks.
        /// </summary>
        private bool InitComboBoxFucntion(ComboBox cmb)
        {
            cmb.Items.Clear();
            FucntionItemList.Clear();
            // A save-error script (RunningMode "SaveErrorCondition") may call only the page-template
            // and message functions (SaveErrConditionDynamicChange), so no property setter is offered.
            bool isSaveErrorCondition = RunningMode.Equals("SaveErrorCondition");

            if (ExternalGroupControl == null && !isSaveErrorCondition)
            {
                cmb.Items.Add("SetPageProperty");
                // The third argument is left as an empty string literal; it is the value the user
                // types in after insertion.
                FucntionItemList.Add("%eForm.SetPageProperty(\"{0}\",\"{1}\",\"\")%;", "페이지의 속성에 값을 지정합니다.");
            }

            if (!IsControlOrForm)
            {
                cmb.Items.Add("SetCustomDialogProperty");
                FucntionItemList.Add("%eForm.SetCustomDialogProperty(\"{0}\",\"{1}\",\"\")%;", "사용자 정의 다이얼로그의 속성에 값을 지정합니다.");
            }
            else
            {
                cmb.Items.Add("ShowInstantMessage");
                FucntionItemList.Add("%eForm.ShowInstantMessage(\"\")%;", "짧은시간 화면에 메세지를 표시합니다.");
                cmb.Items.Add("ShowDialogMessage");
                FucntionItemList.Add("%eForm.ShowDialogMessage(\"\")%;", "다이얼로그 메세지를 표시합니다.");
            }

            cmb.Items.Add("ContainsPageTemplate");
            FucntionItemList.Add("%eForm.ContainsPageTemplate(\"{0}\")%;", "해당 페이지 템플릿이 추가 되었는지 여부");

            cmb.Items.Add("ContainsPageTemplateCount");
            FucntionItemList.Add("%eForm.ContainsPageTemplateCount(\"{0}\")%;", "해당 페이지 템플릿의 삽입된 갯수");

            if (!isSaveErrorCondition)
            {
                cmb.Items.Add("SetControlProperty");
                FucntionItemList.Add("%eForm.SetControlProperty(\"{0}\",\"{1}\",\"\")%;", "컨트롤의 속성에 값을 지정합니다.");

                cmb.Items.Add("GetGpsCoordinates");
                FucntionItemList.Add("%eForm.GetGpsCoordinates()%;", "현재 위도, 경도 값을 반환 합니다.");
            }

            cmb.Items.Add("ContainsPageTemplateAfterLoadingDocument");
            FucntionItemList.Add("%eForm.ContainsPageTemplateAfterLoadingDocument(\"{0}\")%;", "서식 로드 이후 본문에 특정 페이지 템플릿이 추가 되었는지 여부");

            cmb.Items.Add("ContainsPageTemplateCountAfterLoadingDocument");
            FucntionItemList.Add("%eForm.ContainsPageTemplateCountAfterLoadingDocument(\"{0}\")%;", "서식 로드 이후 특정 페이지 템플릿이 본문에 삽입된 갯수");
            return true;
        }

        /// <summary>
        /// Inserts a property reference for the selected object. For example, control "txtName"
        /// with property Name "Text" gives "%Control.txtName.Text%". When the object combo shows
        /// the "none" caption, nothing is inserted.
        /// </summary>
        private void _buttonPropertyOutput_Click(object sender, EventArgs e)
        {
            string value = string.Empty;
            if (_radioButtonControlObject.Checked)
            {
                if (!_cmbChangeTargetObject.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    // Uses the property's Name, not its DisplayName, taken from the list entry at
                    // the property combo's index.
                    value = "%Control." + _cmbChangeTargetObject.SelectedItem.ToString() + "." + _comboBoxPropertyInfoValueList[_cmbChangeTargetValue.SelectedIndex].Name + "%";
                }
                else
                {
                    return;
                }
            }
            else if(_radioButtonPageObject.Checked)
            {
                if (!_cmbChangeTargetObject.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    value = "%Page." + _cmbChangeTargetObject.SelectedItem.ToString() + "." + _comboBoxPropertyInfoValueList[_cmbChangeTargetValue.SelectedIndex].Name + "%";
                }
                else
                {
                    return;
                }
            }
            else if(_radioButtonCustomDialogObject.Checked)
            {
                if (!_cmbChangeTargetObject.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    value = "%CustomDialog." + _cmbChangeTargetObject.SelectedItem.ToString() + "." + _comboBoxPropertyInfoValueList[_cmbChangeTargetValue.SelectedIndex].Name + "%";
                }
                else
                {
                    return;
                }
            }
            _txtScriptContents.SelectedText = value;
            _txtScriptContents.Focus();
        }
        /// <summary>
        /// The button is hidden by the designer. When shown, it runs the current script text
        /// against the FormDocument reached through _formElement.OriginObject and its
        /// ParentElement.
        /// </summary>
        private void _buttonResult_Click(object sender, EventArgs e)
        {
            ExecuteScriptDlg dlg = new ExecuteScriptDlg((_formElement.OriginObject as FormElement).ParentElement as FormDocument, _txtScriptContents.Text);
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Shows the selected property's type short name, for example "Boolean" or "Int32". The
        /// label is cleared first and stays empty when the list is empty, as it is behind a "none"
        /// entry.
        /// </summary>
        private void _cmdChangeTargetValue_SelectedValueChanged(object sender, EventArgs e)
        {
            _labelType.Text = string.Empty;
            if (_comboBoxPropertyInfoValueList.Count < 1)
            {
                return;
            }
            _labelType.Text = _comboBoxPropertyInfoValueList[_cmbChangeTargetValue.SelectedIndex].PropertyType.Name;
        }

        /// <summary>
        /// Inserts the template of the selected function, found in FucntionItemList at the same
        /// index. Templates for the message and GPS functions have no placeholders and are inserted
        /// as they are. Page-template functions fill {0} with the template key at the object
        /// combo's index.
        /// </summary>
        private void _buttonFunctionOutput_Click(object sender, EventArgs e)
        {
            if (_cmbChangeTargetFunction.SelectedIndex > -1)
            {
                if (_cmbChangeTargetFunction.SelectedItem.Equals("ShowInstantMessage"))
                {
                    _txtScriptContents.SelectedText = FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex);
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ShowDialogMessage"))
                {
                    _txtScriptContents.SelectedText = FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex);
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplate"))
                {
                    if (_cmbChangeTargetFunctionObject.Items.Count > 0 && _pageTemplateList != null)
                    {
                        // For example, template key "T1" gives
                        // %eForm.ContainsPageTemplate("T1")%;. The key is taken from the
                        // dictionary by index rather than from the "key:value" text shown in the
                        // combo.
                        string value = string.Format(FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex), _pageTemplateList.Keys.ElementAt(_cmbChangeTargetFunctionObject.SelectedIndex));
                        _txtScriptContents.SelectedText = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplateCount"))
                {
                    if (_cmbChangeTargetFunctionObject.Items.Count > 0 && _pageTemplateList != null)
                    {
                        string value = string.Format(FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex), _pageTemplateList.Keys.ElementAt(_cmbChangeTargetFunctionObject.SelectedIndex));
                        _txtScriptContents.SelectedText = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplateAfterLoadingDocument"))
                {
                    if (_cmbChangeTargetFunctionObject.Items.Count > 0 && _pageTemplateList != null)
                    {
                        string value = string.Format(FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex), _pageTemplateList.Keys.ElementAt(_cmbChangeTargetFunctionObject.SelectedIndex));
                        _txtScriptContents.SelectedText = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplateCountAfterLoadingDocument"))
                {
                    if (_cmbChangeTargetFunctionObject.Items.Count > 0 && _pageTemplateList != null)
                    {
                        string value = string.Format(FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex), _pageTemplateList.Keys.ElementAt(_cmbChangeTargetFunctionObject.SelectedIndex));
                        _txtScriptContents.SelectedText = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("GetGpsCoordinates"))
                {
                    _txtScriptContents.SelectedText = FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex);
                }
                else
                {
                    // Covers the three Set…Property functions. For example, SetControlProperty
                    // with object "txtName" and property Name "Text" gives
                    // %eForm.SetControlProperty("txtName","Text","")%;. When the value list is
                    // empty, as behind a "none" entry, nothing is inserted.
                    if (_comboBoxPropertyInfoFunctionValueList.Count > 0)
                    {
                        string value = string.Format(
                            FucntionItemList.Keys.ElementAt(_cmbChangeTargetFunction.SelectedIndex),
                            _cmbChangeTargetFunctionObject.SelectedItem.ToString(),
                            _comboBoxPropertyInfoFunctionValueList[_cmbChangeTargetFunctionValue.SelectedIndex].Name);
                        _txtScriptContents.SelectedText = value;
                    }
                    else
                    {
                        return;
                    }
                }
                _txtScriptContents.Focus();
            }
        }

        /// <summary>
        /// Configures the object and value combos for the newly selected function and then shows
        /// its help text.
        /// </summary>
        private void _cmbChangeTargetFunction_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_cmbChangeTargetFunction.SelectedIndex > -1)
            {
                // Both combos are enabled first so that the SelectedIndex change below raises
                // _cmbChangeTargetFunctionObject_SelectedValueChanged, which returns early when
                // the object combo is disabled. In the failure branches the combos are disabled
                // before "none" is selected, so that handler does nothing there.
                _cmbChangeTargetFunctionObject.Enabled = true;
                _cmbChangeTargetFunctionValue.Enabled = true;
                #region GroupBoxFunction

                if (_cmbChangeTargetFunction.SelectedItem.Equals("SetControlProperty"))
                {
                    if (!InitComboBoxControl(_cmbChangeTargetFunctionObject))
                    {
                        _cmbChangeTargetFunctionObject.Enabled = false;
                        _cmbChangeTargetFunctionValue.Enabled = false;
                        _cmbChangeTargetFunctionObject.Items.Add(Properties.Resources.msg_caption_none);
                        _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                        _cmbChangeTargetFunctionValue.Items.Clear();
                        _comboBoxPropertyInfoFunctionValueList.Clear();
                    }
                    else
                    {
                        // Selecting object 0 already fills the value combo through the
                        // object-change handler. The explicit call that follows fills it again for
                        // the same object.
                        _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                        InitComboBoxControlValue(_cmbChangeTargetFunctionValue, _cmbChangeTargetFunctionObject, ref _comboBoxPropertyInfoFunctionValueList);
                        _cmbChangeTargetFunctionValue.SelectedIndex = 0;
                    }
                }
                else if(_cmbChangeTargetFunction.SelectedItem.Equals("SetPageProperty"))
                {
                    if(!InitComboBoxPage(_cmbChangeTargetFunctionObject))
                    {
                        _cmbChangeTargetFunctionObject.Enabled = false;
                        _cmbChangeTargetFunctionValue.Enabled = false;
                        _cmbChangeTargetFunctionObject.Items.Add(Properties.Resources.msg_caption_none);
                        _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                        _cmbChangeTargetFunctionValue.Items.Clear();
                        _comboBoxPropertyInfoFunctionValueList.Clear();
                    }
                    else
                    {
                        _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                        InitComboBoxPageValue(_cmbChangeTargetFunctionValue, ref _comboBoxPropertyInfoFunctionValueList);
                        _cmbChangeTargetFunctionValue.SelectedIndex = 0;
                    }
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("SetCustomDialogProperty"))
                {
                    if (!InitComboBoxCustomDialog(_cmbChangeTargetFunctionObject))
                    {
                        _cmbChangeTargetFunctionObject.Enabled = false;
                        _cmbChangeTargetFunctionValue.Enabled = false;
                        _cmbChangeTargetFunctionObject.Items.Add(Properties.Resources.msg_caption_none);
                        _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                        _cmbChangeTargetFunctionValue.Items.Clear();
                        _comboBoxPropertyInfoFunctionValueList.Clear();
                    }
                    else
                    {
                        _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                        // The object-change handler has no custom-dialog branch, so this call is
                        // the only place the value combo is filled for this function.
                        InitComboBoxCustomDialogValue(_cmbChangeTargetFunctionValue, ref _comboBoxPropertyInfoFunctionValueList);
                        _cmbChangeTargetFunctionValue.SelectedIndex = 0;
                    }
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ShowInstantMessage"))
                {
                    _cmbChangeTargetFunctionObject.Items.Clear();
                    _cmbChangeTargetFunctionValue.Items.Clear();
                    _cmbChangeTargetFunctionObject.Enabled = false;
                    _cmbChangeTargetFunctionValue.Enabled = false;
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplate") ||
                        _cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplateCount"))
                {
                    // Page-template functions use only the object combo, which shows "key:value"
                    // items or the "none" caption. The value combo is cleared and disabled.
                    if (!InitComboBoxPageTemplate(_cmbChangeTargetFunctionObject))
                    {
                        _cmbChangeTargetFunctionObject.Items.Add(Properties.Resources.msg_caption_none);
                    }
                    _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                    _cmbChangeTargetFunctionValue.Items.Clear();
                    _cmbChangeTargetFunctionValue.Enabled = false;
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplateAfterLoadingDocument") ||
                        _cmbChangeTargetFunction.SelectedItem.Equals("ContainsPageTemplateCountAfterLoadingDocument"))
                {
                    if (!InitComboBoxPageTemplate(_cmbChangeTargetFunctionObject))
                    {
                        _cmbChangeTargetFunctionObject.Items.Add(Properties.Resources.msg_caption_none);
                    }
                    _cmbChangeTargetFunctionObject.SelectedIndex = 0;
                    _cmbChangeTargetFunctionValue.Items.Clear();
                    _cmbChangeTargetFunctionValue.Enabled = false;
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("ShowDialogMessage"))
                {
                    _cmbChangeTargetFunctionObject.Items.Clear();
                    _cmbChangeTargetFunctionValue.Items.Clear();
                    _cmbChangeTargetFunctionObject.Enabled = false;
                    _cmbChangeTargetFunctionValue.Enabled = false;
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("GetGpsCoordinates"))
                {
                    _cmbChangeTargetFunctionObject.Items.Clear();
                    _cmbChangeTargetFunctionValue.Items.Clear();
                    _cmbChangeTargetFunctionObject.Enabled = false;
                    _cmbChangeTargetFunctionValue.Enabled = false;
                }

                #endregion
                // The help text is read from the same index as the template, which keeps the label
                // in step with the selected function.
                _labelFunctionHelp.Text = FucntionItemList.Values.ElementAt(_cmbChangeTargetFunction.SelectedIndex);
            }
        }

        /// <summary>
        /// Refills the property combo for whichever radio is checked. The radio handlers trigger
        /// this when they select object 0, and then refill once more themselves.
        /// </summary>
        private void _cmbChangeTargetObject_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_radioButtonControlObject.Checked)
            {
                if (_cmbChangeTargetObject.Enabled)
                {
                    InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
                    _cmbChangeTargetValue.SelectedIndex = 0;
                }
            }
            else if (_radioButtonPageObject.Checked)
            {
                if (_cmbChangeTargetObject.Enabled)
                {
                    InitComboBoxPageValue(_cmbChangeTargetValue, ref _comboBoxPropertyInfoValueList);
                    _cmbChangeTargetValue.SelectedIndex = 0;
                }
            }
            else if (_radioButtonCustomDialogObject.Checked)
            {
                if (_cmbChangeTargetObject.Enabled)
                {
                    InitComboBoxCustomDialogValue(_cmbChangeTargetValue, ref _comboBoxPropertyInfoValueList);
                    _cmbChangeTargetValue.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Only the control and page functions refill the value combo here; custom dialogs keep the
        /// values built when the function was chosen. The method is skipped while the combo is
        /// disabled, which is the state after a failed fill.
        /// </summary>
        private void _cmbChangeTargetFunctionObject_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_cmbChangeTargetFunctionObject.Enabled)
            {
                if (_cmbChangeTargetFunction.SelectedItem.Equals("SetControlProperty"))
                {
                    InitComboBoxControlValue(_cmbChangeTargetFunctionValue, _cmbChangeTargetFunctionObject, ref _comboBoxPropertyInfoFunctionValueList);
                    _cmbChangeTargetFunctionValue.SelectedIndex = 0;
                }
                else if (_cmbChangeTargetFunction.SelectedItem.Equals("SetPageProperty"))
                {
                    InitComboBoxPageValue(_cmbChangeTargetFunctionValue, ref _comboBoxPropertyInfoFunctionValueList);
                    _cmbChangeTargetFunctionValue.SelectedIndex = 0;
                }

            }
        }

        /// <summary>
        /// CheckedChanged fires for both the radio being unchecked and the one being checked. The
        /// Checked test lets only the newly chosen radio rebuild the combos. After a failed fill,
        /// the "none" caption is appended so that index 0 exists.
        /// </summary>
        private void _radioButtonControlObject_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonControlObject.Checked)
            {
                if (!InitComboBoxControl(_cmbChangeTargetObject))
                {
                    _cmbChangeTargetObject.Items.Add(Properties.Resources.msg_caption_none);
                }
                _cmbChangeTargetObject.SelectedIndex = 0;
                InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
                _cmbChangeTargetValue.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same flow as the control radio, but for pages. The radio is hidden for an external
        /// group, so there it is never checked.
        /// </summary>
        private void _radioButtonPageObject_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonPageObject.Checked)
            {
                if (!InitComboBoxPage(_cmbChangeTargetObject))
                {
                    _cmbChangeTargetObject.Items.Add(Properties.Resources.msg_caption_none);
                }
                _cmbChangeTargetObject.SelectedIndex = 0;
                InitComboBoxPageValue(_cmbChangeTargetValue, ref _comboBoxPropertyInfoValueList);
                _cmbChangeTargetValue.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same flow for custom dialogs. The value list is taken from the dialog at the object
        /// combo's index, which is 0 at this point.
        /// </summary>
        private void _radioButtonCustomDialogObject_CheckedChanged(object sender, EventArgs e)
        {
            if(_radioButtonCustomDialogObject.Checked)
            {
                if (!InitComboBoxCustomDialog(_cmbChangeTargetObject))
                {
                    _cmbChangeTargetObject.Items.Add(Properties.Resources.msg_caption_none);
                }
                _cmbChangeTargetObject.SelectedIndex = 0;
                InitComboBoxCustomDialogValue(_cmbChangeTargetValue, ref _comboBoxPropertyInfoValueList);
                _cmbChangeTargetValue.SelectedIndex = 0;
            }
        }
    }
}
