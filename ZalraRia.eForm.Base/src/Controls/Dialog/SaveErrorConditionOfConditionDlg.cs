/*
 * Edits one comparison inside a condition expression that is stored as the text of an XML element,
 * using a dialog with a target on the left, an operator, and a value on the right. On load,
 * DynamicValueChangeProcessDlg_Load splits the element's text at "==" or "!=". It checks radio
 * buttons so that their CheckedChanged handlers fill the combo boxes, and only then selects the
 * parsed items. The target is either a control property, written as %Control.<id>.<property>%, or
 * a page-template function, written as %eForm.<function>("<key>")%; the value is a parameter field
 * %Param.<name>% or a quoted literal. ControlItemList, the two PropertyInfo lists and
 * _pageTemplateList are kept in the same order as combo items, so a combo's SelectedIndex is used
 * directly as a list index. _btnOk_Click rebuilds the text from the controls, writes it back into
 * the same XmlElement, and sets the optional with attribute to AND or OR.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using System.Reflection;
using System.Xml;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class SaveErrorConditionOfConditionDlg : Form
    {
        /// <summary>
        /// Source of controls, parameter fields, custom dialogs and the background; while it is
        /// null every InitComboBox method that reads it returns false, and the Load handler parses
        /// nothing.
        /// </summary>
        private eForm.Base.Document.FormElement _formElement;

        /// <summary> XmlConnect 공식태그 주입 </summary>
        private XmlElement XmlAction { get; set; }
        /// <summary>
        /// Zero-based place of this condition in its list; only a value above 0 shows the AND/OR
        /// controls, and only then is the with attribute read on load or written on OK.
        /// </summary>
        private int ConditionPosition { get; set; }
        private object selectedObject { get; set; }
        private List<string> SystemFieldItemList = new List<string>();
        /// <summary>
        /// Page-template keys and values from the caller; the target-object combo lists them as
        /// "key:value" in this dictionary's enumeration order, and GetComboBoxSelectedPageTemplate
        /// and GetIndexByDictionaryKey convert between combo index and key by walking that same
        /// order.
        /// </summary>
        private Dictionary<string, string> _pageTemplateList;
        /// <summary>
        /// Maps each label shown in the target-property combo in template mode to the function name
        /// written after %eForm. in the expression; the Load handler selects by these labels and
        /// _btnOk_Click looks up the function name by the selected label.
        /// </summary>
        private Dictionary<string, string> _pageTemplateItemList = new Dictionary<string, string>();
        /// <summary>
        /// Properties of the selected target control, in the same order as the items of
        /// _cmbChangeTargetValue, so the combo index picks the PropertyInfo. UpdateChangeValue
        /// treats an empty list as page-template mode, which is why InitComboBoxPageTemplateValue
        /// clears it.
        /// </summary>
        private List<PropertyInfo> _comboBoxPropertyInfoValueList = new List<PropertyInfo>();
        /// <summary>
        /// Same pairing as the list above, but for _cmbChangeAttr, filled when the saved value
        /// refers to another control's property.
        /// </summary>
        private List<PropertyInfo> _comboBoxPropertyInfoChageValueList = new List<PropertyInfo>();
        /// <summary>
        /// Controls offered as targets, sorted by Id; the target-object combo holds their Ids in
        /// this order, so InitComboBoxControlValue uses the combo index to get the control. A
        /// "none" placeholder appended after the last Id falls outside this list.
        /// </summary>
        private List<ControlBase> ControlItemList = new List<ControlBase>();
        /// <summary> 외부그룹 가져오기 </summary>
        private ControlBase ExternalGroupControl;

        /// <summary>
        /// With this constructor _formElement and XmlAction stay null and ConditionPosition is 0,
        /// so the Load handler hides the AND/OR controls and fills nothing.
        /// </summary>
        public SaveErrorConditionOfConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// form supplies controls and fields, XmlValue is the element whose text and with attribute
        /// are read on load and rewritten on OK, position decides whether AND/OR is shown,
        /// externalGroupControl narrows the control list to that group's controls, and
        /// pageTemplateList supplies the template keys.
        /// </summary>
        public SaveErrorConditionOfConditionDlg(FormElement form, XmlElement XmlValue, int position, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            _formElement = form;
            this.XmlAction = XmlValue;
            this.ExternalGroupControl = externalGroupControl;

            _pageTemplateList = pageTemplateList;

            SystemFieldItemList.Add("NowDate");
            SystemFieldItemList.Add("NowDateField");
            SystemFieldItemList.Add("FirstInitializeDate");
            SystemFieldItemList.Add("CurrentPageIndex");
            SystemFieldItemList.Add("TotalPageCount");
            SystemFieldItemList.Add("PageNofM");
            SystemFieldItemList.Add("HostName");
            SystemFieldItemList.Add("DocumentDescription");


            // The four template functions; the labels must match exactly the strings the Load
            // handler assigns to eFormValue, or the saved function cannot be selected again when
            // the dialog reopens.
            _pageTemplateItemList.Add("페이지 템플릿 추가 여부", "ContainsPageTemplate");
            _pageTemplateItemList.Add("페이지 템플릿 삽입된 갯수", "ContainsPageTemplateCount");
            _pageTemplateItemList.Add("서식 로드 이후 본문에 특정 페이지 템플릿이 추가 되었는지 여부", "ContainsPageTemplateAfterLoadingDocument");
            _pageTemplateItemList.Add("서식 로드 이후 특정 페이지 템플릿이 본문에 삽입된 갯수", "ContainsPageTemplateCountAfterLoadingDocument");

            if (XmlAction == null) return;

            this.ConditionPosition = position;

            InitializeComponent();
        }

        /// <summary>
        /// Shows or hides the label and both AND/OR radio buttons together; the Load handler and
        /// _btnOk_Click test all three Visible flags to decide whether the with attribute applies.
        /// </summary>
        private void VisibleConnectCondition(bool visible)
        {
            _labelConnectCondition.Visible = visible;
            _radioButtonConnectAnd.Visible = visible;
            _radioButtonConnectOr.Visible = visible;
        }

        /// <summary>
        /// Returns the zero-based enumeration position of key. When key is absent the loop runs to
        /// the end, so the result is Count - 1, not -1; -1 comes back only for an empty dictionary,
        /// which is why the caller checks ContainsKey first. Example: keys A, B, C and key B give
        /// 1.
        /// </summary>
        private int GetIndexByDictionaryKey(Dictionary<string, string> dictionary, string key)
        {
            int index = -1;
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                index++;
                if (item.Key == key)
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Inverse of GetIndexByDictionaryKey: walks _pageTemplateList in enumeration order and
        /// returns the key at the combo's SelectedIndex, relying on InitComboBoxPageTemplate having
        /// added items in that same order. Returns null when nothing is selected (index -1) or the
        /// index is past the last key, as for an appended placeholder.
        /// </summary>
        private string GetComboBoxSelectedPageTemplate(ComboBox cmb)
        {
            int cmbIndex = cmb.SelectedIndex;
            int dictionaryIndex = 0;
            foreach (KeyValuePair<string, string> item in _pageTemplateList)
            {
                if (dictionaryIndex == cmbIndex)
                {
                    return item.Key.ToString();
                }
                dictionaryIndex++;
            }

            return null;
        }
        /// <summary>
        /// .이 포함되어있는 문자열 정보 파싱
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string[] GetSplitControlName(string info)
        {
            // Only a string with exactly one dot qualifies; "a.b" gives {"a","b"}, while "a" or
            // "a.b.c" give null.
            string[] attrParts = info.Split('.');
            if (attrParts.Length != 2)
            {
                return null;
            }

            return attrParts;
        }

        /// <summary>
        /// .이 포함되어있는 문자열 정보 파싱
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetFieldSplitValue(string info)
        {
            // Accepts only "type.name" with exactly one dot and a type of param or system in any
            // letter case; "Param.UserName" gives "UserName", while "Control.x" or "a.b.c" give an
            // empty string.
            string[] attrParts = info.Split('.');
            if (attrParts.Length != 2)
            {
                return string.Empty;
            }

            string type = attrParts[0];
            string name = attrParts[1];

            if (type.ToLower().Equals("param") || type.ToLower().Equals("system"))
            {
                return name;
            }

            return string.Empty;
        }

        private string GetControlName(string info)
        {
            // Returns the part before the single dot, so "txt1.Text" gives "txt1"; an empty part
            // before the dot, or any dot count other than one, gives an empty string.
            string[] attrParts = info.Split('.');
            if (attrParts.Length != 2)
            {
                return string.Empty;
            }

            string type = attrParts[0];
            string name = attrParts[1];

            if (!type.Equals(string.Empty))
            {
                return type;
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds the list position of the property whose name matches name, ignoring case; null
        /// entries are skipped. When nothing matches it returns 0, so the caller's combo falls back
        /// to its first item instead of having no selection.
        /// </summary>
        private int GetControlPropertyInfoValueIndex(List<PropertyInfo> propertyInfoValueList, string name)
        {
            int index = 0;

            for (int i = 0; i < propertyInfoValueList.Count; i++)
            {
                PropertyInfo property = propertyInfoValueList[i];
                if (property != null && property.Name.ToLower().Equals(name.ToLower()))
                {
                    return i;
                }
            }

            return index;
        }

        /// <summary>
        /// Turns the combo into a True/False chooser; the chosen literal is later saved as "True"
        /// or "False" in quotes. Returns false only for a null combo.
        /// </summary>
        private bool ChangeBooleanComboBox(ComboBox cmb)
        {
            if (cmb != null)
            {
                cmb.Items.Clear();
                cmb.Items.Add("True");
                cmb.Items.Add("False");

                return true;
            }

            return false;
        }

        /// <summary>
        /// KeyPress 정수만 입력가능하도록 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetKeyPress_Number(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (8) and the minus sign (45); any other key is
            // swallowed by setting Handled. Only typed keys pass through KeyPress, not text set in
            // code.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 45)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPress 실수만 입력가능하도록 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetKeyPress_FloatNumber(object sender, KeyPressEventArgs e)
        {
            // Same as the integer filter plus the period (46), so a value such as -1.5 can be
            // typed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 45 && e.KeyChar != 46)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPress 정수만 입력가능하도록 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private bool ChangeNumberTextBox(TextBox txtBox, bool isFloatNumber = false)
        {
            // Adds the integer or decimal KeyPress filter; adding does not remove an existing one,
            // so UpdateChangeValue calls RemoveNumberTextBoxEvent first to keep at most one filter
            // attached and to drop the integer filter when switching to decimal.
            if (txtBox != null)
            {
                if (isFloatNumber)
                {
                    txtBox.KeyPress += SetKeyPress_FloatNumber;
                }
                else
                {
                    txtBox.KeyPress += SetKeyPress_Number;
                }
            }

            return false;
        }

        private void RemoveNumberTextBoxEvent(TextBox txtBox)
        {
            // Removes both filters; removing a handler that was never added does nothing, so
            // callers can run this unconditionally before switching editors.
            if (txtBox != null)
            {
                txtBox.KeyPress -= SetKeyPress_Number;
                txtBox.KeyPress -= SetKeyPress_FloatNumber;
            }
        }

        /// <summary>
        /// Fills display names of system fields and selects the first; the two page-count entries
        /// are added only inside an external group, so the list has 7 items there and 5 otherwise,
        /// and positions after the fourth differ between the two cases.
        /// </summary>
        private bool InitComboBoxSystemField(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();

                cmb.Items.Add("현재일시");
                cmb.Items.Add("현재일시(필드)");
                cmb.Items.Add("생성일시");
                cmb.Items.Add("현재 페이지 번호");

                if (ExternalGroupControl != null)
                {
                    cmb.Items.Add("전체 페이지 수");
                    cmb.Items.Add("현재페이지 / 전체페이지");
                }
                
                cmb.Items.Add("기기이름");

                cmb.SelectedIndex = 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists custom dialog Ids from the external group when one is set, otherwise from the
        /// form, and selects the first. Returns false when there are none, leaving the combo empty.
        /// </summary>
        private bool InitComboBoxCustomDialog(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();

                // CustomDialog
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

                foreach (CustomDialog item in customDialogs.CustomDialogList)
                {
                    string customDialogId = item.Id;
                    cmb.Items.Add(customDialogId);
                }

                cmb.SelectedIndex = 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists each template as "key:value" and selects the first; returns false for a null or
        /// empty dictionary, which makes the page-template radio handler fall back to the control
        /// target.
        /// </summary>
        private bool InitComboBoxPageTemplate(ComboBox cmb)
        {
            if (_pageTemplateList != null && _pageTemplateList.Count > 0)
            {
                cmb.Items.Clear();

                foreach (KeyValuePair<string, string> item in _pageTemplateList)
                {
                    string content = item.Key.ToString() + ":" + item.Value.ToString();
                    cmb.Items.Add(content);
                }

                cmb.SelectedIndex = 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills the template-function labels and selects the first. Clearing
        /// _comboBoxPropertyInfoValueList here is what makes UpdateChangeValue take its
        /// page-template branch.
        /// </summary>
        private bool InitComboBoxPageTemplateValue(ComboBox cmb)
        {
            if (_pageTemplateList != null)
            {
                cmb.Items.Clear();
                _comboBoxPropertyInfoValueList.Clear();

                foreach (KeyValuePair<string, string> item in _pageTemplateItemList)
                {
                    cmb.Items.Add(item.Key.ToString());
                }

                cmb.SelectedIndex = 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists parameter field names sorted alphabetically and selects the first; returns false
        /// when the form has no parameter fields, so the caller can switch back to a literal value.
        /// </summary>
        private bool InitComboBoxParamField(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();

                // Field
                eForm.Base.Document.FieldSet fieldSet = _formElement.GetParameterAllField();

                List<string> fieldList = new List<string>();
                if (fieldSet.FieldList.Count < 1)
                {
                    return false;
                }

                foreach (eForm.Base.Document.FieldBase item in fieldSet.FieldList)
                {
                    fieldList.Add(item.Name);
                }

                fieldList.Sort();

                for (int i = 0; i < fieldList.Count; i++)
                {
                    cmb.Items.Add(fieldList[i]);
                }

                cmb.SelectedIndex = 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills cmb with editable properties of the control selected in parentCmb and keeps the
        /// matching PropertyInfo objects in propertyInfoValueList at the same positions.
        /// parentCmb's index is used directly as a ControlItemList index, so parentCmb must hold
        /// the Ids added by InitComboBoxControl in their order.
        /// </summary>
        private bool InitComboBoxControlValue(ComboBox cmb, ComboBox parentCmb, ref List<PropertyInfo> propertyInfoValueList)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                propertyInfoValueList.Clear();

                int cmbControlIndex = parentCmb.SelectedIndex;
                if (cmbControlIndex < 0)
                {
                    return false;
                }

                // An index past the list is the "none" placeholder appended after the Ids; the
                // property combo then gets one placeholder item while the PropertyInfo list stays
                // empty.
                if (cmbControlIndex > (ControlItemList.Count - 1))
                {
                    cmb.Items.Add(Properties.Resources.msg_caption_none);
                    return true;
                }

                ControlBase control = ControlItemList[cmbControlIndex];

                PropertyInfo[] propertyInfoList = control.GetType().GetProperties();

                int count = propertyInfoList.Length;
                if (count < 1)
                {
                    return false;
                }

                for (int i = 0; i < count; i++)
                {
                    // Keeps only properties whose type name, compared in lower case, is Boolean,
                    // Int32, String, Single, Size, Point or Color.
                    if (propertyInfoList[i].PropertyType.Name.ToLower().Equals("boolean") || propertyInfoList[i].PropertyType.Name.ToLower().Equals("int32") || propertyInfoList[i].PropertyType.Name.ToLower().Equals("string") || propertyInfoList[i].PropertyType.Name.ToLower().Equals("single") || propertyInfoList[i].PropertyType.Name.ToLower().Equals("size") || propertyInfoList[i].PropertyType.Name.ToLower().Equals("point") || propertyInfoList[i].PropertyType.Name.ToLower().Equals("color"))
                    {
                        // These names are dropped whatever their type.
                        if (!propertyInfoList[i].Name.Equals("ParameterField") &&
                            !propertyInfoList[i].Name.Equals("SystemField") &&
                            !propertyInfoList[i].Name.Equals("TransformField") &&
                            !propertyInfoList[i].Name.Equals("DataField") &&
                            !propertyInfoList[i].Name.Equals("ScriptField") &&
                            !propertyInfoList[i].Name.Equals("ChangeControlsValueByCondition") &&
                            !propertyInfoList[i].Name.Equals("Id") &&
                            !propertyInfoList[i].Name.Equals("Tag") &&
                            !propertyInfoList[i].Name.Equals("ControlTypeName") &&
                            !propertyInfoList[i].Name.Equals("ControlType") &&
                            !propertyInfoList[i].Name.Equals("Selected") &&
                            !propertyInfoList[i].Name.Equals("IsChkEventReceiveControlArea"))
                        {
                            // A CheckBox or RadioButton control also loses its Value and its
                            // icon-size property; the control kind is compared by its ControlType
                            // string.
                            if ((!(propertyInfoList[i].Name.Equals("Value") && control.ControlType.Equals("CheckBox"))) && 
                                (!(propertyInfoList[i].Name.Equals("CheckBoxIconSize") && control.ControlType.Equals("CheckBox"))) &&
                                (!(propertyInfoList[i].Name.Equals("Value") && control.ControlType.Equals("RadioButton"))) &&
                                (!(propertyInfoList[i].Name.Equals("RadioButtonIconSize") && control.ControlType.Equals("RadioButton"))))
                            {
                                // Location and Size are taken even without a DisplayName, because
                                // they get fixed captions below; every other property needs a
                                // non-empty DisplayName to appear.
                                if (propertyInfoList[i].Name.Equals("Location") || propertyInfoList[i].Name.Equals("Size"))
                                {
                                    propertyInfoValueList.Add(propertyInfoList[i]);
                                    continue;
                                }

                                object[] attrs = propertyInfoList[i].GetCustomAttributes(typeof(DisplayNameAttribute), false);
                                if (attrs.Length != 0)
                                {
                                    DisplayNameAttribute displayName = attrs[0] as DisplayNameAttribute;
                                    if (displayName != null && !string.IsNullOrEmpty(displayName.DisplayName))
                                    {
                                        propertyInfoValueList.Add(propertyInfoList[i]);
                                    }
                                }
                            }
                        }
                    }
                }

                // Orders by DisplayName; a property without one compares as an empty string and
                // sorts first. The combo is filled after sorting, in the same order, so combo
                // index and list index stay aligned.
                propertyInfoValueList.Sort((info1, info2) =>
                {
                    string info1DisplayName = string.Empty;
                    string info2DisplayName = string.Empty;

                    object[] attrs = info1.GetCustomAttributes(typeof(DisplayNameAttribute), false);
                    if (attrs.Length != 0)
                    {
                        DisplayNameAttribute displayName = attrs[0] as DisplayNameAttribute;
                        if (displayName != null)
                        {
                            info1DisplayName = displayName.DisplayName;
                        }
                    }

                    attrs = info2.GetCustomAttributes(typeof(DisplayNameAttribute), false);
                    if (attrs.Length != 0)
                    {
                        DisplayNameAttribute displayName = attrs[0] as DisplayNameAttribute;
                        if (displayName != null)
                        {
                            info2DisplayName = displayName.DisplayName;
                        }
                    }

                    return info1DisplayName.CompareTo(info2DisplayName);
                });

                for (int i = 0; i < propertyInfoValueList.Count; i++)
                {
                    // Location and Size use fixed captions rather than a DisplayName.
                    if (propertyInfoValueList[i].Name.Equals("Location"))
                    {
                        cmb.Items.Add("위치");
                        continue;
                    }

                    if (propertyInfoValueList[i].Name.Equals("Size"))
                    {
                        cmb.Items.Add("크기");
                        continue;
                    }

                    // Every entry left in the list other than Location and Size has a non-empty
                    // DisplayName, so each list entry yields exactly one combo item and the two
                    // stay parallel.
                    object[] attrs = propertyInfoValueList[i].GetCustomAttributes(typeof(DisplayNameAttribute), false);
                    if (attrs.Length != 0)
                    {
                        DisplayNameAttribute displayName = attrs[0] as DisplayNameAttribute;
                        if (displayName != null)
                        {
                            cmb.Items.Add(displayName.DisplayName);
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds ControlItemList from either the whole form or the external group's controls,
        /// sorts it by Id and lists the Ids in that order; it selects nothing, so callers set
        /// SelectedIndex. Returns false when no control is found.
        /// </summary>
        private bool InitComboBoxControl(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();
                ControlItemList.Clear();

                List<ControlBase> allControl = new List<ControlBase>();
                if (ExternalGroupControl == null)
                {
                    allControl = _formElement.GetAllControls(null, true, false);
                }
                else
                {
                    allControl = _formElement.GetAllControls(ExternalGroupControl.ControlList, false, false);
                }

                // The background's controls are added in both cases.
                allControl.AddRange(_formElement.Background.GetAllControls(null, false));

                if (allControl.Count < 1)
                {
                    return false;
                }

                foreach (ControlBase item in allControl)
                {
                    ControlItemList.Add(item);
                }

                // Sorting before filling the combo keeps combo index equal to list index, which
                // InitComboBoxControlValue depends on.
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
        #region 이벤트
        /// <summary>
        /// Restores the dialog from XmlAction's text. Checking a radio button here raises its
        /// CheckedChanged handler, which fills the related combo and picks the default editor; the
        /// parsed items are selected only afterwards, so these steps must stay in this order.
        /// </summary>
        private void DynamicValueChangeProcessDlg_Load(object sender, EventArgs e)
        {
            if (ConditionPosition > 0)
            {
                this.VisibleConnectCondition(true);
            }
            else
            {
                this.VisibleConnectCondition(false);
            }

            _radioButtonChangeTargetPageTemplate.Visible = true;

            if (_formElement != null && XmlAction != null)
            {
                // The expression is the element's trimmed text, for example
                // %Control.txt1.Text%=="abc".
                string value = XmlAction.InnerText.Trim();

                // The with attribute is read only when the AND/OR controls are shown; any value
                // other than AND or OR, in any letter case, leaves the designer default AND
                // checked.
                if (_labelConnectCondition.Visible && _radioButtonConnectAnd.Visible && _radioButtonConnectOr.Visible)
                {
                    string XmlConnectWithAttr = XmlAction.GetAttribute(@"with");
                    if (XmlConnectWithAttr.ToUpper().Equals("AND"))
                    {
                        _radioButtonConnectAnd.Checked = true;
                        _radioButtonConnectOr.Checked = false;
                    }
                    else if (XmlConnectWithAttr.ToUpper().Equals("OR"))
                    {
                        _radioButtonConnectAnd.Checked = false;
                        _radioButtonConnectOr.Checked = true;
                    }
                }

                if (!value.Equals(string.Empty))
                {
                    string[] valueParts = null;
                    string target = string.Empty;
                    string changeValue = string.Empty;

                    // Finds which operator the text contains; "==" is tested before "!=" because
                    // it is item 0.
                    int cmbConditionIndex = GetCondition(value);
                    if (cmbConditionIndex < 0)
                    {
                        // Without an operator the whole text is one part and "==" is selected.
                        valueParts = new string[] { value };
                        _cmbCondition.SelectedIndex = 0;
                    }
                    else
                    {
                        // Splitting on the operator's characters gives a first target and value;
                        // both are recomputed from the operator's position below, which keeps
                        // characters such as = or ! that appear inside the value.
                        valueParts = value.Split(_cmbCondition.Items[cmbConditionIndex].ToString().ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (valueParts.Length > 1)
                        {
                            target = valueParts[0];
                            changeValue = valueParts[1];
                        }
                        
                        _cmbCondition.SelectedIndex = cmbConditionIndex;
                    }

                    string conditionSymbol = _cmbCondition.SelectedItem.ToString();

                    var conditionIndex = value.IndexOf(conditionSymbol);
                    
                    // Both operators are two characters long, hence the +2. Example:
                    // %Control.txt1.Text%=="abc" has "==" at 19, giving target %Control.txt1.Text%
                    // and value "abc" with its quotes.
                    target = value.Substring(0,conditionIndex);
                    changeValue = value.Substring(conditionIndex + 2, value.Length - (conditionIndex + 2));

                    // A target containing %eForm followed by any character is treated as a
                    // page-template function; the dot in the pattern matches any character.
                    if (Regex.IsMatch(target, @"%eForm."))
                    {
                        string eFormAction = string.Empty;
                        string eFormValue = string.Empty;

                        // The test includes the opening parenthesis so ContainsPageTemplate( does
                        // not match the Count variant. Stripping %, the function name, parentheses
                        // and quotes leaves the key: %eForm.ContainsPageTemplate("T1")% becomes
                        // T1.
                        if (target.Contains("%eForm.ContainsPageTemplate("))
                        {
                            eFormAction = target.Replace("%", "").Replace("eForm.ContainsPageTemplate", "").Replace("(", "").Replace(")", "").Replace("\"", "");
                            eFormValue = "페이지 템플릿 추가 여부";
                        }
                        else if (target.Contains("%eForm.ContainsPageTemplateCount("))
                        {
                            eFormAction = target.Replace("%", "").Replace("eForm.ContainsPageTemplateCount", "").Replace("(", "").Replace(")", "").Replace("\"", "");
                            eFormValue = "페이지 템플릿 삽입된 갯수";
                        }
                        
                        // This second chain is tested separately; since each pattern ends in "(",
                        // at most one of the four matches and sets eFormAction and the label.
                        if (target.Contains("%eForm.ContainsPageTemplateAfterLoadingDocument("))
                        {
                            eFormAction = target.Replace("%", "").Replace("eForm.ContainsPageTemplateAfterLoadingDocument", "").Replace("(", "").Replace(")", "").Replace("\"", "");
                            eFormValue = "서식 로드 이후 본문에 특정 페이지 템플릿이 추가 되었는지 여부";
                        }
                        else if (target.Contains("%eForm.ContainsPageTemplateCountAfterLoadingDocument("))
                        {
                            eFormAction = target.Replace("%", "").Replace("eForm.ContainsPageTemplateCountAfterLoadingDocument", "").Replace("(", "").Replace(")", "").Replace("\"", "");
                            eFormValue = "서식 로드 이후 특정 페이지 템플릿이 본문에 삽입된 갯수";
                        }

                        // An unrecognised function or an empty key leaves the dialog as the radio
                        // handlers set it up.
                        if (string.IsNullOrEmpty(eFormAction))
                        {
                            return;
                        }

                        if (_pageTemplateList == null)
                        {
                            return;
                        }

                        // Checking the template radio fills the object combo through its handler
                        // before the index is set from the key's enumeration position.
                        if (_pageTemplateList.ContainsKey(eFormAction))
                        {
                            this._radioButtonChangeTargetPageTemplate.Checked = true;
                            this._radioButtonChangeTargetControl.Checked = false;
                            int index = GetIndexByDictionaryKey(_pageTemplateList, eFormAction);
                            if (index != -1)
                            {
                                _cmbChangeTargetObject.SelectedIndex = index;
                            }
                            else
                            {
                                _cmbChangeTargetObject.Items.Add(Properties.Resources.msg_caption_none);
                                _cmbChangeTargetObject.SelectedItem = Properties.Resources.msg_caption_none;
                            }
                        }
                        else
                        {
                            // A key not in the list is represented by the "none" placeholder
                            // appended to the combo.
                            _cmbChangeTargetObject.Items.Add(Properties.Resources.msg_caption_none);
                            _cmbChangeTargetObject.SelectedItem = Properties.Resources.msg_caption_none;
                        }

                        this._cmbChangeTargetValue.SelectedItem = eFormValue;
                    }
                    else
                    {
                        // Control targets have the form %Control.<id>.<property>%, so the split
                        // puts the Id at [1] and the property, still ending in %, at [2].
                        string[] attrParts = target.Split('.');
                        // attrParts[1] and [2] are read below.
                        if (attrParts.Length < 3)
                        {
                            return;
                        }

                        //컨트롤 정보
                        this._radioButtonChangeTargetPageTemplate.Checked = false;
                        // Checking the control radio fills the object combo with Ids through its
                        // handler, so the Contains test below sees the current controls.
                        this._radioButtonChangeTargetControl.Checked = true;

                        if (_cmbChangeTargetObject.Items.Contains(attrParts[1]))
                        {
                            _cmbChangeTargetObject.SelectedItem = attrParts[1];

                            this.InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
                            string changeTarget = attrParts[2].Replace("%", string.Empty);

                            // Property matching ignores case and falls back to the first property
                            // when none matches.
                            this._cmbChangeTargetValue.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoValueList, changeTarget);
                        }
                        else
                        {
                            _cmbChangeTargetObject.Items.Add(Properties.Resources.msg_caption_none);
                            _cmbChangeTargetObject.SelectedItem = Properties.Resources.msg_caption_none;
                        }
                    }

                    // 값
                    if (Regex.IsMatch(changeValue, @"^%Param\.(.*)%$"))
                    {
                        // Only text that is exactly %Param.<name>% lands here; removing % leaves
                        // Param.<name>, and GetFieldSplitValue returns <name>, so %Param.UserName%
                        // gives UserName.
                        string field = string.Empty;
                        field = GetFieldSplitValue(changeValue.Replace(@"%", string.Empty));

                        // Checking the parameter radio fills _cmbChangeValue with field names
                        // through its handler before the field is looked up.
                        this._radioButtonChangeParameterField.Checked = true;
                        this._radioButtonChangeVlaue.Checked = false;

                        if (_cmbChangeValue.Items.Contains(field))
                        {
                            this._cmbChangeValue.SelectedItem = field;
                        }
                        else
                        {
                            _cmbChangeValue.Items.Add(Properties.Resources.msg_caption_none);
                            _cmbChangeValue.SelectedItem = Properties.Resources.msg_caption_none;
                        }

                        this._cmbChangeValue.Visible = true;
                        this._txtChangeValue.Visible = false;
                    }
                    else if (Regex.IsMatch(changeValue, @"%Control."))
                    {
                        // A value that refers to another control's property,
                        // %Control.<id>.<property>%; the property is chosen in _cmbChangeAttr,
                        // whose PropertyInfo list is _comboBoxPropertyInfoChageValueList.
                        string[] attrParts = changeValue.Split('.');
                        // attrParts[1] and [2] are read below.
                        if (attrParts.Length < 3)
                        {
                            return;
                        }

                        //컨트롤 값
                        this._radioButtonChangeParameterField.Checked = false;
                        this._radioButtonChangeVlaue.Checked = false;

                        if (this._cmbChangeValue.Items.Contains(attrParts[1]))
                        {
                            this._cmbChangeValue.SelectedItem = attrParts[1];

                            this.InitComboBoxControlValue(_cmbChangeAttr, _cmbChangeValue, ref _comboBoxPropertyInfoChageValueList);

                            string changePropertyInfo = attrParts[2].Replace("%", string.Empty);
                            this._cmbChangeAttr.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoChageValueList, changePropertyInfo);
                        }
                        else
                        {
                            _cmbChangeValue.Items.Add(Properties.Resources.msg_caption_none);
                            _cmbChangeValue.SelectedItem = Properties.Resources.msg_caption_none;
                        }
                    }
                    else
                    {
                        // 값
                        string textValue = changeValue.Replace("\"", "");

                        this._radioButtonChangeParameterField.Checked = false;
                        this._radioButtonChangeVlaue.Checked = true;

                        // UpdateChangeValue already ran when the value radio and target combos
                        // changed, so the visible editor shows which format to expect: a
                        // True/False combo, a pair of number boxes, the color button, or the plain
                        // text box.
                        if (_cmbChangeValue.Visible)
                        {
                            this._cmbChangeValue.SelectedItem = textValue.Replace("\"", "");
                        }
                        else if (_txtPointChangeValue1.Visible && _txtPointChangeValue2.Visible)
                        {
                            if (textValue.Contains("[x=") && textValue.Contains("y="))
                            {
                                // Location text [x=10,y=20] becomes "10,20" after the replacements
                                // and splits into X and Y; Size text [width=30,height=40] is read
                                // the same way below.
                                string[] attrParts = textValue.Replace("[x=", "").Replace("y=", "").Replace("]", "").Split(',');

                                _txtPointChangeValue1.Text = attrParts[0];
                                _txtPointChangeValue2.Text = attrParts[1];
                            }
                            else if (textValue.Contains("[width=") && textValue.Contains("height="))
                            {
                                string[] attrParts = textValue.Replace("[width=", "").Replace("height=", "").Replace("]", "").Split(',');

                                _txtPointChangeValue1.Text = attrParts[0];
                                _txtPointChangeValue2.Text = attrParts[1];
                            }
                        }
                        else if (_btnColorPicker.Visible)
                        {
                            // Color text [a=255,r=0,g=128,b=255] becomes "255,0,128,255", read in
                            // the order FromArgb takes: alpha, red, green, blue; each part must
                            // parse as an int from 0 to 255, or the conversion throws.
                            string[] attrParts = textValue.Replace("[a=", "").Replace("r=", "").Replace("g=", "").Replace("b=", "").Replace("]", "").Split(',');

                            _btnColorPicker.BackColor = Color.FromArgb(Convert.ToInt32(attrParts[0]), Convert.ToInt32(attrParts[1]), Convert.ToInt32(attrParts[2]), Convert.ToInt32(attrParts[3]));
                            this.SetButtonBackColorText(_btnColorPicker);
                        }
                        else
                        {
                            this._txtChangeValue.Text = textValue.Replace("\"", "");
                        }
                    }
                }
                else
                {
                    // With empty text the dialog starts with "==", a control target and a plain
                    // text value.
                    this._cmbCondition.SelectedIndex = 0;

                    //컨트롤 정보
                    this._radioButtonChangeTargetControl.Checked = true;
                    // 컨트롤 값
                    this._radioButtonChangeParameterField.Checked = false;

                    this._cmbChangeValue.Visible = false;
                    this._txtChangeValue.Visible = false;
                    this._radioButtonChangeVlaue.Checked = true;
                    this._txtChangeValue.Text = "";
                }
            }
        }

        /// <summary>
        /// Shows the color as (R=..,G=..,B=..); alpha is not shown, though _btnOk_Click saves it.
        /// </summary>
        private void SetButtonBackColorText(Button btn)
        {
            string btnText = string.Format("(R={0},G={1},B={2})", btn.BackColor.R, btn.BackColor.G, btn.BackColor.B);
            btn.Text = btnText;
        }
        #region "동적값 설정 : 변경 대상"
        /// <summary>
        /// Fills the object combo with control Ids; when there are none, it switches to the
        /// page-template target instead. Otherwise it selects the first control and its first
        /// property and, in literal mode, refreshes the value editor for that property's type.
        /// </summary>
        private void _radioButtonChangeTargetControl_CheckedChanged(object sender, EventArgs e)
        {
            if (this._radioButtonChangeTargetControl.Checked)
            {
                if (!this.InitComboBoxControl(this._cmbChangeTargetObject))
                {
                    this._radioButtonChangeTargetPageTemplate.Checked = true;
                    return;
                }
                else
                {
                    this._cmbChangeTargetObject.SelectedIndex = 0;

                    this.InitComboBoxControlValue(this._cmbChangeTargetValue, this._cmbChangeTargetObject, ref this._comboBoxPropertyInfoValueList);
                    this._cmbChangeTargetValue.SelectedIndex = 0;

                    if (this._radioButtonChangeVlaue.Checked)
                    {
                        UpdateChangeValue();
                    }
                }
            }
        }

        /// <summary>
        /// Hides the point and color editors and shows the field combo; with no parameter fields it
        /// checks the literal-value radio, whose handler picks the editor again.
        /// </summary>
        private void _radioButtonChangeParameterField_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonChangeParameterField.Checked)
            {
                _lablePointChangeValue1.Visible = false;
                _lablePointChangeValue2.Visible = false;
                _txtPointChangeValue1.Visible = false;
                _txtPointChangeValue2.Visible = false;
                _btnColorPicker.Visible = false;

                if (InitComboBoxParamField(_cmbChangeValue))
                {
                    _cmbChangeValue.SelectedIndex = 0;
                    _cmbChangeValue.Visible = true;
                    _txtChangeValue.Visible = false;
                    _cmbChangeAttr.Visible = false;
                    return;
                }
                else
                {
                    _radioButtonChangeVlaue.Checked = true;
                }
            }
        }
        #endregion

        #region "동적값 설정 : 변경 값"
        /// <summary>
        /// Chooses the value editor from the target property's type: Boolean shows a True/False
        /// combo, Int32 and Single show the text box with an integer or decimal key filter, String
        /// shows it unfiltered, Location and Size show two numeric boxes, and Color shows the color
        /// button. With an empty PropertyInfo list the target is a page-template function instead.
        /// </summary>
        private void UpdateChangeValue()
        {
            int targetValueIndex = this._cmbChangeTargetValue.SelectedIndex;

            _lablePointChangeValue1.Visible = false;
            _lablePointChangeValue2.Visible = false;
            _txtPointChangeValue1.Visible = false;
            _txtPointChangeValue2.Visible = false;
            _btnColorPicker.Visible = false;

            if (_comboBoxPropertyInfoValueList.Count > 0)
            {
                // Types are tested before names; Location and Size have the type names Point and
                // Size, which match no type branch, so they reach the name tests.
                if (_comboBoxPropertyInfoValueList[targetValueIndex].PropertyType.Name.ToLower().Equals("boolean"))
                {
                    _cmbChangeValue.Visible = true;
                    _txtChangeValue.Visible = false;
                    ChangeBooleanComboBox(_cmbChangeValue);
                    _cmbChangeValue.SelectedIndex = 0;
                }
                else if (_comboBoxPropertyInfoValueList[targetValueIndex].PropertyType.Name.ToLower().Equals("int32"))
                {
                    // The text is cleared because the key filter checks only new keystrokes, not
                    // text already in the box from an earlier property.
                    _txtChangeValue.Text = "";
                    _cmbChangeValue.Visible = false;
                    _txtChangeValue.Visible = true;

                    RemoveNumberTextBoxEvent(_txtChangeValue);
                    ChangeNumberTextBox(_txtChangeValue);
                }
                else if (_comboBoxPropertyInfoValueList[targetValueIndex].PropertyType.Name.ToLower().Equals("single"))
                {
                    _txtChangeValue.Text = "";
                    _cmbChangeValue.Visible = false;
                    _txtChangeValue.Visible = true;

                    RemoveNumberTextBoxEvent(_txtChangeValue);
                    ChangeNumberTextBox(_txtChangeValue, true);
                }
                else if (_comboBoxPropertyInfoValueList[targetValueIndex].PropertyType.Name.ToLower().Equals("string"))
                {
                    _txtChangeValue.Text = "";
                    _cmbChangeValue.Visible = false;
                    _txtChangeValue.Visible = true;

                    RemoveNumberTextBoxEvent(_txtChangeValue);
                }
                else if (_comboBoxPropertyInfoValueList[targetValueIndex].Name.Equals("Location"))
                {
                    _cmbChangeValue.Visible = false;
                    _txtChangeValue.Visible = false;

                    _lablePointChangeValue1.Visible = true;
                    _lablePointChangeValue2.Visible = true;
                    _txtPointChangeValue1.Visible = true;
                    _txtPointChangeValue2.Visible = true;

                    // These captions are saved: _btnOk_Click strips the colon, trims and
                    // lower-cases them into the x= and y= keys.
                    _lablePointChangeValue1.Text = "X : ";
                    _lablePointChangeValue2.Text = "Y : ";

                    _txtPointChangeValue1.Text = "";
                    _txtPointChangeValue2.Text = "";

                    RemoveNumberTextBoxEvent(_txtPointChangeValue1);
                    ChangeNumberTextBox(_txtPointChangeValue1);
                    RemoveNumberTextBoxEvent(_txtPointChangeValue2);
                    ChangeNumberTextBox(_txtPointChangeValue2);
                }
                else if (_comboBoxPropertyInfoValueList[targetValueIndex].Name.Equals("Size"))
                {
                    _cmbChangeValue.Visible = false;
                    _txtChangeValue.Visible = false;

                    _lablePointChangeValue1.Visible = true;
                    _lablePointChangeValue2.Visible = true;
                    _txtPointChangeValue1.Visible = true;
                    _txtPointChangeValue2.Visible = true;

                    // Width and Height become the width= and height= keys the Load handler looks
                    // for.
                    _lablePointChangeValue1.Text = "Width : ";
                    _lablePointChangeValue2.Text = "Height : ";

                    _txtPointChangeValue1.Text = "";
                    _txtPointChangeValue2.Text = "";

                    RemoveNumberTextBoxEvent(_txtPointChangeValue1);
                    ChangeNumberTextBox(_txtPointChangeValue1);
                    RemoveNumberTextBoxEvent(_txtPointChangeValue2);
                    ChangeNumberTextBox(_txtPointChangeValue2);
                }
                else if (_comboBoxPropertyInfoValueList[targetValueIndex].PropertyType.Name.ToLower().Equals("color"))
                {
                    _cmbChangeValue.Visible = false;
                    _txtChangeValue.Visible = false;

                    _lablePointChangeValue1.Visible = false;
                    _lablePointChangeValue2.Visible = false;
                    _txtPointChangeValue1.Visible = false;
                    _txtPointChangeValue2.Visible = false;

                    _lablePointChangeValue1.Text = "";
                    _lablePointChangeValue2.Text = "";

                    _txtPointChangeValue1.Text = "";
                    _txtPointChangeValue2.Text = "";

                    _btnColorPicker.Visible = true;
                }
            }
            else
            {
                // For template functions, the two Contains functions compare with True or False,
                // and the two Count functions compare with an integer.
                if(this._radioButtonChangeTargetPageTemplate.Checked)
                {
                    if (_pageTemplateItemList[_cmbChangeTargetValue.SelectedItem.ToString()] == "ContainsPageTemplate" ||
                        _pageTemplateItemList[_cmbChangeTargetValue.SelectedItem.ToString()] == "ContainsPageTemplateAfterLoadingDocument")
                    {
                        _cmbChangeValue.Visible = true;
                        _txtChangeValue.Visible = false;
                        ChangeBooleanComboBox(_cmbChangeValue);
                        _cmbChangeValue.SelectedIndex = 0;
                    }
                    else
                    {
                        _txtChangeValue.Text = "";
                        _cmbChangeValue.Visible = false;
                        _txtChangeValue.Visible = true;

                        RemoveNumberTextBoxEvent(_txtChangeValue);
                        ChangeNumberTextBox(_txtChangeValue);
                    }
                }
            }
        }

        /// <summary>
        /// Only checking, not unchecking, refreshes the editor; the attribute combo used for
        /// control-to-control values is hidden because a literal is now entered.
        /// </summary>
        private void _radioButtonChangeVlaue_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonChangeVlaue.Checked)
            {
                this.UpdateChangeValue();
                _cmbChangeAttr.Visible = false;
            }
        }
        #endregion

        #region "버튼"

        /// <summary>
        /// Rebuilds the expression as target, operator and value, and stores it as XmlAction's
        /// text. Example: control txt1, property Text, "==" and literal abc give
        /// %Control.txt1.Text%=="abc"; template key T1 with ContainsPageTemplate, "!=" and False
        /// gives %eForm.ContainsPageTemplate("T1")%!="False".
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            this.XmlAction.InnerXml = "";

            string value = string.Empty;

            if (_labelConnectCondition.Visible && _radioButtonConnectAnd.Visible && _radioButtonConnectOr.Visible)
            {
                string connectWithValue = string.Empty;

                if (this._radioButtonConnectAnd.Checked)
                {
                    connectWithValue = "AND";
                }
                else if (this._radioButtonConnectOr.Checked)
                {
                    connectWithValue = "OR";
                }

                this.XmlAction.SetAttribute("with", connectWithValue);
            }

            // 변경 객체-조건
            if (_radioButtonChangeTargetControl.Checked)
            {
                // With no control selected, it warns, focuses the combo and keeps the dialog open.
                if (_cmbChangeTargetObject.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base26, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this._cmbChangeTargetObject.Focus();
                    return;
                }

                if (!_cmbChangeTargetObject.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    value = "%Control." + this._cmbChangeTargetObject.SelectedItem.ToString();
                }
                else
                {
                    // Choosing the "none" placeholder asks for confirmation; Yes leaves the
                    // element's text empty and closes with OK, while No returns to the dialog.
                    if (MessageBox.Show(Properties.Resources.msg_info_base_02, Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        value = string.Empty;

                        this.XmlAction.InnerXml = value;
                        this.DialogResult = DialogResult.OK;
                    }

                    return;
                }

                // The property name comes from the PropertyInfo at the combo's index, not from the
                // displayed caption, so the saved text holds names like Text while the combo shows
                // DisplayNames.
                value = value + "." + this._comboBoxPropertyInfoValueList[this._cmbChangeTargetValue.SelectedIndex].Name + "%";
            }
            else if (_radioButtonChangeTargetPageTemplate.Checked)
            {
                if (_cmbChangeTargetObject.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base25, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _cmbChangeTargetObject.Focus();
                    return;
                }

                // The key is found from the combo index, not parsed from the "key:value" text; a
                // null key leaves the target part of the expression empty.
                string pageTemplateKey = GetComboBoxSelectedPageTemplate(_cmbChangeTargetObject);
                string funcTarget = _pageTemplateItemList[_cmbChangeTargetValue.SelectedItem.ToString()];

                if (pageTemplateKey != null)
                {
                    value = "%eForm." + funcTarget + "(\"" + pageTemplateKey + "\")%";
                }
            }

            // The operator is appended exactly as listed in the combo, "==" or "!=".
            value = value + this._cmbCondition.SelectedItem.ToString();

            // 변경 값
            if (_radioButtonChangeParameterField.Checked)
            {
                if (_cmbChangeValue.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base26, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this._cmbChangeValue.Focus();
                    return;
                }

                if (!this._cmbChangeValue.SelectedItem.ToString().Equals(Properties.Resources.msg_caption_none))
                {
                    if (_radioButtonChangeParameterField.Checked)
                    {
                        value = value + "%Param." + _cmbChangeValue.SelectedItem.ToString() + "%";
                    }
                }
                else
                {
                    if (MessageBox.Show(Properties.Resources.msg_info_base_02, Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        value = string.Empty;

                        this.XmlAction.InnerXml = value;
                        this.DialogResult = DialogResult.OK;
                    }

                    return;
                }
            }
            else if (this._radioButtonChangeVlaue.Checked)
            {
                if (this._cmbChangeValue.Visible)
                {
                    value = value + "\"" + this._cmbChangeValue.SelectedItem.ToString() + "\"";
                }
                else if (_txtPointChangeValue1.Visible && _txtPointChangeValue2.Visible)
                {
                    // Builds x=..,y=.. or width=..,height=.. from the captions set in
                    // UpdateChangeValue, so "X : " becomes x. Empty boxes are saved as empty
                    // numbers, as in [x=,y=].
                    string attrXY = string.Format("{0}={1},{2}={3}", _lablePointChangeValue1.Text.Replace(":", "").Trim().ToLower(), _txtPointChangeValue1.Text, _lablePointChangeValue2.Text.Replace(":", "").Trim().ToLower(), _txtPointChangeValue2.Text);
                    value = value + "\"[" + attrXY + "]\"";
                }
                else if (_btnColorPicker.Visible)
                {
                    // Saves all four channels in a, r, g, b order, the order the Load handler
                    // reads back.
                    string attrRGB = string.Format("a={0},r={1},g={2},b={3}", _btnColorPicker.BackColor.A, _btnColorPicker.BackColor.R, _btnColorPicker.BackColor.G, _btnColorPicker.BackColor.B);
                    value = value + "\"[" + attrRGB + "]\"";
                }
                else
                {
                    value = value + "\"" + this._txtChangeValue.Text + "\"";
                }
            }

            // XmlAction에 중첩되어 온 태그 제거
            this.XmlAction.InnerText = value;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns the index of the first operator item contained in value, or -1 when none is;
        /// items are tried in combo order.
        /// </summary>
        private int GetCondition(string value)
        {
            for (int i = 0; i < _cmbCondition.Items.Count; i++)
            {
                if (value.Contains(_cmbCondition.Items[i].ToString()))
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion
        #endregion

        /// <summary>
        /// A new target property re-picks the editor only in literal-value mode; in parameter mode
        /// the field combo stays as it is.
        /// </summary>
        private void OnChangeTargetValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._radioButtonChangeVlaue.Checked)
            {
                UpdateChangeValue();
            }
        }

        /// <summary>
        /// A new target object reloads either its property list or the template function list,
        /// selects the first entry, and refreshes the editor in literal mode.
        /// </summary>
        private void OnSelectedIndexChanged_ChangeTargetObject(object sender, EventArgs e)
        {
            if (_radioButtonChangeTargetPageTemplate.Checked)
            {
                this.InitComboBoxPageTemplateValue(this._cmbChangeTargetValue);
                this._cmbChangeTargetValue.SelectedIndex = 0;

                if (this._radioButtonChangeVlaue.Checked)
                {
                    UpdateChangeValue();
                }
            }
            else if (_radioButtonChangeTargetControl.Checked)
            {
                this.InitComboBoxControlValue(this._cmbChangeTargetValue, this._cmbChangeTargetObject, ref this._comboBoxPropertyInfoValueList);
                this._cmbChangeTargetValue.SelectedIndex = 0;

                if (this._radioButtonChangeVlaue.Checked)
                {
                    UpdateChangeValue();
                }
            }
        }

        /// <summary>
        /// Opens a color dialog set to the button's current color, which is also placed as the
        /// single custom color; ColorTranslator.ToOle gives the integer form that CustomColors
        /// expects.
        /// </summary>
        private void _btnColorPicker_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            colorDialog.CustomColors = new int[] { ColorTranslator.ToOle(_btnColorPicker.BackColor) };
            colorDialog.Color = _btnColorPicker.BackColor;

            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                this._btnColorPicker.BackColor = colorDialog.Color;
                this.SetButtonBackColorText(_btnColorPicker);
            }
        }

        /// <summary>
        /// When the template list is null or empty, this falls back to the control target.
        /// </summary>
        private void _radioButtonChangeTargetPageTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when the template radio is visible and checked; on success it selects the
            // first template and the first function and refreshes the editor in literal mode.
            if (_radioButtonChangeTargetPageTemplate.Visible && _radioButtonChangeTargetPageTemplate.Checked)
            {
                if (!this.InitComboBoxPageTemplate(this._cmbChangeTargetObject))
                {
                    this._radioButtonChangeTargetControl.Checked = true;
                    return;
                }
                else
                {
                    this._cmbChangeTargetObject.SelectedIndex = 0;

                    this.InitComboBoxPageTemplateValue(this._cmbChangeTargetValue);
                    this._cmbChangeTargetValue.SelectedIndex = 0;

                    if (this._radioButtonChangeVlaue.Checked)
                    {
                        UpdateChangeValue();
                    }
                }
            }
        }
    }
}
