/*
 * Models one table row read from a row XML element. InitializeObject copies the row's attributes
 * onto its properties, then creates a cell for each child cell element through
 * CellBase.CreateCell, parenting each cell to the row before initializing it. The drawing passes
 * forward to every cell in list order. SetRowHeight stores the height and resizes each real cell.
 * A placeholder cell instead lengthens its master cell when both share a column, so vertically
 * merged cells grow with the rows they span.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    /// <summary>
    /// view에서 사용하는 table control에서 row element를 선언한 class.
    /// </summary>
    [ElementName("row")]
    public class Row : ViewElementBase
    {
        /// <summary>
        /// The Height setter only stores this value; SetRowHeight also resizes the cells.
        /// </summary>
        private int _height;
        private List<CellBase> _cells = new List<CellBase>();
		
		public Row()
		{
			
		}

        public override void InitializeObject(XmlElement rowElement)
        {
            foreach (XmlAttribute attribute in rowElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            foreach (XmlNode node in rowElement.SelectNodes("cell"))
            {
                XmlElement cellElement = node as XmlElement;
                if (cellElement != null)
                {
                    // The cell-type attribute picks the concrete class, for example "DummyCell".
                    CellBase cell = CellBase.CreateCell(cellElement.GetAttribute("cell-type"));
                    // The parent must be set before InitializeObject, because a DummyCell finds
                    // its master through ParentElement.ParentElement while its attributes are
                    // applied.
                    cell.ParentElement = this;
                    cell.InitializeObject(cellElement);

                    this.Cells.Add(cell);
                }
            }
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            foreach (CellBase cell in this.Cells)
            {
                cell.UpdateViewValue(g, bDrawValueOnly);
            }
        }

        public override void UpdateOrderView(MillimeterGraphics g, DrawingOrderType drawingOrderType, bool bDrawValueOnly = false)
        {
            foreach (CellBase cell in this.Cells)
            {
                cell.UpdateOrderView(g, drawingOrderType, bDrawValueOnly);
            }
        }

        public override void UpdateOrderDesignView(MillimeterGraphics g, DrawingOrderType drawingOrderType)
        {
            foreach (CellBase cell in this.Cells)
            {
                cell.UpdateOrderDesignView(g, drawingOrderType);
            }
        }
        
        /// <summary>
        /// row의 세로 크기를 밀리미터 단위로 얻어오거나 설정한다.
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [AttributeName("height")]
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Row가 가지고 있는 Cell객체 목록을 얻는다.
        /// </summary>
        [Browsable(false)]
        [IterativeElement(true)]
        [ElementName("cell")]
        public List<CellBase> Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        /// <summary>
        /// Row가 그려져 있는 Absolute 위치를 얻는다.
        /// </summary>
        /// <param name="offsetPosition">셀의 오프셋 위치</param>
        /// <returns>셀의 위치</returns>
        public Point GetAbsoluteParentPosition(Point offsetPosition)
        {
            // Returns Point.Empty when the row isn't directly under a TableLayout. Otherwise it
            // adds the offset to the table's absolute location, e.g. a table at (10,20) with
            // offset (3,4) gives (13,24).
            TableLayout tableLayout = this.ParentElement as TableLayout;
            if (tableLayout == null)
            {
                return Point.Empty ;
            }

            // Point is a struct, so Offset changes only this local copy, not the table's location.
            Point parentPos = tableLayout.AbsoluteLocation;
            parentPos.Offset(offsetPosition);

            return parentPos;
        }

        /// <summary>
        /// 행의 크기를 밀리 미터 단위로 설정한다.
        /// </summary>
        /// <param name="height">셀의 밀리 미터 단위 크기</param>
        internal void SetRowHeight(int height)
        {
            _height = height;

            foreach (CellBase cell in Cells)
            {
                Cell realCell = cell as Cell;

                if (realCell != null)
                {
                    // Only the height changes; the width stays as the column set it.
                    realCell.Size = new System.Drawing.Size(realCell.Size.Width, height);
                }
                else
                {
                    // Any cell that isn't a Cell is taken as a DummyCell. Its master grows by this
                    // row's height only when the placeholder sits in the master's column, e.g. a
                    // master 10 high spanning into a row of height 8 becomes 18.
                    DummyCell dummycell = cell as DummyCell;

                    if (dummycell.ParentColumn.Equals(dummycell.MasterCell.ParentColumn))
                    {
                        dummycell.MasterCell.Size = new System.Drawing.Size(dummycell.MasterCell.Size.Width, dummycell.MasterCell.Size.Height + height); 
                    }
                }
            }
        }
    }
}
