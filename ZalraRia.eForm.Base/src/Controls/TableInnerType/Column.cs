using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    /// <summary>
    /// view에서 사용하는 table control에서 column 정보를 선언한 class.
    /// </summary>
    public class Column : ViewElementBase
    {
        private List<CellBase> _cells = new List<CellBase>();

        private int _width = 0;

        public override void InitializeObject(XmlElement columnElement)
        {

        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
           
        }

        /// <summary>
        /// Column이 가지고 있는 Cell객체 목록을 얻는다.
        /// </summary>
        [Browsable(false)]
        public List<CellBase> Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        /// <summary>
        /// Column의 가로 크기를 밀리미터 단위로 얻어오거나 설정한다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("width")]
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 열의 크기를 밀리 미터 단위로 설정한다.
        /// </summary>
        /// <param name="width">셀의 밀리 미터 단위 크기</param>
        internal void SetColumnWidth(int width)
        {
            _width = width;

            // Every entry that is not a Cell is taken to be a DummyCell with MasterCell set.
            foreach (CellBase cell in Cells)
            {
                Cell realCell = cell as Cell;

                if (realCell != null)
                {
                    realCell.Size = new System.Drawing.Size(width, realCell.Size.Height);
                }
                else
                {
                    DummyCell dummycell = cell as DummyCell;

                    // Cells are parented to their Row, so a matching parent means the master spans
                    // this column horizontally. It grows by the full new width, not by the change:
                    // a 30 mm master with this column set to 20 becomes 50 mm.
                    if (dummycell.ParentElement.Equals(dummycell.MasterCell.ParentElement))
                    {
                        dummycell.MasterCell.Size = new System.Drawing.Size(dummycell.MasterCell.Size.Width+width, dummycell.MasterCell.Size.Height); 
                    }
                }
            }
        }
    }
}
