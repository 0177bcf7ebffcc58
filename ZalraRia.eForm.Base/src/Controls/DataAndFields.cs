using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// value가 String타입이고 data field를 가지지 않는 컨트롤 : value를 별도로 보유할 것
    /// </summary>
    public interface IContainsValue
    {
        /// <summary>
        /// value(string type) get setter
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// value를 직접 셋팅할 수 없는 경우 이 메서드를 통해 value를 셋팅해 주어야 한다.
        /// </summary>
        /// <param name="fieldValue">셋팅할 값</param>
        /// <param name="isBindField">파라메터 필드인 경우 바인드 여부</param>
        void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false);
    }

    /// <summary>
    /// value가 String타입이고 
    /// get set시점에 data field와 value를 sync시키며 
    /// value에 변화가 생기면 SetDataFieldValueByControlValue()를 호출시켜준다.
    /// ---------------------------------------------------
    /// Method :
    /// void SetDataFieldValue();
    /// void SetValueByDataFieldValue();
    /// </summary>
    public interface IDataField : IContainsValue
    {
        /// <summary>
        /// Name of the data field the value is synced with.
        /// </summary>
        string DataField { get; set; }

        /// <summary>
        /// When false, the value is not stored with the document data.
        /// </summary>
        bool IsSaveData { get; set; } 
    }

    /// <summary>
    /// value가 String타입이고
    /// 스크립트 필드를 가지는 컨트롤
    /// </summary>
    public interface IScriptField : IContainsValue
    {
        /// <summary>
        /// Name of the script field that supplies the value.
        /// </summary>
        string ScriptField { get; set; }
    }

    /// <summary>
    /// 포맷기능을 가지는 Interface
    /// </summary>
    public interface IDataFormatting
    {
        /// <summary>
        /// 포맷코드
        /// </summary>
        string Format { get; set; }

        /// <summary>
        /// 포맷타입
        /// </summary>
        FormattingType FormattingType { get; set; }

        /// <summary>
        /// 언어 culture
        /// </summary>
        string Culture { get; set; }
    }
}
