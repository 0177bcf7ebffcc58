/*
 * Edits one XML element's inner text as a dialog-message expression, letting the user choose
 * either free message text or a parameter field name. The constructor stores the form element, the
 * XML element and an optional external group control. The Load handler parses the stored text into
 * the radio buttons, text box and combo, and the OK handler writes a new expression back into the
 * same element. Checking the field radio fills the combo from the form's parameter fields, or from
 * the external group's set when one is given, and falls back to message mode when there are none.
 * Setting Checked in code runs the CheckedChanged handlers at once, so Load and the two radio
 * handlers depend on each other's order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    /// <summary>
    /// Results reach the caller only through the XmlElement passed to the constructor, which OK
    /// edits in place; Cancel leaves it untouched.
    /// </summary>
    public class SaveErrorConditionOfProcessDlg : Form
    {
        /// <summary>
        /// Source of parameter field names; when null, Load sets no control and the combo is never
        /// filled.
        /// </summary>
        private FormElement _formElement = null;

        /// <summary>
        /// When not null, it is cast to ExternalGroup and that group's parameter field set is used
        /// instead of the form's.
        /// </summary>
        private ControlBase ExternalGroupControl = null;

        private IContainer components = null;
        private Label label3;
        private Label label7;
        private Button _btnOk;
        private Button _btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBox _txtChangeTargetProcess;
        private Label label1;
        private System.Windows.Forms.RadioButton _radioButtonChangeTargetMessage;
        private System.Windows.Forms.RadioButton _radioButtonChangeParameterField;
        private ComboBox _cmbChangeValue;

        /// <summary>
        /// The element whose inner text holds the expression. It is read on load and replaced on
        /// OK.
        /// </summary>
        private XmlElement XmlAction
        {
            get;
            set;
        }

        private object selectedObject
        {
            get;
            set;
        }

        /// <summary>
        /// 처리 내용 설명 dlg
        /// </summary>
        public SaveErrorConditionOfProcessDlg() 
        {
            // With no form element or XML element, Load leaves both radios unchecked, so OK closes
            // without writing anything.
            InitializeComponent();
        }

        /// <summary>
        /// 필드명 parsing
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private string GetFieldSplitValue(string info)
        {
            // Keeps the second part only when there are exactly two parts and the first is param
            // or system in any case; for example System.UserId gives UserId, while a.b.c or
            // Foo.Bar gives an empty string.
            string[] splitInfo = info.Split(new char[1] { '.' });
            if (splitInfo.Length != 2)
                return string.Empty;

            string infoStr = splitInfo[0];
            string fieldStr = splitInfo[1];
            if (infoStr.ToLower().Equals("param") ||
                    infoStr.ToLower().Equals("system"))
                return fieldStr;

            return string.Empty;
        }

        /// <summary>
        /// </summary>
        /// <param name="cmb"></param>
        /// <returns></returns>
        private bool InitComboBoxParamField(ComboBox cmb)
        {
            // Returns true only when there is at least one field. With no form element the combo
            // is left as it was, but an empty field set clears it and then returns false.
            if (_formElement != null)
            {
                cmb.Items.Clear();
                FieldSet fieldSetValue = null;

                if (ExternalGroupControl == null)
                    fieldSetValue = _formElement.GetParameterAllField();
                else
                    fieldSetValue = (ExternalGroupControl as ExternalGroup).GetParameterFieldSet();

                List<string> fieldNameList = new List<string>();
                if (fieldSetValue.FieldList.Count < 1)
                    return false;

                foreach (FieldBase field in fieldSetValue.FieldList)
                {
                    fieldNameList.Add(field.Name);
                }

                // Names are sorted so the list order does not depend on the field set's order, and
                // index 0 below is the first name alphabetically.
                fieldNameList.Sort();

                for (int i = 0; i < fieldNameList.Count; i++)
                {
                    cmb.Items.Add(fieldNameList[i]);
                }

                cmb.SelectedIndex = 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// target form element 속성에 따라서 
        /// changetarget 지정 폼이 다른다.
        /// </summary>
        /// <param name="form"></param>
        public SaveErrorConditionOfProcessDlg(FormElement form, XmlElement XmlValue, ControlBase externalGroupControl) 
        {
            // InitializeComponent runs only when XmlValue is not null.
            _formElement = form;
            XmlAction = XmlValue;
            ExternalGroupControl = externalGroupControl;
            if (XmlAction == null)
                return;

            InitializeComponent();
        }

        private void DynamicValueChangeProcessDlg_Load(object sender, EventArgs e)
        {
            if (_formElement != null && XmlAction != null)
            {
                // Surrounding whitespace is dropped before any matching, so text of only spaces
                // counts as empty.
                string txtValue = XmlAction.InnerText.Trim();
                if (!txtValue.Equals(string.Empty))
                {
                    string targetType = string.Empty;
                    string changeObject = string.Empty;

                    // Text containing '=' that is not a dialog message is a different expression
                    // form, so loading stops and the controls are left unset.
                    int index = txtValue.IndexOf("=");
                    if (index != -1 && !txtValue.Contains("%eForm.ShowDialogMessage"))
                    {
                        targetType = txtValue.Substring(0, index);
                        changeObject = txtValue.Substring(index + 1, txtValue.Length - (index + 1));
                        return;
                    }
                    else if (Regex.IsMatch(txtValue, "%eForm.") && 
                               txtValue.Contains("%eForm.ShowDialogMessage"))
                    {
                        // Strips the wrapper written by OK. For example,
                        // %eForm.ShowDialogMessage("%Param.ErrMsg%")% becomes %Param.ErrMsg%.
                        txtValue = txtValue.Replace("%eForm.ShowDialogMessage(\"", "").Replace("\")%", "");
                        if (Regex.IsMatch(txtValue, @"^%Param\.(.*)%$") ||
                            Regex.IsMatch(txtValue, @"^%System\.(.*)%$"))
                        {
                            // Checking this radio runs its CheckedChanged handler, which fills the
                            // combo with parameter field names. That must happen before the
                            // Contains lookup below. If there are no fields, the handler switches
                            // back to message mode.
                            _radioButtonChangeParameterField.Checked = true;
                            // With the % signs removed, "Param.ErrMsg" yields "ErrMsg".
                            txtValue = GetFieldSplitValue(txtValue.Replace("%", string.Empty));
                            // Lookup is by string equality against the sorted names just loaded by
                            // the radio handler.
                            if (_cmbChangeValue.Items.Contains(txtValue))
                            {
                                _cmbChangeValue.SelectedItem = txtValue;
                            }
                            else
                            {
                                // The stored field is not among the current fields, so a
                                // placeholder item is added and selected instead.
                                _cmbChangeValue.Items.Add(Resources.msg_caption_none);
                                _cmbChangeValue.SelectedItem = Resources.msg_caption_none;
                            }
                        }
                        else
                        {
                            _radioButtonChangeTargetMessage.Checked = true;
                            _txtChangeTargetProcess.Text = txtValue;
                        }
                    }
                }
                else
                {
                    // An empty stored expression opens in message mode with blank text.
                    _radioButtonChangeTargetMessage.Checked = true;
                    _txtChangeTargetProcess.Text = "";
                }
            }
        }
        
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Neither radio is checked only when Load set none, for example on an '=' expression
            // or on text without the dialog-message wrapper; the element is then left unchanged.
            if (!_radioButtonChangeTargetMessage.Checked && !_radioButtonChangeParameterField.Checked)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            // Removes all child nodes first, so the text assigned below is the element's only
            // content.
            XmlAction.InnerXml = "";
            string value = string.Empty;
            if (_radioButtonChangeTargetMessage.Checked)
            {
                // For example, the text Save failed is stored as %eForm.ShowDialogMessage("Save
                // failed")%.
                value = "%eForm.ShowDialogMessage(\"" + _txtChangeTargetProcess.Text + "\")%";
            }
            else if (_radioButtonChangeParameterField.Checked)
            {
                // A field choice is always written with the Param prefix, even if it was read back
                // with System.
                value = "%eForm.ShowDialogMessage(\"%Param." + _cmbChangeValue.SelectedItem.ToString() + "%\")%";
            }
            
            // Setting InnerText escapes the quotes and percent signs as plain text, so the stored
            // value reads back through InnerText exactly as built above.
            XmlAction.InnerText = value;
            
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Acts only when this radio becomes checked; the other radio's handler runs when it is
        /// unchecked and does nothing then.
        /// </summary>
        private void _radioButtonChangeTargetMessage_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonChangeTargetMessage.Checked)
            {
                _txtChangeTargetProcess.Visible = true;
                _cmbChangeValue.Visible = false;
            }
        }
        
        /// <summary>
        /// The combo is cleared and rebuilt each time this radio is checked, so any earlier
        /// selection or placeholder item is lost.
        /// </summary>
        private void _radioButtonChangeParameterField_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioButtonChangeParameterField.Checked)
            {
                _txtChangeTargetProcess.Visible = false;
                // The combo stays hidden until it is filled successfully. On failure the message
                // radio's handler shows the text box again.
                _cmbChangeValue.Visible = false;
                if (InitComboBoxParamField(_cmbChangeValue))
                {
                    _cmbChangeValue.SelectedIndex = 0;
                    _cmbChangeValue.Visible = true;
                    _txtChangeTargetProcess.Visible = false;
                }
                else
                {
                    // Both radios share groupBox1, so checking the message radio unchecks this
                    // one, and the message handler then shows the text box.
                    _radioButtonChangeTargetMessage.Checked = true;
                }
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so only the base disposal does work here.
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
        /// The text box and combo share the location (42, 47) and a width of 548, so the radio
        /// handlers toggle Visible to show one at a time. Only Cancel has a DialogResult and is the
        /// CancelButton, so Escape cancels, while OK closes only through its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new Label();
            this.label7 = new Label();
            this._btnOk = new Button();
            this._btnCancel = new Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._txtChangeTargetProcess = new TextBox();
            this.label1 = new Label();
            this._radioButtonChangeTargetMessage = new System.Windows.Forms.RadioButton();
            this._radioButtonChangeParameterField = new System.Windows.Forms.RadioButton();
            this._cmbChangeValue = new ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            this.label3.Location = new Point(14, 118);
            this.label3.Name = "label3";
            this.label3.Size = new Size(573, 2);
            this.label3.TabIndex = 105;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.DimGray;
            this.label7.Location = new Point(519, 113);
            this.label7.Name = "label7";
            this.label7.Size = new Size(94, 12);
            this.label7.TabIndex = 104;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new Point(208, 136);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new Size(75, 25);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(298, 136);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 25);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._cmbChangeValue);
            this.groupBox1.Controls.Add(this._radioButtonChangeParameterField);
            this.groupBox1.Controls.Add(this._txtChangeTargetProcess);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._radioButtonChangeTargetMessage);
            this.groupBox1.Location = new Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(607, 94);
            this.groupBox1.TabIndex = 106;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "처리";
            // 
            // _txtChangeTargetProcess
            // 
            this._txtChangeTargetProcess.Location = new Point(42, 47);
            this._txtChangeTargetProcess.Name = "_txtChangeTargetProcess";
            this._txtChangeTargetProcess.Size = new Size(548, 21);
            this._txtChangeTargetProcess.TabIndex = 85;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(25, 12);
            this.label1.TabIndex = 84;
            this.label1.Text = "값 :";
            // 
            // _radioButtonChangeTargetMessage
            // 
            this._radioButtonChangeTargetMessage.AutoSize = true;
            this._radioButtonChangeTargetMessage.Location = new Point(13, 23);
            this._radioButtonChangeTargetMessage.Name = "_radioButtonChangeTargetMessage";
            this._radioButtonChangeTargetMessage.Size = new Size(59, 16);
            this._radioButtonChangeTargetMessage.TabIndex = 0;
            this._radioButtonChangeTargetMessage.TabStop = true;
            this._radioButtonChangeTargetMessage.Text = "메세지";
            this._radioButtonChangeTargetMessage.UseVisualStyleBackColor = true;
            this._radioButtonChangeTargetMessage.CheckedChanged += new EventHandler(this._radioButtonChangeTargetMessage_CheckedChanged);
            // 
            // _radioButtonChangeParameterField
            // 
            this._radioButtonChangeParameterField.AutoSize = true;
            this._radioButtonChangeParameterField.Location = new Point(78, 23);
            this._radioButtonChangeParameterField.Name = "_radioButtonChangeParameterField";
            this._radioButtonChangeParameterField.Size = new Size(139, 16);
            this._radioButtonChangeParameterField.TabIndex = 86;
            this._radioButtonChangeParameterField.TabStop = true;
            this._radioButtonChangeParameterField.Text = "파라미터 필드 메세지";
            this._radioButtonChangeParameterField.UseVisualStyleBackColor = true;
            this._radioButtonChangeParameterField.CheckedChanged += new EventHandler(this._radioButtonChangeParameterField_CheckedChanged);
            // 
            // _cmbChangeValue
            // 
            this._cmbChangeValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._cmbChangeValue.AutoCompleteMode = AutoCompleteMode.Suggest;
            this._cmbChangeValue.AutoCompleteSource = AutoCompleteSource.ListItems;
            this._cmbChangeValue.FormattingEnabled = true;
            this._cmbChangeValue.Location = new Point(42, 47);
            this._cmbChangeValue.Name = "_cmbChangeValue";
            this._cmbChangeValue.Size = new Size(548, 20);
            this._cmbChangeValue.TabIndex = 87;
            // 
            // SaveErrorConditionOfProcessDlg
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(626, 176);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveErrorConditionOfProcessDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "처리 설정";
            this.Load += new EventHandler(this.DynamicValueChangeProcessDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
