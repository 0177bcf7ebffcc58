/*
 * Turns one table cell into a Cell XML element: its position, size, the style of its four borders
 * and two diagonals, and its background become attributes, and its contained controls become child
 * elements. Four text control types go to ExportControlText, which converts them directly. Every
 * other child goes to ExportPage together with an offset built from the cell's own location. A
 * cell with no children gets a default blank text element. All elements are created from the
 * XmlDoc held by the shared ExportState, so the result belongs to that document and can be
 * appended to it.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Export.Document.Controls.Text;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Export.Document.Controls.Table {
	internal class ExportControlTableCell {
		#region 成員變數
		/// <summary>
		/// Shared export context: every element here is created through its XmlDoc, and the same
		/// instance is passed on to each child exporter.
		/// </summary>
		private ExportState _expState = null;
		#endregion

		public ExportControlTableCell(ExportState expState) {
			this._expState = expState;
		}

		/// <summary>
		/// x and y are an outer offset used only for non-text children; a null cell yields null
		/// instead of an element.
		/// </summary>
		public XmlElement Export(int x, int y, Base.Controls.TableInnerType.Cell control) {
			XmlElement cellControl = null;
			if (control != null) {
				cellControl = this._expState.XmlDoc.CreateElement(string.Empty, "Cell", string.Empty);
				//Location And Size
				int controlLocationX = control.Location.X;
				int controlLocationY = control.Location.Y;
				int controlSizeWidth = control.Size.Width;
				int controlSizeHeight = control.Size.Height;
				cellControl.SetAttribute("X1", Convert.ToString(controlLocationX));
				cellControl.SetAttribute("Y1", Convert.ToString(controlLocationY));
				cellControl.SetAttribute("Width", Convert.ToString(controlSizeWidth));
				cellControl.SetAttribute("Height", Convert.ToString(controlSizeHeight));
				cellControl.SetAttribute("LeftLineStyle", TransferValue.TransferLineStyle(control.LeftLineVisible, control.LeftLineDashStyle));
				cellControl.SetAttribute("LeftLineWidth", TransferValue.TransferLineWidth(control.LeftLineWidth));
				cellControl.SetAttribute("LeftLineColor", TransferValue.TransferColor(control.LeftLineColor));
				cellControl.SetAttribute("TopLineStyle", TransferValue.TransferLineStyle(control.TopLineVisible, control.TopLineDashStyle));
				cellControl.SetAttribute("TopLineWidth", TransferValue.TransferLineWidth(control.TopLineWidth));
				cellControl.SetAttribute("TopLineColor", TransferValue.TransferColor(control.TopLineColor));
				cellControl.SetAttribute("RightLineStyle", TransferValue.TransferLineStyle(control.RightLineVisible, control.RightLineDashStyle));
				cellControl.SetAttribute("RightLineWidth", TransferValue.TransferLineWidth(control.RightLineWidth));
				cellControl.SetAttribute("RightLineColor", TransferValue.TransferColor(control.RightLineColor));
				cellControl.SetAttribute("BottomLineStyle", TransferValue.TransferLineStyle(control.BottomLineVisible, control.BottomLineDashStyle));
				cellControl.SetAttribute("BottomLineWidth", TransferValue.TransferLineWidth(control.BottomLineWidth));
				cellControl.SetAttribute("BottomLineColor", TransferValue.TransferColor(control.BottomLineColor));
				cellControl.SetAttribute("FDiagonalLineStyle", TransferValue.TransferLineStyle(control.DiagonalLeftLineVisible, control.DiagonalLeftLineDashStyle));
				cellControl.SetAttribute("FDiagonalLineWidth", TransferValue.TransferLineWidth(control.DiagonalLeftLineWidth));
				cellControl.SetAttribute("FDiagonalLineColor", TransferValue.TransferColor(control.DiagonalLeftLineColor));
				cellControl.SetAttribute("BDiagonalLineStyle", TransferValue.TransferLineStyle(control.DiagonalRightLineVisible, control.DiagonalRightLineDashStyle));
				cellControl.SetAttribute("BDiagonalLineWidth", TransferValue.TransferLineWidth(control.DiagonalRightLineWidth));
				cellControl.SetAttribute("BDiagonalLineColor", TransferValue.TransferColor(control.DiagonalRightLineColor));
				cellControl.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				cellControl.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
				// Fill and picture settings are not taken from the cell: each cell is written with
				// no fill and with zero picture id and area.
				cellControl.SetAttribute("FillStyle", "None");
				cellControl.SetAttribute("PictureID", "0");
				cellControl.SetAttribute("PictrueAreaLeft", "0");
				cellControl.SetAttribute("PictrueAreaTop", "0");
				cellControl.SetAttribute("PictrueAreaRight", "0");
				cellControl.SetAttribute("PictrueAreaBottom", "0");
				// An empty cell still receives content, the blank text from DefaultText, while for
				// a non-empty cell any child whose export returns null is simply left out.
				if (control.ControlList.Count > 0) {
					foreach (ControlBase controlItem in control.ControlList) {
						// Matching is by exact, case-sensitive ControlType string; text children
						// keep their own coordinates and are not offset.
						if (controlItem.ControlType.Equals("InlineLabel") || controlItem.ControlType.Equals("InlineTextEdit")
							|| controlItem.ControlType.Equals("TextContents") || controlItem.ControlType.Equals("MultilineTextEdit")) {
							ExportControlText expText = new ExportControlText(this._expState);
							XmlElement cellItem = expText.Export(controlItem);
							if (cellItem != null) {
								cellControl.AppendChild(cellItem);
							}
						} else {
							ExportPage expPage = new ExportPage(this._expState);
							// Non-text children get the cell's location added to the outer offset,
							// e.g. x=100, y=50 and a cell at (20,10) give (120,60) for the child.
							int expX = x + controlLocationX;
							int expY = y + controlLocationY;
							XmlElement cellItem = expPage.Exprot(expX, expY, controlItem);
							if (cellItem != null) {
								cellControl.AppendChild(cellItem);
							}
						}
					}
				} else {
					ExportControlText expText = new ExportControlText(this._expState);
					XmlElement cellItem = expText.DefaultText();
					if (cellItem != null) {
						cellControl.AppendChild(cellItem);
					}
				}
			}
			return cellControl;
		}
	}
}
