/*
 * Declares the border settings a control exposes: dash style, color, width and visibility. The
 * dash style is the form's own PenDashStyle.
 */
using System;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using System.Drawing;

namespace ZalraRia.eForm.Base.Controls
{
    public interface IBorderControl
    {
        PenDashStyle BorderDashStyle { get; set; }
        Color BorderColor { get; set; }
        Single BorderWidth { get; set; }
        bool BorderVisible { get; set; }
    }
}
