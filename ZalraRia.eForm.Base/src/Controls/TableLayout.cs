/*
 * Implements a table control for the form designer and runtime view, built from Row objects loaded
 * from XML, with a Columns list rebuilt from them. Each grid slot holds either a content Cell or a
 * DummyCell that points to the master Cell covering it through a merge. Loading parses attributes
 * and rows, links dummy cells to masters by id, rebuilds Columns, recomputes spans from dummy
 * placement, and drops rows or columns with no content cell. In design mode, mouse and key
 * handlers move an anchor slot (_startSelected) and an end slot (_endSelected);
 * SetCurrentSelectedMinMax widens them to whole merged cells, and the resulting rectangles are
 * kept in _selectedInfoList, from which _selectedCellList is rebuilt. Border hover and drag feed a
 * dashed guide line whose table-relative position is kept in _lineMovePoint for the page
 * designer's resize commands. With sub-control editing on, or outside design mode, mouse events
 * are forwarded to the cell or inner control under the pointer instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Drawing.Drawing2D;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using System.Windows.Forms;

using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Controls.TableProcess;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Keeps two views of one grid. Rows is the loaded list, and Columns is rebuilt from it by
    /// SetColumns, so Columns[x].Cells[y] and Rows[y].Cells[x] hold the same CellBase. Methods
    /// below index either view interchangeably: GetCellRealPoint counts down through Rows and right
    /// through Columns, and GetLocationY walks Columns. Both views must therefore be kept in step
    /// after any change to the grid's structure. Positions are (column, row) slot indexes, with
    /// (-1, -1) meaning unset.
    /// </summary>
    public class TableLayout : ContainerBase
    {
        /// <summary>
        /// Shift 키를 누른 상태로 셀의 리사이즈 조절선을 이동할 때
        /// 선택된 셀들이 여러행 또는 여러열에 걸쳐 있어 함께 이동할 수 없는 경우 true를 설정
        /// </summary>
        bool IsShiftMoveError = false;


        /// <summary>
        /// 마우스가 드레그 인지 체크 하는 필드
        /// 
        /// Target 모드에서는 항상 false
        /// 
        /// Design 모드에서는
        /// 마우스 다운시 true를 설정
        /// 리사이즈 조절선을 누른 상태에서 마우스가 다운 지점으로부터 상하좌우 3픽셀 이내에 있으면 true, 벗어나면 false를 설정
        /// </summary>
        private bool _isLineMouseDrage = false;

        /// <summary>
        /// 테이블 컨트롤안의 셀 또는 다른 컨트롤들의 이벤트 발생후 상위 컨트롤로 이벤트 전파 여부에 대한 필드
        /// </summary>
        private bool _chkUseEvent = true;

        /// <summary>
        /// Design 모드에서만 유효한 속성으로 마우스로 셀을 선택하기 위해 클릭한 좌표를 저장
        /// </summary>
        private Point _mouseMovePoint = Point.Empty;


        /// <summary>
        /// Design 모드에서만 유효한 속성으로 마우스로 셀을 선택하기 위해 마우스 다운한 좌표를 저장
        /// </summary>
        private Point _mouseDownPoint = Point.Empty;

        /// <summary>
        /// Design 모드에서만 유효한 속성으로 마우스로 셀을 선택하기 위해 마우스 업한 좌표를 저장
        /// </summary>
        private Point _mouseUpPoint = Point.Empty;

        /// <summary>
        /// 테이블의 리사이즈 이동을 위한 필드
        /// 
        /// Target 모드에서는 항상 Point.Empty
        /// 
        /// Design 모드에서는
        /// 테이블 컨트롤의 리사이즈 마커를 선택하고 마우스 클릭 유지 상태로 이동할때 이동좌표를 저장
        /// </summary>
        private Point _lineMovePoint = Point.Empty;


        /// <summary>
        /// 테이블로 설정할 컨트롤의 행리스트
        /// </summary>
        private List<Row> _rows = new List<Row>();

        /// <summary>
        /// 테이블로 설정할 컨트롤의 열리스트
        /// </summary>
        private List<Column> _columns = new List<Column>();

        /// <summary>
        /// Design 모드에서만 유효한 필드로 현재 마우스로 선택된 셀들의 영역에서 행렬 상 최소 좌표를 저장
        /// </summary>
        private Point _currentSelectedMin = new Point(-1, -1);

        /// <summary>
        /// Design 모드에서만 유효한 필드로 현재 마우스로 선택된 셀들의 영역에서 행렬 상 최대 좌표를 저장
        /// </summary>
        private Point _currentSelectedMax = new Point(-1, -1);

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스로 마우스 다운한 셀의 위치를 저장
        /// </summary>
        private Point _startSelected = new Point(-1, -1);

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스로 마우스 업한 셀의 위치 또는 마우스 이동으로 변경된 셀의 위치를 저장
        /// </summary>
        private Point _endSelected = new Point(-1, -1);

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스 드레그시 셀의 리사이즈 위치를 저장
        /// </summary>
        private LinePosition _selectedLinePosition = LinePosition.None;

        /// <summary>
        /// Design 모드에서만 유효한 필드로 선택된 셀 영역(최소, 최대 좌표)의 목록
        /// </summary>
        private List<SelectedInfo> _selectedInfoList = new List<SelectedInfo>();

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스로 선택된 셀들을 모은 리스트
        /// </summary>
        private List<Cell> _selectedCellList = new List<Cell>();

        /// <summary>
        /// Design 모드에서만 유효한 필드로 드레그시 셀의 리사이징 선택 상태 유무를 체크
        /// </summary>
        private bool _isMouseResize = false;

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스가 셀의 리사이즈 조절선 위에 있는지 여부
        /// </summary>
        private bool _isLineMouseOver = false;

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스가 셀의 리사이즈 조절선 일때 클릭이 발생되어 true인지 체크
        /// </summary>
        private bool _isLineMouseDown = false;

        /// <summary>
        /// Design 모드에서만 유효한 필드로 마우스가 셀의 리사이즈 조절선일때 해당 셀(주로 리사이즈 지점의 위치 좌표는 Can't Be Selected Cell)
        /// </summary>
        private Cell _selectLineCell = null;

        /// <summary>
        /// Design 모드에서만 유효한 필드로 Control 키를 누른 상태에서 셀 선택 드레그를 시작했는지 여부
        /// </summary>
        private bool _isDragStartControlKeyDown = false;

        /// <summary>
        /// 테이블 이벤트를 테이블로 셋팅된 컨트롤로 받아서 테이블로 셋팅된 컨트롤로 이벤를 발생 시킬 것인지 결정
        /// </summary>
        private bool _isTransmissionEvent = false;

        /// <summary>
        /// Design 모드에서만 유효한 필드로 Guide 이벤트안에서 true로 설정되어 있는 컨트롤의 경우 마우스의 Move 또는 Up이 발생시 기타 셀의 선택인지 체크
        /// </summary>
        private bool _isGuidLineEvent = false;


        /// <summary>
        /// The context menu key set here is cleared by ThisProcMouse when an event is handed to a
        /// resize or relocate marker, and TableLayout_OnMouseClick sets it again before it shows
        /// the table menu.
        /// </summary>
        public TableLayout()
            : base()
        {
            ContextMenuCode = "FOR_TABLE_LAYOUT";
        }
        /// <summary>
        /// 장애제거 컨텍스트 메뉴 구성에 필요한 설명 메시지 구성
        /// </summary>
        /// <returns></returns>
        public override string GetAccessibleVoiceMessage()
        {
            // The accessible text is AccessibleName, a single space, and the table-type resource
            // string; with an empty name the result begins with that space.
            return AccessibleName + " " + Properties.Resources.acce_msg_ctrl_type_table;
        }

        /// <summary>
        /// The load steps run in a fixed order. Attributes and rows come first. Dummy cells are
        /// then linked to their masters by id, which needs every row present so FindCell can reach
        /// any cell. Columns are built from Rows next, spans are recomputed from dummy placement
        /// using both views, and rows or columns without content cells are removed. IsLoadingMode
        /// stays true across all of these steps and is cleared before the base call.
        /// </summary>
        public override void InitializeObject(XmlElement controlXmlNode)
        {
            IsLoadingMode = true;

            #region XML 데이터 파싱을 하여 필드에 값 설정
            foreach (XmlAttribute attribute in controlXmlNode.Attributes)
            {
                // Each attribute is passed by name and string value to
                // TypeFormattingUtility.SetObjectValue, which maps it onto this object's property
                // of that name.
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
            // The relative name selects only direct child row elements of this table's node, so
            // rows of tables nested inside cells are not read here.
            foreach (XmlNode row in controlXmlNode.SelectNodes("row"))
            {
                XmlElement rowElement = row as XmlElement;
                if (rowElement != null)
                {
                    Row rowObject = new Row();
                    // The parent link is set before the row parses its own element, and the row
                    // joins Rows only after its cells have been read.
                    rowObject.ParentElement = this;
                    rowObject.InitializeObject(rowElement);
                    Rows.Add(rowObject);
                }
            }
            #endregion

            #region DummyCell의 멤버인 MasterCell의 필드에 아이디를 이용하여 Cell을 찾음
            // Must run before SetColumns. For a column covered by a merge, SetColumns estimates
            // the column width from each dummy's MasterCell, which is null until this link is
            // made.
            SetMasterCellOfDummyCell();
            #endregion

            #region Cell 위치가 잘못된 경우 보정
            // SetColumns takes its column count from the first row and sets each cell's
            // ParentColumn. The span correction that follows walks both the rows and the new
            // columns.
            SetColumns();
            CorrectionTableLayoutDummyCell();
            #endregion

            #region Rows 또는 Columns가 Visible=false일 경우 제거
            // Rows and then columns made only of dummy cells are taken out, and each master cell
            // that covered them loses one row or one column of span.
            DeleteRowsAndColumnsContainCellIsAllDummyCell(this);
            #endregion

            // The flag is cleared before base.InitializeObject, so the base call runs outside
            // loading mode.
            IsLoadingMode = false;

            #region Visible 값 설정
            base.InitializeObject(controlXmlNode);
            #endregion
        }

        /// <summary>
        /// Recomputes spans from grid contents instead of trusting the saved values. Each row is
        /// walked left to right. A content Cell with Colspan &gt; 1 opens a span, and each later
        /// DummyCell whose MasterCellId equals that cell's Id adds one to the count. The count is
        /// written back when the next content Cell appears or the row ends. Example: a row of A
        /// (saved Colspan 3), a dummy naming A, then cell B gives A.Colspan = 2. A cell saved with
        /// span 1 never opens a span, so its span is never raised here.
        /// </summary>
        public void CorrectionTableLayoutDummyCell()
        {

            #region 각 Row에 따른 컨텐츠 컬의 병합 속성에 수정
            foreach (Row row in Rows)
            {
                // oldSpanCell is the master whose span is being counted. The counter starts at 1
                // to include the master's own slot.
                Cell oldSpanCell = null;
                int colSpanValue = 1;

                foreach (CellBase cell in row.Cells)
                {
                    Cell aCell = cell as Cell; // 컨텐츠 셀인 경우
                    if (aCell != null)
                    {
                        // Meeting the next content cell closes the open span: the counted width is
                        // written if it differs, and counting restarts.
                        if (oldSpanCell != null)
                        {
                            if (oldSpanCell.Colspan != colSpanValue)
                            {
                                oldSpanCell.Colspan = colSpanValue;
                            }
                            oldSpanCell = null; // 병합 처리를 완료시 -> 기존 셀로 대체
                            colSpanValue = 1;
                        }

                        // Only cells saved as merged start a new count. A cell with span 1 leaves
                        // nothing open, so dummies after it are ignored.
                        if (aCell.Colspan > 1)
                        {
                            oldSpanCell = aCell; //병합시 기존 셀로 설정
                        }
                    }
                    else if (oldSpanCell != null)
                    {
                        // Any non-Cell entry is treated as a DummyCell. A dummy naming a different
                        // master, or with an empty MasterCellId, neither adds to the count nor
                        // closes the span.
                        DummyCell aDummyCell = cell as DummyCell;
                        if ((!string.IsNullOrEmpty(aDummyCell.MasterCellId) && oldSpanCell.Id == aDummyCell.MasterCellId))
                        {
                            colSpanValue++;
                        }
                    }
                }

                // A span still open at the end of the row is closed with the count reached so far,
                // so a trailing merge is also corrected.
                if (oldSpanCell != null)
                {
                    if (oldSpanCell.Colspan != colSpanValue)
                    {
                        oldSpanCell.Colspan = colSpanValue;
                    }
                }
            }
            #endregion

            #region 각 Column에 따른 컨텐츠 로의 병합 속성에 수정
            // The column pass mirrors the row pass top to bottom, using Column.Cells and Rowspan.
            // It relies on Columns having just been rebuilt from Rows.
            foreach (Column column in Columns)
            {
                Cell oldSpanCell = null;
                int rowSpanValue = 1;

                foreach (CellBase cell in column.Cells)
                {
                    Cell aCell = cell as Cell; // 컨텐츠 셀인 경우
                    if (aCell != null)
                    {
                        if (oldSpanCell != null)
                        {
                            if (oldSpanCell.Rowspan != rowSpanValue)
                            {
                                oldSpanCell.Rowspan = rowSpanValue;
                            }
                            oldSpanCell = null;    // 병합 처리를 완료시 -> 기존 셀로 대체
                            rowSpanValue = 1;
                        }

                        if (aCell.Rowspan > 1)
                        {
                            oldSpanCell = aCell; // 병합시 기존 셀로 설정
                        }
                    }
                    else if (oldSpanCell != null)
                    {
                        DummyCell aDummyCell = cell as DummyCell;
                        if ((!string.IsNullOrEmpty(aDummyCell.MasterCellId) && oldSpanCell.Id == aDummyCell.MasterCellId))
                        {
                            rowSpanValue++;
                        }
                    }
                }

                if (oldSpanCell != null)
                {
                    if (oldSpanCell.Rowspan != rowSpanValue)
                    {
                        oldSpanCell.Rowspan = rowSpanValue;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 선택된 라인에 포함된 Cell의 리스트 중에 Row(가로 또는 옆으로 행을 말하는 것)로 영역에 포함된 셀을 리스트(List<>)로 모은다.
        /// </summary>
        /// <returns>List<Cell> 객체</returns>
        public List<Cell> GetSelectLineCellRowByList()
        {
            // Collects the content cells that share SelectLineCell's bottom border when it is
            // shorter than the cell below. GetNextRowSelectedCell returns SelectLineCell unless
            // the cell below is at least as wide; in that case the result holds only
            // SelectLineCell. Otherwise the columns spanned by the cell below are walked in
            // SelectLineCell's row, and the content cells there are gathered. Example:
            // SelectLineCell at (1,0), and the cell below at (0,1) with Colspan 3: the content
            // cells among Columns[0..2].Cells[0] are returned, and dummy slots are skipped. Empty
            // when there is no line cell.
            List<Cell> resultsCellList = new List<Cell>();
            if (SelectLineCell != null)
            {
                Cell nextRowCell = GetNextRowSelectedCell(SelectLineCell);
                // Reference equality tells whether the helper returned the input cell, meaning no
                // wider neighbour below.
                if (nextRowCell == SelectLineCell)
                {
                    resultsCellList.Add(SelectLineCell);
                }
                else
                {
                    // tPoint gives the neighbour's first column and sPoint the row being scanned.
                    // The loop runs over tPoint.X up to tPoint.X + Colspan - 1.
                    Point tPoint = GetCellPoint(nextRowCell);
                    Point sPoint = GetCellPoint(SelectLineCell);
                    for (int i = tPoint.X; i < (tPoint.X + nextRowCell.Colspan); i++)
                    {
                        Cell nextCell = Columns[i].Cells[sPoint.Y] as Cell;
                        if (nextCell != null)
                        {
                            resultsCellList.Add(nextCell);
                        }
                    }
                }
            }
            return resultsCellList;
        }


        /// <summary>
        /// 선택된 라인에 포함된 Cell의 리스트 중에 Column(세로 또는 위아래로 열을 말하는 것)로 영역에 포함된 셀을 리스트(List<>)로 모은다.
        /// </summary>
        /// <returns>List<Cell> 객체</returns>
        public List<Cell> GetSelectLineCellColumnByList()
        {
            // Mirror of the row variant for a right border. GetNextColumnSelectedCell returns the
            // right neighbour only when it is strictly taller than SelectLineCell. In that case
            // the rows spanned by that neighbour are walked in SelectLineCell's column and their
            // content cells are collected; otherwise the list holds only SelectLineCell.
            // DrawGuideLine passes this list to IsMovableOfSelectedColumn when a right border is
            // dragged with Shift.
            List<Cell> resultsCellList = new List<Cell>();
            if (SelectLineCell != null)
            {
                Cell nextColumnCell = GetNextColumnSelectedCell(SelectLineCell);
                if (nextColumnCell == SelectLineCell)
                {
                    resultsCellList.Add(SelectLineCell);
                }
                else
                {
                    // The neighbour's Rowspan bounds the scan, starting from its top row.
                    Point tPoint = GetCellPoint(nextColumnCell);
                    Point sPoint = GetCellPoint(SelectLineCell);
                    for (int i = tPoint.Y; i < (tPoint.Y + nextColumnCell.Rowspan); i++)
                    {
                        Cell nextCell = Rows[i].Cells[sPoint.X] as Cell;
                        if (nextCell != null)
                        {
                            resultsCellList.Add(nextCell);
                        }
                    }

                }
            }
            return resultsCellList;
        }

        /// <summary>
        /// Removes grid rows and columns that hold no content cell, together with the span they
        /// added to merged cells. The row pass runs first and drops emptied rows. The column pass
        /// then works on the reduced grid, using the column lists that the row pass already
        /// trimmed.
        /// </summary>
        private void DeleteRowsAndColumnsContainCellIsAllDummyCell(TableLayout tableLayout)
        {
            // GetRowsContainCellIsAllDummyCell is evaluated once, before any removal starts. Each
            // row's index is looked up again because earlier removals do not delete rows from Rows
            // until the cleanup loop below.
            foreach (Row inVisibleCellRow in tableLayout.GetRowsContainCellIsAllDummyCell())
            {
                int rowIndex = tableLayout.Rows.IndexOf(inVisibleCellRow);

                for (int i = inVisibleCellRow.Cells.Count - 1; i >= 0; i--)
                {
                    DummyCell aDummyCell = inVisibleCellRow.Cells[i] as DummyCell;

                    // A dummy whose master link is missing resolves it through its own
                    // SetMasterCell before the test below.
                    if (aDummyCell.MasterCell == null)
                    {
                        aDummyCell.SetMasterCell();
                    }

                    // Only a dummy whose master sits in the same column, meaning it is covered
                    // vertically, is processed. That slot and the rest of the master's width in
                    // this row are taken out, and the master becomes one row shorter.
                    if (aDummyCell.MasterCell != null && aDummyCell.MasterCell.ParentColumn.Equals(aDummyCell.ParentColumn))
                    {
                        Cell masterCell = aDummyCell.MasterCell;

                        // Removal is by reference from both the column list and the row list, so
                        // the two views lose the same entry.
                        tableLayout.Columns[i].Cells.Remove(aDummyCell);
                        tableLayout.Rows[rowIndex].Cells.Remove(aDummyCell);

                        // The master's remaining Colspan - 1 slots to its right are also dummies
                        // in this row. Each one is removed from its own column and from the row.
                        for (int j = 0; j < masterCell.Colspan - 1; j++)
                        {
                            DummyCell aNextDummyCell = tableLayout.Rows[rowIndex].Cells[i] as DummyCell;
                            tableLayout.Columns[i + (j + 1)].Cells.Remove(aNextDummyCell);
                            tableLayout.Rows[rowIndex].Cells.Remove(aNextDummyCell);
                        }

                        // One slot of the merge has left this row, so the master spans one row
                        // fewer.
                        masterCell.Rowspan--;
                    }
                }
            }

            // Rows left with no cells are dropped. Walking from the end keeps the indexes that are
            // not yet visited valid as items are removed.
            for (int i = tableLayout.Rows.Count - 1; i >= 0; i--)
            {
                Row row = tableLayout.Rows[i] as Row;
                if (row.Cells.Count == 0)
                {
                    tableLayout.Rows.Remove(row);
                }
            }

            // Column pass: the same treatment with the axes swapped. Dummies whose master shares
            // their row (a horizontal merge) are removed with the rest of the master's height, and
            // the master loses one column of span.
            foreach (Column inVisibleCellColumn in tableLayout.GetColumnsContainCellIsAllDummyCell())
            {
                int columnIndex = tableLayout.Columns.IndexOf(inVisibleCellColumn);

                for (int i = inVisibleCellColumn.Cells.Count - 1; i >= 0; i--)
                {
                    DummyCell aDummyCell = inVisibleCellColumn.Cells[i] as DummyCell;

                    if (aDummyCell.MasterCell == null)
                    {
                        aDummyCell.SetMasterCell();
                    }

                    // The row match compares ParentElement, which is the cell's Row, just as the
                    // row pass compared ParentColumn.
                    if (aDummyCell.MasterCell != null && aDummyCell.MasterCell.ParentElement.Equals(aDummyCell.ParentElement))
                    {
                        Cell masterCell = aDummyCell.MasterCell;

                        tableLayout.Columns[columnIndex].Cells.Remove(aDummyCell);
                        tableLayout.Rows[i].Cells.Remove(aDummyCell);

                        for (int j = 0; j < masterCell.Rowspan - 1; j++)
                        {
                            DummyCell aNextDummyCell = tableLayout.Columns[columnIndex].Cells[i] as DummyCell;
                            tableLayout.Columns[columnIndex].Cells.Remove(aNextDummyCell);
                            tableLayout.Rows[i + (j + 1)].Cells.Remove(aNextDummyCell);
                        }

                        // One column of the merge has gone, so the master spans one column fewer.
                        masterCell.Colspan--;
                    }
                }
            }

            // Empty columns are dropped from the end for the same index-safety reason as rows.
            for (int i = tableLayout.Columns.Count - 1; i >= 0; i--)
            {
                Column column = tableLayout.Columns[i] as Column;
                if (column.Cells.Count == 0)
                {
                    tableLayout.Columns.Remove(column);
                }
            }
        }

        /// <summary>
        /// Draws cells and borders through DrawTableLayout before the base class draws, unless
        /// IsUpdateSkipCase says to skip this graphics pass.
        /// </summary>
        override public void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            DrawTableLayout(g, bDrawValueOnly);

            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// Value-only drawing. hddControl = true makes DrawShape skip the background fill and the
        /// row border pass and call Row.UpdateViewValue instead. The outer border and
        /// required-error frames are still drawn, and the base UpdateViewValue is not called.
        /// </summary>
        override public void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            DrawTableLayout(g, bDrawValueOnly, true);
        }

        private void DrawTableLayout(MillimeterGraphics g, bool bDrawValueOnly = false, bool hddControl = false)
        {
            // The drawing area is in absolute coordinates: AbsoluteLocation plus this control's
            // Size.
            Rectangle controlArea = new Rectangle(AbsoluteLocation, this.Size);
            //plugIn에서 hdd의 Draw() 매소드만 참조하기 때문에 Draw() 매소드의_hddFuct 값을 Table에게 넘겨야 한다. (IsEventHandled?)
            DrawShape(controlArea, g, bDrawValueOnly, hddControl);
        }

        /// <summary>
        /// The guide line and the selection highlight are alternatives. While a border is pressed
        /// only the guide line is drawn, otherwise only the selected cells are filled.
        /// </summary>
        override public void UpdateDesignView(MillimeterGraphics g)
        {
            DrawTableLayout(g);
            if (_isLineMouseDown)
            {
                DrawGuideLine(g);
            }
            else
            {
                SelectedCellFillRectangle(g);
            }

            base.UpdateDesignView(g);
        }

        /// <summary>
        /// changedElement must be a TableLayout, because the as-cast gives null otherwise and
        /// reading Size then throws. Only a change of size is reported: both this table and the
        /// changed copy go to TableAttributeChange under the resize command name.
        /// </summary>
        override public void OnBeforeCommandDo(DocumentElementBase changedElement, object transUnitObject)
        {
            if (!(changedElement as TableLayout).Size.Equals(this.Size))
            {
                PageDesignRef.TableAttributeChange(this, "TableResizeForAttributeAndMouse", transUnitObject, this, changedElement);
            }
        }

        /// <summary>
        /// The body is empty, so nothing runs after a command for this control.
        /// </summary>
        override public void OnAfterCommandDo(DocumentElementBase changedElement, object transUnitObject)
        {
        }

        /////////////////////////////////////////////////////////////////
        // Design 전용 Context Menu
        /// <summary>
        /// Design 모드에서 테이블 컨트롤의 우측 버튼 클릭으로 인라인 컨턱스 메뉴를 활성화 았는 경우 하위 컨트롤들을 이벤트를 전파 할 것인지에 대해 체크
        /// (Property Grid 환경)
        /// </summary>
        /// <returns></returns>
        public override List<ToolStripMenuItem> GetMenuItems()
        {
            // Adds the sub-control edit toggle only when the page is not in table-wide
            // transmission mode; otherwise the list comes back empty. The item text shows whether
            // the toggle will enable or disable editing.
            List<ToolStripMenuItem> result = new List<ToolStripMenuItem>();
            if (!PageDesignRef.IsPageTableAllTransmissionMode)
            {
                ToolStripMenuItem subEvent = new ToolStripMenuItem();
                if (!_isTransmissionEvent)
                {
                    subEvent.Text = "하위컨트롤 편집";
                }
                else
                {
                    subEvent.Text = "하위컨트롤 편집 해제";
                }
                // The Tag carries the command key string for this menu item; the visible text
                // alone does not identify it.
                subEvent.Tag = "BYCTRL_SET_TABLELAYOUT_INNERCONTROL_EDIT";

                result.Add(subEvent);
            }
            return result;
        }
        /////////////////////////////////////////////////////////////////

        internal override void OnProcessCmdKey(Message msg, Keys keyData, out bool cmdKeyEventUse)
        {
            // Design 마우스 다중 선택 상태 초기화
            cmdKeyEventUse = false;

            //---------------------------------------------------
            //# Design장애- 이벤트가 하위 테이블 컨트롤에 전파되지 않도록 수정(20111026)
            if (_isTransmissionEvent)
            {
                //하위 테이블 컨트롤에 접근할 수 있는 경우는 return;
                return;
            }
            //---------------------------------------------------

            if ((keyData & Keys.Escape) == Keys.Escape)
            {
                // Escape clears the selected cells but keeps _selectedInfoList. Processing
                // continues, so the repaint and property grid update below still run.
                _selectedCellList.Clear();
            }

            // The modifier flags are read from keyData before the modifier bits are masked off.
            // The switch then sees only the bare arrow or Delete key.
            Keys pureKeyData = Keys.None; //CONTROL, ALT, SHIFT 조합키를 뺀 순수한 키
            bool withControlKey = false; //CONTROL키가 눌러진 상태인지 체크하는 플래그
            bool withShiftKey = false; //SHIFT키가 눌러진 상태인지 체크하는 플래그
            bool withAltKey = false; // Alt 눌러진 상태인지 체크하는 플래그

            //---디자인시 선택할 수 있는 키가 있는지 체크합니다.---
            if ((keyData & Keys.Control) == Keys.Control)
                withControlKey = true;
            // The ControlKey key code also counts as Control being held, besides the Control
            // modifier bit.
            if ((keyData & Keys.ControlKey) == Keys.ControlKey)
                withControlKey = true;
            if ((keyData & Keys.Alt) == Keys.Alt)
                withAltKey = true;
            if ((keyData & Keys.Shift) == Keys.Shift)
                withShiftKey = true;
            //---------------------------------------------------

            //---특수키를 제외하고 순수한(pure) 키값만 추출합니다.---
            pureKeyData = keyData & ~(Keys.Control);
            // Alt and Shift are removed as well, so Shift+Left, Control+Left and plain Left all
            // reach the same case.
            pureKeyData &= ~(Keys.Alt);
            pureKeyData &= ~(Keys.Shift);
            //---------------------------------------------------

            switch (pureKeyData)
            {
                // Arrow keys go to ArrowKeyEvent. The key is reported as used only if cells remain
                // selected afterwards.
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    ArrowKeyEvent(pureKeyData, withControlKey, withShiftKey, withAltKey);

                    if (_selectedCellList.Count > 0)
                    {
                        cmdKeyEventUse = true;
                    }
                    else
                    {
                        cmdKeyEventUse = false;
                    }
                    break;

                // Delete goes to the designer command for the selected cells' inner controls. The
                // used flag again follows whether a selection remains.
                case Keys.Delete:
                    SelectedCellInnerControlDelete(pureKeyData);
                    if (_selectedCellList.Count > 0)
                    {
                        cmdKeyEventUse = true;
                    }
                    else
                    {
                        cmdKeyEventUse = false;
                    }
                    break;
            }

            // Any key reaching this point repaints the page. The property grid is refreshed only
            // when cells are still selected.
            PageDesignRef.Invalidate(true);
            if (_selectedCellList.Count > 0)
            {
                PageDesignRef.TableCellSelectedUpdatePropertyGrid(this);
            }
        }

        //# 장애처리 외부편집후 보정모드에서 DummyCell에 대한 오류수정(20111025)
        //
        /// <summary>
        /// Design모드 테이블 컨트롤에서 Shift 또는 Control 키를 사용하여 선택된 셀의 내부 컨트롤의 델리트를 수행시
        /// 하나층 상위의 컨트롤인 TableLayout에 접근하여 Design 수정모드를 해제시킨다.
        /// </summary>
        /// <param name="pureKeyData">화살표키 값</param>
        private void SelectedCellInnerControlDelete(Keys pureKeyData)
        {
            // Only the command name and key are passed on; the actual deletion is done by
            // PageDesignRef.TableKeyInputAttributeChange.
            PageDesignRef.TableKeyInputAttributeChange(this, "TableSelectedCellInnerControlDelete", pureKeyData);
        }

        /// <summary>
        /// Design모드 화살표키 이벤트 분류에 따라
        /// </summary>
        /// <param name="pureKeyData">화살표키 값</param>
        /// <param name="withControlKey">Control키와 화살표키를 사용(true)</param>
        /// <param name="withShiftKey">Shift키와 화살표키를 사용(true)</param>
        private void ArrowKeyEvent(Keys pureKeyData, bool withControlKey, bool withShiftKey, bool withAltKey)
        {
            //CONTROL키가 눌러진 상태에서 ARROW_KEY가 눌러졌다면 셀의 사이즈를 조정합니다.
            //SHIFT키가 눌러진 상태에서 ARROW_KEY가 눌러졌다면 셀의 사이즈를 조정합니다.
            //아무키와 조합되지 않았다면 선택된 셀을 이동시킵니다.

            //# 키보드 장애- Control + 방향키 사용시 UI와 데이터의 처리 오류(20111026)
            if (withControlKey && !withShiftKey)
            {
                // Modifier combinations are checked in a fixed order. Control without Shift
                // resizes through the designer whatever Alt is. Shift without Control extends the
                // selection here. Control+Shift picks one of two designer commands by Alt.
                // Anything else, including Alt alone or no modifier, moves the selection.
                PageDesignRef.TableKeyInputAttributeChange(this, "TableCellResizeForArrowAndControlKey", pureKeyData);
                return;
            }

            //# 키보드 장애- Shift + 방향키 선택 제한, Control+Shift+AltKey+방향키 문자열 제거(20111026)
            if (withShiftKey && !withControlKey)
            {
                // Shift alone is handled here without a designer command; it only changes the
                // selection state.
                ArrowKeySeletedAddMode(pureKeyData);
                return;
            }

            //# 마우스의 숨김 예약어 사용에서 장애(20111121)
            //숨김 예약어(TABLE_LAYOUT.Message.cs) 설정시 Tag 값에 대한 null(ArgumentException) 오류 수정완료
            if (withControlKey && withShiftKey && !withAltKey)
            {
                // The Control+Shift resize command differs from the one with Alt only in its
                // command name; both pass the bare key.
                PageDesignRef.TableKeyInputAttributeChange(this, "TableCellResizeForArrowAndControlAndShiftKey", pureKeyData);
                return;
            }

            if (withControlKey && withShiftKey && withAltKey)
            {
                PageDesignRef.TableKeyInputAttributeChange(this, "TableCellResizeForArrowAndControlAndShiftAndAltKey", pureKeyData);
                return;
            }

            // No modifier matched, so the selection moves by one cell.
            ArrowKeySeletedMove(pureKeyData);
        }

        /// <summary>
        /// Table 컨트롤의 Design모드일 때, Shift+방향키로 선택 셀을 확대
        /// </summary>
        /// <param name="pureKeyData">방향키 값</param>
        private void ArrowKeySeletedAddMode(Keys pureKeyData)
        {
            //전제조건: _selectedInfoList안에 존재하는 영역 모두를 선택된 셀들을 표시한다

            //전제조건
            //새로운 영역을 추가하기 전에 먼저 _selectedInfoList에 있는 영역을 획득한다.
            //Shift+Mouse
            //_selectedInfoList에 있는 영역에 상관 없이 새로운 하나의 영역 계산하여 만든다.
            //Shift+Arrow
            //_selectedInfoList에 있는 영역에 상관 없이 새로운 하나의 영역 계산하여 만든다.
            //Control+Shift+Mouse
            //1. 첫 번째 drag 시에는 검색된 Cell을 기준으로 새로운 영역을 계산하여 _selectedInfoList에 넣는다.
            //2. ….. Drag시에는 _selectedInfoList에서 Last index -1 위치에 속하는 영역은 제거. 새로운 영역을 계산하여 _selectedInfoList의 맨 뒤에 넣는다.
            //3. Mouse Up시에는 _selectedInfoList의 Last index -1 위치에 속하는 영역은 제거하고 새로운 영역을 맨 뒤에 추가한다.
            _selectedInfoList.Clear();

            //현재 Range가 설정된 상태에서만 이 기능을 수행합니다.
            if (_endSelected.Equals(new Point(-1, -1)))
                return;

            // Extends the selection from the end point while _startSelected stays fixed. If the
            // end slot is a DummyCell, the step starts from its master's top-left slot. Right and
            // Down jump over the full span, so the new end lands past the merged cell. Example:
            // end at (1,2) on a cell with Colspan 2 in a five-column grid: Right gives X = 3.
            // Steps past an edge leave the point unchanged. All earlier ranges are replaced by
            // this single rectangle.
            Point tmpEndSelected = _endSelected; //Key의 이벤트에 나누어 추가할 영역을 계산하기 위해 임시 운영행을 만든다.
            // A content cell's own slot is its top-left, so tmpEndSelected needs no adjustment
            // unless the slot is a dummy.
            Cell targetCell = Rows[_endSelected.Y].Cells[_endSelected.X] as Cell;
            if (targetCell == null)//DummyCell인 경우 Master Cell을 찾는다.
            {
                targetCell = (Rows[_endSelected.Y].Cells[_endSelected.X] as DummyCell).MasterCell;
                tmpEndSelected = GetCellPoint(targetCell);
            }

            // Left and Up move one slot; that slot may be a dummy, which the next key press
            // resolves to its master.
            switch (pureKeyData)
            {
                case Keys.Left:
                    if (tmpEndSelected.X > 0)
                    {
                        tmpEndSelected.X = tmpEndSelected.X - 1;
                    }
                    break;
                case Keys.Right:
                    if (tmpEndSelected.X + targetCell.Colspan < Columns.Count)
                    {
                        tmpEndSelected.X = tmpEndSelected.X + targetCell.Colspan;
                    }
                    break;
                case Keys.Up:
                    if (tmpEndSelected.Y > 0)
                    {
                        tmpEndSelected.Y = tmpEndSelected.Y - 1;
                    }
                    break;
                case Keys.Down:
                    if (tmpEndSelected.Y + targetCell.Rowspan < Rows.Count)
                    {
                        tmpEndSelected.Y = tmpEndSelected.Y + targetCell.Rowspan;
                    }
                    break;
            }

            // The new end is committed before the rectangle is computed, because
            // SetCurrentSelectedMinMax reads _endSelected.
            _endSelected = tmpEndSelected;

            // Widening may pull in more of a merged cell. An end outside the grid resets the whole
            // selection to (-1, -1).
            SetCurrentSelectedMinMax();

            _selectedInfoList.Add(new SelectedInfo(_currentSelectedMin, _currentSelectedMax));
            SetSelectedCellList();
        }

        /// <summary>
        /// Table 컨트롤의 Design모드일 때, 방향키로 선택 셀을 이동
        /// </summary>
        /// <param name="pureKeyData">방향키 값</param>
        private void ArrowKeySeletedMove(Keys pureKeyData)
        {
            //전제조건: _selectedInfoList안에 존재하는 영역 모두를 선택된 셀들을 표시한다

            //전제조건
            //새로운 영역을 추가하기 전에 먼저 _selectedInfoList에 있는 영역을 획득한다.
            //Shift+Mouse
            //_selectedInfoList에 포함된 영역에서 첫 번째 영역을 만들고 모두 제거한다.
            //Shift+Arrow
            //_selectedInfoList에 포함된 영역에서 첫 번째 영역을 만들고 모두 제거한다.
            //Control+Shift+Mouse
            //1. 첫 번째 drag 시에는 검색된 Cell을 기준으로 새로운 영역을 계산하여 _selectedInfoList에 넣는다.
            //2. ….. Drag시에는 _selectedInfoList에서 Last index -1 위치에 속하는 영역은 제거. 새로운 영역을 계산하여 _selectedInfoList의 맨 뒤에 넣는다.
            //3. Mouse Up시에는 _selectedInfoList의 Last index -1 위치에 속하는 영역은 제거하고 새로운 영역을 맨 뒤에 추가한다.
            _selectedInfoList.Clear();

            //현재 Range가 설정된 상태에서만 이 기능을 수행합니다.
            if (_endSelected.Equals(new Point(-1, -1)))
                return;

            // The same stepping as the Shift variant, but here the anchor follows the end as well,
            // so the selection collapses to the single cell reached.
            Point tmpEndSelected = _endSelected; //Key의 이벤트에 나누어 추가할 영역을 계산하기 위해 임시 운영행을 만든다.
            Cell targetCell = Rows[_endSelected.Y].Cells[_endSelected.X] as Cell;
            if (targetCell == null)//DummyCell인 경우 Master Cell을 찾는다.
            {
                targetCell = (Rows[_endSelected.Y].Cells[_endSelected.X] as DummyCell).MasterCell;
                tmpEndSelected = GetCellPoint(targetCell);
            }

            switch (pureKeyData)
            {
                case Keys.Left:
                    if (tmpEndSelected.X > 0)
                    {
                        tmpEndSelected.X = tmpEndSelected.X - 1;
                    }
                    break;
                case Keys.Right:
                    if (tmpEndSelected.X + targetCell.Colspan < Columns.Count)
                    {
                        tmpEndSelected.X = tmpEndSelected.X + targetCell.Colspan;
                    }
                    break;
                case Keys.Up:
                    if (tmpEndSelected.Y > 0)
                    {
                        tmpEndSelected.Y = tmpEndSelected.Y - 1;
                    }
                    break;
                case Keys.Down:
                    if (tmpEndSelected.Y + targetCell.Rowspan < Rows.Count)
                    {
                        tmpEndSelected.Y = tmpEndSelected.Y + targetCell.Rowspan;
                    }
                    break;
            }

            _endSelected = tmpEndSelected;
            // With start equal to end, SetCurrentSelectedMinMax gives the rectangle of that one
            // cell, widened to its full span.
            _startSelected = tmpEndSelected;

            SetCurrentSelectedMinMax();

            _selectedInfoList.Add(new SelectedInfo(_currentSelectedMin, _currentSelectedMax));
            SetSelectedCellList();
        }

        /// <summary>
        /// Design 모드에서 셀의 리사이징후 위치를 다시 계산
        /// </summary>
        private int GetCellBottomPositionY(Cell selectedCell)
        {
            // Bottom edge, relative to the table, of the cell below selectedCell: a dummy slot
            // resolves to its master. Returns 0 when there is none. Example: table at Y 100, cell
            // below at absolute Y 160 and 40 high gives 100. Together with GetCellTopPositionY, it
            // bounds the Shift-drag guide line from the selected cell's top to the next cell's
            // bottom.
            int result = 0;

            Cell bottomCell = GetDirectionOfCell(selectedCell, "bottom");
            if (bottomCell != null)
            {
                result = bottomCell.AbsoluteLocation.Y + bottomCell.Size.Height - this.AbsoluteLocation.Y;
            }

            return result;
        }

        /// <summary>
        /// Design 모드에서 셀의 리사이징후 위치를 다시 계산
        /// </summary>
        private int GetCellTopPositionY(Cell selectedCell)
        {
            // Top edge of selectedCell itself, relative to the table; 0 for null. It measures the
            // cell's own edge, not a neighbour's.
            int result = 0;

            if (selectedCell != null)
            {
                result = selectedCell.AbsoluteLocation.Y - this.AbsoluteLocation.Y;
            }

            return result;
        }

        /// <summary>
        /// Design 모드에서 셀의 리사이징후 위치를 다시 계산
        /// </summary>
        private int GetCellRightPositionX(Cell selectedCell)
        {
            // Right edge, relative to the table, of the cell to the right of selectedCell, or 0
            // when there is none.
            int result = 0;

            Cell rightCell = GetDirectionOfCell(selectedCell, "right");
            if (rightCell != null)
            {
                result = rightCell.AbsoluteLocation.X + rightCell.Size.Width - this.AbsoluteLocation.X;
            }

            return result;
        }

        /// <summary>
        /// Design 모드에서 셀의 리사이징후 위치를 다시 계산
        /// </summary>
        private int GetCellLeftPositionX(Cell selectedCell)
        {
            // Left edge of selectedCell itself, relative to the table; 0 for null.
            int result = 0;

            if (selectedCell != null)
            {
                result = selectedCell.AbsoluteLocation.X - this.AbsoluteLocation.X;
            }

            return result;
        }

        /// <summary>
        /// 선택된 리사이즈 조절선의 방향에 따라 가이드 라인을 표시함
        /// </summary>
        /// <param name="g"></param>
        private void DrawGuideLine(MillimeterGraphics g)
        {
            // Draws the dashed preview for the dragged border and stores where it ended up.
            // _mouseMovePoint is table-relative, so each case clamps in table coordinates and adds
            // AbsoluteLocation only for drawing. The clamps keep about 10 units between the line
            // and neighbouring borders. While the pointer is still within the drag dead zone
            // (_isLineMouseDrage), the line sits on the border's current position rather than at
            // the pointer.
            if (_selectLineCell == null)
            {
                return;
            }

            //GuideLine 이벤트안에서만 true로 셋되는 없지만 Selected 된 2개 이상의 Cell의 선택이 클릭 되는 것을 방지하기 위해
            //마우스 업 이벤트에서 false로 되도록 한다.
            _isGuidLineEvent = true;
            // The pen is created and disposed for each pass.
            using (Pen tempPen = new Pen(Color.Gray))
            {
                int x = 0;
                int y = 0;
                // cellPoint is the cell's top-left slot and cellRealPoint its bottom-right slot
                // found by following dummies. cellMaxX and cellMaxY reach the last slot through
                // the spans instead.
                int colSpan = _selectLineCell.Colspan;
                int rowSpan = _selectLineCell.Rowspan;
                Point cellPoint = GetCellPoint(_selectLineCell);
                Point cellRealPoint = GetCellRealPoint(_selectLineCell);

                // cellMaxXLocation is the left edge of the cell's last column. Example: column
                // widths 100, 120, 80 and a cell at column 0 with Colspan 2 give cellMaxX 1 and
                // cellMaxXLocation 100.
                int cellMaxX = cellPoint.X + colSpan - 1;
                int cellMaxY = cellPoint.Y + rowSpan - 1;
                int cellMaxXLocation = GetColumnLocationX(cellMaxX);
                int cellMaxYLocation = GetRowLocationY(cellMaxY);

                // 0.6 pt is converted to document units and divided by the zoom rate, so a larger
                // zoom gives a thinner pen in document units.
                tempPen.Width = Unit.Pt2Decimillimeter(0.6f) / GetZoomRate();
                tempPen.DashStyle = DashStyle.Dash;

                // Only the border chosen by FindGetLineOver is drawn. With LinePosition.None
                // nothing is drawn, and _lineMovePoint is still updated from the unchanged x and
                // y.
                switch (_selectedLinePosition)
                {
                    // Left borders are only picked up on the first column. The line may move left
                    // only until the table's left edge would reach its parent's origin (x =
                    // -Location.X), and right only to 10 short of the cell's right edge.
                    case LinePosition.Left:
                        x = _mouseMovePoint.X;
                        y = AbsoluteLocation.Y;

                        // Example: table at Location.X 30 and pointer at -50 gives x = -30; a cell
                        // 200 wide and pointer at 195 gives x = 190.
                        if (cellPoint.X == 0)
                        {
                            if ((Location.X + x) < 0)
                            {
                                x = Location.X * -1;
                            }
                            else if (_selectLineCell.Size.Width < (x + 10))
                            {
                                x = _selectLineCell.Size.Width - 10;
                            }
                        }
                        else
                        {
                            // For a left border not on the first column, the line is kept between
                            // 10 past the start of the column to the left and 10 before the end of
                            // the cell's own first column.
                            cellMaxXLocation = GetColumnLocationX(cellPoint.X);
                            if ((cellMaxXLocation - Columns[cellPoint.X - 1].Width + 10) > x)
                            {
                                x = cellMaxXLocation - Columns[cellPoint.X - 1].Width + 10;
                            }
                            else if ((cellMaxXLocation + Columns[cellPoint.X].Width) - 10 < x)
                            {
                                x = (cellMaxXLocation + Columns[cellPoint.X].Width) - 10;
                            }
                        }


                        // Inside the dead zone the line is drawn on the existing left border of
                        // the cell's first column.
                        if (_isLineMouseDrage)
                        {
                            x = GetColumnLocationX(cellPoint.X) + AbsoluteLocation.X;
                        }
                        else
                        {
                            x += AbsoluteLocation.X;
                        }

                        g.DrawLine(tempPen, new Point(x, y), new Point(x, y + this.Size.Height));
                        break;
                    // Right border. For the last column the line may run from 10 past the start of
                    // the cell's last column to the parent's right edge, which is the parent's
                    // width minus the table's X.
                    case LinePosition.Right:
                        x = _mouseMovePoint.X;
                        y = AbsoluteLocation.Y;

                        int sizeHeight = Size.Height;

                        // cellMaxX is the last column the cell covers, so a merged cell that
                        // reaches the right edge also takes this branch.
                        if (cellMaxX == Columns.Count - 1)
                        {
                            if ((x) < (cellMaxXLocation + 10))
                            {
                                x = (cellMaxXLocation + 10);
                            }
                            else if (GetParentRect().Width - Location.X < x)
                            {
                                x = GetParentRect().Width - Location.X;
                            }
                        }
                        else if (IsShiftKeyDown && !IsMovableOfSelectedColumn(GetSelectLineCellColumnByList()))
                        {
                            // With Shift held, when IsMovableOfSelectedColumn returns false for
                            // the cells sharing this border, IsShiftMoveError is set. Mouse up
                            // then issues the Shift resize command. The line covers only the rows
                            // of the cell chosen by GetNextColumnSelectedCell, starting at that
                            // cell's Y and spanning its height.
                            IsShiftMoveError = true;
                            Cell nextCell = GetNextColumnSelectedCell(_selectLineCell);
                            y += nextCell.Location.Y;
                            sizeHeight = nextCell.Size.Height;

                            int rightPositionX = GetCellRightPositionX(_selectLineCell);
                            int leftPositionX = GetCellLeftPositionX(_selectLineCell);
                            // x is clamped between 10 past the selected cell's left edge and 10
                            // before the right neighbour's right edge. A cell narrower than 10
                            // takes the special case below.
                            if ((leftPositionX) + 10 > x)
                            {
                                if (leftPositionX + 10 > leftPositionX + _selectLineCell.Size.Width)
                                {
                                    x = leftPositionX + nextCell.Size.Width;
                                }
                                else
                                {
                                    x = leftPositionX + 10;
                                }
                            }
                            else if ((rightPositionX) - 10 < x)
                            {
                                int Temp = rightPositionX - 10;
                                if (Temp < leftPositionX + _selectLineCell.Size.Width)
                                {
                                    x = leftPositionX + _selectLineCell.Size.Width;
                                }
                                else
                                {
                                    x = Temp;
                                }
                            }
                        }
                        else
                        {
                            // Ordinary interior border: the Shift flag is cleared. x stays at
                            // least 10 past the start of the cell's last column, or at that
                            // column's full width when the column is under 10 wide. It also stays
                            // at most 10 short of the right edge of the column after the cell.
                            IsShiftMoveError = false;
                            if ((cellMaxXLocation) + 10 > x)
                            {
                                if ((cellMaxXLocation) + 10 > cellMaxXLocation + Columns[cellRealPoint.X].Width) // Cell Size에 대한 판단임
                                {
                                    x = cellMaxXLocation + Columns[cellRealPoint.X].Width;
                                }
                                else
                                {
                                    x = cellMaxXLocation + 10;
                                }
                            }
                            else if ((GetColumnLocationX(cellMaxX + 1) + Columns[cellMaxX + 1].Width) - 10 < x)
                            {

                                int temp = (GetColumnLocationX(cellMaxX + 1) + Columns[cellMaxX + 1].Width) - 10;
                                if (temp < cellMaxXLocation - Columns[cellRealPoint.X].Width) // Cell Size에 대한 판단임
                                {
                                    x = cellMaxXLocation + Columns[cellRealPoint.X].Width;
                                }
                                else
                                {
                                    x = temp;
                                }
                            }
                        }

                        // Inside the dead zone the line sits on the cell's current right edge,
                        // which is the left edge of column cellMaxX + 1.
                        if (_isLineMouseDrage)
                        {
                            x = GetColumnLocationX(cellMaxX + 1) + AbsoluteLocation.X;
                        }
                        else
                        {
                            x += AbsoluteLocation.X;
                        }


                        g.DrawLine(tempPen, new Point(x, y), new Point(x, y + sizeHeight));
                        break;
                    // Top border: the vertical counterpart of the left-border case, picked up only
                    // on the first row. The line may rise until the table's top reaches its
                    // parent's origin, and may fall to 10 above the cell's bottom.
                    case LinePosition.Top:
                        x = AbsoluteLocation.X;
                        y = _mouseMovePoint.Y;
                        if (cellPoint.Y == 0)
                        {
                            if ((Location.Y + y) < 0)
                            {
                                y = Location.Y * -1;
                            }
                            else if (_selectLineCell.Size.Height < (y + 10))
                            {
                                y = _selectLineCell.Size.Height - 10;
                            }
                        }
                        else
                        {
                            // For a top border not on the first row, the line stays between 10
                            // below the top of the row above and 10 above the end of the cell's
                            // first row.
                            cellMaxYLocation = GetRowLocationY(cellPoint.Y);
                            if ((cellMaxYLocation - Rows[cellPoint.Y - 1].Height + 10) > y)
                            {
                                y = cellMaxYLocation - Rows[cellPoint.Y - 1].Height + 10;
                            }
                            else if ((cellMaxYLocation + Rows[cellPoint.Y].Height) - 10 < y)
                            {
                                y = (cellMaxYLocation + Rows[cellPoint.Y].Height) - 10;
                            }
                        }

                        // Inside the dead zone the line is drawn on the top edge of the cell's
                        // first row.
                        if (_isLineMouseDrage)
                        {
                            y = GetRowLocationY(cellPoint.Y) + AbsoluteLocation.Y;
                        }
                        else
                        {
                            y += AbsoluteLocation.Y;
                        }

                        g.DrawLine(tempPen, new Point(x, y), new Point(x + this.Size.Width, y));
                        break;
                    // Bottom border: the vertical counterpart of the right-border case, with
                    // sizeWidth limiting how much of the table the line crosses.
                    case LinePosition.Bottom:
                        x = AbsoluteLocation.X;
                        y = _mouseMovePoint.Y;

                        int sizeWidth = Size.Width;
                        // In the last row the upper bound is tested first: y is limited to 2 short
                        // of the parent's bottom, then kept at least 10 below the cell's top.
                        if (cellMaxY == Rows.Count - 1)
                        {
                            if (GetParentRect().Height - Location.Y < y)
                            {
                                y = GetParentRect().Height - Location.Y - 2;
                            }
                            else if (_selectLineCell.Location.Y + 10 > y)
                            {
                                y = _selectLineCell.Location.Y + 10;
                            }
                        }
                        else if (IsShiftKeyDown && !IsMovableOfSelectedRow(GetSelectLineCellRowByList()))
                        {
                            // Shift case for rows: when IsMovableOfSelectedRow returns false for
                            // the cells from GetSelectLineCellRowByList, the error flag is set.
                            // The line then spans only the columns of the cell chosen by
                            // GetNextRowSelectedCell, and y is kept between the selected cell's
                            // top + 10 and the next cell's bottom - 10.
                            IsShiftMoveError = true;
                            Cell nextCell = GetNextRowSelectedCell(_selectLineCell);
                            x += nextCell.Location.X;
                            sizeWidth = nextCell.Size.Width;

                            int bottomPositionY = GetCellBottomPositionY(_selectLineCell);
                            int topPositionY = GetCellTopPositionY(_selectLineCell);
                            if (topPositionY + 10 > y)
                            {
                                if (topPositionY + 10 > topPositionY + _selectLineCell.Size.Height)
                                {
                                    y = topPositionY + _selectLineCell.Size.Height;
                                }
                                else
                                {
                                    y = topPositionY + 10;
                                }
                            }
                            else if (bottomPositionY - 10 < y)
                            {
                                int Temp = bottomPositionY - 10;
                                if (Temp < topPositionY + _selectLineCell.Size.Height)
                                {
                                    y = topPositionY + _selectLineCell.Size.Height;
                                }
                                else
                                {
                                    y = Temp;
                                }
                            }
                        }
                        else
                        {
                            // Ordinary interior bottom border: y stays at least 10 below the start
                            // of the cell's last row, or at that row's full height when it is
                            // under 10, and at most 10 above the end of the following row.
                            IsShiftMoveError = false;
                            if ((cellMaxYLocation) + 10 > y)
                            {
                                if ((cellMaxYLocation) + 10 > cellMaxYLocation + Rows[cellRealPoint.Y].Height)
                                {
                                    y = cellMaxYLocation + Rows[cellRealPoint.Y].Height;
                                }
                                else
                                {
                                    y = cellMaxYLocation + 10;
                                }
                            }
                            else if ((GetRowLocationY(cellMaxY + 1) + Rows[cellMaxY + 1].Height) - 10 < y)
                            {
                                int temp = (GetRowLocationY(cellMaxY + 1) + Rows[cellMaxY + 1].Height) - 10;
                                if (temp < cellMaxYLocation + Rows[cellRealPoint.Y].Height)
                                {
                                    y = cellMaxYLocation + Rows[cellRealPoint.Y].Height;
                                }
                                else
                                {
                                    y = temp;
                                }
                            }
                        }

                        // Inside the dead zone the line sits on the cell's current bottom edge,
                        // the top of row cellMaxY + 1.
                        if (_isLineMouseDrage)
                        {
                            y = GetRowLocationY(cellMaxY + 1) + AbsoluteLocation.Y;
                        }
                        else
                        {
                            y += AbsoluteLocation.Y;
                        }


                        g.DrawLine(tempPen, new Point(x, y), new Point(x + sizeWidth, y));
                        break;
                }
                // The result is stored relative to the table, matching the mouse coordinates. It
                // keeps this value until a mouse up, a hand-off to a marker, or a change of
                // selection mode resets it to Point.Empty.
                _lineMovePoint = new Point(x - AbsoluteLocation.X, y - AbsoluteLocation.Y);
            }
        }

        /// <summary>
        /// 현재 선택된 하나의 셀로 부터 다음 항목을 선택할 셀의 위치 정보를 반중
        /// </summary>
        /// <param name="selectedCell">임의의 선택된 셀</param>
        /// <returns>다음 항목을 선택할 셀의 위치 정보</returns>
        private Cell GetNextColumnSelectedCell(Cell selectedCell)
        {
            // Returns the right neighbour only when it is strictly taller than selectedCell. With
            // equal heights or no neighbour, selectedCell itself comes back, and callers compare
            // the result with the input to tell the two cases apart.
            Cell rightCell = GetDirectionOfCell(selectedCell, "right");
            if (rightCell != null)
            {
                if (selectedCell.Size.Height >= rightCell.Size.Height)
                {
                    return selectedCell;
                }
                else
                {
                    return rightCell;
                }

            }
            else
            {
                return selectedCell;
            }
        }

        /// <summary>
        /// 현재 선택된 하나의 셀로 부터 다음 항목을 선택할 셀의 위치 정보를 반중
        /// </summary>
        /// <param name="selectedCell">임의의 선택된 셀</param>
        /// <returns>다음 항목을 선택할 셀의 위치 정보</returns>
        private Cell GetNextRowSelectedCell(Cell selectedCell)
        {
            // Returns the cell below when it is at least as wide as selectedCell. A strictly wider
            // selectedCell, or no cell below, gives selectedCell back. Ties go to the neighbour
            // here, unlike the column variant.
            Cell bottomCell = GetDirectionOfCell(selectedCell, "bottom");
            if (bottomCell != null)
            {
                if (selectedCell.Size.Width > bottomCell.Size.Width)
                {
                    return selectedCell;
                }
                else
                {
                    return bottomCell;
                }

            }
            else
            {
                return selectedCell;
            }
        }

        /// <summary>
        /// Example: widths 100, 120, 80 give 0, 100 and 220 for indexes 0, 1 and 2, and index 3
        /// gives 300, the table's right edge. An index above Columns.Count reads past the list and
        /// throws.
        /// </summary>
        private int GetColumnLocationX(int columnIndex)
        {
            //이 메소드의 목적은 배열상에 해당 인덱스의 X 축 좌표가 아니라 컬럼의 인덱스 이전에 존재하는 쎌들의 길이의 합을 계산하기 위함임.
            //즉 배열상에 해당 인덱스에 속한 Column의 Column의 가로 방향 길이를 구한다.
            int result = 0;
            for (int i = 0; i < columnIndex; i++)
            {
                result += Columns[i].Width;
            }
            return result;
        }

        /// <summary>
        /// Example: heights 40, 60 give 0 for row 0, 40 for row 1 and 100 for index 2, the bottom
        /// edge.
        /// </summary>
        private int GetRowLocationY(int rowIndex)
        {
            //이 메소드의 목적은 배열상에 해당 인덱스의 Y 축 좌표가 아니라 컬럼의 인덱스 이전에 존재하는 쎌들의 길이의 합을 계산하기 위함임.
            //즉 배열상에 해당 인덱스에 속한 Column의 Row의 세로 방향 길이를 구한다.
            int result = 0;
            for (int i = 0; i < rowIndex; i++)
            {
                result += Rows[i].Height;
            }
            return result;
        }

        /// <summary>
        /// Any mode other than main-selected drops all design-time selection and border-drag state.
        /// A table that is selected again therefore starts with no highlighted cells and no guide
        /// line.
        /// </summary>
        protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode)
        {
            if (selectedMode != ControlSeletedMode.MainSelected)
            {
                _currentSelectedMax = new Point(-1, -1);
                _currentSelectedMin = new Point(-1, -1);
                _startSelected = new Point(-1, -1);
                _endSelected = new Point(-1, -1);
                _selectedCellList.Clear();
                _selectedInfoList.Clear();
                _isLineMouseDown = false;
                _selectLineCell = null;
                _lineMovePoint = Point.Empty;
            }
        }

        /// <summary>
        /// 마우스 위치의 셀에 새로운 컨트롤을 추가하기 위한 초기화
        /// </summary>
        /// <param name="newControl">추가하려는 새로운 컨트롤</param>
        /// <param name="mousePoint">마우스 현재 위치</param>
        /// <returns></returns>
        public override bool InitializeNewControl(Point mousePoint, ControlBase newControl, out List<ControlBase> addTargetList, ref object objTransUnit)
        {
            // Places a control dropped at mousePoint, which is table-relative, into the content
            // cell under it. Any IBorderControl has its border turned off first.
            IBorderControl newBorderControl = newControl as IBorderControl;
            if (newBorderControl != null)
            {
                newBorderControl.BorderVisible = false;
            }
            // A point on no content cell rejects the drop: false is returned and addTargetList is
            // null.
            Cell targetCell = GetTargetCell(mousePoint);
            if (targetCell == null)
            {
                addTargetList = null;
                return false;
            }
            else
            {
                // Three cases follow. If the cell's first control is a container, the new control
                // is nested in it. If the cell holds other controls, they are deleted and
                // replaced. If the cell is empty, the new control takes it. Only in the first case
                // does the control keep its own size and a position taken from the mouse.
                if (targetCell.ControlList.Count > 0 && targetCell.ControlList[0] is ContainerBase)
                {
                    //1. 셀의 콘트롤에 위치를 표시하기 (mousePoint)에서 모셀의 Location 빼 주기
                    //2. 셀에 파라미터로 들어온 콘트롤 추가
                    newControl.Location = Point.Subtract(mousePoint, new Size(targetCell.Location.X, targetCell.Location.Y));
                    // The location just set is relative to the cell, not to the container, and the
                    // container becomes the parent.
                    newControl.ParentElement = targetCell.ControlList[0];

                    //크기 조정--------------------------------------
                    //추가하려는 컨트롤이 셀보다 크면
                    //셀 크기로 조정 필요
                    Size cellSize = System.Drawing.Size.Subtract(targetCell.Size, new Size(newControl.Location));
                    // The size is clipped to the room left in the cell from the drop point.
                    // Example: cell 300x200, drop offset (100, 50), control 250x100 gives 200x100.
                    Size Size = default(Size);
                    Size = newControl.Size;
                    if (cellSize.Width < Size.Width)
                    {
                        Size.Width = cellSize.Width;
                    }
                    if (cellSize.Height < Size.Height)
                    {
                        Size.Height = cellSize.Height;
                    }

                    newControl.Size = Size;

                    addTargetList = targetCell.ControlList[0].ControlList;
                }
                else if (targetCell.ControlList.Count > 0)
                {
                    // The cell's existing controls are deleted through the designer before the new
                    // one is parented. The designer's return value is passed out through
                    // objTransUnit.
                    objTransUnit = PageDesignRef.DeleteControls(targetCell.ControlList, targetCell);

                    //1. 셀 밑에 세션 제어 컨트롤 생성
                    //2. 셀 밑에 세션 제어 컨트롤 밑에 추가하려는 콘트롤 추가
                    newControl.ParentElement = targetCell;
                    newControl.Location = new Point(0, 0);
                    newControl.Size = targetCell.Size;
                    // A SignatureInput also has its signature area moved to the cell origin and
                    // sized to the cell.
                    if (newControl is SignatureInput)
                    {
                        (newControl as SignatureInput).SignatureLocation = new Point(0, 0);
                        (newControl as SignatureInput).SignatureSize = newControl.Size;
                    }

                    addTargetList = targetCell.ControlList;
                }
                else
                {
                    //1. 셀 밑에 세션 제어 컨트롤 생성
                    //2. 셀 밑에 세션 제어 컨트롤 밑에 추가하려는 콘트롤 추가
                    newControl.ParentElement = targetCell;
                    newControl.Location = new Point(0, 0);
                    newControl.Size = targetCell.Size;
                    if (newControl is SignatureInput)
                    {
                        (newControl as SignatureInput).SignatureLocation = new Point(0, 0);
                        (newControl as SignatureInput).SignatureSize = newControl.Size;
                    }

                    addTargetList = targetCell.ControlList;
                }


                // A table dropped into a cell gets equal cell sizes from its new Size, then has
                // its cell positions computed. This must come after its Size has been set above.
                TableLayout addedTableLayout = newControl as TableLayout;
                if (addedTableLayout != null)
                {
                    addedTableLayout.InitializeCellSize();
                    addedTableLayout.SetLocationOfAllCell();
                }

                return true;
            }
        }

        private void InitializeCellSize()
        {
            // Splits Size evenly: each column gets Width / count and the last column also gets the
            // remainder; rows are split the same way. Example: width 1000 over 3 columns gives
            // 333, 333 and 334. Both lists must be non-empty, because a zero count divides by
            // zero.
            int width = Size.Width / Columns.Count;
            int widthReminder = Size.Width % Columns.Count;
            int height = Size.Height / Rows.Count;
            int heightReminder = Size.Height % Rows.Count;
            // Every slot is cast to Cell and sized, so this only works on a grid with no merged
            // cells. A DummyCell slot makes aCell null.
            for (int j = 0; j < Rows.Count; j++)
            {
                for (int k = 0; k < Columns.Count; k++)
                {
                    Cell aCell = Rows[j].Cells[k] as Cell;
                    Size newSize = new Size();
                    if (k == Columns.Count - 1)
                        newSize.Width = width + widthReminder;
                    else
                        newSize.Width = width;

                    if (j == Rows.Count - 1)
                        newSize.Height = height + heightReminder;
                    else
                        newSize.Height = height;

                    // Row heights and column widths are written for every slot. The final values
                    // equal the shares computed above because all slots in a row or column receive
                    // the same share.
                    aCell.Size = newSize;

                    //Row Height Set
                    Rows[j].Height = newSize.Height;
                    //Column Width Set
                    Columns[k].Width = newSize.Width;
                }
            }
        }

        /// <summary>
        /// 선택된 쉘 에서 부터 상하좌우에 쉘을 찾는다.
        /// </summary>
        /// <param name="orgCell">상하좌우를 기준이 되는 셀</param>
        /// <param name="direction">상하좌우</param>
        /// <returns></returns>
        //--------------------------------------------
        //# 마우스의 숨김 예약어 사용(20111121)
        //내부의 구현은 필요에 의해 조건을 전달받아 사용해야 하므로
        //DummyCell을 반환하지 않도록 returnsNullCaseDummyCell 인자를 추가
        public Cell GetDirectionOfCell(Cell orgCell, string direction, bool returnsNullCaseDummyCell = false)
        {
            // Finds the neighbour of orgCell in a direction named by a case-sensitive string; an
            // unknown name returns null. The search starts at orgCell's far slot from
            // GetCellRealPoint, so "bottom" and "right" look just past the merged area. "top" and
            // "left" step one slot back from that same far slot.
            Point orgCellRealPoint = GetCellRealPoint(orgCell);
            Point orgCellPoint = GetCellPoint(orgCell);

            int i = 0;

            // The column used for a vertical search is orgCell's first column, so only the
            // neighbour in that column is found, even for a merged cell.
            if (direction.Equals("top") || direction.Equals("bottom"))
            {
                //Vertical
                i = orgCellRealPoint.Y;
                // The guard needs i + 1 < Rows.Count, so a cell whose far edge is on the last row
                // finds nothing in either vertical direction and null is returned. The loop body
                // returns on its first slot, so at most one step is taken.
                while (i >= 0 && (i + 1) < Rows.Count)
                {
                    //현재 Cell에서 Top, Bottom Cell 검색
                    if (direction.Equals("top")) --i;
                    else if (direction.Equals("bottom")) ++i;

                    // Stepping up from index 0 gives -1, which is caught here before indexing.
                    if (i < 0)
                    {
                        return null;
                    }

                    Cell aCell = Rows[i].Cells[orgCellPoint.X] as Cell;
                    if (aCell != null)
                    {
                        return aCell;
                    }
                    else
                    {
                        DummyCell aDummyCell = Rows[i].Cells[orgCellPoint.X] as DummyCell;
                        if (aDummyCell != null)
                        {
                            //--------------------------------------------
                            //# 마우스의 숨김 예약어 사용(20111121)
                            //호출자의 필요에 따라 DummyCell을 반환하지 않도록 조건 판단함
                            if (returnsNullCaseDummyCell)
                            {
                                return null;
                            }

                            return aDummyCell.MasterCell;
                        }
                    }
                }
            }
            else if (direction.Equals("left") || direction.Equals("right"))
            {
                //Horizental
                i = orgCellRealPoint.X;
                // Horizontal search: the same rules using orgCell's top row and the column count.
                // A dummy slot gives its master, or null when returnsNullCaseDummyCell is set.
                while (i >= 0 && (i + 1) < Columns.Count)
                {
                    //현재 Cell에서 Left, Right Cell 검색
                    if (direction.Equals("left")) --i;
                    else if (direction.Equals("right")) ++i;

                    if (i < 0)
                    {
                        return null;
                    }

                    Cell aCell = Rows[orgCellPoint.Y].Cells[i] as Cell;
                    if (aCell != null)
                    {
                        return aCell;
                    }
                    else
                    {
                        DummyCell aDummyCell = Rows[orgCellPoint.Y].Cells[i] as DummyCell;
                        if (aDummyCell != null)
                        {
                            //--------------------------------------------
                            //# 마우스의 숨김 예약어 사용(20111121)
                            //호출자의 필요에 따라 DummyCell을 반환하지 않도록 조건 판단함
                            if (returnsNullCaseDummyCell)
                            {
                                return null;
                            }

                            return aDummyCell.MasterCell;
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// The end point takes the anchor's value, not the reverse, collapsing the range onto its
        /// anchor.
        /// </summary>
        public void SetStartSelectedToEndSelected()
        {
            _endSelected = _startSelected;
        }

        public void SetCurrentSelectedMinMax()
        {
            #region 기존 마우스를 선택했던 목록을 초기화
            // Turns the anchor and end slots into a rectangle that covers whole merged cells. With
            // either point unset the stored rectangle is cleared.
            if (_startSelected.X == -1 || _startSelected.Y == -1 || //범위가 설정 되지 않았다면 함수를 실행하지 않는다.
                _endSelected.X == -1 || _endSelected.Y == -1)
            {
                #region End 지점 클릭 이력 초기화
                _currentSelectedMax = new Point(-1, -1);
                _currentSelectedMin = new Point(-1, -1);
                #endregion
                return;
            }
            #endregion

            // The two points are ordered per axis, so dragging up or left gives the same rectangle
            // as dragging down or right.
            Point tempMin = Point.Empty;
            Point tempMax = Point.Empty;
            #region 선택 범위의 최대, 최소값을 찾는다.
            if (_startSelected.X < _endSelected.X)
            {
                tempMin.X = _startSelected.X;
                tempMax.X = _endSelected.X;
            }
            else
            {
                tempMin.X = _endSelected.X;
                tempMax.X = _startSelected.X;
            }

            if (_startSelected.Y < _endSelected.Y)
            {
                tempMin.Y = _startSelected.Y;
                tempMax.Y = _endSelected.Y;
            }
            else
            {
                tempMin.Y = _endSelected.Y;
                tempMax.Y = _startSelected.Y;
            }
            #endregion

            // An end beyond the last row or column resets every selection field, including the
            // selected cell list. Negative values other than the -1 checked above are not tested.
            if (tempMax.Y > Rows.Count - 1 || tempMax.X > Columns.Count - 1)
            {
                _currentSelectedMin = new Point(-1, -1);
                _currentSelectedMax = new Point(-1, -1);
                _startSelected = new Point(-1, -1);
                _endSelected = new Point(-1, -1);
                _selectedCellList.Clear();
                return;
            }

            #region 영역 범위에 포함된 모든 셀의 범위를 보정 (ex:_currentTableLayout.RowCount=10, _currentTableLayout.ColumnsCount=4)
            // Grows the rectangle to cover each overlapping cell's full span, treating a dummy
            // slot as its master. The loop bounds are re-read each pass, so growth of the maximum
            // is scanned as it happens, but slots added by lowering the minimum are not revisited.
            // Example: master M at (1,0) with Rowspan 2, anchor (0,1), end (1,1): slot (1,1) is
            // M's dummy, so min.Y becomes 0 and the rectangle is (0,0)-(1,1).
            for (int i = tempMin.Y; i <= tempMax.Y; i++)
            {
                for (int j = tempMin.X; j <= tempMax.X; j++)
                {
                    Cell aCell = Rows[i].Cells[j] as Cell;
                    if (aCell == null)
                    {
                        aCell = (Rows[i].Cells[j] as DummyCell).MasterCell;
                    }
                    Point aCellPoint = GetCellPoint(aCell);

                    if (aCellPoint.Y < tempMin.Y)
                    {
                        tempMin.Y = aCellPoint.Y;
                    }
                    if (aCellPoint.X < tempMin.X)
                    {
                        tempMin.X = aCellPoint.X;
                    }
                    if (tempMax.X < aCellPoint.X + aCell.Colspan - 1)
                    {
                        tempMax.X = aCellPoint.X + aCell.Colspan - 1;
                    }
                    if (tempMax.Y < aCellPoint.Y + aCell.Rowspan - 1)
                    {
                        tempMax.Y = aCellPoint.Y + aCell.Rowspan - 1;
                    }
                }
            }
            #endregion

            #region 영역에 등록된 보정된 행렬 크기에 맞는 셀의 목록을 추출한다.
            // Collects the content cells whose own slot lies in the widened rectangle. Dummy slots
            // are skipped because each master is met at its own slot, and a cell met twice would
            // be removed again.
            List<Cell> tempCell = new List<Cell>();
            for (int i = tempMin.Y; i <= tempMax.Y; i++)
            {
                for (int j = tempMin.X; j <= tempMax.X; j++)
                {
                    Cell aCell = Rows[i].Cells[j] as Cell;
                    if (aCell != null)
                    {
                        if (tempCell.Contains(aCell))
                        {
                            tempCell.Remove(aCell);
                        }
                        else
                        {
                            tempCell.Add(aCell);
                        }
                    }
                }
            }
            #endregion
            #region 현재 영역에 대한 Min, Max point를 보정된 값으로 변경
            // The stored min and max are the bounding box of the collected cells including their
            // spans. With no content cell found, both stay (-1, -1).
            _currentSelectedMin = new Point(-1, -1);
            _currentSelectedMax = new Point(-1, -1);
            foreach (Cell aSelectedCell in tempCell)
            {
                Point aSelectedCellPoint = GetCellPoint(aSelectedCell);

                if (_currentSelectedMin.X == -1 || _currentSelectedMin.X > aSelectedCellPoint.X)
                {
                    _currentSelectedMin.X = aSelectedCellPoint.X;
                }
                if (_currentSelectedMin.Y == -1 || _currentSelectedMin.Y > aSelectedCellPoint.Y)
                {
                    _currentSelectedMin.Y = aSelectedCellPoint.Y;
                }

                if (_currentSelectedMax.X == -1 || _currentSelectedMax.X < aSelectedCellPoint.X + aSelectedCell.Colspan - 1)
                {
                    _currentSelectedMax.X = aSelectedCellPoint.X + aSelectedCell.Colspan - 1;
                }
                if (_currentSelectedMax.Y == -1 || _currentSelectedMax.Y < aSelectedCellPoint.Y + aSelectedCell.Rowspan - 1)
                {
                    _currentSelectedMax.Y = aSelectedCellPoint.Y + aSelectedCell.Rowspan - 1;
                }
            }
            #endregion
        }

        /// <summary>
        /// 모든 셀이 DummyCell로 구성된 Row를 구한다.
        /// </summary>
        /// <returns>Row 객체 리스트</returns>
        public List<Row> GetRowsContainCellIsAllDummyCell()
        {
            // A row qualifies when none of its slots is a content Cell. A row with no slots at all
            // qualifies too, because the flag starts true.
            List<Row> result = new List<Row>();
            foreach (Row aRow in Rows)
            {
                bool bContent = true;
                foreach (CellBase aCell in aRow.Cells)
                {
                    if (aCell is Cell)
                    {
                        bContent = false;
                        break;
                    }
                }
                if (bContent)
                    result.Add(aRow);
            }

            return result;
        }

        /// <summary>
        /// 모든 셀이 DummyCell로 구성된 Column을 구한다.
        /// </summary>
        /// <returns>Column 객체 리스트</returns>
        public List<Column> GetColumnsContainCellIsAllDummyCell()
        {
            // Same test for columns with the flag inverted. An empty column also counts as
            // all-dummy.
            List<Column> result = new List<Column>();
            foreach (Column aColumn in Columns)
            {
                bool bContent = false;
                foreach (CellBase aCell in aColumn.Cells)
                {
                    if (aCell is Cell)
                    {
                        bContent = true;
                        break;
                    }
                }
                if (!bContent)
                    result.Add(aColumn);
            }

            return result;
        }

        /// <summary>
        /// SelectedCellList에 해당 셀들이 ROW 방향으로 존재하는지 체크 한다.
        /// </summary>
        /// <param name="selectedRowIndex">체크를 위한 Row의 인덱스</param>
        /// <returns>ROW 방향 체크</returns>
        public bool IsSelectedCellContainsInRow(List<Cell> selectedCellList, int selectedRowIndex)
        {
            // True when any listed cell covers the row, that is when its top row is at most the
            // index and its bottom row from GetCellRealPoint is at least the index. Example: a
            // cell at row 2 whose real bottom is row 4 matches 2, 3 and 4. An empty list gives
            // false.
            foreach (CellBase scell in selectedCellList)
            {
                if (GetCellPoint(scell).Y <= selectedRowIndex)
                {
                    if (GetCellRealPoint(scell).Y >= selectedRowIndex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// SelectedCellList에 해당 셀들이 COLUMN 방향으로 존재하는지 체크 한다.
        /// </summary>
        /// <param name="selectedColumnIndex">체크를 위한 Column의 인덱스</param>
        /// <returns>COLUMN 방향 체크</returns>
        public bool IsSelectedCellContainsInColumn(List<Cell> selectedCellList, int selectedColumnIndex)
        {
            // Column counterpart: matches when the index lies between a cell's first column and
            // the last column its dummies reach.
            foreach (CellBase aSelectedCell in selectedCellList)
            {
                if (GetCellPoint(aSelectedCell).X <= selectedColumnIndex)
                {
                    if (GetCellRealPoint(aSelectedCell).X >= selectedColumnIndex)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 테이블 컨트롤에서 셀의 위치를 간도 높게 참조 하는 방법
        /// </summary>
        /// <param name="cell">표시된 인덱스 위치를 체크할 셀 컨트롤</param>
        /// <returns>셀의 인덱스</returns>
        public Point GetCellPoint(Cell cell)
        {
            // Position is (index within its row's Cells, index of that row in Rows). ParentElement
            // must be a Row. A cell no longer in its row gives X = -1, which
            // SelectedCellFillRectangle uses to spot a stale selection. A row not in Rows gives Y
            // = -1.
            Row row = cell.ParentElement as Row;

            return new Point(row.Cells.IndexOf(cell), Rows.IndexOf(row));
        }

        /// <summary>
        /// 테이블 컨트롤에서 셀의 위치를 간도 높게 참조 하는 방법
        /// </summary>
        /// <param name="cellBase">표시된 인덱스 위치를 체크할 셀 컨트롤</param>
        /// <returns>셀의 인덱스</returns>
        public Point GetCellPoint(CellBase cellBase)
        {
            // Same lookup for any CellBase, so a DummyCell's own slot can be found too.
            Row row = cellBase.ParentElement as Row;

            return new Point(row.Cells.IndexOf(cellBase), Rows.IndexOf(row));
        }

        /// <summary>
        /// 셀이 실제로 가리키는 행렬(Column,Row)의 값을 획득하는 매소드임
        /// </summary>
        /// <param name="cell">실제로 가리키는 행렬의 값</param>
        /// <returns></returns>
        public Point GetCellRealPoint(Cell cell)
        {
            // Bottom-right slot covered by the cell, found by counting consecutive dummies below
            // and to the right whose MasterCell is this very object, instead of reading Rowspan
            // and Colspan. Example: a cell at (1,0) with its dummies at (1,1), (1,2) and (2,0)
            // gives (2,2). A dummy with an unresolved or different master ends the count.
            Point orgPoint = GetCellPoint(cell);
            int rowspanCounter = 0;
            int colspanCounter = 0;

            // Counting down uses the Rows view.
            for (int i = orgPoint.Y + 1; i < Rows.Count; i++)
            {
                DummyCell aDummyCell = Rows[i].Cells[orgPoint.X] as DummyCell;
                if (aDummyCell == null || aDummyCell.MasterCell != cell)
                {
                    break;
                }

                rowspanCounter++;
            }

            // Counting right uses the Columns view, so the two views must agree for the result to
            // be right.
            for (int j = orgPoint.X + 1; j < Columns.Count; j++)
            {
                DummyCell aDummyCell = Columns[j].Cells[orgPoint.Y] as DummyCell;
                if (aDummyCell == null || aDummyCell.MasterCell != cell)
                {
                    break;
                }

                colspanCounter++;
            }

            return new Point(orgPoint.X + colspanCounter, orgPoint.Y + rowspanCounter);
        }

        /// <summary>
        /// 셀이 실제로 가리키는 행렬(Column,Row)의 값을 획득하는 매소드임
        /// </summary>
        /// <param name="cellBase">실제로 가리키는 행렬의 값</param>
        public Point GetCellRealPoint(CellBase cellBase)
        {
            // CellBase overload with the same counting. A DummyCell argument is never another
            // dummy's master, so its own slot is returned.
            Point orgPoint = GetCellPoint(cellBase);
            int rowspanCounter = 0;
            int colspanCounter = 0;

            for (int i = orgPoint.Y + 1; i < Rows.Count; i++)
            {
                DummyCell aDummyCell = Rows[i].Cells[orgPoint.X] as DummyCell;
                if (aDummyCell == null || aDummyCell.MasterCell != cellBase)
                {
                    break;
                }

                rowspanCounter++;
            }

            for (int j = orgPoint.X + 1; j < Columns.Count; j++)
            {
                DummyCell aDummyCell = Columns[j].Cells[orgPoint.Y] as DummyCell;
                if (aDummyCell == null || aDummyCell.MasterCell != cellBase)
                {
                    break;
                }
                colspanCounter++;
            }

            return new Point(orgPoint.X + colspanCounter, orgPoint.Y + rowspanCounter);
        }

        /// <summary>
        /// Design/Target 모드의 마우스 클릭시에 이벤트를 셀로 전파 할 것인지 체크 하기 위해
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Each mouse override passes an operation name. These names must match the case labels
            // in ThisProcMouse and InnerControlsProcMouse, because an unmatched name falls to
            // default and the event is dropped.
            ChooseMouseEventForTarget(e, "Click");
        }

        /// <summary>
        /// Design/Target 모드의 마우스 더블클릭시에 이벤트를 셀로 전파 할 것인지 체크 하기 위해
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ChooseMouseEventForTarget(e, "DoubleClick");
        }

        /// <summary>
        /// Design/Target 모드의 마우스 이동시에 이벤트를 셀로 전파 할 것인지 체크 하기 위해
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            ChooseMouseEventForTarget(e, "Move");
        }

        /// <summary>
        /// Design/Target 모드의 마우스 클릭업시에 이벤트를 셀로 전파 할 것인지 체크 하기 위해
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The release is fully processed before the guide-line flag is reset, so handlers
            // reached from here still see it set.
            ChooseMouseEventForTarget(e, "Up");
            //GuideLine 이벤트안에서만 true로 셋되는 없지만 Selected 된 2개 이상의 Cell의 선택이 클릭 되는 것을 방지하기 위해
            //마우스 업 이벤트에서 false로 되도록 한다.
            _isGuidLineEvent = false;
        }

        /// <summary>
        /// Design/Target 모드의 마우스 다운시업시에 이벤트를 셀로 전파 할 것인지 체크 하기 위해
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ChooseMouseEventForTarget(e, "Down");
        }

        /// <summary>
        /// 마우스 업, 다운, 이동, 클릭시에 이벤트를 전파하고 전달된 이벤트를 셀의 마우스 이벤트로 받아서 IsUseEvent 필드의 얍이 True의 경우 선위에서 동작 발생이 된 것이므로
        /// 처리하지 않고, 선 이외의 다른 곳에서 동작 발생이 된 경우에는 처리하도록 한다.
        /// 
        /// DummyCell이나 TableControl을 포함한 셀에서 이벤트가 발생 하여도 표현 목적으로 처리 하여 셀 효과가 나타나게 한다.
        /// </summary>
        /// <param name="e"></param>
        private void ChooseMouseEventForTarget(MouseEventArgs e, string operation)
        {
            //--------------------------------------------------
            //#디자인시 테이블 컨트롤안의 컨트롤들의 편집 허용(20110920)
            //Design/Target 모드의 Design 컨트롤에서만 처리 
            if (IsDesignMode == true & _isTransmissionEvent == false)
            {
                // The table handles the event itself only in design mode with sub-control editing
                // off. At runtime, or while sub-controls are being edited, events go to
                // InnerControlsProcMouse.
                ThisProcMouse(e, operation);
            }
            else
            {
                InnerControlsProcMouse(e, operation);
            }
        }

        /// <summary>
        /// ChooseMouseEventForTarget 매소드의 분류후 테이블 컨트롤 자신에서 발생된 이벤트만 처리
        /// </summary>
        /// <param name="e"></param>
        /// <param name="operation"></param>
        private void ThisProcMouse(MouseEventArgs e, string operation)
        {
            //기본 마우스 이벤트를 제어하기 위한 소스
            UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
            // Only UseCheckMouseEventArgs are handled; other argument types are dropped without
            // reaching any base handler.
            if (ue == null)
            {
                return;
            }

            // For any button other than left, moves with no button included, the pointer is tested
            // against the selector's resize markers and the relocate marker. A hit hands the event
            // to the base class. A left-button event keeps whatever decision the previous event
            // made, so hovering over a marker decides who gets the following left press.
            if (e.Button != MouseButtons.Left)
            {
                _chkUseEvent = true; //마우스의 위치가 리사이즈 마커의 위치와 겹치는 경우 할 당 이벤트는 테이블로 설정된 컨트롤에 대한 것이므로 이값은 true로 설정한다.

                // The table-relative location is made absolute and converted from document units
                // to screen pixels with the zoom rate, matching the coordinates of the marker
                // rectangles.
                Point pt = Point.Add(e.Location, new Size(AbsoluteLocation.X, AbsoluteLocation.Y));
                pt = Unit.Decimillimeter2Pixel(pt, (double)GetZoomRate());
                foreach (ResizeMarker aResizeMarker in ControlSelector.ResizeMarkers)
                {
                    if (aResizeMarker.MarkerRect.Contains(pt))
                    {
                        _chkUseEvent = false; //마우스의 위치가 리사이즈 마커의 위치와 겹치는경우 마커의 이벤트를 실행해야 하므로 false로 한다.
                        break;
                    }
                }

                // The relocate marker is tested after the resize markers and can also give the
                // event to the base class.
                if (RelocateMarker != null)
                {
                    if (RelocateMarker.MarkerRect.Contains(pt))
                    {
                        _chkUseEvent = false; //마우스의 위치가 리사이즈 마커의 위치와 겹치는경우 마커의 이벤트를 실행해야 하므로 false로 한다.
                    }
                }
            }

            // When the table keeps the event, the args are marked used and the table's own handler
            // for the operation runs; each of those also calls the matching base handler.
            if (_chkUseEvent)
            {
                ue.IsUseEvent = true;

                switch (operation)
                {
                    case "Move":
                        TableLayout_OnMouseMove(e);
                        break;
                    case "Click":
                        TableLayout_OnMouseClick(e);
                        break;
                    case "DoubleClick":
                        TableLayout_OnMouseDoubleClick(e);
                        break;
                    case "Up":
                        TableLayout_OnMouseUp(e);
                        break;
                    case "Down":
                        TableLayout_OnMouseDown(e);
                        break;
                    default:
                        break;
                }
                return;
            }
            else
            {
                // Handing the event to a marker first clears all border-hover and drag state, so
                // no guide line survives while the marker is in use.
                ue.IsUseEvent = false;
                _isLineMouseDown = false;
                _isLineMouseOver = false;
                _selectLineCell = null;
                _lineMovePoint = Point.Empty;
                _selectedLinePosition = LinePosition.None;
                // The context menu key is cleared so no table menu appears while a marker has the
                // event; the right-click handler sets it again.
                ContextMenuCode = string.Empty;//---------------------------------------테이블 하위 컨트롤 편집모드에서 사용하는 GetMenuItem()의 Override 매소드에서 방지 처리

                switch (operation)
                {
                    case "Move":
                        base.OnMouseMove(e);
                        break;
                    case "Click":
                        base.OnMouseClick(e);
                        break;
                    case "DoubleClick":
                        base.OnMouseDoubleClick(e);
                        break;
                    case "Up":
                        base.OnMouseUp(e);
                        break;
                    case "Down":
                        base.OnMouseDown(e);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// User Control's OnMouseDown Event
        /// </summary>
        /// <param name="e"></param>
        private void TableLayout_OnMouseDown(MouseEventArgs e)
        {
            UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
            if (ue == null)
            {
                base.OnMouseDown(e);
                return;
            }

            if (!ue.IsUseEvent)
            {
                _selectedCellList.Clear(); //Design 환경, 셀이 선택된 상태에서 셀이 밖을 클릭한 경우 기존의 선택을 지운다.
            }

            // The press point is the centre of the dead zone tested in TableLayout_OnMouseMove.
            _mouseDownPoint = e.Location; //Design 환경, 마우스 다운의 시작 좌표를 저장
            Point clickedPoint = e.Location;

            // Set on every press, so a border drag starts with the guide line on the border until
            // the pointer leaves the dead zone.
            _isLineMouseDrage = true;
            // A left press while hovering a border starts a border drag. _isLineMouseOver was set
            // by FindGetLineOver on the last move with no button. The table becomes the designer's
            // operating object and the cell selection is reset, so UpdateDesignView draws the
            // guide line instead of a highlight.
            if (_isLineMouseOver == true && e.Button == MouseButtons.Left) //Design 환경, 선위에 마우스가 존재하면서 클릭이 발생 된경우
            {
                _isLineMouseDown = true;
                PageDesignRef.OperatingObject = this;
                #region 마우스를 클릭한 경우 기존의 선택 목록을 모두 지운다.

                _currentSelectedMax = new Point(-1, -1);
                _currentSelectedMin = new Point(-1, -1);
                _startSelected = new Point(-1, -1);
                _endSelected = new Point(-1, -1);
                _selectedCellList.Clear();
                #endregion
            }
            else
            {
                // Any other press ends hover state and, when it is a left press on a content cell,
                // starts or extends a selection.
                _isLineMouseOver = false;
                _isLineMouseDown = false;
                _selectedLinePosition = LinePosition.None;
                _selectLineCell = null;
                Cell aCell = GetTargetCell(clickedPoint);

                if (e.Button == MouseButtons.Left && aCell != null)
                {
                    // Without Control, earlier ranges are discarded. With Control they are kept,
                    // and the flag makes SetMouseEventCellSelected keep the list during the drag.
                    if (!IsControlKeyDown)
                    {
                        _selectedInfoList.Clear(); //영역을 계산하기전에 기존의 _selectedInfoList 집합을 지운다.
                    }
                    else
                    {
                        _isDragStartControlKeyDown = true;
                    }

                    // Shift with an existing anchor extends from that anchor to the pressed cell
                    // and updates the highlight at once. Otherwise the pressed cell becomes anchor
                    // and end, with a one-slot rectangle that is not widened to its span until a
                    // later move or key.
                    if (IsShiftKeyDown && !_startSelected.Equals(new Point(-1, -1)))
                    {
                        _selectedInfoList.Clear(); //영역을 계산하기전에 기존의 _selectedInfoList 집합을 지운다.
                        _endSelected = GetCellPoint(aCell);
                        SetCurrentSelectedMinMax();
                        #region Display 설정에서 가장 최대 영역을 계산한 이후 각셀의 선택 On/Off 변경
                        SetMouseEventCellSelected();
                        #endregion
                    }
                    else
                    {
                        // Using the cell's own slot makes the anchor the top-left of a merged cell
                        // wherever inside it the press landed.
                        _startSelected = GetCellPoint(aCell);
                        _endSelected = GetCellPoint(aCell);
                        _currentSelectedMin = _startSelected;
                        _currentSelectedMax = _startSelected;
                    }
                }
            }
            // The base handler runs for every press, whatever branch was taken.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// User Control's OnMouseMove Event
        /// 1.Mouse Pointer가 선 위에 가있는지 판단
        /// 2.마우스 드레그로 선택 영역 변경
        /// </summary>
        /// <param name="e"></param>
        private void TableLayout_OnMouseMove(MouseEventArgs e)
        {
            // _mouseMovePoint is refreshed on every move and is what DrawGuideLine clamps and
            // draws.
            Point clickedPoint = e.Location;
            _mouseMovePoint = e.Location;

            //마우스 드레그 판단하기
            if (_isLineMouseDown == true)
            {
                // While a border is held down, a pointer within 3 units of the press point on both
                // axes stays in the dead zone. Everything else is skipped, including the base
                // handler. Example: press at (200, 50) and move to (203, 48) stays; moving to
                // (204, 50) leaves.
                int mouseMoveX = _mouseDownPoint.X - _mouseMovePoint.X;
                int mouseMoveY = _mouseDownPoint.Y - _mouseMovePoint.Y;

                if (mouseMoveX < 4 && mouseMoveX > -4 &&
                    mouseMoveY < 4 && mouseMoveY > -4)   //마우스가 클릭된 지점에서 +- 3 여기서 벗어 나야 드레그로 판단한다.
                {
                    _isLineMouseDrage = true;
                    return;
                }
            }

            // Once outside the dead zone, DrawGuideLine follows the pointer instead of snapping to
            // the border.
            _isLineMouseDrage = false;
            // Hover detection runs only with no button down, so the border chosen at press time
            // stays fixed during a drag.
            if (e.Button == MouseButtons.None)
            {
                FindGetLineOver(clickedPoint);
            }

            // A left drag with cells selected marks the table as the designer's operating object;
            // mouse up clears it.
            if (SelectedCellList.Count > 0 && e.Button == MouseButtons.Left)
            {
                PageDesignRef.OperatingObject = this;
            }

            // Cursor shape follows the hovered border: vertical split for left or right borders,
            // horizontal split for top or bottom ones.
            if (_isLineMouseOver)
            {
                switch (_selectedLinePosition)
                {
                    case LinePosition.Left:
                    case LinePosition.Right:
                        PageDesignRef.Cursor = Cursors.VSplit;
                        break;
                    case LinePosition.Top:
                    case LinePosition.Bottom:
                        PageDesignRef.Cursor = Cursors.HSplit;
                        break;
                    case LinePosition.None:
                        PageDesignRef.Cursor = Cursors.Default;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                PageDesignRef.Cursor = Cursors.Default;

                // Away from borders, a left drag over another content cell moves the end point and
                // recomputes the highlight. Nothing happens until a press has set an anchor.
                Cell aCell = GetTargetCell(clickedPoint);
                if (e.Button == MouseButtons.Left && aCell != null)
                {
                    Point targetPoint = GetCellPoint(aCell);

                    // Comparing with the current end avoids recomputing while the pointer stays
                    // inside the same cell.
                    if (targetPoint != _endSelected && !_startSelected.Equals(new Point(-1, -1)))
                    {
                        _endSelected = targetPoint;
                        SetCurrentSelectedMinMax();

                        #region Display 설정에서 가장 최대 영역을 계산한 이후 각셀의 선택 On/Off 변경
                        SetMouseEventCellSelected();
                        #endregion
                    }
                }
            }

            // The base handler runs unless the dead-zone return above was taken.
            base.OnMouseMove(e);
        }

        /// <summary>
        /// OnMouseDown, OnMouseMove 이벤트 안에서 선택된 셀에 선택한 셀이 존재 하지 않는다면 추가 하고 선택한 셀이 존치 한다면 삭제하기 위해
        /// </summary>
        private void SetMouseEventCellSelected()
        {
            // Recomputes the live drag highlight. The content cells inside the current rectangle
            // are toggled against the cells of the stored ranges: a cell already in a stored range
            // is deselected and others are added. Without Control, ranges were cleared at press
            // time, so the result is just the rectangle. With Control, overlapping areas are
            // inverted.
            if (!_isDragStartControlKeyDown)
            {
                _selectedCellList.Clear();
            }

            // Only content cells in their own slots are taken, so each merged cell is toggled
            // once.
            List<Cell> tempCellList = new List<Cell>();
            #region 마우스 드레그로 선택된 영역에서 셀을 획득
            for (int i = _currentSelectedMin.Y; i <= _currentSelectedMax.Y; i++)
            {
                for (int j = _currentSelectedMin.X; j <= _currentSelectedMax.X; j++)
                {
                    Cell aCell = Rows[i].Cells[j] as Cell;
                    if (aCell != null)
                    {
                        tempCellList.Add(aCell);
                    }
                }
            }
            #endregion

            // SetSelectedCellList clears the list and refills it from the stored ranges before the
            // toggling below.
            SetSelectedCellList();
            foreach (Cell aSelectedCell in tempCellList)
            {
                #region 선택된 셀 안에 이미 추가 되어 있다면 제거하고 추가 되어 있지 않다면 추가 (각각의 셀 끄기 켜기)
                if (_selectedCellList.Contains(aSelectedCell))
                {
                    _selectedCellList.Remove(aSelectedCell);
                }
                else
                {
                    _selectedCellList.Add(aSelectedCell);
                }
                #endregion
            }


        }

        public void SetSelectedCellList()
        {
            // Rebuilds the selected cells from all stored ranges in order, toggling each content
            // cell whose slot lies in a range. A cell covered by an even number of ranges ends up
            // unselected: ranges (0,0)-(1,1) and (1,1)-(2,2) leave cell (1,1) out. Every range
            // must lie inside the grid, because Rows and Cells are indexed directly.
            _selectedCellList.Clear();
            #region SelectedInfo 목록의 영역을 전부 바탕으로 선택된 셀들을 구한다.
            //************************************************
            // Design 에서 Shift 또는 Control Key를 사용하기 위해 추가된 코드 (SelectedInfoList : 셀들의 리스트 정보 저장)

            foreach (SelectedInfo si in _selectedInfoList)
            {
                Point min = si.Min;
                Point max = si.Max;

                for (int i = min.Y; i <= max.Y; i++)
                {
                    for (int j = min.X; j <= max.X; j++)
                    {
                        Cell aCell = Rows[i].Cells[j] as Cell;
                        if (aCell != null)
                        {
                            if (_selectedCellList.Contains(aCell))
                            {
                                _selectedCellList.Remove(aCell);
                            }
                            else
                            {
                                _selectedCellList.Add(aCell);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// User Control's OnMouseUp Event
        /// </summary>
        /// <param name="e"></param>
        private void TableLayout_OnMouseUp(MouseEventArgs e)
        {
            // The release point is stored before any state is cleared and is exposed through
            // MouseUpPoint.
            _mouseUpPoint = e.Location;
            // Ending a border drag with any button but the right one hands the resize to the
            // designer. The Shift command is used only when Shift is still down and the last
            // guide-line pass set IsShiftMoveError.
            if (_isLineMouseDown && e.Button != MouseButtons.Right)
            {
                if (IsShiftKeyDown && IsShiftMoveError)
                {
                    PageDesignRef.TableAttributeChange(this, "TableCellResizeForShiftAndMouse");
                }
                else
                {
                    PageDesignRef.TableAttributeChange(this, "TableCellResizeForMouse");
                }
            }

            // All border-drag state is cleared on every release, so the next move starts hover
            // detection afresh.
            _isLineMouseDrage = false;
            _isLineMouseDown = false;
            _isLineMouseOver = false;
            _selectLineCell = null;
            _lineMovePoint = Point.Empty;
            _selectedLinePosition = LinePosition.None;

            // A release other than the right button stores the current rectangle as a new range
            // and rebuilds the selection; this is where a drag's rectangle becomes a stored range.
            // After a border drag the rectangle was reset at press time, so nothing is added.
            if (e.Button != MouseButtons.Right)
            {
                //영역을 계산한 이후 기존의 정보를 추가한다.
                if (!_currentSelectedMin.Equals(new Point(-1, -1)) && !_currentSelectedMax.Equals(new Point(-1, -1)))
                {
                    _selectedInfoList.Add(new SelectedInfo(_currentSelectedMin, _currentSelectedMax));
                    SetSelectedCellList();
                }
            }

            // The Control-drag mode lasts only until the button is released.
            _isDragStartControlKeyDown = false;

            //마우스 다운의 중복 제어값을 초기화 한다.
            if (_selectedCellList.Count > 0)
            {
                // The property grid is refreshed only when cells are selected, while the operating
                // object is always released.
                PageDesignRef.TableCellSelectedUpdatePropertyGrid(this);
            }
            PageDesignRef.OperatingObject = null;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// User Control's OnMouseDoubleClick Event
        /// </summary>
        /// <param name="e"></param>
        private void TableLayout_OnMouseDoubleClick(MouseEventArgs e)
        {
            // The table adds no double-click behaviour of its own; only the base handler runs.
            base.OnMouseDoubleClick(e);
        }

        private bool GetSelectedCellInPoint(List<Cell> selectedCell, Point targetPoint)
        {
            // True when the content cell under targetPoint is in the list. A point on no content
            // cell gives null, which matches nothing unless the list contains a null entry.
            Cell aCell = GetTargetCell(targetPoint);
            foreach (Cell sCell in selectedCell)
            {
                if (aCell == sCell)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// User Control's OnMouseClick Event
        /// 사용자에게 메뉴를 활성화 하여 사용자가 테이블의 일부 행렬을 조정하는 등의 이벤트 표시
        /// </summary>
        /// <param name="e"></param>
        private void TableLayout_OnMouseClick(MouseEventArgs e)
        {
            // A right click on a selected cell shows the table context menu. Merge and the four
            // insert items are disabled when the selection's bounding box contains any cell that
            // is not selected. A click anywhere outside the selection clears it and marks the
            // event unused.
            if (SelectedCellList.Count > 0 && GetSelectedCellInPoint(SelectedCellList, e.Location))
            {
                if (e.Button == MouseButtons.Right)
                {
                    #region 선택된 셀 위에서 우측 버튼 클릭시 컨텍스트 메뉴 표시

                    // The key is set again here because a hand-off to a marker clears it.
                    ContextMenuCode = "FOR_TABLE_LAYOUT";
                    // Mono's Find(key, true) looks into a drop-down only under an item of that
                    // key, so the insert items are looked up in their own drop-down.
                    ToolStripItemCollection addItems = ((ToolStripMenuItem)PageDesignRef.ContextMenuForTableLayout.Items.Find("_toolMenuItemlAdd", false)[0]).DropDownItems;
                    // IsSelectRangeInNonSelectedCell is only reached with at least one cell
                    // selected, so the bounding box it scans is valid.
                    if (IsSelectRangeInNonSelectedCell())
                    {
                        PageDesignRef.ContextMenuForTableLayout.Items.Find("_toolMenuItemCellMerge", false)[0].Enabled = false;

                        addItems.Find("_toolMenuItemlAddUpRow", false)[0].Enabled = false;
                        addItems.Find("_toolMenuItemlAddDownRow", false)[0].Enabled = false;
                        addItems.Find("_toolMenuItemlAddLeftColumn", false)[0].Enabled = false;
                        addItems.Find("_toolMenuItemlAddRightColumn", false)[0].Enabled = false;
                    }
                    else
                    {
                        PageDesignRef.ContextMenuForTableLayout.Items.Find("_toolMenuItemCellMerge", false)[0].Enabled = true;

                        addItems.Find("_toolMenuItemlAddUpRow", false)[0].Enabled = true;
                        addItems.Find("_toolMenuItemlAddDownRow", false)[0].Enabled = true;
                        addItems.Find("_toolMenuItemlAddLeftColumn", false)[0].Enabled = true;
                        addItems.Find("_toolMenuItemlAddRightColumn", false)[0].Enabled = true;
                    }

                    //# 테이블 컨트롤 하위 컨트롤 편집 설정 조건 추가(20111017)
                    if (!IsTransmissionEvent)
                    {
                        PageDesignRef.ContextMenuForTableLayout.Items.Find("_toolMenuItemIsTransmissionEvent", false)[0].Text = "하위컨트롤 편집";
                    }
                    else
                    {
                        PageDesignRef.ContextMenuForTableLayout.Items.Find("_toolMenuItemIsTransmissionEvent", false)[0].Text = "하위컨트롤 편집 해제";
                    }

                    // The menu position is the table's absolute location plus the click offset,
                    // converted to screen pixels with the zoom rate.
                    Point cPoint = AbsoluteLocation;
                    cPoint.Offset(e.Location);
                    cPoint = Unit.Decimillimeter2Pixel(cPoint, (double)GetZoomRate());
                    PageDesignRef.ShowContextMenu(ContextMenuCode, cPoint, null);

                    #endregion
                }
            }
            else
            {
                // Only the selected cells are cleared; the stored ranges stay until the next press
                // or key rebuilds them.
                _selectedCellList.Clear();

                UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
                if (ue == null)
                {
                    return;
                }

                ue.IsUseEvent = false;
            }

            base.OnMouseClick(e);
        }

        private void InnerControlsProcMouse(MouseEventArgs e, string operation)
        {
            // In design mode with sub-control editing on, the Inner handlers hit-test controls
            // inside cells and return.
            if (IsDesignMode)
            {
                switch (operation)
                {
                    case "Move":
                        OnMouseMoveInner(e);
                        break;
                    case "Click":
                        OnMouseClickInner(e);
                        break;
                    case "DoubleClick":
                        OnMouseDoubleClickInner(e);
                        break;
                    case "Up":
                        OnMouseUpInner(e);
                        break;
                    case "Down":
                        OnMouseDownInner(e);
                        break;
                    default:
                        break;
                }
                return;
            }

            // At runtime the event goes to the content cell under the pointer. A point on no
            // content cell drops the event without calling any base handler.
            Point targetPoint = e.Location;

            Cell aCell = GetTargetCell(targetPoint);
            if (aCell != null)
            {
                // A fresh args object carries coordinates relative to the cell, so the original
                // args' used flag is not updated by the cell.
                UseCheckMouseEventArgs ue = new UseCheckMouseEventArgs(e.Button, e.Clicks, e.X - aCell.Location.X, e.Y - aCell.Location.Y, e.Delta);
                switch (operation)
                {
                    case "Move":
                        aCell.OnMouseMove(ue);
                        break;
                    case "Click":
                        aCell.OnMouseClick(ue);
                        break;
                    case "DoubleClick":
                        aCell.OnMouseDoubleClick(ue);
                        break;
                    case "Up":
                        aCell.OnMouseUp(ue);
                        break;
                    case "Down":
                        aCell.OnMouseDown(ue);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Design/Target 모드에서 셀내에 사용자가 생성한 컨트롤의 이벤트는 처리하지 않도록 한다.
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDownInner(MouseEventArgs e)
        {
            // While a new control is being placed, presses go straight to the base so the drop can
            // proceed.
            if (PageDesignRef.IsAddNewControlState)
            {
                base.OnMouseDown(e);
                return;
            }

            UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
            if (ue == null)
            {
                base.OnMouseDown(e);
                return;
            }

            // The args' Tag reports which control took the press. It is the table itself when the
            // point is on no cell or on no inner control.
            Cell targetCell = GetTargetCell(e.Location);
            if (targetCell == null)
            {
                ue.Tag = this;
                base.OnMouseDown(e);
                return;
            }

            // The point is made relative to the cell and shifted a further 3 units on both axes
            // before hit-testing. The other Inner handlers subtract only the cell location.
            Point eventPoint = e.Location;
            eventPoint.X = eventPoint.X - (targetCell.Location.X + 3);
            eventPoint.Y = eventPoint.Y - (targetCell.Location.Y + 3);

            // When several controls contain the point, the last one in the cell's list is chosen.
            ControlBase targetControlBase = GetTargetControl(targetCell.ControlList, eventPoint);

            if (targetControlBase == null)
            {
                ue.Tag = this;
            }
            else
            {
                UseCheckMouseEventArgs rUe = new UseCheckMouseEventArgs(ue.Button, ue.Clicks, eventPoint.X, eventPoint.Y, ue.Delta);
                // If the nested control marked the press used and put a ControlBase in its own
                // Tag, that innermost target is reported. Otherwise the control hit here is
                // reported. In every branch the press counts as used.
                targetControlBase.InvokeOnMouseDown(rUe);
                if (rUe.IsUseEvent)
                {
                    ControlBase aControlBase = rUe.Tag as ControlBase;
                    if (aControlBase != null)
                    {
                        ue.Tag = aControlBase;
                        ue.IsUseEvent = true;
                    }
                    else
                    {
                        ue.Tag = targetControlBase;
                        ue.IsUseEvent = true;
                    }
                }
                else
                {
                    ue.Tag = targetControlBase;
                    ue.IsUseEvent = true;
                }
            }

            base.OnMouseDown(e);
        }
        /// <summary>
        /// Checks every control in order, so the later match wins on overlap; null when none
        /// contains the point.
        /// </summary>
        private ControlBase GetTargetControl(List<ControlBase> controls, Point mousePt)
        {
            ControlBase resultControl = null;
            foreach (ControlBase control in controls)
            {
                if (PointInControl(control, mousePt))
                {
                    resultControl = control;
                }
            }
            return resultControl;
        }
        /// <summary>
        /// The hit rectangle starts at the control's location added up through its parents to the
        /// owning cell, with the control's own size.
        /// </summary>
        private bool PointInControl(ControlBase control, Point mousePoint)
        {
            Rectangle rect = new Rectangle(GetCellIntoControlLocation(control, Point.Empty), control.Size);
            return rect.Contains(mousePoint);
        }

        /// <summary>
        /// Adds each Location while climbing ParentElement until the parent is a CellBase. Example:
        /// a control at (10, 5) inside a container at (20, 30) within a cell gives (30, 35). The
        /// parent chain must reach a cell.
        /// </summary>
        private Point GetCellIntoControlLocation(ControlBase control, Point offSetPoint)
        {
            // offSetPoint is a value copy, so the caller's Point is unchanged.
            offSetPoint.Offset(control.Location);

            if (control.ParentElement is CellBase)
            {
                return offSetPoint;
            }
            else
            {
                return GetCellIntoControlLocation(control.ParentElement as ControlBase, offSetPoint);
            }
        }

        private void OnMouseMoveInner(MouseEventArgs e)
        {
            // Moves are forwarded to the control under the pointer in cell coordinates and its
            // used flag is copied back. With no control hit the flag is left as it was. The base
            // handler always runs afterwards.
            if (PageDesignRef.IsAddNewControlState)
            {
                base.OnMouseMove(e);
                return;
            }

            UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
            if (ue == null)
            {
                base.OnMouseMove(e);
                return;
            }

            // No 3-unit shift is applied here, unlike the press handler.
            Cell targetCell = GetTargetCell(e.Location);
            if (targetCell != null)
            {
                Point eventPoint = e.Location;
                eventPoint.X = eventPoint.X - targetCell.Location.X;
                eventPoint.Y = eventPoint.Y - targetCell.Location.Y;

                ControlBase targetControlBase = GetTargetControl(targetCell.ControlList, eventPoint);
                if (targetControlBase != null)
                {
                    UseCheckMouseEventArgs rUe = new UseCheckMouseEventArgs(ue.Button, ue.Clicks, eventPoint.X, eventPoint.Y, ue.Delta);
                    targetControlBase.InvokeOnMouseMove(rUe);
                    ue.IsUseEvent = rUe.IsUseEvent;
                }
            }

            base.OnMouseMove(e);
        }

        private void OnMouseUpInner(MouseEventArgs e)
        {
            if (PageDesignRef.IsAddNewControlState)
            {
                base.OnMouseUp(e);
                return;
            }

            // A release is sent to every control in every content cell, not only to the one under
            // the pointer, each with coordinates relative to its own cell. Their used flags are
            // not read back.
            foreach (Row aRow in Rows)
            {
                foreach (CellBase aCellBase in aRow.Cells)
                {
                    Cell aCell = aCellBase as Cell;
                    if (aCell != null)
                    {
                        foreach (ControlBase aControl in aCell.ControlList)
                        {
                            // A new args object is made for each control, so one control's changes
                            // are not seen by the next.
                            UseCheckMouseEventArgs ue = new UseCheckMouseEventArgs(e.Button, e.Clicks, e.X - aCell.Location.X, e.Y - aCell.Location.Y, e.Delta);
                            aControl.InvokeOnMouseUp(ue);
                        }
                    }
                }
            }

            base.OnMouseUp(e);
        }

        private void OnMouseDoubleClickInner(MouseEventArgs e)
        {
            UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
            if (ue == null)
            {
                base.OnMouseClick(e);
                return;
            }

            // The control under the pointer receives the double-click in cell coordinates, and its
            // used flag is copied back before the base handler runs.
            Cell targetCell = GetTargetCell(e.Location);
            if (targetCell == null)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            Point eventPoint = e.Location;
            eventPoint.X = eventPoint.X - targetCell.Location.X;
            eventPoint.Y = eventPoint.Y - targetCell.Location.Y;

            ControlBase targetControlBase = GetTargetControl(targetCell.ControlList, eventPoint);

            if (targetControlBase != null)
            {
                UseCheckMouseEventArgs rUe = new UseCheckMouseEventArgs(e.Button, e.Clicks, eventPoint.X, eventPoint.Y, e.Delta);
                targetControlBase.InvokeOnMouseDoubleClick(rUe);
                ue.IsUseEvent = rUe.IsUseEvent;
            }
            base.OnMouseDoubleClick(e);
        }

        private void OnMouseClickInner(MouseEventArgs e)
        {
            UseCheckMouseEventArgs ue = e as UseCheckMouseEventArgs;
            if (ue == null)
            {
                base.OnMouseClick(e);
                return;
            }

            // Click counterpart of the double-click forwarding: the hit control's used flag is
            // copied back, and a point on no cell goes straight to the base.
            Cell targetCell = GetTargetCell(e.Location);
            if (targetCell == null)
            {
                base.OnMouseClick(e);
                return;
            }

            Point eventPoint = e.Location;
            eventPoint.X = eventPoint.X - targetCell.Location.X;
            eventPoint.Y = eventPoint.Y - targetCell.Location.Y;

            ControlBase targetControlBase = GetTargetControl(targetCell.ControlList, eventPoint);

            if (targetControlBase != null)
            {
                UseCheckMouseEventArgs rUe = new UseCheckMouseEventArgs(e.Button, e.Clicks, eventPoint.X, eventPoint.Y, e.Delta);
                targetControlBase.InvokeOnMouseClick(rUe);
                ue.IsUseEvent = rUe.IsUseEvent;
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Overridden only to add Browsable(false), which hides it from the property grid; both
        /// accessors pass through to the base.
        /// </summary>
        [Browsable(false)]
        public override bool UseFixedTextSpace
        {
            get
            {
                return base.UseFixedTextSpace;
            }
            set
            {
                base.UseFixedTextSpace = value;
            }
        }

        /// <summary>
        /// Setting replaces the list object that every selection method here clears and refills.
        /// </summary>
        [Browsable(false)]
        public List<Cell> SelectedCellList
        {
            get { return _selectedCellList; }
            set { _selectedCellList = value; }
        }

        /// <summary>
        /// Exposes the dead-zone flag that decides whether the guide line snaps to the border.
        /// </summary>
        [Browsable(false)]
        public bool IsLineMouseDrage
        {
            get { return _isLineMouseDrage; }
            set { _isLineMouseDrage = value; }
        }

        /// <summary>
        /// 해당 컨트롤여부 확인
        /// </summary>
        [Browsable(false)]
        public bool IsMouseResize
        {
            get { return _isMouseResize; }
            set { _isMouseResize = value; }
        }

        /// <summary>
        /// 마우스 클릭시 클릭 포인트
        /// </summary>
        [Browsable(false)]
        public Point MouseDownPoint
        {
            get { return _mouseDownPoint; }
        }

        /// <summary>
        /// 마우스 클릭 후 땠을 때 포인트
        /// </summary>
        [Browsable(false)]
        public Point MouseUpPoint
        {
            get { return _mouseUpPoint; }
        }

        /// <summary>
        /// 해당 컨트롤 이동 포인트
        /// </summary>
        [Browsable(false)]
        public Point LineMovePoint
        {
            // The table-relative guide-line position last computed by DrawGuideLine; Point.Empty
            // when no border drag is in progress.
            get { return _lineMovePoint; }
        }

        #region 클래스 참조용 프로퍼티

        /// <summary>
        /// 테이블의 행 리스트
        /// </summary>
        [Browsable(false)]
        [IterativeElement(true)]
        [ElementName("row")]
        public List<Row> Rows
        {
            // The element name matches the row child elements that InitializeObject reads.
            get { return _rows; }
            set { _rows = value; }
        }

        /// <summary>
        /// 테이블의 열 리스트
        /// </summary>
        [Browsable(false)]
        public List<Column> Columns
        {
            // No element attributes are applied here; InitializeObject rebuilds this list from
            // Rows through SetColumns.
            get { return _columns; }
            set { _columns = value; }
        }


        /// <summary>
        /// 선택된 셀들의 영역중에 열과 행에서 최소값을 반환
        /// </summary>
        [Browsable(false)]
        public Point SelectedMin
        {
            get
            {
                // Computed on each read from the selected cells' top-left slots; (-1, -1) when
                // nothing is selected. X and Y can come from different cells.
                int minX = -1;
                int minY = -1;

                foreach (Cell aCell in _selectedCellList)
                {
                    Point aCellPoint = GetCellPoint(aCell);
                    if (minX == -1 || minX > aCellPoint.X) { minX = aCellPoint.X; }
                    if (minY == -1 || minY > aCellPoint.Y) { minY = aCellPoint.Y; }
                }

                return new Point(minX, minY);
            }
        }

        /// <summary>
        /// 선택된 셀들의 영역중에 열과 행에서 최대값을 반환
        /// </summary>
        [Browsable(false)]
        public Point SelectedMax
        {
            get
            {
                // The largest covered column and row, counting spans. Example: a cell at (2,1)
                // with Colspan 2 and Rowspan 3 gives (3,3). (-1, -1) when nothing is selected.
                int maxX = -1;
                int maxY = -1;

                foreach (Cell aCell in _selectedCellList)
                {
                    Point aCellPoint = GetCellPoint(aCell);
                    if (maxX == -1 || maxX < aCellPoint.X + aCell.Colspan - 1) { maxX = aCellPoint.X + aCell.Colspan - 1; }
                    if (maxY == -1 || maxY < aCellPoint.Y + aCell.Rowspan - 1) { maxY = aCellPoint.Y + aCell.Rowspan - 1; }
                }

                return new Point(maxX, maxY);
            }
        }

        /// <summary>
        /// 마우스 드레그시 OnMouseDown 이벤트 안에서 최초 선택 셀 영역 저장
        /// </summary>
        [Browsable(false)]
        public Point StartSelected
        {
            // A (column, row) slot, with -1 meaning no anchor; keys, presses and designer commands
            // may all set it.
            get { return _startSelected; }
            set { _startSelected = value; }
        }

        /// <summary>
        /// 마우스 드레그시 OnMouseDown 이벤트 안에서 선택된 셀 영역 저장
        /// </summary>
        [Browsable(false)]
        public Point EndSelected
        {
            // Pairs with StartSelected; SetCurrentSelectedMinMax orders the two points per axis,
            // so either may be the larger.
            get { return _endSelected; }
            set { _endSelected = value; }
        }

        /// <summary>
        /// 셀의 리사이즈 조절선 방향
        /// </summary>
        [Browsable(false)]
        public LinePosition SelectedLinePosition
        {
            // Read-only outside the class; it is set by FindGetLineOver and cleared when a drag
            // ends.
            get { return _selectedLinePosition; }
        }
        /// <summary>
        /// 셀 중에 클릭해 선택된 셀의 객체
        /// </summary>
        [Browsable(false)]
        public Cell SelectLineCell
        {
            // The cell whose border was found under the pointer; GetSelectLineCellRowByList and
            // GetSelectLineCellColumnByList start from it.
            get { return _selectLineCell; }
        }

        [Browsable(false)]
        public List<SelectedInfo> SelectedInfoList
        {
            // Returns the live list, not a copy.
            get { return _selectedInfoList; }
        }

        [Browsable(false)]
        public bool IsTransmissionEvent
        {
            // When true, the table's own design-time key handling stops and mouse events go to the
            // controls inside cells.
            get { return _isTransmissionEvent; }
            set { _isTransmissionEvent = value; }
        }

        /// <summary>
        /// 접근용
        /// </summary>
        [Browsable(false)]
        public bool IsGuidLineEvent
        {
            // True from the first guide-line draw of a border drag until the next mouse up.
            get { return _isGuidLineEvent; }
        }
        #endregion

        /// <summary>
        /// Table에 속한 Rows에 속한 Cells의 객체를 삽입한다.
        /// 이때 열에 포함된 인스턴스 객차가 존재 하지 않는다면 Columns에 새로운 Column 객체를 추가한다.
        /// </summary>
        public void SetColumns()
        {
            // Rebuilds Columns from Rows. The column count comes from the first row, so every row
            // needs at least that many slots. Each slot is appended in row order and given its
            // ParentColumn, so Columns[x].Cells[y] is Rows[y].Cells[x]. With no rows, Columns
            // stays empty.
            Columns.Clear();

            if (Rows.Count == 0) { return; }

            // The count is read once, so rows longer than the first one have their extra slots
            // ignored.
            for (int i = 0, icols = Rows[0].Cells.Count; i < icols; i++)
            {
                Column column = new Column();
                column.ParentElement = this;
                int columnWidth = 0;
                foreach (Row row in Rows)
                {
                    CellBase cellBase = row.Cells[i];
                    cellBase.ParentColumn = column;
                    column.Cells.Add(cellBase);

                    //column의 폭 또는 마지막에 남는 Column의 폭을 구하기 위해
                    Cell aCell = cellBase as Cell;//Master Cell 체크
                    // The width estimate is the smallest width among content cells in this column.
                    if (aCell != null)
                    {
                        if (columnWidth == 0 || columnWidth > aCell.Size.Width)
                        {
                            columnWidth = aCell.Size.Width;
                        }
                    }
                    else
                    {
                        // For a dummy, the estimate is the absolute difference between
                        // ProcessTableCellSum.Column over the columns built so far and the
                        // master's width. A zero difference never replaces an estimate already
                        // found.
                        DummyCell aDummyCell = cellBase as DummyCell;
                        if (aDummyCell != null)
                        {
                            Cell masterCell = aDummyCell.MasterCell;
                            if (masterCell != null)
                            {
                                Point masterCellPoint = GetCellPoint(masterCell);
                                int overLap = ProcessTableCellSum.Column(Columns, masterCellPoint.X, i, false) - masterCell.Size.Width;
                                if (overLap < 0)
                                {
                                    overLap *= -1;
                                }

                                if (columnWidth == 0 || (columnWidth > overLap && overLap != 0))
                                {
                                    columnWidth = overLap;// Column의 너비는 Cell의 Width의 합으로 계산된다
                                }
                            }
                        }
                    }
                }

                // A column with no usable estimate gets width 0.
                column.Width = columnWidth;
                Columns.Add(column);
            }
        }

        /// <summary>
        /// Columns에 속한 Cells를 바탕으로 Rows를 다시 구성한다.
        /// </summary>
        public void SetRows()
        {
            // Rebuilds Rows from Columns using the first column's length. Each row's height is the
            // smallest content-cell height in it; merged slots are not counted. Cells'
            // ParentElement is not updated here, which SetRowsColumnParentElement does.
            Rows.Clear();

            if (Columns.Count == 0) { return; }

            for (int i = 0, irow = Columns[0].Cells.Count; i < irow; i++)
            {
                Row row = new Row();
                row.ParentElement = this;
                int rowHeight = 0;
                foreach (Column column in Columns)
                {
                    CellBase cellBase = column.Cells[i];
                    // Slots are appended in column order, so Rows[y].Cells[x] is again
                    // Columns[x].Cells[y].
                    row.Cells.Add(cellBase);

                    //Row의 Height를 구하기 위해
                    Cell aCell = cellBase as Cell;
                    if (aCell != null)
                    {
                        if (rowHeight == 0 || rowHeight > aCell.Size.Height)
                        {
                            rowHeight = aCell.Size.Height;
                        }
                    }
                }

                row.Height = rowHeight;
                Rows.Add(row);
            }
        }

        public void SetRowsAndColumn()
        {
            // Divides Size evenly over rows and columns, with the remainder going to the last one.
            // Example: height 500 over 3 rows gives 166, 166 and 168. Both lists must be
            // non-empty.
            int width = Size.Width / Columns.Count;
            int height = Size.Height / Rows.Count;
            int widthReminder = Size.Width % Columns.Count;
            int heightReminder = Size.Height % Rows.Count;

            #region 행, 열의 크기를 보정 처리
            // IndexOf is used to find the last entry, so the same Row object appearing twice would
            // be treated by its first position.
            foreach (Row aRow in Rows)
            {
                if (Rows.IndexOf(aRow) != Rows.Count - 1)
                {
                    aRow.SetRowHeight(height);
                }
                else
                {
                    aRow.SetRowHeight(height + heightReminder);
                }
            }

            foreach (Column aColumn in Columns)
            {
                if (Columns.IndexOf(aColumn) != Columns.Count - 1)
                {
                    aColumn.SetColumnWidth(width);
                }
                else
                {
                    aColumn.SetColumnWidth(width + widthReminder);
                }
            }
            #endregion
        }

        /// <summary>
        /// Rows, Columns 객체의 Cell의 위치 좌표를 수정
        /// 셀을 삽입과 삭제 후 그 하위에 있는 상자의 위치가 변하므로 이 메소드를 호출하여 셀의 위치를 재조정한다.
        /// 
        /// </summary>
        public void SetLocationOfAllCell()
        {
            // Positions every content cell. X is the running width of the cells before it in the
            // row, jumping over each span so a merged cell is counted once. Y comes from
            // GetLocationY. Example: a row of A (100 wide, Colspan 2), its dummy, then B (80 wide)
            // puts A at X 0 and B at X 100.
            SetMasterCellOfDummyCell();//상하좌우로 이동시 DummyCell의 MasterCell 속성이 초기화 되기 때문에 이것을 복구하는 목적으로 호출
            foreach (Row aRow in Rows)
            {
                int width = 0;
                // The index is advanced inside the loop by the span, so dummy slots to the right
                // of a merged cell are never visited separately.
                for (int i = 0; i < aRow.Cells.Count; i++)
                {
                    Cell aCell = aRow.Cells[i] as Cell;
                    int cellWidth = 0;
                    if (aCell != null)
                    {
                        cellWidth = aCell.Size.Width;
                        i += aCell.Colspan - 1;
                        int y = GetLocationY(aCell);
                        aCell.Location = new Point(width, y);
                    }
                    else
                    {
                        // A dummy reached here belongs to a master from a row above. Its master's
                        // width and Colspan advance the position, so every dummy's MasterCellId
                        // must resolve to a cell.
                        Cell targetCell = ((DummyCell)aRow.Cells[i]).MasterCell;
                        cellWidth = targetCell.Size.Width;
                        i += targetCell.Colspan - 1;
                    }
                    width += cellWidth;
                }
            }
        }

        /// <summary>
        /// 셀의 크기르 보정
        /// </summary>
        internal void SetRowHeightAndColumnWidth()
        {
            //셀에서 높이를 구한다.
            List<int> heightList = new List<int>();
            // Derives row heights from cell bottom edges: the distinct Location.Y + Height values
            // are collected, sorted, and successive differences taken. Example: bottoms 40, 100,
            // 100 and 130 give rows 40, 60 and 30. The number of distinct edges must be at least
            // Rows.Count; any extra edges are ignored.
            foreach (Row aRow in Rows)
            {
                foreach (CellBase aCellBase in aRow.Cells)
                {
                    Cell aCell = aCellBase as Cell;
                    if (aCell != null)
                    {
                        int value = aCell.Location.Y + aCell.Size.Height;

                        if (!heightList.Contains(value))
                        {
                            heightList.Add(value);
                        }
                    }
                }
            }

            //마지막 셀에 높이값을 취득
            heightList.Sort();
            // The first row's height is its bottom edge itself, which assumes the cells start at Y
            // 0.
            for (int i = 0; i < Rows.Count; i++)
            {
                Row row = Rows[i];
                if (i == 0)
                {
                    row.Height = heightList[i];
                }
                else
                {
                    row.Height = heightList[i] - heightList[i - 1];
                }
            }

            //셀에서 폭을 구한다.
            List<int> widthList = new List<int>();
            // Column widths follow the same rule from the right edges, Location.X + Width, taken
            // column by column.
            foreach (Column aColumn in Columns)
            {
                foreach (CellBase aCellBase in aColumn.Cells)
                {
                    Cell aCell = aCellBase as Cell;
                    if (aCell != null)
                    {
                        int value = aCell.Location.X + aCell.Size.Width;

                        if (!widthList.Contains(value))
                        {
                            widthList.Add(value);
                        }
                    }
                }
            }

            //마지막 컬럼 폭을 획득
            widthList.Sort();
            for (int i = 0; i < Columns.Count; i++)
            {
                Column column = Columns[i];
                if (i == 0)
                {
                    column.Width = widthList[i];
                }
                else
                {
                    column.Width = widthList[i] - widthList[i - 1];
                }
            }
        }

        /// <summary>
        /// 대상 셀의 Temp Y 좌표를 취득
        /// </summary>
        /// <param name="targetCell">대상 셀</param>
        /// <returns>셀을 표시하는 행렬 의 취합된 길이</returns>
        public int GetLocationY(Cell targetCell)
        {
            // Y of a cell is the sum of the heights met walking down its column from row 0,
            // jumping over each span so a merged cell is added once. Example: a column of A (50
            // high, Rowspan 2), its dummy, then B gives B a Y of 50.
            int result = 0;
            Point targetCellPoint = GetCellPoint(targetCell);
            for (int i = 0; i < targetCellPoint.Y; i++)
            {
                Cell aCell = Columns[targetCellPoint.X].Cells[i] as Cell;
                int height = 0;
                if (aCell != null)
                {
                    height = aCell.Size.Height;
                    i += aCell.Rowspan - 1;
                }
                else
                {
                    // A dummy here belongs to a master in another column; that master's height and
                    // Rowspan are used.
                    Cell targetCell2 = ((DummyCell)Columns[targetCellPoint.X].Cells[i]).MasterCell;
                    height = targetCell2.Size.Height;
                    i += targetCell2.Rowspan - 1;
                }
                result += height;
            }

            return result;
        }

        //헤더 셀의 문제 수정(20111205)
        /// <summary>
        /// DESIGN 모드의 Shift 또는 Control + Shift + 마우스로 셀의 영역을 복수로 선택시 셀의 이동이 있을때 
        /// 그 가능성 여부를 최대,최소 좌표계산으로 판단하여 정수값을 반환
        /// </summary>
        /// <param name="moveInterval">이동값</param>
        /// <returns>판단된 최대,최소값</returns>
        public int GetMovableSelectedColumnMaximumAndMinimum(int moveInterval)
        {
            // Clamps a horizontal drag amount for the selected cells, returning at the first cell
            // that needs it. Moving left, a cell that would drop below 10 wide gives 10 - its
            // width, which leaves it exactly 10 wide; example: width 40 and interval -35 give -30.
            // Moving right, or by zero, a cell with no right neighbour gives 0. If the new right
            // edge would pass 10 short of the neighbour's right edge, the neighbour's width - 10
            // is returned. Otherwise the amount is unchanged.
            for (int i = 0; i < SelectedCellList.Count; i++)
            {
                int sCellX = SelectedCellList[i].Location.X + SelectedCellList[i].Size.Width;

                if (moveInterval < 0)//마우스를 좌측으로 이동 시
                {
                    if (SelectedCellList[i].Size.Width + moveInterval < 10) //(SelectedCellList[i].Size.Width + _rightMoveWidth) : (Interval 값)
                    {
                        return 10 - SelectedCellList[i].Size.Width; //10 - (SelectedCellList[i].Size.Width)(셀 크기) : (Interval 값)
                    }
                }
                else//마우스를 우측으로 이동 시
                {
                    //셀 옆에 어떤 셀이 있는지 판단한다.
                    Cell rightCell = GetDirectionOfCell(SelectedCellList[i], "right");
                    // Any selected cell without a right neighbour stops the whole move.
                    if (rightCell == null) { return 0; }
                    if ((sCellX + moveInterval) > rightCell.Location.X + rightCell.Size.Width - 10)
                    {
                        return rightCell.Size.Width - 10;
                    }
                }
            }
            return moveInterval;
        }

        /// <summary>
        /// DESIGN 모드의 Shift 또는 Control + Shift + 마우스로 셀의 영역을 복수로 선택시 셀의 이동이 있을때 
        /// 그 가능성 여부를 최대,최소 좌표계산으로 판단하여 정수값을 반환
        /// </summary>
        /// <param name="moveInterval">이동값</param>
        /// <returns>판단된 최대,최소값</returns>
        public int GetMovableSelectedRowMaximumAndMinimum(int moveInterval)
        {
            // Vertical counterpart. Moving up keeps every cell at least 10 high. Moving down
            // returns 0 without a neighbour below, or the neighbour's height - 10 when the bottom
            // would pass 10 above the neighbour's bottom. Example: a 60-high cell with a 50-high
            // cell directly below and interval 45 gives 40.
            for (int i = 0; i < SelectedCellList.Count; i++)
            {
                int sCellY = SelectedCellList[i].Location.Y + SelectedCellList[i].Size.Height;

                if (moveInterval < 0)//마우스를 위쪽으로 이동 시  
                {
                    if (SelectedCellList[i].Size.Height + moveInterval < 10) //(SelectedCellList[i].Size.Height + _downMoveHeight) : (mouseMove 값)
                    {
                        return 10 - SelectedCellList[i].Size.Height; //10 - SelectedCellList[i].Size.Height(셀 크기) : (mouseMove 값)
                    }
                }
                else//마우스를 아래로 이동 시
                {
                    Cell nextCell = GetDirectionOfCell(SelectedCellList[i], "bottom");
                    if (nextCell == null) { return 0; }
                    if ((sCellY + moveInterval) > nextCell.Location.Y + nextCell.Size.Height - 10)
                    {
                        return nextCell.Size.Height - 10;
                    }
                }
            }

            return moveInterval;
        }

        /// <summary>
        /// 선택된 셀에 대하여 수직이동을 수행 할 수 있는지 여부를 체크하기 위해
        /// </summary>
        /// <returns></returns>
        public bool IsMovableOfSelectedColumn(List<Cell> selectedNowCellList = null)
        {
            // With no argument the live SelectedCellList is used. Returns true at once when the
            // cells differ in X or width. Otherwise it compares the rows the cells cover with the
            // rows covered by their right neighbours, followed downward. It returns true when the
            // counts differ or a neighbour row is not covered, and false for an empty list or
            // matching rows.
            List<Cell> aSelectedCellList = new List<Cell>();
            //ArrowKeySeletedMove에 대하여 이동이 가능한지 미리 체크를 위함
            if (selectedNowCellList == null)
            {
                aSelectedCellList = SelectedCellList;
            }
            else
            {
                aSelectedCellList = selectedNowCellList;
            }

            // Example: one cell over rows 0–1 whose right neighbour also covers rows 0–1 gives
            // both lists {0, 1} and returns false.
            if (aSelectedCellList.Count > 0)
            {
                int X = aSelectedCellList[0].Location.X;
                int width = aSelectedCellList[0].Size.Width;

                List<int> srcNumbers = new List<int>();
                List<int> dstNumbers = new List<int>();

                Cell baseCell = null;
                for (int i = 0; i < aSelectedCellList.Count; i++)
                {
                    if (i != 0)
                    {
                        if (X != aSelectedCellList[i].Location.X || width != aSelectedCellList[i].Size.Width)
                        {
                            return true;
                        }
                    }

                    // Each cell contributes its first row and then one entry for every further row
                    // of its span.
                    dstNumbers.Add(GetCellPoint(aSelectedCellList[i]).Y);
                    for (int j = 1; j < aSelectedCellList[i].Rowspan; j++)
                    {
                        dstNumbers.Add(dstNumbers[dstNumbers.Count - 1] + 1);
                    }

                    // baseCell survives across the outer loop, so a neighbour shared by two
                    // selected cells is counted only once.
                    Cell nextCell = GetDirectionOfCell(aSelectedCellList[i], "right");

                    for (int j = 0; j < aSelectedCellList[i].Rowspan; j++)
                    {
                        if (nextCell == null)
                        {
                            break;
                        }

                        if (baseCell != nextCell)
                        {
                            baseCell = nextCell;

                            srcNumbers.Add(GetCellPoint(baseCell).Y);
                            for (int k = 1; k < baseCell.Rowspan; k++)
                            {
                                srcNumbers.Add(srcNumbers[srcNumbers.Count - 1] + 1);
                                j++;
                            }
                        }

                        nextCell = GetDirectionOfCell(baseCell, "bottom");
                    }
                }

                // A count mismatch means the neighbours' rows and the selected rows do not line up
                // one to one.
                if (dstNumbers.Count != srcNumbers.Count)
                {
                    return true;
                }

                for (int i = 0; i < srcNumbers.Count; i++)
                {
                    if (!dstNumbers.Contains(srcNumbers[i]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 선택된 셀에 대하여 수평 이동을 수행 할 수 있는지 여부를 체크
        /// </summary>
        /// <returns></returns>
        public bool IsMovableOfSelectedRow(List<Cell> selectedNowCellList = null)
        {
            // Row counterpart: cells must share Y and height, and their covered columns are
            // compared with those of the cells below, followed to the right.
            List<Cell> aSelectedCellList = new List<Cell>();
            //ArrowKeySeletedMove에 대하여 이동이 가능한지 미리 체크를 위함
            if (selectedNowCellList == null)
            {
                aSelectedCellList = SelectedCellList;
            }
            else
            {
                aSelectedCellList = selectedNowCellList;
            }

            if (aSelectedCellList.Count > 0)
            {
                int Y = aSelectedCellList[0].Location.Y;
                int height = aSelectedCellList[0].Size.Height;

                List<int> srcNumbers = new List<int>();
                List<int> dstNumbers = new List<int>();

                Cell baseCell = null;
                for (int i = 0; i < aSelectedCellList.Count; i++)
                {
                    if (i != 0)
                    {
                        if (Y != aSelectedCellList[i].Location.Y || height != aSelectedCellList[i].Size.Height)
                        {
                            return true;
                        }
                    }

                    // Each cell contributes its first column and one entry for every further
                    // column of its span.
                    dstNumbers.Add(GetCellPoint(aSelectedCellList[i]).X);
                    //셀이 병합되는 상태를 체크 하기 위한 코드
                    for (int j = 1; j < aSelectedCellList[i].Colspan; j++)
                    {
                        dstNumbers.Add(dstNumbers[dstNumbers.Count - 1] + 1);
                    }

                    Cell nextCell = GetDirectionOfCell(aSelectedCellList[i], "bottom");

                    for (int j = 0; j < aSelectedCellList[i].Colspan; j++)
                    {
                        if (nextCell == null)
                        {
                            break;
                        }

                        if (baseCell != nextCell)
                        {
                            baseCell = nextCell;

                            srcNumbers.Add(GetCellPoint(baseCell).X);
                            for (int k = 1; k < baseCell.Colspan; k++)
                            {
                                srcNumbers.Add(srcNumbers[srcNumbers.Count - 1] + 1);
                                j++;
                            }
                        }

                        nextCell = GetDirectionOfCell(baseCell, "right");
                    }
                }

                if (srcNumbers.Count != dstNumbers.Count)
                {
                    return true;
                }

                for (int i = 0; i < srcNumbers.Count; i++)
                {
                    if (!dstNumbers.Contains(srcNumbers[i]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 셀들에 중 선택되지 않은 셀이 있는지 체크
        /// </summary>
        /// <returns></returns>
        public bool IsSelectRangeInNonSelectedCell()
        {
            // Scans the bounding box from SelectedMin to SelectedMax. A slot whose content cell,
            // or a dummy's master, is not selected sets the result. It needs at least one selected
            // cell, since an empty selection gives bounds of -1.
            bool bContent = false;
            for (int i = SelectedMin.Y; i <= SelectedMax.Y; i++)
            {
                for (int j = SelectedMin.X; j <= SelectedMax.X; j++)
                {
                    Cell aCell = Rows[i].Cells[j] as Cell;
                    if (aCell == null)
                    {
                        aCell = (Rows[i].Cells[j] as DummyCell).MasterCell;
                    }
                    if (!_selectedCellList.Contains(aCell))
                    {
                        bContent = true;
                        break;
                    }
                }
            }
            return bContent;
        }

        /// <summary>
        /// Columns에 속한 셀들의 ParentElement를 같은 인덱스의 Row로 설정한다.
        /// </summary>
        public void SetRowsColumnParentElement()
        {
            // Sets every Columns[c].Cells[i].ParentElement to Rows[i]. This is needed after
            // SetRows, because GetCellPoint finds a cell's row through ParentElement. Every column
            // must have Rows.Count slots.
            for (int i = 0; i < Rows.Count; i++)
            {
                Row aRow = Rows[i];
                foreach (Column aColumn in Columns)
                {
                    aColumn.Cells[i].ParentElement = aRow;
                }
            }
        }

        private void FindGetLineOver(Point mousePoint)
        {
            // Finds the border under the pointer by scanning content cells row by row; the first
            // hit sets the hover state and _selectLineCell. On a miss the hover flag and position
            // are cleared, but _selectLineCell keeps its previous value.
            _isLineMouseOver = false;
            _selectedLinePosition = LinePosition.None;

            for (int i = 0; i < Rows.Count; i++)
            {
                for (int j = 0; j < Columns.Count; j++)
                {
                    Cell aCell = Rows[i].Cells[j] as Cell;
                    if (aCell != null)
                    {
                        //마우스 선택 마커 범위 계산후 일치 여부를 판단함.

                        //Left Line
                        Rectangle rect = new Rectangle(aCell.Location.X - 5, aCell.Location.Y, (int)aCell.LeftLine.LineWidth + 10, aCell.Size.Height);
                        // Each test band runs from 5 units before the line to 5 past its width,
                        // truncated to an int. A left border counts only in column 0; interior
                        // borders are found as the right border of the cell before them.
                        if (j == 0 && rect.Contains(mousePoint))
                        {
                            _isLineMouseOver = true;
                            _selectedLinePosition = LinePosition.Left;
                            _selectLineCell = aCell;
                            return;
                        }

                        //Right Line
                        rect = new Rectangle(aCell.Location.X + aCell.Size.Width - 5, aCell.Location.Y, (int)aCell.RightLine.LineWidth + 10, aCell.Size.Height);
                        // Right borders are tested for every cell, so the shared edge between two
                        // columns is found as the left cell's right border.
                        if (rect.Contains(mousePoint))
                        {
                            _isLineMouseOver = true;
                            _selectedLinePosition = LinePosition.Right;
                            _selectLineCell = aCell;
                            return;
                        }

                        //Top Line
                        rect = new Rectangle(aCell.Location.X, aCell.Location.Y - 5, aCell.Size.Width, (int)aCell.TopLine.LineWidth + 10);
                        // Top borders count only in row 0; interior horizontal edges are found as
                        // the bottom border of the cell above.
                        if (i == 0 && rect.Contains(mousePoint))
                        {
                            _isLineMouseOver = true;
                            _selectedLinePosition = LinePosition.Top;
                            _selectLineCell = aCell;
                            return;
                        }

                        //Bottom Line
                        rect = new Rectangle(aCell.Location.X, aCell.Location.Y + aCell.Size.Height - 5, aCell.Size.Width, (int)aCell.BottomLine.LineWidth + 10);
                        if (rect.Contains(mousePoint))
                        {
                            _isLineMouseOver = true;
                            _selectedLinePosition = LinePosition.Bottom;
                            _selectLineCell = aCell;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 테이블 컨트롤 내부의 Rows 객체와 Rows에 속한 Cells 객체를 HDD 컨트롤인지 체크 하여 Update 표시를 수행 할 함수
        /// </summary>
        /// <param name="controlArea">테이블 컨트롤의 표시 영역</param>
        /// <param name="g">표시 객체</param>
        /// <param name="bDrawValueOnly">값만 Update 표시 하는 것인지 여부</param>
        /// <param name="hddControl">입력 컨트롤 여부</param>
        private void DrawShape(Rectangle controlArea, MillimeterGraphics g, bool bDrawValueOnly = false, bool hddControl = false)
        {
            //테이블 컨트롤 배경색 표시 조건 추가
            if (BackgroundColorVisible && !bDrawValueOnly && !hddControl)
            {
                // Drawing order matters. The optional background fill is painted first, then every
                // row's background pass, then every row's border pass, so no row's background
                // covers a border drawn earlier. The outer border and the error frames go on top.
                using (SolidBrush tempSolidBrush = new SolidBrush(BackgroundColor))
                {
                    g.FillRectangle(tempSolidBrush, controlArea);
                }
            }

            // In design mode rows use their design-view passes whatever hddControl says. Outside
            // it, value-only drawing calls UpdateViewValue instead of the background pass.
            foreach (Row aRow in Rows)
            {
                if (!IsDesignMode)
                {
                    if (hddControl)
                    {
                        aRow.UpdateViewValue(g, bDrawValueOnly);
                    }
                    else
                    {
                        aRow.UpdateOrderView(g, DrawingOrderType.Background, bDrawValueOnly);
                    }
                }
                else
                {
                    aRow.UpdateOrderDesignView(g, DrawingOrderType.Background);
                }
            }

            // The border pass is skipped in value-only drawing outside design mode.
            foreach (Row aRow in Rows)
            {
                if (!IsDesignMode)
                {
                    if (!hddControl)
                    {
                        aRow.UpdateOrderView(g, DrawingOrderType.Border, bDrawValueOnly);
                    }
                }
                else
                {
                    aRow.UpdateOrderDesignView(g, DrawingOrderType.Border);
                }
            }

            // The outer border is drawn whenever BorderVisible is set, value-only drawing
            // included. Its width converts points to pixels.
            if (BorderVisible)
            {
                using (Pen borderPen = new Pen(BorderColor))
                {
                    borderPen.DashStyle = (DashStyle)BorderDashStyle;//BorderColor
                    borderPen.Width = Unit.Pt2Pixel(BorderWidth);
                    g.DrawRectangle(borderPen, controlArea);
                }
            }

            //필수 입력 오류가 있는 셀의 영역을 표시
            foreach (Row aRow in Rows)
            {
                // Each content cell reporting a required-input error gets a red frame drawn over
                // everything else.
                foreach (CellBase aCellBase in aRow.Cells)
                {
                    Cell aCell = aCellBase as Cell;
                    if (aCell != null && aCell.GetRequiredError())
                    {
                        DrawRequiredErrorArea(g, aCell);
                    }
                }
            }
        }

        private float GetCellMaxLineWidth(Cell cell)
        {
            // The largest of the four line widths, or 0 when none is positive.
            float maxLineWidth = 0f;

            if (cell.LeftLineWidth > maxLineWidth)
            {
                maxLineWidth = cell.LeftLineWidth;
            }

            if (cell.TopLineWidth > maxLineWidth)
            {
                maxLineWidth = cell.TopLineWidth;
            }

            if (cell.RightLineWidth > maxLineWidth)
            {
                maxLineWidth = cell.RightLineWidth;
            }

            if (cell.BottomLineWidth > maxLineWidth)
            {
                maxLineWidth = cell.BottomLineWidth;
            }

            return maxLineWidth;
        }

        private void DrawRequiredErrorArea(MillimeterGraphics g, Cell cell)
        {
            // The red pen is as thick as the cell's thickest line and traces the cell's absolute
            // bounds.
            using (Pen penIcon = new Pen(Color.Red))
            {
                penIcon.Width = Unit.Pt2Pixel(GetCellMaxLineWidth(cell));
                g.DrawRectangle(penIcon, new Rectangle(cell.AbsoluteLocation, cell.Size));
            }
        }

        private void SelectedCellFillRectangle(MillimeterGraphics g)
        {
            // If any selected cell is no longer in its row (X == -1), the ranges are cleared and
            // the list is rebuilt, which leaves it empty. The break right after the rebuild stops
            // enumerating the list that was just changed.
            foreach (Cell aCell in _selectedCellList)
            {
                if (GetCellPoint(aCell).X == -1)
                {
                    _selectedInfoList.Clear();
                    SetSelectedCellList();
                    break;
                }
            }

            // Each selected cell is filled with a translucent blue of alpha 80 over its absolute
            // bounds, so its contents stay visible.
            foreach (Cell aCell in _selectedCellList)
            {
                using (SolidBrush selectedCellBackColor = new SolidBrush(Color.FromArgb(80, 0, 0, 255)))
                {
                    g.FillRectangle(selectedCellBackColor, new Rectangle(aCell.AbsoluteLocation, aCell.Size));
                }
            }
        }

        public Cell GetTargetCell(Point mousePoint)
        {
            // Hit-tests content cells in table-relative coordinates. Dummy slots are skipped, so a
            // point over a merged area resolves to its master. The scan runs to the end, so on
            // overlap the last matching cell in row order wins; null when none matches.
            Cell result = null;
            foreach (Row aRow in Rows)
            {
                foreach (CellBase aCellBase in aRow.Cells)
                {
                    Cell aCell = aCellBase as Cell;
                    if (aCell != null && PointInCell(aCell, mousePoint))
                    {
                        result = aCell;
                    }
                }
            }

            return result;
        }

        private bool PointInCell(Cell cell, Point mousePoint)
        {
            // Rectangle.Contains excludes the right and bottom edges, so a point on a shared edge
            // belongs to the next cell.
            Rectangle rect = new Rectangle(cell.Location, cell.Size);
            return rect.Contains(mousePoint);
        }

        /// <summary>
        /// DummyCell의 MasterCellId를 이용하여 DummyCell의 MasterCell을 설정합니다.
        /// </summary>
        public void SetMasterCellOfDummyCell()
        {
            // Re-links every dummy to the content cell whose Id equals its MasterCellId. An id
            // with no match leaves MasterCell null.
            foreach (Row aRow in Rows)
            {
                foreach (CellBase aCellBase in aRow.Cells)
                {
                    DummyCell aDummyCell = aCellBase as DummyCell;
                    if (aDummyCell != null)
                    {
                        aDummyCell.MasterCell = FindCell(aDummyCell.MasterCellId);
                    }
                }
            }
        }

        /// <summary>
        /// 테이블 컨트롤 모든 행과 열에서 Id와 매칭되는 셀을 찾는다.
        /// DummyCell의 MasterCell설정에 사용하거나 선택된 DummyCell의 마스터 셀이 어야 하는 셀을 찾을때 사용한다.
        /// 
        /// </summary>
        /// <param name="id">찾고자 하는 Cell의 Id</param>
        /// <returns>Id에 매칭되는 셀</returns>
        internal Cell FindCell(string id)
        {
            // Linear search over all rows returning the first content cell with an equal Id, or
            // null. Each content cell's Id must be non-null, because Equals is called on it.
            foreach (Row aRow in Rows)
            {
                foreach (CellBase aCellBase in aRow.Cells)
                {
                    Cell aCell = aCellBase as Cell;
                    if (aCell != null && aCell.Id.Equals(id))
                    {
                        return aCell;
                    }
                }
            }

            return null;
        }
    }
}
