/*
 * A pop-up form sizes itself from its items, font and title, caps that size at half the page, and
 * moves into a client rectangle just before it is shown. The font, title, item and page-size
 * setters each recompute the size through FitSize, so they can be called in any order. A mouse
 * click or Enter reaches SelectAndClose, which sets DialogResult to OK. Escape clears the
 * selection, so SelectedItem reads null afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CLIP.eForm.UI.Parts.DropDown
{
    /// <summary>
    /// Pop-up list of a drop-down: a title and the items, one per row. Clicking an item (or
    /// pressing Enter on it) selects it and closes the pop-up; Escape closes it without a choice.
    /// When it may close on an outside click it closes as soon as it loses activation. It is kept
    /// inside the given client area.
    /// </summary>
    public class DropDownPopup : Form
    {
        /// <summary>
        /// Caps the list height: with more than 10 items the list scrolls instead of the pop-up
        /// growing.
        /// </summary>
        private const int MaxVisibleRows = 10;

        /// <summary>
        /// An empty rectangle turns the clamping in KeepInClientArea off.
        /// </summary>
        private readonly Rectangle _clientRect;
        private readonly bool _closeOnOutsideClick;
        private readonly Label _titleLabel = new Label();
        private readonly ListBox _listBox = new ListBox();
        /// <summary>
        /// Size.Empty means no page size was given, so FitSize applies no half-page cap.
        /// </summary>
        private Size _pageSize = Size.Empty;

        public DropDownPopup(Rectangle clientRect, bool closeOnOutsideClick)
        {
            _clientRect = clientRect;
            _closeOnOutsideClick = closeOnOutsideClick;

            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            // A manual start position keeps the Location set by the caller, which KeepInClientArea
            // then adjusts.
            StartPosition = FormStartPosition.Manual;
            // KeyPreview sends Escape and Enter to OnKeyDown even while the list box has focus.
            KeyPreview = true;
            BackColor = Color.White;

            _titleLabel.Dock = DockStyle.Top;
            _titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            _titleLabel.Padding = new Padding(4, 0, 0, 0);
            _titleLabel.Visible = false;

            _listBox.Dock = DockStyle.Fill;
            _listBox.BorderStyle = BorderStyle.None;
            // With IntegralHeight off, the list fills the height FitSize computes instead of
            // snapping to whole rows.
            _listBox.IntegralHeight = false;
            // IndexFromPoint gives -1 for a click below the last item, and SelectAndClose ignores
            // it.
            _listBox.MouseClick += (s, e) => SelectAndClose(_listBox.IndexFromPoint(e.Location));

            // The list is added before the title because docking runs in reverse order of adding.
            // The top-docked title takes its strip first, and the list fills the rest.
            Controls.Add(_listBox);
            Controls.Add(_titleLabel);
        }

        /// <summary>
        /// Size of the page on screen; the pop-up is at most half as wide and high.
        /// </summary>
        public Size PageSize
        {
            set
            {
                _pageSize = value;
                FitSize();
            }
        }

        public string PopupTitle
        {
            set
            {
                _titleLabel.Text = value;
                // A null or empty title hides the label, so FitSize leaves its height out.
                _titleLabel.Visible = !string.IsNullOrEmpty(value);
                FitSize();
            }
        }

        public Item SelectedItem
        {
            get { return _listBox.SelectedItem as Item; }
            set { _listBox.SelectedItem = value; }
        }

        public void SetItem(List<Item> items)
        {
            _listBox.Items.Clear();
            foreach (Item item in items)
                _listBox.Items.Add(item);
            FitSize();
        }

        public void SetFont(Font font)
        {
            _listBox.Font = font;
            _titleLabel.Font = new Font(font, FontStyle.Bold);
            // The title gets 8 pixels of room and each row 4. A 12-pixel font gives a 20-pixel
            // title and 16-pixel rows, which FitSize uses.
            _titleLabel.Height = font.Height + 8;
            _listBox.ItemHeight = font.Height + 4;
            FitSize();
        }

        /// <summary>
        /// Applies the page view's drop-down list style: a JSON object whose "background-color"
        /// and "border-color" (as in the check and radio icon styles) colour the list and the title.
        /// </summary>
        public void SetStyle(string styleJson)
        {
            if (string.IsNullOrEmpty(styleJson))
                return;
            Dictionary<string, object> style;
            // Text that fastJSON cannot parse, or that is not a JSON object, leaves the colours
            // unchanged.
            try
            {
                style = fastJSON.JSON.Parse(styleJson) as Dictionary<string, object>;
            }
            catch (Exception)
            {
                return;
            }
            if (style == null)
                return;
            object color;
            // Values that are not strings are skipped. ColorTranslator.FromHtml accepts names such
            // as "red" and hex such as "#FFEECC".
            if (style.TryGetValue("background-color", out color) && color is string)
                _listBox.BackColor = BackColor = ColorTranslator.FromHtml((string)color);
            if (style.TryGetValue("border-color", out color) && color is string)
                _titleLabel.BackColor = ColorTranslator.FromHtml((string)color);
        }

        /// <summary>
        /// This hides Form.ShowDialog so that the position is clamped first. A call made through a
        /// Form reference skips the clamp.
        /// </summary>
        public new void ShowDialog()
        {
            KeepInClientArea();
            base.ShowDialog();
        }

        public new void Show()
        {
            KeepInClientArea();
            base.Show();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Any loss of activation, such as a click in another window, closes the pop-up without
            // setting OK.
            if (_closeOnOutsideClick)
                Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                // Clearing the index makes SelectedItem null, so the owner sees no choice.
                _listBox.SelectedIndex = -1;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter with nothing highlighted passes -1 and leaves the pop-up open.
                SelectAndClose(_listBox.SelectedIndex);
            }
        }

        private void SelectAndClose(int index)
        {
            if (index < 0)
                return;
            _listBox.SelectedIndex = index;
            // Setting DialogResult ends a modal ShowDialog, and Close also closes a pop-up opened
            // with Show.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FitSize()
        {
            // The row count runs from 1 to 10, so an empty list still keeps one row of height.
            int rows = Math.Max(1, Math.Min(MaxVisibleRows, _listBox.Items.Count));
            // The width is at least 200 and grows to the widest item text plus 24. For example,
            // text measuring 250 gives 274.
            int width = 200;
            using (Graphics g = _listBox.CreateGraphics())
            {
                foreach (Item item in _listBox.Items)
                    width = Math.Max(width, (int)g.MeasureString(item.ItemText, _listBox.Font).Width + 24);
            }
            // For example, 3 items with ItemHeight 16 and a visible 20-pixel title give 3×16+20 =
            // 68.
            int height = rows * _listBox.ItemHeight + (_titleLabel.Visible ? _titleLabel.Height : 0);
            if (_pageSize != Size.Empty)
            {
                // The half-page cap is never below 100 wide or one row high. For example, an
                // 800×400 page caps the pop-up at 400×200.
                width = Math.Min(width, Math.Max(100, _pageSize.Width / 2));
                height = Math.Min(height, Math.Max(_listBox.ItemHeight, _pageSize.Height / 2));
            }
            ClientSize = new Size(width, height);
        }

        private void KeepInClientArea()
        {
            if (_clientRect.IsEmpty)
                return;
            // Each axis is clamped. With an area from 0 to 1000, Left 900 and Width 300, x becomes
            // min(900, 700) = 700. A pop-up wider than the area keeps its left edge at the area's
            // Left.
            int x = Math.Max(_clientRect.Left, Math.Min(Left, _clientRect.Right - Width));
            int y = Math.Max(_clientRect.Top, Math.Min(Top, _clientRect.Bottom - Height));
            Location = new Point(x, y);
        }
    }
}
