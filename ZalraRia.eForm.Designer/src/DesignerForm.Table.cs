using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using TableState = ZalraRia.eForm.Designer.TransactionUnit.TableState;

namespace ZalraRia.eForm.Designer
{
    /// <summary>
    /// The table commands of the canvas's menus, mouse and keys: rows and columns, merge and
    /// split, sizes and borders. Each works on the table's grid and is one undo step.
    /// </summary>
    public partial class DesignerForm
    {
        private const int MinimumCellLength = 10;

        /// <summary>
        /// Rows and columns of a new table; a row count of -1 tells the canvas that the user
        /// cancelled or gave no valid numbers.
        /// </summary>
        public void GetTableRowCol(ref int rowCnt, ref int colCnt)
        {
            string[] values = InputDialog.Show(this, "표 만들기", new[] { "행", "열" }, new[] { rowCnt.ToString(), colCnt.ToString() });
            int rows, columns;
            if (values == null || !int.TryParse(values[0], out rows) || !int.TryParse(values[1], out columns) || rows < 1 || columns < 1)
            {
                rowCnt = -1;
                return;
            }
            rowCnt = rows;
            colCnt = columns;
        }

        /// <summary>
        /// The table menu codes. The rows, columns or cells they work on are the selected cells.
        /// </summary>
        private bool DoTableCommand(TableLayout table, string commandCode)
        {
            if (table.SelectedCellList.Count == 0)
            {
                ShowStatus("표의 셀을 먼저 선택하십시오.");
                return false;
            }
            if (commandCode == "BYCTRL_TABLELAYOUT_CELL_LINEINFO_CHANGE")
            {
                return EditCellBorders(table);
            }
            Point min = table.SelectedMin;
            Point max = table.SelectedMax;
            TableGrid grid = new TableGrid(table);
            switch (commandCode)
            {
                case "BYCTRL_TABLELAYOUT_ADD_UP_ROW":
                    grid.InsertRow(min.Y, min.Y);
                    break;
                case "BYCTRL_TABLELAYOUT_ADD_DOWN_ROW":
                    grid.InsertRow(max.Y + 1, max.Y);
                    break;
                case "BYCTRL_TABLELAYOUT_ADD_LEFT_COLUMN":
                    grid.Transpose();
                    grid.InsertRow(min.X, min.X);
                    grid.Transpose();
                    break;
                case "BYCTRL_TABLELAYOUT_ADD_RIGHT_COLUMN":
                    grid.Transpose();
                    grid.InsertRow(max.X + 1, max.X);
                    grid.Transpose();
                    break;
                case "BYCTRL_TABLELAYOUT_DELETE_ROW":
                    if (!grid.DeleteRows(min.Y, max.Y))
                    {
                        return TableRefused("표의 모든 행은 지울 수 없습니다.");
                    }
                    break;
                case "BYCTRL_TABLELAYOUT_DELETE_COLUMN":
                    grid.Transpose();
                    bool isDeleted = grid.DeleteRows(min.X, max.X);
                    grid.Transpose();
                    if (!isDeleted)
                    {
                        return TableRefused("표의 모든 열은 지울 수 없습니다.");
                    }
                    break;
                case "BYCTRL_TABLELAYOUT_CELL_MERGE":
                    if (!grid.Merge(min, max))
                    {
                        return TableRefused("선택한 영역이 사각형이 아니거나 합칠 셀이 하나뿐입니다.");
                    }
                    break;
                case "BYCTRL_TABLELAYOUT_SPLIT_CELL":
                    if (!grid.Split(table.SelectedCellList))
                    {
                        return TableRefused("나눌 수 있는 합쳐진 셀이 없습니다.");
                    }
                    break;
                case "BYCTRL_TABLELAYOUT_RESIZE_SAME_WIDTH":
                    TableGrid.Equalize(grid.Widths, min.X, max.X);
                    break;
                case "BYCTRL_TABLELAYOUT_RESIZE_SAME_HEIGHT":
                    TableGrid.Equalize(grid.Heights, min.Y, max.Y);
                    break;
                case "BYCTRL_TABLELAYOUT_RESIZE_SAME_SIZE":
                    TableGrid.Equalize(grid.Widths, min.X, max.X);
                    TableGrid.Equalize(grid.Heights, min.Y, max.Y);
                    break;
                default:
                    return false;
            }
            ApplyTableGrid(table, grid, null);
            return true;
        }

        private bool TableRefused(string message)
        {
            ShowStatus(message);
            return false;
        }

