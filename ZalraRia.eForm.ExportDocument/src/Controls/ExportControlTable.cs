/*
 * Turns a TableLayout control into a "Table" XML element holding its position, size, border
 * attributes and square corners. It then appends one child per cell produced by
 * ExportControlTableCell, which receives the table's absolute top-left corner. Any other control
 * type yields null.
 */
using System.Xml;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Export.Document.Controls.Table;

namespace ZalraRia.eForm.Export.Document.Controls
{
	/// <summary>
	/// 表格的匯出格式定义類別
	/// </summary>
	internal class ExportControlTable
	{
		private ExportState _expState;

		/// <summary>
		/// 初始化執行匯出的元件
		/// </summary>
		public ExportControlTable(ExportState expState)
		{
			_expState = expState;

			_ = _expState;
		}
		/// <summary>
		/// 表格的匯出格式定义
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="control"></param>
		public XmlElement Export(int x, int y, Base.Document.ControlBase control)
		{
			XmlElement xmlShape = null;
			if (control is TableLayout tableLayout)
			{
				xmlShape = _expState.XmlDoc.CreateElement(string.Empty, "Table", string.Empty);
				// Location.Y is added as is here, so a negative Y stays negative in Y1.
				int x1 = tableLayout.Location.X + x;
				int y1 = tableLayout.Location.Y + y;
				int width = tableLayout.Size.Width;
				int height = tableLayout.Size.Height;
				xmlShape.SetAttribute("X1", System.Convert.ToString(x1));
				xmlShape.SetAttribute("Y1", System.Convert.ToString(y1));
				xmlShape.SetAttribute("Width", System.Convert.ToString(width));
				xmlShape.SetAttribute("Height", System.Convert.ToString(height));
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(tableLayout.BorderVisible, tableLayout.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(tableLayout.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(tableLayout.BorderColor));
				xmlShape.SetAttribute("LeftTopRound", "FALSE");
				xmlShape.SetAttribute("RightTopRound", "FALSE");
				xmlShape.SetAttribute("LeftBottomRound", "FALSE");
				xmlShape.SetAttribute("RightBottomRound", "FALSE");

				// Cells are appended row by row in index order; each row uses its own cell count,
				// so rows of different lengths are all exported.
				for (int rowIi = 0; rowIi < tableLayout.Rows.Count; rowIi++)
				{
					for (int columnIi = 0; columnIi < tableLayout.Rows[rowIi].Cells.Count; columnIi++)
					{
						ExportControlTableCell exportCells = new ExportControlTableCell(_expState);
						// Each cell gets the table's absolute X1 and Y1 rather than the caller's x
						// and y. A cell that is not a Cell is passed as null, and a null result is
						// skipped.
						var xmlCell = exportCells.Export(x1, y1, tableLayout.Rows[rowIi].Cells[columnIi] as Cell);
						if (xmlCell != null)
						{
							xmlShape.AppendChild(xmlCell);
						}
					}
				}
			}
			return xmlShape;
		}
	}
}
