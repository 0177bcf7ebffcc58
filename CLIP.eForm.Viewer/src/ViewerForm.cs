using System;
using System.IO;
using System.Windows.Forms;
using ZalraRia.eForm.Base;

namespace CLIP.eForm.Viewer
{
    /// <summary>
    /// The viewer window: a tool bar for paging, pen drawing, direct signing and saving above the
    /// page host.
    /// </summary>
    public class ViewerForm : Form
    {
        private ViewerHost _host = new ViewerHost();
        private ToolStrip _toolStrip = new ToolStrip();
        private ToolStripButton _btnPrev = new ToolStripButton("◀ 이전");
        private ToolStripLabel _lblPage = new ToolStripLabel();
        private ToolStripButton _btnNext = new ToolStripButton("다음 ▶");
        private ToolStripButton _btnPen = new ToolStripButton("펜") { CheckOnClick = true };
        private ToolStripButton _btnPenRemove = new ToolStripButton("펜 지우기");
        private ToolStripButton _btnDirectSign = new ToolStripButton("직접 서명") { CheckOnClick = true };
        private ToolStripButton _btnSave = new ToolStripButton("저장");
        private ToolStripButton _btnImage = new ToolStripButton("이미지 저장");
        private StatusStrip _statusStrip = new StatusStrip();
        private ToolStripStatusLabel _lblStatus = new ToolStripStatusLabel();

        public ViewerForm()
        {
            this.Text = "CLIP e-Form Viewer";
            this.Size = new System.Drawing.Size(900, 860);
            _host.Dock = DockStyle.Fill;
            _toolStrip.Items.AddRange(new ToolStripItem[] { _btnPrev, _lblPage, _btnNext, new ToolStripSeparator(),
                _btnPen, _btnPenRemove, _btnDirectSign, new ToolStripSeparator(), _btnSave, _btnImage });
            _statusStrip.Items.Add(_lblStatus);
            this.Controls.Add(_host);
            this.Controls.Add(_toolStrip);
            this.Controls.Add(_statusStrip);

            _btnPrev.Click += (s, e) => _host.MovePage(_host.CurrentPageIndex - 1);
            _btnNext.Click += (s, e) => _host.MovePage(_host.CurrentPageIndex + 1);
            _btnPen.CheckedChanged += (s, e) => _host.IsDrawMode = _btnPen.Checked;
            _btnPenRemove.Click += (s, e) => _host.RemoveLastDrawing();
            _btnDirectSign.CheckedChanged += (s, e) => SetDirectSignatureMode(_btnDirectSign.Checked);
            _btnSave.Click += (s, e) => SaveAs("data.xml", "XML|*.xml", path => ShowSaveResult(_host.SaveData(path), path));
            _btnImage.Click += (s, e) => SaveAs("page" + _host.CurrentPageIndex + ".png", "PNG|*.png", path => { _host.SavePageImage(path); ShowSaveResult(null, path); });
            _host.StateChanged += (s, e) => UpdateUI();
        }

        public ViewerHost Host
        {
            get { return _host; }
        }

        private void UpdateUI()
        {
            _lblPage.Text = _host.CurrentPageIndex + " / " + _host.PageCount;
            _btnPrev.Enabled = _host.CurrentPageIndex > 1;
            _btnNext.Enabled = _host.CurrentPageIndex < _host.PageCount;
            _btnPenRemove.Enabled = _host.IsPenRemoveEnable;
            _lblStatus.Text = _host.FocusedControlId + " " + _host.LastPopupEvent;
        }

        /// <summary>
        /// In direct signing, a pen stroke over a signature field signs it on the page.
        /// </summary>
        private void SetDirectSignatureMode(bool on)
        {
            foreach (Control control in _host.Controls)
            {
                PageView pageView = control as PageView;
                if (pageView != null)
                {
                    pageView.IsDirectSignatureMode = on;
                }
            }
        }

        private void SaveAs(string fileName, string filter, Action<string> save)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = fileName;
                dialog.Filter = filter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    save(dialog.FileName);
                }
            }
        }

        private void ShowSaveResult(string error, string path)
        {
            if (error != null)
            {
                new TabPointMessageBox("알림", error, MessageBoxIcon.Warning).ShowDialog(this);
                return;
            }
            _lblStatus.Text = "저장했습니다: " + Path.GetFullPath(path);
        }

        /// <summary>
        /// Mono disables the window while a modal dialog (a file dialog, a message box, 006's
        /// dialogs) is shown, which leaves no control with the keyboard focus once it closes, so
        /// no key would reach ProcessCmdKey: the shown page takes the focus again when the window
        /// is enabled again.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled && _host.CurrentPageView != null)
            {
                _host.CurrentPageView.Focus();
            }
        }

        /// <summary>
        /// Tab and Shift+Tab move through the input order of the page, the arrow keys move inside
        /// the focused group (Space ticks a check box), Page Up and Page Down move between pages.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            PageView pageView = _host.CurrentPageView;
            if (pageView != null && !_host.IsDrawMode)
            {
                switch (keyData)
                {
                    case Keys.Tab:
                        pageView.TabKeyProcessForInputSequence();
                        return true;
                    case Keys.Shift | Keys.Tab:
                        pageView.ShiftTabKeyProcessForInputSequence();
                        return true;
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Space:
                        if (pageView.KeyProcessForInputSequence(keyData))
                        {
                            return true;
                        }
                        break;
                    case Keys.PageUp:
                        _host.MovePage(_host.CurrentPageIndex - 1);
                        return true;
                    case Keys.PageDown:
                        _host.MovePage(_host.CurrentPageIndex + 1);
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
