using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 음성 읽기를 위한 interface
    /// </summary>
    public interface IAccessibleControl
    {
        /// <summary>
        /// 해당 컨트롤의 음성낭독 메시지 반환
        /// </summary>
        /// <returns></returns>
        string GetAccessibleVoiceMessage();

        /// <summary>
        /// Name read aloud for the control.
        /// </summary>
        string AccessibleName { get; set; }

        /// <summary>
        /// Position of the control in the reading order.
        /// </summary>
        int AccessibleControlOrder { get; set; }
    }
}
