// Stand-in for TEC-IT's TBarCode library (assembly TECIT.TBarCode), which 010's TBarCodeFacade
// draws with and which no package registry serves. It has only the members that the facade calls
// and hands the encoding and drawing on to ZXing.Net's writers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXing.OneD;

namespace TECIT.TBarCode
{
    public class Barcode
    {
        // The symbologies that ZXing.Net can write; any other type fails to draw.
        private static readonly Dictionary<BarcodeType, BarcodeFormat> Formats = new Dictionary<BarcodeType, BarcodeFormat>
        {
            { BarcodeType.Code39, BarcodeFormat.CODE_39 }, { BarcodeType.Code39Extended, BarcodeFormat.CODE_39 },
            { BarcodeType.Code93, BarcodeFormat.CODE_93 }, { BarcodeType.Code93Extended, BarcodeFormat.CODE_93 },
            { BarcodeType.Code128, BarcodeFormat.CODE_128 }, { BarcodeType.Code128SubsetA, BarcodeFormat.CODE_128 },
            { BarcodeType.Code128SubsetB, BarcodeFormat.CODE_128 }, { BarcodeType.Code128SubsetC, BarcodeFormat.CODE_128 },
            { BarcodeType.EanUcc128, BarcodeFormat.CODE_128 }, { BarcodeType.Ucc128, BarcodeFormat.CODE_128 },
            { BarcodeType.GS1_128, BarcodeFormat.CODE_128 }, { BarcodeType.Ean8, BarcodeFormat.EAN_8 },
            { BarcodeType.Ean13, BarcodeFormat.EAN_13 }, { BarcodeType.Isbn13, BarcodeFormat.EAN_13 },
            { BarcodeType.UpcA, BarcodeFormat.UPC_A }, { BarcodeType.Upc12, BarcodeFormat.UPC_A },
            { BarcodeType.UpcE, BarcodeFormat.UPC_E }, { BarcodeType.Codabar2, BarcodeFormat.CODABAR },
            { BarcodeType.Codabar18, BarcodeFormat.CODABAR }, { BarcodeType.Code2Of5Interleaved, BarcodeFormat.ITF },
            { BarcodeType.ITF14, BarcodeFormat.ITF }, { BarcodeType.Msi, BarcodeFormat.MSI },
            { BarcodeType.Plessey, BarcodeFormat.PLESSEY }, { BarcodeType.Pdf417, BarcodeFormat.PDF_417 },
            { BarcodeType.QRCode, BarcodeFormat.QR_CODE }, { BarcodeType.QRCode2005, BarcodeFormat.QR_CODE },
            { BarcodeType.DataMatrix, BarcodeFormat.DATA_MATRIX }, { BarcodeType.Aztec, BarcodeFormat.AZTEC },
        };

        public Rectangle BoundingRectangle { get; set; }

        public bool IsTextVisible { get; set; }

        /// <summary>
        /// Whether the text may be cut at the bounding rectangle. ZXing writes the text inside the
        /// symbol's own image, so it never reaches past the rectangle either way.
        /// </summary>
        public bool TextClipping { get; set; }

        public BarcodeType BarcodeType { get; set; }

        public string Data { get; set; }

        /// <summary>
        /// Draws Data as BarcodeType filling BoundingRectangle, with the text under the bars when
        /// IsTextVisible. Throws NotSupportedException for a type that ZXing can't write, and
        /// ZXing's exception for data that the type can't hold.
        /// </summary>
        public void Draw(Graphics graphics)
        {
            BarcodeFormat format;
            if (!Formats.TryGetValue(BarcodeType, out format))
            {
                throw new NotSupportedException("Barcode type " + BarcodeType + " can't be drawn.");
            }
            var options = new Code128EncodingOptions
            {
                Width = BoundingRectangle.Width,
                Height = BoundingRectangle.Height,
                Margin = 0,
                PureBarcode = !IsTextVisible,
                GS1Format = BarcodeType == BarcodeType.EanUcc128 || BarcodeType == BarcodeType.Ucc128 || BarcodeType == BarcodeType.GS1_128
            };
            switch (BarcodeType)
            {
                case BarcodeType.Code128SubsetA:
                    options.ForceCodeset = Code128EncodingOptions.Codesets.A;
                    break;
                case BarcodeType.Code128SubsetB:
                    options.ForceCodeset = Code128EncodingOptions.Codesets.B;
                    break;
                case BarcodeType.Code128SubsetC:
                    options.ForceCodeset = Code128EncodingOptions.Codesets.C;
                    break;
            }
            // Text past ISO-8859-1, such as Korean, goes into the 2D symbols as UTF-8.
            if (Data != null && Data.Any(c => c > 0xFF))
            {
                options.Hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
            }
            var writer = new BarcodeWriter { Format = format, Options = options };
            using (Bitmap symbol = writer.Write(Data))
            {
                graphics.DrawImage(symbol, BoundingRectangle);
            }
        }
    }
}
