/*
 * Writes a Font element with the name, size and style flags of a System.Drawing.Font, using
 * TRUE/FALSE strings for the flags and a fixed CharSet of 1. The element is created in the given
 * document but left for the caller to append.
 */
using System;
using System.Drawing;
using System.Xml;

namespace ZalraRia.eForm.Export.Document.Controls.Text
{
	/// <summary>
	/// 文字類元件匯出的字型格式定义
	/// </summary>
	class ExportControlTextFont
	{
		/// <summary>
		/// 欲匯出的XML結構
		/// </summary>
		private XmlDocument _xmlDoc;
		/// <summary>
		/// 文字類元件的字型
		/// </summary>
		private Font _font;
		/// <summary>
		/// 文字類元件匯出的字型格式定义。
		/// </summary>
		public ExportControlTextFont(XmlDocument xmlDoc, Font font)
		{
			this._xmlDoc = xmlDoc;
			this._font = font;
		}
		/// <summary>
		/// 匯出文字字型
		/// </summary>
		public XmlElement Export()
		{
			XmlElement xmlContent = _xmlDoc.CreateElement(string.Empty, "Font", string.Empty);
			xmlContent.SetAttribute("Name", _font.Name);
			// Size is written in the font's own unit and is not converted to points.
			xmlContent.SetAttribute("Size", Convert.ToString(_font.Size));
			xmlContent.SetAttribute("Bold", TransferValue.TransferBoolean(_font.Bold));
			xmlContent.SetAttribute("Italic", TransferValue.TransferBoolean(_font.Italic));
			xmlContent.SetAttribute("Underline", TransferValue.TransferBoolean(_font.Underline));
			xmlContent.SetAttribute("Strike", TransferValue.TransferBoolean(_font.Strikeout));
			xmlContent.SetAttribute("CharSet", "1");
			return xmlContent;
		}
	}
}
