namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 자유 펜 입력 패널: the signature panel's pen drawing with its defaults (no guide line, no
    /// text, no popup style), on which mouse and tablet pen strokes (TipButtonDown, PointMove,
    /// TipButtonUp) draw freely into ResultImage.
    /// </summary>
    public class SignatureInputFreePanel : SignatureInputPanel
    {
    }
}
