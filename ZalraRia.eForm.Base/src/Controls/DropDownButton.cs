/*
 * A Button subclass paints a filled downward triangle near its right edge and, when
 * ShowContextMenuStrip is called, opens a menu listing the ItemText of each item passed to
 * SetItem. Clicking a menu entry stores the item whose text matches in SelectedItem. Both clicking
 * and closing the menu go through OnLostFocus, which resets the painted state. ButtonStateMode is
 * shared by ShowContextMenuStrip, OnLostFocus, OnMouseUp and OnPaint: Pressed makes OnPaint add a
 * translucent overlay, and Normal leaves only the triangle. SetItem must come before
 * ShowContextMenuStrip, because the menu is rebuilt from the current list on every call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CLIP.eForm.UI.Parts;
using CLIP.eForm.UI.Parts.DropDown;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// GdRemodelComboboxで内部的に使われるボタンのクラス
    /// 下矢印ボタンとして動作する。
    /// </summary>
    class DropDownButton : Button
    {
        /// <summary>
        /// 拡大比率
        /// </summary>
        private float _scale;

        /// <summary>
        /// return eForm item list
        /// </summary>
        private System.Collections.Generic.List<Item> ItemList = new System.Collections.Generic.List<Item>();

        /// <summary>
        /// 選択された値を返す
        /// </summary>
        public Item SelectedItem { get; set; }

        /// <summary>
        /// ボタンの状態を格納する
        /// </summary>
        private System.Windows.Forms.VisualStyles.PushButtonState ButtonStateMode = System.Windows.Forms.VisualStyles.PushButtonState.Normal;

        /// <summary>
        /// 拡大比率を設定する
        /// </summary>
        public float Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        /// <summary>
        /// ボタン位置の設定
        /// </summary>
        /// <param name="location">位置Point</param>
        public void SetLocation(Point location)
        {
            // Shifts one pixel up and left, so (10, 20) becomes (9, 19).
            Location = new Point(location.X - 1, location.Y - 1);
        }

        /// <summary>
        /// ボタンサイズの設定
        /// </summary>
        /// <param name="size"></param>
        public void SetSize(Size size)
        {
            // The width shrinks by one and the height grows by four, so 80x20 becomes 79x24.
            Size = new Size(size.Width - 1, size.Height + 4);
        }

        public void SetItem(List<Item> items)
        {
            // Keeps the caller's list reference rather than a copy, so later changes to that list
            // appear the next time the menu is built.
            ItemList = items;
        }
  
        private void SplitMenuStripClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Routing through OnLostFocus puts ButtonStateMode back to Normal, whichever way the
            // menu closes.
            OnLostFocus(e);
        }

        private void SplitMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem clickedItem = e.ClickedItem;

	        // The loop has no break, so if several items share the clicked text, the last one
	        // wins. If nothing matches, SelectedItem keeps its previous value.
	        for (int i = 0; i < ItemList.Count; i++)
	        {


                if (ItemList[i].ItemText.Equals(clickedItem.Text))
                {
                    SelectedItem = ItemList[i];
                }

            }

            // Resets the pressed state after a click, just as closing the menu does.
            OnLostFocus(null);
        }

        protected override void WndProc(ref Message m)
        {

            base.WndProc(ref m);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DropDownButton()
        {
        }

        /// <summary>
        /// フォーカスを失った時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            ButtonStateMode = System.Windows.Forms.VisualStyles.PushButtonState.Normal;

            base.OnLostFocus(e);
        }

        /// <summary>
        /// コンテキストメニューストリップの表示
        /// </summary>
        public void ShowContextMenuStrip()
        {
            // Takes focus first so that a later loss of focus can clear the Pressed state set
            // below.
            this.Focus();

            // Pressed makes OnPaint draw the darkened overlay while the menu is open.
            ButtonStateMode = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;

            var contextMenuStrip = new TabpointContextMenuStrip();

	        //  リストアイテムの追加
	        for (int i = 0, cnt = ItemList.Count; i < cnt; i++)
	        {
                Item itemList = ItemList[i];
                contextMenuStrip.Items.Add(itemList.ItemText);

                contextMenuStrip.Items[i].AutoSize = true;
                contextMenuStrip.Items[i].Font = this.Font;

                // Each row height scales with the font size; for example, 9 * 254 / 96 = 23.81,
                // which rounds to 24 pixels.
                contextMenuStrip.Items[i].Height = (int)Math.Round(this.Font.Size * 254.0F / 96.0F);
	        }

            var fontheight = (int)Math.Round(this.Font.Size * 254.0F / 96.0F);

            contextMenuStrip.Closing += SplitMenuStripClosing;
            contextMenuStrip.ItemClicked += SplitMenuStripItemClicked;

            // Replaces any menu assigned by an earlier call with this newly built one.
            ContextMenuStrip = contextMenuStrip;
            ContextMenuStrip.MaximumSize = new Size(1000, 400);

            // StripのShowは親コントロールのサイズに強く依存するので、値を直接指定する
            ContextMenuStrip.Show(this, new System.Drawing.Point(0, Height),
                ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// ペイント
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            // The base button is painted first so that the triangle and the overlay are drawn on
            // top of it.
            base.OnPaint(pevent);

            Graphics g = pevent.Graphics;

            DefalutBackground(g);

            if (ButtonStateMode == System.Windows.Forms.VisualStyles.PushButtonState.Pressed)
            {
                DrawBackgroundButtonDown(g);
            }
        }


        /// <summary>
        /// 押下時の背景を描く
        /// </summary>
        /// <param name="g"></param>
        private void DrawBackgroundButtonDown(Graphics g)
        {

            // The overlay is inset by one pixel on every side, so a 20x24 button gets a rectangle
            // at (1, 1) of size 18x22.
            int xp = 1;

            int yp = 1;

            int xsize = Width - 2;

            int ysize = Height - 2;

            // An alpha of 40 out of 255 lets the button show through as a faint blue tint.
            var b = new SolidBrush(Color.FromArgb(40, 0, 0, 100));

            // 長方形を描く
            g.FillRectangle(b, xp, yp, xsize, ysize);

            b.Dispose();
        }

        /// <summary>
        /// DrawTriangle
        /// </summary>
        /// <param name="g">G</param>
        /// <param name="backColor">背景色</param>
        /// <param name="penColor">線色</param>
        /// <param name="rectangle">矢印部分矩形</param>
        private void DrawTriangle(Graphics g, Color backColor, Color penColor, RectangleF rectangle)
        {
            // 頂点の座標を指定
            PointF pf1 = new PointF(rectangle.X, rectangle.Y);
            PointF pf2 = new PointF(rectangle.X + rectangle.Width, rectangle.Y);
            // The two top corners plus a bottom-centre apex give a triangle that points downward.
            PointF pf3 = new PointF(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height);


            PointF[] pfs = new PointF[] { pf1, pf2, pf3 };

            using (SolidBrush solidBrush = new SolidBrush(backColor))
            {
                //アンチエイリアスの設定をする
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                g.FillPolygon(solidBrush, pfs);

                //アンチエイリアスのオフ
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            }

            // SmoothingMode is restored to Default above so that later drawing on the same
            // Graphics is not antialiased.
            return;
        }

        public double GetZoomScale()
        {
            return 1;
        }

        /// <summary>
        /// デフォルトの背景色
        /// </summary>
        /// <param name="g"></param>
        private void DefalutBackground(Graphics g)
        {
            // Both widths come from Unit.Decimillimeter2Pixel at the current Scale. Width1 is the
            // strip the arrow sits in, and Width2 is the arrow's size.
            float Width1 = Unit.Decimillimeter2Pixel(50, Scale);

            float Width2 = Unit.Decimillimeter2Pixel(25, Scale);

            // Centres the arrow inside a Width1-wide strip ending two pixels from the right edge.
            // With Width 30, Width1 20 and Width2 10, x = 30 - 2 - 20 + 5 = 13.
            float x = this.Width - 2 - Width1 + (Width1 - Width2) / 2;
 
            // Centres the arrow vertically in Height - 2; with Height 24 and Width2 10, y = 6.
            float y = (this.Height - 2 - Width2) / 2;

            RectangleF rect = new RectangleF(x, y, Width2, Width2);

            // 三角形を描く
            DrawTriangle(g, Color.Black, Color.Black, rect);
        }

        /// <summary>
        /// マウスの押しリリース時
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Releasing the mouse clears the Pressed overlay on the next paint.
            ButtonStateMode = System.Windows.Forms.VisualStyles.PushButtonState.Normal;

            base.OnMouseUp(mevent);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }
    }
}
