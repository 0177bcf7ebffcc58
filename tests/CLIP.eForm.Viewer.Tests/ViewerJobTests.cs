/*
 * Runs the viewer's jobs end to end on the sample form through ViewerSession, which opens the
 * viewer window and host, finds controls by id, and feeds in clicks, typing, keys and mouse
 * strokes. When a job shows a dialog, the test first registers a handler with WhenShown or
 * WhenFileDialogShown, so that the handler is in place to answer the dialog when the click opens
 * it. Results are read back from control values, from the validation and save answers, from the
 * saved XML data, or from page images written by SavePageImage. To look at a control in a page
 * image, the test converts the control's decimillimeter position to pixels at scale 1. Every
 * temporary file gets a new name in the temp folder.
 */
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
using CLIP.eForm.UI.Parts.DropDown;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.Calendar;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;

namespace CLIP.eForm.Viewer.Tests
{
    /// <summary>
    /// One test a viewer job, on the sample through the viewer's window and host.
    /// </summary>
    public class ViewerJobTests
    {
        /// <summary>
        /// A PNG given as a data URL, the form in which the signature, fingerprint and picture
        /// fields hold their images, as the StartsWith checks below expect.
        /// </summary>
        private const string Picture = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAYAAACp8Z5+AAAADElEQVR42mNgoBwAAABEAAHpHptRAAAAAElFTkSuQmCC";

        private static string TempFile(string extension)
        {
            // The GUID in the name makes every call return a new path, so two tests or two runs
            // never write to the same file.
            return Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid() + extension);
        }

        private static string TempPicture()
        {
            // Writes a 40 by 30 PNG with a single blue pixel at (5,5) and returns its path, for
            // the file dialog handlers to hand to the viewer as the chosen picture.
            string path = TempFile(".png");
            using (Bitmap bitmap = new Bitmap(40, 30))
            {
                bitmap.SetPixel(5, 5, Color.Blue);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        private static void Click(System.Windows.Forms.Control control, string method = "OnClick")
        {
            // OnClick and OnMouseClick are protected on Control, so the handler is looked up by
            // name with reflection and invoked on the instance. It is passed a left-button
            // MouseEventArgs with one click at (1,1), which serves for either handler since
            // MouseEventArgs derives from EventArgs.
            typeof(System.Windows.Forms.Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>Fills the fields that the save requires.</summary>
        private static void FillRequired(ViewerSession viewer)
        {
            // These four fields are the ones the save refuses to go on without. The date goes in
            // as yyyy-MM-dd, as it is later written to the data file, and the two image fields
            // take the PNG data URL.
            viewer.Find<InlineTextEdit>("Diagnosis").Value = "appendicitis";
            viewer.Find<DatePicker>("SurgeryDate").Value = "2030-01-02";
            viewer.Find<SignatureInput>("SignPatient").Value = Picture;
            viewer.Find<FingerPrintScaner>("Fingerprint").Value = Picture;
        }

        /// <summary>Saves the data and returns the refusal and the text of the message box it showed.</summary>
        private static string[] SaveShowingMessage(ViewerSession viewer)
        {
            // The message stays null if no TabPointMessageBox appears. The handler reads the text
            // of the box's single TextBox and then closes the box.
            string message = null;
            ViewerSession.WhenShown<TabPointMessageBox>(box => { message = box.Controls.OfType<System.Windows.Forms.TextBox>().Single().Text; box.Close(); });
            // SaveData answers the refusal text, or null when the data was saved, as the
            // successful saves in the tests below show.
            string refusal = viewer.Host.SaveData(TempFile(".xml"));
            return new[] { refusal, message };
        }

        [Fact]
        public void OpensTheSampleAndMovesBetweenItsPages()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                // The sample has three pages, numbered from 1. MovePage(4) is past the last page,
                // so it answers false and page 1 stays current.
                Assert.Equal(3, viewer.Host.PageCount);
                Assert.False(viewer.Host.MovePage(4));
                Assert.Equal(1, viewer.Host.CurrentPageIndex);

                // PageDown moves to page 2, whose page reference id is P2, and only the current
                // PageView stays visible.
                viewer.Keys(Keys.PageDown);
                Assert.Equal(2, viewer.Host.CurrentPageIndex);
                Assert.Equal("P2", viewer.Host.CurrentPageView.GetPageRef().Id);
                Assert.Single(viewer.Host.Controls.OfType<PageView>().Where(view => view.Visible));
            }
        }

        [Fact]
        public void RendersThePageWithTheMarkOfAFieldLeftEmpty()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                // The first image is taken before any save, and the second after a save that is
                // refused because nothing is filled in, which marks the empty required fields.
                string clean = TempFile(".png"), marked = TempFile(".png");
                viewer.Host.SavePageImage(clean);
                Assert.NotNull(viewer.Host.SaveData(TempFile(".xml")));
                viewer.Host.SavePageImage(marked);

                using (Bitmap before = new Bitmap(clean))
                using (Bitmap after = new Bitmap(marked))
                {
                    Assert.Equal(viewer.Host.CurrentPageView.Size, before.Size);
                    // A point 20 decimillimeters inside Diagnosis's top-left corner, converted to
                    // pixels at scale 1, falls on the field's background, which is plain white
                    // before the save.
                    Point inDiagnosis = Unit.Decimillimeter2Pixel(new Point(viewer.Find<ControlBase>("Diagnosis").AbsoluteLocation.X + 20, viewer.Find<ControlBase>("Diagnosis").AbsoluteLocation.Y + 20), 1);
                    Assert.Equal(Color.White.ToArgb(), before.GetPixel(inDiagnosis.X, inDiagnosis.Y).ToArgb());
                    Color mark = after.GetPixel(inDiagnosis.X, inDiagnosis.Y);
                    // A red channel more than 40 above green counts as the red mark; pure white
                    // has all channels equal, so it cannot pass this check.
                    Assert.True(mark.R > mark.G + 40, "the required field is marked red: " + mark);
                }
            }
        }

