/*
 * Turns form script text into runnable JavaScript and runs it in a native script library through
 * P/Invoke, choosing the 32-bit or 64-bit DLL by the process pointer size.
 * CheangeOriginalScriptToResultScript rewrites the %Param%, %System%, %Control%, %Page%,
 * %CustomDialog% and %eForm.…% tokens into literal values or package.* calls, then wraps the text
 * in a runDocument function. RunScriptField, RunningSaveConditionDynamicScript and
 * RunDynamicPropertyScript register the managed callbacks, set _scriptMode, run the text, copy the
 * UTF-16 result and free it with deleteScriptMemory. The callbacks resolve ids against the static
 * FormDocument and its cached CurrentEditExternalGroup, and read or write properties by
 * reflection. Depending on _scriptMode, a failed lookup either returns the
 * UNABLE_CALLBACK_FUNCTION marker or throws a UserException.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using ZalraRia.Exceptions;
using ZalraRia.eForm.Base.Controls;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using ZalraRia.eForm.Base.Dialog;

namespace ZalraRia.eForm.Base
{
	/// <summary>
	/// 크립트 내부 callback함수에서 공용으로 쓰이는 일부 결과값 문구에 대한 정의\n
	/// 스크립트 내에서 공백은 지원되지 않으므로 클래스 내부에서만 정의하여 사용함
	/// </summary>
	public class PluginService
	{
		/// <summary>
		/// Shared document that every callback resolves ids against.
		/// CheangeOriginalScriptToResultScript overwrites it on each call, so only one document can
		/// be served at a time, and a script run after that call sees that document. Callbacks that
		/// find it null return early, return false or -1, or report the failure according to
		/// _scriptMode.
		/// </summary>
		private static FormDocument _formDocument = null;

        /// <summary>
        /// Plain static accessor for _formDocument; the callbacks read the field directly or
        /// through this property and make no difference between the two.
        /// </summary>
        public static FormDocument FormDocument
        {
            get { return _formDocument; }
            set { _formDocument = value; }
        }

        /// <summary>
		/// 스크립트 사용중에 펑션에 대한 예외가 발생할경우 callback펑션에서 문제된 펑션을 리턴해주는 코드\n
		/// 스크립트에서 사용되는 펑션에 대한 예외를 직접 해당 펑션에서 정의하지 않기 때문에 킥 오프를 통해 해당함수의 예외처리를 진행하기 위함\n
		/// </summary>
		private const string UNABLE_CALLBACK_FUNCTION = "eFormUnableCallBackFunctionError";

        /// <summary>
		/// GPS 좌표를 찾지 못했을 때의 오류 코드
		/// </summary>
		private const string NOT_FOUND_GPS_GOORDINATES = "eFormNotFoundGpsCoordinatesError";
        
        /// <summary>
		/// eform에 덕테이프 동적라이브러리가 추가 됬지만 동적라이브러리 내부에서 스크립트 사용중 오류가 발생하면 DLL함수를 호출한 프로세스 자체가 강제종료됨\n
		/// 이에 동적라이브러리 내부에서 오류 처리를 할 수 있도록 스크립트 오류처리 전용 함수를 찾지 못할경우(잘못 빌드되어 있을 경우)\n
		/// 스크립트에 강제종료되는 처리를 피하기 위해 구분하여 사용함\n
		/// 이경우 강제종료가 일어나지 않도록 동적라이브러리 내부에 기본으로 오류메시지를 낼수 있도록 지원함
		/// </summary>
		/// <param name="scriptString"></param>
		/// <returns></returns>
		[DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "RunningScriptField", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern IntPtr RunningScriptField32([MarshalAs(UnmanagedType.LPWStr)]StringBuilder scriptString);

        /// <summary>
        /// Runs a dynamic-property script and returns a pointer to a UTF-16 string owned by the
        /// native side; RunDynamicPropertyScript copies it, splits it on ';' and passes the pointer
        /// back to deleteScriptMemory32.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "RunningDynamicPropertyScript", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern IntPtr RunningDynamicPropertyScript32([MarshalAs(UnmanagedType.LPWStr)]StringBuilder scriptString);

        /// <summary>
        /// Each Set…CallBack entry hands the native library a function pointer that it calls during
        /// later script runs, so the delegate behind it must stay reachable for as long as scripts
        /// can run.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetShowInstantMessageCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetShowInstantMessageCallBack32(ShowInstantMessageCallBack callback);

        /// <summary>
        /// Page, control and custom-dialog setters share the SetPropertyCallback shape: id,
        /// property name and value, all passed as text.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetPagePropertyCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetPagePropertyCallback32(SetPropertyCallback callback);

        /// <summary>
        /// Registers the setter that SetControlPropertyCallBackEvent serves; the value arrives as
        /// text and is converted to the property type on the managed side.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetControlPropertyCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetControlPropertyCallback32(SetPropertyCallback callback);

        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetCustomDialogPropertyCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetCustomDialogPropertyCallback32(SetPropertyCallback callback);

		/// <summary>
		/// 컨트롤 저장 조건수식의 스크립트 기능을 사용하기 위한 함수
		/// </summary>
		/// <param name="scriptString"></param>
		[DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "RunningSaveConditionDynamicScript", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern IntPtr RunningSaveConditionDynamicScript32([MarshalAs(UnmanagedType.LPWStr)]StringBuilder scriptString);

        /// <summary>
        /// Registers the handler for package.ShowDialogMessage, which shows a modal message box.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetShowDialogMessageCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetShowDialogMessageCallback32(ShowDialogMessageCallBack callback);

        /// <summary>
        /// The four page-template entries register the handlers for the
        /// package.ContainsPageTemplate… family; the plain ones return bool and the Count ones
        /// return int.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetContainsPageTemplateCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetContainsPageTemplateCallback32(ContainsPageTemplateCallBack callback);

        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetContainsPageTemplateCountCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetContainsPageTemplateCountCallback32(ContainsPageTemplateCountCallBack callback);

        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetContainsPageTemplateAfterLoadingDocumentCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetContainsPageTemplateAfterLoadingDocumentCallback32(ContainsPageTemplateAfterLoadingDocumentCallBack callback);

        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetContainsPageTemplateCountAfterLoadingDocumentCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetContainsPageTemplateCountAfterLoadingDocumentCallback32(ContainsPageTemplateCountAfterLoadingDocumentCallBack callback);

        /// <summary>
        /// Registers the getter behind package.GetControlProperty, the call that
        /// %Control.Id.Property% tokens are rewritten into.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetGetControlPropertyCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetControlPropertyCallBack32(GetControlPropertyCallBack callback);

		/// <summary>
		/// Registers the getter behind package.GetCustomDialogProperty, the call that
		/// %CustomDialog.Id.Property% tokens become.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetGetCustomDialogPropertyCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetCustomDialogPropertyCallBack32(GetCustomDialogPropertyCallBack callback);

		/// <summary>
		/// Registers the getter behind package.GetPageProperty, the call that %Page.Id.Property%
		/// tokens become.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetGetPagePropertyCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetPagePropertyCallBack32(GetPagePropertyCallBack callback);

		/// <summary>
		/// Receives the ';'-separated list of enabled document function names that
		/// SetDocumentFunctions builds from its flag value.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetDocumentFunctionEnable", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetDocumentFunctionEnable32([MarshalAs(UnmanagedType.LPWStr)]StringBuilder functionstring);

		/// <summary>
		/// Registers the handler for package.GetGpsCoordinates; on the managed side it never yields
		/// coordinates, only the marker or an exception.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "SetGetGpsCoordinatesCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetGpsCoordinatesCallBack32(GetGpsCoordinatesCallBack callback);

        /// <summary>
        /// Frees a string returned by one of the Running… entries of the 32-bit DLL; the pointer
        /// must go back to the same DLL that produced it.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape.dll", EntryPoint = "deleteScriptMemory", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void deleteScriptMemory32(IntPtr Value);

        /// <summary>
		/// 64bit용 스크립트 필드 실행 함수
		/// </summary>
		/// <param name="scriptString"></param>
		/// <returns></returns>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "RunningScriptField", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern IntPtr RunningScriptField64([MarshalAs(UnmanagedType.LPWStr)]StringBuilder scriptString);

        /// <summary>
        /// Every …64 entry mirrors the …32 entry with the same EntryPoint and differs only in the
        /// DLL file; Is64BitOS picks which one each wrapper calls, and P/Invoke loads a DLL only
        /// when one of its entries is first called.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "RunningDynamicPropertyScript", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern IntPtr RunningDynamicPropertyScript64([MarshalAs(UnmanagedType.LPWStr)]StringBuilder scriptString);

        /// <summary>
        /// 64-bit registration of the instant-message handler, called by
        /// SeteFormShowInstantMessageCallBack when IntPtr.Size is 8.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetShowInstantMessageCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetShowInstantMessageCallBack64(ShowInstantMessageCallBack callback);

        /// <summary>
        /// 64-bit registration of the page-property setter, called by SeteFormPagePropertyCallback.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetPagePropertyCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetPagePropertyCallback64(SetPropertyCallback callback);

        /// <summary>
        /// 64-bit registration of the control-property setter, called by
        /// SeteFormControlPropertyCallback.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetControlPropertyCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetControlPropertyCallback64(SetPropertyCallback callback);

		/// <summary>
		/// 64-bit registration of the custom-dialog setter, called by
		/// SeteFormCustomDialogPropertyCallback.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetCustomDialogPropertyCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetCustomDialogPropertyCallback64(SetPropertyCallback callback);

		/// <summary>
		/// 컨트롤 저장 조건수식의 스크립트 기능을 사용하기 위한 함수
		/// </summary>
		/// <param name="scriptString"></param>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "RunningSaveConditionDynamicScript", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern IntPtr RunningSaveConditionDynamicScript64([MarshalAs(UnmanagedType.LPWStr)]StringBuilder scriptString);

        /// <summary>
        /// 64-bit registration of the dialog-message handler, called by
        /// SetShowDialogMessageCallback.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetShowDialogMessageCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetShowDialogMessageCallback64(ShowDialogMessageCallBack callback);

        /// <summary>
        /// 64-bit registrations of the four page-template handlers follow, one per …CallBack
        /// delegate type.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetContainsPageTemplateCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetContainsPageTemplateCallback64(ContainsPageTemplateCallBack callback);

        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetContainsPageTemplateCountCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetContainsPageTemplateCountCallback64(ContainsPageTemplateCountCallBack callback);

        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetContainsPageTemplateAfterLoadingDocumentCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void SetContainsPageTemplateAfterLoadingDocumentCallback64(ContainsPageTemplateAfterLoadingDocumentCallBack callback);

        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetContainsPageTemplateCountAfterLoadingDocumentCallback", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetContainsPageTemplateCountAfterLoadingDocumentCallback64(ContainsPageTemplateCountAfterLoadingDocumentCallBack callback);

        /// <summary>
        /// 64-bit registration of the control-property getter.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetGetControlPropertyCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetControlPropertyCallBack64(GetControlPropertyCallBack callback);

		/// <summary>
		/// 64-bit registration of the custom-dialog getter.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetGetCustomDialogPropertyCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetCustomDialogPropertyCallBack64(GetCustomDialogPropertyCallBack callback);

		/// <summary>
		/// 64-bit registration of the page-property getter.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetGetPagePropertyCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetPagePropertyCallBack64(GetPagePropertyCallBack callback);

		/// <summary>
		/// 64-bit counterpart of SetDocumentFunctionEnable32, taking the same ';'-separated name
		/// list.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetDocumentFunctionEnable", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetDocumentFunctionEnable64([MarshalAs(UnmanagedType.LPWStr)]StringBuilder functionstring);

		/// <summary>
		/// 64-bit registration of the GPS handler.
		/// </summary>
		[DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "SetGetGpsCoordinatesCallBack", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
		private static extern void SetGetGpsCoordinatesCallBack64(GetGpsCoordinatesCallBack callback);

        /// <summary>
        /// Frees strings returned by the 64-bit Running… entries; RunScriptField and the other
        /// runners call it right after copying the text.
        /// </summary>
        [DllImport("CLIP.eForm.Duktape64.dll", EntryPoint = "deleteScriptMemory", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, CharSet = CharSet.Unicode)]
        private static extern void deleteScriptMemory64(IntPtr Value);

        /// <summary>
        /// The delegate types below fix the native signatures of the callbacks; every string
        /// parameter is marshalled as a UTF-16 LPWStr.
        /// </summary>
        public delegate bool ContainsPageTemplateAfterLoadingDocumentCallBack([MarshalAs(UnmanagedType.LPWStr)] string pageid);

        public delegate bool ContainsPageTemplateCallBack([MarshalAs(UnmanagedType.LPWStr)] string pageid);

        /// <summary>
        /// The Count callbacks return -1 when no document is set and otherwise the number
        /// PageTemplateManager reports for the page id.
        /// </summary>
        public delegate int ContainsPageTemplateCountAfterLoadingDocumentCallBack([MarshalAs(UnmanagedType.LPWStr)] string pageid);

        public delegate int ContainsPageTemplateCountCallBack([MarshalAs(UnmanagedType.LPWStr)] string pageid);

        /// <summary>
        /// The getter delegates return their text as LPWStr, so the script receives either the
        /// formatted property value or the UNABLE_CALLBACK_FUNCTION marker.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string GetControlPropertyCallBack([MarshalAs(UnmanagedType.LPWStr)] string id, [MarshalAs(UnmanagedType.LPWStr)]string property);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string GetCustomDialogPropertyCallBack([MarshalAs(UnmanagedType.LPWStr)] string id, [MarshalAs(UnmanagedType.LPWStr)] string property);
        /// <summary>
        /// Takes no arguments; the managed handler decides its answer only from _scriptMode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string GetGpsCoordinatesCallBack();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string GetPagePropertyCallBack([MarshalAs(UnmanagedType.LPWStr)] string id, [MarshalAs(UnmanagedType.LPWStr)]string property);
        /// <summary>
        /// Setter shape shared by page, control and custom-dialog writes; the value is converted to
        /// the property's type after it arrives.
        /// </summary>
        public delegate void SetPropertyCallback([MarshalAs(UnmanagedType.LPWStr)] string id, [MarshalAs(UnmanagedType.LPWStr)]string property, [MarshalAs(UnmanagedType.LPWStr)]string value);
        /// <summary>
        /// Carries the text shown in a modal message box; receiving the marker string instead
        /// raises a UserException.
        /// </summary>
        public delegate void ShowDialogMessageCallBack([MarshalAs(UnmanagedType.LPWStr)] string message);
        /// <summary>
        /// Carries the text for a non-modal toast; the marker string raises a UserException like
        /// the dialog variant.
        /// </summary>
        public delegate void ShowInstantMessageCallBack([MarshalAs(UnmanagedType.LPWStr)] string message);

        /// <summary>
        /// 실행될 스크립트에 대한 모드(필드 스크립트, 동적속성 스크립트)
        /// </summary>
        private static ScriptMode _scriptMode = global::ZalraRia.eForm.Base.ScriptMode.DynamicProperty;

        /// <summary>
        /// While true, SetPagePropertyCallBackEvent returns before doing anything.
        /// RunDynamicPropertyScript sets it when usePageChangeProperty is false and clears it after
        /// the run.
        /// </summary>
        private static bool SkipPageCallback=false;

        /// <summary>
        /// While true, both SetControlPropertyCallBackEvent and
        /// SetCustomDialogPropertyCallBackEvent return at once; RunDynamicPropertyScript sets it
        /// from useControlChangeProperty and clears it after the run.
        /// </summary>
        private static bool SkipControlCallback = false;

		/// <summary>
		/// Logger written to when a save-condition script returns something that is not a boolean.
		/// </summary>
		private static LoggingUtility _loggingUtility = LoggingUtility.GetLoggingUtility("CLIP.eForm.Viewer", log4net.Core.Level.Info, false);

        /// <summary>
        /// 32bit, 64bit 운영체제를 구분하여 알려줌
        /// </summary>
        private static bool Is64BitOS
        {
            // Reads the pointer size of the running process, so a 32-bit process on a 64-bit
            // Windows gets 4 and calls the 32-bit DLL.
            get
            {
                if (IntPtr.Size == 8)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
		/// 스크립트를 처리하기 전에 스크립트에 사용되는 문구의 일부를 변경하는 코드\n
		/// 1. 펑션, 변수, 페이지이름, 컨트롤 id, 기타 특성 문자열들을 대문자로 입력하면 따옴표 안의 문자열을 대문자로 인식하여 문구가 변경되는것을 방지하기 위해 소문자로 모두 변경해준다\n
		/// 2. '%'로 둘러싸인 문구(ex %Param.OrderCode%)는 파라미터 값으로 인식하여 필드값으로 변경해준다
		/// </summary>
		/// <param name="originalScript"></param>
		/// <param name="formDoc"></param>
		/// <returns></returns>
		public static string CheangeOriginalScriptToResultScript(FormDocument formDoc,string originalScript, out bool useSystemField, ControlBase targetControl = null)
        {
            // Set to true only for currentpageindex, totalpagecount and pagenofm outside an
            // external group, telling the caller the result depends on paging.
            useSystemField = false;

            // Stored before the null check, so even when an empty string is returned the callbacks
            // of a later run resolve ids against this document.
            PluginService.FormDocument = formDoc;
            if (formDoc.Form == null)
            {
                return string.Empty;
            }
            var formElement = formDoc.Form;

            // The group is resolved once and cached on the document. It comes from targetControl's
            // enclosing group, or from targetControl itself when it is an ExternalGroup. Later
            // lookups in this method and in every callback use the cached value until
            // RunDynamicPropertyScript clears it.
            ControlBase externalGroup = null;
            if (formDoc.CurrentEditExternalGroup == null)
            {
                externalGroup = ControlBase.GetExternalGroup(targetControl);
                if(externalGroup == null && targetControl is ExternalGroup)
                {
                    externalGroup = targetControl;
                }
                formDoc.CurrentEditExternalGroup = externalGroup;
            }
            else
                externalGroup = formDoc.CurrentEditExternalGroup;

            // The text is rewritten in a fixed order: comments, parameters, system fields, quoted
            // literals, property tokens, %eForm calls, then the wrapper. Each stage depends on the
            // tokens left by the stages before it.
            var result = originalScript;

            #region 스크립트 주석처리

            // Each line comment is wrapped in line breaks before the script is wrapped in
            // runDocument(){...}; otherwise a trailing // comment could swallow the closing brace
            // and the call added at the end. Quoted strings are matched too, and skipped, so a
            // "//" inside one, as in a web address, is not taken for a comment.
            foreach (Match item in Regex.Matches(result, @"""(?:\\.|[^""\\\r\n])*""|'(?:\\.|[^'\\\r\n])*'|//.*"))
            {
                // Quoted strings are matched only so the regex moves past them; they are skipped
                // here and left untouched.
                if (!item.Value.StartsWith("//"))
                    continue;
                var commentToNewline = item.Value;
                commentToNewline = "\r\n" + item + "\r\n";

                // Replace acts on every occurrence of the same comment text, so an identical
                // comment on two lines gains its line breaks on each match.
                result = result.Replace(item.Value, commentToNewline);
            }

            #endregion

            #region 파라미터 변환

            // A token such as %Param.OrderCode% splits on '.' into "%Param" and "OrderCode%". The
            // value looked up for OrderCode replaces the token as raw text, without added quotes.
            foreach (Match item in Regex.Matches(result, "%Param\\.[a-zA-Z0-9_]+%"))
            {
                var resultSpl = item.Value.Split('.');

                // The pattern requires a dot, so the split always yields at least two parts and
                // index 1 exists.
                if (resultSpl.Length < 1)
                {
                    return string.Empty;
                }

                var paramName = resultSpl[1].Replace("%", "");

                var hasGlobalParam = false;
                var paramType = string.Empty;
                var paramValue = formElement.GetParameterFieldValue(paramName, out hasGlobalParam, out paramType);

                // Replace swaps every copy of the token at once, so repeats of the same parameter
                // are already gone when their own matches come up.
                result = result.Replace(item.Value, paramValue);
            }

            #endregion

            #region 시스템 필드 변환
            // Collected once, from the text after parameter substitution, so a parameter value
            // that contains a %System token is expanded here too.
            var systemFields = Regex.Matches(result, "%System\\.[a-zA-Z0-9_]+%");
            // Built with the target control and used only in the branch where a target control is
            // given.
            var fuv = new FieldValueUtility(formDoc, formDoc, targetControl);
            foreach (Match item in systemFields)
            {
                var systemFieldValue = string.Empty;

                // Three sources exist: the FieldValueUtility when a control is given, the form
                // element when there is neither control nor group, and the group otherwise. The
                // group branch never sets useSystemField.
                if (targetControl != null)
                {
                    // The token is lowercased before matching, so %SYSTEM.NowDate% and
                    // %System.nowdate% hit the same case. A token not listed leaves
                    // systemFieldValue empty, and the Replace below deletes it from the script.
                    switch (item.Value.ToLower())
                    {
                        // nowdate always uses formElement.GetNowDate, in every branch, while
                        // nowdatefield goes through the system-field lookup of the branch's
                        // source.
                        case "%system.nowdate%":
                            systemFieldValue = formElement.GetNowDate();
                            break;
                        case "%system.nowdatefield%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.NowDate);
                            break;
                        case "%system.currentpageindex%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.CurrentPageIndex);
                            useSystemField = true;
                            break;
                        case "%system.firstinitializedate%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.FirstInitializeDate);
                            break;
                        case "%system.totalpagecount%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.TotalPageCount);
                            useSystemField = true;
                            break;
                        case "%system.pagenofm%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.PageNofM);
                            useSystemField = true;
                               break;
                        case "%system.hostname%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.HostName);
                             break;
                        case "%system.documentdescription%":
                            systemFieldValue = fuv.GetSystemFieldValue(SystemFieldType.DocumentDescription);
                            break;
                    }
                }
                else
                {
                    // No target control and no external group: every value is read from the form
                    // element.
                    if (externalGroup == null)
                    {
                        switch (item.Value.ToLower())
                        {
                            case "%system.nowdate%":
                                systemFieldValue = formElement.GetNowDate();
                                break;
                            case "%system.nowdatefield%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.NowDate);
                                break;
                            case "%system.currentpageindex%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.CurrentPageIndex);
                                useSystemField = true;
                                break;
                            case "%system.firstinitializedate%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.FirstInitializeDate);
                                break;
                            case "%system.totalpagecount%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.TotalPageCount);
                                useSystemField = true;
                                break;
                            case "%system.pagenofm%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.PageNofM);
                                useSystemField = true;
                                break;
                            case "%system.hostname%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.HostName);
                                break;
                            case "%system.documentdescription%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.DocumentDescription);
                                break;
                        }
                    }
                    else
                    {
                        // Inside an external group, page and host values come from the group;
                        // nowdate and documentdescription still come from the form element.
                        switch (item.Value.ToLower())
                        {
                            case "%system.nowdate%":
                                systemFieldValue = formElement.GetNowDate();
                                break;
                            case "%system.nowdatefield%":
                                systemFieldValue = externalGroup.GetSystemFieldValue(SystemFieldType.NowDate);
                                break;
                            case "%system.currentpageindex%":
                                systemFieldValue = externalGroup.GetSystemFieldValue(SystemFieldType.CurrentPageIndex);
                                break;
                            case "%system.firstinitializedate%":
                                systemFieldValue = externalGroup.GetSystemFieldValue(SystemFieldType.FirstInitializeDate);
                                break;
                            case "%system.totalpagecount%":
                                systemFieldValue = externalGroup.GetSystemFieldValue(SystemFieldType.TotalPageCount);
                                break;
                            case "%system.pagenofm%":
                                systemFieldValue = externalGroup.GetSystemFieldValue(SystemFieldType.PageNofM);
                                break;
                            case "%system.hostname%":
                                systemFieldValue = externalGroup.GetSystemFieldValue(SystemFieldType.HostName);
                                break;
                            case "%system.documentdescription%":
                                systemFieldValue = formElement.GetSystemFieldValue(SystemFieldType.DocumentDescription);
                                break;
                        }
                    }
                }
                // An empty value removes the token entirely, for example "%System.Unknown%"
                // disappears from the text.
                result = result.Replace(item.Value, systemFieldValue);
            }

            #endregion

            #region 따옴표 유효성검사

            // Looks at short double-quoted literals made only of letters, digits, dots, percent
            // signs, underscores and spaces. Property tokens still inside them are split from the
            // surrounding text by inserting '+'.
            foreach (Match item in Regex.Matches(result, "\"[a-zA-Z.0-9%_ ]+\""))
            {
                var changeValue = item.Value;
                // Appends '+' after a lowercase run that ends in '%' and is followed by a
                // character other than a quote.
                foreach (Match item2 in Regex.Matches(item.Value, ".[^A-Z][a-z0-9_]+%[^\"]"))
                {
                    changeValue = changeValue.Replace(item2.Value, item2.Value + "+");
                }
                // Puts '+' before a '%' that is followed by a capital letter, the start of a
                // %Control, %Page or %CustomDialog token.
                foreach (Match item3 in Regex.Matches(changeValue, "[^\"]%[A-Z]"))
                {
                    changeValue = changeValue.Replace(item3.Value, "+" + item3.Value);
                }
                // A plain run between two '+' signs is wrapped in quotes again, so it stays a
                // string literal inside the concatenation.
                foreach (Match item4 in Regex.Matches(changeValue, "\\+[A-Za-z0-9 ]+\\+"))
                {
                    string space = item4.Value;
                    space = space.Replace("+", "");

                    space = "+\"" + space + "\"+";


                    changeValue = changeValue.Replace(item4.Value, space);
                }
                // The rewritten literal replaces every identical literal in the script.
                result = result.Replace(item.Value, changeValue);
            }

            #endregion
            
            #region 사용자 변수 변환    

        // Turns "%Control.Total.Value%", with or without the surrounding quotes, into
        // package.GetControlProperty("Total","Value"). The optional quotes are consumed, so a
        // quoted token becomes a call rather than a string. The property part allows letters only.
        foreach (Match item in Regex.Matches(result, "\"{0,1}%Control\\.[a-zA-Z0-9_]+\\.[a-zA-Z]+%\"{0,1}"))
            {
                // After quotes are removed the split gives "%Control", the id and "Property%"; the
                // trailing '%' is stripped from the last part below.
                var resultSpl = item.Value.Replace("\"", "").Split('.');

                // The pattern guarantees two dots, so indexes 1 and 2 always exist.
                if (resultSpl.Length < 2)
                {
                    return string.Empty;
                }

                var id = resultSpl[1];
                var property = resultSpl[2].Replace("%", "");

                var exchangeValue = "package.GetControlProperty(\"" + id + "\",\"" + property + "\")";
                result = result.Replace(item.Value, exchangeValue);

            }

            // Same rewrite for page tokens, producing package.GetPageProperty(id, property), which
            // GetPagePropertyCallBackEvent serves.
            foreach (Match item in Regex.Matches(result, "\"{0,1}%Page\\.[a-zA-Z0-9_]+\\.[a-zA-Z]+%\"{0,1}"))
            {
                var resultSpl = item.Value.Replace("\"", "").Split('.');

                if (resultSpl.Length < 2)
                {
                    return string.Empty;
                }

                var id = resultSpl[1];
                var property = resultSpl[2].Replace("%", "");

                var exchangeValue = "package.GetPageProperty(\"" + id + "\",\"" + property + "\")";
                result = result.Replace(item.Value, exchangeValue);
            }

            // Same rewrite for custom-dialog tokens, producing package.GetCustomDialogProperty(id,
            // property).
            foreach (Match item in Regex.Matches(result, "\"{0,1}%CustomDialog\\.[a-zA-Z0-9_]+\\.[a-zA-Z]+%\"{0,1}"))
            {
                var resultSpl = item.Value.Replace("\"", "").Split('.');

                if (resultSpl.Length < 2)
                {
                    return string.Empty;
                }

                var id = resultSpl[1];
                var property = resultSpl[2].Replace("%", "");

                var exchangeValue = "package.GetCustomDialogProperty(\"" + id + "\",\"" + property + "\")";
                result = result.Replace(item.Value, exchangeValue);
            }

            // Unwraps a call that still sits inside quotes by dropping the first and last
            // character, for example "\"package.GetPageProperty(\"P1\",\"Name\")\"" becomes
            // package.GetPageProperty("P1","Name").
            foreach (Match item in Regex.Matches(result, "\"package.[a-zA-Z0-9_]+\\(\"[a-zA-Z0-9_]+\",\"[a-zA-Z0-9_]+\"\\)\""))
            {
                var exchangeValue = item.Value.Substring(1, item.Value.Length - 2);
                result = result.Replace(item.Value, exchangeValue);
            }

		#endregion

            #region Function 변환
            // '.' does not cross line breaks, and '.*' is greedy, so one match runs from the first
            // %eForm on a line to the last ")%;" on it. Every call inside that span is rewritten,
            // because Replace changes all occurrences.
            foreach (Match item in Regex.Matches(result, "%eForm\\b.*\\)%;"))
            {
                var exchangeValue = item.Value;

                if (exchangeValue.Contains("%eForm.ShowInstantMessage("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.ShowInstantMessage(", "package.ShowInstantMessage(");
                }
                if (exchangeValue.Contains("%eForm.SetPageProperty("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.SetPageProperty(", "package.SetPageProperty(");
                }
                if (exchangeValue.Contains("%eForm.SetControlProperty("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.SetControlProperty(", "package.SetControlProperty(");
                }
                if (exchangeValue.Contains("%eForm.SetCustomDialogProperty("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.SetCustomDialogProperty(", "package.SetCustomDialogProperty(");
                }
                // The opening parenthesis in each search text keeps ContainsPageTemplate( from
                // matching ContainsPageTemplateCount( or the AfterLoadingDocument variants.
                if (exchangeValue.Contains("%eForm.ContainsPageTemplate("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.ContainsPageTemplate(", "package.ContainsPageTemplate(");
                }
                if (exchangeValue.Contains("%eForm.ContainsPageTemplateCount("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.ContainsPageTemplateCount(", "package.ContainsPageTemplateCount(");
                }
                if (exchangeValue.Contains("%eForm.ContainsPageTemplateAfterLoadingDocument("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.ContainsPageTemplateAfterLoadingDocument(", "package.ContainsPageTemplateAfterLoadingDocument(");
                }
                if (exchangeValue.Contains("%eForm.ContainsPageTemplateCountAfterLoadingDocument("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.ContainsPageTemplateCountAfterLoadingDocument(", "package.ContainsPageTemplateCountAfterLoadingDocument(");
                }
                if (exchangeValue.Contains("%eForm.ShowDialogMessage("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.ShowDialogMessage(", "package.ShowDialogMessage(");
                }
                if (exchangeValue.Contains("%eForm.GetGpsCoordinates("))
                {
                    exchangeValue = exchangeValue.Replace("%eForm.GetGpsCoordinates(", "package.GetGpsCoordinates(");
                }
                // Names not listed keep their %eForm. prefix; only the "%;" ending is removed, so
                // %eForm.ShowDialogMessage("Hi")%; becomes package.ShowDialogMessage("Hi").
                exchangeValue = exchangeValue.Replace("%;", "");
                result = result.Replace(item.Value, exchangeValue);
            }
            #endregion

            // Wrapping the text in a function makes a top-level return in the form script legal,
            // and the call comes last. For example, "return 1;" becomes function
            // runDocument(){return 1;}runDocument();.
            result = "function runDocument(){" + result + "}runDocument();";

            return result;
        }
        #region <callback 함수 핸들러 등록>
        
        /// <summary>
        /// 스크립트에서 필드값을 가져올 수 있도록 callback함수 핸들러를 구분하여 지정해준다
        /// </summary>
        /// <param name="callback"></param>
        public static void SetGetControlPropertyCallBack(GetControlPropertyCallBack callback)
        {
            // Every registration method uses this pattern: the delegate goes to the entry point of
            // the DLL that matches the process bitness, and the other DLL is not touched.
            if (Is64BitOS)
            {
                SetGetControlPropertyCallBack64(callback);
            }
            else
            {
                SetGetControlPropertyCallBack32(callback);
            }
        }

        /// <summary>
        /// 스크립트에서 페이지의 속성값을 가져올 수 있도록 callback함수 핸들러를 구분하여 지정해준다
        /// </summary>
        /// <param name="callback"></param>
        public static void SetGetPagePropertyCallBack(GetPagePropertyCallBack callback)
        {
            // Page-getter registration, the target of the package.GetPageProperty calls produced
            // from %Page tokens.
            if (Is64BitOS)
            {
                SetGetPagePropertyCallBack64(callback);
            }
            else
            {
                SetGetPagePropertyCallBack32(callback);
            }
        }

		/// <summary>
		/// 스크립트에서 사용자정의다이얼로그의 속성값을 가져올 수 있도록 callback함수 핸들러를 구분하여 지정해준다
		/// </summary>
		/// <param name="callback"></param>
		public static void SetGetCustomDialogPropertyCallBack(GetCustomDialogPropertyCallBack callback)
        {
			// Custom-dialog getter registration, the target of package.GetCustomDialogProperty
			// calls.
			if (Is64BitOS)
			{
				SetGetCustomDialogPropertyCallBack64(callback);
			}
			else
			{
				SetGetCustomDialogPropertyCallBack32(callback);
			}
        }

        /// <summary>
        /// 스크립트에서 즉시 알림(화면오른쪽아래에 팝업되는 메시지)을 호출하여 띄우는 함수에 대한 callback함수 핸들러를 구분하여 지정해준다
        /// </summary>
        /// <param name="callback"></param>
        public static void SeteFormShowInstantMessageCallBack(ShowInstantMessageCallBack callback)
        {
            // Registers the toast handler; ShowInstantMessageCallBackEvent shows it only while
            // TheApp.IsInitializePlugin is false.
            if (Is64BitOS)
            {
                SetShowInstantMessageCallBack64(callback);
            }
            else
            {
                SetShowInstantMessageCallBack32(callback);
            }
        }

        /// <summary>
        /// 스크립트에서 페이지의 속성값을 설정할 수 있도록 callback함수 핸들러를 구분하여 지정해준다
        /// </summary>
        /// <param name="callback"></param>
        public static void SeteFormPagePropertyCallback(SetPropertyCallback callback)
        {
            // Registers the page setter; writes are dropped while SkipPageCallback is set.
            if (Is64BitOS)
            {
                SetPagePropertyCallback64(callback);
            }
            else
            {
                SetPagePropertyCallback32(callback);
            }
        }
        /// <summary>
        /// 스크립트에서 컨트롤의 속성값을 설정할 수 있도록 callback함수 핸들러를 구분하여 지정해준다
        /// </summary>
        /// <param name="callback"></param>
        public static void SeteFormControlPropertyCallback(SetPropertyCallback callback)
        {
            // Registers the control setter; writes are dropped while SkipControlCallback is set.
            if (Is64BitOS)
            {
                SetControlPropertyCallback64(callback);
            }
            else
            {
                SetControlPropertyCallback32(callback);
            }
        }

		/// <summary>
		/// 스크립트에서 사용자정의다이얼로그의 속성값을 설정할 수 있도록 callback함수 핸들러를 구분하여 지정해준다
		/// </summary>
		/// <param name="callback"></param>
		public static void SeteFormCustomDialogPropertyCallback(SetPropertyCallback callback)
        {
			// Registers the custom-dialog setter, which is gated by SkipControlCallback as well.
			if (Is64BitOS)
			{
				SetCustomDialogPropertyCallback64(callback);
			}
			else
			{
				SetCustomDialogPropertyCallback32(callback);
			}
        }

        /// <summary>
        /// Public like the other registrations, but the handler passed from SetCallBackFunction
        /// ignores coordinates and answers only by mode.
        /// </summary>
        public static void SetGetGpsCoordinatesCallback(GetGpsCoordinatesCallBack callback)
        {
            if (Is64BitOS)
            {
                SetGetGpsCoordinatesCallBack64(callback);
            }
            else
            {
                SetGetGpsCoordinatesCallBack32(callback);
            }
        }

        /// <summary>
        /// 스크립트에서 필드값을 가져오기 위해 전달되는 messeage에 의해 필드값을 처리하는 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static StringBuilder GetControlPropertyCallBackEvent(StringBuilder id, StringBuilder property)
        {
            var controlId = id.ToString();
            var controlProperty = property.ToString();

            ControlBase control = null;
            // With no document, script-field runs get the marker text back, while dynamic-property
            // and save-condition runs get a UserException raised out of the callback.
            if (FormDocument == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetControlProperty(" + id + " , " + property + ")]");
                }
            }

            // The cached external group limits the search to that group; without one the whole
            // form is searched, and a page-template document passes an extra true flag to
            // FindControlById.
            var externalGroup = FormDocument.CurrentEditExternalGroup;
            if (externalGroup == null)
            {
                if (!FormDocument.IsPageTemplateFormDocument)
                {
                    control = FormDocument.Form.FindControlById(controlId, null, false, false);
                }
                else
                {
                    control = FormDocument.Form.FindControlById(controlId, null, false, false, true);
                }
            }
            else
            {
                control = (externalGroup as ExternalGroup).FindControlById(controlId, null);
            }

            if (control == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
				{
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetControlProperty(" + id + " , " + property + ")]");
                }
            }

            // Reflection looks up a public property by its exact, case-sensitive name, so "value"
            // does not find a property named Value and falls into the failure branch.
            var propertyInfoTemp = control.GetType().GetProperty(controlProperty);

            if (propertyInfoTemp == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetControlProperty(" + id + " , " + property + ")]");
                }
            }

            // The value is turned into text by TypeFormattingUtility before it goes back to the
            // script.
            var result = TypeFormattingUtility.DynamicFormatting(propertyInfoTemp.GetValue(control, null));

            // Booleans are lowered to "true" or "false" so the script gets the JavaScript
            // spelling; other values, such as "True Color", pass as they are.
            if(result == "True" || result == "False")
            {
                result = result.ToLower();
            }

            var sb = new StringBuilder();

            return sb.Append(result);
        }

        /// <summary>
        /// 스크립트에서 페이지의 속성값을 가져오기 위해 전달되는 messeage에 의해 페이지의 속성값을 처리하는 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static StringBuilder GetPagePropertyCallBackEvent(StringBuilder id, StringBuilder property)
        {
            var pageID = id.ToString();
            var pageProperty = property.ToString();

            Page page = null;
            // Same failure rule as the control getter: the marker in script-field mode and a
            // UserException in the other modes.
            if (FormDocument == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetPageProperty(" + id + " , " + property + ")]");
                }
            }
            // The page is looked up on the form element, whereas SetPagePropertyCallBackEvent goes
            // through the PageManager.
            var formElement = FormDocument.Form;
            if (formElement != null)
            {
                page = formElement.GetPage(pageID);
            }
            else
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetPageProperty(" + id + " , " + property + ")]");
                }
            }

            if (page == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetPageProperty(" + id + " , " + property + ")]");
                }
            }

            // The page property is found by exact case-sensitive name, as in the control getter.
            var propertyInfoTemp = page.GetType().GetProperty(pageProperty);

            if (propertyInfoTemp == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetPageProperty(" + id + " , " + property + ")]");
                }
            }

            // Formatted the same way as control values, including the lowercase boolean conversion
            // below.
            var result = TypeFormattingUtility.DynamicFormatting(propertyInfoTemp.GetValue(page, null));

            if (result == "True" || result == "False")
            {
                result = result.ToLower();
            }

            var sb = new StringBuilder();

            return sb.Append(result);
        }

		/// <summary>
		/// 스크립트에서 사용자정의다이얼로그의 속성값을 가져오기 위해 전달되는 messeage에 의해 페이지의 속성값을 처리하는 --callback함수--를 작성한다
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private static StringBuilder GetCustomDialogPropertyCallBackEvent(StringBuilder id, StringBuilder property)
        {
			var dialogID = id.ToString();
			var dialogProperty = property.ToString();

			CustomDialog customDialog = null;
            ExternalGroup cuurentExtGroup = null;
            ControlBase targetControl = null;

            if (FormDocument == null)
			{
				if (_scriptMode == ScriptMode.ScriptField)
				{
					return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
				}
				else
				{
					throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetCustomDialogProperty(" + id + " , " + property + ")]");
				}
			}

            var formElement = FormDocument.Form;

            // Uses the same cache as CheangeOriginalScriptToResultScript. When nothing is cached,
            // the group found for a null control is stored on the document.
            if (FormDocument.CurrentEditExternalGroup == null)
            {
                targetControl = ControlBase.GetExternalGroup(null);
                FormDocument.CurrentEditExternalGroup = targetControl;
            }
            else
            {
                targetControl = FormDocument.CurrentEditExternalGroup;
            }

            if (targetControl != null)
            {
                cuurentExtGroup = targetControl as ExternalGroup;
            }

            // The group, or null when there is none, selects which dialog list GetCustomDialogs
            // returns.
            var customdialogs = formElement.GetCustomDialogs(cuurentExtGroup);
            
            if (customdialogs == null)
            {
                if (_scriptMode == ScriptMode.ScriptField)
                {
                    return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
                }
                else
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetCustomDialogProperty(" + id + " , " + property + ")]");
                }
            }
            // The dialog is found by id in that list; no match leads to the marker or the
            // exception below.
            customDialog = customdialogs.GetCustomDialog(dialogID);

            
			
			if (customDialog == null)
			{
				if (_scriptMode == ScriptMode.ScriptField)
				{
					return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
				}
				else
				{
					throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetCustomDialogProperty(" + id + " , " + property + ")]");
				}
			}

			// The dialog property is found by exact case-sensitive name.
			var propertyInfoTemp = customDialog.GetType().GetProperty(dialogProperty);

			if (propertyInfoTemp == null)
			{
				if (_scriptMode == ScriptMode.ScriptField)
				{
					return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
				}
				else
				{
					throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명:  GetCustomDialogProperty(" + id + " , " + property + ")]");
				}
			}

			var result = TypeFormattingUtility.DynamicFormatting(propertyInfoTemp.GetValue(customDialog, null));

			if (result == "True" || result == "False")
			{
				result = result.ToLower();
			}

			var sb = new StringBuilder();

			return sb.Append(result);
		}


        /// <summary>
		/// 사용 가능한 함수를 입력한다
		/// </summary>
		/// <param name="documentFunctions"></param>
		public static void SetDocumentFunctions(DocumentFunction documentFunctions)
        {
            // Builds a list such as "A;B;" with a trailing separator for the native side. A flag
            // counts only when all of its bits are set in documentFunctions.
            StringBuilder sb = new StringBuilder();

            var splitString = ";";
            foreach (DocumentFunction item in Enum.GetValues(typeof(DocumentFunction)))
            {
                // None is skipped; if it is zero, the bit test below would always pass and None
                // would be listed.
                if(item == DocumentFunction.None)
                {
                    continue;
                }
                UInt64 value = Convert.ToUInt64(item);
                // Because the test compares the whole value, a combined enum member is listed too
                // when all of its bits are present.
                if ((Convert.ToUInt64(documentFunctions) & value) == value)
                {
                    sb.Append(item.ToString());
                    sb.Append(splitString);
                }
            }
            if (Is64BitOS)
            {
                SetDocumentFunctionEnable64(sb);
            }
            else
            {
                SetDocumentFunctionEnable32(sb);
            }
        }

        /// <summary>
        /// 스크립트 실행 함수 안에서 전달되는 messeage에 의해 즉시 알림(화면오른쪽아래에 팝업되는 메시지)의 동작을 결정할 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static void ShowInstantMessageCallBackEvent(StringBuilder message)
        {
            // While the plugin is initialising, the message is dropped without error.
            if (!TheApp.IsInitializePlugin)
            {
                // The marker arrives when the message argument came from a getter that returned
                // it, as happens in script-field mode.
                if (message.ToString() == UNABLE_CALLBACK_FUNCTION)
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: ShowInstantMessage]");
                }
                // Show is non-modal, so the callback returns at once and the script goes on.
                var toastMessage = new ToastMessageDlg(message.ToString());
                toastMessage.Show();
            }
        }

        /// <summary>
        /// 스크립트 가운데서 페이지의 속성값을 설정하기 위해 전달되는 messeage에 의해 페이지의 속성값을 처리하는 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static void SetPagePropertyCallBackEvent(StringBuilder id, StringBuilder property, StringBuilder value)
        {
            // Returns before anything else when page writes are disabled for this run, so even the
            // marker check is skipped.
            if (SkipPageCallback)
            {
                return;
            }
            var pageID = id.ToString();
            var pageProperty = property.ToString();
            var pageValue = value.ToString();

            // A missing document, form or page manager makes the write a silent no-op rather than
            // an error.
            if (FormDocument == null)
            {
                return;
            }

            if (FormDocument.Form == null)
            {
                return;
            }

            if (FormDocument.Form.PageManager == null)
            {
                return;
            }

            // A value equal to the marker means the value came from a failed getter, so the write
            // is refused with a UserException.
            if (pageValue == UNABLE_CALLBACK_FUNCTION)
            {
                throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: SetPageProperty(" + pageID + " , " + pageProperty + ")]");
            }

            var page = FormDocument.Form.PageManager.GetPage(pageID);

            if (page == null)
            {
                throw new UserException("동적속성 내에 잘못된 페이지 정보가 입력되었습니다. [함수명: SetPageProperty(" + pageID + " , " + pageProperty + ")]");
            }

            var propertyInfoTemp = page.GetType().GetProperty(pageProperty);

            if (propertyInfoTemp == null)
            {
                throw new UserException("동적속성 내에 잘못된 속성 정보가 입력되었습니다. [함수명: SetPageProperty(" + pageID + " , " + pageProperty + ")]");
            }

            var realValue = (object)null;

            if (propertyInfoTemp.PropertyType == typeof(System.Drawing.Size) || propertyInfoTemp.PropertyType == typeof(System.Drawing.Point) || propertyInfoTemp.PropertyType == typeof(System.Drawing.Color))
            {
                // Size, Point and Color are written in scripts with square brackets, which become
                // braces before parsing; for example "[10,20]" is parsed as "{10,20}".
                var tempValue = pageValue.Replace("[", "{").Replace("]", "}");
                realValue = TypeParseUtility.DynamicParse(propertyInfoTemp.PropertyType, tempValue);
            }
            else
            {
                // Convert.ChangeType turns "true" into a bool or "12" into an int. A string it
                // cannot convert, or a target such as an enum, throws, and the exception leaves
                // the callback.
                realValue = Convert.ChangeType(pageValue, propertyInfoTemp.PropertyType);
            }
            // PageHidden 변경 시 OrderPage 번호를 다시 매김
            if (propertyInfoTemp.Name.Equals("PageHidden"))
            {
                // realValue is already a bool here, converted from text such as "true" above.
                bool PageHidden = (bool)realValue;

                // Order pages are kept on the main document, so a sub-document renumbers the main
                // document's pages.
                global::ZalraRia.eForm.Base.Document.FormDocument formDoc =null;
                if (FormDocument.MainFormDocument == null)
                    formDoc = FormDocument;
                else
                    formDoc = FormDocument.MainFormDocument;
                ZalraRia.eForm.Base.Document.OrderPage orderpage = formDoc.Form.PageManager.GetOrderPage(pageID);
                if (orderpage != null)
                {
                    // The id of the page being viewed is read before renumbering, so the view can
                    // return to the same page once the indexes have shifted.
                    PageViewBase pageView = formDoc.Form.GetHostControl() as PageViewBase;
                    string current_page_id = string.Empty;
                    if(pageView != null)
                    {
                        current_page_id = formDoc.Form.PageManager.GetPageId(pageView.CurrentPageIndex);
                    }
                    if (PageHidden)
                    {
                        // A hidden page gets -1 and a shown page gets 1; RenumberOrderPage then
                        // recomputes the numbering from these marks.
                        orderpage.PageNumber = -1;
                    }
                    else
                    {
                        orderpage.PageNumber = 1;
                    }

                    formDoc.Form.PageManager.RenumberOrderPage();

                    int currentPageIndex = -1;
                    if (!string.IsNullOrEmpty(current_page_id))
                    {
                        // The order index is reduced by one before it becomes CurrentPageIndex;
                        // for example, an order index of 3 gives 2. A missing page id leaves -1.
                        currentPageIndex = formDoc.Form.PageManager.GetOrderPageIndex(current_page_id) - 1;
                    }

                    if (pageView != null)
                    {
                        // The view keeps its own index when no current page id was found.
                        if(currentPageIndex != -1)
                        {
                            pageView.CurrentPageIndex = currentPageIndex;
                        }

                        // When the view has an OriginalView, that view receives the index and the
                        // paging update instead of this one.
                        if (pageView.OriginalView != null)
                        {
                            pageView.OriginalView.CurrentPageIndex = currentPageIndex;
                            pageView.OriginalView.FireUIUpdateOnPaging();
                        }
                        else
                        {
                            pageView.FireUIUpdateOnPaging();
                        }
                    }
                }
            }
            // The property itself is written only after the order pages are renumbered, so the
            // PageHidden setter runs against the new numbering.
            propertyInfoTemp.SetValue(page, realValue, null);
        }

        /// <summary>
        /// 스크립트 가운데서 컨트롤의 속성값을 설정하기 위해 전달되는 messeage에 의해 컨트롤의 속성값을 처리하는 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static void SetControlPropertyCallBackEvent(StringBuilder id, StringBuilder property, StringBuilder value)
        {
            // Returns at once when control writes are disabled for the current dynamic-property
            // run.
            if (SkipControlCallback)
            {
                return;
            }
            var controlID = id.ToString();
            var controlProperty = property.ToString();
            var controlValue = value.ToString();
            ControlBase control = null;
            if (FormDocument == null)
            {
                return;
            }

            // Controls are resolved the same way as in the getter: the cached group first, then
            // the form, with the page-template flag when needed.
            var externalGroup = FormDocument.CurrentEditExternalGroup;
            if (externalGroup == null)
            {
                if (!FormDocument.IsPageTemplateFormDocument)
                {
                    control = FormDocument.Form.FindControlById(controlID, null, false, false);
                }
                else
                {
                    control = FormDocument.Form.FindControlById(controlID, null, false, false, true);
                }
            }
            else
            {
                control = (externalGroup as ExternalGroup).FindControlById(controlID, null);
            }

            // The marker check comes after the lookup; it rejects values that came from a failed
            // getter.
            if (controlValue == UNABLE_CALLBACK_FUNCTION)
            {
                throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: SetControlProperty(" + controlID + " , " + controlProperty + ")]");
            }

            if (control == null)
            {
                throw new UserException("동적속성 내에 잘못된 컨트롤 정보가 입력되었습니다. [함수명: SetControlProperty(" + controlID + " , " + controlProperty + ")]");
            }

            // The flag is true while the reflection write runs and is reset after SetValue returns
            // normally.
            control.IsDynamicChangePropertiesSettingMode = true;
            var propertyInfoTemp = control.GetType().GetProperty(controlProperty);

            if (propertyInfoTemp == null)
            {
                throw new UserException("동적속성 내에 잘못된 속성 정보가 입력되었습니다. [함수명: SetControlProperty(" + controlID + " , " + controlProperty + ")]");
            }

            var realValue = (object)null;

            if (propertyInfoTemp.PropertyType == typeof(System.Drawing.Size) || propertyInfoTemp.PropertyType == typeof(System.Drawing.Point) || propertyInfoTemp.PropertyType == typeof(System.Drawing.Color))
            {
                // Size, Point and Color accept the bracket form, for example "[255,0,0]" becomes
                // "{255,0,0}" before TypeParseUtility parses it.
                var tempValue = controlValue.Replace("[", "{").Replace("]", "}");
                realValue = TypeParseUtility.DynamicParse(propertyInfoTemp.PropertyType, tempValue);
            }
            else
            {
                realValue = Convert.ChangeType(controlValue, propertyInfoTemp.PropertyType);
            }
            // For controls that hold a value, writing Value also sets IsProtectingUserEntryValue
            // before the write.
            if (control is IContainsValue && propertyInfoTemp.Name.Equals("Value"))
            {
                control.IsProtectingUserEntryValue = true;
            }


            propertyInfoTemp.SetValue(control, realValue, null);
            control.IsDynamicChangePropertiesSettingMode = false;
        }

        /// <summary>
        /// 스크립트 가운데서 사용자정의다이얼로그의 속성값을 설정하기 위해 전달되는 messeage에 의해 사용자정의다이얼로그의 속성값을 처리하는 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static void SetCustomDialogPropertyCallBackEvent(StringBuilder id, StringBuilder property, StringBuilder value)
        {
			// Custom-dialog writes share SkipControlCallback with control writes; there is no
			// separate flag for them.
			if (SkipControlCallback)
			{
				return;
			}

			var controlID = id.ToString();
            var controlProperty = property.ToString();
            var controlValue = value.ToString();

            if (FormDocument == null)
            {
                return;
            }
            if (FormDocument.Form == null)
            {
                return;
            }

            CustomDialogs customDialogs = null;
            
            // A cached group supplies its own CustomDialogs list; otherwise the form's list for a
            // null group is used.
            if (FormDocument.CurrentEditExternalGroup == null)
            {
                customDialogs =FormDocument.Form.GetCustomDialogs(null);
            }
            else
            {
                customDialogs = (FormDocument.CurrentEditExternalGroup as ExternalGroup).CustomDialogs;
            }

            if (controlValue == UNABLE_CALLBACK_FUNCTION)
			{
				throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: SetCustomDialogProperty(" + controlID + " , " + controlProperty + ")]");
			}

			if (customDialogs == null)
			{
				throw new UserException("동적속성 내에 잘못된 사용자정의다이얼로그 정보가 입력되었습니다. [함수명: SetCustomDialogProperty(" + controlID + " , " + controlProperty + ")]");
			}

            CustomDialog customDialog = null;

            // Ids are compared with case-sensitive Equals, and the first dialog with a matching id
            // wins.
            foreach (CustomDialog item in customDialogs.CustomDialogList)
            {
                if (item.Id.Equals(id.ToString()))
                {
                    customDialog = item;
                    break;
                }
            }

            // An unknown dialog id returns silently, while an unknown page or control id raises a
            // UserException.
            if (customDialog == null)
            {
                return;
            }


			var propertyInfoTemp = customDialog.GetType().GetProperty(controlProperty);

			if (propertyInfoTemp == null)
			{
				throw new UserException("동적속성 내에 잘못된 속성 정보가 입력되었습니다. [함수명: SetCustomDialogProperty(" + controlID + " , " + controlProperty + ")]");
			}

			var realValue = (object)null;

			// Uses the same bracket-to-brace conversion for Size, Point and Color as the page and
			// control setters.
			if (propertyInfoTemp.PropertyType == typeof(System.Drawing.Size) || propertyInfoTemp.PropertyType == typeof(System.Drawing.Point) || propertyInfoTemp.PropertyType == typeof(System.Drawing.Color))
			{
				var tempValue = controlValue.Replace("[", "{").Replace("]", "}");
				realValue = TypeParseUtility.DynamicParse(propertyInfoTemp.PropertyType, tempValue);
			}
			else
			{
				realValue = Convert.ChangeType(controlValue, propertyInfoTemp.PropertyType);
			}

			propertyInfoTemp.SetValue(customDialog, realValue, null);
		}

        /// <summary>
        /// 스크립트에서 다이얼로그를 호출하여 띄우는 함수에 대한 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static void SetShowDialogMessageCallback(ShowDialogMessageCallBack callback)
        {
            // Private and called only from SetCallBackFunction, like the page-template
            // registrations that follow.
            if (Is64BitOS)
            {
                SetShowDialogMessageCallback64(callback);
            }
            else
            {
                SetShowDialogMessageCallback32(callback);
            }
        }

        /// <summary>
		/// 스크립트에서 문서 페이지 통합관리에서 해당 페이지가 템플릿에 속해 있는지 확인하는 함수에 대한 callback 함수를 작성한다
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private static void SetContainsPageTemplateCallback(ContainsPageTemplateCallBack callback)
        {
            // Registers the handler that answers package.ContainsPageTemplate with a bool.
            if (Is64BitOS)
            {
                SetContainsPageTemplateCallback64(callback);
            }
            else
            {
                SetContainsPageTemplateCallback32(callback);
            }
        }

        /// <summary>
		/// 스크립트에서 문서 페이지 통합관리에서 해당 페이지가 템플릿에 속해 있는지 확인하는 함수에 대한 callback 함수를 작성한다
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private static void SetContainsPageTemplateCountCallback(ContainsPageTemplateCountCallBack callback)
        {
            // Registers the handler that answers package.ContainsPageTemplateCount with an int.
            if (Is64BitOS)
            {
                SetContainsPageTemplateCountCallback64(callback);
            }
            else
            {
                SetContainsPageTemplateCountCallback32(callback);
            }
        }


        /// <summary>
        /// Registers the handler for package.ContainsPageTemplateAfterLoadingDocument.
        /// </summary>
        private static void SetContainsPageTemplateAfterLoadingDocumentCallback (ContainsPageTemplateAfterLoadingDocumentCallBack callback)
        {
            if (Is64BitOS)
            {
                SetContainsPageTemplateAfterLoadingDocumentCallback64(callback);
            }
            else
            {
                SetContainsPageTemplateAfterLoadingDocumentCallback32(callback);
            }
        }

        /// <summary>
		/// 스크립트에서 문서 페이지 통합관리에서 해당 페이지가 템플릿에 속해 있는지 확인하는 함수에 대한 callback 함수를 작성한다
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private static void SetContainsPageTemplateCountAfterLoadingDocumentCallback(ContainsPageTemplateCountAfterLoadingDocumentCallBack callback)
        {
            // Registers the handler for package.ContainsPageTemplateCountAfterLoadingDocument.
            if (Is64BitOS)
            {
                SetContainsPageTemplateCountAfterLoadingDocumentCallback64(callback);
            }
            else
            {
                SetContainsPageTemplateCountAfterLoadingDocumentCallback32(callback);
            }
        }

        /// <summary>
        /// 스크립트에서 전달되는 messeage에 의해 다이얼로그의 동작을 결정할 --callback함수--를 작성한다
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static void ShowDialogMessageCallBackEvent(StringBuilder message)
        {
            // Skipped silently while the plugin is initialising, like the toast handler.
            if (!TheApp.IsInitializePlugin)
            {
                if (message.ToString() == UNABLE_CALLBACK_FUNCTION)
                {
                    throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: ShowDialogMessage]");
                }

                // ShowDialog is modal and blocks inside the callback, so the running script pauses
                // until the box is closed.
                var tabPointMessageBox = new TabPointMessageBox("알림", message.ToString());
                tabPointMessageBox.FormBorderStyle = FormBorderStyle.FixedSingle;
                tabPointMessageBox.ShowDialog();
            }
        }


        /// <summary>
		/// 페이지 템플릿 스크립트 에러 처리를 하는 코드\n
		/// </summary>
		/// <param name="scriptString"></param>
		/// <returns></returns>
		private static bool ContainsPageTemplateCallBackEvent(StringBuilder pageid)
        {
            // With no document the answer is false; the AfterLoadingDocument variant does the
            // same, and the Count variants return -1.
            if (_formDocument == null)
            {
                return false;
            }
            if (pageid.ToString() == UNABLE_CALLBACK_FUNCTION)
            {
                throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: ContainsPageTemplate]");
            }

            var formElement = (FormElement)null;
            // Templates are looked up on the main document's form when the current document has
            // one, and on its own form otherwise.
            if (_formDocument.MainFormDocument == null)
            {
                formElement = _formDocument.Form;
            }
            else
            {
                formElement = _formDocument.MainFormDocument.Form;
            }

            if (formElement.PageTemplateManager.IsContainPageTemplate(pageid.ToString()))
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Returns -1 without a document, otherwise the count from PageTemplateManager for the page
        /// id.
        /// </summary>
        private static int ContainsPageTemplateCountCallBackEvent(StringBuilder pageid)
        {
            if (_formDocument == null)
            {
                return -1;
            }
            if (pageid.ToString() == UNABLE_CALLBACK_FUNCTION)
            {
                throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: ContainsPageTemplateCount]");
            }

            var formElement = (FormElement)null;
            if (_formDocument.MainFormDocument == null)
            {
                formElement = _formDocument.Form;
            }
            else
            {
                formElement = _formDocument.MainFormDocument.Form;
            }

            return formElement.PageTemplateManager.GetContainPageTemplateCount(pageid.ToString());
        }

        /// <summary>
        /// Same structure as ContainsPageTemplateCallBackEvent, but asks
        /// IsContainPageTemplateAfterLoadingDocument.
        /// </summary>
        private static bool ContainsPageTemplateAfterLoadingDocumentCallBackEvent(StringBuilder pageid)
        {
            if (_formDocument == null)
            {
                return false;
            }
            if (pageid.ToString() == UNABLE_CALLBACK_FUNCTION)
            {
                throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: ContainsPageTemplateAfterLoadingDocument]");
            }

            var formElement = (FormElement)null;
            if (_formDocument.MainFormDocument == null)
            {
                formElement = _formDocument.Form;
            }
            else
            {
                formElement = _formDocument.MainFormDocument.Form;
            }

            if (formElement.PageTemplateManager.IsContainPageTemplateAfterLoadingDocument(pageid.ToString()))
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Same as ContainsPageTemplateCountCallBackEvent, but reads the after-loading count.
        /// </summary>
        private static int ContainsPageTemplateCountAfterLoadingDocumentCallBackEvent(StringBuilder pageid)
        {
            if (_formDocument == null)
            {
                return -1;
            }
            if (pageid.ToString() == UNABLE_CALLBACK_FUNCTION)
            {
                throw new UserException("동적속성 동작 중 현재 위치에서 사용할 수 없는 함수가 호출되었습니다. [함수명: ContainsPageTemplateCountAfterLoadingDocument]");
            }

            var formElement = (FormElement)null;
            if (_formDocument.MainFormDocument == null)
            {
                formElement = _formDocument.Form;
            }
            else
            {
                formElement = _formDocument.MainFormDocument.Form;
            }

            return formElement.PageTemplateManager.GetContainsPageTemplateCountAfterLoadingDocument(pageid.ToString());
        }


        /// <summary>
        /// GPS좌표를 손쉽게 사용하기 위한 스크립트 GetGpsCoordinates함수 callback
        /// </summary>
        /// <returns></returns>
        private static StringBuilder GetGpsCoordinatesCallBackEvent()
        {
            // Never yields coordinates. Script-field runs get the marker, which RunScriptField
            // turns into "script-error" when it is the whole result, and other modes get a
            // UserException.
            if (_scriptMode == ScriptMode.ScriptField)
            {
                return new StringBuilder(UNABLE_CALLBACK_FUNCTION);
            }
            else
            {
                throw new UserException(" Not Found Gps Coordinates");
            }
        }

        /// <summary>
        /// 스크립트를 실행할 callback함수를 초기화 해준다
        /// </summary>
        private static void SetCallBackFunction()
        {
            // Mono marshals neither a StringBuilder parameter as LPWStr nor a StringBuilder return
            // in a callback, so the callbacks take and return UTF-16 strings and hand them on to the
            // handlers. The compiler keeps each of these lambdas in a static field, so the pointers
            // native code holds stay valid between runs.
            SetGetControlPropertyCallBack((id, property) => GetControlPropertyCallBackEvent(new StringBuilder(id), new StringBuilder(property)).ToString());
            // Each lambda below copies the native strings into StringBuilders for the handler and,
            // for getters, returns the handler's text.
            SetGetPagePropertyCallBack((id, property) => GetPagePropertyCallBackEvent(new StringBuilder(id), new StringBuilder(property)).ToString());
			SetGetCustomDialogPropertyCallBack((id, property) => GetCustomDialogPropertyCallBackEvent(new StringBuilder(id), new StringBuilder(property)).ToString());
			SeteFormPagePropertyCallback((id, property, value) => SetPagePropertyCallBackEvent(new StringBuilder(id), new StringBuilder(property), new StringBuilder(value)));
            SeteFormControlPropertyCallback((id, property, value) => SetControlPropertyCallBackEvent(new StringBuilder(id), new StringBuilder(property), new StringBuilder(value)));
			SeteFormCustomDialogPropertyCallback((id, property, value) => SetCustomDialogPropertyCallBackEvent(new StringBuilder(id), new StringBuilder(property), new StringBuilder(value)));
			SeteFormShowInstantMessageCallBack(message => ShowInstantMessageCallBackEvent(new StringBuilder(message)));
			SetShowDialogMessageCallback(message => ShowDialogMessageCallBackEvent(new StringBuilder(message)));
			// The bool and int results of the template handlers pass back to native code
			// unchanged.
			SetContainsPageTemplateCallback(pageid => ContainsPageTemplateCallBackEvent(new StringBuilder(pageid)));
			SetContainsPageTemplateCountCallback(pageid => ContainsPageTemplateCountCallBackEvent(new StringBuilder(pageid)));
            SetContainsPageTemplateAfterLoadingDocumentCallback(pageid => ContainsPageTemplateAfterLoadingDocumentCallBackEvent(new StringBuilder(pageid)));
            SetContainsPageTemplateCountAfterLoadingDocumentCallback(pageid => ContainsPageTemplateCountAfterLoadingDocumentCallBackEvent(new StringBuilder(pageid)));
            SetGetGpsCoordinatesCallback(() => GetGpsCoordinatesCallBackEvent().ToString());
        }
        #endregion

        #region <callback함수를 포함한 스크립트 실행 관련>

        /// <summary>
        /// 지정된 script를 스크립트 필드형식을 이용하여 실행하여 리턴값을 결정한다
        /// </summary>
        public static string RunScriptField(string script)
        {
            // A full collection and all pending finalizers complete before the callbacks are
            // registered again for this run.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // Callbacks are registered again on every run, so the native side always holds the
            // current handlers.
            SetCallBackFunction();

            // Set before the run so getters return the marker instead of throwing; it is set back
            // to DynamicProperty once the result is read.
            _scriptMode = ScriptMode.ScriptField;

            var sb = new StringBuilder();
            sb.Append(script);

            IntPtr Value = IntPtr.Zero;

            if (Is64BitOS)
            {                
                Value = RunningScriptField64(sb);
            }
            else
            {      
                Value = RunningScriptField32(sb);
            }

            string result = string.Empty;

            // A null pointer gives an empty string result and nothing to free.
            if (Value != IntPtr.Zero)
            {
                // The text is copied into a managed string first, then the native buffer is
                // released by the DLL of the same bitness.
                result = Marshal.PtrToStringUni(Value);
                if (Is64BitOS)
                {
                    deleteScriptMemory64(Value);
                }
                else
                {
                    deleteScriptMemory32(Value);
                }
            }

            _scriptMode = ScriptMode.DynamicProperty;

            // A result equal to the marker, for example from a getter on an unknown control id, is
            // reported to the caller as "script-error".
            if (result == UNABLE_CALLBACK_FUNCTION)
            {
                return "script-error";
            }

            return result;
        }

        /// <summary>
        /// 지정된 script를 스크립트 저스크립트 저장 오류 조건 형식을 이용하여 실행하여 리턴값을 결정한다
        /// </summary>
        public static bool RunningSaveConditionDynamicScript(string script)
        {
            // Unlike the other two runners, this one does not force a collection before
            // registering the callbacks.
            SetCallBackFunction();

            // In SaveConditionDynamic mode a failed getter throws a UserException instead of
            // returning the marker.
            _scriptMode = ScriptMode.SaveConditionDynamic;

            var sb = new StringBuilder();
            sb.Append(script);

            IntPtr Value = IntPtr.Zero;

            if (Is64BitOS)
            {               
                Value = RunningSaveConditionDynamicScript64(sb);
            }
            else
            {                
                Value = RunningSaveConditionDynamicScript32(sb);
            }

            // Defaults to true, so a null result pointer allows the save.
            bool result = true;

            if (Value != IntPtr.Zero)
            {
                string tempResult = Marshal.PtrToStringUni(Value);
                // bool.TryParse ignores case, so "false" or "False" blocks the save. Any other
                // text shows a box and logs an error: "undefined" gets the missing-return message,
                // and "abc" gets the error message with the text.
                if (!bool.TryParse(tempResult, out result))
                {
                    string message = string.Empty;
                    if (tempResult.ToLower() == "undefined")
                    {
                        message = "저장 오류 조건 스크립트에서 \'return\'이 정의되지 않았습니다.";
                    }
                    else
                    {
                        message = "저장 오류 조건 스크립트에서 오류가 발생하였습니다 [" + tempResult + "]";
                    }
                    _loggingUtility.WriteError("저장 오류 조건 스크립트 에러[" + tempResult + "]", null);
                    var tabPointMessageBox = new TabPointMessageBox("알림", message);
                    tabPointMessageBox.FormBorderStyle = FormBorderStyle.FixedSingle;
                    tabPointMessageBox.ShowDialog();
                    result = true; //저장가능하도록
                }

                // The buffer is freed only after the text has been parsed and any message box has
                // closed.
                if (Is64BitOS)
                {
                    deleteScriptMemory64(Value);
                }
                else
                {
                    deleteScriptMemory32(Value);
                }
            }

            // Back to the default mode that the getters check when no runner is active.
            _scriptMode = ScriptMode.DynamicProperty;


            return result;
        }

        /// <summary>
        /// 지정된 script를 동적 속성 형식을 이용하여 실행하여 리턴값을 결정한다
        /// </summary>
        public static string[] RunDynamicPropertyScript(string script, bool usePageChangeProperty = true, bool useControlChangeProperty = true)
        {
            // Like RunScriptField, forces a collection and waits for finalizers before registering
            // the callbacks, but leaves _scriptMode as it is.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            SetCallBackFunction();

            var sb = new StringBuilder();
            sb.Append(script);

            IntPtr result = IntPtr.Zero;
            // The skip flags are set only when the matching parameter is false; both are cleared
            // after the run whatever their earlier state.
            if (!usePageChangeProperty)
            {
                SkipPageCallback = true;
            }
            if (!useControlChangeProperty)
            {
                SkipControlCallback = true;
            }

            if (Is64BitOS)
            {
                result = RunningDynamicPropertyScript64(sb);
            }
            else
            {
                result = RunningDynamicPropertyScript32(sb);
            }
			

			string[] results = null;
            if (result != IntPtr.Zero)
            {
                // The result text is split on ';', so "a;b" gives two entries. A null pointer
                // makes the method return null rather than an empty array.
                results = Marshal.PtrToStringUni(result).Split(';');
                if (Is64BitOS)
                {
                    deleteScriptMemory64(result);
                }
                else
                {
                    deleteScriptMemory32(result);
                }
            }
            SkipPageCallback = false;
            SkipControlCallback = false;

            // Clearing the cached group makes the next CheangeOriginalScriptToResultScript call
            // resolve it again from its target control.
            if(FormDocument != null)
            {
                FormDocument.CurrentEditExternalGroup = null;
            }
            
            return results;
        }
        #endregion
    }
}
