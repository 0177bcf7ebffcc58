/*
 * Placeholder cell that fills a grid slot covered by another cell and links to that cell by id.
 * InitializeObject copies every XML attribute onto matching properties through
 * TypeFormattingUtility. Setting MasterCellId then looks up MasterCell in the grandparent
 * TableLayout. When ParentElement is still null, the setter only stores the id, and SetMasterCell
 * has to be called later. The drawing overrides draw nothing.
 */
using System.ComponentModel;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    public class DummyCell : CellBase
    {
        private string _masterCellId = null;
        private Cell _masterCell = null;

        public override void InitializeObject(XmlElement cellElement)
        {
            foreach (XmlAttribute attribute in cellElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {

        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {

        }

        /// <summary>
        /// 해당 값 Master Cell의 Id를 얻는다.
        /// Parent가 없는 상태에서 Setter를 호출하면 Master Cell이 적용되지 않는다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("master-cell-id")]
        public string MasterCellId
        {
            get { return _masterCellId; }
            set
                { 
                    _masterCellId = value;
                    if (ParentElement != null)
                    {
                        SetMasterCell();
                    }   
                }
        }

        public void SetMasterCell()
        {
            // The cell's parent is its row, so the grandparent is expected to be the table. If it
            // isn't a TableLayout, MasterCell keeps its previous value.
            TableLayout tableLayout = ParentElement.ParentElement as TableLayout;
            if (tableLayout != null)
            {
                MasterCell = tableLayout.FindCell(MasterCellId);
            }
        }

        /// <summary>
        /// 가상 셀에 숨겨진 실제 표시될 셀 객체를 얻는다.
        /// </summary>
        public Cell MasterCell
        {
            get { return _masterCell; }
            set { _masterCell = value; }
        }
    }
}
