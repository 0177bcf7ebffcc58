/*
 * Builds a "Shape" XML element for one form control. It offsets the control's location by the
 * caller's x and y, then writes position and size. A type-specific overload adds border and
 * background attributes, and any text element produced by ExportControlText is nested inside.
 * Fixed rectangle attributes finish the element. Elements are created from the XmlDocument held by
 * the shared ExportState, so they belong to that document, but the caller must append the returned
 * element itself.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Export.Document.Controls.Text;

namespace ZalraRia.eForm.Export.Document.Controls
{
	/// <summary>
	/// 基礎元件的匯出格式定义類別
	/// </summary>
	internal class ExportControlShape
	{
		/// <summary>
		/// Shared export context; Export takes its XmlDoc to create elements and passes the state
		/// on to ExportControlText.
		/// </summary>
		private ExportState _expState;

		/// <summary>
		/// 初始化執行匯出的元件
		/// </summary>
		public ExportControlShape(ExportState expState)
		{
			_expState = expState;

			_ = _expState;
		}

		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, InlineLabel control)
		{
			// A null control means the caller's as-cast did not match this type, so nothing is
			// written here and the other overloads decide.
			if (control != null)
			{
				// Every overload reads the same border and background properties. A hidden border
				// gives LineStyle "None" whatever the dash style, and a hidden background gives
				// BackStyle "Transparent" while BackColor is still written.
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}
		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, InlineTextEdit control)
		{
			if (control != null)
			{
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}
		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, TextContents control)
		{
			if (control != null)
			{
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}
		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, MultilineTextEdit control)
		{
			if (control != null)
			{
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}
		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, RectangleShape control)
		{
			if (control != null)
			{
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}
		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, CheckBox control)
		{
			if (control != null)
			{
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}
		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="xmlShape"></param>
		/// <param name="control"></param>
		private static void settingAttribute(XmlElement xmlShape, RadioButton control)
		{
			if (control != null)
			{
				xmlShape.SetAttribute("LineStyle", TransferValue.TransferLineStyle(control.BorderVisible, control.BorderDashStyle));
				xmlShape.SetAttribute("LineWidth", TransferValue.TransferLineWidth(control.BorderWidth));
				xmlShape.SetAttribute("LineColor", TransferValue.TransferColor(control.BorderColor));
				xmlShape.SetAttribute("BackStyle", TransferValue.TransferBackStyle(control.BackgroundColorVisible));
				xmlShape.SetAttribute("BackColor", TransferValue.TransferColor(control.BackgroundColor));
			}
		}

		/// <summary>
		/// 基礎元件的匯出格式定义
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="control"></param>
		public XmlElement Export(int x, int y, Base.Document.ControlBase control)
		{
			// An empty prefix and namespace URI give an unqualified Shape element owned by the
			// state's document but not yet attached to it.
			XmlElement xmlShape = _expState.XmlDoc.CreateElement(string.Empty, "Shape", string.Empty);
			// Negative Y values are clamped to 0 before the offset is added, while X is not
			// clamped. For example, location (10, -5) with x = 100 and y = 200 gives X1 = 110 and
			// Y1 = 200.
			var locationY = 0;
			if (control.Location.Y > 0)
			{
				locationY = control.Location.Y;
			}
			int x1 = control.Location.X + x;
			int y1 = locationY + y;
			int width = control.Size.Width;
			int height = control.Size.Height;
			xmlShape.SetAttribute("X1", Convert.ToString(x1));
			xmlShape.SetAttribute("Y1", Convert.ToString(y1));
			// Width and Height come from the control's size and are not offset.
			xmlShape.SetAttribute("Width", Convert.ToString(width));
			xmlShape.SetAttribute("Height", Convert.ToString(height));
			// Each as-cast yields null unless the control is that type, so only matching overloads
			// write. A control of none of these types gets no line or back attributes, and if
			// several matched, the later call overwrites the same attribute names.
			settingAttribute(xmlShape, control as InlineLabel);
			settingAttribute(xmlShape, control as InlineTextEdit);
			settingAttribute(xmlShape, control as TextContents);
			settingAttribute(xmlShape, control as MultilineTextEdit);
			settingAttribute(xmlShape, control as RectangleShape);
			settingAttribute(xmlShape, control as CheckBox);
			settingAttribute(xmlShape, control as RadioButton);
			// A new text exporter is built on each call; its result may be null, in which case the
			// shape gets no content child.
			ExportControlText exportContent = new ExportControlText(_expState);
			XmlElement xmlContent = exportContent.Export(control);
			if (xmlContent != null)
			{
				xmlShape.AppendChild(xmlContent);
			}
			// These four attributes are written with the same values for every control, so every
			// shape is exported as a plain rectangle with no fill, whatever its control type.
			xmlShape.SetAttribute("ShapeType", "Rectangle");
			xmlShape.SetAttribute("RoundRate", "0");
			xmlShape.SetAttribute("FillStyle", "None");
			xmlShape.SetAttribute("FillColor", "255,255,255");
			return xmlShape;
		}
	}
}