        /// <summary>
        /// Puts the grid into the table as one undo step (or into the given unit).
        /// </summary>
        private void ApplyTableGrid(TableLayout table, TableGrid grid, object transUnitObject)
        {
            TransactionUnit unit = BeginUnit(transUnitObject);
            TableState before = new TableState(table);
            grid.Apply(table);
            unit.Add(before, new TableState(table));
            table.SelectedCellList.Clear();
            table.SelectedInfoList.Clear();
            _pageDesign.Invalidate();
        }

        /// <summary>
        /// Table changes that come from the canvas: a new size from the property grid or a resize
        /// marker (the cells are scaled to it), and a cell line dragged by the mouse.
        /// </summary>
        public void TableAttributeChange(TableLayout tableLayout, string changeType, object transUnitObject, DocumentElementBase receiverElement, DocumentElementBase changedElement)
        {
            TableGrid grid = new TableGrid(tableLayout);
            switch (changeType)
            {
                case "TableResizeForAttributeAndMouse":
                    Size size = ((TableLayout)changedElement).Size;
                    TableGrid.Scale(grid.Widths, size.Width);
                    TableGrid.Scale(grid.Heights, size.Height);
                    break;
                case "TableCellResizeForMouse":
                case "TableCellResizeForShiftAndMouse":
                    if (tableLayout.SelectLineCell == null || !MoveTableLine(tableLayout, grid))
                    {
                        return;
                    }
                    break;
                default:
                    return;
            }
            ApplyTableGrid(tableLayout, grid, transUnitObject);
        }

        /// <summary>
        /// Moves the dragged line of the line cell to where the mouse was let go: the column or
        /// row beside it gives or takes the difference, the first and last lines move the table's
        /// edge.
        /// </summary>
        private bool MoveTableLine(TableLayout table, TableGrid grid)
        {
            Cell cell = table.SelectLineCell;
            Point origin = grid.GetOrigin(cell);
            Point up = table.MouseUpPoint;
            switch (table.SelectedLinePosition)
            {
                case LinePosition.Left:
                    int left = Math.Min(up.X, grid.Widths[0] - MinimumCellLength);
                    grid.Widths[0] -= left;
                    grid.Offset = new Point(left, 0);
                    return left != 0;
                case LinePosition.Top:
                    int top = Math.Min(up.Y, grid.Heights[0] - MinimumCellLength);
                    grid.Heights[0] -= top;
                    grid.Offset = new Point(0, top);
                    return top != 0;
                case LinePosition.Right:
                    int column = origin.X + cell.Colspan - 1;
                    return grid.MoveEdge(grid.Widths, column, up.X - TableGrid.Sum(grid.Widths, 0, column), true);
                case LinePosition.Bottom:
                    int row = origin.Y + cell.Rowspan - 1;
                    return grid.MoveEdge(grid.Heights, row, up.Y - TableGrid.Sum(grid.Heights, 0, row), true);
            }
            return false;
        }

        /// <summary>
        /// Keys on selected cells: Delete empties them; Ctrl with an arrow moves their right or
        /// bottom line by 1 mm, the neighbour giving the room; with Shift as well the table grows
        /// or shrinks instead, and with Alt too by 0.1 mm.
        /// </summary>
        public void TableKeyInputAttributeChange(TableLayout tableLayout, string changeType, Keys keys)
        {
            if (tableLayout.SelectedCellList.Count == 0)
            {
                return;
            }
            if (changeType == "TableSelectedCellInnerControlDelete")
            {
                object unit = null;
                foreach (Cell cell in tableLayout.SelectedCellList)
                {
                    List<DeleteControlCommandInfo> deletes = new List<DeleteControlCommandInfo>();
                    foreach (ControlBase control in cell.ControlList)
                    {
                        deletes.Add(new DeleteControlCommandInfo { Receiver = cell, DeleteControl = control });
                    }
                    if (deletes.Count > 0)
                    {
                        unit = DeleteControls(deletes, unit);
                    }
                }
                return;
            }
            int step = changeType == "TableCellResizeForArrowAndControlAndShiftAndAltKey" ? 1 : MinimumCellLength;
            bool isKeepingSize = changeType == "TableCellResizeForArrowAndControlKey";
            int sign = keys == Keys.Left || keys == Keys.Up ? -1 : 1;
            TableGrid grid = new TableGrid(tableLayout);
            Point max = tableLayout.SelectedMax;
            bool isMoved = keys == Keys.Left || keys == Keys.Right
                ? grid.MoveEdge(grid.Widths, max.X, sign * step, isKeepingSize)
                : grid.MoveEdge(grid.Heights, max.Y, sign * step, isKeepingSize);
            if (isMoved)
            {
                List<Cell> selected = new List<Cell>(tableLayout.SelectedCellList);
                ApplyTableGrid(tableLayout, grid, null);
                tableLayout.SelectedCellList.AddRange(selected);
            }
        }

