using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// value가 String타입이고
    /// get Value시점에 시스템 필드 값을 처리하며 <br />
    /// 옵션 변경에 따른 value 변경에 대한 syncData 에대한 처리가 필요하다. <br />
    /// value에 변화가 생기면 SetSystemFieldValueByControlValue()를 호출시켜준다. <br />
    /// ---------------------------------------------------
    /// Method :
    /// void SetSystemFieldValue();
    /// </summary>
    public interface ISystemField : IContainsValue
    {
        /// <summary>
        /// 시스템 필드 타입
        /// </summary>
        SystemFieldType SystemField { get; set; }
    }
}
