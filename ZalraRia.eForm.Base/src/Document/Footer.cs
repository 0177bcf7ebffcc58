namespace ZalraRia.eForm.Base.Document
	{
	using System.ComponentModel;
	using System.Drawing;
	using System.Xml;

	using ZalraRia.eForm.Base.Controls;

	using ZalraRia.eForm.Base.Properties;

	/// <summary>
	/// 바닥글 클래스
	/// </summary>
	[ElementName("footer")]
	public class Footer : SectionElementBase
		{
		/// <summary>
		/// 높이
		/// </summary>
		private int _height = 0;

		/// <summary>
		/// 입력 순서
		/// </summary>
		private int _inputSectionOrder = 3;

		/// <summary>
		/// 기본 생성자
		/// </summary>
		public Footer()
			: base()
			{
			}

		/// <summary>
		/// 페이지를 상속받아 생성자를 추가한다
		/// </summary>
		/// <param name="relatePage">
		/// 문서 속성을 상속받게 되는 페이지 속성 정보
		/// </param>
		public Footer(Page relatePage)
			: base()
			{
			// RelatePage is how system fields in footer controls find the page number and page
			// type.
			this.RelatePage = relatePage;
			}

		/// <summary>
		/// 입력 순서
		/// </summary>
		[Category("Behavior")]
		[AttributeName("input-section-order")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(true)]
		[ReadOnly(true)]
		[DisplayName("입력 순서")]
		public int InputSectionOrder
			{
			get
				{
				return this._inputSectionOrder;
				}

			set
				{
				this._inputSectionOrder = value;
				}
			}

		/// <summary>
		/// 높이
		/// </summary>
		[AttributeName("height")]
		[Category("Layout")]
		[DisplayName("바닥글 높이")]
		public int Height
			{
			get
				{
				return _height;
				}

			set
				{
				// The stored height is whatever GetValueByControlFooterMaxPosition returns, which
				// need not equal the value assigned.
				_height = GetValueByControlFooterMaxPosition(value);
				}
			}

		/// <summary>
		/// XmlNode를 파싱하여 클래스의 필드 값을 설정한다
		/// </summary>
		/// <param name="xmlNode">
		/// 문서 Xml 새로운 문서 생성 시 사용
		/// </param>
		public override void InitializeObject(XmlElement xmlNode)
			{
			// 요소 정의
			foreach(XmlAttribute attr in xmlNode.Attributes)
				{
				// Attributes are applied by name through their setters before any child control
				// below is created.
				TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
				}

			foreach(XmlNode node in xmlNode.SelectNodes("control"))
				{
				XmlElement elementNode = node as XmlElement;

				if(elementNode == null)
					{
					continue;
					}

				// 컨트롤
				ControlBase control = ControlBase.CreateControl(elementNode.GetAttribute("control-type"));
				// The control joins the list and gets its parent before its own load runs, so it
				// can reach this section while initializing.
				this.ControlList.Add(control);
				control.ParentElement = this;
				control.InitializeObject(elementNode);
				}
			}

		/// <summary>
		/// 기존문서 XmlNode를 파싱하여 클래스의 필드 값을 설정한다
		/// </summary>
		/// <param name="xmlNode">
		/// 문서 Xml 기존 문서를 사용 할 때 설정 됨
		/// </param>
		public void RenewInitializeObject(XmlElement xmlNode)
			{
			// 요소 정의
			foreach(XmlAttribute attr in xmlNode.Attributes)
				{
				TypeFormattingUtility.SetObjectValue(this, attr.Name, attr.Value);
				}

			foreach(XmlNode node in xmlNode.SelectNodes("control"))
				{
				XmlElement elementNode = node as XmlElement;

				if(elementNode == null)
					{
					continue;
					}

				// 컨트롤
				ControlBase control = ControlBase.CreateControl(elementNode.GetAttribute("control-type"));
				this.ControlList.Add(control);
				control.ParentElement = this;

				// External groups loaded from an existing document use their own renew path. All
				// other controls load as they would for a new document.
				if(control is ExternalGroup)
					{
					(control as ExternalGroup).RenewInitializeObject(elementNode);
					}
				else
					{
					control.InitializeObject(elementNode);
					}
				}
			}

		/// <summary>
		/// 서브의 렉트를 갱신한다.
		/// </summary>
		private void UpdateSectionRect()
			{
			FormElement formElement = ParentElement as FormElement;
			// The footer sits on the bottom margin: y = page height − (bottom margin + footer
			// height). For example, 2970 − (100 + 200) = 2670. ParentElement must be a
			// FormElement.
			Point pagePoint = new Point(formElement.Margin.Left, formElement.Size.Height - (formElement.Margin.Bottom + this.Height));
			Size pageSize = new Size(formElement.Size.Width - (formElement.Margin.Left + formElement.Margin.Right), this.Height);

			RectInPage = new Rectangle(pagePoint, pageSize);
			}

		/// <summary>
		/// 편집화면에서 편집가능 영역을 채운다
		/// </summary>
		/// <param name="g">
		/// 그리기에 필요한 디바이스 정보
		/// </param>
		private void DrawEnableDisplay(MillimeterGraphics g)
			{
			// 실제 편집 가능 영역 표시
			Rectangle enableAreaRect = new Rectangle(this.RectInPage.Location.X, this.RectInPage.Location.Y, this.RectInPage.Size.Width, this.RectInPage.Size.Height);

			// 여백 영역 안쪽에 표시한다
			enableAreaRect.Inflate(-3, -2);

			using(SolidBrush brush = new SolidBrush(Color.FromArgb(80, 230, 230, 230)))
				{
				g.FillRectangle(brush, enableAreaRect);
				}
			}

		/// <summary>
		/// 페이지의 파일상의 디자인 속성을 설정한다
		/// </summary>
		/// <param name="g">그림 그리기</param>
		public override void UpdateDesignView(MillimeterGraphics g)
			{
			// The rectangle is recomputed on every draw, so margin or height changes show without
			// any extra step.
			UpdateSectionRect();

			if(this.BackgroundColorVisible == true)
				{
				using(SolidBrush brush = new SolidBrush(BackgroundColor))
					{
					g.FillRectangle(brush, this.RectInPage);
					}
				}

			// 페이지에 해당하는 많은 곳의 사각형 값은 millimeter 단위로
			// 계산이 되기 때문에 zoom에서 추가한 줌비율 정보를 적용하여 선 굵기를 변경한다.
			float zoomrate = GetCurrentZoomRate();

			// 페이지 영역 표시
			using(SolidBrush borderbrush = new SolidBrush(Color.Blue))
				{
				// Dividing by the zoom rate keeps the border near 1 pt on screen at any zoom.
				using(Pen editboardpen = new Pen(borderbrush, (Unit.Pt2Pixel(1) / zoomrate)))
					{
					g.DrawRectangle(editboardpen, this.RectInPage);
					}
				}

			foreach(ControlBase control in ControlList)
				{
				control.UpdateDesignView(g);
				}

			if(IsDesignLock)
				{
				// 컨트롤들의 표시순서 번호는 왼쪽에서부터 세로 방향으로 계산된 순서이므로
				// 편집가능영역 왼쪽에 표시되도록 한다.
				Font font = new Font("맑은 고딕", 8); // 고정폰트 사용함(컨트롤순서와 동일)

				string info = Resources.control_document_body_up_info;
				
				SizeF fontPixelSize = g.OriginGraphics.MeasureString(info, font);

				// 문서 본문 영역에 표시 (원점에 맞춰서 원하는 위치에 표시함)			
				Rectangle rectInPixel = Unit.Decimillimeter2Pixel(RectInPage, zoomrate, 0);
				Point startSerialNumberPoint = rectInPixel.Location;
				startSerialNumberPoint.Offset(10, 0);
				Rectangle serialRect = new Rectangle(startSerialNumberPoint, new Size((int)fontPixelSize.Width + 1, (int)fontPixelSize.Height + 1));
				using(SolidBrush brush = new SolidBrush(Color.LightGray))
					{
					g.OriginGraphics.FillRectangle(brush, serialRect);
					}

				using(Pen pen = new Pen(Color.Gray))
					{
					g.OriginGraphics.DrawRectangle(pen, serialRect);
					}

				// 안내 문자열 표시
				using(SolidBrush brush = new SolidBrush(Color.Black))
					{
					g.OriginGraphics.DrawString(info, font, brush, startSerialNumberPoint);
					}
				}
			}

		/// <summary>
		/// 페이지의 실제 화면에서의 속성을 갱신한다.
		/// </summary>
		/// <param name="g">그림 그리기</param>
		/// <param name="bDrawValueOnly">
		/// 값만 그리는지 여부
		/// </param>
		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
			{
			UpdateSectionRect();

			//background는 image에 제일 밑에 그리는 것이라서 
			if(this.BackgroundColorVisible == true && bDrawValueOnly == false)
				{
				using(SolidBrush brush = new SolidBrush(BackgroundColor))
					{
					g.FillRectangle(brush, this.RectInPage);
					}
				}

			foreach(ControlBase control in ControlList)
				{
				// Hidden controls are not skipped. They still go through UpdateViewValue.
				bool bVisibility = control.Visible;

				if(bVisibility)
					{
					control.UpdateView(g, bDrawValueOnly);
					}
				else
					{
					control.UpdateViewValue(g, bDrawValueOnly);
					}
				}			
			}

		/// <summary>
		/// 페이지의 실제 화면에서의 값만 갱신한다.
		/// </summary>
		/// <param name="g">그림 그리기</param>
		/// <param name="bDrawValueOnly">
		/// 값만 그리는지 여부
		/// </param>
		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
			{
			UpdateSectionRect();

			//background는 image에 제일 밑에 그리는 것이라서 
			if(BackgroundColorVisible == true && bDrawValueOnly == false)
				{
				using(SolidBrush brush = new SolidBrush(BackgroundColor))
					{
					g.FillRectangle(brush, this.RectInPage);
					}
				}

			foreach(ControlBase control in ControlList)
				{
				control.UpdateViewValue(g, bDrawValueOnly);
				}	
			}

		/// <summary>
		/// 바닥글이 소속된 페이지정보
		/// </summary>
		[Browsable(false)]
		public Page RelatePage
			{
			get;
			set;
			}
		}
	}