        /// <summary>
        /// The border settings the border dialog shows for the selected cells.
        /// </summary>
        public class CellBorder
        {
            [Flags]
            public enum Sides { Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }

            public CellBorder()
            {
                Side = Sides.All;
                Visible = true;
                Color = Color.Black;
                Width = 0.75f;
            }

            [DisplayName("테두리")]
            public Sides Side { get; set; }
            [DisplayName("보이기")]
            public bool Visible { get; set; }
            [DisplayName("색")]
            public Color Color { get; set; }
            [DisplayName("두께(pt)")]
            public float Width { get; set; }
            [DisplayName("선 모양")]
            public PenDashStyle DashStyle { get; set; }
        }

        /// <summary>
        /// The cell border dialog: the chosen sides of every selected cell take the line settings,
        /// as one change of those cells.
        /// </summary>
        private bool EditCellBorders(TableLayout table)
        {
            CellBorder border = new CellBorder();
            using (Form dialog = new Form { Text = "테두리", Size = new Size(320, 300), StartPosition = FormStartPosition.CenterParent })
            {
                dialog.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = border, ToolbarVisible = false });
                Button ok = new Button { Text = "확인", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
            }
            return ApplyCellBorders(table, border);
        }

        public bool ApplyCellBorders(TableLayout table, CellBorder border)
        {
            List<ChangeCommandInfo> changes = new List<ChangeCommandInfo>();
            foreach (Cell cell in table.SelectedCellList)
            {
                Cell changed = cell.Clone() as Cell;
                foreach (CellBorder.Sides side in new[] { CellBorder.Sides.Left, CellBorder.Sides.Top, CellBorder.Sides.Right, CellBorder.Sides.Bottom })
                {
                    if ((border.Side & side) != 0)
                    {
                        SetCellProperty(changed, side + "LineVisible", border.Visible);
                        SetCellProperty(changed, side + "LineColor", border.Color);
                        SetCellProperty(changed, side + "LineWidth", border.Width);
                        SetCellProperty(changed, side + "LineDashStyle", border.DashStyle);
                    }
                }
                changes.Add(new ChangeCommandInfo(cell, changed));
            }
            ChangeControls(changes);
            return changes.Count > 0;
        }

        private static void SetCellProperty(Cell cell, string name, object value)
        {
            cell.GetType().GetProperty(name).SetValue(cell, value, null);
        }

        /// <summary>
        /// A table as a grid: the width of each column, the height of each row and, for each slot,
        /// the cell that covers it (a merged cell covers several). Operations change the grid;
        /// Apply writes it back as rows of cells and dummy cells.
        /// </summary>
        private class TableGrid
        {
            public List<int> Widths = new List<int>();
            public List<int> Heights = new List<int>();
            /// <summary>Slots[row][column].</summary>
            public List<List<Cell>> Slots = new List<List<Cell>>();
            /// <summary>How far the table's top left corner moves.</summary>
            public Point Offset = Point.Empty;
            private bool _isTransposed;

            public TableGrid(TableLayout table)
            {
                table.SetMasterCellOfDummyCell();
                table.SetLocationOfAllCell();
                int columnCount = table.Rows[0].Cells.Count;
                int[] left = new int[columnCount + 1];
                int[] top = new int[table.Rows.Count + 1];
                for (int r = 0; r < table.Rows.Count; r++)
                {
                    List<Cell> slots = new List<Cell>();
                    for (int c = 0; c < columnCount; c++)
                    {
                        Cell cell = table.Rows[r].Cells[c] as Cell;
                        if (cell != null)
                        {
                            left[c] = cell.Location.X;
                            top[r] = cell.Location.Y;
                            left[columnCount] = Math.Max(left[columnCount], cell.Location.X + cell.Size.Width);
                            top[table.Rows.Count] = Math.Max(top[table.Rows.Count], cell.Location.Y + cell.Size.Height);
                        }
                        slots.Add(cell ?? ((DummyCell)table.Rows[r].Cells[c]).MasterCell);
                    }
                    Slots.Add(slots);
                }
                for (int c = 0; c < columnCount; c++)
                {
                    Widths.Add(left[c + 1] - left[c]);
                }
                for (int r = 0; r < table.Rows.Count; r++)
                {
                    Heights.Add(top[r + 1] - top[r]);
                }
            }

            public static int Sum(List<int> lengths, int first, int last)
            {
                int sum = 0;
                for (int i = first; i <= last; i++)
                {
                    sum += lengths[i];
                }
                return sum;
            }

