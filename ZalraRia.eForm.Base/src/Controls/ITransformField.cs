using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// value가 String타입이고
    /// trans field를 가지는 컨트롤
    /// </summary>
    public interface ITransformField : IContainsValue
    {
        /// <summary>
        /// Name of the transform field that supplies the value.
        /// </summary>
        string TransformField { get; set; }
    }
}
