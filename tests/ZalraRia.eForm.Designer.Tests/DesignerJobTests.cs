using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using Repository = FormRepository.Tests.Repository;

namespace ZalraRia.eForm.Designer.Tests
{
    /// <summary>
    /// One test a designer job, through the designer's window and its canvas as the
    /// program joins them. The body of the templates starts at (100, 300): margins of 100 and a
    /// header 200 high.
    /// </summary>
    public class DesignerJobTests
    {
        const string Black = "{a=255,r=0,g=0,b=0}";
        static readonly string Shapes = "<document document-state=\"WorkingTemplate\"><global><fields><field-set field-type=\"data\"><field name=\"name\" value=\"\"/></field-set></fields><connection/></global>"
            + "<form size=\"{width=2100,height=2970}\" margin=\"{left=100,top=100,right=100,bottom=100}\"><pagemanager><order><page id=\"P1\" page-type=\"Normal\" page-number=\"1\"/></order></pagemanager>"
            + "<background>" + Rect("B1", 0, 0, 1900, 2770) + "</background><header height=\"200\">" + Rect("H1", 10, 10, 500, 100) + "</header>"
            + "<body><page id=\"P1\" index=\"1\">" + Rect("R1", 100, 100, 400, 300) + Rect("R2", 800, 100, 300, 500)
            + "</page><page id=\"P2\" index=\"2\"/></body><footer height=\"200\"/></form></document>";

        const string Font = "font=\"{name=나눔고딕,size=10,style=Regular}\" fore-color=\"{a=255,r=0,g=0,b=0}\"";
        static readonly string Inputs = Shapes.Replace("</page><page id=\"P2\"", "<control control-type=\"InlineLabel\" id=\"L1\" location=\"{x=100,y=700}\" size=\"{width=400,height=80}\" value=\"1234\" " + Font + "/>"
            + "<control control-type=\"InlineTextEdit\" id=\"T1\" location=\"{x=100,y=900}\" size=\"{width=400,height=80}\" value=\"\" " + Font + "/>"
            + "<control control-type=\"PopupHelper\" id=\"P1\" location=\"{x=100,y=1100}\" size=\"{width=400,height=80}\" value=\"\" " + Font + "/></page><page id=\"P2\"");

        static string Rect(string id, int x, int y, int width, int height)
        {
            return string.Format("<control control-type=\"RectangleShape\" id=\"{0}\" location=\"{{x={1},y={2}}}\" size=\"{{width={3},height={4}}}\" border-width=\"0.75\" border-visible=\"True\" border-color=\"{5}\"/>", id, x, y, width, height, Black);
        }

        /// <summary>Within the 3 tenths of a millimetre that a pixel rounds to.</summary>
        static void Near(Point expected, Point actual)
        {
            Assert.InRange(actual.X, expected.X - 3, expected.X + 3);
            Assert.InRange(actual.Y, expected.Y - 3, expected.Y + 3);
        }

        static List<ControlBase> Body(DesignerSession designer, int page = 0)
        {
            return designer.Template.Body.PageList[page].ControlList;
        }

        [Fact]
        public void ShowsTheTemplateInItsLayersAndKeepsThePageOnAWrongPageNumber()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                using (Bitmap page = new Bitmap(designer.Page.Width, designer.Page.Height))
                {
                    designer.Page.DrawToBitmap(page, new Rectangle(Point.Empty, page.Size));
                    Point border = Unit.Decimillimeter2Pixel(new Point(200, 500), 1);
                    Assert.True(page.GetPixel(border.X, border.Y).GetBrightness() < 0.5f, "R1's left border is drawn");
                }
                designer.Form.MovePage(3);
                Assert.Equal(1, designer.Page.CurrentPageIndex);
                designer.Form.MovePage(2);
                Assert.Equal(2, designer.Page.CurrentPageIndex);
                designer.Form.MovePage(1);

