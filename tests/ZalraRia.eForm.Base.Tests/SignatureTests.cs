using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    public class SignatureTests
    {
        private const string Signature =
            "<control control-type=\"SignatureInput\" id=\"Sign1\" location=\"{x=200,y=200}\" size=\"{width=600,height=300}\" " +
            "signature-location=\"{x=200,y=200}\" signature-size=\"{width=600,height=300}\" use-popup=\"{0}\" required-input=\"True\" />";

        private static readonly Point[] Zigzag = Enumerable.Range(0, 12).Select(i => new Point(20 + i * 15, i % 2 == 0 ? 60 : 20)).ToArray();

        private static int DarkPixels(Bitmap bitmap, ControlBase control)
        {
            Rectangle area = Unit.Decimillimeter2Pixel(new Rectangle(control.AbsoluteLocation, control.Size), 1.0);
            int count = 0;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.3f)
                        count++;
            return count;
        }

        private static SignatureInputControl OpenSignatureWindow(TestDocument doc, SignatureInput sign)
        {
            doc.Click(sign);
            return doc.PageView.Controls.OfType<SignatureInputControl>().Single();
        }

        [Fact]
        public void PopupSignatureIsTakenOnOkDrawnAndSaved()
        {
            using (var doc = new TestDocument(Signature.Replace("{0}", "True")).Show())
            {
                SignatureInput sign = doc.Control<SignatureInput>("Sign1");
                Assert.Equal(0, DarkPixels(doc.Draw(), sign));

                SignatureInputControl window = OpenSignatureWindow(doc, sign);
                Assert.Equal("서명 입력: Sign1", doc.Host.LastPopupEvent);
                TestDocument.Stroke(window.Controls.OfType<SignatureInputPanel>().Single(), Zigzag);
                window.OkSignControl();

                Assert.StartsWith("data:image/png;base64,", sign.Value);
                Assert.Empty(doc.PageView.Controls.OfType<SignatureInputControl>());
                Assert.True(DarkPixels(doc.Draw(), sign) > 20);

                XmlElement saved = (XmlElement)doc.Save().SelectSingleNode("//control[@id='Sign1']");
                Assert.Equal(sign.Value, saved.GetAttribute("value"));
                Assert.Equal("{x=200,y=200}", saved.GetAttribute("signature-location"));
            }
        }

        [Fact]
        public void CancelOrTooShortSignatureLeavesRequiredSignatureEmpty()
        {
            using (var doc = new TestDocument(Signature.Replace("{0}", "True")).Show())
            {
                SignatureInput sign = doc.Control<SignatureInput>("Sign1");
                SignatureInputControl window = OpenSignatureWindow(doc, sign);
                SignatureInputPanel panel = window.Controls.OfType<SignatureInputPanel>().Single();
                TestDocument.Stroke(panel, new Point(10, 10), new Point(20, 20));
                window.OkSignControl();
                Assert.Same(window, doc.PageView.Controls.OfType<SignatureInputControl>().Single());

                TestDocument.Stroke(panel, Zigzag);
                window.CancelSignControl();
                Assert.Equal(string.Empty, sign.Value);
                Assert.Empty(doc.PageView.Controls.OfType<SignatureInputControl>());

                Assert.False(doc.Document.Form.CheckRequiredInputFromAllPage());
                Assert.True(sign.RequiredError);
            }
        }

        [Fact]
        public void DirectSigningAddsEachStrokeToTheSignature()
        {
            using (var doc = new TestDocument(Signature.Replace("{0}", "False")).Show())
            {
                SignatureInput sign = doc.Control<SignatureInput>("Sign1");
                doc.PageView.IsDirectSignatureMode = true;

                TestDocument.Stroke(doc.PageView, Zigzag.Select(p => TestDocument.At(sign, p.X, p.Y)).ToArray());
                string first = sign.Value;
                Assert.StartsWith("data:image/png;base64,", first);
                Assert.Null(sign.GetOnPageSignaturePanel());

                TestDocument.Stroke(doc.PageView, TestDocument.At(sign, 20, 90), TestDocument.At(sign, 140, 90));
                Assert.NotEqual(first, sign.Value);
                Assert.True(doc.Document.Form.CheckRequiredInputFromAllPage());
            }
        }
    }
}
