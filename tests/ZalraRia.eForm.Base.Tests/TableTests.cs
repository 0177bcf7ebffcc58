using System.Drawing;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    public class TableTests
    {
        private const string Font = "{name=DejaVu Sans,size=10,style=Regular}";

        // A 2x2 table at (100,100) on a page with 100 margins: the top row holds a label and an
        // image box, the bottom cell spans both columns.
        private const string TableXml =
            "<control control-type=\"TableLayout\" id=\"T1\" location=\"{x=100,y=100}\" size=\"{width=1600,height=400}\">" +
            "<row height=\"200\">" +
            "<cell cell-type=\"Cell\" id=\"c11\" location=\"{x=0,y=0}\" size=\"{width=800,height=200}\" background-color=\"{a=255,r=255,g=255,b=0}\" background-color-visible=\"True\">" +
            "<control control-type=\"InlineLabel\" id=\"L1\" location=\"{x=0,y=0}\" size=\"{width=800,height=200}\" value=\"\" font=\"" + Font + "\"/></cell>" +
            "<cell cell-type=\"Cell\" id=\"c12\" location=\"{x=800,y=0}\" size=\"{width=800,height=200}\">" +
            "<control control-type=\"ImageBox\" id=\"I1\" location=\"{x=10,y=10}\" size=\"{width=300,height=55}\" font=\"" + Font + "\"/></cell>" +
            "</row><row height=\"200\">" +
            "<cell cell-type=\"Cell\" id=\"c21\" location=\"{x=0,y=200}\" size=\"{width=1600,height=200}\" colspan=\"2\"/>" +
            "<cell cell-type=\"DummyCell\" master-cell-id=\"c21\"/>" +
            "</row></control>";

        private static TableLayout LoadTable(out FormDocument document, string tableXml = TableXml)
        {
            document = TestDocument.Load(TestDocument.Wrap(tableXml, 100));
            return (TableLayout)document.Form.Body.PageList[0].ControlList[0];
        }

        private static Cell CellAt(TableLayout table, int row, int column)
        {
            return (Cell)table.Rows[row].Cells[column];
        }

        [Fact]
        public void TableWithControlsLoadsDrawsAndSavesBack()
        {
            FormDocument document;
            TableLayout table = LoadTable(out document);

            Assert.Equal(new[] { 800, 800 }, new[] { table.Columns[0].Width, table.Columns[1].Width });
            Cell c12 = CellAt(table, 0, 1), c21 = CellAt(table, 1, 0);
            Assert.Equal(2, c21.Colspan);
            Assert.Same(c21, ((DummyCell)table.Rows[1].Cells[1]).MasterCell);
            Assert.Equal(new Point(1, 1), table.GetCellRealPoint(c21));
            ControlBase image = c12.ControlList[0];
            Assert.Same(c12, image.ParentElement);
            // The control takes the cell's place: page margin 100 + table 100 + cell 800.
            Assert.Equal(new Point(1000, 200), image.AbsoluteLocation);
            Assert.Equal(c12.Size, image.Size);

            using (Bitmap bitmap = new TestDocument(document).Draw())
            {
                // 0.1 mm at 96 dpi: the yellow cell's inside, and the black line between the rows.
                Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), bitmap.GetPixel(150, 110).ToArgb());
                Assert.True(bitmap.GetPixel(200, 151).GetBrightness() < 0.5f || bitmap.GetPixel(200, 152).GetBrightness() < 0.5f);
            }

            XmlElement saved = TestDocument.Save(document);
            XmlElement savedTable = (XmlElement)saved.SelectSingleNode("//control[@id='T1']");
            XmlElement savedCell = (XmlElement)savedTable.SelectSingleNode("row[2]/cell[1]");
            Assert.Equal("Cell|c21|{x=0,y=200}|{width=1600,height=200}|2|1", string.Join("|",
                savedCell.GetAttribute("cell-type"), savedCell.GetAttribute("id"), savedCell.GetAttribute("location"),
                savedCell.GetAttribute("size"), savedCell.GetAttribute("colspan"), savedCell.GetAttribute("rowspan")));
            Assert.Equal("c21", ((XmlElement)savedTable.SelectSingleNode("row[2]/cell[2]")).GetAttribute("master-cell-id"));
            Assert.Equal("I1", ((XmlElement)savedTable.SelectSingleNode("row[1]/cell[2]/control")).GetAttribute("id"));

            // What was written loads back to the same XML.
            FormDocument reloaded;
            LoadTable(out reloaded, savedTable.OuterXml);
            Assert.Equal(savedTable.OuterXml, TestDocument.Save(reloaded).SelectSingleNode("//control[@id='T1']").OuterXml);
        }

        [Fact]
        public void DefaultTableFromToolboxHasTheRequestedGridOfPlainCells()
        {
            DefaultControlInfo defaults = new DefaultControlInfo();
            TableLayout table = (TableLayout)defaults.GetMatchControl("TableLayout", 2, 3);

            Assert.Equal(new[] { 2, 3 }, new[] { table.Rows.Count, table.Columns.Count });
            // The table is the grid of the default cell, each cell placed after those before it.
            Cell first = CellAt(table, 0, 0), last = CellAt(table, 1, 2);
            Assert.Equal(new Size(first.Size.Width * 3, first.Size.Height * 2), table.Size);
            Assert.Equal(new Point(first.Size.Width * 2, first.Size.Height), last.Location);
            Assert.Equal(1, last.Colspan);
            Assert.NotEqual(first.Id, last.Id);
            Assert.IsType<DummyCell>(defaults.GetMatchControl("DummyCell"));
        }

        [Fact]
        public void MergeAndSplitRebuildSpansAndDummyCells()
        {
            FormDocument document;
            TableLayout table = LoadTable(out document);
            Cell c11 = CellAt(table, 0, 0);

            // Merge c11 and c12: the right slot becomes a DummyCell of c11, which widens.
            DummyCell dummy = new DummyCell { CellType = "DummyCell", ParentElement = table.Rows[0] };
            dummy.MasterCellId = c11.Id;
            table.Rows[0].Cells[1] = dummy;
            c11.Colspan = 2;
            c11.Size = new Size(1600, 200);
            table.SetColumns();
            table.CorrectionTableLayoutDummyCell();
            table.SetLocationOfAllCell();
            Assert.Equal(2, c11.Colspan);
            Assert.Equal(new Point(1, 0), table.GetCellRealPoint(c11));
            Assert.Same(c11, table.GetTargetCell(new Point(1200, 100)));
            Assert.Equal(new Size(1600, 200), c11.ControlList[0].Size);

            // Split it again: a new cell takes the slot and the stale span is corrected to 1.
            Cell newCell = new Cell { Id = "c12b", ParentElement = table.Rows[0], Size = new Size(800, 200) };
            table.Rows[0].Cells[1] = newCell;
            c11.Size = new Size(800, 200);
            table.SetColumns();
            table.CorrectionTableLayoutDummyCell();
            table.SetLocationOfAllCell();
            Assert.Equal(1, c11.Colspan);
            Assert.Equal(new Point(800, 0), newCell.Location);
            Assert.Same(newCell, table.GetTargetCell(new Point(1200, 100)));
            Assert.Equal(new[] { 800, 800 }, new[] { table.Columns[0].Width, table.Columns[1].Width });
        }

        [Fact]
        public void ColumnUnderMergedCellTakesWidthLeftOverFromBuiltColumns()
        {
            // The top cell spans three columns; the second and third column widths come from what
            // is left of its 1500 after the columns already built (400, then 400 + 500).
            FormDocument document;
            TableLayout table = LoadTable(out document,
                "<control control-type=\"TableLayout\" id=\"T2\" location=\"{x=0,y=0}\" size=\"{width=1500,height=200}\">" +
                "<row height=\"100\"><cell cell-type=\"Cell\" id=\"a\" size=\"{width=1500,height=100}\" colspan=\"3\"/>" +
                "<cell cell-type=\"DummyCell\" master-cell-id=\"a\"/><cell cell-type=\"DummyCell\" master-cell-id=\"a\"/></row>" +
                "<row height=\"100\"><cell cell-type=\"Cell\" id=\"b\" size=\"{width=400,height=100}\"/>" +
                "<cell cell-type=\"Cell\" id=\"c\" size=\"{width=500,height=100}\"/>" +
                "<cell cell-type=\"Cell\" id=\"d\" size=\"{width=900,height=100}\"/></row></control>");

            Assert.Equal(new[] { 400, 500, 600 }, new[] { table.Columns[0].Width, table.Columns[1].Width, table.Columns[2].Width });
        }

        [Fact]
        public void RequiredControlLeftEmptyShowsCellRequiredError()
        {
            // A required date picker in the top right cell, left empty.
            FormDocument document;
            TableLayout table = LoadTable(out document, TableXml.Replace("ImageBox", "DatePicker\" required-input=\"True"));
            Cell c12 = CellAt(table, 0, 1);
            Assert.False(c12.GetRequiredError());

            Assert.False(document.Form.CheckRequiredInputFromAllPage());
            Assert.True(c12.GetRequiredError());
            Assert.False(CellAt(table, 0, 0).GetRequiredError());
            // Filled in, the next check clears it.
            ((DatePicker)c12.ControlList[0]).Value = "2024-01-31";
            Assert.True(document.Form.CheckRequiredInputFromAllPage());
            Assert.False(c12.GetRequiredError());
        }
    }
}
