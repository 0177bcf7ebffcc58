/*
 * The electronic form page element loads its attributes and child controls from a "page" XML
 * element. It writes itself back by reflecting over properties tagged with AttributeName or
 * ElementName. Its body rectangle is derived from the grandparent FormElement's size, margins and
 * header and footer heights. Each drawing pass (design, view, value-only) recomputes that
 * rectangle, then paints the background and passes drawing on to every child control. Header and
 * footer come from the page's own rendering copies first and fall back to the form's shared ones.
 * Outside design mode a view pass also builds, once, the ordered list of controls that take input
 * focus across header, body and footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using ZalraRia.Exceptions;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;


namespace ZalraRia.eForm.Base.Document
{
	/// <summary>
	/// Serialized as the "page" XML element. Most methods here expect the grandparent in the
	/// element tree, reached through ParentElement.ParentElement, to be a FormElement.
	/// </summary>
	[ElementName("page")]
	public class Page : SectionElementBase
	{
		/// <summary>
		/// Null means the focus-order list has not been built yet; the property getter builds it on
		/// first read.
		/// </summary>
		private List<ControlBase> _inputSeqFocusedControlInThisPage;
		private bool _isDynamicAddPage;
		private bool _exceptCurrentPageDataWhenSaving;
		private bool _exceptCurrentPageFromExportTarget;
		private bool _exceptCurrentPageWhenPrinting;
		private string _id = string.Empty;
		private bool _useBackground = true;
		private bool _pageHidden;
		/// <summary>
		/// Opaque white by default; UpdatePaperView fills the whole sheet with this color.
		/// </summary>
		private Color _paperColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
		private ValueTypes.PageType _pageType;
		private IDrawingManager _drawingManager = null;
		/// <summary>
		/// Default index for a new page; ToXmlElement leaves this property out when the document
		/// version flag is 2.
		/// </summary>
		private int _index = 1;
		private string _name = string.Empty;
		private bool _useHeader = true;
		private bool _useFooter = true;
		private string _tag = string.Empty;
		/// <summary>
		/// Per-page header and footer used for rendering; GetHeader and GetFooter prefer these over
		/// the form's shared sections.
		/// </summary>
		private Header _renderingHeader = null;
		private Footer _renderingFooter = null;
				
		/// <summary>
		/// Each new page gets its own background, header and footer bound to it, so GetHeader and
		/// GetFooter fall back to the form's sections only after a Set call has passed null.
		/// </summary>
		public Page()
		{
			this.RenderingBackground = new Background(this);
			this.RenderingHeader = new Header(this);
			this.RenderingFooter = new Footer(this);
		}

		/// <summary>
		/// 지정한 배경을 랜더링배경의 값으로 넘겨준다. (인쇄, io 관련 동작)
		/// </summary>
		/// <param name="background"></param>
		public void SetRenderingBackground(Background background)
		{
			RenderingBackground = background;
		}

		/// <summary>
		/// 지정한 머리글을 랜더링머리글의 값으로 넘겨준다. (인쇄, io 관련 동작)
		/// </summary>
		/// <param name="header"></param>
		public void SetRenderingHeader(Header header)
		{
			RenderingHeader = header;
		}

		/// <summary>
		/// 지정한 바닥글을 랜더링바닥글의 값으로 넘겨준다. (인쇄, io 관련 동작)
		/// </summary>
		/// <param name="footer"></param>
		public void SetRenderingFooter(Footer footer)
		{
			RenderingFooter = footer;
		}

		#region property
		/// <summary>
		/// Lazily built focus order; later reads return the same list until
		/// InitializeInputSeqControls is called with true.
		/// </summary>
		[Browsable(false)]
		public List<ControlBase> InputSeqFocusedControlsInThisPage
		{
			get
			{
				if (_inputSeqFocusedControlInThisPage == null)
				{
					this.InitializeInputSeqControls();
				}
				return _inputSeqFocusedControlInThisPage;
			}
		}

		/// <summary>
		/// Builds the list of input controls in the order focus should visit them, and returns at
		/// once when a list already exists unless the argument forces a rebuild. When the
		/// grandparent is not a FormElement the list stays empty but non-null, so the next read
		/// does not rebuild it.
		/// </summary>
		public void InitializeInputSeqControls(bool initializeInputSeqControls = false)
		{
			if(_inputSeqFocusedControlInThisPage != null && !initializeInputSeqControls)
			{
				return;
			}

			_inputSeqFocusedControlInThisPage = new List<ControlBase>();

			FormElement form = this.ParentElement.ParentElement as FormElement;
			if(form == null)
			{
				return;
			}

			bool setUseInputControlsInRepeatSection = false;
			bool setUseInputControlOrderInFirstActivationRepeatSection = false;
						
			// Both repeat-section flags are read from the original page view; with no page view
			// they stay false and only body controls are collected.
			PageViewBase pageViewRef = GetPageViewRef();
			if (pageViewRef != null)
			{
				pageViewRef = pageViewRef.GetOriginalPageView();

				if(pageViewRef != null)
				{
					setUseInputControlsInRepeatSection = pageViewRef.SetUseInputControlsInRepeatSection;
					setUseInputControlOrderInFirstActivationRepeatSection = pageViewRef.SetUseInputControlOrderInFirstActivationRepeatSection;
				}
			}

			bool checkFirstSectionOrder = true;
			FormDocument formDoc = DocumentElementBase.GetFormDocument(this, true);

			if (formDoc != null)
			{
				// With the first-activation option, header and footer controls join the order only
				// on the page whose page number index is 1; on any other page
				// checkFirstSectionOrder becomes false.
				if (setUseInputControlOrderInFirstActivationRepeatSection)
				{
					if (formDoc.Form.PageManager.GetPageNumberIndex(Id) != 1)
					{
						checkFirstSectionOrder = false;
					}
				}
			}

			//section 순서에 따라서 focus 되는 순서를 정한다.
			for (int index = 1; index < 4; index++)
			{
				// Walks order slots 1 to 3 and adds the section whose InputSectionOrder equals the
				// slot, taking header and footer controls from the rendering copies. For example
				// header 2, body 1, footer 3 gives body, then header, then footer. Within a slot
				// the header is tested first, so a qualifying header sharing a slot with the body
				// takes that slot; order values outside 1 to 3 never match.
				if (index == form.Header.InputSectionOrder && this.UseHeader && setUseInputControlsInRepeatSection && checkFirstSectionOrder)
				{
					this._inputSeqFocusedControlInThisPage.AddRange(this.RenderingHeader.InputControlList.Values);
				}
				else if (index == form.Body.InputSectionOrder)
				{
					this._inputSeqFocusedControlInThisPage.AddRange(this.InputControlList.Values);
				}
				else if (index == form.Footer.InputSectionOrder && this.UseFooter && setUseInputControlsInRepeatSection && checkFirstSectionOrder)
				{
					this._inputSeqFocusedControlInThisPage.AddRange(this.RenderingFooter.InputControlList.Values);
				}
			}
		}

		[AttributeName("is-dynamic-add-page")]
		[Browsable(false)]
		public bool IsDynamicAddPage
		{
			get { return _isDynamicAddPage; }
			set { _isDynamicAddPage = value; }
		}

		[AttributeName("except-current-page-data-when-saving")]
		[DisplayName("현재 페이지 데이터 저장 제외")]
		[Category("Behavior")]
		[Browsable(true)]
		public bool ExceptCurrentPageDataWhenSaving
		{
			get { return _exceptCurrentPageDataWhenSaving; }
			set { _exceptCurrentPageDataWhenSaving = value; }
		}

		[AttributeName("except-current-page-from-export-target")]
		[DisplayName("현재 페이지 Export 제외")]
		[Category("Behavior")]
		[Browsable(true)]
		public bool ExceptCurrentPageFromExportTarget
		{
			get { return _exceptCurrentPageFromExportTarget; }
			set { _exceptCurrentPageFromExportTarget = value; }
		}

		[AttributeName("except-current-page-when-printing")]
		[DisplayName("현재 페이지 인쇄 제외")]
		[Category("Behavior")]
		[Browsable(true)]
		public bool ExceptCurrentPageWhenPrinting
		{
			get { return _exceptCurrentPageWhenPrinting; }
			set { _exceptCurrentPageWhenPrinting = value; }
		}

		[AttributeName("id")]
		[DisplayName("페이지 이름")]
		[Category("Design")]
		[Browsable(true)]
		[TypeConverter(typeof(PageIdConverter))]
		public string Id
		{
			get { return _id; }
			set
			{
				// In design mode a rename is pushed to the page manager's OrderPage entry, looked
				// up by the old id, so this must run before _id is overwritten; otherwise only the
				// field changes.
				if (_id.Equals(value) == false && IsDesignMode == true)
				{
					FormDocument document = GetFormDocument(this, true);
					if (document != null && document.Form != null && document.Form.PageManager != null)
					{
						OrderPage orderpage = document.Form.PageManager.GetOrderPage(this._id);
						if (orderpage != null)
						{
							orderpage.Id = value;
						}
					}
				}
				_id = value;

			}
		}

		[AttributeName("use-background")]
		[DisplayName("배경 사용")]
		[Category("Behavior")]
		public bool UseBackground
		{
			get { return _useBackground; }
			set { _useBackground = value; }
		}

		[AttributeName("paper-color")]
		[DisplayName("페이지 용지 색")]
		[Category("Behavior")]
		public Color PaperColor
		{
			get { return _paperColor; }
			set { _paperColor = value; }
		}

		[Browsable(false)]
		[AttributeName("index")]
		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}

		[AttributeName("name")]
		[DisplayName("설명")]
		[Category("Data")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[AttributeName("use-header")]
		[DisplayName("머리글 사용")]
		[Category("Behavior")]
		public bool UseHeader
		{
			get { return _useHeader; }
			set { _useHeader = value; }
		}

		[AttributeName("use-footer")]
		[DisplayName("바닥글 사용")]
		[Category("Behavior")]
		public bool UseFooter
		{
			get { return _useFooter; }
			set { _useFooter = value; }
		}

		[AttributeName("page-hidden")]
		[DisplayName("페이지 숨김")]
		[Category("Behavior")]
		public bool PageHidden
		{
			get { return _pageHidden; }
			set { _pageHidden = value; }
		}

		[AttributeName("tag")]
		[DisplayName("태그")]
		[Category("Behavior")]
		[Browsable(true)]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		[AttributeName("page-type")]
		[DisplayName("페이지 속성")]
		[Category("Behavior")]
		[TypeConverter(typeof(ValueTypesConverter))]
		[Browsable(true)]
		public ValueTypes.PageType PageType
		{
			get { return _pageType; }
			set { _pageType = value; }
		}

		[Browsable(false)]
		public IDrawingManager DrawingManager
		{
			get { return _drawingManager; }
			set { _drawingManager = value; }
		}
		
		[Browsable(false)]
		public Header RenderingHeader
		{
			get { return _renderingHeader; }
			set { _renderingHeader = value; }
		}

		[Browsable(false)]
		public Footer RenderingFooter
		{
			get { return _renderingFooter; }
			set { _renderingFooter = value; }
		}

		[Browsable(false)]
		public Background RenderingBackground { get; set; }
		#endregion

		public override void InitializeObject(XmlElement pageXmlNode)
		{
			foreach (XmlAttribute oXmlAtt in pageXmlNode.Attributes)
			{
				// Each XML attribute is handed by name and string value to TypeFormattingUtility
				// to set on this object.
				TypeFormattingUtility.SetObjectValue(this, oXmlAtt.Name, oXmlAtt.Value);
			}

			// 본문 일 때만. id를 논리 컨트롤에서 물리 컨트롤롤로 이어받아, 각 컨트롤 별로 유일한 id를 갖을 수 있도록 한다.
			if(this.ParentElement != null && this.ParentElement is Body)
			{
				// Example: body id "b1" and page id "p2" give "b1_p2". The assignment goes through
				// the Id setter, so in design mode the matching OrderPage is renamed as well.
				string bodyId = (this.ParentElement as Body).Id;

				if(string.IsNullOrEmpty(bodyId) == false)
				{
					this.Id = bodyId + "_" + this.Id;
				}
			}

			foreach (object node in pageXmlNode.SelectNodes("control"))
			{
				XmlElement controlNode = node as XmlElement;

				if (controlNode != null)
				{
					// The control type comes from the control-type attribute. The control is added
					// to ControlList and given this page as parent before its own InitializeObject
					// reads the element.
					ControlBase newControl = ControlBase.CreateControl((string)controlNode.GetAttribute("control-type"));
					ControlList.Add(newControl);

					newControl.ParentElement = this;
					newControl.InitializeObject(controlNode);
				}
			}
		}

		/// <summary>
		/// Computes the body area: page size minus margins, moved down by the header and shrunk by
		/// header and footer heights, each counted only when the page uses it. With size 2100x2970,
		/// margins of 100 on every side, header 200 and footer 150, the area starts at (100, 300)
		/// with size 1900x2420. Requires the grandparent to be a FormElement.
		/// </summary>
		public void UpdateSectionRect()
		{
			FormElement form = this.ParentElement.ParentElement as FormElement;
			int headerHeight = 0;
			if (UseHeader == true)
			{
				headerHeight = form.Header.Height;
			}
			int footerHeight = 0;
			if (UseFooter == true)
			{
				footerHeight = form.Footer.Height;
			}

			Point absLocation = new Point(form.Margin.Left, form.Margin.Top + headerHeight);
			Size size = new Size(form.Size.Width - (form.Margin.Left + form.Margin.Right), form.Size.Height - (form.Margin.Top + form.Margin.Bottom) - (headerHeight + footerHeight));
			this.RectInPage = new Rectangle(absLocation, size);
		}
		
		/// <summary>
		/// 랜더링머리글, 문서(서식)의 머리글 순으로 머리글을 가져온다.
		/// </summary>
		/// <returns></returns>
		public Header GetHeader()
		{
			if (this.RenderingHeader != null)
			{
				return this.RenderingHeader;
			}
            // Reached only when no rendering header is set; returns null when the grandparent is
            // not a FormElement.
            FormElement form = this.ParentElement.ParentElement as FormElement;
            if (form == null)
            {
                return null;
            }
			return form.Header;
		}

		public Body GetBody()
		{
			// The body always comes from the form; a page keeps no per-page body copy.
			FormElement form = this.ParentElement.ParentElement as FormElement;
			if (form == null)
			{
				return null;
			}
			return form.Body;
		}

		/// <summary>
		/// 랜더링바닥글, 문서(서식)의 바닥글 순으로 바닥글을 가져온다.
		/// </summary>
		/// <returns></returns>
		public Footer GetFooter()
		{
			if (this.RenderingFooter != null)
			{
				return this.RenderingFooter;
			}
            // Reached only when no rendering footer is set; returns null when the grandparent is
            // not a FormElement.
            FormElement form = this.ParentElement.ParentElement as FormElement;
            if (form == null)
            {
                return null;
            }
			return form.Footer;
		}

		public override XmlElement ToXmlElement(XmlDocument xmlDoc)
		{
			Type thisType = GetType();
			string elementName = GetElementName(thisType);
			// A type without an ElementName attribute cannot be written out, so this throws a
			// UserException.
			if (string.IsNullOrEmpty(elementName))
			{
				throw new UserException(string.Format(Resources.msg_exception_base_01, thisType.FullName));
			}

			XmlElement thisXmlElement = xmlDoc.CreateElement(elementName);

			PropertyInfo[] propInfos = thisType.GetProperties();

			// GlobalEvent.IsDocumentVer selects one property to leave out: 1 omits Id, 2 omits
			// Index, and any other value omits none.
			string excludeProperty = string.Empty;
			if(Convert.ToInt32(GlobalEvent.IsDocumentVer) == 1)
			{
				excludeProperty = "Id";
			}
			else if(Convert.ToInt32(GlobalEvent.IsDocumentVer) == 2)
			{
				excludeProperty = "Index";
			}

			foreach (PropertyInfo propInfo in propInfos)
			{
				if (propInfo.Name.Equals(excludeProperty))
				{
					continue;
				}

				// A property tagged with AttributeName is written as an XML attribute under that
				// name. One tagged with ElementName becomes a child element, and a property with
				// both gets both.
				object[] objs = propInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true);
				if (objs.Length > 0)
				{
					PropertyAppendXmlAttribute(xmlDoc, thisXmlElement, propInfo, ((AttributeNameAttribute)objs[0]).AttributeName);
				}

				objs = propInfo.GetCustomAttributes(typeof(ElementNameAttribute), true);
				if (objs.Length > 0)
				{
					PropertyAppendXmlChildElement(xmlDoc, thisXmlElement, propInfo);
				}
			}


			return thisXmlElement;
		}

		/// <summary>
		/// Paints the whole sheet in PaperColor. It sets RectInPage to the full page size,
		/// replacing the body area until the next UpdateSectionRect call.
		/// </summary>
		public void UpdatePaperView(MillimeterGraphics g)
		{
			FormElement form = this.ParentElement.ParentElement as FormElement;
			this.RectInPage = new Rectangle(0, 0, form.Size.Width, form.Size.Height);

			using (SolidBrush b = new SolidBrush(this.PaperColor))
			{
				g.FillRectangle(b, this.RectInPage);
			}
		}

		/// <summary>
		/// Covers the body area with a semi-transparent diagonal hatch, inset by 3 on the left and
		/// right and by 2 on the top and bottom.
		/// </summary>
		private void DrawEnableDisplay(MillimeterGraphics g)
		{
			Rectangle newRect = new Rectangle(this.RectInPage.Location.X, this.RectInPage.Location.Y, this.RectInPage.Size.Width, this.RectInPage.Size.Height);
			newRect.Inflate(-3, -2);

			using (HatchBrush light_brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(0xFF - 75, 150, 150, 150), Color.FromArgb(40, 230, 230, 230)))
			{
				g.FillRectangle(light_brush, newRect);
			}
		}

		/// <summary>
		/// Design-time draw: recomputes the body area, fills the background if it is visible,
		/// outlines the area in blue, then draws each control's design view.
		/// </summary>
		public override void UpdateDesignView(MillimeterGraphics g)
		{
			this.UpdateSectionRect();

			if (this.BackgroundColorVisible == true)
			{
				using (SolidBrush b = new SolidBrush(this.BackgroundColor))
				{
					g.FillRectangle(b, this.RectInPage);
				}
			}

			float currentZoomRate = this.GetCurrentZoomRate();

            using (var brush = new SolidBrush(Color.Blue))
			{
				// The one-point pen width is divided by the zoom rate, so at zoom 2 it is half of
				// Pt2Pixel(1).
				using (var pen = new Pen(brush, Unit.Pt2Pixel(1) / currentZoomRate))
				{
					g.DrawRectangle(pen, this.RectInPage);
				}
			}

			foreach (ControlBase control in this.ControlList)
			{
				control.UpdateDesignView(g);
			}


			// When the design is locked, header and footer notices are drawn on OriginGraphics in
			// pixel coordinates, converted from RectInPage at the current zoom. Each notice sits
			// on a light gray box sized to the measured text plus one pixel.
			if (this.IsDesignLock == true)
			{
				Rectangle virtualRect = ZalraRia.eForm.Base.Unit.Decimillimeter2Pixel(this.RectInPage, currentZoomRate, 0);
				Font info_font = new Font("맑은 고딕", 8);

				if (this.UseHeader == true)
				{
					string msg = Resources.control_document_header_info;
					SizeF size = g.OriginGraphics.MeasureString(msg, info_font);

					Point pnt = virtualRect.Location;
					pnt.Offset(10, 0);
					Rectangle subRect = new Rectangle(pnt, new Size((int)size.Width + 1, (int)size.Height + 1));
					using (SolidBrush subBrush = new SolidBrush(Color.LightGray))
					{
						g.OriginGraphics.FillRectangle(subBrush, subRect);
					}
					using (Pen subPen = new Pen(Color.Gray))
					{
						g.OriginGraphics.DrawRectangle(subPen, subRect);
					}
					using (SolidBrush sb = new SolidBrush(Color.Black))
					{
						g.OriginGraphics.DrawString(msg, info_font, sb, pnt);
					}
				}

				if (this.UseFooter == true)
				{
					string msg = Resources.control_document_footer_info;
					SizeF size = g.OriginGraphics.MeasureString(msg, info_font);

					Point pnt = virtualRect.Location;
					// Moves the footer notice down by the area height less its box height, so the
					// box ends at the area's bottom edge.
					pnt.Offset(10, virtualRect.Size.Height - ((int)size.Height + 1));
					Rectangle subRect = new Rectangle(pnt, new Size((int)size.Width + 1, (int)size.Height + 1));
					using (SolidBrush subBrush = new SolidBrush(Color.LightGray))
					{
						g.OriginGraphics.FillRectangle(subBrush, subRect);
					}
					using (Pen subPen = new Pen(Color.Gray))
					{
						g.OriginGraphics.DrawRectangle(subPen, subRect);
					}
					using (SolidBrush sb = new SolidBrush(Color.Black))
					{
						g.OriginGraphics.DrawString(msg, info_font, sb, pnt);
					}
				}
			}
		}

		/// <summary>
		/// Runtime draw: the background fill is skipped when only values are drawn. Controls that
		/// are not Visible go through UpdateViewValue instead of UpdateView.
		/// </summary>
		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			UpdateSectionRect();

			if (BackgroundColorVisible == true && bDrawValueOnly == false)
			{
				using (SolidBrush b = new SolidBrush(BackgroundColor))
				{
					g.FillRectangle(b, RectInPage);
				}
			}

			foreach (ControlBase control in ControlList)
			{
				if(control.Visible == true)
				control.UpdateView(g, bDrawValueOnly);
				else
				control.UpdateViewValue(g, bDrawValueOnly);
			}

			// 문서에서 랜더링용으로 쓰일 때는 초기화 하지 않는다. 업무화면, 서식기 등.
			if(this.IsDesignMode == false)
			{
				// No force flag is passed, so the focus order is built only on the first
				// non-design draw and reused afterwards.
				InitializeInputSeqControls();
			}
		}

		/// <summary>
		/// Value-only pass: uses the same background rule as UpdateView, sends every control
		/// through UpdateViewValue whether visible or not, and leaves the focus order alone.
		/// </summary>
		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			UpdateSectionRect();

			if (BackgroundColorVisible == true && bDrawValueOnly == false)
			{
				using (SolidBrush b = new SolidBrush(BackgroundColor))
				{
					g.FillRectangle(b, RectInPage);
				}
			}

			foreach (ControlBase control in ControlList)
			{
				control.UpdateViewValue(g, bDrawValueOnly);
			}
		}

		/// <summary>
		/// 페이지 인쇄 제외이면서 다음 중 하나에 해당하는 경우.
		/// 1. DrawingContainer의 DpiX 200 초과
		/// 2. 배경색상 제외
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		public bool IsUpdatePrintSkipCase(MillimeterGraphics g)
		{
			// Skips only when the page is marked for print exclusion and either the device DpiX is
			// above 200 or the main document is in the exclude-background-color case. Without a
			// main document only the DPI test can apply. For example, an excluded page is skipped
			// at 300 DPI, but at 96 DPI it is drawn unless the main document excludes background
			// color.
			bool bIsPrint = false;

			FormDocument currentMainForm = this.MainFormDocument;
			if(currentMainForm != null)
			{
				bIsPrint = currentMainForm.CaseOfExcludeBackgroundColor;
			}

			if (this.ExceptCurrentPageWhenPrinting == true && (g.OriginGraphics.DpiX > 200 || bIsPrint == true))
			{
				return true;
			}
			return false;
		}
	}
}
