using System;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// IDataField를 상속하는 Interface 로써 DataField가 있고 저장되는 value가 String 타입인
    /// 필수입력 관련 기능이 필요한 controls에 선언되며<br />
    /// (컨트롤 Editor 디자인탭에서 프로퍼티로 필수 입력 on/off설정 가능)<br />
    /// (문서 인스턴스에서 필수 입력 기능 수행)<br />
    /// 체크대상 Control의 GotFocus 이벤트시 필수입력필드를 체크하는 함수(Func&lt;bool,string,ControlBase>) 에<br />
    /// 체크 이전에 체크대상 Control의 필수 상태를 초기화하는 함수를 추가해 두어야 하며<br />
    /// _controlAfterCheckAction에 필수상태 초기화로 인한 UI 갱신 함수를 추가해 두어야 한다.<br />
    /// 
    /// ---------------------------------------------------<br />
    /// + 문서 인스턴스 체크 과정 요약<br />
    /// 1. 체크대상 Control의 GotFocus 발생 시점에 체크대상 Control(FormControl)의 필수상태를 초기화 하고<br />
    ///     Viewelement에 필수입력 컨트롤 Check 이벤트(_dataAndFieldsPart.CheckRequiredField) 추가하여 체크.<br />
    /// 2. 체크 오류시 포커스 이동 메시지는 CheckRequiredFieldViewSet 클래스에 정의됨.<br />
    /// 
    /// 체크를 위한 StateBase 클래스<br />
    /// 디자인 시점의 체크타입 초기화(필수 아님) 함수 예제 참조<br />
    /// 문서 로딩 초기화 체크 과정에서 [체크 타입 판단 + 체크타입 설정 + UI갱신] 과정 공통 모듈화 필요<br />
    /// (1) 차팅의 페이지 초기화 시점에서 체크<br />
    /// (2) 페이지 이동에 대한 체크<br />
    /// ---------------------------------------------------<br />
    /// (1) 필수입력 체크 방식의 Type <br />
    /// - 체크하지 않음 (필수 아님)
    /// - 체크함 : 페이지 이동시 체크, 저장 시 체크
    /// ---------------------------------------------------<br />
    /// Method :<br />
    /// void SetDataFieldValue();<br />
    /// void SetValueByDataFieldValue();<br />
    /// 
    /// </summary>
    public interface IRequiredInput : IDataField
    {
        /// <summary>
        /// 입력 필수 여부가 셋팅되는 Get Setter (FormConrol(디자인 컨트롤)에 선언된 MemberVariable를 반환)
        /// </summary>
        bool RequiredInput { get; set; }

        /// <summary>
        ///  필수 입력 오류 메시지
        /// </summary>
        string RequiredErrorMessage { get; set; }

        /// <summary>
        /// Returns false when a required value is missing. RequiredError holds the result for
        /// DrawRequiredErrorArea.
        /// </summary>
        bool CheckRequired();

        bool RequiredError { get; set; }

        void DrawRequiredErrorArea(MillimeterGraphics g);
    }
}