            /// <summary>
            /// Swaps rows and columns, so that the row operations serve columns too.
            /// </summary>
            public void Transpose()
            {
                List<List<Cell>> slots = new List<List<Cell>>();
                for (int c = 0; c < Slots[0].Count; c++)
                {
                    List<Cell> row = new List<Cell>();
                    foreach (List<Cell> column in Slots)
                    {
                        row.Add(column[c]);
                    }
                    slots.Add(row);
                }
                Slots = slots;
                List<int> widths = Widths;
                Widths = Heights;
                Heights = widths;
                _isTransposed = !_isTransposed;
            }

            public Point GetOrigin(Cell cell)
            {
                for (int r = 0; r < Slots.Count; r++)
                {
                    int c = Slots[r].IndexOf(cell);
                    if (c >= 0)
                    {
                        return new Point(c, r);
                    }
                }
                return new Point(-1, -1);
            }

            /// <summary>
            /// A row at index, as high as the reference row and cut like it; a merged cell that
            /// crosses the new row's place grows over it.
            /// </summary>
            public void InsertRow(int index, int referenceRow)
            {
                List<Cell> row = new List<Cell>();
                Dictionary<Cell, Cell> newCells = new Dictionary<Cell, Cell>();
                for (int c = 0; c < Slots[0].Count; c++)
                {
                    Cell above = index > 0 ? Slots[index - 1][c] : null;
                    Cell below = index < Slots.Count ? Slots[index][c] : null;
                    Cell reference = Slots[referenceRow][c];
                    if (above != null && above == below)
                    {
                        row.Add(above);
                    }
                    else
                    {
                        if (!newCells.ContainsKey(reference))
                        {
                            newCells[reference] = NewCell(reference);
                        }
                        row.Add(newCells[reference]);
                    }
                }
                Slots.Insert(index, row);
                Heights.Insert(index, Heights[referenceRow]);
            }

            /// <summary>
            /// Removes the rows from first to last; cells that lay only there go with their
            /// controls. False when that would leave no row.
            /// </summary>
            public bool DeleteRows(int first, int last)
            {
                if (last - first + 1 >= Slots.Count)
                {
                    return false;
                }
                Slots.RemoveRange(first, last - first + 1);
                Heights.RemoveRange(first, last - first + 1);
                return true;
            }

            /// <summary>
            /// One cell over the rectangle from min to max (columns X, rows Y), keeping the first
            /// cell's controls, or the first of the others that has any. False unless every cell
            /// in the rectangle lies wholly inside it and there are at least two.
            /// </summary>
            public bool Merge(Point min, Point max)
            {
                List<Cell> cells = new List<Cell>();
                for (int r = min.Y; r <= max.Y; r++)
                {
                    for (int c = min.X; c <= max.X; c++)
                    {
                        if (!cells.Contains(Slots[r][c]))
                        {
                            cells.Add(Slots[r][c]);
                        }
                    }
                }
                for (int r = 0; r < Slots.Count; r++)
                {
                    for (int c = 0; c < Slots[r].Count; c++)
                    {
                        bool isInside = r >= min.Y && r <= max.Y && c >= min.X && c <= max.X;
                        if (!isInside && cells.Contains(Slots[r][c]))
                        {
                            return false;
                        }
                    }
                }
                if (cells.Count < 2)
                {
                    return false;
                }
                Cell master = Slots[min.Y][min.X];
                foreach (Cell cell in cells)
                {
                    if (master.ControlList.Count == 0 && cell.ControlList.Count > 0)
                    {
                        master.ControlList.AddRange(cell.ControlList);
                        foreach (ControlBase control in cell.ControlList)
                        {
                            control.ParentElement = master;
                        }
                    }
                }
                for (int r = min.Y; r <= max.Y; r++)
                {
                    for (int c = min.X; c <= max.X; c++)
                    {
                        Slots[r][c] = master;
                    }
                }
                return true;
            }

            /// <summary>
            /// Each merged cell among cells becomes one cell per slot again; the first keeps the
            /// controls. False when none of them is merged.
            /// </summary>
            public bool Split(List<Cell> cells)
            {
                bool isSplit = false;
                foreach (Cell cell in cells)
                {
                    Point origin = GetOrigin(cell);
                    for (int r = 0; r < Slots.Count; r++)
                    {
                        for (int c = 0; c < Slots[r].Count; c++)
                        {
                            if (Slots[r][c] == cell && (r != origin.Y || c != origin.X))
                            {
                                Slots[r][c] = NewCell(cell);
                                isSplit = true;
                            }
                        }
                    }
                }
                return isSplit;
            }

