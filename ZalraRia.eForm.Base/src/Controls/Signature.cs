/*
 * Declares the two sides of signature capture. The input control refreshes, accepts or cancels a
 * signature and raises matching events. The panel takes forwarded mouse input, keeps drawn strokes
 * as GraphicsPath objects and renders the result image. The panel also carries the popup's look,
 * such as border, background, text split line, expand rate, pen width and zoom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    public interface ISignatureInputControl
    {
        void RefreshSign();

        void OkSign();

        void CancelSign();

        event EventHandler OnOk;

        event EventHandler OnResign;

        event EventHandler OnCancel;

        /// <summary>
        /// Result images are keyed by string, so one control can return several images.
        /// </summary>
        Dictionary<string, Image> ResultImages { get; set; }

        int SignPenWidth { get; set; }
    }

    public interface ISignatureInputPanel
    {
        /// <summary>
        /// Both sync methods default their image argument to null.
        /// </summary>
        void SyncCreditcardImage(Image img = null);

        void SyncSignImage(Image img = null);

        void InvokeOnMouseDown(MouseEventArgs e);

        void InvokeOnMouseUp(MouseEventArgs e);

        void InvokeOnMouseMove(MouseEventArgs e);

        Control GetOwner();

        void InitializeDraw();

        void SignatureImageRender(Image img);

        Image ResultImage { get; set; }

        /// <summary>
        /// Each drawn stroke is kept as its own GraphicsPath in this list.
        /// </summary>
        List<GraphicsPath> ListDrawingGrInfo { get; set; }

        /// <summary>
        /// 단말에서 POPUP 되면 빨간 라인을 보여줌.
        /// </summary>
        bool VisibleRedLine { get; set; }

        bool InitSignatureImage { get; set; }

        Padding Margin { get; set; }

        Font Font { get; set; }

        Color ForeColor { get; set; }

        VerticalAlign VerticalAlign { get; set; }

        HorizontalAlign HorizontalAlign { get; set; }

        String Text { get; set; }

        bool UsePopup { get; set; }

        ZalraRia.eForm.Base.ValueTypes.PenDashStyle PopupBorderDashStyle { get; set; }

        Color PopupBorderColor { get; set; }

        float PopupBorderWidth { get; set; }

        Color PopupBackgroundColor { get; set; }

        bool PopupTextVisible { get; set; }

        Size SignatureInputSize { get; set; }

        Rectangle SignatureInputBlankArea { get; set; }

        int PopupExpandRate { get; set; }

        int SignPenWidth { get; set; }

        SignatureInputTextSplitLineAttribute PopupTextSplitLine { get; set; }

        float ZoomRate { get; set; }

        Image InitImage { get; set; }

        bool IsSignDone { get; set; }
    }
}
