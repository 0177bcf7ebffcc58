/*
 * Describes checking a control's value: an on switch, an error message, a bool check, an error
 * flag and error-area drawing.
 */
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Internal, so only this assembly can see or implement it.
    /// </summary>
    internal interface IValidationCheck // 값 유효성 검사
    {
        bool ValidationCheckUseOfValue { get; set; }

        string ValidationErrorMessageOfValue { get; set; }

        bool CheckValidation();

        bool ValidationCheckError { get; set; }

        bool DoDrawing { get; set; }

        void DrawValidataionCheckErrorArea(MillimeterGraphics g);
    }
}