            public static void Equalize(List<int> lengths, int first, int last)
            {
                int sum = Sum(lengths, first, last);
                int count = last - first + 1;
                for (int i = first; i <= last; i++)
                {
                    lengths[i] = sum / count + (i == last ? sum % count : 0);
                }
            }

            public static void Scale(List<int> lengths, int newSum)
            {
                int sum = Sum(lengths, 0, lengths.Count - 1);
                int done = 0;
                for (int i = 0; i < lengths.Count; i++)
                {
                    lengths[i] = i == lengths.Count - 1 ? newSum - done : (int)((long)lengths[i] * newSum / sum);
                    done += lengths[i];
                }
            }

            /// <summary>
            /// Moves the line after index by delta. Keeping the size, the next length gives or
            /// takes it (the last line moves the table's edge). No length goes under the minimum.
            /// </summary>
            public bool MoveEdge(List<int> lengths, int index, int delta, bool isKeepingSize)
            {
                bool hasNext = isKeepingSize && index + 1 < lengths.Count;
                delta = Math.Max(delta, MinimumCellLength - lengths[index]);
                if (hasNext)
                {
                    delta = Math.Min(delta, lengths[index + 1] - MinimumCellLength);
                    lengths[index + 1] -= delta;
                }
                lengths[index] += delta;
                return delta != 0;
            }

            private static Cell NewCell(Cell style)
            {
                Cell cell = style.Clone() as Cell;
                cell.Id = Guid.NewGuid().ToString();
                cell.Colspan = 1;
                cell.Rowspan = 1;
                return cell;
            }

            /// <summary>
            /// Writes the grid into the table: rows and columns no cell starts in are folded into
            /// the one before, each cell gets its span, size and controls' size, and every other
            /// slot it covers a dummy cell pointing to it.
            /// </summary>
            public void Apply(TableLayout table)
            {
                if (_isTransposed)
                {
                    Transpose();
                }
                for (int r = Slots.Count - 1; r > 0; r--)
                {
                    if (!StartsAnyCell(r, true))
                    {
                        Heights[r - 1] += Heights[r];
                        Heights.RemoveAt(r);
                        Slots.RemoveAt(r);
                    }
                }
                for (int c = Slots[0].Count - 1; c > 0; c--)
                {
                    if (!StartsAnyCell(c, false))
                    {
                        Widths[c - 1] += Widths[c];
                        Widths.RemoveAt(c);
                        foreach (List<Cell> slots in Slots)
                        {
                            slots.RemoveAt(c);
                        }
                    }
                }

                List<Row> rows = new List<Row>();
                for (int r = 0; r < Slots.Count; r++)
                {
                    Row row = new Row { ParentElement = table, Height = Heights[r] };
                    for (int c = 0; c < Slots[r].Count; c++)
                    {
                        Cell cell = Slots[r][c];
                        if (IsOrigin(r, c))
                        {
                            int columns = 1, rowCount = 1;
                            while (c + columns < Slots[r].Count && Slots[r][c + columns] == cell) columns++;
                            while (r + rowCount < Slots.Count && Slots[r + rowCount][c] == cell) rowCount++;
                            cell.ParentElement = row;
                            cell.CellType = "Cell";
                            cell.Colspan = columns;
                            cell.Rowspan = rowCount;
                            cell.Size = new Size(Sum(Widths, c, c + columns - 1), Sum(Heights, r, r + rowCount - 1));
                            foreach (ControlBase control in cell.ControlList)
                            {
                                control.ParentElement = cell;
                                control.Size = cell.Size;
                            }
                            row.Cells.Add(cell);
                        }
                        else
                        {
                            row.Cells.Add(new DummyCell { CellType = "DummyCell", MasterCellId = cell.Id, ParentElement = row });
                        }
                    }
                    rows.Add(row);
                }
                table.Rows = rows;
                table.SetMasterCellOfDummyCell();
                table.SetColumns();
                table.SetLocationOfAllCell();
                table.Location = new Point(table.Location.X + Offset.X, table.Location.Y + Offset.Y);
                table.Size = new Size(Sum(Widths, 0, Widths.Count - 1), Sum(Heights, 0, Heights.Count - 1));
            }

            private bool IsOrigin(int r, int c)
            {
                Cell cell = Slots[r][c];
                return (c == 0 || Slots[r][c - 1] != cell) && (r == 0 || Slots[r - 1][c] != cell);
            }

            private bool StartsAnyCell(int index, bool isRow)
            {
                int count = isRow ? Slots[0].Count : Slots.Count;
                for (int i = 0; i < count; i++)
                {
                    if (isRow ? IsOrigin(index, i) : IsOrigin(i, index))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
