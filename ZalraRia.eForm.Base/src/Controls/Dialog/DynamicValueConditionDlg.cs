/*
 * Edits one comparison condition held as the inner text of an XmlElement: a left operand, "==" or
 * "!=", then a right operand, joined to the previous condition by a "with" attribute of AND or OR.
 * On Load the stored text is split at the operator. Each side is classified by its pattern
 * (%Param.x%, %System.x%, %Control.id.Value%, or a quoted literal on the right) to pick a radio
 * button and fill the matching combo box. Each radio button's CheckedChanged handler refills its
 * combo from parameter fields, controls or a fixed system field list, and falls back to another
 * source when the chosen one has nothing to offer. OK rebuilds the text from the current
 * selections and writes it into the same element the caller passed in. System fields are chosen by
 * position, so SystemFieldItemList and the items added by InitComboBoxSystemField must stay in the
 * same order.
 */
using ZalraRia.eForm.Base.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class DynamicValueConditionDlg : Form
    {
        /// <summary>
        /// Source of parameter fields and controls; every InitComboBox method returns false while
        /// it is null, and Load fills nothing without it.
        /// </summary>
        FormElement _formElement;
        /// <summary>
        /// The condition element read on Load and rewritten in place on OK; the caller sees the
        /// result through this same element.
        /// </summary>
        XmlElement XmlCondition { get; set; }
        /// <summary>
        /// When true, or when ExternalGroupControl is set, the system field option and the two
        /// page-count system items are offered.
        /// </summary>
        bool IsControlOrForm;
        /// <summary>
        /// Zero for the first condition in a chain; only a positive value shows the AND/OR row in
        /// Load, and only then does OK write the with attribute.
        /// </summary>
        int ConditionPosition { get; set; }
        /// <summary>
        /// When set, parameter fields and controls come from this group instead of from
        /// _formElement; it is cast to ExternalGroup where used.
        /// </summary>
        ControlBase ExternalGroupControl;
        /// <summary>
        /// Internal names for the system field combo entries, matched by index. With the page items
        /// offered, combo index 6 maps to HostName and yields %System.HostName%; without them the
        /// two page-count names are removed here, so index 4 maps to HostName.
        /// </summary>
        List<string> SystemFieldItemList = new List<string>();

        /// <summary>
        /// Leaves _formElement and XmlCondition null, so Load shows the dialog without filling
        /// anything.
        /// </summary>
        public DynamicValueConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the system field name list first, so it is ready for both Load and OK.
        /// </summary>
        public DynamicValueConditionDlg(FormElement form, XmlElement XmlValue, bool isControlOrForm, int position, ControlBase externalGroupControl)
        {
            _formElement = form;
            XmlCondition = XmlValue;
            IsControlOrForm = isControlOrForm;
            ExternalGroupControl = externalGroupControl;
            SystemFieldItemList.Add("NowDate");
            SystemFieldItemList.Add("NowDateField");
            SystemFieldItemList.Add("FirstInitializeDate");
            SystemFieldItemList.Add("CurrentPageIndex");
            SystemFieldItemList.Add("TotalPageCount");
            SystemFieldItemList.Add("PageNofM");
            SystemFieldItemList.Add("HostName");
            SystemFieldItemList.Add("DocumentDescription");
            // The page-count items are not offered for a plain form, so their names are left out
            // to keep the positions in step with InitComboBoxSystemField.
            if (!isControlOrForm && externalGroupControl == null)
            {
                SystemFieldItemList.Remove("TotalPageCount");
                SystemFieldItemList.Remove("PageNofM");
            }

            if (XmlCondition == null)
            {
                return;
            }
            // Stored only when a condition element was given; Load compares it with zero to decide
            // whether the AND/OR row is shown.
            ConditionPosition = position;

            InitializeComponent();
        }

        /// <summary>
        /// '컨트롤.1234.Value'의 형태로 구성되어있는 컨트롤 정보 문자열에서 컨트롤 ID를 조회한다.
        /// </summary>
        private string GetControlName(string info)
        {
            // Takes the second dot-separated part: %Control.1234.Value% splits into %Control, 1234
            // and Value%, giving 1234. Text with no dot, or with nothing between the first and
            // second dots, gives an empty string.
            string[] arrInfo = info.Split('.');
            if (arrInfo.Length < 2)
            {
                return string.Empty;
            }
            
            if (!string.IsNullOrEmpty(arrInfo[1]))
            {
                return arrInfo[1];
            }
            return string.Empty;
        }
        /// <summary>
        /// '%Param.StrmInfoFrom%'
        /// '%System.CurruntDate%'
        /// </summary>
        private string GetFieldSplitValue(string info)
        {
            // Expects the % signs already removed, as each caller does. Param.A gives A, and the
            // prefix test ignores case, so param.A also gives A; anything other than exactly two
            // parts, such as Param.A.B, or any other prefix gives an empty string.
            string[] arrInfo = info.Split('.');
            if (arrInfo.Length != 2)
            {
                return string.Empty;
            }

            string fieldInfo = arrInfo[0];
            string fieldName = arrInfo[1];
            if (fieldInfo.ToLower().Equals("param") || fieldInfo.ToLower().Equals("system"))
            {
                return fieldName;
            }
            return string.Empty;
        }

        private bool InitComboBoxParamField(ComboBox cmb)
        {
            // Returns false with no form or when the field set is empty; the combo is cleared
            // before that check, so on false it is left empty.
            if (_formElement != null)
            {
                cmb.Items.Clear();
                FieldSet fieldSet = null;
                // A group supplies its own parameter fields; otherwise every parameter field of
                // the form is listed.
                if (ExternalGroupControl == null)
                {
                    fieldSet = _formElement.GetParameterAllField();
                }
                else
                {
                    fieldSet = (ExternalGroupControl as ExternalGroup).GetParameterFieldSet();
                }
                List<string> listField = new List<string>();
                if (fieldSet.FieldList.Count < 1)
                {
                    return false;
                }
                foreach (FieldBase field in fieldSet.FieldList)
                {
                    listField.Add(field.Name);
                }
                // Names are sorted with the default string comparison, and the first one is
                // selected below.
                listField.Sort();
                for (int i = 0; i < listField.Count; i++)
                {
                    cmb.Items.Add(listField[i]);
                }
                cmb.SelectedIndex = 0;
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool InitComboBoxSystemField(ComboBox cmb)
        {
            // Returns true whenever a form is set, which makes it the last fallback in Load. Items
            // go in the same order as SystemFieldItemList, and the two page-count items are added
            // under the same condition the constructor uses to keep their names.
            if (_formElement != null)
            {
                cmb.Items.Clear();
                cmb.Items.Add(@"현재일시");
                cmb.Items.Add(@"현재일시(필드)");
                cmb.Items.Add(@"생성일시");

                cmb.Items.Add(@"현재 페이지 번호");
                // 리포트 문서이거나 외부 그룹일 경우
                if (IsControlOrForm || ExternalGroupControl != null)
                {
                    cmb.Items.Add(@"전체 페이지 수");
                    cmb.Items.Add(@"현재페이지 / 전체페이지");
                }

                cmb.Items.Add("기기이름");

                cmb.SelectedIndex = 0;
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool InitComboBoxControl(ComboBox cmb)
        {
            // Unlike the other two fill methods, this one selects nothing, and it can return true
            // with an empty list when every control is of an excluded type, so callers also check
            // Items.Count or set SelectedIndex themselves.
            if (_formElement != null)
            {
                cmb.Items.Clear();
                List<ControlBase> listControl = new List<ControlBase>();
                if (ExternalGroupControl == null)
                {
                    listControl = _formElement.GetAllControls(null, true, false);
                    // 배경화면에 삽입된 컨트롤 추가
                    listControl.AddRange(_formElement.Background.GetAllControls(null, false));
                }
                else
                {
                    listControl = (ExternalGroupControl as ExternalGroup).GetAllControls(null);
                }
                List<string> listDataField = new List<string>();
                // Returns false only when the source has no controls at all; this test comes
                // before the type filter.
                if (listControl.Count < 1)
                {
                    return false;
                }
                foreach (ControlBase control in listControl)
                {
                    // Check boxes, radio buttons, line and rectangle shapes and group boxes are
                    // skipped, compared without case. The control Id is what the combo lists and
                    // what OK writes into %Control.id.Value%.
                    if (control.ControlType.ToLower().Equals("checkbox") ||
                        control.ControlType.ToLower().Equals("radiobutton") ||
                        control.ControlType.ToLower().Equals("lineshape") ||
                        control.ControlType.ToLower().Equals("rectangleshape") ||
                        control.ControlType.ToLower().Equals("groupbox"))
                    {
                        continue;
                    }
                    listDataField.Add(control.Id);
                }
                listDataField.Sort();
                for (int i = 0; i < listDataField.Count; i++)
                {
                    cmb.Items.Add(listDataField[i]);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private int GetCondition(string value)
        {
            // Returns the index of the first _cmbCondition item found anywhere in the text,
            // testing == before !=. For %Param.A%!="x" only != is present, giving 1; with neither
            // operator the result is -1.
            for (int i = 0; i < _cmbCondition.Items.Count; i++)
            {
                if (value.Contains(_cmbCondition.Items[i].ToString()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Load and OK both read these Visible flags back to decide whether the with attribute
        /// applies.
        /// </summary>
        private void VisibleConnectCondition(bool visible)
        {
            _labelConnectCondition.Visible = visible;
            _radioButtonConnectAnd.Visible = visible;
            _radioButtonConnectOr.Visible = visible;
        }

        private void DynamicValueConditionDlg_Load(object sender, EventArgs e)
        {
            // Without a form or a condition element the dialog opens with nothing filled in.
            if (_formElement != null && XmlCondition != null)
            {
                // The system field option is offered only for a control or form or inside a group;
                // the control option is always shown.
                if (IsControlOrForm || ExternalGroupControl != null)
                {
                    _radioButtonConditionControl1.Visible = true;
                    _radioButtonConditionControl2.Visible = true;
                    _radioButtonConditionSystemField1.Visible = true;
                    _radioButtonConditionSystemField2.Visible = true;
                }
                else
                {
                    _radioButtonConditionControl1.Visible = true;
                    _radioButtonConditionControl2.Visible = true;
                    _radioButtonConditionSystemField1.Visible = false;
                    _radioButtonConditionSystemField2.Visible = false;
                }
                // Surrounding white space is trimmed, so a condition holding only spaces is
                // treated as new.
                string innerValue = XmlCondition.InnerText.Trim();
                if (ConditionPosition > 0)
                {
                    VisibleConnectCondition(true);
                }
                else
                {
                    VisibleConnectCondition(false);
                }
                // The stored link is restored only for a condition after the first. A missing with
                // attribute reads as an empty string, leaving both AND and OR unchecked.
                if (_labelConnectCondition.Visible && _radioButtonConnectAnd.Visible && _radioButtonConnectOr.Visible)
                {
                    string strWith = XmlCondition.GetAttribute("with");
                    if (strWith.ToUpper().Equals("AND"))
                    {
                        _radioButtonConnectAnd.Checked = true;
                        _radioButtonConnectOr.Checked = false;
                    }
                    else if (strWith.ToUpper().Equals("OR"))
                    {
                        _radioButtonConnectAnd.Checked = false;
                        _radioButtonConnectOr.Checked = true;
                    }
                }
                if (!innerValue.Equals(string.Empty))
                {
                    string condition1 = string.Empty;
                    string condition2 = string.Empty;
                    // With no operator found, condition1 and condition2 stay empty: the left side
                    // then falls to the control branch, where GetControlName returns an empty
                    // string and normally the none item is selected, and the right side becomes an
                    // empty literal.
                    int nPos = GetCondition(innerValue);
                    if (nPos < 0)
                    {
                        _cmbCondition.SelectedIndex = 0;
                    }
                    else
                    {
                        // The text is split once, at the first occurrence of the whole operator.
                        // For example, %Param.A%=="x" becomes %Param.A% and "x", and any '=' or
                        // '!' inside the value is kept.
                        string[] s = innerValue.Split(new string[] { _cmbCondition.Items[nPos].ToString() }, 2, StringSplitOptions.None);
                        if (s.Length > 0)
                        {
                            condition1 = s[0];
                            condition2 = s[1];
                        }
                        _cmbCondition.SelectedIndex = nPos;
                    }
                    string controlName = string.Empty;

                    // 필드인 경우
                    if (Regex.IsMatch(condition1, "^%Param\\.(.*)%$") || Regex.IsMatch(condition1, "^%System\\.(.*)%$"))
                    {
                        // 시스템 필드인 경우
                        if (Regex.IsMatch(condition1, "^%System\\.(.*)%$"))
                        {
                            InitComboBoxSystemField(_cmbConditionValue1);
                            controlName = GetFieldSplitValue(condition1.Replace("%", string.Empty));
                            _radioButtonConditionParameterField1.Checked = false;
                            _radioButtonConditionSystemField1.Checked = true;
                            _radioButtonConditionControl1.Checked = false;
                            // Set last because checking the system field radio just above fires
                            // its handler, which refills the combo and selects index 0. An unknown
                            // name gives IndexOf -1, which leaves nothing selected, so OK then
                            // asks for a choice.
                            _cmbConditionValue1.SelectedIndex = SystemFieldItemList.IndexOf(controlName);
                        }
                        // 파라미터 필드인 경우
                        else
                        {
                            InitComboBoxParamField(_cmbConditionValue1);
                            controlName = GetFieldSplitValue(condition1.Replace("%", string.Empty));
                            _radioButtonConditionParameterField1.Checked = true;
                            _radioButtonConditionSystemField1.Checked = false;
                            _radioButtonConditionControl1.Checked = false;

                            // The stored name is selected only if it is still a parameter field;
                            // otherwise the none item is added and selected, and OK turns that
                            // choice into a prompt to clear the whole condition.
                            if (_cmbConditionValue1.Items.Contains(controlName))
                            {
                                _cmbConditionValue1.SelectedItem = controlName;
                            }
                            else
                            {
                                _cmbConditionValue1.Items.Add(Properties.Resources.msg_caption_none);
                                _cmbConditionValue1.SelectedItem = Properties.Resources.msg_caption_none;
                            }
                        }
                    }
                    // 컨트롤인 경우
                    else
                    {
                        // Anything that is not a %Param or %System field, including an empty left
                        // side, is read as a control reference.
                        InitComboBoxControl(_cmbConditionValue1);
                        controlName = GetControlName(condition1);
                        _radioButtonConditionParameterField1.Checked = false;
                        _radioButtonConditionControl1.Checked = true;
                        // A control that is no longer listed shows the none item instead, handled
                        // by OK as on the parameter branch.
                        if (_cmbConditionValue1.Items.Contains(controlName))
                        {
                            _cmbConditionValue1.SelectedItem = controlName;
                        }
                        else
                        {
                            _cmbConditionValue1.Items.Add(Properties.Resources.msg_caption_none);
                            _cmbConditionValue1.SelectedItem = Properties.Resources.msg_caption_none;
                        }
                    }
                    // All double quotes are removed before classifying, so a literal stored as
                    // "abc" is handled as abc.
                    condition2 = condition2.Replace("\"", "");
                    // 상대 컨트롤인 경우
                    if (Regex.IsMatch(condition2, "%Control."))
                    {
                        // The test above is not anchored and its dot matches any character, so any
                        // text containing %Control followed by one more character is taken as a
                        // control; the id is the part after the first dot.
                        InitComboBoxControl(_cmbConditionValue2);
                        string controlId = GetControlName(condition2);
                        _radioButtonConditionParameterField2.Checked = false;
                        _radioButtonConditionControl2.Checked = true;
                        _radioButtonConditionText2.Checked = false;
                        _cmbConditionValue2.Visible = true;
                        _txtConditionText2.Visible = false;
                        if (_cmbConditionValue2.Items.Contains(controlId))
                        {
                            _cmbConditionValue2.SelectedItem = controlId;
                        }
                        else
                        {
                            _cmbConditionValue2.Items.Add(Properties.Resources.msg_caption_none);
                            _cmbConditionValue2.SelectedItem = Properties.Resources.msg_caption_none;
                        }
                    }
                    // 필드인 경우
                    else if (Regex.IsMatch(condition2, "^%(.*)\\.(.*)%$"))
                    {
                        // The operand is a system field only when the whole text is %System.x%;
                        // any other field form is read as a parameter field.
                        string fieldName = string.Empty;
                        // 시스템 필드인 경우
                        if (Regex.IsMatch(condition2, "^%System\\.(.*)%$"))
                        {
                            InitComboBoxSystemField(_cmbConditionValue2);
                            fieldName = GetFieldSplitValue(condition2.Replace("%", string.Empty));
                            _radioButtonConditionParameterField2.Checked = false;
                            _radioButtonConditionSystemField2.Checked = true;
                            _radioButtonConditionControl2.Checked = false;
                            _radioButtonConditionText2.Checked = false;
                            // As on the left side, the index is set after the Checked assignments
                            // that refill the combo; a name missing from SystemFieldItemList gives
                            // -1 and no selection.
                            _cmbConditionValue2.SelectedIndex = SystemFieldItemList.IndexOf(fieldName);
                        }
                        // 파라미터 필드인 경우
                        else
                        {
                            InitComboBoxParamField(_cmbConditionValue2);
                            fieldName = GetFieldSplitValue(condition2.Replace("%", string.Empty));
                            _radioButtonConditionParameterField2.Checked = true;
                            _radioButtonConditionSystemField2.Checked = false;
                            _radioButtonConditionControl2.Checked = false;
                            _radioButtonConditionText2.Checked = false;
                            if (_cmbConditionValue2.Items.Contains(fieldName))
                            {
                                _cmbConditionValue2.SelectedItem = fieldName;
                            }
                            else
                            {
                                _cmbConditionValue2.Items.Add(Properties.Resources.msg_caption_none);
                                _cmbConditionValue2.SelectedItem = Properties.Resources.msg_caption_none;
                            }
                        }
                        _cmbConditionValue2.Visible = true;
                        _txtConditionText2.Visible = false;
                    }
                    // 값인 경우
                    else
                    {
                        // Any other text, such as a plain number, is shown as a literal in the
                        // text box.
                        _radioButtonConditionParameterField2.Checked = false;
                        _radioButtonConditionControl2.Checked = false;
                        _radioButtonConditionText2.Checked = true;
                        _cmbConditionValue2.Visible = false;
                        _txtConditionText2.Visible = true;
                        _txtConditionText2.Text = condition2.Replace("\"", "");
                    }

                }
                else
                {
                    // A new condition defaults to ==, a literal right side with empty text, and
                    // for the left side the first source that has anything to list.
                    _cmbCondition.SelectedIndex = 0;

                    _radioButtonConditionParameterField2.Checked = false;
                    _radioButtonConditionControl2.Checked = false;
                    _radioButtonConditionText2.Checked = true;
                    _cmbConditionValue2.Visible = false;
                    _txtConditionText2.Visible = true;
                    _txtConditionText2.Text = string.Empty;

                    // 컨트롤은 차후에 폼 다시 build해야 컨트롤이 추가되므로 선행하지 않는다.
                    if (InitComboBoxParamField(_cmbConditionValue1))
                    {
                        // Checking this radio fires its handler, which refills the combo again;
                        // index 0 is then set explicitly.
                        _radioButtonConditionParameterField1.Checked = true;
                        _radioButtonConditionSystemField1.Checked = false;
                        _radioButtonConditionControl1.Checked = false;
                        _cmbConditionValue1.SelectedIndex = 0;
                    }
                    else if (InitComboBoxControl(_cmbConditionValue1))
                    {
                        _radioButtonConditionParameterField1.Checked = false;
                        _radioButtonConditionSystemField1.Checked = false;
                        _radioButtonConditionControl1.Checked = true;
                        _cmbConditionValue1.SelectedIndex = 0;
                    }
                    else if (InitComboBoxSystemField(_cmbConditionValue1))
                    {
                        // Reached only when there are neither parameter fields nor controls; the
                        // system field list always fills while a form is set.
                        _radioButtonConditionParameterField1.Checked = false;
                        _radioButtonConditionSystemField1.Checked = true;
                        _radioButtonConditionControl1.Checked = false;
                        _cmbConditionValue1.SelectedIndex = 0;
                    }
                }
            }
        }

        private void _radioButtonConditionParameterField1_CheckedChanged(object sender, EventArgs e)
        {
            // With no parameter fields to offer, the choice moves to the control option, whose
            // handler then runs in turn.
            if (_radioButtonConditionParameterField1.Checked)
            {
                if (InitComboBoxParamField(_cmbConditionValue1))
                {
                    _cmbConditionValue1.SelectedIndex = 0;
                }
                else
                {
                    _radioButtonConditionControl1.Checked = true;
                }
            }
        }

        private void _radioButtonConditionSystemField1_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonConditionSystemField1.Checked)
            {
                if (InitComboBoxSystemField(_cmbConditionValue1))
                {
                    _cmbConditionValue1.SelectedIndex = 0;
                }
                else
                {
                    _radioButtonConditionControl1.Checked = true;
                }
            }
        }

        private void _radioButtonConditionControl1_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonConditionControl1.Checked)
            {
                // Falls back to the system field option both when no controls exist and when every
                // control was filtered out and the list came back empty.
                if (InitComboBoxControl(_cmbConditionValue1) && _cmbConditionValue1.Items.Count > 0)
                {
                    _cmbConditionValue1.SelectedIndex = 0;
                }
                else
                {
                    _radioButtonConditionSystemField1.Checked = true;
                }
            }
        }

        private void _radioButtonConditionParameterField2_CheckedChanged(object sender, EventArgs e)
        {
            // For the right side each failed source falls back to the literal text box, which
            // needs no list.
            if (_radioButtonConditionParameterField2.Checked)
            {
                if (InitComboBoxParamField(_cmbConditionValue2))
                {
                    _cmbConditionValue2.SelectedIndex = 0;
                    _cmbConditionValue2.Visible = true;
                    _txtConditionText2.Visible = false;
                }
                else
                {
                    _radioButtonConditionText2.Checked = true;
                    _cmbConditionValue2.Visible = false;
                    _txtConditionText2.Visible = true;
                }
            }
        }

        private void _radioButtonConditionSystemField2_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonConditionSystemField2.Checked)
            {
                if (InitComboBoxSystemField(_cmbConditionValue2))
                {
                    _cmbConditionValue2.SelectedIndex = 0;
                    _cmbConditionValue2.Visible = true;
                    _txtConditionText2.Visible = false;
                }
                else
                {
                    _radioButtonConditionText2.Checked = true;
                    _cmbConditionValue2.Visible = false;
                    _txtConditionText2.Visible = true;
                }
            }
        }

        private void _radioButtonConditionControl2_CheckedChanged(object sender, EventArgs e)
        {           
            if (_radioButtonConditionControl2.Checked)
            {
                // The Items.Count test covers a true return where every control was filtered out.
                if (InitComboBoxControl(_cmbConditionValue2) && _cmbConditionValue2.Items.Count > 0)
                {
                    _cmbConditionValue2.SelectedIndex = 0;
                    _cmbConditionValue2.Visible = true;
                    _txtConditionText2.Visible = false;
                }
                else
                {
                    _radioButtonConditionText2.Checked = true;
                    _cmbConditionValue2.Visible = false;
                    _txtConditionText2.Visible = true;
                }
            }
        }

        private void _radioButtonConditionText2_CheckedChanged(object sender, EventArgs e)
        {
            // Only swaps which input is shown; the text box keeps whatever it held.
            if (_radioButtonConditionText2.Checked)
            {
                _cmbConditionValue2.Visible = false;
                _txtConditionText2.Visible = true;
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Builds the stored text as left operand, operator and right operand with no spaces:
            // %Param.A% with != and the literal hello gives %Param.A%!="hello", and a control
            // compared with a parameter gives %Control.1234.Value%==%Param.B%.
            string updateValue = string.Empty;
            // The with attribute is written only while the AND/OR row is shown; with neither radio
            // checked it is set to an empty string.
            if (_labelConnectCondition.Visible && _radioButtonConnectAnd.Visible && _radioButtonConnectOr.Visible)
            {
                string strWith = string.Empty;
                if (_radioButtonConnectAnd.Checked)
                {
                    strWith = "AND";
                }
                else if (_radioButtonConnectOr.Checked)
                {
                    strWith = "OR";
                }
                XmlCondition.SetAttribute("with", strWith);
            }
            // 파라미터 필드 
            if (_radioButtonConditionParameterField1.Checked || _radioButtonConditionControl1.Checked)
            {
                // A parameter or control choice needs an item selected; the warning returns and
                // keeps the dialog open.
                if (_cmbConditionValue1.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base26, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _cmbConditionValue1.Focus();
                    return;
                }
                // The none item stands for a stored field or control that is no longer listed.
                // Answering Yes empties the element's content, keeping any with attribute written
                // above, and closes with OK; answering No keeps the dialog open.
                if (!_cmbConditionValue1.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    if (_radioButtonConditionParameterField1.Checked)
                    {

                        updateValue = "%Param." + _cmbConditionValue1.SelectedItem.ToString() + "%";
                    }
                    else if (_radioButtonConditionControl1.Checked)
                    {
                        updateValue = "%Control." + _cmbConditionValue1.SelectedItem.ToString() + ".Value%";
                    }
                }
                else
                {
                    if (MessageBox.Show(Properties.Resources.msg_info_base_02, Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        updateValue = string.Empty;
                        XmlCondition.InnerXml = updateValue;
                        this.DialogResult = DialogResult.OK;
                    }
                    return;
                }
            }
            else if (_radioButtonConditionSystemField1.Checked)
            {
                if (_cmbConditionValue1.SelectedIndex < 0)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base26, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _cmbConditionValue1.Focus();
                    return;
                }
                // The selected position is mapped through SystemFieldItemList, so index 0 gives
                // %System.NowDate%.
                updateValue = "%System." + SystemFieldItemList[_cmbConditionValue1.SelectedIndex] + "%";
            }

            // The operator is the text of the selected item, == or !=, appended directly after the
            // left operand.
            updateValue += _cmbCondition.SelectedItem.ToString();

            if (_radioButtonConditionParameterField2.Checked || _radioButtonConditionControl2.Checked)
            {
                if (_cmbConditionValue2.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base26, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _cmbConditionValue2.Focus();
                    return;
                }
                // As for the left side, the none item leads to the prompt below, and Yes clears
                // the condition even though the left operand was already built.
                if (!_cmbConditionValue2.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    if (_radioButtonConditionParameterField2.Checked)
                    {
                        updateValue += ("%Param." + _cmbConditionValue2.SelectedItem.ToString() + "%");
                    }
                    else if (_radioButtonConditionControl2.Checked)
                    {
                        updateValue += ("%Control." + _cmbConditionValue2.SelectedItem.ToString() + ".Value%");
                    }
                }
                else
                {
                    if (MessageBox.Show(Properties.Resources.msg_info_base_02, Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        updateValue = string.Empty;
                        XmlCondition.InnerXml = updateValue;
                        this.DialogResult = DialogResult.OK;
                    }
                    return;
                }
            }
            else if (_radioButtonConditionSystemField2.Checked)
            {
                if (_cmbConditionValue2.SelectedIndex < 0)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base26, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _cmbConditionValue2.Focus();
                    return;
                }
                updateValue += ("%System." + SystemFieldItemList[_cmbConditionValue2.SelectedIndex] + "%");
            }
            else if (_radioButtonConditionText2.Checked)
            {
                // A literal is wrapped in double quotes, which Load strips again before showing it
                // in the text box.
                updateValue += ("\"" + _txtConditionText2.Text + "\"");
            }

            // Setting InnerText makes XmlElement escape any characters special to XML in a
            // literal; setting DialogResult then closes the modal dialog with OK.
            XmlCondition.InnerText = updateValue;
            this.DialogResult = DialogResult.OK;
        }
    }
}
