/*
 * Reads a page background section from XML into a list of controls and draws it. Drawing fills the
 * parent form's area inside its margins with the background colour, then draws each control, with
 * separate paths for normal output, value-only output and the designer. InitializeObject must run
 * first so that ControlList is populated. The drawing methods take the fill rectangle from the
 * parent FormElement and skip the fill when the parent is not one.
 */
using System.ComponentModel;
using System.Drawing;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.PlugInIF;
using ZalraRia.Utility;
using System.Drawing.Design;

using ZalraRia.Exceptions;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Properties;
using System.Xml;

namespace ZalraRia.eForm.Base.Document
{
	[ElementName("background")]
	public class Background : SectionElementBase
	{
		public Background()
		{
		}

		/// <summary>
		/// Keeps the page this background belongs to; the parameterless constructor leaves
		/// RelatePage null.
		/// </summary>
		public Background(Page relatePage)
		{
			RelatePage = relatePage;
		}

		[Browsable(false)]
		public Page RelatePage { get; set; }

		public override void InitializeObject(XmlElement backgroundXmlNode)
		{
			foreach (XmlAttribute attribute in backgroundXmlNode.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
			}

			// Each control child is built by the factory from its control-type attribute, then
			// added and parented before its own InitializeObject, so it can reach this section
			// while it loads.
			foreach (XmlNode controlNode in backgroundXmlNode.SelectNodes("control"))
			{
				XmlElement controlElement = controlNode as XmlElement;
				if (controlElement == null) continue;

				string controlType = controlElement.GetAttribute("control-type");
				ControlBase controlBase = ControlBase.CreateControl(controlType);

				ControlList.Add(controlBase);
				controlBase.ParentElement = this;
				controlBase.InitializeObject(controlElement);
			}
		}

		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			var form = ParentElement as FormElement;
			if(form != null)
			{
				var rect = new Rectangle(form.Margin.Left, form.Margin.Top, form.Size.Width - form.Margin.Horizontal, form.Size.Height - form.Margin.Vertical);

				// The fill is skipped on value-only passes, so values are drawn over what is
				// already there without painting the background again.
				if (BackgroundColorVisible && bDrawValueOnly == false)
				{
					using (var brush = new SolidBrush(BackgroundColor))
					{
						g.FillRectangle(brush, rect);
					}
				}
			}		

			// Visible controls draw in full; hidden ones still go through UpdateViewValue.
			foreach (var control in ControlList)
			{
				if (control.Visible)
				{
					control.UpdateView(g, bDrawValueOnly);
				}
				else
				{
					control.UpdateViewValue(g, bDrawValueOnly);
				}
			}
		}

		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			var form = ParentElement as FormElement;
			if (form != null)
			{
				var rect = new Rectangle(form.Margin.Left, form.Margin.Top, form.Size.Width - form.Margin.Horizontal, form.Size.Height - form.Margin.Vertical);

				if (BackgroundColorVisible && bDrawValueOnly == false)
				{
					using (var brush = new SolidBrush(BackgroundColor))
					{
						g.FillRectangle(brush, rect);
					}
				}
			}		

			foreach (var control in ControlList)
			{
				if (control.Visible)
				{
					control.UpdateViewValue(g, bDrawValueOnly);
				}
				else
				{
					control.UpdateViewValue(g, bDrawValueOnly);
				}
			}
		}

		public override void UpdateDesignView(MillimeterGraphics g)
		{
			// RectInPage is recomputed first so the blue outline drawn below matches the form's
			// current size and margins.
			UpdateSectionRect();
			var form = ParentElement as FormElement;
			if(form != null)
			{
				var rect = new Rectangle(form.Margin.Left, form.Margin.Top, form.Size.Width - form.Margin.Horizontal, form.Size.Height - form.Margin.Vertical);

				if (BackgroundColorVisible) 
				{
					using (var brush = new SolidBrush(BackgroundColor))
					{
						g.FillRectangle(brush, rect);
					}
				}
			}	

			using (var alphaBrush = new SolidBrush(Color.Blue))
			{
				// Pen width is one point in pixels divided by the zoom rate, so at zoom 2.0 it is
				// half as wide in page units and the outline keeps the same thickness on screen.
				var zoomRate = GetCurrentZoomRate();

				using (var pen = new Pen(alphaBrush, Unit.Pt2Pixel(1f) / zoomRate))
				{
					g.DrawRectangle(pen, RectInPage);
				}
			}

			foreach (var control in ControlList)
			{
				control.UpdateDesignView(g);
			}
		}

		private void UpdateSectionRect()
		{
			var form = ParentElement as FormElement;

			var point = new Point(form.Margin.Left, form.Margin.Top);
			// Area inside the margins; for example a 210 x 297 form with margins left 10, right
			// 10, top 15 and bottom 15 gives the rectangle (10, 15, 190, 267).
			var size = new Size(form.Size.Width - (form.Margin.Left + form.Margin.Right),
				form.Size.Height - (form.Margin.Top + form.Margin.Bottom));

			RectInPage = new Rectangle(point, size);
		}
	}
}
