using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Keys = System.Windows.Forms.Keys;
using ToolStrip = System.Windows.Forms.ToolStrip;
using ToolStripButton = System.Windows.Forms.ToolStripButton;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace CLIP.eForm.Viewer.Tests
{
    /// <summary>
    /// One test a viewer job (V1-V18), on the sample through the viewer's window and host.
    /// </summary>
    public class ViewerJobTests
    {
        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid() + extension);
        }

        [Fact]
        public void V01_OpensTheSampleAndMovesBetweenItsPages()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                Assert.Equal(3, viewer.Host.PageCount);
                Assert.Equal("SignPatient", viewer.Find<ControlBase>("SignPatient").Id);
                Assert.False(viewer.Host.MovePage(4));
                Assert.Equal(1, viewer.Host.CurrentPageIndex);

                viewer.Keys(Keys.PageDown);
                Assert.Equal(2, viewer.Host.CurrentPageIndex);
                Assert.Equal("P2", viewer.Host.CurrentPageView.GetPageRef().Id);
                Assert.Single(viewer.Host.Controls.OfType<PageView>().Where(view => view.Visible));
            }
        }

        [Fact]
        public void V02_RendersThePageWithTheMarkOfAFieldLeftEmpty()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                string clean = TempFile(".png"), marked = TempFile(".png");
                viewer.Host.SavePageImage(clean);
                Assert.NotNull(viewer.Host.SaveData(TempFile(".xml")));
                viewer.Host.SavePageImage(marked);

                using (Bitmap before = new Bitmap(clean))
                using (Bitmap after = new Bitmap(marked))
                {
                    Assert.Equal(viewer.Host.CurrentPageView.Size, before.Size);
                    Point inDiagnosis = Unit.Decimillimeter2Pixel(new Point(viewer.Find<ControlBase>("Diagnosis").AbsoluteLocation.X + 20, viewer.Find<ControlBase>("Diagnosis").AbsoluteLocation.Y + 20), 1);
                    Assert.Equal(Color.White.ToArgb(), before.GetPixel(inDiagnosis.X, inDiagnosis.Y).ToArgb());
                    Color mark = after.GetPixel(inDiagnosis.X, inDiagnosis.Y);
                    Assert.True(mark.R > mark.G + 40, "the required field is marked red: " + mark);
                }
            }
        }

        [Fact]
        public void V03_TypesTextAndTheValidationRefusesADateOutOfRange()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Click("BirthDate");
                viewer.Type("1980-02-30");
                viewer.Keys(Keys.Tab);
                FormElement form = viewer.Host.FormDocument.Form;
                Assert.Equal("1980-02-30", viewer.Find<InlineTextEdit>("BirthDate").Value);
                Assert.False(form.ValidationCheckFromAllPage(false, false));
                Assert.Equal("생년월일 (예: 1980-01-31)", form.GetValidationCheckErrorObject());

                viewer.Click("BirthDate");
                viewer.Type("1980-01-30");
                viewer.Keys(Keys.Tab);
                Assert.True(form.ValidationCheckFromAllPage(false, false));
            }
        }

        [Fact]
        public void V04_TicksCheckBoxesAndChoosesOneRadioButton()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Click("AgreeSurgery");
                viewer.Keys(Keys.Right, Keys.Right, Keys.Space);
                Assert.Equal("surgery,transfusion", viewer.Find<CheckSelect>("Agree").Value);

                viewer.Click("AnesthesiaGeneral");
                viewer.Click("AnesthesiaLocal");
                Assert.Equal("L", viewer.Find<RadioSelect>("Anesthesia").Value);
                Assert.False(viewer.Find<RadioButton>("AnesthesiaGeneral").Selected);
            }
        }

        [Fact]
        public void V09_DrawsPenStrokesAndKeepsNoneForAClickWithoutMovement()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Form.Controls.OfType<ToolStrip>().First().Items.OfType<ToolStripButton>().Single(b => b.Text == "펜").PerformClick();
                Assert.True(viewer.Host.IsDrawMode);
                viewer.Mouse("Down Up", new Point(100, 100));
                Assert.Empty(viewer.Host.CurrentPageView.ListDrawingGrInfo);
                Assert.False(viewer.Host.IsPenRemoveEnable);

                viewer.Mouse("Down Move", new Point(100, 100));
                viewer.Mouse("Move Up", new Point(200, 150));
                Assert.Single(viewer.Host.CurrentPageView.ListDrawingGrInfo);
                Assert.True(viewer.Host.IsPenRemoveEnable);
                Assert.Equal("", viewer.Find<InlineTextEdit>("Diagnosis").Value);

                viewer.Host.RemoveLastDrawing();
                Assert.Empty(viewer.Host.CurrentPageView.ListDrawingGrInfo);
                Assert.False(viewer.Host.IsPenRemoveEnable);
            }
        }

        [Fact]
        public void V16_ShowsTransformAndSystemFieldsAndATransformErrorForABareNumber()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                Assert.Equal("홍길동 (12345678)", viewer.Find<InlineLabel>("PatientName").Value);
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), viewer.Find<InlineLabel>("NowDate").Value);

                FieldSet transform = viewer.Host.FormDocument.Global.Fields.GetFieldSet("transform");
                transform.FieldList[0].Value = "%param.patientName%+12";
                Assert.Equal("trans-error", viewer.Host.FormDocument.Form.GetTransformFieldValue("patientTitle"));
            }
        }

        [Fact]
        public void V17_TabFollowsTheInputOrderAndGoesOnToTheNextPage()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Click("Diagnosis");
                viewer.Type("appendicitis");
                viewer.Keys(Keys.Tab);
                Assert.Equal("appendicitis", viewer.Find<InlineTextEdit>("Diagnosis").Value);
                Assert.True(viewer.Find<ControlBase>("Description").InputSeqSelected);

                viewer.Keys(Keys.Tab, Keys.Tab, Keys.Down, Keys.Down);
                Assert.Equal("OS", viewer.Find<DropDownSelect>("Dept").Value);

                // The note of general anaesthesia is hidden, so it is not in the order.
                viewer.Keys(Keys.Shift | Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab);
                Assert.Equal(2, viewer.Host.CurrentPageIndex);
                Assert.True(viewer.Find<ControlBase>("SignPatient").InputSeqSelected);
            }
        }

        [Fact]
        public void V18_RefusesToSaveWithARequiredFieldLeftEmptyThenSavesTheData()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                string path = TempFile(".xml");
                viewer.Host.MovePage(3);
                string error = viewer.Host.SaveData(path);
                Assert.Contains("진단명", error);
                Assert.Equal(1, viewer.Host.CurrentPageIndex);
                Assert.False(File.Exists(path));

                viewer.Find<InlineTextEdit>("Diagnosis").Value = "appendicitis";
                viewer.Find<DatePicker>("SurgeryDate").Value = "2030-01-02";
                viewer.Find<SignatureInput>("SignPatient").Value = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAYAAACp8Z5+AAAADElEQVR42mNgoBwAAABEAAHpHptRAAAAAElFTkSuQmCC";
                Assert.Null(viewer.Host.SaveData(path));

                XmlDocument data = new XmlDocument();
                data.Load(path);
                Assert.Equal("appendicitis", data.SelectSingleNode("form-data/diagnosis").InnerText);
                Assert.Equal("진단명", ((XmlElement)data.SelectSingleNode("form-data/diagnosis")).GetAttribute("description"));
                Assert.Equal("2030-01-02", data.SelectSingleNode("form-data/surgeryDate").InnerText);
            }
        }
    }
}
