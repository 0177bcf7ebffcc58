using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// 파라미터 field 와 연결된 control의 값 공유화 작업<br />
    /// GlobalParameterValueSync = true인 경우 사용
    /// </summary>
    public interface IParameterValueSync
    {
        /// <summary>
        /// Pushes paramValue to every control bound to paramName.
        /// </summary>
        void SynchronizeGlobalParameterValue(string paramName, string paramValue);
    }
}
