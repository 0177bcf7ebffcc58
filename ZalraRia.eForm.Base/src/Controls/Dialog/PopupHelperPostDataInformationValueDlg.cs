/*
 * Edits one post-data entry of the form "key=value" in a modal dialog. On load the entry is split
 * at '=' and its value is sorted into a parameter field, a system field, text or a control
 * reference, and one of three radio buttons is checked to match. Each radio handler fills the
 * shared combo box from the form element, or falls back to text mode when there is nothing to
 * list. OK rebuilds the entry and closes with DialogResult.OK; the caller then reads PostData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class PopupHelperPostDataInformationValueDlg : Form
    {
        /// <summary>
        /// Returns the entry given to the constructor until OK replaces it, so after Cancel the
        /// caller gets the input back unchanged.
        /// </summary>
        public string PostData
        {
            get { return _postData; }
        }
        /// <summary>
        /// Source of the control ids and parameter fields; while it is null, as after the
        /// parameterless constructor, both list fillers return false and only text values can be
        /// chosen.
        /// </summary>
        private FormElement _formElement = null;
        private string _postData = String.Empty;

        public PopupHelperPostDataInformationValueDlg()
        {
            InitializeComponent();
        }

        public PopupHelperPostDataInformationValueDlg(FormElement form, string postData)
        {
            _formElement = form;
            _postData = postData;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the combo with the sorted ids of all controls except check boxes and radio
        /// buttons, comparing type names case-insensitively. Returns false without a form element,
        /// when it has no controls, or when none remain after dropping check boxes and radio
        /// buttons. The caller sets the selection.
        /// </summary>
        private bool InitComboBoxControl(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();

                List<ControlBase> controls = _formElement.GetAllControls(null, false, false);
                List<string> list = new List<string>();
                if (controls.Count < 1) return false;

                foreach (ControlBase controlBase in controls)
                {
                    if (!controlBase.ControlType.ToLower().Equals("checkbox") &&
                        !controlBase.ControlType.ToLower().Equals("radiobutton"))
                    {
                        list.Add(controlBase.Id);
                    }
                }

                list.Sort();
                for (int i = 0; i < list.Count; i++)
                    cmb.Items.Add(list[i]);

                return list.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// Lists the sorted parameter field names and selects the first one. It returns false, with
        /// the combo already cleared, when there is no form element or no field.
        /// </summary>
        private bool InitComboBoxParamField(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();

                FieldSet fieldSet = _formElement.GetParameterAllField();
                List<string> list = new List<string>();
                if (fieldSet.FieldList.Count < 1) return false;

                foreach (FieldBase field in fieldSet.FieldList)
                {
                    list.Add(field.Name);
                }

                list.Sort();
                for (int i = 0; i < list.Count; i++)
                    cmb.Items.Add(list[i]);

                cmb.SelectedIndex = 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes a reference whose '%' signs are already removed and returns the part after the dot
        /// when the prefix is "param" or "system" in any case, e.g. "Param.UserId" gives "UserId";
        /// any other prefix, or more or fewer than one dot, gives an empty string.
        /// </summary>
        private string GetFieldSplitValue(string info)
        {
            string[] values = info.Split('.');
            if (values.Length != 2) return String.Empty;
            string paramSign = values[0];
            string fieldName = values[1];
            if (paramSign.ToLower().Equals("param") || paramSign.ToLower().Equals("system")) return fieldName;
            return String.Empty;
        }

        /// <summary>
        /// Returns the middle of exactly three dot-separated parts, e.g. "%Control.txt1.Value%"
        /// gives "txt1"; the '%' signs stay in the outer parts, so they need no stripping.
        /// </summary>
        private string GetControlName(string info)
        {
            string[] values = info.Split('.');
            if (values.Length != 3) return String.Empty;
            string controlName = values[1];
            if (!controlName.Equals(string.Empty)) return controlName;
            return String.Empty;
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well, so each handler acts only
        /// for the button that became checked.
        /// </summary>
        private void _radioButtonControlValue_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonControlValue.Checked)
            {
                _radioButtonFieldValue.Checked = false;
                _radioButtonStringValue.Checked = false;

                // The combo and the text box share one position in the group box, so only one of
                // them is shown at a time.
                _cmbValue.Visible = true;
                _textBoxStringValue.Visible = false;

                if (!InitComboBoxControl(_cmbValue))
                {
                    _radioButtonStringValue.Checked = true;
                    return;
                }
                _cmbValue.SelectedIndex = 0;
            }
        }

        private void _radioButtonFieldValue_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonFieldValue.Checked)
            {
                _radioButtonControlValue.Checked = false;
                _radioButtonStringValue.Checked = false;

                _cmbValue.Visible = true;
                _textBoxStringValue.Visible = false;

                if (!InitComboBoxParamField(_cmbValue))
                {
                    _radioButtonStringValue.Checked = true;
                    return;
                }
                _cmbValue.SelectedIndex = 0;
            }
        }

        private void _radioButtonStringValue_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonStringValue.Checked)
            {
                _radioButtonControlValue.Checked = false;
                _radioButtonFieldValue.Checked = false;

                _cmbValue.Visible = false;
                _textBoxStringValue.Visible = true;
                // Text mode always starts with an empty box, so code that shows a value must set
                // Text after setting Checked, as the Load handler does.
                _textBoxStringValue.Text = "";
            }
        }

        /// <summary>
        /// Builds "key=value", where value is "%Param.name%", "%Control.id.Value%", a text that is a
        /// "%System.name%" reference as it is, or any other text in single quotes. E.g. key "id" with
        /// control "txt1" gives "id=%Control.txt1.Value%". The key must not be empty.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            string ret = string.Empty;
            // An empty key shows a warning and returns without setting DialogResult, so the dialog
            // stays open and PostData keeps its old value.
            if (String.IsNullOrEmpty(_textBoxDataKey.Text))
            {
                MessageBox.Show(Properties.Resources.msg_warn_base_13, Properties.Resources.msg_caption_warn,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ret = _textBoxDataKey.Text + "=";

            if (_radioButtonFieldValue.Checked)     // 파라메터 필드 - Param
            {
                ret = ret + "%Param." + _cmbValue.SelectedItem.ToString() + "%";
            }
            else if (_radioButtonControlValue.Checked) // 컨트롤 - Control
            {
                ret = ret + "%Control." + _cmbValue.SelectedItem.ToString() + ".Value%";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(_textBoxStringValue.Text, @"^%System\.(.*)%$")) // 시스템 필드 - System
            {
                ret = ret + _textBoxStringValue.Text;
            }
            else // 문자열 - ''
            {
                // Plain text is wrapped in single quotes, e.g. key "name" with text abc gives
                // "name='abc'"; Load strips every single quote, so reopening shows abc again.
                ret = ret + "'" + _textBoxStringValue.Text + "'";
            }

            _postData = ret;
            DialogResult = DialogResult.OK;
        }

        private void PopupHelperPostDataInformationValueDlg_Load(object sender, EventArgs e)
        {
            // Only the text between the first and second '=' becomes the value, e.g. "a=b=c" is
            // read as key "a" and value "b"; without any '=', text mode opens with an empty key.
            string[] data = _postData.Split('=');
            if (data.Length < 2)
            {
                _radioButtonStringValue.Checked = true;
                return;
            }
            _textBoxDataKey.Text = data[0];
            // The regexes are case-sensitive, so inside this branch anything that does not start
            // with "%Param." is a "%System." value.
            if (System.Text.RegularExpressions.Regex.IsMatch(data[1], @"^%Param\.(.*)%$") ||
                System.Text.RegularExpressions.Regex.IsMatch(data[1], @"^%System\.(.*)%$"))  // 파라메터 필드 - Param
            {
                if (data[1].StartsWith("%Param.", StringComparison.OrdinalIgnoreCase))
                {
                    // Checking the radio runs its handler, which fills the combo and selects the
                    // first field; the stored name then replaces that choice, e.g.
                    // "%Param.UserId%" becomes "Param.UserId" and selects "UserId".
                    _radioButtonFieldValue.Checked = true;
                    string fieldName = GetFieldSplitValue(data[1].Replace("%", string.Empty));
                    if (!String.IsNullOrEmpty(fieldName))
                    {
                        _cmbValue.SelectedItem = fieldName;
                    }
                }
                else
                {
                    // A system field has no list of its own, so it is shown as text; OK writes it
                    // back without quotes.
                    _radioButtonStringValue.Checked = true;
                    _textBoxStringValue.Text = data[1];
                }
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(data[1], @"^""\w+""$") ||
                !data[1].ToLower().Contains(".value"))     // 문자열 - ''
            {
                _radioButtonStringValue.Checked = true;
                _textBoxStringValue.Text = data[1].Replace("'", "");
            }
            else       // 컨트롤 - Control
            {
                // The handler has already filled the list and made a selection; this second fill
                // clears that selection before the control id from GetControlName is selected.
                _radioButtonControlValue.Checked = true;
                InitComboBoxControl(_cmbValue);
                string ctrlName = GetControlName(data[1]);
                if (!String.IsNullOrEmpty(ctrlName))
                {
                    _cmbValue.SelectedItem = ctrlName;
                }
            }
        }
    }
}
