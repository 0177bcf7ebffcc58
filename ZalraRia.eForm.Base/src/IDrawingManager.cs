/*
 * Runs a freehand stroke as StartDraw at a point, Drawing for each move, then EndDraw. It renders
 * the strokes onto a Graphics and keeps them in a list that can be cleared or added to.
 */
using System.Collections.Generic;
using System.Drawing;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base
{
    public interface IDrawingManager
    {
        void StartDraw(Point startPoint);

        void Drawing(Point movePoint);

        void EndDraw();

        void DoRenderingDrawing(Graphics g);

        int DrawingStrokeCount { get; }

        List<DrawingInfo> ListDrawingInfo { get; }

        void RemoveAllDrawing();

        void AddDrawingInfo(List<DrawingInfo> drawingInfolist);

        void SetDrawingPageView(object pageView);
    }
}