        [Fact]
        public void TypesTextDrawsEachLineOnItsRowAndTheValidationRefusesADateOutOfRange()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                // The editor hands over "\n" line breaks; the value keeps them and the page draws two rows.
                viewer.Click("Description");
                viewer.Type("Asthma 2019\nNo surgery");
                viewer.Keys(Keys.Tab);
                Assert.Equal("Asthma 2019\nNo surgery", viewer.Find<MultilineTextEdit>("Description").Value);
                // A fixed text's line break starts a row too.
                viewer.Find<TextContents>("Notice").Value = "동의합니다.\n서명";
                string image = TempFile(".png");
                viewer.Host.SavePageImage(image);
                using (Bitmap page = new Bitmap(image))
                {
                    foreach (ControlBase text in new[] { viewer.Find<ControlBase>("Description"), viewer.Find<ControlBase>("Notice") })
                    {
                        // Each text control's area is converted to pixels and shrunk by 4 pixels
                        // on every side, so that its border is not counted. A row counts as inked
                        // when any pixel in it has a red value below 128.
                        Rectangle area = Unit.Decimillimeter2Pixel(new Rectangle(text.AbsoluteLocation, text.Size), 1);
                        area.Inflate(-4, -4);
                        int[] ink = Enumerable.Range(area.Top, area.Height).Where(y => Enumerable.Range(area.Left, area.Width).Any(x => page.GetPixel(x, y).R < 128)).ToArray();
                        // More than 20 pixels between the first and last inked row is taken as
                        // text drawn on two rows. The message gives the span when the check fails.
                        Assert.True(ink.Last() - ink.First() > 20, text.Id + " text from y " + ink.First() + " to " + ink.Last());
                    }
                }

                viewer.Click("BirthDate");
                // February 30 is kept in the field as typed, but the validation over all pages
                // fails, and its error object is the field's label with its example date.
                viewer.Type("1980-02-30");
                viewer.Keys(Keys.Tab);
                FormElement form = viewer.Host.FormDocument.Form;
                Assert.Equal("1980-02-30", viewer.Find<InlineTextEdit>("BirthDate").Value);
                Assert.False(form.ValidationCheckFromAllPage(false, false));
                Assert.Equal("생년월일 (예: 1980-01-31)", form.GetValidationCheckErrorObject());