                designer.Form.SetHeaderFooterDesign(true);
                designer.Click(designer.At("H1"));
                Assert.Equal(ControlSeletedMode.MainSelected, designer.Find<ControlBase>("H1").ControlSelector.ControlSelectedMode);
                designer.Form.SetBackgroundDesign(true);
                Assert.Equal(DesignType.Background, designer.Page.IsDesignType);
                Assert.False(designer.Page.IsHeaderFooterDesign);
                designer.Click(new Point(110, 110));
                Assert.Equal(ControlSeletedMode.MainSelected, designer.Template.Background.ControlList[0].ControlSelector.ControlSelectedMode);
            }
        }

        [Fact]
        public void AddsTheToolboxControlWhereThePageIsClickedButNotOutsideItOrAfterEscape()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                designer.Toolbox("RectangleShape");
                designer.Keys(Keys.Escape);
                designer.Click(new Point(600, 1300));
                Assert.Equal(2, Body(designer).Count);

                designer.Toolbox("RectangleShape");
                designer.Click(new Point(30, 30));
                Assert.Equal(2, Body(designer).Count);
                Assert.True(designer.Page.IsAddNewControlState);

                designer.Click(new Point(600, 1300));
                ControlBase added = Body(designer).Last();
                Assert.Equal("RectangleShape1", added.Id);
                Near(new Point(500, 1000), added.Location);
                Assert.False(designer.Page.IsAddNewControlState);
            }
        }

        [Fact]
        public void SelectsMovesNudgesAndResizesAControlWithinThePage()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                ControlBase r1 = designer.Find<ControlBase>("R1");
                designer.Click(designer.At("R1"));
                Assert.Equal(ControlSeletedMode.MainSelected, r1.ControlSelector.ControlSelectedMode);

                designer.Drag(designer.At("R1"), new Point(designer.At("R1").X + 200, designer.At("R1").Y + 300));
                Assert.InRange(r1.Location.X, 297, 303);
                Assert.InRange(r1.Location.Y, 397, 403);
                designer.Drag(designer.At("R1"), new Point(designer.At("R1").X, designer.At("R1").Y + 100));
                Assert.InRange(r1.Location.Y, 497, 503);

                designer.Page.Focus();
                designer.Press(Keys.Right, Keys.Right);
                Assert.InRange(r1.Location.X, 397, 403);
                designer.Keys(Enumerable.Repeat(Keys.Left, 10).ToArray());
                Assert.Equal(0, r1.Location.X);

                Point corner = new Point(r1.AbsoluteLocation.X + r1.Size.Width, r1.AbsoluteLocation.Y + r1.Size.Height);
                designer.Drag(corner, new Point(corner.X + 100, corner.Y + 50));
                Assert.InRange(r1.Size.Width, 495, 505);
                Assert.InRange(r1.Size.Height, 345, 355);
            }
        }

        [Fact]
        public void DeletesCopiesPastesAndCopiesTheStyleButPastesNoPlainText()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                Clipboard.SetText("not a control");
                designer.Keys(Keys.Control | Keys.V);
                designer.Click(new Point(300, 1500));
                Assert.Equal(2, Body(designer).Count);

                designer.Click(designer.At("R1"));
                designer.Keys(Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Escape);
                designer.Click(new Point(300, 1500));
                Assert.Equal(2, Body(designer).Count);
                designer.Keys(Keys.Control | Keys.V);
                designer.Click(new Point(300, 1500));
                ControlBase copy = Body(designer).Last();
                Assert.Equal("RectangleShape1", copy.Id);
                Assert.Equal(3, Body(designer).Count);

                designer.Click(designer.At(copy.Id));
                designer.Keys(Keys.Delete);
                Assert.Equal(2, Body(designer).Count);
                // The commands follow the selection that the delete, its undo and redo take and give back.
                Assert.False(designer.Item("잘라내기").Enabled);
                Assert.True(designer.Item("붙여넣기").Enabled);
                designer.Keys(Keys.Control | Keys.Z);
                Assert.True(designer.Item("잘라내기").Enabled);
                designer.Keys(Keys.Control | Keys.Y);
                Assert.False(designer.Item("잘라내기").Enabled);

                RectangleShape r2 = designer.Find<RectangleShape>("R2");
                r2.BorderColor = Color.Red;
                designer.Click(designer.At("R2"));
                designer.Keys(Keys.Shift | Keys.Control | Keys.C);
                designer.Click(designer.At("R1"));
                designer.Keys(Keys.Shift | Keys.Control | Keys.V);
                Assert.Equal(Color.Red, designer.Find<RectangleShape>("R1").BorderColor);
            }
        }

        [Fact]
        public void AlignsSizesAndOrdersTheSelectionAndIgnoresAFontForShapesAndTheWindowFollowsTheSelection()
        {
            using (DesignerSession designer = new DesignerSession(Inputs))
            {
                Assert.False(designer.Item("크기/간격").Enabled || designer.Item("순서").Enabled || designer.Item("잘라내기").Enabled);
                designer.SelectArea(new Point(150, 350), new Point(1300, 1000));
                ControlBase r1 = designer.Find<ControlBase>("R1"), r2 = designer.Find<ControlBase>("R2");
                Assert.Equal(ControlSeletedMode.Selected, r2.ControlSelector.ControlSelectedMode);
                Assert.True(designer.Item("크기/간격").Enabled && designer.Item("순서").Enabled && designer.Item("잘라내기").Enabled);

                designer.Page.OnChangeFontStyleChecked(true, FontStyle.Bold);
                Assert.Equal(0, designer.Form.UndoCount);

                designer.Page.OnCommandControlSameWidth();
                Assert.Equal(400, r2.Size.Width);
                r2.Location = new Point(800, 150);
                designer.Page.OnCommandControlAlign(VerticalAlign.Top);
                Assert.Equal(r1.Location.Y, r2.Location.Y);
                designer.Click(new Point(300, 2000));
                designer.Click(designer.At("R1"));
                designer.Page.OnCommandControlForemost();
                Assert.Same(r1, Body(designer).Last());
                Assert.Equal(3, designer.Form.UndoCount);

                designer.Click(designer.At("L1"));
                Assert.False(designer.Item("크기/간격").Enabled);
                designer.Page.OnChangeForeColor(Color.Red);
                designer.Button("가로 Center");
                Assert.Equal(Color.Red.ToArgb(), designer.Item("글자색").ForeColor.ToArgb());
                Assert.True(((ToolStripMenuItem)designer.Item("가로 Center")).Checked);
                Assert.False(((ToolStripMenuItem)designer.Item("가로 Left")).Checked);
            }
        }

        [Fact]
        public void UndoesAndRedoesEachStepAndNothingBeyond()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                designer.Keys(Keys.Control | Keys.Z);
                designer.Toolbox("RectangleShape");
                designer.Click(new Point(600, 1300));
                ControlBase added = Body(designer).Last();
                designer.Drag(new Point(650, 1350), new Point(850, 1450));
                Near(new Point(700, 1100), added.Location);

                designer.Keys(Keys.Control | Keys.Z);
                Near(new Point(500, 1000), added.Location);
                designer.Keys(Keys.Control | Keys.Z, Keys.Control | Keys.Z);
                Assert.DoesNotContain(added, Body(designer));
                designer.Keys(Keys.Control | Keys.Y, Keys.Control | Keys.Y, Keys.Control | Keys.Y);
                Assert.Contains(added, Body(designer));
                Near(new Point(700, 1100), added.Location);
            }
        }

        [Fact]
        public void BuildsATableAndMergesSplitsInsertsDeletesSizesAndBordersItsCells()
        {
            string path = DesignerSession.TempFile(".xml");
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                DesignerSession.Answer("x", "3");
                designer.Toolbox("TableLayout");
                designer.Click(new Point(300, 1500));
                Assert.Equal(2, Body(designer).Count);

                DesignerSession.Answer("2", "3");
                designer.Toolbox("TableLayout");
                designer.Click(new Point(300, 1500));
                TableLayout table = Body(designer).OfType<TableLayout>().Single();
                Assert.Equal(new Size(900, 110), table.Size);
                Point cell = new Point(table.AbsoluteLocation.X + 150, table.AbsoluteLocation.Y + 25);

                designer.Click(cell);
                designer.ContextMenu(cell, "_toolMenuItemCellMerge");
                Assert.Equal(3, table.Rows[0].Cells.OfType<Cell>().Count());
                designer.Drag(cell, new Point(cell.X + 300, cell.Y + 5));
                designer.ContextMenu(cell, "_toolMenuItemCellMerge");
                Assert.Equal(2, ((Cell)table.Rows[0].Cells[0]).Colspan);
                Assert.IsType<DummyCell>(table.Rows[0].Cells[1]);

                designer.Keys(Keys.Control | Keys.Z);
                Assert.Equal(3, table.Rows[0].Cells.OfType<Cell>().Count());
                designer.Keys(Keys.Control | Keys.Y);
                Assert.Equal(2, ((Cell)table.Rows[0].Cells[0]).Colspan);

                designer.Drag(cell, new Point(cell.X + 5, cell.Y + 5));
                designer.ContextMenu(cell, "_toolMenuItemlAddDownRow");
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal(new Size(900, 165), table.Size);
                designer.Drag(cell, new Point(cell.X + 5, cell.Y + 5));
                designer.ContextMenu(cell, "_toolMenuItemCellSplit");
                Assert.Equal(3, table.Rows[0].Cells.OfType<Cell>().Count());
                designer.Drag(cell, new Point(cell.X + 5, cell.Y + 5));
                designer.ContextMenu(cell, "_toolMenuItemDeleteColumn");
                Assert.Equal(2, table.Columns.Count);
                Assert.Equal(600, table.Size.Width);

                designer.Drag(cell, new Point(cell.X + 5, cell.Y + 5));
                designer.Drag(cell, new Point(cell.X + 300, cell.Y + 60));
                DesignerSession.Dialogs(top => top.AcceptButton.PerformClick);
                designer.ContextMenu(cell, "_toolMenuItemCellBorderSetting");
                Assert.True(((Cell)table.Rows[1].Cells[1]).RightLineVisible);
                Assert.Equal(Color.Black.ToArgb(), ((Cell)table.Rows[1].Cells[1]).RightLineColor.ToArgb());
                designer.ContextMenu(cell, "_toolMenuItemCellMerge");
                designer.Form.SaveTemplate(path);
            }
            using (DesignerSession designer = new DesignerSession(File.ReadAllText(path)))
            {
                TableLayout table = Body(designer).OfType<TableLayout>().Single();
                Assert.Equal(new[] { 2, 1, 110 }, new[] { ((Cell)table.Rows[0].Cells[0]).Colspan, ((Cell)table.Rows[0].Cells[0]).Rowspan, table.Rows[0].Height });
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal(new Size(600, 165), table.Size);
            }
        }

        [Fact]
        public void BindsAFieldDroppedOnAControlAndReleasesItButNotOnAnEmptyPlace()
        {
            using (DesignerSession designer = new DesignerSession(Shapes.Replace("</page>", "<control control-type=\"ImageBox\" id=\"I1\" location=\"{x=100,y=700}\" size=\"{width=400,height=300}\" font=\"{name=NanumGothic,size=10,style=Regular}\"/></page>")))
            {
                DesignerSession.Answer("agree");
                designer.Button("+데이터");
                FieldSet dataFields = designer.Form.Document.Global.Fields.GetFieldSet("data");
                XmlDataField field = (XmlDataField)dataFields.GetField("agree");

                Assert.Equal(DragDropEffects.None, designer.Drop(field, new Point(300, 2000)));
                Assert.Equal(DragDropEffects.Link, designer.Drop(field, designer.At("I1")));
                ImageBox image = designer.Find<ImageBox>("I1");
                Assert.Equal("agree", image.DataField);
                Assert.Equal(ImageLoadType.FieldImage, image.ImageLoadType);
                designer.Keys(Keys.Control | Keys.Z);
                Assert.Equal("", image.DataField);
                designer.Keys(Keys.Control | Keys.Z);
                Assert.Null(dataFields.GetField("agree"));
                designer.Keys(Keys.Control | Keys.Y, Keys.Control | Keys.Y);

                designer.Click(designer.At("I1"));
                designer.ContextMenu(designer.At("I1"), "_toolStripMenuItemDataFieldRelease");
                Assert.Equal("", image.DataField);
            }
        }

        [Fact]
        public void EditsTheSelectionInThePropertyGridThroughItsConvertersButNotABadValue()
        {
            using (DesignerSession designer = new DesignerSession(Inputs))
            {
                InlineLabel label = designer.Find<InlineLabel>("L1");
                designer.Click(designer.At("L1"));
                Assert.NotNull(designer.GridText("가로 정렬", "대각선"));
                DesignerSession.Dialogs(DesignerSession.CloseWarning, DesignerSession.CloseWarning);
                designer.GridText("이름", "R1");
                designer.GridText("이름", "1 bad");
                Assert.Equal("L1", label.Id);
                Assert.Equal(HorizontalAlign.Left, label.HorizontalAlign);
                Assert.Equal(0, designer.Form.UndoCount);

                Assert.Null(designer.GridText("이름", "Title2"));
                Assert.Null(designer.GridText("가로 정렬", "가운데"));
                Assert.Equal("Title2", label.Id);
                Assert.Equal(HorizontalAlign.Center, label.HorizontalAlign);
                designer.Keys(Keys.Control | Keys.Z, Keys.Control | Keys.Z);
                Assert.Equal("L1", label.Id);
                Assert.Equal(HorizontalAlign.Left, label.HorizontalAlign);
            }
        }

        [Fact]
        public void SetsADynamicValueConditionOfAControlButNotAnEmptyScript()
        {
            using (DesignerSession designer = new DesignerSession(Inputs))
            {
                designer.Click(designer.At("T1"));
                DesignerSession.Dialogs(DesignerSession.When<ChangeDynamicValueByConditionDlg>(list => DesignerSession.Find<Button>(list, "_btnScriptInsert").PerformClick()),
                    DesignerSession.When<DynamicValueByScriptConditionDlg>(script =>
                    {
                        DesignerSession.Find<TextBox>(script, "_txtScriptName").Text = "숨김";
                        DesignerSession.Find<Button>(script, "_btnOk").PerformClick();
                    }), DesignerSession.CloseWarning,
                    DesignerSession.When<DynamicValueByScriptConditionDlg>(script =>
                    {
                        DesignerSession.Find<RichTextBox>(script, "_txtScriptContents").Text = "return true;";
                        DesignerSession.Find<Button>(script, "_btnOk").PerformClick();
                    }), DesignerSession.When<ChangeDynamicValueByConditionDlg>(list => DesignerSession.Find<Button>(list, "_btnOk").PerformClick()));
                designer.ContextMenu(designer.At("T1"), "_toolMenuItemDynamicChangeProperties");
                Assert.Contains("name=\"숨김\"", designer.Find<InlineTextEdit>("T1").ChangeControlsValueByCondition);
                Assert.Contains("return true;", designer.Find<InlineTextEdit>("T1").ChangeControlsValueByCondition);
            }
        }

        [Fact]
        public void SetsTheFormsSaveErrorConditionButNotAnEmptyScript()
        {
            using (DesignerSession designer = new DesignerSession(Inputs))
            {
                DesignerSession.Dialogs(DesignerSession.When<ChangeSaveErrorConditionDlg>(list => DesignerSession.Find<Button>(list, "_btnScriptInsert").PerformClick()),
                    DesignerSession.When<SaveErrorConditionOfScriptDlg>(script =>
                    {
                        DesignerSession.Find<TextBox>(script, "_txtScriptName").Text = "동의 확인";
                        DesignerSession.Find<Button>(script, "_btnOk").PerformClick();
                    }), DesignerSession.CloseWarning,
                    DesignerSession.When<SaveErrorConditionOfScriptDlg>(script =>
                    {
                        DesignerSession.Find<RichTextBox>(script, "_txtScriptContents").Text = "return %Control.T1.Value% == '';";
                        DesignerSession.Find<Button>(script, "_btnOk").PerformClick();
                    }), DesignerSession.When<ChangeSaveErrorConditionDlg>(list => DesignerSession.Find<Button>(list, "_btnOk").PerformClick()));
                designer.GridEdit("저장 오류 조건");
                Assert.Contains("<![CDATA[return %Control.T1.Value% == '';]]>", designer.Template.SaveErrorCondition);
                designer.Keys(Keys.Control | Keys.Z);
                Assert.Equal("", designer.Template.SaveErrorCondition);
            }
        }

        [Fact]
        public void SetsThePopupHelpersAddressAndKeepsItWhenCancelled()
        {
            using (DesignerSession designer = new DesignerSession(Inputs))
            {
                PopupHelper popup = designer.Find<PopupHelper>("P1");
                designer.Click(designer.At("P1"));
                DesignerSession.Dialogs(DesignerSession.When<PopupHelperUrlDlg>(dialog =>
                {
                    DesignerSession.Find<TextBox>(dialog, "_textBoxStringUrl").Text = "http://127.0.0.1/ignored";
                    DesignerSession.Find<Button>(dialog, "_btnCancel").PerformClick();
                }));
                designer.GridEdit("팝업 도움창 주소");
                Assert.Equal("", popup.PopupHelperUrl ?? "");
                Assert.Equal(0, designer.Form.UndoCount);

                DesignerSession.Dialogs(DesignerSession.When<PopupHelperUrlDlg>(dialog =>
                {
                    DesignerSession.Find<TextBox>(dialog, "_textBoxStringUrl").Text = "http://127.0.0.1/help";
                    DesignerSession.Find<Button>(dialog, "_btnOk").PerformClick();
                }));
                designer.GridEdit("팝업 도움창 주소");
                Assert.Equal("http://127.0.0.1/help", popup.PopupHelperUrl);
            }
        }

        [Fact]
        public void FormatsALabelsDataAsANumberFromTheMenuOrTheGridButNotWhenCancelled()
        {
            using (DesignerSession designer = new DesignerSession(Inputs))
            {
                InlineLabel label = designer.Find<InlineLabel>("L1");
                designer.Click(designer.At("L1"));
                DesignerSession.Dialogs(DesignerSession.When<ViewDataFormattingDialog>(dialog => DesignerSession.Find<Button>(dialog, "_btnCancel").PerformClick()));
                designer.ContextMenu(designer.At("L1"), "_toolMenuItemDataFormat");
                Assert.Equal(0, designer.Form.UndoCount);

                System.Func<Form, System.Action> number = DesignerSession.When<ViewDataFormattingDialog>(dialog =>
                {
                    DesignerSession.Find<ListBox>(dialog, "_lbCategory").SelectedValue = "Number";
                    DesignerSession.Find<System.Windows.Forms.CheckBox>(dialog, "_chkIsThousandsSeparator").Checked = true;
                    DesignerSession.Find<Button>(dialog, "_btnOk").PerformClick();
                });
                DesignerSession.Dialogs(number);
                designer.GridEdit("출력양식");
                Assert.Equal("#,##0", label.Format);
                Assert.Equal(FormattingType.Number, label.FormattingType);
                designer.Keys(Keys.Control | Keys.Z);
                Assert.Equal(FormattingType.None, label.FormattingType);

                DesignerSession.Dialogs(number);
                designer.ContextMenu(designer.At("L1"), "_toolMenuItemDataFormat");
                Assert.Equal(FormattingType.Number, label.FormattingType);
                Assert.Equal("#,##0", label.Format);
            }
        }

        [Fact]
        public void StoresTheSelectionAsAnExternalDefinitionAndPlacesItAgain()
        {
            using (Repository repository = new Repository())
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                TheApp.SetAppVariable(AppVariableKeys.repositoryServerUrl, repository.Url);
                designer.SelectArea(new Point(150, 350), new Point(1300, 1000));
                designer.ContextMenu(designer.At("R1"), "_toolMenuItemExternalControl");
                ExternalGroup group = Body(designer).OfType<ExternalGroup>().Single();
                Assert.Equal(new[] { new Point(0, 0), new Point(700, 0) }, group.ControlList.Select(control => control.Location));
                Assert.Equal(repository.Url, group.Path);
                KeyValuePair<string, string> definition = designer.Form.GetExternalDefinitionList().Single();
                Assert.Equal(group.Guid, definition.Key);

                string message = null;
                DesignerSession.Dialogs(top => () => { message = top.Text; top.Close(); });
                designer.Click(designer.At(group.Id));
                designer.ContextMenu(designer.At(group.Id), "_toolMenuItemExternalControl");
                Assert.NotNull(message);
                Assert.Single(designer.Form.GetExternalDefinitionList());

                designer.Keys(Keys.Control | Keys.Z);
                Assert.Equal(new Point(100, 100), designer.Find<ControlBase>("R1").Location);
                Assert.Same(designer.Find<ControlBase>("R1"), Body(designer)[0]);
                designer.Form.NewTemplate();
                DesignerSession.Pump();
                designer.Form.InsertExternalDefinition(definition.Key);
                designer.Click(new Point(300, 1800));
                ExternalGroup placed = Body(designer).OfType<ExternalGroup>().Single();
                Assert.Equal(group.Guid, placed.Guid);
                Assert.Equal(new[] { "R1", "R2" }, placed.ControlList.Select(control => control.Id));
            }

            // A header and a footer control have no common parent: the group is refused and the
            // footer control's parameter field stays in the form.
            string template = Shapes.Replace("<footer height=\"200\"/>", "<footer height=\"200\"><control control-type=\"InlineLabel\" id=\"F1\" location=\"{x=10,y=10}\""
                + " size=\"{width=400,height=80}\" data-field=\"\" parameter-field=\"pid\" " + Font + "/></footer>").Replace("</fields>", "<field-set field-type=\"parameter\"><field name=\"pid\" value=\"1\"/></field-set></fields>");
            using (DesignerSession designer = new DesignerSession(template))
            {
                designer.Form.SetHeaderFooterDesign(true);
                designer.SelectArea(new Point(0, 0), new Point(1900, 2770));
                string message = null;
                DesignerSession.Dialogs(top => () => { message = top.Text; top.Close(); });
                designer.ContextMenu(designer.At("H1"), "_toolMenuItemExternalControl");
                Assert.NotNull(message);
                Assert.Equal("pid", designer.Template.GetParameterAllField().FieldList.Single().Name);
            }
        }

        [Fact]
        public void SavesAUserControlAndPlacesItWithANewIdButNotWhenCancelled()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                string name = "box-" + System.Guid.NewGuid().ToString("N");
                designer.Click(designer.At("R1"));
                DesignerSession.Answer();
                designer.ContextMenu(designer.At("R1"), "_toolMenuItemUserControl");
                Assert.False(File.Exists(Path.Combine(designer.Form.UserControlFolder, name + ".xml")));

                DesignerSession.Answer(name);
                designer.ContextMenu(designer.At("R1"), "_toolMenuItemUserControl");
                designer.Form.InsertUserControl(name);
                designer.Click(new Point(300, 1800));
                ControlBase placed = Body(designer).Last();
                Assert.Equal("RectangleShape1", placed.Id);
                Assert.Equal(designer.Find<ControlBase>("R1").Size, placed.Size);
                File.Delete(Path.Combine(designer.Form.UserControlFolder, name + ".xml"));
            }
        }

        [Fact]
        public void SavesThePagesAsAPageTemplateTheConditionsCanNameButNotUnderABadId()
        {
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                string id = "T" + System.Guid.NewGuid().ToString("N");
                DesignerSession.Answer("표 지!", "표지");
                designer.Button("페이지 템플릿으로 저장");
                Assert.False(designer.Form.GetPageTemplateList().ContainsValue("표지"));

                DesignerSession.Answer(id, "표지");
                designer.Button("페이지 템플릿으로 저장");
                Assert.Equal("표지", designer.Form.GetPageTemplateList()[id]);
                XmlDocument saved = new XmlDocument();
                saved.Load(Path.Combine(designer.Form.PageTemplateFolder, id + ".xml"));
                Assert.Equal(2, saved.SelectNodes("pagetemplate/pages/page").Count);
                Assert.NotNull(saved.SelectSingleNode("pagetemplate/fields/datafields/field[@name='name']"));
                File.Delete(Path.Combine(designer.Form.PageTemplateFolder, id + ".xml"));
            }
        }

        [Fact]
        public void SavesEveryPageEvenWithAStalePageOrderAndReopensAndStartsOnAMissingFileWithANewOne()
        {
            string path = DesignerSession.TempFile(".xml");
            using (DesignerSession designer = new DesignerSession(Shapes))
            {
                designer.Form.MovePage(2);
                designer.Toolbox("RectangleShape");
                designer.Click(new Point(600, 1300));
                designer.Form.SaveTemplate(path);
            }
            using (DesignerSession designer = new DesignerSession(File.ReadAllText(path)))
            {
                Assert.Equal(2, designer.Form.PageCount);
                Near(new Point(500, 1000), Body(designer, 1).Single().Location);
                Assert.Equal(new Size(400, 300), designer.Find<ControlBase>("R1").Size);
            }

            string message = null;
            DesignerForm started = null;
            DesignerSession.Dialogs(top => () => { message = top.Text; top.Close(); });
            Timer close = new Timer { Interval = 150 };
            close.Tick += (s, e) =>
            {
                started = Application.OpenForms.OfType<DesignerForm>().FirstOrDefault(form => form.Visible);
                if (started != null)
                {
                    close.Dispose();
                    started.Close();
                }
            };
            close.Start();
            try
            {
                Assert.Equal(0, Program.Main(new[] { DesignerSession.TempFile(".xml") }));
            }
            finally
            {
                close.Dispose();
            }
            Assert.NotNull(message);
            Assert.Equal(1, started.PageCount);
        }

        [Fact]
        public void AControlChangedInATableCellIsPutBackIntoTheCell()
        {
            string table = "<control control-type=\"TableLayout\" id=\"TL1\" location=\"{x=100,y=1000}\" size=\"{width=800,height=200}\"><row height=\"200\">"
                + "<cell cell-type=\"Cell\" id=\"c11\" location=\"{x=0,y=0}\" size=\"{width=800,height=200}\">" + Rect("C1", 0, 0, 800, 200) + "</cell></row></control>";
            using (DesignerSession designer = new DesignerSession(Shapes.Replace("</page><page id=\"P2\"", table + "</page><page id=\"P2\"")))
            {
                Cell cell = (Cell)designer.Find<TableLayout>("TL1").Rows[0].Cells[0];
                ControlBase before = cell.ControlList.Single();
                ControlBase after = before.Clone() as ControlBase;
                designer.Page.OnCommandChangeControl(before, after);
                Assert.Same(after, cell.ControlList.Single());
            }
        }
    }
}
