/*
 * Static helpers that turn control property values into the strings the export XML uses: line
 * styles, widths, RGB colours, back and fill styles, image source kinds, alignments, point values
 * and TRUE/FALSE. Only TransferWordPt reads the static SaveDocumentType, so that field must be set
 * before it is called, and it affects every later call.
 */
using System;
using System.Drawing;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Export.Document.Controls
{
	/// <summary>
	/// 轉換值格式定义類別
	/// </summary>
	internal class TransferValue
	{
		/// <summary>
		/// 儲存的檔案類型。
		/// </summary>
		public static ExportType SaveDocumentType;

		/// <summary>
		/// 轉換線條格式
		/// </summary>
		/// <param name="isLineVlsible"></param>
		/// <param name="penStyle"></param>
		public static string TransferLineStyle(bool isLineVlsible, PenDashStyle penStyle)
		{
			// Starts as "None", which is kept when the line is hidden or the dash style is not one
			// of the five listed.
			string transferString = "None";
			if (isLineVlsible)
			{
				if (penStyle.Equals(PenDashStyle.Solid))
				{
					transferString = "Solid";
				}
				else if (penStyle.Equals(PenDashStyle.Dash))
				{
					transferString = "Dash";
				}
				else if (penStyle.Equals(PenDashStyle.DashDot))
				{
					transferString = "DashDot";
				}
				else if (penStyle.Equals(PenDashStyle.DashDotDot))
				{
					transferString = "DashDotDot";
				}
				else if (penStyle.Equals(PenDashStyle.Dot))
				{
					transferString = "Dot";
				}
			}
			return transferString;
		}

		/// <summary>
		/// 轉換線條粗細格式
		/// </summary>
		/// <param name="value"></param>
		public static string TransferLineWidth(float value)
		{
			// Scales by 100 and rounds with Convert.ToInt32, which rounds halves to even: 1.5
			// gives "150" and 0.125 gives "12".
			return Convert.ToString(Convert.ToInt32(value * 100));
		}

		/// <summary>
		/// 轉換顏色格式
		/// </summary>
		/// <param name="color"></param>
		public static string TransferColor(Color color)
		{
			// Alpha is dropped; opaque red gives "255,0,0".
			return color.R + "," + color.G + "," + color.B;
		}

		/// <summary>
		/// 轉換填色格式
		/// </summary>
		/// <param name="visible"></param>
		public static string TransferFillStyle(bool visible)
		{
			// Returns "None" for both true and false.
			return "None";
		}

		/// <summary>
		/// 轉換底色格式
		/// </summary>
		/// <param name="visible"></param>
		public static string TransferBackStyle(bool visible)
		{
			string transferString = "Transparent";
			if (visible)
			{
				transferString = "Normal";
			}
			return transferString;
		}

		/// <summary>
		/// 轉換圖片位置格式
		/// </summary>
		/// <param name="imageSourceType"></param>
		public static string TransFerImageSourceType(Base.ValueTypes.ImageSourceType imageSourceType)
		{
			// Path gives "Filepath"; every other source type gives "HexString".
			string transferString = "";
			if (imageSourceType.Equals(ImageSourceType.Path))
			{
				transferString = "Filepath";
			}
			else
			{
				transferString = "HexString";
			}
			return transferString;
		}

		/// <summary>
		/// 轉換垂直格式
		/// </summary>
		/// <param name="align"></param>
		/// <returns></returns>
		public static string TransferVerticalAlign(Base.ValueTypes.VerticalAlign align)
		{
			// An unmatched value leaves the empty string.
			string transferString = "";
			if (align.Equals(VerticalAlign.Top))
			{
				transferString = "Top";
			}
			else if (align.Equals(VerticalAlign.Middle))
			{
				// Middle maps to "Center" here, but the horizontal Center below gives "Middle".
				transferString = "Center";
			}
			else if (align.Equals(VerticalAlign.Bottom))
			{
				transferString = "Bottom";
			}
			return transferString;
		}
		/// <summary>
		/// 轉換水平格式
		/// </summary>
		/// <param name="align"></param>
		/// <returns></returns>
		public static string TransferHorizontalAlign(Base.ValueTypes.HorizontalAlign align)
		{
			// Stays empty for values not listed.
			string transferString = "";
			if (align.Equals(HorizontalAlign.Left))
			{
				transferString = "Left";
			}
			else if (align.Equals(HorizontalAlign.Center))
			{
				transferString = "Middle";
			}
			else if (align.Equals(HorizontalAlign.Right))
			{
				transferString = "Right";
			}
			else if (align.Equals(HorizontalAlign.Even))
			{
				// Both Even and Both map to "Equal".
				transferString = "Equal";
			}
			else if (align.Equals(HorizontalAlign.Both))
			{
				transferString = "Equal";
			}
			return transferString;
		}

		/// <summary>
		/// 轉換可匯出到Word上的值。
		/// </summary>
		/// <param name="value"></param>
		public static string TransferWordPt(int value)
		{
			// For Word the offset is -0.09, so 0.09 is added after scaling by 72/254: a value of
			// 254 gives 72.09, rounded to one decimal as "72.1". For a value of 0 or less, the
			// offset itself is returned: "-0.09" for Word and "0" otherwise.
			double wordPtValue = 0;
			if (SaveDocumentType == ExportType.Word)
			{
				wordPtValue = -0.09;
			}
			string returnString = "0";
			if (value > 0)
			{
				returnString = Convert.ToString(Math.Round((Convert.ToDouble(value) / 254) * (72) - wordPtValue, 1));
			}
			else
			{
				returnString = Convert.ToString(wordPtValue);
			}
			return returnString;
		}
		/// <summary>
		/// 轉換可匯出到Pdf上的值。
		/// </summary>
		/// <param name="value"></param>
		public static string TransferPt(int value)
		{
			string returnString = "0";
			if (value > 0)
			{
				// Same scaling without the Word offset: 127 gives "36", and 100 gives 28.346...,
				// written as "28.3". Input of 0 or less stays "0".
				returnString = Convert.ToString(Math.Round((Convert.ToDouble(value) / 254) * (72), 1));
			}
			return returnString;
		}

		/// <summary>
		/// 轉換布林格式
		/// </summary>
		/// <param name="isBool"></param>
		/// <returns></returns>
		public static string TransferBoolean(bool isBool)
		{
			// Upper-case TRUE/FALSE, unlike bool.ToString's "True"/"False".
			string transBoolen = "";
			if (isBool)
			{
				transBoolen = "TRUE";
			}
			else
			{
				transBoolen = "FALSE";
			}
			return transBoolen;
		}
	}
}