                // Retyping a real date makes the same validation pass.
                viewer.Click("BirthDate");
                viewer.Type("1980-01-30");
                viewer.Keys(Keys.Tab);
                Assert.True(form.ValidationCheckFromAllPage(false, false));
            }
        }

        [Fact]
        public void TicksCheckBoxesAndChoosesOneRadioButton()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                // The click ticks surgery. Two Right keys move the focus on and Space ticks
                // transfusion, and the CheckSelect's value joins the ticked values with commas in
                // that order.
                viewer.Click("AgreeSurgery");
                viewer.Keys(Keys.Right, Keys.Right, Keys.Space);
                Assert.Equal("surgery,transfusion", viewer.Find<CheckSelect>("Agree").Value);

                viewer.Click("AnesthesiaGeneral");
                // Choosing Local deselects General, so the RadioSelect holds the one value L.
                viewer.Click("AnesthesiaLocal");
                Assert.Equal("L", viewer.Find<RadioSelect>("Anesthesia").Value);
                Assert.False(viewer.Find<RadioButton>("AnesthesiaGeneral").Selected);
            }
        }

        [Fact]
        public void PicksADateInTheCalendarWhichPassesOverAnImpossibleDate()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                DatePicker surgeryDate = viewer.Find<DatePicker>("SurgeryDate");
                // The date is impossible, so the popup opens on DateTime.MinValue. Confirming it
                // writes today's date at midnight, in the form yyyy-MM-dd HH:mm:ss.
                surgeryDate.Value = "2030-02-30";
                // Starting from MaxValue makes both checks fail if the popup never shows.
                DateTime shown = DateTime.MaxValue;
                ViewerSession.WhenShown<CustomCalendarPopup>(popup =>
                {
                    shown = popup.Value;
                    // Clicking the label 확인 confirms the date the popup shows.
                    Click(popup.Controls.OfType<System.Windows.Forms.Label>().Single(label => label.Text == "확인"));
                });
                viewer.Click("SurgeryDate");
                Assert.Equal(DateTime.MinValue, shown);
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"), surgeryDate.Value);

                // A valid date opens the popup on that date, and confirming writes it back with a
                // time of 00:00:00.
                surgeryDate.Value = "2030-01-02";
                ViewerSession.WhenShown<CustomCalendarPopup>(popup =>
                {
                    shown = popup.Value;
                    Click(popup.Controls.OfType<System.Windows.Forms.Label>().Single(label => label.Text == "확인"));
                });
                viewer.Click("SurgeryDate");
                Assert.Equal(new DateTime(2030, 1, 2), shown);
                Assert.Equal("2030-01-02 00:00:00", surgeryDate.Value);
            }
        }

        [Fact]
        public void ChoosesFromItemsOfTheFormAndOfTheItemServiceWhichMayBeDown()
        {
            // Port 0 asks the system for a free loopback port. The listener is stopped at once, so
            // nothing listens on that port during the first session.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string copy = TempFile(".xml");
            // The copy of the sample has its item service address changed from port 8093 to that
            // port.
            File.WriteAllText(copy, File.ReadAllText(ViewerSession.SampleFile("sample.xml")).Replace("127.0.0.1:8093", "127.0.0.1:" + port));
            using (ViewerSession viewer = new ViewerSession(copy))
            {
                // No service answers on the port, so Doctor's items fail to load and
                // InitializationError is set. Dept takes its items from the form itself and still
                // works.
                Assert.True(viewer.Find<DropDownSelect>("Doctor").InitializationError);
                // The popup handler chooses Dept's third item (index 2), whose value is NS, and
                // closes the popup.
                ViewerSession.WhenShown<DropDownPopup>(popup => { popup.SelectedItem = viewer.Find<DropDownSelect>("Dept").ItemList[2]; popup.Close(); });
                viewer.Click("Dept");
                Assert.Equal("NS", viewer.Find<DropDownSelect>("Dept").Value);
            }

            // Starts FormRepository.exe under mono on the same port, serving the repository folder
            // beside the sample. The finally block kills the process whatever the assertions do.
            using (System.Diagnostics.Process repository = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormRepository.exe") + "\" " + port + " \"" + Path.Combine(Path.GetDirectoryName(ViewerSession.SampleFile("sample.xml")), "repository") + "\"") { UseShellExecute = false }))
            {
                try
                {
                    // Waits 1.5 seconds so that the repository is listening before the viewer
                    // loads Doctor's items.
                    System.Threading.Thread.Sleep(1500);
                    using (ViewerSession viewer = new ViewerSession(copy))
                    {
                        DropDownSelect doctor = viewer.Find<DropDownSelect>("Doctor");
                        Assert.False(doctor.InitializationError);
                        // The service supplies three items, and the second one (index 1) has the
                        // value D2001.
                        Assert.Equal(3, doctor.ItemList.Count);
                        ViewerSession.WhenShown<DropDownPopup>(popup => { popup.SelectedItem = doctor.ItemList[1]; popup.Close(); });
                        viewer.Click("Doctor");
                        Assert.Equal("D2001", doctor.Value);
                    }
                }
                finally
                {
                    repository.Kill();
                }
            }
        }

        /// <summary>A stroke of 16 points across a signature pad.</summary>
        private static void Sign(SignatureInputPanel pad)
        {
            // Presses at (10,20), makes 15 moves 10 pixels apart with y switching between 20 and
            // 35, then releases at (160,20). This zigzag leaves a stroke on the pad.
            pad.InvokeOnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 10, 20, 0));
            for (int i = 1; i <= 15; i++)
            {
                pad.InvokeOnMouseMove(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 0, 10 + i * 10, 20 + i % 2 * 15, 0));
            }
            pad.InvokeOnMouseUp(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 160, 20, 0));
        }

        [Fact]
        public void TheCustomDialogTakesBothSignaturesOrNoneAndTheDoctorSignsOnThePage()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Click("SignPatient");
                // Clicking SignPatient opens the form MainCustomDialog, which holds two pads: the
                // patient's first and the doctor's second.
                System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms["MainCustomDialog"];
                SignatureInputPanel[] pads = ViewerSession.All(dialog).OfType<SignatureInputPanel>().ToArray();
                Assert.Equal(2, pads.Length);
                System.Windows.Forms.Button ok = ViewerSession.All(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "확인");
                // With only the first pad signed, 확인 keeps the dialog open, shows the red label
                // naming SignDoctor as missing, and leaves SignPatient empty.
                Sign(pads[0]);
                ok.PerformClick();
                Assert.Equal("SignDoctor 서명이 누락 되었습니다.", ViewerSession.All(dialog).OfType<System.Windows.Forms.Label>().Single(l => l.ForeColor == Color.Red).Text);
                Assert.Equal("", viewer.Find<SignatureInput>("SignPatient").Value);

                // With both pads signed the dialog closes, and both fields get PNG data URLs.
                Sign(pads[1]);
                ok.PerformClick();
                Assert.Null(System.Windows.Forms.Application.OpenForms["MainCustomDialog"]);
                Assert.StartsWith("data:image/png;base64,", viewer.Find<SignatureInput>("SignPatient").Value);
                Assert.StartsWith("data:image/png;base64,", viewer.Find<SignatureInput>("SignDoctor").Value);
            }

            using (ViewerSession viewer = new ViewerSession())
            {
                // The 직접 서명 button switches to signing on the page itself. On page 2, a stroke
                // that starts 50 and 100 decimillimeters inside SignDoctor fills only that field
                // and leaves SignPatient empty.
                viewer.Form.Controls.OfType<ToolStrip>().First().Items.OfType<ToolStripButton>().Single(b => b.Text == "직접 서명").PerformClick();
                viewer.Host.MovePage(2);
                ControlBase doctor = viewer.Find<ControlBase>("SignDoctor");
                Point start = Unit.Decimillimeter2Pixel(new Point(doctor.AbsoluteLocation.X + 50, doctor.AbsoluteLocation.Y + 100), 1);
                viewer.Mouse("Down Move", start);
                for (int i = 1; i <= 15; i++)
                {
                    // Each move goes 12 pixels to the right and switches y between the start and
                    // 15 pixels below it, so the stroke has length in both directions.
                    viewer.Mouse("Move", new Point(start.X + i * 12, start.Y + i % 2 * 15));
                }
                viewer.Mouse("Up", new Point(start.X + 180, start.Y));
                Assert.StartsWith("data:image/png;base64,", ((SignatureInput)doctor).Value);
                Assert.Equal("", viewer.Find<SignatureInput>("SignPatient").Value);
            }
        }

        [Fact]
        public void TakesTheFingerprintFromAnImageFileAndStaysRequiredWhenCancelled()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                FingerPrintScaner fingerprint = viewer.Find<FingerPrintScaner>("Fingerprint");
                // A null answer cancels the file dialog. The host still records the popup event
                // text, and the field stays unfilled, so CheckRequired is false.
                ViewerSession.WhenFileDialogShown(null);
                viewer.Click("Fingerprint");
                Assert.Equal("지문 입력: Fingerprint", viewer.Host.LastPopupEvent);
                Assert.False(fingerprint.CheckRequired());

                // A picture file chosen in the dialog fills the field with a PNG data URL, and the
                // required check then passes.
                ViewerSession.WhenFileDialogShown(TempPicture());
                viewer.Click("Fingerprint");
                Assert.StartsWith("data:image/png;base64,", fingerprint.Value);
                Assert.True(fingerprint.CheckRequired());
            }
        }

        [Fact]
        public void ImportsAPictureWhereTheCameraStandInFindsNoCamera()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Click("Photo");
                CameraOpenPanel panel = viewer.Host.CurrentPageView.Controls.OfType<CameraOpenPanel>().Single();
                Assert.False(panel.BtnCamera.Visible);
                // A mouse-down selects the button first; the panel stays for its click.
                panel.BtnLocalFile.Focus();
                Assert.Contains(panel, viewer.Host.CurrentPageView.Controls.OfType<CameraOpenPanel>());

                // The file button's mouse click takes the picture into Photo as a data URL. The
                // Logo image box holds its image from the form.
                ViewerSession.WhenFileDialogShown(TempPicture());
                Click(panel.BtnLocalFile, "OnMouseClick");
                Assert.StartsWith("data:image/png;base64,", viewer.Find<Camera>("Photo").Value);
                Assert.NotNull(viewer.Find<ImageBox>("Logo").Value);
            }
        }

        [Fact]
        public void EachBarcodeOfThePageDecodesToThePatientIdUnlessItsTypeCannotTakeIt()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Host.MovePage(3);
                Func<string, string> decode = id =>
                {
                    string image = TempFile(".png");
                    viewer.Host.SavePageImage(image);
                    ControlBase control = viewer.Find<ControlBase>(id);
                    // Each control's area is converted to pixels, grown by 20 pixels on every side
                    // so that the margin around the symbol is included, and cut from a fresh page
                    // image. ZXing reads it with TryHarder, and null stands for no code found.
                    Rectangle area = Unit.Decimillimeter2Pixel(new Rectangle(control.AbsoluteLocation, control.Size), 1);
                    area.Inflate(20, 20);
                    using (Bitmap page = new Bitmap(image))
                    using (Bitmap symbol = page.Clone(area, page.PixelFormat))
                    {
                        ZXing.Result result = new ZXing.BarcodeReader { Options = { TryHarder = true } }.Decode(symbol);
                        return result == null ? null : result.Text;
                    }
                };
                // A QR code, a Data Matrix, a barcode and a TBarCode on page 3 all encode the
                // patient id 12345678.
                foreach (string id in new[] { "PatientQr", "PatientMatrix", "PatientBar", "PatientTBar" })
                {
                    Assert.Equal("12345678", decode(id));
                }

                // EAN-13 takes 12 or 13 digits, so the eight-digit id yields no symbol that can be
                // read.
                viewer.Find<TBarCode>("PatientTBar").barcodeType = ZalraRia.eForm.Base.ValueTypes.TBarcodeType.Ean13;
                Assert.Null(decode("PatientTBar"));
            }
        }

        [Fact]
        public void TheMediaPlayerOpensTheGuideOnItsStandInWhichAClickPlaysAndPauses()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Host.MovePage(3);
                ViewerSession.Pump();
                MediaPlayerControl player = viewer.Host.CurrentPageView.Controls.OfType<MediaPlayerControl>().Single();
                // The player opens guide.mp4 without playing, and a click at (300,300) inside
                // GuideVideo starts it.
                Assert.Equal("guide.mp4", player.OpenUrl);
                Assert.False(player.IsPlaying);
                viewer.Click("GuideVideo", 300, 300);
                Assert.True(player.IsPlaying);

                // The stand-in lies over the page, so a user's click lands on it.
                Click(player.Controls[0], "OnMouseClick");
                Assert.False(player.IsPlaying);
            }
        }

        [Fact]
        public void ThePopupHelperRunsUpToTheBrowserAndTakesThePagesAnswer()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                PopupHelper address = viewer.Find<PopupHelper>("Address");
                string url = null;
                ViewerSession.WhenShown<PopupHelperDlg>(dialog =>
                {
                    // The handler records the dialog's URL, answers through the browser's
                    // ObjectForScripting as the page's script would, and closes with OK.
                    url = dialog.Url;
                    System.Windows.Forms.WebBrowser browser = ViewerSession.All(dialog).OfType<System.Windows.Forms.WebBrowser>().Single();
                    PopupHelperDlg.ScriptManager page = (PopupHelperDlg.ScriptManager)browser.ObjectForScripting;
                    page.SetPopupResult("서울시 종로구 대학로 101");
                    page.OkClose();
                });
                viewer.Click("Address");
                // The URL is the address given in the sample, and the page's answer becomes the
                // field's value.
                Assert.Equal("http://127.0.0.1:8093/", url);
                Assert.Equal("서울시 종로구 대학로 101", address.Value);

                // Without an address the dialog warns and closes unanswered.
                address.PopupHelperUrl = "";
                string warning = null;
                // Only a form whose type is named MessageBoxForm is handled. Its title 경고 is taken
                // as the warning, and the field keeps its earlier answer.
                ViewerSession.WhenShown<System.Windows.Forms.Form>(box => { warning = box.Text; box.Close(); },
                    form => form.GetType().Name == "MessageBoxForm");
                viewer.Click("Address");
                Assert.Equal("경고", warning);
                Assert.Equal("서울시 종로구 대학로 101", address.Value);
            }
        }

        [Fact]
        public void TheScriptFieldCountsTheTicksTheGroupsScriptShowsTheTransfusionNoteAndABrokenScriptShowsTheEnginesError()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                InlineLabel agreeCount = viewer.Find<InlineLabel>("AgreeCount");
                ControlBase transfusionNote = viewer.Find<ControlBase>("TransfusionNote");
                // AgreeCount is filled in by the form's script field and TransfusionNote by the
                // group's script. Ticking surgery and transfusion gives a count of 2 and shows the
                // note.
                Assert.Equal("동의 0 건", agreeCount.Value);
                Assert.False(transfusionNote.Visible);
                viewer.Click("AgreeSurgery");
                viewer.Click("AgreeTransfusion");
                Assert.Equal("동의 2 건", agreeCount.Value);
                Assert.True(transfusionNote.Visible);

                // Replacing the first script of the global script set changes the result on the
                // next click. The // inside the returned string stays in the text, while the
                // trailing // comment is ignored.
                viewer.Host.FormDocument.Global.Fields.GetFieldSet("script").FieldList[0].Value = "return 'http://127.0.0.1/'; // address";
                viewer.Click("AgreeAnesthesia");
                Assert.Equal("http://127.0.0.1/", agreeCount.Value);

                // A script with a syntax error puts the engine's error text, which contains
                // "Error", into the label.
                viewer.Host.FormDocument.Global.Fields.GetFieldSet("script").FieldList[0].Value = "return (;";
                viewer.Click("AgreeAnesthesia");
                Assert.Contains("Error", agreeCount.Value);
            }
        }

        [Fact]
        public void TheSaveConditionScriptRefusesAnAnaesthesiaWithoutConsentAndABrokenOneShowsTheEnginesError()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                FillRequired(viewer);
                // General anaesthesia without AgreeAnesthesia ticked fails the save condition, and
                // the message box shows that condition's message. Ticking AgreeAnesthesia lets the
                // save through.
                viewer.Click("AnesthesiaGeneral");
                Assert.Equal(new[] { "저장 조건에 맞지 않아 저장하지 않았습니다.", "마취에 동의하십시오." }, SaveShowingMessage(viewer));
                viewer.Click("AgreeAnesthesia");
                Assert.Null(viewer.Host.SaveData(TempFile(".xml")));

                // The save error condition holds its tasks in bracket markup, with the script in
                // CDATA. A broken script gives a message that starts with the engine's
                // SyntaxError.
                viewer.Host.FormDocument.Form.SaveErrorCondition = "[tasks][task type='script']<![CDATA[return (;]]>[/task][/tasks]";
                Assert.StartsWith("저장 오류 조건 스크립트에서 오류가 발생하였습니다 [SyntaxError", SaveShowingMessage(viewer)[1]);
            }
        }

        [Fact]
        public void TheAnaesthesiaChoiceShowsItsNoteAndNoAnaesthesiaRefusesTheSave()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                ControlBase note = viewer.Find<ControlBase>("AnesthesiaNote");
                // The note shows only while General is chosen. Choosing None fails the save
                // condition even with every required field filled.
                viewer.Click("AnesthesiaGeneral");
                Assert.True(note.Visible);
                viewer.Click("AnesthesiaLocal");
                Assert.False(note.Visible);

                viewer.Click("AnesthesiaNone");
                FillRequired(viewer);
                Assert.Equal(new[] { "저장 조건에 맞지 않아 저장하지 않았습니다.", "마취 방법을 확인하십시오." }, SaveShowingMessage(viewer));
            }
        }

        [Fact]
        public void DrawsPenStrokesAndKeepsNoneForAClickWithoutMovement()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                // The 펜 button turns on draw mode.
                viewer.Form.Controls.OfType<ToolStrip>().First().Items.OfType<ToolStripButton>().Single(b => b.Text == "펜").PerformClick();
                Assert.True(viewer.Host.IsDrawMode);
                // A press and release without any move adds no drawing and leaves removal
                // disabled.
                viewer.Mouse("Down Up", new Point(100, 100));
                Assert.Empty(viewer.Host.CurrentPageView.ListDrawingGrInfo);
                Assert.False(viewer.Host.IsPenRemoveEnable);

                // A stroke from (100,100) to (200,150) adds one drawing and enables removal, while
                // Diagnosis stays empty, so the stroke types nothing into the field.
                viewer.Mouse("Down Move", new Point(100, 100));
                viewer.Mouse("Move Up", new Point(200, 150));
                Assert.Single(viewer.Host.CurrentPageView.ListDrawingGrInfo);
                Assert.True(viewer.Host.IsPenRemoveEnable);
                Assert.Equal("", viewer.Find<InlineTextEdit>("Diagnosis").Value);

                // Removing the last drawing empties the list again and disables removal.
                viewer.Host.RemoveLastDrawing();
                Assert.Empty(viewer.Host.CurrentPageView.ListDrawingGrInfo);
                Assert.False(viewer.Host.IsPenRemoveEnable);
            }
        }

        [Fact]
        public void AReleaseWithoutANewPressAfterAStrokeAddsNoSecondDrawing()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Form.Controls.OfType<ToolStrip>().First().Items.OfType<ToolStripButton>().Single(b => b.Text == "펜").PerformClick();
                viewer.Mouse("Down Move", new Point(100, 100));
                viewer.Mouse("Move Up", new Point(200, 150));
                // A second release with no new press follows the finished stroke, and the list
                // keeps its single drawing.
                viewer.Mouse("Up", new Point(200, 150));
                Assert.Single(viewer.Host.CurrentPageView.ListDrawingGrInfo);
            }
        }

        [Fact]
        public void ShowsTransformAndSystemFieldsAndATransformErrorForABareNumber()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                // The transform field joins the patient name and id, and NowDate is a system field
                // that starts with today's date.
                Assert.Equal("홍길동 (12345678)", viewer.Find<InlineLabel>("PatientName").Value);
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), viewer.Find<InlineLabel>("NowDate").Value);

                FieldSet transform = viewer.Host.FormDocument.Global.Fields.GetFieldSet("transform");
                // Adding a bare number to the name parameter makes the transform answer
                // trans-error.
                transform.FieldList[0].Value = "%param.patientName%+12";
                Assert.Equal("trans-error", viewer.Host.FormDocument.Form.GetTransformFieldValue("patientTitle"));
            }
        }

        [Fact]
        public void TabFollowsTheInputOrderAndGoesOnToTheNextPageAlsoAfterADialog()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                viewer.Click("Diagnosis");
                Assert.True(viewer.Host.CurrentPageView.CheckLastInputAndMovePage(true, true));
                viewer.Type("appendicitis");
                viewer.Keys(Keys.Tab);
                Assert.Equal("appendicitis", viewer.Find<InlineTextEdit>("Diagnosis").Value);
                Assert.True(viewer.Find<ControlBase>("Description").InputSeqSelected);

                // Two more Tabs reach Dept, and two Down keys choose OS.
                viewer.Keys(Keys.Tab, Keys.Tab, Keys.Down, Keys.Down);
                Assert.Equal("OS", viewer.Find<DropDownSelect>("Dept").Value);

                // The note of general anaesthesia is hidden, so it is not in the order.
                viewer.Keys(Keys.Shift | Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab, Keys.Tab);
                // Shift+Tab followed by seven Tabs passes the last input of page 1 and moves on to
                // page 2, where SignPatient is selected.
                Assert.Equal(2, viewer.Host.CurrentPageIndex);
                Assert.True(viewer.Find<ControlBase>("SignPatient").InputSeqSelected);

                // After a dialog (the page image's, cancelled) a typed Tab goes, as any key, to the
                // control with the keyboard focus, which hands it on to the window.
                ViewerSession.WhenFileDialogShown(null);
                viewer.Form.Controls.OfType<ToolStrip>().First().Items.OfType<ToolStripButton>().Single(b => b.Text == "이미지 저장").PerformClick();
                System.Windows.Forms.Control focused = Assert.Single(ViewerSession.All(viewer.Form).Where(c => c.Focused));
                // Builds a WM_KEYDOWN (0x100) message for Tab, aimed at the focused control's
                // handle, and runs it through PreProcessMessage as the message loop would. The
                // input order then moves on to SignDoctor.
                System.Windows.Forms.Message tab = System.Windows.Forms.Message.Create(focused.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
                focused.PreProcessMessage(ref tab);
                Assert.True(viewer.Find<ControlBase>("SignDoctor").InputSeqSelected);
            }
        }

        [Fact]
        public void RefusesToSaveWithARequiredFieldLeftEmptyThenSavesTheData()
        {
            using (ViewerSession viewer = new ViewerSession())
            {
                string path = TempFile(".xml");
                viewer.Host.MovePage(3);
                // A save started from page 3 is refused with a message naming 진단명, goes back to
                // page 1 where that field is, and writes no file.
                string error = viewer.Host.SaveData(path);
                Assert.Contains("진단명", error);
                Assert.Equal(1, viewer.Host.CurrentPageIndex);
                Assert.False(File.Exists(path));

                FillRequired(viewer);
                Assert.Null(viewer.Host.SaveData(path));

                // The data file has the root form-data with one element per field, holding the
                // value as text and the field's description as an attribute.
                XmlDocument data = new XmlDocument();
                data.Load(path);
                Assert.Equal("appendicitis", data.SelectSingleNode("form-data/diagnosis").InnerText);
                Assert.Equal("진단명", ((XmlElement)data.SelectSingleNode("form-data/diagnosis")).GetAttribute("description"));
                Assert.Equal("2030-01-02", data.SelectSingleNode("form-data/surgeryDate").InnerText);
            }
        }
    }
}
