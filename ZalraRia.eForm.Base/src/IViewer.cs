/*
 * Gives a viewer's draw mode and pen and adds drawing info to a page view. It also focuses a
 * control by id and passes signature and fingerprint popup events as code and value strings.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base
{
    public interface IViewer
    {
        bool IsDrawMode { get; }

        DrawingPen DrawingPen { get; }

        void AddNewDrawingInfo(PageView pageView, DrawingInfo drawingInfo);

        void PenRemoveEnable(bool enable);

        void FocusId(string controlId);

        void SignaturePopupEvent(string code, string value);

        void FingerPrintScanerPopupEvent(string code, string value);
    }
}
