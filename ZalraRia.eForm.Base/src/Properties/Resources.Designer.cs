namespace ZalraRia.eForm.Base.Properties {
    using System;
    
    
    /// <summary>
    ///   지역화된 문자열 등을 찾기 위한 강력한 형식의 리소스 클래스입니다.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   이 클래스에서 사용하는 캐시된 ResourceManager 인스턴스를 반환합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalraRia.eForm.Base.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   이 강력한 형식의 리소스 클래스를 사용하여 모든 리소스 조회에 대해 현재 스레드의 CurrentUICulture 속성을
        ///   재정의합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap _barButtonBack_Glyph {
            get {
                object obj = ResourceManager.GetObject("_barButtonBack_Glyph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap _barButtonBackmost_Glyph {
            get {
                object obj = ResourceManager.GetObject("_barButtonBackmost_Glyph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap _barButtonFore_Glyph {
            get {
                object obj = ResourceManager.GetObject("_barButtonFore_Glyph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap _barButtonForemost_Glyph {
            get {
                object obj = ResourceManager.GetObject("_barButtonForemost_Glyph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   바코드과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_barcode {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_barcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   카메라 버튼과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_camera {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///    체크박스과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_check {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_check", resourceCulture);
            }
        }
        
        /// <summary>
        ///   데이터 매트릭스과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_datamatrix {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_datamatrix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   날짜 선택과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_datepicker {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_datepicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   콤보박스과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_dropdown {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_dropdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   그룹 상자과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_groupbox {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_groupbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   이미지과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_image {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   레이블과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_label {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   선과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_line {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   팝업 버튼과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_popup {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_popup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QR 코드과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_qrcode {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_qrcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///    라디오 버튼과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_radio {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   사각형과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_rect {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_rect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   표과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_ctrl_type_table {
            get {
                return ResourceManager.GetString("acce_msg_ctrl_type_table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   선택 해제과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_release {
            get {
                return ResourceManager.GetString("acce_msg_release", resourceCulture);
            }
        }
        
        /// <summary>
        ///   선택과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string acce_msg_select {
            get {
                return ResourceManager.GetString("acce_msg_select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap check_32 {
            get {
                object obj = ResourceManager.GetObject("check_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap Close_32 {
            get {
                object obj = ResourceManager.GetObject("Close_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ▼ 본문은 머리글 아래에서 편집합니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string control_document_body_down_info {
            get {
                return ResourceManager.GetString("control_document_body_down_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ▲ 본문은 바닥글 위에서 편집합니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string control_document_body_up_info {
            get {
                return ResourceManager.GetString("control_document_body_up_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   바닥글 영역과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string control_document_footer_info {
            get {
                return ResourceManager.GetString("control_document_footer_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   머리글 영역과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string control_document_header_info {
            get {
                return ResourceManager.GetString("control_document_header_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteRed_32 {
            get {
                object obj = ResourceManager.GetObject("DeleteRed_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   페이지 또는 페이지 속성과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string dynamic_changed_msg1 {
            get {
                return ResourceManager.GetString("dynamic_changed_msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   컨트롤 또는 컨트롤 속성과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string dynamic_changed_msg2 {
            get {
                return ResourceManager.GetString("dynamic_changed_msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap f_data_1413 {
            get {
                object obj = ResourceManager.GetObject("f_data_1413", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap f_DynamicValue_1413 {
            get {
                object obj = ResourceManager.GetObject("f_DynamicValue_1413", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap f_function_1413 {
            get {
                object obj = ResourceManager.GetObject("f_function_1413", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap f_param_1413 {
            get {
                object obj = ResourceManager.GetObject("f_param_1413", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap f_script_1413 {
            get {
                object obj = ResourceManager.GetObject("f_script_1413", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap f_system_1413 {
            get {
                object obj = ResourceManager.GetObject("f_system_1413", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   오류과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_caption_err {
            get {
                return ResourceManager.GetString("msg_caption_err", resourceCulture);
            }
        }
        
        /// <summary>
        ///   알림과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_caption_info {
            get {
                return ResourceManager.GetString("msg_caption_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (없음)과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_caption_none {
            get {
                return ResourceManager.GetString("msg_caption_none", resourceCulture);
            }
        }
        
        /// <summary>
        ///   경고과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_caption_warn {
            get {
                return ResourceManager.GetString("msg_caption_warn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} 형식의 XML 요소 이름이 정의되어 있지 않습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_exception_base_01 {
            get {
                return ResourceManager.GetString("msg_exception_base_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   지원하지 않는 객체입니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_exception_base_03 {
            get {
                return ResourceManager.GetString("msg_exception_base_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   지원하지 않는 크기 조절 방향입니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_exception_base_04 {
            get {
                return ResourceManager.GetString("msg_exception_base_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   새 컨트롤 ID를 만들 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_exception_base_05 {
            get {
                return ResourceManager.GetString("msg_exception_base_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   드롭다운 항목을 서비스에서 가져오지 못했습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_exception_base_06 {
            get {
                return ResourceManager.GetString("msg_exception_base_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   드롭다운 항목 데이터가 올바르지 않습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_exception_base_07 {
            get {
                return ResourceManager.GetString("msg_exception_base_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   이미 연결된 필드가 있습니다. 기존 연결을 해제하고 새 필드를 연결하시겠습니까?과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_info_base_01 {
            get {
                return ResourceManager.GetString("msg_info_base_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   변경 대상이 선택되지 않았습니다. 이 처리를 비워 두시겠습니까?과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_info_base_02 {
            get {
                return ResourceManager.GetString("msg_info_base_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   편집을 종료하시겠습니까? 저장하지 않은 변경 내용은 사라집니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_info_base_03 {
            get {
                return ResourceManager.GetString("msg_info_base_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   변경할 페이지를 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base25 {
            get {
                return ResourceManager.GetString("msg_warn_base25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   변경할 컨트롤을 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base26 {
            get {
                return ResourceManager.GetString("msg_warn_base26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}을(를) 찾을 수 없습니다. ({1})과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base28 {
            get {
                return ResourceManager.GetString("msg_warn_base28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   동적 속성 변경 정의를 읽을 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base29 {
            get {
                return ResourceManager.GetString("msg_warn_base29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   서식 저장소와 통신하지 못했습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base30 {
            get {
                return ResourceManager.GetString("msg_warn_base30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}에서 {1} 사이의 값을 입력하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base32 {
            get {
                return ResourceManager.GetString("msg_warn_base32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   조건 또는 처리를 하나 이상 입력하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base34 {
            get {
                return ResourceManager.GetString("msg_warn_base34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   조건에 사용할 컨트롤이 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base36 {
            get {
                return ResourceManager.GetString("msg_warn_base36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   배경에는 외부 그룹 안의 컨트롤을 붙여 넣을 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base38 {
            get {
                return ResourceManager.GetString("msg_warn_base38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   외부 그룹 편집 중에는 머리글, 본문, 바닥글 사이에 컨트롤을 추가할 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base39 {
            get {
                return ResourceManager.GetString("msg_warn_base39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   수정할 항목을 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base42 {
            get {
                return ResourceManager.GetString("msg_warn_base42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   이동할 항목을 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base43 {
            get {
                return ResourceManager.GetString("msg_warn_base43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   추가할 컨트롤을 도구 상자에서 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_01 {
            get {
                return ResourceManager.GetString("msg_warn_base_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   지정된 위치에만 컨트롤을 추가할 수 있습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_02 {
            get {
                return ResourceManager.GetString("msg_warn_base_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   선 굵기는 0보다 크고 10pt 이하이어야 합니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_03 {
            get {
                return ResourceManager.GetString("msg_warn_base_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   더 이상 이동할 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_04 {
            get {
                return ResourceManager.GetString("msg_warn_base_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   조건에 사용할 컨트롤이나 파라미터 필드가 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_05 {
            get {
                return ResourceManager.GetString("msg_warn_base_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   값이 비어 있거나 이미 사용 중이거나 쉼표나 공백을 포함합니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_08 {
            get {
                return ResourceManager.GetString("msg_warn_base_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   편집할 처리를 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_09 {
            get {
                return ResourceManager.GetString("msg_warn_base_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   편집할 조건을 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_10 {
            get {
                return ResourceManager.GetString("msg_warn_base_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   팝업 주소를 열 수 없습니다. 설정을 확인하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_11 {
            get {
                return ResourceManager.GetString("msg_warn_base_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   수정할 전송 데이터를 선택하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_12 {
            get {
                return ResourceManager.GetString("msg_warn_base_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   데이터 키를 입력하십시오.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_13 {
            get {
                return ResourceManager.GetString("msg_warn_base_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   같은 ID의 컨트롤이 이미 있어 붙여 넣을 수 없습니다. ({0})과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_16 {
            get {
                return ResourceManager.GetString("msg_warn_base_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   이미 사용 중인 입력 순서입니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_17 {
            get {
                return ResourceManager.GetString("msg_warn_base_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   같은 부모에 있는 컨트롤만 외부 그룹으로 만들 수 있습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_18 {
            get {
                return ResourceManager.GetString("msg_warn_base_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   항목을 불러오지 못했습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_19 {
            get {
                return ResourceManager.GetString("msg_warn_base_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   원본 속성과 대상 속성의 형식이 다릅니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_20 {
            get {
                return ResourceManager.GetString("msg_warn_base_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   컨트롤의 필드 연결 정보를 외부 그룹에 설정하지 못했습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_21 {
            get {
                return ResourceManager.GetString("msg_warn_base_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   외부 그룹 안에는 외부 그룹을 넣을 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_22 {
            get {
                return ResourceManager.GetString("msg_warn_base_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   사용자 정의 대화 상자가 사용하는 컨트롤은 외부 그룹에 넣을 수 없습니다. ({0})과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_27 {
            get {
                return ResourceManager.GetString("msg_warn_base_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   외부 그룹은 복사할 수 없습니다.과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string msg_warn_base_28 {
            get {
                return ResourceManager.GetString("msg_warn_base_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap msgbox_error {
            get {
                object obj = ResourceManager.GetObject("msgbox_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap msgbox_info {
            get {
                object obj = ResourceManager.GetObject("msgbox_info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap msgbox_qust {
            get {
                object obj = ResourceManager.GetObject("msgbox_qust", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap msgbox_warn {
            get {
                object obj = ResourceManager.GetObject("msgbox_warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap next64 {
            get {
                object obj = ResourceManager.GetObject("next64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap prev64 {
            get {
                object obj = ResourceManager.GetObject("prev64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap re_size {
            get {
                object obj = ResourceManager.GetObject("re_size", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 형식의 지역화된 리소스를 찾습니다.
        /// </summary>
        internal static System.Drawing.Bitmap refresh_32 {
            get {
                object obj = ResourceManager.GetObject("refresh_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   파라미터 필드과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_param_fields {
            get {
                return ResourceManager.GetString("tree_node_caption_param_fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   시스템 필드과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   현재 페이지 번호과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_current_page {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_current_page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   서식 설명과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_document_description {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_document_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   생성 일시과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_firstinit_date {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_firstinit_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   컴퓨터 이름과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_host_name {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_host_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   현재 일시과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_now {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_now", resourceCulture);
            }
        }
        
        /// <summary>
        ///   페이지 번호 (N/M)과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_pagenofm {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_pagenofm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   전체 페이지 수과(와) 유사한 지역화된 문자열을 찾습니다.
        /// </summary>
        internal static string tree_node_caption_system_fields_total_pages {
            get {
                return ResourceManager.GetString("tree_node_caption_system_fields_total_pages", resourceCulture);
            }
        }
    }
}
