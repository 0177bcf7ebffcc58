/*
 * Small button strip (reset, delete, ok, close) attached to a SignatureInputPanel for capturing a
 * signature. The ok, close and delete paths share one sequence. When a handler is attached, they
 * detach this strip from its parent and raise OnOk, OnCancel or OnDelete with SignPanel as sender.
 * They then remove the panel and stop its timer only if a parent is still present, and finally
 * dispose this strip. isModify, fixed at construction, decides on each resize whether ok or delete
 * is offered, and ok passes only after CheckValidSign counts enough drawn points.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZalraRia.eForm.Base.Properties;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace ZalraRia.eForm.Base.Controls {
    public class SignatureInputExpandControl : UserControl {
        private IContainer components;

        private const int buttonGap = 2;
        private const int buttonWidth = 22;
        private const int buttonHeight = 20;        

        /// <summary>
        /// Must be set before ok is used, because CheckValidSign reads its ListDrawingGrInfo
        /// without a null check.
        /// </summary>
        public SignatureInputPanel SignPanel;

        public string SignatureMissingMsg { set { this._signatureMissingMsg = value; } }

        private TabpointButton _tabpointBtnInitialize;
        private TabpointButton _tabpointBtnDel;
        private TabpointButton _tabpointBtnClose;
        private TabpointButton _tabpointBtnOk;
        private bool _isModify;
        private bool _validationCheckUseOfSignature;

        public event EventHandler OnOk;
        public event EventHandler OnCancel;
        public event EventHandler OnResign;
        public event EventHandler OnDelete;
        private string _signatureMissingMsg = "서명이 누락 되었습니다.";

        public int MinHeight {
            get {
                return buttonHeight;
            }
        }

        /// <summary>
        /// Sum of all four widths and three gaps regardless of visibility; with 22-pixel buttons
        /// this is 4 × 22 + 3 × 2 = 94.
        /// </summary>
        public int MinWidth {
            get {
                return (_tabpointBtnInitialize.Width) + buttonGap + (_tabpointBtnDel.Width) + buttonGap + (_tabpointBtnOk.Width) + buttonGap + (_tabpointBtnClose.Width);
            }
        }

        public bool ValidationCheckUseOfSignature {
            get {
                return this._validationCheckUseOfSignature;
            }
            set {
                this._validationCheckUseOfSignature = value;
            }
        }

        /// <summary>
        /// The resize handler is attached after InitializeComponent, so the initial size set there
        /// does not run it; the layout first applies on the next size change.
        /// </summary>
        public SignatureInputExpandControl( bool isModify) {
            InitializeComponent();

            this._isModify = isModify;
            this.BackColor = Color.LightGray;

            this.SizeChanged += SignatureInputExpandControl_SizeChanged;        
        }

        /// <summary>
        /// Leaves only the delete button visible. The resize handler never shows these three again,
        /// but when isModify is false it hides delete on every resize.
        /// </summary>
        public void SetDeleteMode() {
            this._tabpointBtnInitialize.Visible = false;
            this._tabpointBtnOk.Visible = false;
            this._tabpointBtnClose.Visible = false;
        }

        /// <summary>
        /// Every resize disables reset again until DrawingPanel_OnDrowing re-enables it. Setting
        /// Height to 20 inside the handler can raise SizeChanged once more, which then finds the
        /// height already at 20. At width 103, close sits at x = 81 and ok at 81 - 22 - 2 = 57.
        /// </summary>
        private void SignatureInputExpandControl_SizeChanged( object sender, EventArgs e ) {            
            this._tabpointBtnInitialize.Enabled = false;

            if(this._isModify) {
                this._tabpointBtnOk.Visible = false;
                this._tabpointBtnDel.Visible = true;
            }
            else {
                this._tabpointBtnDel.Visible = false;
            }            
            this.Height = buttonHeight;

            this._tabpointBtnInitialize.SetBounds( 0, 0, buttonWidth, buttonHeight );
            this._tabpointBtnDel.SetBounds( this._tabpointBtnInitialize.Width + buttonGap, 0, buttonWidth, buttonHeight );
            this._tabpointBtnClose.SetBounds( this.Bounds.Width - buttonWidth, 0, buttonWidth, buttonHeight );
            this._tabpointBtnOk.SetBounds( this._tabpointBtnClose.Bounds.X - buttonWidth - buttonGap, 0, buttonWidth, buttonHeight );
        }

        public void DrawingPanel_OnDrowing( object sender, EventArgs e ) {
            // Reset becomes clickable only for a new signature, and only once the panel reports at
            // least one path; senders other than a SignatureInputPanel are ignored.
            if ( !this._isModify ) {
                var signPanel = sender as SignatureInputPanel;
                if ( signPanel != null && signPanel.ListDrawingGrInfo.Count > 0 ) {
                    this._tabpointBtnInitialize.Enabled = true;
                }
            }
        }

        // 전체 화면 제어 UI 최소화 및 화면 영역을 줄이는 등 동적 조작시 X버튼 클릭 처리 
        public void CancelSignControl() {
            this._tabpointBtnClose_Click(null, null);
        }

        private void _tabpointBtnClose_Click( object sender, EventArgs e ) {
            // With a handler attached and a parent present, this strip is removed first, so Parent
            // is null below and the panel removal and timer stop are skipped. Those steps run only
            // when no OnCancel handler is attached.
            if ( OnCancel != null ) {
                Control SignedParentDocCtrl = Parent;
                if ( Parent != null ) {
                    Parent.Controls.Remove( this );
                    SignedParentDocCtrl.Focus();
                }

                OnCancel( SignPanel, new EventArgs() );
            }

            if ( Parent != null ) {
                if ( SignPanel != null ) {
                    SignPanel.RunRedLineTimer( false );
                }
                Parent.Controls.Remove( SignPanel );
            }

            // Disposes on every path, so the strip cannot be reused after closing.
            this.Dispose();
        }

        /// <summary>
        /// Returns true only when validation failed and the strip stays open. False means the strip
        /// was closed, either as a cancel because ok is hidden or after an accepted signature.
        /// </summary>
        public bool OkSignControl() {
            if ( !this._tabpointBtnOk.Visible ) {
                this._tabpointBtnClose_Click(null, null);
                return false;
            }

            if ( this.CheckValidSign() ) {
                if ( OnOk != null ) {
                    Control SignedParentDocCtrl = Parent;
                    if ( Parent != null ) {
                        Parent.Controls.Remove( this );
                        SignedParentDocCtrl.Focus();
                    }

                    OnOk( SignPanel, new EventArgs() );
                }

                if ( Parent != null ) {
                    if ( SignPanel != null ) {
                        SignPanel.RunRedLineTimer( false );
                    }
                    Parent.Controls.Remove( SignPanel );
                }

                this.Dispose();

                return false;
            }

            return true;
        }

        private void _tabpointBtnOk_Click( object sender, EventArgs e ) {
            // Same sequence as the accepted path of OkSignControl; a failed check keeps the strip
            // open after the message box.
            if ( this.CheckValidSign() ) {
                if ( OnOk != null ) {
                    Control SignedParentDocCtrl = Parent;
                    if ( Parent != null ) {
                        Parent.Controls.Remove( this );
                        SignedParentDocCtrl.Focus();
                    }

                    OnOk( SignPanel, new EventArgs() );
                }

                if ( Parent != null ) {
                    if ( SignPanel != null ) {
                        SignPanel.RunRedLineTimer( false );
                    }
                    Parent.Controls.Remove( SignPanel );
                }

                this.Dispose();
            }
        }

        private void _tabpointBtnDel_Click( object sender, EventArgs e ) {
            // Deletion needs no validation and follows the same detach, raise and dispose sequence
            // as close.
            if ( OnDelete != null ) {
                Control SignedParentDocCtrl = this.Parent;
                if ( this.Parent != null ) {
                    this.Parent.Controls.Remove( this );
                    SignedParentDocCtrl.Focus();
                }

                OnDelete( this.SignPanel, new EventArgs() );
            }

            if ( Parent != null ) {
                if ( SignPanel != null ) {
                    SignPanel.RunRedLineTimer( false );
                }
                Parent.Controls.Remove( SignPanel );
            }

            this.Dispose();
        }

        private void _tabpointBtnInitialize_Click( object sender, EventArgs e ) {
            // Disabled before raising OnResign, and it stays disabled until the panel reports a
            // new path.
            this._tabpointBtnInitialize.Enabled = false;
            if ( OnResign != null ) {
                OnResign( this.SignPanel, new EventArgs() );
            }
        }

        /// <summary>
        /// Counts points over all drawn paths; strict mode needs at least 10, otherwise 2. Paths of
        /// 4 and 5 points total 9, which passes without the flag and fails with it. A failure shows
        /// a modal message owned by this strip.
        /// </summary>
        private bool CheckValidSign() {
            int drawingDataCnt = 0;
            foreach ( GraphicsPath gp in this.SignPanel.ListDrawingGrInfo ) {
                drawingDataCnt += gp.PathData.Points.Length;
            }

            if ( this._validationCheckUseOfSignature ) {
                if ( drawingDataCnt < 10 ) {
                    TabPointMessageBox MsgDelRow = new TabPointMessageBox("확인", this._signatureMissingMsg , MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                    MsgDelRow.ShowDialog(this);
                    return false;
                }
            }
            else {
                if ( drawingDataCnt < 2 ) {
                    TabPointMessageBox MsgDelRow = new TabPointMessageBox("확인", this._signatureMissingMsg, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                    MsgDelRow.ShowDialog(this);
                    return false;
                }
            }

            return true;
        }

        protected override void Dispose( bool disposing ) {
            if ( disposing && this.components != null ) {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Ok and close dock right, delete and reset dock left, each 22 by 21; the resize handler
        /// later sets height 20 and explicit bounds.
        /// </summary>
        private void InitializeComponent() {
            this._tabpointBtnOk = new TabpointButton();
            this._tabpointBtnClose = new TabpointButton();
            this._tabpointBtnDel = new TabpointButton();
            this._tabpointBtnInitialize = new TabpointButton();
            this.SuspendLayout();            
            // 
            // _tabpointBtnOk
            // 
            this._tabpointBtnOk.BackgroundImage = Resources.check_32;
            this._tabpointBtnOk.BackgroundImageLayout = ImageLayout.Zoom;
            this._tabpointBtnOk.Dock = DockStyle.Right;
            this._tabpointBtnOk.Font = new Font( "맑은 고딕", 7.875F, FontStyle.Regular, GraphicsUnit.Point, ( (Byte) ( 129 ) ) );
            this._tabpointBtnOk.Location = new Point( 59, 0 );
            this._tabpointBtnOk.Margin = new Padding( 2 );
            this._tabpointBtnOk.Name = "_tabpointBtnOk";
            this._tabpointBtnOk.Size = new Size( buttonWidth, 21 );
            this._tabpointBtnOk.TabIndex = 3;    
            this._tabpointBtnOk.UseVisualStyleBackColor = true;
            this._tabpointBtnOk.Click += new EventHandler( this._tabpointBtnOk_Click );
            // 
            // _tabpointBtnClose
            // 
            this._tabpointBtnClose.BackgroundImage = Resources.Close_32;
            this._tabpointBtnClose.BackgroundImageLayout = ImageLayout.Zoom;
            this._tabpointBtnClose.Dock = DockStyle.Right;
            this._tabpointBtnClose.Font = new Font( "맑은 고딕", 7.875F, FontStyle.Regular, GraphicsUnit.Point, ( (Byte) ( 129 ) ) );
            this._tabpointBtnClose.Location = new Point( 81, 0 );
            this._tabpointBtnClose.Margin = new Padding( 2 );
            this._tabpointBtnClose.Name = "_tabpointBtnClose";
            this._tabpointBtnClose.Size = new Size( buttonWidth, 21 );
            this._tabpointBtnClose.TabIndex = 2;
            this._tabpointBtnClose.UseVisualStyleBackColor = true;
            this._tabpointBtnClose.Click += new EventHandler( this._tabpointBtnClose_Click );
            // 
            // _tabpointBtnDel
            // 
            this._tabpointBtnDel.BackgroundImage = Resources.DeleteRed_32;
            this._tabpointBtnDel.BackgroundImageLayout = ImageLayout.Zoom;
            this._tabpointBtnDel.Dock = DockStyle.Left;
            this._tabpointBtnDel.Font = new Font( "맑은 고딕", 7.875F, FontStyle.Regular, GraphicsUnit.Point, ( (Byte) ( 129 ) ) );
            this._tabpointBtnDel.Location = new Point( buttonWidth, 0 );
            this._tabpointBtnDel.Margin = new Padding( 2 );
            this._tabpointBtnDel.Name = "_tabpointBtnDel";
            this._tabpointBtnDel.Size = new Size( buttonWidth, 21 );
            this._tabpointBtnDel.TabIndex = 1;
            this._tabpointBtnDel.UseVisualStyleBackColor = true;
            this._tabpointBtnDel.Click += new EventHandler( this._tabpointBtnDel_Click );
            // 
            // _tabpointBtnInitialize
            // 
            this._tabpointBtnInitialize.BackgroundImage = Resources.refresh_32;
            this._tabpointBtnInitialize.BackgroundImageLayout = ImageLayout.Stretch;
            this._tabpointBtnInitialize.Dock = DockStyle.Left;
            this._tabpointBtnInitialize.Font = new Font( "맑은 고딕", 7.875F, FontStyle.Regular, GraphicsUnit.Point, ( (Byte) ( 129 ) ) );
            this._tabpointBtnInitialize.Location = new Point( 0, 0 );
            this._tabpointBtnInitialize.Margin = new Padding( 2 );
            this._tabpointBtnInitialize.Name = "_tabpointBtnInitialize";
            this._tabpointBtnInitialize.Size = new Size( buttonWidth, 21 );
            this._tabpointBtnInitialize.TabIndex = 0;
            this._tabpointBtnInitialize.UseVisualStyleBackColor = true;
            this._tabpointBtnInitialize.Click += new EventHandler( this._tabpointBtnInitialize_Click );
            // 
            // SignatureInputExpandControl
            // 
            this.AutoScaleDimensions = new SizeF( 7F, 12F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this._tabpointBtnOk );
            this.Controls.Add( this._tabpointBtnClose );
            this.Controls.Add( this._tabpointBtnDel );
            this.Controls.Add( this._tabpointBtnInitialize );
            this.Margin = new Padding( 2 );
            this.Name = "SignatureInputExpandControl";
            this.Size = new Size( 103, 21 );
            this.ResumeLayout( false );
        }

        #endregion       
    }
}
