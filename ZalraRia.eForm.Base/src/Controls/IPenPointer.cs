/*
 * Receives pen tip press, release and movement, each at a point.
 */
using System.Drawing;

namespace ZalraRia.eForm.Base.Controls
{
    public interface IPenPointer
    {
        void TipButtonUp(Point point);

        void TipButtonDown(Point point);

        void PointMove(Point point, bool _tipButtonDown);
    }
}
