/*
 * Builds Text XML elements for form controls that show text, with the value in a CDATA section, a
 * TextLayout element and a font element carrying the fore color. Export is the entry point: it
 * first writes system-field and transform-field values from the shared ExportState into the
 * control, then dispatches on the control's runtime type to the matching ExportText overload, and
 * returns null for any other type. Check boxes and radio buttons are rendered as a state symbol
 * followed by their label. DefaultText provides a blank text with fixed layout for callers that
 * have no control to export.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Export.Document.Controls.Text {
	internal class ExportControlText {
		#region 成員變數
		/// <summary>
		/// Supplies the XmlDoc that every element is created from, plus the field and format
		/// lookups used before export.
		/// </summary>
		private ExportState _expState = null;
		#endregion

		public ExportControlText(ExportState expState) {
			this._expState = expState;
		}

		/// <summary>
		/// Builds a Text element with an empty CDATA section and a TextLayout of fixed values; no
		/// control data and no font element are involved, and a new element is returned on each
		/// call.
		/// </summary>
		public XmlElement DefaultText() {
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			txtControl.AppendChild(this._expState.XmlDoc.CreateCDataSection(""));
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			// Fixed defaults: left and top alignment, a margin of 3 on each side and word spacing
			// 1, regardless of any cell or control settings.
			txtLayout.SetAttribute("HAlign", "Left");
			txtLayout.SetAttribute("VAlign", "Top");
			txtLayout.SetAttribute("LeftMargin", "3");
			txtLayout.SetAttribute("TopMargin", "3");
			txtLayout.SetAttribute("RightMargin", "3");
			txtLayout.SetAttribute("BottomMargin", "3");
			txtLayout.SetAttribute("WordSpace", "1");
			txtLayout.SetAttribute("LineSpace", "0");
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			return txtControl;
		}

		/// <summary>
		/// Wraps the value in a CDATA section inside a TextValue element, so characters such as
		/// &lt; or &amp; in the value are carried as text rather than as markup.
		/// </summary>
		private XmlElement GetTextValue(string textValue) {
			XmlElement txtValue = this._expState.XmlDoc.CreateElement(string.Empty, "TextValue", string.Empty);
			txtValue.AppendChild(this._expState.XmlDoc.CreateCDataSection(textValue));
			return txtValue;
		}

		/// <summary>
		/// Label export: the value is first run through the state's formatting and written back
		/// into the control's own Value, so the control stays changed after export; since Export
		/// has already applied field values, the formatting works on those. Line spacing is fixed
		/// at 0, while alignment, margins and letter spacing come from the control.
		/// </summary>
		private XmlElement ExportText(InlineLabel control) {
			//Export Text
			control.Value = this._expState.GetValueToFormat(control);
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			// The value is the first child of Text, and every overload keeps the order TextValue,
			// TextLayout, font element.
			txtControl.AppendChild(this.GetTextValue(control.Value));
			//Export TextLayout
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			txtLayout.SetAttribute("HAlign", TransferValue.TransferHorizontalAlign(control.HorizontalAlign));
			txtLayout.SetAttribute("VAlign", TransferValue.TransferVerticalAlign(control.VerticalAlign));
			txtLayout.SetAttribute("LeftMargin", Convert.ToString(control.Margin.Left));
			txtLayout.SetAttribute("TopMargin", Convert.ToString(control.Margin.Top));
			txtLayout.SetAttribute("RightMargin", Convert.ToString(control.Margin.Right));
			txtLayout.SetAttribute("BottomMargin", Convert.ToString(control.Margin.Bottom));
			txtLayout.SetAttribute("WordSpace", TransferValue.TransferWordPt(control.LettersSpace));
			txtLayout.SetAttribute("LineSpace", "0");
			// From WordWrap down to StrikeLineColor, every layout this class builds is written
			// with the same constant values.
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			//Export Font
			ExportControlTextFont font = new ExportControlTextFont(this._expState.XmlDoc, control.Font);
			// The font element is built from the control's Font and then extended, so it ends up
			// after TextValue and TextLayout as the third child of Text.
			XmlElement exportFont = font.Export();
			// ForeColor is set on the font element rather than on TextLayout.
			exportFont.SetAttribute("ForeColor", TransferValue.TransferColor(control.ForeColor));
			txtControl.AppendChild(exportFont);
			return txtControl;
		}

		/// <summary>
		/// Same output shape as the label export, but Value is used as stored, without the
		/// formatting step.
		/// </summary>
		private XmlElement ExportText(InlineTextEdit control) {
			//Export Text
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			txtControl.AppendChild(this.GetTextValue(control.Value));
			//Export TextLayout
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			txtLayout.SetAttribute("HAlign", TransferValue.TransferHorizontalAlign(control.HorizontalAlign));
			txtLayout.SetAttribute("VAlign", TransferValue.TransferVerticalAlign(control.VerticalAlign));
			txtLayout.SetAttribute("LeftMargin", Convert.ToString(control.Margin.Left));
			txtLayout.SetAttribute("TopMargin", Convert.ToString(control.Margin.Top));
			txtLayout.SetAttribute("RightMargin", Convert.ToString(control.Margin.Right));
			txtLayout.SetAttribute("BottomMargin", Convert.ToString(control.Margin.Bottom));
			txtLayout.SetAttribute("WordSpace", TransferValue.TransferWordPt(control.LettersSpace));
			txtLayout.SetAttribute("LineSpace", "0");
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			//Export Font
			ExportControlTextFont font = new ExportControlTextFont(this._expState.XmlDoc, control.Font);
			XmlElement exportFont = font.Export();
			exportFont.SetAttribute("ForeColor", TransferValue.TransferColor(control.ForeColor));
			txtControl.AppendChild(exportFont);
			return txtControl;
		}

		/// <summary>
		/// Differs from the edit export only in taking line spacing from LinesSpace instead of a
		/// fixed 0.
		/// </summary>
		private XmlElement ExportText(TextContents control) {
			//Export Text
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			txtControl.AppendChild(this.GetTextValue(control.Value));
			//Export TextLayout
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			txtLayout.SetAttribute("HAlign", TransferValue.TransferHorizontalAlign(control.HorizontalAlign));
			txtLayout.SetAttribute("VAlign", TransferValue.TransferVerticalAlign(control.VerticalAlign));
			txtLayout.SetAttribute("LeftMargin", Convert.ToString(control.Margin.Left));
			txtLayout.SetAttribute("TopMargin", Convert.ToString(control.Margin.Top));
			txtLayout.SetAttribute("RightMargin", Convert.ToString(control.Margin.Right));
			txtLayout.SetAttribute("BottomMargin", Convert.ToString(control.Margin.Bottom));
			txtLayout.SetAttribute("WordSpace", TransferValue.TransferWordPt(control.LettersSpace));
			// LinesSpace goes through TransferPt while letter spacing goes through TransferWordPt,
			// so the two spacings are converted by different functions.
			txtLayout.SetAttribute("LineSpace", TransferValue.TransferPt(control.LinesSpace));
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			//Export Font
			ExportControlTextFont font = new ExportControlTextFont(this._expState.XmlDoc, control.Font);
			XmlElement exportFont = font.Export();
			exportFont.SetAttribute("ForeColor", TransferValue.TransferColor(control.ForeColor));
			txtControl.AppendChild(exportFont);
			return txtControl;
		}

		/// <summary>
		/// The layout carries margins, letter and line spacing and the fixed attributes, but no
		/// HAlign or VAlign attributes.
		/// </summary>
		private XmlElement ExportText(MultilineTextEdit control) {
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			txtControl.AppendChild(this.GetTextValue(control.Value));
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			txtLayout.SetAttribute("LeftMargin", Convert.ToString(control.Margin.Left));
			txtLayout.SetAttribute("TopMargin", Convert.ToString(control.Margin.Top));
			txtLayout.SetAttribute("RightMargin", Convert.ToString(control.Margin.Right));
			txtLayout.SetAttribute("BottomMargin", Convert.ToString(control.Margin.Bottom));
			txtLayout.SetAttribute("WordSpace", TransferValue.TransferWordPt(control.LettersSpace));
			txtLayout.SetAttribute("LineSpace", TransferValue.TransferPt(control.LinesSpace));
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			//Export Font
			ExportControlTextFont font = new ExportControlTextFont(this._expState.XmlDoc, control.Font);
			XmlElement exportFont = font.Export();
			exportFont.SetAttribute("ForeColor", TransferValue.TransferColor(control.ForeColor));
			txtControl.AppendChild(exportFont);
			return txtControl;
		}

		/// <summary>
		/// A check box becomes one line of text: a filled square when selected or an empty square
		/// otherwise, one space, then the label. It is vertically centered, and its word spacing is
		/// converted from 0 rather than read from the control.
		/// </summary>
		private XmlElement ExportText(CheckBox control) {
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			string text = "";
			//Transfer selection state to symbol text
			if (control.Selected) {
				text += "▣" + " " + control.Text + "\n";
			} else {
				text += "□" + " " + control.Text + "\n";
			}
			// Drops the newline just appended, e.g. a selected box labelled Yes goes from the
			// symbol, a space, Yes and a newline to just the symbol, a space and Yes; the string
			// always holds at least the symbol, the space and the newline here, so Remove has a
			// character to drop.
			text = text.Remove(text.Length - 1);
			txtControl.AppendChild(this.GetTextValue(text));
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			txtLayout.SetAttribute("HAlign", TransferValue.TransferHorizontalAlign(control.HorizontalAlign));
			txtLayout.SetAttribute("VAlign", "Center");
			txtLayout.SetAttribute("LeftMargin", Convert.ToString(control.Margin.Left));
			txtLayout.SetAttribute("TopMargin", Convert.ToString(control.Margin.Top));
			txtLayout.SetAttribute("RightMargin", Convert.ToString(control.Margin.Right));
			txtLayout.SetAttribute("BottomMargin", Convert.ToString(control.Margin.Bottom));
			txtLayout.SetAttribute("WordSpace", TransferValue.TransferWordPt(0));
			txtLayout.SetAttribute("LineSpace", "0");
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			ExportControlTextFont font = new ExportControlTextFont(this._expState.XmlDoc, control.Font);
			XmlElement exportFont = font.Export();
			exportFont.SetAttribute("ForeColor", TransferValue.TransferColor(control.ForeColor));
			txtControl.AppendChild(exportFont);
			return txtControl;
		}

		/// <summary>
		/// A radio button uses square symbols when its parent is a RadioSelect with CheckboxDisplay
		/// set, and circle symbols otherwise, including when the parent is not a RadioSelect.
		/// </summary>
		private XmlElement ExportText(RadioButton control) {
			XmlElement txtControl = this._expState.XmlDoc.CreateElement(string.Empty, "Text", string.Empty);
			string text = "";
			bool radioImageDisplay = false;
			//Check whether the parent shows checkbox symbols
			RadioSelect checkParent = control.ParentElement as RadioSelect;
			// The as-cast lets a missing or differently typed parent leave the circle symbols in
			// place instead of throwing.
			if (checkParent != null) {
				radioImageDisplay = checkParent.CheckboxDisplay;
			}
			//Transfer selection state to symbol text
			if (control.Selected) {
				if (radioImageDisplay) {
					text += "▣ " + control.Text + "\n";
				} else {
					text += "⊙ " + control.Text + "\n";
				}
			} else {
				if (radioImageDisplay) {
					text += "□ " + control.Text + "\n";
				} else {
					text += "○ " + control.Text + "\n";
				}
			}
			// Same trailing-newline removal as for check boxes, e.g. an unselected option B under
			// a plain parent ends as ○ B.
			text = text.Remove(text.Length - 1);
			txtControl.AppendChild(this.GetTextValue(text));
			XmlElement txtLayout = this._expState.XmlDoc.CreateElement(string.Empty, "TextLayout", string.Empty);
			txtLayout.SetAttribute("HAlign", TransferValue.TransferHorizontalAlign(control.HorizontalAlign));
			// As for check boxes, vertical alignment is fixed to Center and word spacing is
			// derived from 0 instead of from control properties.
			txtLayout.SetAttribute("VAlign", "Center");
			txtLayout.SetAttribute("LeftMargin", Convert.ToString(control.Margin.Left));
			txtLayout.SetAttribute("TopMargin", Convert.ToString(control.Margin.Top));
			txtLayout.SetAttribute("RightMargin", Convert.ToString(control.Margin.Right));
			txtLayout.SetAttribute("BottomMargin", Convert.ToString(control.Margin.Bottom));
			txtLayout.SetAttribute("WordSpace", TransferValue.TransferWordPt(0));
			txtLayout.SetAttribute("LineSpace", "0");
			txtLayout.SetAttribute("WordWrap", "TRUE");
			txtLayout.SetAttribute("WordBreaking", "None");
			txtLayout.SetAttribute("BorderTagEnable", "FALSE");
			txtLayout.SetAttribute("BorderTagStart", "");
			txtLayout.SetAttribute("BorderTagEnd", "");
			txtLayout.SetAttribute("BorderTagApplyWordSpace", "FALSE");
			txtLayout.SetAttribute("BoldTagEnable", "FALSE");
			txtLayout.SetAttribute("BoldTagStart", "");
			txtLayout.SetAttribute("BoldTagEnd", "");
			txtLayout.SetAttribute("UnderLineStyle", "Solid");
			txtLayout.SetAttribute("UnderLineColor", "255,255,255");
			txtLayout.SetAttribute("StrikeLineStyle", "Solid");
			txtLayout.SetAttribute("StrikeLineColor", "255,255,255");
			txtControl.AppendChild(txtLayout);
			ExportControlTextFont font = new ExportControlTextFont(this._expState.XmlDoc, control.Font);
			XmlElement exportFont = font.Export();
			exportFont.SetAttribute("ForeColor", TransferValue.TransferColor(control.ForeColor));
			txtControl.AppendChild(exportFont);
			return txtControl;
		}

		/// <summary>
		/// Writes looked-up values into the control before export. A system field is resolved first
		/// and a transform field second, so when both lookups return a value the transform value is
		/// the one left in Value; a null lookup leaves Value as it was.
		/// </summary>
		private void SettingFieldValue(ControlBase control) {
			ISystemField systemField = control as ISystemField;
			if (systemField != null) {
				string value = this._expState.GetSystemFieldValue(systemField.SystemField);
				// The control must also implement IContainsValue; if it does not, the cast throws
				// InvalidCastException.
				if (value != null) {
					((IContainsValue)systemField).Value = value;
				}
			}
			ITransformField transformField = control as ITransformField;
			// An empty TransformField name means no transform, so no lookup is made.
			if (transformField != null && !transformField.TransformField.Equals(string.Empty)) {
				string value = this._expState.GetTransformFieldValue(transformField.TransformField);
				if (value != null) {
					((IContainsValue)transformField).Value = value;
				}
			}
		}

		/// <summary>
		/// Type checks run in a fixed order and the first match wins; a control of none of these
		/// types, or null, gives null. Field values are written before the type is checked, so an
		/// unmatched control is still changed.
		/// </summary>
		public XmlElement Export(ControlBase control) {
			// Field substitution comes first so that every ExportText overload reads the resolved
			// value.
			this.SettingFieldValue(control);
			InlineLabel inlineLabels = control as InlineLabel;
			if (inlineLabels != null) {
				return this.ExportText(inlineLabels);
			}
			InlineTextEdit inlineTextEdits = control as InlineTextEdit;
			if (inlineTextEdits != null) {
				return this.ExportText(inlineTextEdits);
			}
			TextContents textContentss = control as TextContents;
			if (textContentss != null) {
				return this.ExportText(textContentss);
			}
			MultilineTextEdit multiTextEdits = control as MultilineTextEdit;
			if (multiTextEdits != null) {
				return this.ExportText(multiTextEdits);
			}
			CheckBox checkBoxs = control as CheckBox;
			if (checkBoxs != null) {
				return this.ExportText(checkBoxs);
			}
			RadioButton radioButtons = control as RadioButton;
			if (radioButtons != null) {
				return this.ExportText(radioButtons);
			}
			// Callers must handle null; the table cell exporter skips null results instead of
			// appending them.
			return null;
		}
	}
}
