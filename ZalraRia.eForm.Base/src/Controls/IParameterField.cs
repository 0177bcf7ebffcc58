using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// value가 String타입이고
    /// get set시점에 data field와 value를 sync시키며 
    /// value에 변화가 생기면 SetDataFieldValueByControlValue()를 호출시켜준다.
    /// ---------------------------------------------------
    /// Method :
    /// void SetDataFieldValue();
    /// void SetValueByDataFieldValue();
    /// </summary>
    public interface IParameterField : IContainsValue
    {
        /// <summary>
        /// Name of the parameter field bound to this control.
        /// </summary>
        string ParameterField { get; set; }

        /// <summary>
        /// 파라미터 필드인 경우 해당 필드를 연결시킨 다른 컨트롤과의 value동기화
        /// </summary>
        bool GlobalParameterValueSync { get; set; }
    }
}
