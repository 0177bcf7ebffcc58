using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace CLIP.eForm.CustomDialogUtility
{
    /// <summary>
    /// The document's custom dialogs. A custom dialog (customdialog element) names, in its
    /// associated-control list, the signature fields that are signed together in one dialog, such
    /// as the patient's and the doctor's signatures of a two-party consent. FormDocument loads this
    /// class by file name beside the library.
    /// </summary>
    public class CustomDialogUtility : ICustomDialogUtility
    {
        /// <summary>SignatureInputControl closes a host of this name together with itself.</summary>
        private const string DialogName = "MainCustomDialog";

        private Form _dialog;
        private Label _errorLabel;
        private readonly List<KeyValuePair<SignatureInput, SignatureInputControl>> _signControls = new List<KeyValuePair<SignatureInput, SignatureInputControl>>();

        #region Initialize
        /// <summary>
        /// Finds the signature fields of each custom dialog of the document: in the whole form, or,
        /// for a section (a page's copy of the header or footer), in that section, whose copies
        /// then stand for those fields.
        /// </summary>
        public void InitializeCustomDialogUtility(FormDocument formDoc, SectionElementBase section = null)
        {
            if (formDoc == null || formDoc.Form == null)
            {
                return;
            }

            foreach (CustomDialog customDialog in formDoc.Global.CustomDialogs.CustomDialogList)
            {
                if (section == null)
                {
                    customDialog.AssociatedSignatureInputs = FindSignatureInputs(customDialog, formDoc.Form.GetAllControls());
                    List<ControlBase> repeatControls = formDoc.Form.GetAllControls(formDoc.Form.Header.ControlList);
                    repeatControls.AddRange(formDoc.Form.GetAllControls(formDoc.Form.Footer.ControlList));
                    customDialog.IsContainsInRepeatSection = FindSignatureInputs(customDialog, repeatControls).Count > 0;
                }
                else
                {
                    foreach (SignatureInput sectionInput in FindSignatureInputs(customDialog, section.GetAllControls()))
                    {
                        customDialog.AssociatedSignatureInputs.RemoveAll(signInput => signInput.Id == sectionInput.Id);
                        customDialog.AssociatedSignatureInputs.Add(sectionInput);
                        customDialog.IsContainsInRepeatSection = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the signature fields of the custom dialogs an external group brings with it.
        /// </summary>
        public void InitializeCustomDialogUtility(ExternalGroup externalGroup)
        {
            foreach (CustomDialog customDialog in externalGroup.CustomDialogs.CustomDialogList)
            {
                customDialog.AssociatedSignatureInputs = FindSignatureInputs(customDialog, externalGroup.GetAllControls());
            }
        }

        /// <summary>
        /// The signature fields named in the dialog's comma-separated associated-control list, in
        /// the list's order.
        /// </summary>
        private static List<SignatureInput> FindSignatureInputs(CustomDialog customDialog, List<ControlBase> controls)
        {
            List<SignatureInput> signatureInputs = new List<SignatureInput>();
            foreach (string id in customDialog.AssociatedControl.Split(','))
            {
                SignatureInput found = controls.Find(control => control is SignatureInput && control.Id == id.Trim()) as SignatureInput;
                if (found != null && !signatureInputs.Contains(found))
                {
                    signatureInputs.Add(found);
                }
            }
            return signatureInputs;
        }
        #endregion

        #region Show
        /// <summary>
        /// Opens the dialog with one signature pad per signature field of the custom dialog,
        /// stacked (side by side for landscape input) with the dialog's control spacing, over the
        /// owner's window at the dialog's vertical alignment. A signed field shows its signature.
        /// </summary>
        public void ShowCustomDialog(CustomDialog customDialogElement, Control owerControl)
        {
            if (customDialogElement == null || !customDialogElement.UseCustomDialog || customDialogElement.AssociatedSignatureInputs.Count == 0)
            {
                return;
            }
            CloseDialog();

            FlowLayoutPanel signPanel = new FlowLayoutPanel();
            signPanel.FlowDirection = customDialogElement.LandscapeInput ? FlowDirection.LeftToRight : FlowDirection.TopDown;
            signPanel.WrapContents = false;
            signPanel.Dock = DockStyle.Fill;
            int spacing = Unit.Decimillimeter2Pixel(customDialogElement.ControlSpacing, 1, 0);

            bool signed = false;
            foreach (SignatureInput signInput in customDialogElement.AssociatedSignatureInputs)
            {
                PageViewBase pageView = GetHostControl(signInput) as PageViewBase;
                SignatureInputControl signControl = new SignatureInputControl();
                signControl.Size = Unit.Decimillimeter2Pixel(signInput.Size, pageView == null ? 1f : pageView.ZoomRate);
                signControl.Margin = new Padding(0, 0, spacing, spacing);
                signControl.PopupTitle = string.IsNullOrEmpty(signInput.AccessibleName) ? signInput.Id : signInput.AccessibleName;
                signControl.PopupTitleVisible = true;
                signControl.BackgroundColor = Color.White;
                signControl.VisibleBottom(false);
                if (!string.IsNullOrEmpty(signInput.Value))
                {
                    signControl.ResultImage = signInput.Base64StringToImage(signInput.Value);
                    signed = true;
                }
                SignatureInput target = signInput;
                signControl.OnOk += (sender, e) => SetSignatureValue(target, ((SignatureInputControl)sender).ResultImage);
                signControl.OnDelete += (sender, e) => SetSignatureValue(target, null);
                _signControls.Add(new KeyValuePair<SignatureInput, SignatureInputControl>(signInput, signControl));
                signPanel.Controls.Add(signControl);
            }

            _errorLabel = new Label { ForeColor = Color.Red, Dock = DockStyle.Bottom, Height = 20 };
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 34 };
            buttonPanel.Controls.Add(NewButton("확인", !signed, (s, e) => OkSignControl()));
            buttonPanel.Controls.Add(NewButton("취소", true, (s, e) => CancelSignControl()));
            buttonPanel.Controls.Add(NewButton("삭제", signed, (s, e) => DeleteSignControl()));
            buttonPanel.Controls.Add(NewButton("다시 쓰기", !signed, (s, e) => _signControls.ForEach(kp => kp.Value.RefreshSign())));

            _dialog = new Form();
            _dialog.Name = DialogName;
            _dialog.Text = customDialogElement.Name;
            _dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            _dialog.MinimizeBox = false;
            _dialog.MaximizeBox = false;
            _dialog.ShowInTaskbar = false;
            _dialog.StartPosition = FormStartPosition.Manual;
            _dialog.Controls.Add(signPanel);
            _dialog.Controls.Add(_errorLabel);
            _dialog.Controls.Add(buttonPanel);
            _dialog.ClientSize = new Size(Math.Max(signPanel.PreferredSize.Width, 400), signPanel.PreferredSize.Height + _errorLabel.Height + buttonPanel.Height);
            _dialog.FormClosed += (s, e) => ReleaseDialog();

            Form owner = owerControl == null ? null : owerControl.FindForm();
            _dialog.Owner = owner;
            _dialog.Show();
            _dialog.Location = GetDialogLocation(owner, _dialog.Size, customDialogElement.CustomDialogVerticalAlign);
        }

        private static Button NewButton(string text, bool enabled, EventHandler click)
        {
            Button button = new Button { Text = text, Enabled = enabled, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Centred horizontally over the owner's window, at its top, middle or bottom.
        /// </summary>
        private static Point GetDialogLocation(Form owner, Size size, ZalraRia.eForm.Base.ValueTypes.VerticalAlign verticalAlign)
        {
            Rectangle area = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            int y = area.Top + (area.Height - size.Height) / 2;
            if (verticalAlign == ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Top)
            {
                y = area.Top;
            }
            else if (verticalAlign == ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Bottom)
            {
                y = area.Bottom - size.Height;
            }
            return new Point(area.Left + (area.Width - size.Width) / 2, Math.Max(area.Top, y));
        }
        #endregion

        #region Sign OK, cancel and delete
        /// <summary>
        /// Takes every signature of the open dialog and closes it. When one is missing, the
        /// dialog stays open with the message and nothing is taken. Without an open dialog there
        /// is nothing to refuse.
        /// </summary>
        public bool OkSignControl()
        {
            if (_dialog == null)
            {
                return true;
            }

            foreach (KeyValuePair<SignatureInput, SignatureInputControl> kp in _signControls)
            {
                // True means the signature was refused.
                if (kp.Value.OkSignCustomdialog())
                {
                    _errorLabel.Text = (kp.Value.PopupTitle + " 서명이 누락 되었습니다.").Trim();
                    return false;
                }
            }
            foreach (KeyValuePair<SignatureInput, SignatureInputControl> kp in _signControls)
            {
                kp.Value.OkInvokeSignCustomdialog();
            }
            CloseDialog();
            return true;
        }

        public void CancelSignControl()
        {
            foreach (KeyValuePair<SignatureInput, SignatureInputControl> kp in _signControls)
            {
                kp.Value.CancelInvokeSignCustomdialog();
            }
            CloseDialog();
        }

        private void DeleteSignControl()
        {
            foreach (KeyValuePair<SignatureInput, SignatureInputControl> kp in _signControls)
            {
                if (kp.Value.ResultImage != null)
                {
                    kp.Value.DeleteInvokeSignCustomdialog();
                }
            }
            CloseDialog();
        }

        /// <summary>
        /// Stores the signature image as the field's value (a PNG data URI), or clears it.
        /// </summary>
        private static void SetSignatureValue(SignatureInput signInput, Image image)
        {
            string value = string.Empty;
            if (image != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream, ImageFormat.Png);
                    value = signInput.ImageToBase64String(stream.ToArray(), ImageFormat.Png);
                }
            }
            signInput.Value = value;
            Control host = GetHostControl(signInput);
            if (host != null)
            {
                host.Invalidate();
            }
        }

        private static Control GetHostControl(SignatureInput signInput)
        {
            SectionElementBase section = ControlBase.GetSection(signInput);
            return section == null ? null : section.GetHostControl();
        }

        private void CloseDialog()
        {
            if (_dialog != null)
            {
                _dialog.Close();
            }
            ReleaseDialog();
        }

        private void ReleaseDialog()
        {
            _signControls.Clear();
            _dialog = null;
        }
        #endregion
    }
}
