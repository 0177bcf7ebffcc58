/*
 * Edits a URL setting that holds plain text, a "%Param.name%" reference or a "%Trans.name%"
 * reference. Load reads the value given to the constructor and checks the matching radio button.
 * The two field options fill one shared combo box and fall back to text mode when it cannot be
 * filled. OK builds the new value and closes with DialogResult.OK for the caller to read
 * PopupHelperUrl; a browse button puts a chosen .mp4 path into the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class PopupHelperUrlDlg : Form
    {
        /// <summary>
        /// Holds the value given to the constructor until OK replaces it, so after Cancel the input
        /// comes back unchanged.
        /// </summary>
        public string PopupHelperUrl
        {
            get { return _url; }
        }
        /// <summary>
        /// While it is null, as after the parameterless constructor, neither field list can be
        /// filled and only text mode is usable.
        /// </summary>
        private FormElement _formElement = null;
        private string _url = string.Empty;

        public PopupHelperUrlDlg()
        {
            InitializeComponent();
        }

        public PopupHelperUrlDlg(FormElement form, string url)
        {
            _formElement = form;
            _url = url;
            InitializeComponent();
        }

        /// <summary>
        /// Fields come from the form element unless its parent document is editing an external
        /// group, in which case that group's parameter set is used. It returns false, with the
        /// combo left empty, when there is no form element, the parent is not a FormDocument, or
        /// there is no field.
        /// </summary>
        private bool InitComboBoxParamField(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();


                FormDocument form = _formElement.ParentElement as FormDocument;
                if (form == null)
                    return false;

                FieldSet fieldSet = null;
                if (form.CurrentEditExternalGroup == null)
                {
                    fieldSet = _formElement.GetParameterAllField();
                }
                else
                {
                    fieldSet = (form.CurrentEditExternalGroup as ExternalGroup).GetParameterFieldSet();
                }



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
        /// Same as the parameter list, but with transform fields from the form element or from the
        /// external group being edited.
        /// </summary>
        private bool InitComboBoxTransFormField(ComboBox cmb)
        {
            if (_formElement != null)
            {
                cmb.Items.Clear();


                FormDocument form = _formElement.ParentElement as FormDocument;
                if (form == null)
                    return false;

                FieldSet fieldSet = null;
                if (form.CurrentEditExternalGroup == null)
                {
                    fieldSet = _formElement.GetTransformAllField();
                }
                else
                {
                    fieldSet = (form.CurrentEditExternalGroup as ExternalGroup).GetTransformFieldSet();
                }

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
        /// Takes a reference whose '%' signs are already removed and returns the part after the
        /// only dot when the prefix is "param" or "trans" in any case, e.g. "Trans.Video" gives
        /// "Video"; anything else gives an empty string.
        /// </summary>
        private string GetFieldSplitValue(string info)
        {
            string[] values = info.Split('.');
            if (values.Length != 2) return String.Empty;
            string paramSign = values[0];
            string fieldName = values[1];
            if (paramSign.ToLower().Equals("param") || paramSign.ToLower().Equals("trans")) return fieldName;
            return String.Empty;
        }

        /// <summary>
        /// All three radio buttons sit directly on the form, so checking one unchecks the others
        /// and each handler acts only when its own button is checked. Unlike the field modes, this
        /// one keeps the text box content.
        /// </summary>
        private void _radioButtonStringUrl_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonStringUrl.Checked)
            {
                // The combo and the text box share one position, and the browse button is shown
                // only together with the text box.
                _cmbFieldUrl.Visible = false;
                _textBoxStringUrl.Visible = true;
                _btnFileSerach.Visible = true;
            }
        }

        private void _radioButtonFieldUrl_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonFieldUrl.Checked)
            {
                if (!InitComboBoxParamField(_cmbFieldUrl))
                {
                    // Checking text mode runs its handler, which hides the combo and shows the
                    // text box.
                    _radioButtonStringUrl.Checked = true;
                    return;
                }
                _cmbFieldUrl.SelectedIndex = 0;
                _cmbFieldUrl.Visible = true;
                _textBoxStringUrl.Visible = false;
                _btnFileSerach.Visible = false;
            }
        }

        private void _radioButtonTransFormFieldUrl_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonTransFormFieldUrl.Checked)
            {
                if (!InitComboBoxTransFormField(_cmbFieldUrl))
                {
                    _radioButtonStringUrl.Checked = true;
                    return;
                }
                _cmbFieldUrl.SelectedIndex = 0;
                _cmbFieldUrl.Visible = true;
                _textBoxStringUrl.Visible = false;
                _btnFileSerach.Visible = false;
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            string ret = string.Empty;

            if (_radioButtonFieldUrl.Checked)     // 파라메터 필드 - Param
            {
                // Selecting "Url" here gives "%Param.Url%"; text mode stores the box content
                // exactly as typed, without quotes.
                ret = "%Param." + _cmbFieldUrl.SelectedItem.ToString() + "%";
            }
            else if (_radioButtonTransFormFieldUrl.Checked) // 변형 필드 - Trans
            {
                ret = "%Trans." + _cmbFieldUrl.SelectedItem.ToString() + "%";
            }
            else // 문자열
            {
                ret = _textBoxStringUrl.Text;
            }

            _url = ret;
            DialogResult = DialogResult.OK;
        }

        private void PopupHelperUrlDlg_Load(object sender, EventArgs e)
        {
            string fieldName = string.Empty;
            // Any value wrapped in % signs with a dot inside is read as a field reference, e.g.
            // "%Param.Url%". It counts as a parameter field when it starts with "%Param.", in any
            // case. Otherwise it is a transform field.
            if (System.Text.RegularExpressions.Regex.IsMatch(_url, @"^%(.*)\.(.*)%$"))  // 파라메터 필드 - Param
            {
                // Checking a field option fills the combo and selects its first item; the stored
                // name then replaces that choice, e.g. "%Param.Url%" is stripped to "Param.Url"
                // and selects "Url".
                if (_url.StartsWith("%Param.", StringComparison.OrdinalIgnoreCase))
                {
                    _radioButtonFieldUrl.Checked = true;
                    fieldName = GetFieldSplitValue(_url.Replace("%", string.Empty));
                    if (!String.IsNullOrEmpty(fieldName))
                    {
                        _cmbFieldUrl.SelectedItem = fieldName;
                    }
                }
                else // 변형 필드 - Trans
                {
                    // Other prefixes also land here, e.g. "%Other.X%" checks the transform option,
                    // but GetFieldSplitValue returns empty and the first field stays selected.
                    _radioButtonTransFormFieldUrl.Checked = true;
                    fieldName = GetFieldSplitValue(_url.Replace("%", string.Empty));
                    if (!String.IsNullOrEmpty(fieldName))
                    {
                        _cmbFieldUrl.SelectedItem = fieldName;
                    }
                }
                // This is true only if the field list could not be filled and the handler fell
                // back to text mode; the raw reference is then shown and kept when OK is pressed.
                if (_radioButtonStringUrl.Checked)
                    _textBoxStringUrl.Text = _url;
            }
            else       // 문자열
            {
                fieldName = _url;
                _radioButtonStringUrl.Checked = true;
                _textBoxStringUrl.Text = fieldName;
            }
        }

        private void _btnFileSerach_Click(object sender, EventArgs e)
        {
            // The filter offers only .mp4 files; OK replaces the text box content with the full
            // path, and Cancel leaves it unchanged.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Video files (*.mp4) | *.mp4;";

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                _textBoxStringUrl.Text = openFileDialog.FileName;
        }
    }
}
