using System.Drawing;

namespace ZalraRia.eForm.PlugInIF
{
    /// <summary>
    /// Data Matrix plug-in (ZalraRia.eForm.DataMatrixProxy), found by this name in the
    /// DataMatrixModule assembly.
    /// </summary>
    public interface IDataMatrixNet
    {
        void DrawDataMatrix(Graphics g, int dotSize, Point startPos, Size size, string value);
    }
}
