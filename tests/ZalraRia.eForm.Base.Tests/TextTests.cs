using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using static ZalraRia.eForm.Base.Tests.TestDocument;

namespace ZalraRia.eForm.Base.Tests
{
    public class TextTests
    {
        private const string LongText = "The patient has been told about the operation, its risks and the other treatments.";

        private static readonly string Controls =
            "<control control-type=\"InlineTextEdit\" id=\"name\" location=\"{x=100,y=100}\" size=\"{width=800,height=80}\" value=\"Hong\" data-field=\"name\" is-save-data=\"True\""
            + " border-visible=\"True\" border-color=\"{a=255,r=0,g=0,b=0}\" vertical-align=\"Middle\" input-control-order=\"1\" " + FontAttributes + "/>"
            + "<control control-type=\"MultilineTextEdit\" id=\"note\" location=\"{x=100,y=300}\" size=\"{width=600,height=400}\" value=\"" + LongText + "\" " + FontAttributes + "/>";

        [Fact]
        public void TypingInTheEditorSetsTheValueAndItsDataField()
        {
            FormDocument doc = Load(Wrap(Controls));
            InlineTextEdit name = (InlineTextEdit)doc.Form.Body.PageList[0].ControlList[0];
            using (TestDocument page = new TestDocument(doc).Show())
            {
                PageView pageView = page.PageView;

                // A click on the box (pixel 100,50) opens the editor over it with the value.
                Mouse(pageView, "OnMouseDown", new Point(100, 50));
                Mouse(pageView, "OnMouseClick", new Point(100, 50));
                RichTextBox editor = pageView.Controls.OfType<RichTextBox>().Single();
                Assert.Equal("Hong", editor.Text);
                Assert.Equal(new Point(38, 38), editor.Location);
                editor.Text = "Kim";

                // Pressing elsewhere on the page commits and removes it.
                Mouse(pageView, "OnMouseDown", new Point(500, 500));
                Assert.Empty(pageView.Controls.OfType<RichTextBox>());
                Assert.Equal("Kim", name.Value);

                AccessibleObject accessible = name.AccessibilityObject;
                Assert.Equal(AccessibleRole.Text, accessible.Role);
                Assert.Equal("Kim", accessible.Value);
                Assert.Equal(pageView.RectangleToScreen(new Rectangle(38, 38, 302, 30)), accessible.Bounds);
            }

            Assert.True(name.IsProtectingUserEntryValue);
            name.SetValueFromField("bound");
            Assert.Equal("Kim", name.Value);

            FieldSet data = doc.Global.Fields.GetFieldSet("data");
            doc.Form.GetDataFiledValueFromControlValue(data);
            Assert.Equal("Kim", ((XmlDataField)data.FieldList[0]).Value);
        }

        [Fact]
        public void EmptyRequiredAndRefusedValuesReportTheirErrors()
        {
            string controls = "<control control-type=\"InlineTextEdit\" id=\"age\" location=\"{x=100,y=100}\" size=\"{width=800,height=80}\" value=\"\""
                + " required-input=\"True\" required-error-message=\"Age\" validation-check-use-of-value=\"True\" formatting-type=\"Number\" culture=\"ko-KR\""
                + " validation-error-message-of-value=\"Age in years\" " + FontAttributes + "/>";
            FormDocument doc = Load(Wrap(controls));
            InlineTextEdit age = (InlineTextEdit)doc.Form.Body.PageList[0].ControlList[0];
            TestDocument page = new TestDocument(doc);

            Assert.False(doc.Form.CheckRequiredInputFromAllPage());
            Assert.True(age.RequiredError);
            Assert.Equal("Age", doc.Form.GetRequiredInputErrorObject());
            using (Bitmap bmp = page.Draw())
            {
                Color marked = bmp.GetPixel(200, 53);
                Assert.True(marked.R > 200 && marked.G < 150);
            }

            age.Value = "ten";
            Assert.False(age.RequiredError);
            Assert.False(doc.Form.ValidationCheckFromAllPage(false, false));
            Assert.True(age.ValidationCheckError && age.DoDrawing);
            Assert.Equal("Age in years", doc.Form.GetValidationCheckErrorObject());

            age.Value = "10";
            doc.Form.RequiredInputObjectClear();
            doc.Form.ValidationCheckObjectClear();
            Assert.True(doc.Form.CheckRequiredInputFromAllPage());
            Assert.True(doc.Form.ValidationCheckFromAllPage(false, false));
            Assert.False(age.ValidationCheckError);
        }

        [Fact]
        public void LongValueWrapsIntoRowsWithinTheControlWidth()
        {
            FormDocument doc = Load(Wrap(Controls));
            MultilineTextEdit note = (MultilineTextEdit)doc.Form.Body.PageList[0].ControlList[1];
            new TestDocument(doc).Draw().Dispose();

            List<TextRow> rows = (List<TextRow>)typeof(ControlBase).GetField("_textRowList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(note);
            Assert.True(rows.Count > 1);
            Assert.Equal(LongText, new string(rows.SelectMany(r => r.CharInfoList).Select(c => c.Value).ToArray()));
            foreach (TextRow row in rows)
            {
                Assert.True(row.Width <= note.Size.Width);
                Assert.True(row.CharInfoList.All(c => c.Location.X >= note.Location.X && c.Location.X + c.Size.Width <= note.Location.X + note.Size.Width));
            }
            Assert.True(rows.Take(rows.Count - 1).All(r => r.LabelSizeOver));
            Assert.True(rows[1].StartPointY > rows[0].StartPointY);
        }
    }
}
