using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    public class FormDocumentTests
    {
        [Fact]
        public void DocumentWithEachControlTypeLoadsDrawsEachPageAndSavesBackToTheSameXml()
        {
            string sample = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml"));
            using (TestDocument document = new TestDocument(TestDocument.Load(sample)))
            {
                PageView[] pages = document.Host.Controls.OfType<PageView>().ToArray();
                Assert.Equal(3, pages.Length);
                foreach (PageView page in pages)
                {
                    using (Bitmap bitmap = TestDocument.Draw(page))
                    {
                        // Each page has its title at the top (pixel row 60).
                        Assert.Contains(Enumerable.Range(0, bitmap.Width), x => bitmap.GetPixel(x, 60).GetBrightness() < 0.5f);
                    }
                }

                XmlElement saved = document.Save();
                Assert.Equal(saved.OuterXml, TestDocument.Save(TestDocument.Load(saved.OuterXml)).OuterXml);

                // What was written holds each control type of the toolbox's defaults.
                XmlDocument defaults = new XmlDocument();
                using (Stream stream = typeof(ControlBase).Assembly.GetManifestResourceStream("ZalraRia.eForm.Base.ControlDefaultProperties.xml"))
                {
                    defaults.Load(stream);
                }
                foreach (XmlAttribute controlType in defaults.SelectNodes("//control/@control-type"))
                {
                    Assert.NotNull(saved.SelectSingleNode("//control[@control-type='" + controlType.Value + "']"));
                }
            }
        }

        [Fact]
        public void SearchWithTheBackgroundFindsAControlInABackgroundGroupAndEndsWhenNoneMatches()
        {
            string background = "<background><control control-type=\"GroupBox\" id=\"G1\" location=\"{x=0,y=0}\" size=\"{width=600,height=400}\">"
                + "<control control-type=\"RectangleShape\" id=\"R1\" location=\"{x=10,y=10}\" size=\"{width=100,height=100}\"/></control></background>";
            FormDocument doc = TestDocument.Load(TestDocument.Wrap("").Replace("<background/>", background));

            Assert.Equal("R1", doc.Form.FindControlById("R1", null, true).Id);
            Assert.Null(doc.Form.FindControlById("none", null, true));
        }

        [Fact]
        public void APageRenameReachesScriptTransformAndConditionTexts()
        {
            string script = "return %Page.P1.Visible%;", transform = "%Page.P1.Index%", condition = "%Page.P1.Visible%==true";
            ChangeUtility.ChangeScriptValueToMatch(ref script, "P1", "P2");
            ChangeUtility.ChangeTransFormValueToMatch(ref transform, "P1", "P2");
            ChangeUtility.ChangeChangeControlsValueByConditionToMatch(ref condition, "P1", "P2");
            Assert.Equal("return %Page.P2.Visible%;", script);
            Assert.Equal("%Page.P2.Index%", transform);
            Assert.Equal("%Page.P2.Visible%==true", condition);
        }
    }
}
