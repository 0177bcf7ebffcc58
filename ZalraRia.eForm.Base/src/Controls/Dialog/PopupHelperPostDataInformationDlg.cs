/*
 * Load splits the string given to the constructor into _postDataInfomationList, which is the
 * working copy for every later change. Add, edit, delete and clear act on that list, and each of
 * them rebuilds the list box from it afterwards. Entries are added and edited through
 * PopupHelperPostDataInformationValueDlg. OK joins the list back into one string. That value
 * dialog always receives _formElement, which the parameterless constructor leaves null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    /// <summary>
    /// Editor for the list of values to send, stored as one string joined by the sequence
    /// |+@&amp;+|. PostDataInformation holds the edited string only after OK; on Cancel it keeps
    /// the value passed in.
    /// </summary>
    public class PopupHelperPostDataInformationDlg : System.Windows.Forms.Form
    {
        #region Fields ......
        /// <summary>
        /// Never read here; it is only passed on to each value dialog that is opened.
        /// </summary>
        private FormElement _formElement;
        /// <summary>
        /// Set from the list box selection just before an edit. A value of -1 means nothing is
        /// selected, and then a warning is shown.
        /// </summary>
        private int _selectIndex = 0;			

		#endregion

		#region Properties ......
		/// <summary>
		/// No setter: the starting value comes only through the constructor, and the edited value
		/// only through OK.
		/// </summary>
		public string PostDataInformation
		{
			get { return _postDataInformation; }
		}

		/// <summary>
		/// Starts empty, so with the parameterless constructor Load finds no entries.
		/// </summary>
		private string _postDataInformation = string.Empty;

		/// <summary>
		/// Each entry is one value string as the value dialog returns it, without any separator.
		/// </summary>
		private List<string> _postDataInfomationList = new List<string>();
		#endregion

		#region 생성자, 소멸자를 정의합니다.
		/// <summary>
		/// Leaves _formElement null and starts with an empty list.
		/// </summary>
		public PopupHelperPostDataInformationDlg()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

        public PopupHelperPostDataInformationDlg( FormElement form, string postDataInformation )
		{
			_formElement = form;
			_postDataInformation = postDataInformation;
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}
		#endregion

        #region Desinger Code ...

        #region Events ...

        /// <summary>
        /// The list box shows trimmed text but is rebuilt in list order. A selected index therefore
        /// always addresses the same entry in _postDataInfomationList.
        /// </summary>
        private void UpdateListboxPostData()
		{
			_listBoxPostDataList.Items.Clear();

			for ( int i = 0; i < _postDataInfomationList.Count; i++ )
			{
				_listBoxPostDataList.Items.Add( _postDataInfomationList[i].Trim() );
			}
		}

		private void PopupHelperPostDataInformationDlg_Load( object sender, EventArgs e )
		{
			// Split treats the whole sequence as one separator.
			// So "a|+@&+|b" gives a and b, and an entry such as "x+y" stays one entry.
			// RemoveEmptyEntries drops the empty pieces between adjacent separators.
			string[] chars = new string[] { "|+@&+|" };
			string[] arrPostDataInfo = _postDataInformation.Split( chars, StringSplitOptions.RemoveEmptyEntries );

			if ( arrPostDataInfo.Length > 0 )
			{
				for ( int i = 0; i < arrPostDataInfo.Length; i++ )
				{
					if ( !string.IsNullOrEmpty( arrPostDataInfo[i] ) )
					{
						_postDataInfomationList.Add( arrPostDataInfo[i] );
					}
				}
			}

			UpdateListboxPostData();
		}

		private void _btnConditionInsert_Click( object sender, EventArgs e )
		{
            // The value dialog opens with an empty string, so it starts blank. If it is cancelled,
            // nothing is added.
            PopupHelperPostDataInformationValueDlg pmasvd = new PopupHelperPostDataInformationValueDlg( _formElement, "" );

			if ( pmasvd.ShowDialog() == DialogResult.OK )
			{
				// Appended at the end, so the new entry is shown last in the list box.
				_postDataInfomationList.Add( pmasvd.PostData );

				UpdateListboxPostData();
			}
		}

		private void _btnConditionEdit_Click( object sender, EventArgs e )
		{
			string pmasd = string.Empty;

			_selectIndex = _listBoxPostDataList.SelectedIndex;
			if ( _selectIndex != -1 )
			{
				pmasd = _postDataInfomationList[_selectIndex];

                PopupHelperPostDataInformationValueDlg pmasvd = new PopupHelperPostDataInformationValueDlg( _formElement, pmasd );

				if ( pmasvd.ShowDialog() == DialogResult.OK )
				{
					pmasd = pmasvd.PostData;
					// Replaced at the same index, so the entry keeps its position in the list.
					_postDataInfomationList[_selectIndex] = pmasd;
					UpdateListboxPostData();
				}
			}
			else
			{
				MessageBox.Show( Resources.msg_warn_base_12, Resources.msg_caption_warn, MessageBoxButtons.OK,
								 MessageBoxIcon.Warning );
			}
		}

		private void _btnConditionDelete_Click( object sender, EventArgs e )
		{
			// With no selection nothing happens, whereas edit shows a warning.
			int selectIndex = _listBoxPostDataList.SelectedIndex;

			if ( selectIndex != -1 )
			{
				// Later entries move down one index, and rebuilding the list box keeps both
				// indexes aligned.
				_postDataInfomationList.RemoveAt( selectIndex );

				UpdateListboxPostData();
			}
		}

		private void _btnConditionAllDelete_Click( object sender, EventArgs e )
		{
			// Clears without asking. Cancel still restores the starting value, because only OK
			// writes _postDataInformation.
			_postDataInfomationList.Clear();

			UpdateListboxPostData();
		}

		/// <summary>
		/// Puts the full sequence only between entries: ["a","b"] gives "a|+@&amp;+|b", and an
		/// empty list gives an empty string. Setting DialogResult closes the modal dialog.
		/// </summary>
		private void _btnOk_Click( object sender, EventArgs e )
		{
			string header = string.Empty;
			string footer = string.Empty;

			for ( int i = 0; i < _postDataInfomationList.Count; i++ )
			{
				// Entries are joined as stored and are not trimmed, although the list box shows
				// them trimmed.
				header += _postDataInfomationList[i];

				if ( i != _postDataInfomationList.Count - 1 )
				{
					header += "|+@&+|";
				}
			}

			_postDataInformation = header;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Behaves like the edit button. It warns when the list box has no selected item and
		/// replaces the selected entry only on OK.
		/// </summary>
		private void OnListBoxPostDataList_DoubleClick( object sender, EventArgs e )
		{
			string pmasd = string.Empty;

			_selectIndex = _listBoxPostDataList.SelectedIndex;

			if ( _selectIndex > -1 )
			{
				pmasd = _postDataInfomationList[_selectIndex];

                PopupHelperPostDataInformationValueDlg pmasvd = new PopupHelperPostDataInformationValueDlg( _formElement, pmasd );

				if ( pmasvd.ShowDialog() == DialogResult.OK )
				{
					pmasd = pmasvd.PostData;
					_postDataInfomationList[_selectIndex] = pmasd;
					UpdateListboxPostData();
				}
			}
			else
			{
				MessageBox.Show( Resources.msg_warn_base_12, Resources.msg_caption_warn, MessageBoxButtons.OK,
								 MessageBoxIcon.Warning );
			}
		}

		#endregion

		#endregion

        private System.Windows.Forms.ListBox _listBoxPostDataList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton. So clicking it or pressing
        /// Escape closes the dialog and leaves _postDataInformation as it was.
        /// </summary>
        private System.Windows.Forms.Button _btnCancel;

        #region Windows Form Designer generated code
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this._listBoxPostDataList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._btnConditionAllDelete = new System.Windows.Forms.Button();
            this._btnConditionDelete = new System.Windows.Forms.Button();
            this._btnConditionEdit = new System.Windows.Forms.Button();
            this._btnConditionInsert = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _listBoxPostDataList
            // 
            this._listBoxPostDataList.FormattingEnabled = true;
            this._listBoxPostDataList.ItemHeight = 24;
            this._listBoxPostDataList.Location = new System.Drawing.Point( 32, 54 );
            this._listBoxPostDataList.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._listBoxPostDataList.Name = "_listBoxPostDataList";
            this._listBoxPostDataList.Size = new System.Drawing.Size( 604, 196 );
            this._listBoxPostDataList.TabIndex = 0;
            this._listBoxPostDataList.DoubleClick += new System.EventHandler( this.OnListBoxPostDataList_DoubleClick );
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point( 26, 394 );
            this.label3.Margin = new System.Windows.Forms.Padding( 6, 0, 6, 0 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 520, 4 );
            this.label3.TabIndex = 78;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point( 529, 386 );
            this.label7.Margin = new System.Windows.Forms.Padding( 6, 0, 6, 0 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 175, 24 );
            this.label7.TabIndex = 77;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point( 208, 430 );
            this._btnOk.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size( 139, 50 );
            this._btnOk.TabIndex = 75;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler( this._btnOk_Click );
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point( 375, 430 );
            this._btnCancel.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size( 139, 50 );
            this._btnCancel.TabIndex = 76;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this._btnConditionAllDelete );
            this.groupBox1.Controls.Add( this._btnConditionDelete );
            this.groupBox1.Controls.Add( this._listBoxPostDataList );
            this.groupBox1.Controls.Add( this._btnConditionEdit );
            this.groupBox1.Controls.Add( this._btnConditionInsert );
            this.groupBox1.Location = new System.Drawing.Point( 22, 24 );
            this.groupBox1.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this.groupBox1.Size = new System.Drawing.Size( 680, 340 );
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "데이터 정보";
            // 
            // _btnConditionAllDelete
            // 
            this._btnConditionAllDelete.Location = new System.Drawing.Point( 524, 266 );
            this._btnConditionAllDelete.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._btnConditionAllDelete.Name = "_btnConditionAllDelete";
            this._btnConditionAllDelete.Size = new System.Drawing.Size( 113, 46 );
            this._btnConditionAllDelete.TabIndex = 88;
            this._btnConditionAllDelete.Text = "모두삭제";
            this._btnConditionAllDelete.UseVisualStyleBackColor = true;
            this._btnConditionAllDelete.Click += new System.EventHandler( this._btnConditionAllDelete_Click );
            // 
            // _btnConditionDelete
            // 
            this._btnConditionDelete.Location = new System.Drawing.Point( 360, 266 );
            this._btnConditionDelete.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._btnConditionDelete.Name = "_btnConditionDelete";
            this._btnConditionDelete.Size = new System.Drawing.Size( 113, 46 );
            this._btnConditionDelete.TabIndex = 87;
            this._btnConditionDelete.Text = "삭제";
            this._btnConditionDelete.UseVisualStyleBackColor = true;
            this._btnConditionDelete.Click += new System.EventHandler( this._btnConditionDelete_Click );
            // 
            // _btnConditionEdit
            // 
            this._btnConditionEdit.Location = new System.Drawing.Point( 197, 266 );
            this._btnConditionEdit.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._btnConditionEdit.Name = "_btnConditionEdit";
            this._btnConditionEdit.Size = new System.Drawing.Size( 113, 46 );
            this._btnConditionEdit.TabIndex = 86;
            this._btnConditionEdit.Text = "편집...";
            this._btnConditionEdit.UseVisualStyleBackColor = true;
            this._btnConditionEdit.Click += new System.EventHandler( this._btnConditionEdit_Click );
            // 
            // _btnConditionInsert
            // 
            this._btnConditionInsert.Location = new System.Drawing.Point( 33, 266 );
            this._btnConditionInsert.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this._btnConditionInsert.Name = "_btnConditionInsert";
            this._btnConditionInsert.Size = new System.Drawing.Size( 113, 46 );
            this._btnConditionInsert.TabIndex = 85;
            this._btnConditionInsert.Text = "추가...";
            this._btnConditionInsert.UseVisualStyleBackColor = true;
            this._btnConditionInsert.Click += new System.EventHandler( this._btnConditionInsert_Click );
            // 
            // PopupHelperPostDataInformationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 13F, 24F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size( 726, 504 );
            this.Controls.Add( this.label7 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this._btnOk );
            this.Controls.Add( this._btnCancel );
            this.Controls.Add( this.groupBox1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding( 6, 6, 6, 6 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupHelperPostDataInformationDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "데이터 정보";
            this.Load += new System.EventHandler( this.PopupHelperPostDataInformationDlg_Load );
            this.groupBox1.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

		}
		#endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button _btnConditionAllDelete;
        private System.Windows.Forms.Button _btnConditionDelete;
        private System.Windows.Forms.Button _btnConditionEdit;
        private System.Windows.Forms.Button _btnConditionInsert;
    }
}
