/*
 * Shows a web page in an embedded browser and lets that page report values back to the form. On
 * Load, the target URL and each posted value are resolved from literals or %X.Y% expressions
 * against the form document of TargetControl. The request is then sent as a POST body, a GET query
 * string or a plain navigation. Page script reaches the nested ScriptManager through
 * window.external to store a result string, fill PopupListResult per control id, and close the
 * dialog with OK or Cancel. Callers set TargetControl, Url, HttpMethod, PostData and PostEncode
 * before showing the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using ZalraRia.eForm.Base.ValueTypes;

using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public class PopupHelperDlg : System.Windows.Forms.Form
    {
        #region Fields ......
        /// <summary>
        /// Element the popup was opened for; Load uses it to find the form document, and control
        /// lookups use it to find the owning form.
        /// </summary>
        private DocumentElementBase _elementBase;
        private HttpMethodType _httpMethod;
        /// <summary>
        /// Built only in Load and only when GetFormDocument returns a document; the system, param
        /// and trans branches of GetFieldValue call it and rely on it being set.
        /// </summary>
        private FieldValueCalculator _fieldValueCalculator;
        #endregion

        #region Properties ......

        /// <summary>
        /// Must be assigned before the dialog loads, since both value resolution and control lookup
        /// start from it.
        /// </summary>
        public DocumentElementBase TargetControl
        {
            get { return _elementBase; }
            set { _elementBase = value; }
        }

        public HttpMethodType HttpMethod
        {
            get { return _httpMethod; }
            set { _httpMethod = value; }
        }
        #endregion

        #region 생성자, 소멸자를 정의합니다.
        public PopupHelperDlg()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();
            // The WebBrowser exposes this object to page script as window.external, which is why
            // ScriptManager is marked ComVisible.
            _webBrowser.ObjectForScripting = new ScriptManager( this );
        }
        #endregion

        #region Form Designered 코드 ......

        #region Fields ...

        private System.Windows.Forms.WebBrowser _webBrowser;
        private TabpointPanel _tabPointPanel;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Properties ...

        /// <summary>
        /// Either a literal address or a whole %X.Y% expression; only the whole-string expression
        /// form is resolved.
        /// </summary>
        public string Url { set; get; }

        public string PopupResult { set; get; }

        public Dictionary<string, string> PopupListResult { set; get; }
        /// <summary>
        /// Encoding name handed to Encoding.GetEncoding for percent-encoding each posted value; a
        /// name it rejects throws inside Load's try block and ends in the warning path.
        /// </summary>
        public string PostEncode { set; get; }

        /// <summary>
        /// Keys are sent unchanged as parameter names; values are expressions resolved by
        /// GetInnerValue, and any that resolve to nothing are sent empty.
        /// </summary>
        public Dictionary<string, string> PostData { set; get; }

        #endregion

        #region Helper Methods ...

        [ComVisible( true )]
        public class ScriptManager
        {
            private PopupHelperDlg _hostForm;

            public ScriptManager( PopupHelperDlg hostForm )
            {
                _hostForm = hostForm;
            }

            /// <summary>
            /// Stores the raw string from script; the caller reads PopupResult after the dialog
            /// returns.
            /// </summary>
            public void SetPopupResult( string args )
            {
                _hostForm.PopupResult = args;
            }

            /// <summary>
            /// PopupListResult exists only after Load found a non-empty URL. A later value for the
            /// same controlId replaces the earlier one.
            /// </summary>
            public void SetControlValue( string controlId, string arg )
            {
                _hostForm.PopupListResult[controlId] = arg;
            }

            public void OkClose()
            {
                // DialogResult is set before Close so ShowDialog returns OK rather than Cancel.
                _hostForm.DialogResult = DialogResult.OK;
                _hostForm.Close();
            }

            public void CancelClose()
            {
                _hostForm.DialogResult = DialogResult.Cancel;
                _hostForm.Close();
            }
        }

        #endregion

        /// <summary>
        /// The calculator is created before the URL is resolved because %X.Y% URLs and posted
        /// values may need it. Every failure path shows the same warning, sets Cancel and closes,
        /// and the panel's receiver is still assigned at the end.
        /// </summary>
        private void PopupHelperDlg_Load( object sender, EventArgs e )
        {
            FormDocument formDoc = DocumentElementBase.GetFormDocument( this._elementBase, true );

            if ( formDoc != null )
            {
                _fieldValueCalculator = new FieldValueCalculator( formDoc, false );
                _fieldValueCalculator.TargetControl = TargetControl;
            }

            string postUrl = string.Empty;

            // Lowercasing here affects only the match; GetFieldValue lowercases again itself.
            // Example: "%Param.Url%" matches and is resolved as a param.
            if ( Regex.IsMatch( Url.ToLower(), @"^%(.+)\.(.+)%$" ) )
            {
                postUrl = GetFieldValue( Url );
            }
            else
            {
                postUrl = Url;
            }

            if ( !string.IsNullOrEmpty( postUrl ) )
            {
                // A new dictionary per load, so values set by script are stored only once a
                // non-empty URL has been found.
                PopupListResult = new Dictionary<string, string>();

                try
                {
                    // POST인 경우 처리
                    if ( PostData != null && PostData.Count > 0 )
                    {
                        // Builds key=value pairs joined by "&". Example: PostData {a: "'x y'"}
                        // yields "a=x+y", because UrlEncode writes a space as "+".
                        StringBuilder sbPostData = new StringBuilder();

                        foreach ( string key in PostData.Keys )
                        {
                            if ( sbPostData.Length != 0 )
                            {
                                sbPostData.Append( "&" );
                            }

                            string postValue = PostData[key];
                            postValue = GetInnerValue( postValue );

                            sbPostData.Append( string.Format( "{0}={1}",
                                                              key,
                                                              System.Web.HttpUtility.UrlEncode( postValue,
                                                                                                System.Text.
                                                                                                    Encoding.
                                                                                                    GetEncoding(
                                                                                                        PostEncode ) ) ) );
                        }

                        if ( HttpMethod == HttpMethodType.Post )
                        {
                            // The body is the UTF-8 bytes of an already percent-encoded string, so
                            // the PostEncode choice survives inside the escapes.
                            byte[] arrPostData = System.Text.Encoding.UTF8.GetBytes( sbPostData.ToString() );
                            _webBrowser.Navigate( postUrl, null, arrPostData, "Content-Type: application/x-www-form-urlencoded" );
                        }
                        else if ( HttpMethod == HttpMethodType.Get )
                        {
                            // The encoded pairs are appended after a "?" placed directly after the
                            // resolved URL.
                            _webBrowser.Navigate( postUrl + "?" + sbPostData );
                        }
                        else
                        {
                            // For any other method type the built data is not sent.
                            _webBrowser.Navigate( postUrl );
                        }
                    }
                    else
                    {
                        _webBrowser.Navigate( postUrl );
                    }
                }
                catch
                {
                    // Any exception from encoding or navigation ends the dialog as cancelled, the
                    // same as an empty URL.
                    MessageBox.Show( Resources.msg_warn_base_11, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else
            {
                MessageBox.Show( Resources.msg_warn_base_11, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                DialogResult = DialogResult.Cancel;
                Close();
            }

            _tabPointPanel.ReceiverControl = this._webBrowser;
        }

        #region 수식처리 함수 ...

        /// <summary>
        /// Forms are tested in order: quoted literal, %Control…%, then any other %X.Y%. Example:
        /// "'it''s'" matches the literal form, and Replace strips every quote, giving "its".
        /// </summary>
        private string GetInnerValue( string valueExpression )
        {
            string value = string.Empty;

            if ( Regex.IsMatch( valueExpression, @"^'(.*)'$" ) )
            {
                value = valueExpression.Replace( "'", string.Empty );
                return value;
            }

            // %Control.Id.Prop% 인 경우
            if ( Regex.IsMatch( valueExpression, @"^%Control(.+)\.(.+)%$" ) )
            {
                // This check must come before the generic %X.Y% test, which would also match this
                // input; its regex is case-sensitive on "Control".
                bool findIt = false;
                value = GetControlPropValue( valueExpression, out findIt );
                if ( findIt )
                {
                    return value;
                }
                else
                {
                    return string.Empty;
                }
            }

            // %FieldType.Value% 인 경우
            if ( Regex.IsMatch( valueExpression, @"^%(.+)\.(.+)%$" ) )
            {
                value = GetFieldValue( valueExpression );
                return value;
            }

            // Input in none of the three forms resolves to an empty string.
            return string.Empty;
        }

        #region %FieldType.Value% 처리함수 ...

        private string GetFieldValue( string fieldIdentifier )
        {
            // The whole identifier is lowercased, so param and trans ids reach the calculator in
            // lowercase. Example: "%Param.UserId%" looks up "userid".
            fieldIdentifier = fieldIdentifier.ToLower();

            #region %System ...

            if ( Regex.IsMatch( fieldIdentifier, @"^%system\.(.*)%$" ) )
            {
                switch ( fieldIdentifier )
                {
                    case "%system.nowdate%":
                        // Uses the local clock directly, so this case works even when no
                        // calculator was created.
                        return GetNowDate();

                    case "%system.nowdatefield%":
                        return _fieldValueCalculator.GetSystemFieldValue( SystemFieldType.NowDate );

                    case "%system.currentpageindex%":
                        return
                            _fieldValueCalculator.GetSystemFieldValue( SystemFieldType.CurrentPageIndex );

                    case "%system.firstinitializedate%":
                        return
                            _fieldValueCalculator.GetSystemFieldValue( SystemFieldType.FirstInitializeDate );

                    case "%system.totalpagecount%":
                        return _fieldValueCalculator.GetSystemFieldValue( SystemFieldType.TotalPageCount );

                    case "%system.pagenofm%":
                        return _fieldValueCalculator.GetSystemFieldValue( SystemFieldType.PageNofM );

                    case "%system.hostname%":
                        return _fieldValueCalculator.GetSystemFieldValue( SystemFieldType.HostName );
                }
            }

            #endregion

            #region %Param ...

            if ( Regex.IsMatch( fieldIdentifier, @"^%param\.(.*)%$" ) )
            {
                bool findIt = false;

                // Replace strips every "%" and every "param.", not just the prefix. Example:
                // "%param.a.b%" gives "a.b". The found flag is ignored.
                string paramId = fieldIdentifier.Replace( "%", string.Empty );
                paramId = paramId.Replace( "param.", string.Empty );

                return _fieldValueCalculator.GetParameterFieldValue( paramId, out findIt );
            }

            #endregion

            #region %Trans ...
            if ( Regex.IsMatch( fieldIdentifier, @"^%trans\.(.*)%$" ) )
            {
                // Same stripping as the param branch, this time removing "trans." occurrences.
                string transId = fieldIdentifier.Replace( "%", string.Empty );
                transId = transId.Replace( "trans.", string.Empty );

                return _fieldValueCalculator.GetTransformFieldValue( transId );
            }
			#endregion

			// Unknown system names, such as "%system.foo%", also fall through to here and yield
			// empty.
			return string.Empty;
		}

		#endregion

		private string GetControlPropValue( string controlDotProp, out bool findIt )
		{
			// Exactly three dot parts are expected. Example: "%Control.txtName.Text%" gives id
			// "txtName" and property "Text%", and the trailing "%" is removed below. Ids or
			// property names containing dots fail.
			string[] controlProp = controlDotProp.Split( '.' );

			if ( controlProp.Length != 3 )
			{
				findIt = false;
				return string.Empty;
			}

			// 컨트롤을 찾는다.
			ControlBase control = FindControlById( controlProp[1] );
			if ( control == null )
			{
				findIt = false;
				return string.Empty;
			}

			string property = controlProp[2].Replace( "%", "" );
			// A case-sensitive reflection lookup of a public property on the control's runtime
			// type.
			PropertyInfo pi = control.GetType().GetProperty( property );

			if ( pi == null )
			{
				findIt = false;
				return string.Empty;
			}

			object value = pi.GetValue( control, null );

			// A property that exists but holds null still counts as found and returns an empty
			// string.
			findIt = true;
			if ( value == null )
			{
				return string.Empty;
			}

			return value.ToString();
		}

		private ControlBase FindControlById( string controlId )
		{
			FormElement form = null;

			// A FormElement target is its own form; any other element is mapped to its form
			// through ControlBase.GetForm.
			if ( _elementBase is FormElement )
			{
				form = _elementBase as FormElement;
			}
			else
			{
				form = ControlBase.GetForm( _elementBase );
			}

			return form.FindControlById( controlId, null, false, true, false );
		}

		private string GetNowDate()
		{
			// 시스템날짜
			DateTime now = DateTime.Now;

			// Local time on a 24-hour clock; five past two in the afternoon appears as "14:05:00"
			// in the time part.
			string sFormat = "yyyy-MM-dd HH:mm:ss";

			return now.ToString( sFormat );
		}
		#endregion

		protected override void WndProc( ref Message m )
		{
			// Two pairs of message ids go to the pen and finger handlers of TabpointUtility along
			// with WParam, LParam and this form. Every message, handled or not, still reaches
			// base.WndProc.
			switch ( m.Msg )
			{
				case 0x2340:
				case 0x23A4:
					{
						// 장치 변경 처리
						TabpointUtility.ProcTabpointPenTab( m.WParam, m.LParam, this );
						break;
					}

				case 0x2343:
				case 0x23A7:
					{
						// 장치 변경 처리
						TabpointUtility.ProcTabpointFingerTab( m.WParam, m.LParam, this );
						break;
					}
			}

			base.WndProc( ref m );
		}

        #endregion

        #region Event Handler..
        private void PopupHelperDlg_FormClosed( object sender, FormClosedEventArgs e )
        {
            // The browser is disposed as soon as the form closes rather than waiting for Dispose.
            _webBrowser.Dispose();
        }

        #endregion

        #region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never assigns components, so this check keeps Dispose from
				// dereferencing null.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this._webBrowser = new System.Windows.Forms.WebBrowser();
            this._tabPointPanel = new TabpointPanel();
            this.SuspendLayout();
            // 
            // _webBrowser
            // 
            this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._webBrowser.Location = new System.Drawing.Point( 0, 0 );
            this._webBrowser.MinimumSize = new System.Drawing.Size( 20, 20 );
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.Size = new System.Drawing.Size( 331, 308 );
            this._webBrowser.TabIndex = 0;
            // 
            // _tabPointPanel
            // 
            this._tabPointPanel.BackColor = System.Drawing.Color.Transparent;
            this._tabPointPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabPointPanel.Location = new System.Drawing.Point( 0, 0 );
            this._tabPointPanel.Name = "_tabPointPanel";
            this._tabPointPanel.Size = new System.Drawing.Size( 331, 308 );
            this._tabPointPanel.TabIndex = 1;
            // 
            // PopupHelperDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 331, 308 );
            this.Controls.Add( this._tabPointPanel );
            this.Controls.Add( this._webBrowser );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupHelperDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Popup Helper";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.PopupHelperDlg_FormClosed );
            this.Load += new System.EventHandler( this.PopupHelperDlg_Load );
            this.ResumeLayout( false );
        }
		#endregion
		#endregion
	}
}
