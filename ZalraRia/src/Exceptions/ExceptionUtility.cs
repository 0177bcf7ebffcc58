/*
 * Extracts details from the innermost exception of a chain (source, declaring type, method,
 * message and stack) and formats the stack either with <BR> breaks for web pages or with newlines
 * for a Windows dialog. ShowExceptionMessageBox fills an ExceptionParseForm from these helpers and
 * shows it modally. A null exception yields empty strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Web;

namespace ZalraRia.Exceptions
{
	// Summary         : System.Exception유틸
	// **********************************************
	// => <BR>로 변경!! (ASP.NET의 경우 TextBox의 NEW라인을 인식하지 못함.)
	// **********************************************

	public class ExceptionUtility
	{
		public static string GetErrorSource(Exception ex)
		{
			if(ex == null)
			{
				return string.Empty;
			}

			// GetBaseException walks InnerException to the innermost exception; if it or its
			// Source is null, or reading Source throws, the outer exception's Source is used.
			Exception _BaseEx = ex.GetBaseException();

			try
			{
				if(_BaseEx == null || _BaseEx.Source == null)
				{
					return ex.Source;
				}
			}
			catch
			{
				return ex.Source;
			}

			return _BaseEx.Source;
		}

		public static string GetBaseErrorMessage(Exception ex)
		{
			if(ex == null)
			{
				return string.Empty;
			}

			Exception _BaseEx = ex.GetBaseException();

			if(_BaseEx == null)
			{
				return ex.Message;
			}


			return _BaseEx.Message;
		}

		public static string GetErrorClass(Exception ex)
		{
			if (ex == null)
			{
				return string.Empty;
			}

			Exception _BaseEx = ex.GetBaseException();

			if (_BaseEx == null)
			{
				// An empty string is returned when the target method or its declaring type is
				// unknown, as for an exception that was never thrown.
				if (ex.TargetSite != null && ex.TargetSite.DeclaringType != null && !string.IsNullOrEmpty(ex.TargetSite.DeclaringType.FullName))
				{
					return ex.TargetSite.DeclaringType.FullName;
				}
			}
			else
			{
				if (_BaseEx.TargetSite != null && _BaseEx.TargetSite.DeclaringType != null && !string.IsNullOrEmpty(_BaseEx.TargetSite.DeclaringType.FullName))
				{
					return _BaseEx.TargetSite.DeclaringType.FullName;
				}
			}

			return string.Empty;
		}

		public static string GetErrorMethod(Exception ex)
		{
			if (ex == null)
			{
				return string.Empty;
			}

			Exception _BaseEx = ex.GetBaseException();

			if (_BaseEx == null)
			{
				if (ex.TargetSite != null && !string.IsNullOrEmpty(ex.TargetSite.Name))
				{
					return ex.TargetSite.Name;
				}
			}
			else
			{
				if (_BaseEx.TargetSite != null && !string.IsNullOrEmpty(_BaseEx.TargetSite.Name))
				{
					return _BaseEx.TargetSite.Name;
				}
			}

			return string.Empty;
		}

		public static string GetErrorStack(Exception ex)
		{
			if (ex == null)
			{
				return string.Empty;
			}

			Exception _BaseEx = ex.GetBaseException();

			string sStackMsg = (_BaseEx == null) ? ex.StackTrace : _BaseEx.StackTrace;

			if (sStackMsg == null)
			{
				return string.Empty;
			}

			// Every " at" becomes "<BR><BR>at", so a frame line "   at A.B()" turns into "
			// <BR><BR>at A.B()"; " 위치" is handled the same way for Korean-language stack traces,
			// and an " at" inside a name is split too.
			return sStackMsg.Replace(" at", "<BR><BR>at").Replace(" 위치", "<BR><BR>위치");
		}


		#region ' Called by ExceptionParseForm '

		public static string GetErrorStackForWinForm(Exception ex)
		{
			if (ex == null)
			{
				return string.Empty;
			}

			Exception _BaseEx = ex.GetBaseException();

			string sStackMsg = "";

			if (_BaseEx == null)
			{
				if (ex.StackTrace != null)
				{
					sStackMsg = ex.StackTrace;
				}
			}
			else
			{
				if (_BaseEx.StackTrace != null)
				{
					sStackMsg = _BaseEx.StackTrace;
				}
			}

			// Same breaks as GetErrorStack but with Environment.NewLine; a missing stack has
			// already become an empty string, so Replace never runs on null.
			sStackMsg = sStackMsg.Replace(" at", System.Environment.NewLine + "at");
			sStackMsg = sStackMsg.Replace(" 위치", System.Environment.NewLine + "위치");

			return sStackMsg;
		}

		public static void ShowExceptionMessageBox(Exception ex, string userMessage, bool isDebugMode = false)
		{
			using (ExceptionParseForm frm = new ExceptionParseForm(isDebugMode))
			{
				if (string.IsNullOrEmpty(userMessage))
				{
					frm.UserMessage = StringResourceUtility.GetString("err_unknown_exception_message");
				}
				else
				{
					frm.UserMessage = userMessage;
				}
				
				// Each field is filled inside its own try, so a failure while reading the
				// exception still leaves the dialog shown.
				try
				{
					frm.ExceptionMessage = GetBaseErrorMessage(ex);
				}
				catch{}

				try
				{
					// Must be set before ShowDialog, because the form passes CallStack to its
					// call-stack window in its Load handler.
					frm.CallStack = GetFormattedErrorInfo(ex);
				}
				catch{}
								
				frm.ShowDialog();
			}
		}

		// Summary      : 오류발생에 대한 상세정보 구하기
		// **********************************************
		public static string GetFormattedErrorInfo(Exception ex)
		{
			string sFormat =
				"Base Exception: {0}" + System.Environment.NewLine
			+ "Declaring Type: {1}" + System.Environment.NewLine
			+ "Declaring Method: {2}" + System.Environment.NewLine
			+ "Call Stack: {3}" + System.Environment.NewLine;

			// The Base Exception line carries the source from GetErrorSource, and the stack uses
			// newline breaks for the dialog's text box.
			return string.Format(sFormat
				, GetErrorSource(ex)
				, GetErrorClass(ex)
				, GetErrorMethod(ex)
				, GetErrorStackForWinForm(ex)
				);			
		}

		#endregion

	}
}
