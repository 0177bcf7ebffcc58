/*
 * Builds the root form of an e-form document from XML, then works as the hub that maps data,
 * parameter and script fields onto controls, checks required and validation rules, and lays pages
 * out as PageView controls. Initialization fills the attributes, page and template managers,
 * background, header, body and footer; RenewInitializeObject reapplies XML to a form that is
 * already on screen and also rebuilds each page's rendering copies. Most queries walk the same
 * control tree: header, then every body page, then footer, descending into container children and
 * TableLayout cells but, by default, not into ExternalGroup contents. The two failure lists
 * persist between calls, so the check methods and the error-message and minimum-page readers
 * depend on being called in sequence.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics;
using System.Text.RegularExpressions;

using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Document
{
	[ElementName("form")]
	public class FormElement : DocumentElementBase
	{
		/// <summary>
		/// Controls that failed a required-input check. It is shared by all CheckRequiredInput*
		/// methods and read by GetRequiredInputErrorObject and GetRequiredMinPageIndex. An entry
		/// leaves only when a later check of that control passes or when RequiredInputObjectClear
		/// is called, so controls on pages skipped by a later check stay listed.
		/// </summary>
		private List<ControlBase> _requiredFailList = new List<ControlBase>();
		/// <summary>
		/// Controls that failed a validation check. It is kept like the required list, but filled
		/// by ValidationCheckFromPage and cleared by ValidationCheckObjectClear.
		/// </summary>
		private List<ControlBase> _validationCheckFailList = new List<ControlBase>();
		/// <summary>
		/// When true, GetScriptFieldValue returns an empty string with findField false before it
		/// looks at any field set.
		/// </summary>
		private bool _runAsConsole;
		/// <summary>
		/// Set only through SetRunOptionPopupSignImageToDesignSize. It is read when saving popup
		/// signature values, where it chooses the design-size image over the raw value.
		/// </summary>
		private bool _popupSignImageToDesignSize;
		private string _changeControlsValueByCondition = string.Empty;
		private string _saveErrorCondition = string.Empty;
		/// <summary>
		/// Cached by InitializeSystemFieldValue together with _totalPageCount. NowDate and
		/// TotalPageCount return these cached values until that method runs again.
		/// </summary>
		private string _nowDate;
		private int _currentPageIndex;
		private int _totalPageCount;
		private bool _isPrintTime;
		private PageOrientation _pageOrientation;
		private Size _size;
		private Padding _margin;
		private RequiredMode _requiredMode;
		private Control _hostWindow;

		private PageManager _pageManager = new PageManager();
		private Background _background = new Background();
		private Header _header = new Header();
		private Body _body = new Body();
		private PageTemplateManager _pageTemplateManager = new PageTemplateManager();
		private Footer _footer = new Footer();

		/// <summary>
		/// Attributes are applied first, in document order, through TypeFormattingUtility. Setting
		/// page-orientation swaps the Size held at that moment, so a size attribute that comes
		/// later simply replaces the swapped value.
		/// </summary>
		public override void InitializeObject(XmlElement xmlNode)
		{
            // FormElement 속성 초기화
			XmlAttribute xmlAttribute;
			foreach (XmlNode xmlNodeFormAttribute in xmlNode.Attributes)
			{
				xmlAttribute = xmlNodeFormAttribute as XmlAttribute;

				TypeFormattingUtility.SetObjectValue(this, xmlAttribute.Name, xmlAttribute.Value);
			}
			
            // The page manager gets its back-reference even when the XML has no pagemanager node,
            // because other code here calls PageManager whether or not it was loaded.
            _pageManager.FormElement = this;

            // FormElement의 pagemanager 속성 초기화
			XmlElement xmlNodePageManager = xmlNode.SelectSingleNode("pagemanager") as XmlElement;
			// The pagemanager and pagetemplatemanager nodes are optional. When either is absent,
			// the default instance created with the field is kept as it is.
			if (xmlNodePageManager != null)
			{
				_pageManager.ParentElement = this;
				_pageManager.InitializeObject(xmlNodePageManager);
			}

            // FormElement의 pagetemplatemanager 속성 초기화
			XmlElement xmlNodePageTemplate = xmlNode.SelectSingleNode("pagetemplatemanager") as XmlElement;
			if (xmlNodePageTemplate != null)
			{
				_pageTemplateManager.ParentElement = this;
				_pageTemplateManager.InitializeObject(xmlNodePageTemplate);
			}

            // FormElement의 background 속성 초기화
			XmlElement xmlNodeBackground = xmlNode.SelectSingleNode("background") as XmlElement;
			// Background, header, body and footer are always initialized, each with whatever
			// SelectSingleNode returned, which is null when the node is missing.
			_background.ParentElement = this;
			_background.InitializeObject(xmlNodeBackground);

            // FormElement의 header 속성 초기화
			XmlElement xmlNodeHeader = xmlNode.SelectSingleNode("header") as XmlElement;
			_header.ParentElement = this;
			_header.InitializeObject(xmlNodeHeader);

			// FormElement의 body 속성 초기화
            XmlElement xmlNodeBody = xmlNode.SelectSingleNode("body") as XmlElement;
            _body.ParentElement = this;
            _body.InitializeObject(xmlNodeBody);

            // FormElement의 footer 속성 초기화
			XmlElement xmlNodeFooter = xmlNode.SelectSingleNode("footer") as XmlElement;
			_footer.ParentElement = this;
			_footer.InitializeObject(xmlNodeFooter);
		}

		/// <summary>
		/// An empty argument falls back to the form's own ChangeControlsValueByCondition. After the
		/// condition runs, page numbering is rebuilt only if the condition reports that a page's
		/// hidden state changed.
		/// </summary>
		public void RenewInitializeDynamicChangeProperties(string changeControlsValueByCondition = "")
		{
			if (string.IsNullOrEmpty(changeControlsValueByCondition))
			{
				changeControlsValueByCondition = this.ChangeControlsValueByCondition;
			}

			// This flag set allows the condition to change page, control and custom-dialog
			// properties and to use the page-template functions.
			DocumentFunction curDocFuction = DocumentFunction.SetPageProperty | DocumentFunction.SetControlProperty | DocumentFunction.SetCustomDialogProperty
				| DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount
				| DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
			DynamicChangeProperties dynamicChangeProperties = new DynamicChangeProperties(this, null);
			bool isChanged = false;

			// An exception is shown in a modal error box and not rethrown. isChanged then stays
			// false, so no renumbering happens.
			try
			{
				
				isChanged = dynamicChangeProperties.ChangePropertyHiddenTargetPageByCondition(changeControlsValueByCondition, curDocFuction, false);
			}
			catch (Exception err)
			{
				TabPointMessageBox tpm = new TabPointMessageBox("에러", err.Message, MessageBoxIcon.Error, MessageBoxButtons.OK);
				tpm.ShowDialog();
			}

			if (isChanged)
			{
				//기존 로직에서는, 온라인의 경우 페이지 속성을 변경하면, pageIndex, DisplayIndex가 모두 어긋나게 된다.
				//온라인에서는 페이지가 하나라도 변경되면, 순서가 어긋나게 된다.
				//이 문제를 해결하기 위해 모든 페이지 속성이 변경될때 마다 인덱스 정보가 정확하도록 처리한다.
				PageManager.Order.InitializePageRenumber();
			}
		}

		/// <summary>
		/// Returns the host control of the first body page that has one, in PageList order, and
		/// null when no page has been placed in a view.
		/// </summary>
		public Control GetHostControl()
		{
			foreach (Page page in Body.PageList)
			{
				Control hostControl = page.GetHostControl();
				if (hostControl != null)
				{
					return hostControl;
				}
			}

			return null;
		}

        [Browsable(false)]
        public bool RunAsConsole
        {
            get { return _runAsConsole; }
            set { _runAsConsole = value; }
        }

        /// <summary>
        /// Reapplies XML to a form that may already be on screen. Unlike InitializeObject, a
        /// missing background, header or footer node keeps the current part, and hosts that were
        /// lost are reattached to PageViewBase.CurrentPageView. Each page's rendering copies are
        /// then renewed. The dynamic page condition runs last only when the flag is set and the
        /// form has a non-empty condition.
        /// </summary>
        public void RenewInitializeObject(XmlElement xmlNode, bool isChangePropertyHiddenTargetPageByCondition = true)
		{
			XmlAttribute xmlAttribute;
			foreach (XmlNode xmlNodeFormAttribute in xmlNode.Attributes)
			{
				xmlAttribute = xmlNodeFormAttribute as XmlAttribute;

				TypeFormattingUtility.SetObjectValue(this, xmlAttribute.Name, xmlAttribute.Value);
			}

			_pageManager.FormElement = this;

			XmlElement xmlNodePageManager = xmlNode.SelectSingleNode("pagemanager") as XmlElement;
			if (xmlNodePageManager != null)
			{
				_pageManager.ParentElement = this;
				// The page manager is renewed in place, while the page template manager is fully
				// reinitialized from its node.
				_pageManager.RenewInitializeObject(xmlNodePageManager);
			}
			XmlElement xmlNodePageTemplate = xmlNode.SelectSingleNode("pagetemplatemanager") as XmlElement;
			if (xmlNodePageTemplate != null)
			{
				_pageTemplateManager.ParentElement = this;
				_pageTemplateManager.InitializeObject(xmlNodePageTemplate);
			}
			XmlElement xmlNodeBackground = xmlNode.SelectSingleNode("background") as XmlElement;
			_background.ParentElement = this;
			// A background, header or footer node missing from the XML leaves that part as it is.
			if (xmlNodeBackground != null) _background.InitializeObject(xmlNodeBackground);

			XmlElement xmlNodeHeader = xmlNode.SelectSingleNode("header") as XmlElement;
			_header.ParentElement = this;
			if (xmlNodeHeader != null) _header.InitializeObject(xmlNodeHeader);
			// A header whose host control is gone is pointed at the page view that PageViewBase
			// currently reports as current.
			if (_header.GetHostControl() == null)
			{
				_header.SetPageViewRef(PageViewBase.CurrentPageView);
			}

			XmlElement xmlNodeBody = xmlNode.SelectSingleNode("body") as XmlElement;
			_body.ParentElement = this;
			// The body is always renewed, even when the body node is absent.
			_body.RenewInitializeObject(xmlNodeBody);

			XmlElement xmlNodeFooter = xmlNode.SelectSingleNode("footer") as XmlElement;
			_footer.ParentElement = this;
			if (xmlNodeFooter != null) _footer.InitializeObject(xmlNodeFooter);
			if (_footer.GetHostControl() == null)
			{
				_footer.SetPageViewRef(PageViewBase.CurrentPageView);
			}

			// One XmlDocument owns every header and footer element serialized in the loop below.
			XmlDocument xmlDoc = new XmlDocument();
			foreach (Page page in this.Body.PageList)
			{
				//renewbackground
				page.RenderingBackground.ParentElement = this;
				page.RenderingHeader.ParentElement = this;
				page.RenderingFooter.ParentElement = this;
				if (xmlNodeBackground != null) page.RenderingBackground.InitializeObject(xmlNodeBackground);

				//header
				XmlElement thisHeaderXml = this.Header.ToXmlElement(xmlDoc);
				if (xmlNodeHeader == null) xmlNodeHeader = thisHeaderXml;
				xmlNodeHeader.InnerXml = thisHeaderXml.InnerXml;
				//footer
				XmlElement thisFooterXml = this.Footer.ToXmlElement(xmlDoc);
				if (xmlNodeFooter == null) xmlNodeFooter = thisFooterXml;
				xmlNodeFooter.InnerXml = thisFooterXml.InnerXml;

				//화면에 전체 페이지가 그려진 상태로 통신 해연결이 끊어지고 다시 연결된 상태이다.
				if (page.RenderingHeader.GetHostControl() == null)
				{
					page.RenderingHeader.SetPageViewRef(PageViewBase.CurrentPageView);
				}
				//화면에 전체 페이지가 그려진 상태로 통신 해연결이 끊어지고 다시 연결된 상태이다.
				if (page.RenderingFooter.GetHostControl() == null)
				{
					page.RenderingFooter.SetPageViewRef(PageViewBase.CurrentPageView);
				}

				//renew children
				page.RenderingHeader.RenewInitializeObject(xmlNodeHeader);
				page.RenderingFooter.RenewInitializeObject(xmlNodeFooter);

				//renewCustomDialogProperty(HostControl and RefPageControl)
				if (this.ParentElement != null)
				{
					FormDocument formDoc = this.ParentElement as FormDocument;
					formDoc.InitializeCustomDialog(page.RenderingHeader);
					formDoc.InitializeCustomDialog(page.RenderingFooter);
				}
			}

            //renew dynamic change properties...if it is lost connetion user.
            if (isChangePropertyHiddenTargetPageByCondition)
			{
				// This repeats RenewInitializeDynamicChangeProperties but always uses the form's
				// own condition and skips the work when that condition is empty.
				if (!string.IsNullOrEmpty(this.ChangeControlsValueByCondition))
				{
					DocumentFunction curDocFuction = DocumentFunction.SetPageProperty | DocumentFunction.SetControlProperty | DocumentFunction.SetCustomDialogProperty
						| DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount
						| DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
					DynamicChangeProperties dynamicChangeProperties = new DynamicChangeProperties(this, null);
					bool isChanged = false;

					try
					{

						isChanged = dynamicChangeProperties.ChangePropertyHiddenTargetPageByCondition(this.ChangeControlsValueByCondition, curDocFuction, false);
					}
					catch (Exception err)
					{
						TabPointMessageBox tpm = new TabPointMessageBox("에러", err.Message, MessageBoxIcon.Error, MessageBoxButtons.OK);
						tpm.ShowDialog();
					}

					if (isChanged)
					{
						//기존 로직에서는, 온라인의 경우 페이지 속성을 변경하면, pageIndex, DisplayIndex가 모두 어긋나게 된다.
						//온라인에서는 페이지가 하나라도 변경되면, 순서가 어긋나게 된다.
						//이 문제를 해결하기 위해 모든 페이지 속성이 변경될때 마다 인덱스 정보가 정확하도록 처리한다.
						PageManager.Order.InitializePageRenumber();
					}
				}
			}
		}

		public void SetRunOptionPopupSignImageToDesignSize(bool popupSignImageToDesignSize)
		{
			_popupSignImageToDesignSize = popupSignImageToDesignSize;
		}

		/// <summary>
		/// Each top-level data field goes to the first matching control, searched in background,
		/// then header, then footer, then pages in order. Child fields of a data field are matched
		/// only inside an ExternalGroup whose Id equals the parent field's name.
		/// </summary>
		public void SetDataFiledValueFromDataXml(FieldSet dataFieldSet)
		{
			foreach (XmlDataField xmlDataField in dataFieldSet.FieldList)
			{
				// The short-circuit OR stops at the first part that takes the field. The continue
				// that follows also skips this field's child fields, so children are handled only
				// when the field matched in a page or matched nowhere.
				if (SetDataNameMappingValue(this.Background.ControlList, xmlDataField)
					|| SetDataNameMappingValue(this.Header.ControlList, xmlDataField)
					|| SetDataNameMappingValue(this.Footer.ControlList, xmlDataField))
				{
					continue;
				}

				// Pages are tried in order, and the first page holding a matching control ends the
				// search for this field.
				foreach (Page page in Body.PageList)
				{
					if (SetDataNameMappingValue(page.ControlList, xmlDataField))
						break;
				}
				
				// β. 외부그룹 설정
				if (xmlDataField.FieldList.Count > 0)
				{
					// Example: a field "grp" with child "name" makes SetDataNameMappingValue look
					// for an ExternalGroup with Id "grp" and, inside it, a control bound to
					// "name".
					foreach (XmlDataField xmlDataField2 in xmlDataField.FieldList)
					{
						if (SetDataNameMappingValue(Background.ControlList, xmlDataField2, xmlDataField.Name) ||
							SetDataNameMappingValue(this.Header.ControlList, xmlDataField2, xmlDataField.Name) ||
							SetDataNameMappingValue(this.Footer.ControlList, xmlDataField2, xmlDataField.Name))
						{
							continue;
						}

						// C. 컨트롤 설정
						foreach (Page page in Body.PageList)
						{
							if (SetDataNameMappingValue(page.ControlList, xmlDataField2, xmlDataField.Name))
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Depth-first search for the control bound to one data field. With a parent name, a plain
		/// control never matches directly; the search only passes through ordinary containers until
		/// it reaches the ExternalGroup whose Id equals that name. Inside that group it searches
		/// again with an empty parent name.
		/// </summary>
		private bool SetDataNameMappingValue(List<ControlBase> controlList, XmlDataField xmlDataField, string parentDataFieldName = "")
		{
			foreach (ControlBase controlBase in controlList)
			{
				// A. 컨트롤
				IDataField dataFieldControl = controlBase as IDataField;
				if (dataFieldControl != null && !string.IsNullOrEmpty(dataFieldControl.DataField) 
					&& xmlDataField.Name.Equals(dataFieldControl.DataField)
					&& string.IsNullOrEmpty(parentDataFieldName))
				{
					// A bound control whose IsSaveData is false still ends the search with true.
					// The field counts as consumed, but no value is written to the control.
					if (dataFieldControl.IsSaveData)
					{
						((IContainsValue)dataFieldControl).SetValueFromField(xmlDataField.Value, false, false);

						// A control inside a repeat section also pushes the value to its copies in
						// every repeat section.
						if (controlBase.ContainsInRepeatSection())
						{
							controlBase.SetControlValueAllRepeateSection(xmlDataField.Value);
						}

						controlBase.IsSetDataFieldValue = true;
					}
					return true;
				}
                // B. 컨트롤 중 컨테이너
                else if (controlBase.ControlList.Count > 0)
                {
                    // An ordinary container is searched with the same parent name. An
                    // ExternalGroup is entered only when its Id matches the parent name, so groups
                    // are skipped when a top-level field is being placed.
                    if (!(controlBase is ExternalGroup))
                    {
                        if (SetDataNameMappingValue(controlBase.ControlList, xmlDataField, parentDataFieldName))
                        {
                            return true;
                        }
                    }
                    else if ((controlBase is ExternalGroup) && (controlBase as ExternalGroup).Id.Equals(parentDataFieldName)
                            && SetDataNameMappingValue(controlBase.ControlList, xmlDataField, ""))
                    {
                        return true;
                    }


                }
                // C. 테이블 레이아웃
				else if (controlBase is TableLayout)
				{
					// The TableLayout branch is reached only when the control has no direct
					// ControlList children; its cells are then searched one by one.
					SetTableLayoutDataNameMappingValue(controlBase as TableLayout, xmlDataField);
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true at the first cell whose controls take the field. Cells that are not Cell
		/// instances, and empty cells, are skipped.
		/// </summary>
		private bool SetTableLayoutDataNameMappingValue(TableLayout tableLayout, XmlDataField xmlDataField)
		{
			foreach (Row row in tableLayout.Rows)
			{
				foreach (CellBase cellBase in row.Cells)
				{
					Cell cell = cellBase as Cell;

					if (cell != null
						&& cell.ControlList.Count > 0
						&& SetDataNameMappingValue(cell.ControlList, xmlDataField))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Only pages added at run time (IsDynamicAddPage) can be removed. Returning right after
		/// Remove avoids continuing a foreach over a list that has just changed, which would throw.
		/// </summary>
		public void DeletePage(Page page)
		{
			foreach (Page dispPage in Body.PageList)
			{
				if (dispPage == page && dispPage.IsDynamicAddPage)
				{
					Body.PageList.Remove(dispPage);
					return;
				}
			}
		}

		/// <summary>
		/// Removes the first dynamically added page with this Id. A designed page with the same Id
		/// is left in place.
		/// </summary>
		public void DeletePage(string id)
		{
			foreach (Page dispPage in Body.PageList)
			{
				if (dispPage.Id.Equals(id) && dispPage.IsDynamicAddPage)
				{
					Body.PageList.Remove(dispPage);
					return;
				}
			}
		}

		/// <summary>
		/// Returns the first body page whose Id matches exactly, or null.
		/// </summary>
		public Page GetPage(string id)
		{
			foreach (Page page in Body.PageList)
			{
				if (page.Id.Equals(id))
				{
					return page;
				}
			}

			return null;
		}

        /// <summary>
        /// With a group, only the group's direct children are compared. Without one, the form-wide
        /// list from GetAllControls is used, which covers header, pages and footer but not the
        /// inside of ExternalGroups. The first control bound to fieldName is returned, or null.
        /// </summary>
        public ControlBase IsDataFieldOverlap(string fieldName, ControlBase groupControlBase = null)
		{
			if (groupControlBase != null)
			{
				foreach (ControlBase controlBase in groupControlBase.ControlList)
				{
					if (controlBase is IDataField)
					{
						if ((controlBase as IDataField).DataField.Equals(fieldName))
						{
							return controlBase;
						}
					}
				}
			}
			else
			{
				List<ControlBase> tempAllControls = GetAllControls();
				foreach (ControlBase controlBase in tempAllControls)
				{
					if (controlBase is IDataField)
					{
						if ((controlBase as IDataField).DataField.Equals(fieldName))
						{
							return controlBase;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// This is the reverse of SetDataFiledValueFromDataXml. Each data field is filled from the
		/// first matching control in the header, then the footer, then the pages; the background is
		/// not consulted.
		/// </summary>
		public void GetDataFiledValueFromControlValue(FieldSet dataFieldSet)
		{
			foreach (XmlDataField xmlDataField in dataFieldSet.FieldList)
			{
				// A field filled from the header or footer is not looked up in the pages.
				if (GetDataNameMappingValue(this.Header.ControlList, xmlDataField)
					|| GetDataNameMappingValue(this.Footer.ControlList, xmlDataField))
				{
					continue;
				}

				foreach (Page page in Body.PageList)
				{
					// ignore the current page review data
					if (page.ExceptCurrentPageDataWhenSaving) continue;

					if (GetDataNameMappingValue(page.ControlList, xmlDataField))
						break;
				}
			}
		}

		/// <summary>
		/// Copies a control's value into the data field. A control bound to the field ends the
		/// search with true even when IsSaveData is false and nothing is copied.
		/// </summary>
		private bool GetDataNameMappingValue(List<ControlBase> controlList, XmlDataField xmlDataField)
		{
			foreach (ControlBase controlBase in controlList)
			{
				// A. 컨트롤
				IDataField dataFieldControl = controlBase as IDataField;
				if (dataFieldControl != null && !string.IsNullOrEmpty(dataFieldControl.DataField)
					&& xmlDataField.Name.Equals(dataFieldControl.DataField))
				{
					if (dataFieldControl.IsSaveData)
					{
                        // For InlineLabel, InlineTextEdit and DatePicker with ValueAsDisplay set,
                        // the formatted display value is saved instead of the raw value.
                        string tmpValue = string.Empty;
                        if (controlBase is InlineLabel)
                        {
                            InlineLabel tmpData = controlBase as InlineLabel;
                            if (tmpData.ValueAsDisplay)
                            {
                                tmpValue = tmpData.GetValueChangeDataFormat();
                            }
                        }
                        else if(controlBase is InlineTextEdit)
                        {
                            InlineTextEdit tmpData = controlBase as InlineTextEdit;
                            if (tmpData.ValueAsDisplay)
                            {
                                tmpValue = tmpData.GetValueChangeDataFormat();
                            }
                        }
                        else if (controlBase is DatePicker)
                        {
                            DatePicker tmpData = controlBase as DatePicker;
                            if (tmpData.ValueAsDisplay)
                            {
                                tmpValue = tmpData.GetValueChangeDataFormat();
                            }
                        }

                        // An empty formatted result falls back to the raw value, so a display
                        // format that yields an empty string saves the raw value.
                        if (!string.IsNullOrEmpty(tmpValue))
                        {
                            xmlDataField.Value = tmpValue;
                        }
                        else
                        {
                            SignatureInput signInput = controlBase as SignatureInput;
                            // A popup signature with the run option set and a non-empty value
                            // saves the image rescaled to its design size, returned as a base64
                            // string.
                            if (GetIsSignImageToDesignSizeCase(signInput) && !string.IsNullOrEmpty(dataFieldControl.Value))
                            {
                                System.Diagnostics.Trace.WriteLine("CLIP e-Form Trace >>> Before GetBase64ImageStringByDesignedSize() Call...");
                                xmlDataField.Value = signInput.GetBase64ImageStringByDesignedSize();
                            }
                            else
                            {
                                xmlDataField.Value = dataFieldControl.Value;
                            }
                        }
					}
					return true;
				}
                // B. 컨트롤 중 컨테이너
                else if (controlBase.ControlList.Count > 0)
                {
                    // An ExternalGroup is not searched for the outer field itself. When its Id
                    // equals the field name, each child field is filled from the group's controls,
                    // and the loop then moves on to the next control.
                    if (!(controlBase is ExternalGroup))
                    {
                        if (GetDataNameMappingValue(controlBase.ControlList, xmlDataField))
                        {
                            return true;
                        }
                    }
                    else if ((controlBase is ExternalGroup) && controlBase.Id.Equals(xmlDataField.Name))
                    {
                        foreach (XmlDataField innerXmlDataField in xmlDataField.FieldList)
                        {
                            GetDataNameMappingValue(controlBase.ControlList, innerXmlDataField);
                        }

                    }

                }
				// C. 테이블 레이아웃
				else if (controlBase is TableLayout)
				{
					GetTableLayoutDataNameMappingValue(controlBase as TableLayout, xmlDataField);
				}
			}

			return false;
		}

        /// <summary>
        /// True only for a non-null signature control that uses a popup while the form-level
        /// design-size option is on.
        /// </summary>
        private bool GetIsSignImageToDesignSizeCase(SignatureInput signControl)
        {
            if (signControl == null)
            {
                return false;
            }

            if (signControl.UsePopup && _popupSignImageToDesignSize)
            {
                return true;
            }
            return false;
        }

		private bool GetTableLayoutDataNameMappingValue(TableLayout tableLayout, XmlDataField xmlDataField)
		{
			foreach (Row row in tableLayout.Rows)
			{
				foreach (CellBase cellBase in row.Cells)
				{
					Cell cell = cellBase as Cell;

					if (cell != null
						&& cell.ControlList.Count > 0
						&& GetDataNameMappingValue(cell.ControlList, xmlDataField))
					{
						return true;
					}
				}
			}

			return false;
		}


		/// <summary>
		/// pageIndex counts visible pages from 1. Example: with pages [visible, hidden, visible],
		/// index 2 reaches the third page, and its host is returned if that host is a PageView.
		/// </summary>
		public PageView GetPageView(int pageIndex)
		{
			int displayIndex = 0;
			
			foreach (Page page in Body.PageList)
			{
				if (page.PageHidden == false)
				{
					displayIndex++;
				}

				if (displayIndex == pageIndex)
				{
					return page.GetHostControl() as PageView;
				}
			}

			return null;
		}

		/// <summary>
		/// Matches by Id across all body pages, hidden ones included.
		/// </summary>
		public PageView GetPageView(string id)
		{
			foreach (Page page in Body.PageList)
			{
				if (page.Id == id)
				{
					return page.GetHostControl() as PageView;
				}
			}

			return null;
		}

		/// <summary>
		/// Walks the pages PageManager reports without the flag passed as false. A null page makes
		/// the whole check return false. Otherwise it returns true at the first page with a control
		/// flagged InitializationError.
		/// </summary>
		public bool CheckInitializationErrorFromAllPage()
		{
			for (int i = 0; i < PageManager.GetPageCount(false); i++)
			{
				Page page = PageManager.GetPage(i);
				if (page == null) return false;

				if (CheckInitializationErrorFromPage(page.GetAllControls()))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks every body page, hidden ones included, starting from each page's top-level
		/// controls; CheckRequiredInputFromPage descends by itself. The result also reflects
		/// failures still in the list from earlier calls.
		/// </summary>
		public bool CheckRequiredInputFromAllPage(int tmpSavePageIndex = -1)
		{
            foreach (Page page in Body.PageList)
			{
				CheckRequiredInputFromPage(page.ControlList);
			}

			if (_requiredFailList.Count > 0)
			{
				return false;
			}

			return true;
		}


        /// <summary>
        /// Hidden pages are skipped, and so are completed pages when
        /// isFosDocumentStateByCompletedReadOnly is set. A null page returns false immediately,
        /// before the failure list is consulted.
        /// </summary>
        public bool ValidationCheckFromAllPage(bool isUseInputControlsInRepeatSection, bool isFosDocumentStateByCompletedReadOnly)
        {
            for (int i = 0; i < PageManager.GetPageCount(false); i++)
            {
                Page page = PageManager.GetPage(i);
                if (page == null) return false;
                if (page.PageHidden) continue;

                //FOS에서 임시저장문서를 불러오는 경우, 완료된 문서 페이지 체크제외에 걸리면 넘어간다.
                if (isFosDocumentStateByCompletedReadOnly && PageManager.IsCheckCompletedPage(page.Id))
                {
                    continue;
                }
                ValidationCheckFromPage(page.GetAllControls());
            }

            // 옵션으로 설정시에만 헤더/바닥글 체크 수행
            if (isUseInputControlsInRepeatSection && !isFosDocumentStateByCompletedReadOnly)
            {
                // Header and footer are validated only when the repeat-section option is on and
                // completed-page exclusion is off.
                ValidationCheckFromPage(this.Header.GetAllControls());
                ValidationCheckFromPage(this.Footer.GetAllControls());
            }

            // The list may still hold failures from earlier calls, so callers clear it first when
            // they want a fresh result.
            if (_validationCheckFailList.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the same as CheckRequiredInputFromAllPage but iterates PageManager's pages,
        /// skips hidden and, on request, completed pages, and can include the header and footer.
        /// </summary>
        public bool CheckRequiredInputFromAllPage25(int tmpSavePageIndex = -1, bool isUseInputControlsInRepeatSection = false, bool isFosDocumentStateByCompletedReadOnly = false)
		{
			for (int i = 0; i < PageManager.GetPageCount(false); i++)
			{
				Page page = PageManager.GetPage(i);
				if (page == null) return false;
				if (page.PageHidden) continue;

                //FOS에서 임시저장문서를 불러오는 경우, 완료된 문서 페이지 체크제외에 걸리면 넘어간다.
                if (isFosDocumentStateByCompletedReadOnly && PageManager.IsCheckCompletedPage(page.Id))
                {
                    continue;
                }
				CheckRequiredInputFromPage(page.GetAllControls());
			}
            
            // 옵션으로 설정시에만 헤더/바닥글 체크 수행
            if (isUseInputControlsInRepeatSection && !isFosDocumentStateByCompletedReadOnly)
            {
                CheckRequiredInputFromPage(this.Header.GetAllControls());
                CheckRequiredInputFromPage(this.Footer.GetAllControls());
            }

			if (_requiredFailList.Count > 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// displayIndex is 1-based and is passed to PageManager.GetPage as displayIndex - 1. A
		/// missing page returns false, which looks the same as a failed check. A hidden page
		/// contributes no checks, but the header and footer still may.
		/// </summary>
		public bool CheckRequiredInputFromCurrentPage(int displayIndex, bool isUseInputControlsInRepeatSection = false, bool isFosDocumentStateByCompletedReadOnly = false)
		{
			Page page = PageManager.GetPage(displayIndex - 1);
			if (page == null) return false;

			if (page.PageHidden == false)
			{
				CheckRequiredInputFromPage(page.ControlList);
			}
            
            // 옵션으로 설정시에만 헤더/바닥글 체크 수행
            if (isUseInputControlsInRepeatSection && !isFosDocumentStateByCompletedReadOnly)
            {
                CheckRequiredInputFromPage(this.Header.GetAllControls());
                CheckRequiredInputFromPage(this.Footer.GetAllControls());
            }

			if (_requiredFailList.Count > 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Joins the messages with ", " and drops the trailing separator. Example: messages "A" and
		/// "B" give "A, B, ", then "A, B". An empty list gives an empty string.
		/// </summary>
		public string GetRequiredInputErrorObject()
		{
			string requiredFailObjs = string.Empty;

			foreach (IRequiredInput controlBase in _requiredFailList)
			{
				requiredFailObjs += controlBase.RequiredErrorMessage + ", ";
			}

			if (!string.IsNullOrEmpty(requiredFailObjs))
			{
				requiredFailObjs = requiredFailObjs.Substring(0, requiredFailObjs.Length - 2);
			}

			return requiredFailObjs;
		}
        
        /// <summary>
        /// Builds the message the same way as GetRequiredInputErrorObject, but from
        /// ValidationErrorMessageOfValue.
        /// </summary>
        public string GetValidationCheckErrorObject()
        {
            string requiredFailObjs = string.Empty;

            foreach (IValidationCheck controlBase in _validationCheckFailList)
            {
                requiredFailObjs += controlBase.ValidationErrorMessageOfValue + ", ";
            }

            if (!string.IsNullOrEmpty(requiredFailObjs))
            {
                requiredFailObjs = requiredFailObjs.Substring(0, requiredFailObjs.Length - 2);
            }

            return requiredFailObjs;
        }

        /// <summary>
        /// After this, controls that were marked stay marked until they are checked again, because
        /// only the list is emptied here and RequiredError is not reset.
        /// </summary>
        public void RequiredInputObjectClear()
		{
			_requiredFailList.Clear();
		}

        public void ValidationCheckObjectClear()
        {
            _validationCheckFailList.Clear();
        }
        
        /// <summary>
        /// Looks only at the given list without descending, so it relies on the caller passing an
        /// already flattened list such as page.GetAllControls().
        /// </summary>
        private bool CheckInitializationErrorFromPage(List<ControlBase> controlList)
		{
			foreach (ControlBase controlBase in controlList)
			{
				if (controlBase.InitializationError)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Recursively checks required input. A failing control is recorded once and flagged
		/// RequiredError, and a passing or non-required control is removed and unflagged.
		/// </summary>
		private void CheckRequiredInputFromPage(List<ControlBase> controlList)
		{
			foreach (ControlBase controlBase in controlList)
			{
				IRequiredInput requiredInputControl = controlBase as IRequiredInput;
				if (requiredInputControl != null)
				{
					if (requiredInputControl.RequiredInput && requiredInputControl.CheckRequired() == false)
					{
                            // A failure is recorded only when CheckForParentVisible returns false.
                            // Contains keeps duplicates out when the same control is reached
                            // twice, for example through both a flattened list and the recursion.
                            if (controlBase.CheckForParentVisible() == false && _requiredFailList.Contains(controlBase) == false)
                            {
                                _requiredFailList.Add(controlBase);
                                requiredInputControl.RequiredError = true;

                                if (controlBase.ContainsInRepeatSection())
                                {
                                    controlBase.SetControlPropertyAllRepeateSection("RequiredError", "true");
                                }
                            }

					}
					else
					{
						// Remove on a control not in the list has no effect, so a passing control
						// is simply unflagged.
						_requiredFailList.Remove(controlBase);
						requiredInputControl.RequiredError = false;
					}
				}

				// Direct children are checked first. Table cells are visited only when the control
				// has no direct children.
				if (controlBase.ControlList.Count > 0)
				{
					CheckRequiredInputFromPage(controlBase.ControlList);
				}
				else if (controlBase is TableLayout)
				{
					CheckRequiredInputFromTableLayout(controlBase as TableLayout);
				}
			}
		}

        /// <summary>
        /// Mirrors CheckRequiredInputFromPage for IValidationCheck controls, which are checked only
        /// when ValidationCheckUseOfValue is set. DoDrawing is switched on together with the error
        /// flag and off when the control passes.
        /// </summary>
        private void ValidationCheckFromPage(List<ControlBase> controlList)
        {
            foreach (ControlBase controlBase in controlList)
            {
                IValidationCheck validationCheckControl = controlBase as IValidationCheck;
                if (validationCheckControl != null)
                {
                    if (validationCheckControl.ValidationCheckUseOfValue && validationCheckControl.CheckValidation() == false)
                    {
                        if (controlBase.CheckForParentVisible() == false && _validationCheckFailList.Contains(controlBase) == false)
                        {
                            _validationCheckFailList.Add(controlBase);
                            validationCheckControl.DoDrawing = true;
                            validationCheckControl.ValidationCheckError = true;
                        }
                    }
                    else
                    {
                        _validationCheckFailList.Remove(controlBase);
                        validationCheckControl.DoDrawing = false;
                        validationCheckControl.ValidationCheckError = false;
                    }
                }

                if (controlBase.ControlList.Count > 0)
                {
                    ValidationCheckFromPage(controlBase.ControlList);
                }
                else if (controlBase is TableLayout)
                {
                    CheckValidationFromTableLayout(controlBase as TableLayout);
                }
            }
        }

        /// <summary>
        /// Validates every Cell's controls; cells that are not Cell instances are skipped.
        /// </summary>
        private void CheckValidationFromTableLayout(TableLayout tableLayout)
        {
            foreach (Row row in tableLayout.Rows)
            {
                foreach (CellBase cellBase in row.Cells)
                {
                    Cell cell = cellBase as Cell;

                    if (cell != null && cell.ControlList.Count > 0)
                    {
                        ValidationCheckFromPage(cell.ControlList);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the required-input check to every Cell's controls, row by row.
        /// </summary>
        private void CheckRequiredInputFromTableLayout(TableLayout tableLayout)
		{
			foreach (Row row in tableLayout.Rows)
			{
				foreach (CellBase cellBase in row.Cells)
				{
					Cell cell = cellBase as Cell;

					if (cell != null && cell.ControlList.Count > 0)
					{
						CheckRequiredInputFromPage(cell.ControlList);
					}
				}
			}
		}

        /// <summary>
        /// Returns the smallest page index among validation failures, or -1 when there are none.
        /// Example: failures on pages 3 and 1 give 1.
        /// </summary>
        public int GetValidationCheckMinPageIndex()
        {
            int pageIndex = -1;

            foreach (ControlBase controlBase in _validationCheckFailList)
            {
                int controlPageIndex = GetPageIndexFromContainsControlPage(controlBase);

                if (pageIndex == -1 || pageIndex > controlPageIndex)
                {
                    pageIndex = controlPageIndex;
                }
            }

            return pageIndex;
        }

        /// <summary>
        /// Returns the smallest page index among required failures, or -1 when there are none.
        /// Header and footer controls count as the first page that uses them.
        /// </summary>
        public int GetRequiredMinPageIndex()
		{
			int pageIndex = -1;

			foreach (ControlBase controlBase in _requiredFailList)
			{
				int controlPageIndex = GetPageIndexFromContainsControlPage(controlBase);

				if(pageIndex == -1 || pageIndex > controlPageIndex)
				{
					pageIndex = controlPageIndex;
				}
			}

			return pageIndex;
		}

		/// <summary>
		/// Walks up ParentElement until it reaches a page, header or footer. A page yields its Id
		/// only for designer versions 2.0 and 2.5 and an empty string otherwise. A header or footer
		/// yields a fixed label string instead of an id.
		/// </summary>
		public string GetPageIdFromContainsControlPage(DocumentElementBase controlbase)
		{
			// FOS 버전 2.0 / 2.5 대응 완료.
			if (controlbase.ParentElement is Page)
			{
				Page page = controlbase.ParentElement as Page;

				FormDocument fd = ParentElement as FormDocument;
				if (fd.DesignerVersion == 2.0f || fd.DesignerVersion == 2.5f)
				{
					return page.Id;
				}
				else
				{
					return string.Empty;
				}
			}
			else if (controlbase.ParentElement is Header)
			{
				return "머리글";
			}
			else if (controlbase.ParentElement is Footer)
			{
				return "바닥글";
			}
			else
			{
				return GetPageIdFromContainsControlPage(controlbase.ParentElement);
			}
		}

		/// <summary>
		/// Walks up ParentElement the same way. For designer versions 2.0 and 2.5 the order index
		/// comes from PageManager by page Id; otherwise Page.Index is used. Header and footer map
		/// to the first page that uses them.
		/// </summary>
		public int GetPageIndexFromContainsControlPage(DocumentElementBase controlbase)
		{
			if (controlbase.ParentElement is Page)
			{
				Page page = controlbase.ParentElement as Page;

				// FOS 버전 2.0 / 2.5 대응
				FormDocument fd = ParentElement as FormDocument;
				if (fd.DesignerVersion == 2.0f || fd.DesignerVersion == 2.5f)
				{
					return PageManager.GetOrderPageIndex(page.Id);
				}
				else
				{
					return page.Index;
				}
			}
			else if (controlbase.ParentElement is Header)
			{
				return PageManager.GetFirstPageByUseHeader();
			}
			else if (controlbase.ParentElement is Footer)
			{
				return PageManager.GetFirstPageByUseFooter();
			}
			else
			{
				return GetPageIndexFromContainsControlPage(controlbase.ParentElement);
			}
		}

		/// <summary>
		/// Records, for every script field in the global "Script" set, its name on each control
		/// that the script refers to, so those controls can later tell which scripts they affect.
		/// </summary>
		public void InitializeScriptFieldToImpactControls()
		{
			List<ControlBase> impactControls = new List<ControlBase>();

			FieldSet scriptFieldSet = (ParentElement as FormDocument).Global.Fields.GetFieldSet("Script");
			foreach (ScriptField scriptField in scriptFieldSet.FieldList)
			{
				impactControls = GetOriginalScriptToImpactControls(scriptField.Value);

				foreach (ControlBase control_item in impactControls)
				{
					control_item.ImpactScript.Add(scriptField.Name);
				}
			}
		}

		/// <summary>
		/// Each match has the form %Control.&lt;id&gt;.&lt;property&gt;%, and the id is the text
		/// between the first and second dots. Ids may contain only letters, digits and underscores,
		/// and the property only letters.
		/// </summary>
		public List<ControlBase> GetOriginalScriptToImpactControls(string originalScript)
		{
            List<ControlBase> resultControls = new List<ControlBase>();

            //정규식으로 이벤트 스크립트 문자열 중 [%Control. 으로 시작하는 문자열... %] 형식의 문자열을 찾아낸다. 
            //현 시점의 정규식은 %Control.1234567890_1234567890.Value% 형식이다.
            //컨트롤 ID 스크립트를 파싱해서 컨트롤 리스트를 반환한다.

            MatchCollection mc = Regex.Matches(originalScript, @"%Control\.[a-zA-Z0-9_]+\.[a-zA-Z]+%");
            foreach (Match matchItem in mc)
            {
                //정규식으로 찾은 검색결과에서 필요한 데이터만 찾아내서 split으로 분할한다.
                //예를들어 정규식에 찾아낸 결과 문자열이 %Control.123.Value%, %Control.1_2.Value%인 경우
	            string[] splitCtrl = matchItem.Value.Split('.');
	            if (splitCtrl.Length < 2)
	            {
	                return null;
	            }

	            string controlId = splitCtrl[1]; //여기까지 진행하면 controlID만 남게 된다. 예를들어 123, 1_2만 남게 되면 findControl 변수에 컨트롤을 찾은 후 resultControls에 추가한다.

	            // With default arguments the lookup covers header, pages and footer but neither
	            // background controls nor ExternalGroup interiors. Unknown ids are dropped, and a
	            // control referenced twice is added twice.
	            ControlBase findControl = FindControlById(controlId);
                if (findControl != null)
                {
                    resultControls.Add(findControl);
                }
            }

            return resultControls;
		}

		/// <summary>
		/// Evaluates script fields at initialization (isInit true) for every page and its rendering
		/// background, header and footer. The form-level Background, Header and Footer themselves
		/// are not visited here.
		/// </summary>
		public void InitializeScriptFieldValueToControlValue(bool isBindField=true)
		{
			foreach (Page page in Body.PageList)
			{
				SetScriptFieldMappingToControlValue(page.ControlList, isBindField, true);
				if (page.RenderingBackground != null)
				{
					SetScriptFieldMappingToControlValue(page.RenderingBackground.ControlList, isBindField, true);
				}
				if (page.RenderingHeader != null)
				{
					SetScriptFieldMappingToControlValue(page.RenderingHeader.ControlList, isBindField, true);
				}
				if (page.RenderingFooter != null)
				{
					SetScriptFieldMappingToControlValue(page.RenderingFooter.ControlList, isBindField, true);
				}
			}
		}

		/// <summary>
		/// Parameter fields are applied to the form-level background, header and footer, and then
		/// to each page and to that page's rendering copies.
		/// </summary>
		public void InitializeParameterFieldValueToControlValue()
		{
			SetParameterFieldMappingToControlValue(this.Background.ControlList);
			SetParameterFieldMappingToControlValue(this.Header.ControlList);
			SetParameterFieldMappingToControlValue(this.Footer.ControlList);
			foreach (Page page in Body.PageList)
			{
				SetParameterFieldMappingToControlValue(page.ControlList);

				if (page.RenderingBackground != null)
				{
					SetParameterFieldMappingToControlValue(page.RenderingBackground.ControlList);
				}
				if (page.RenderingHeader != null)
				{
					SetParameterFieldMappingToControlValue(page.RenderingHeader.ControlList);
				}
				if (page.RenderingFooter != null)
				{
					SetParameterFieldMappingToControlValue(page.RenderingFooter.ControlList);
				}
			}
		}

		/// <summary>
		/// Applies parameter fields to one page added later, covering the page and its rendering
		/// copies. A null page does nothing.
		/// </summary>
		public void InitializeDynamicPageParameter(Page page)
		{
			if (page == null)
				return;

			SetParameterFieldMappingToControlValue(page.ControlList);
			if (page.RenderingBackground != null)
			{
				SetParameterFieldMappingToControlValue(page.RenderingBackground.ControlList);
			}
			if (page.RenderingHeader != null)
			{
				SetParameterFieldMappingToControlValue(page.RenderingHeader.ControlList);
			}
			if (page.RenderingFooter != null)
			{
				SetParameterFieldMappingToControlValue(page.RenderingFooter.ControlList);
			}
		}

		/// <summary>
		/// The scope is the ExternalGroup that holds controlBase when there is one, otherwise every
		/// control in the form. For each script name, the controls whose ScriptField equals it
		/// exactly are re-evaluated without binding (isBindField false).
		/// </summary>
		public void UpdateScriptFieldMappingByControl(List<string> scriptNameList, ControlBase controlBase = null)
		{
            List<ControlBase> allControls = null;
            var externalGroup = ControlBase.GetExternalGroup(controlBase);
			if (externalGroup != null)
			{
				allControls = externalGroup.GetAllControls();
			}
			else
			{
				allControls = GetAllControls();
			}
			
			foreach (string scriptName in scriptNameList)
			{
                List<ControlBase> targetControls = GetScriptFieldToControl(allControls, scriptName);

                SetScriptFieldMappingToControlValue(targetControls, false);
			}
		}

		/// <summary>
		/// controlBase is excluded from the result. With isContains, a control matches when its
		/// ScriptField contains fieldName; otherwise the names must be equal.
		/// </summary>
		private List<ControlBase> GetScriptFieldToControl(List<ControlBase> allControls, string fieldName, bool isContains = false, ControlBase controlBase = null)
		{
			List<ControlBase> controls = new List<ControlBase>();

			foreach (ControlBase cntl in allControls)
			{
				if (cntl != controlBase)
				{
					IScriptField scriptField = cntl as IScriptField;

					if (isContains)
					{
						//						 currentControl이 목표 이벤트 대상인가, 스크립트 필드를 포함하는가.
						if (scriptField != null && scriptField.ScriptField.Contains(fieldName)
							&& string.IsNullOrEmpty(scriptField.ScriptField) == false)
						{
							controls.Add(scriptField as ControlBase);
						}
					}
					else
					{
						//						 currentControl이 목표 이벤트 대상인가, 스크립트 필드가 완전히 일치하는 것인가.
						if (scriptField != null && scriptField.ScriptField.Equals(fieldName))
						{
							controls.Add(scriptField as ControlBase);
						}
					}
				}
			}

			return controls;
		}

		/// <summary>
		/// Evaluates the script for one control only, without descending into children, and always
		/// binds the result.
		/// </summary>
		public void InitializeScriptFieldMappingToControlValue(ControlBase controlBase)
		{
			IScriptField scriptField = controlBase as IScriptField;
			if (scriptField != null && string.IsNullOrEmpty(scriptField.ScriptField) == false)
			{
				bool findField;
                bool useSystemField;
                string resultFieldValue = GetScriptFieldValue(scriptField.ScriptField, controlBase, out findField, out useSystemField, false);

				if (findField)
				{
					controlBase.IsSetDataFieldValue = true;
                    scriptField.SetValueFromField(resultFieldValue, true);
				}
			}
		}

		/// <summary>
		/// Evaluates each control's script field and writes the result, then recurses into children
		/// or table cells. IsSetDataFieldValue is set to isBindField only for the duration of the
		/// write.
		/// </summary>
		private void SetScriptFieldMappingToControlValue(List<ControlBase> controlList, bool isBindField = true, bool isInit = false)
		{
			foreach (ControlBase controlBase in controlList)
			{
				IScriptField scriptField = controlBase as IScriptField;
				if (scriptField != null && string.IsNullOrEmpty(scriptField.ScriptField) == false)
				{
					bool findField;
                    bool useSystemField;
                    string resultFieldValue = GetScriptFieldValue(scriptField.ScriptField, controlBase, out findField, out useSystemField, isInit);

					if (findField)
					{
                        // 바인딩 여부 추가
                        controlBase.IsSetDataFieldValue = isBindField;

                        // 임시저장 빈 스크립트 오류 막기 위한 처리
                        // 스크립트 필드에 임시저장 예약어를 포함하는 경우, 컨트롤 호출시(호출시점 isInit =true) 값을 변경하지 않는다.
                        // 문서 저장 이벤트와 함께 스크립트가 완료될 때(isBindField = true) 값을 변경한다.
                        bool setControlValueFromField = true;
                        // In TempSave or TempSave2 state, a script that uses a system field and is
                        // being evaluated at initialization is written through the three-argument
                        // overload with both flags false. The regular path, with its
                        // repeat-section copy, is skipped in that case.
                        FormDocument formDocument = DocumentElementBase.GetFormDocument(this, true);
                        if (formDocument != null)
                        {
                            if (formDocument.DocumentState == DocumentStateType.TempSave ||
                                formDocument.DocumentState == DocumentStateType.TempSave2)
                            {
                                if (useSystemField && isInit)
                                {
                                    setControlValueFromField = false;
                                }
                            }
                        }
                        // 임시저장 빈 스크립트 오류 막기 위한 처리 끝
                        
                        if (setControlValueFromField)
                        {

                            scriptField.SetValueFromField(resultFieldValue, isBindField);
							
                            // Results that depend on system fields are not copied to the other
                            // repeat sections; each section keeps its own evaluation.
                            if (controlBase.ContainsInRepeatSection() && !useSystemField)
                            {
                                controlBase.SetControlValueAllRepeateSection(resultFieldValue);
                            }
                        }
                        else
                        {
                            scriptField.SetValueFromField(resultFieldValue, false, false);
                        }
					}
				}
				// B. 컨트롤 중 컨테이너

				if (controlBase.ControlList.Count > 0)
				{
					SetScriptFieldMappingToControlValue(controlBase.ControlList, isBindField, isInit);
				}

				// C. 테이블 레이아웃
				else if (controlBase is TableLayout)
				{
					SetTableLayoutScriptFieldMappingValue(controlBase as TableLayout, isBindField, isInit);
				}

                // F. 다중 컨트럴 참조 문제 수정
                // 컨테이너의 하부 컨트롤까지 참조된 상태를 확인한 경우 isSetDataField 값을 자동 업데이트 하지 않도록 설정한다. 
                controlBase.IsSetDataFieldValue = false;
            }
		}

        /// <summary>
        /// Looks up the named script in the global "Script" set, or in the set of the ExternalGroup
        /// that holds controlBase. The first field with an exactly matching name is converted by
        /// the plugin service and then run. useSystemField reports whether the conversion used a
        /// system field. An unknown name returns an empty string with findField false.
        /// </summary>
        public string GetScriptFieldValue(string fieldName, ControlBase controlBase, out bool findField, out bool useSystemField, bool isInit = false)
		{
            useSystemField = false;

            //독립실행형 e-Form Designer에서는 스크립트필드 값이 공백이다.
			if (_runAsConsole)
			{
				findField = false;
				return string.Empty;
			}

			FieldSet resultFieldSet = null;
			var externalGroup = ControlBase.GetExternalGroup(controlBase);
			bool needRestoreEditExternalGroup = false;
			FormDocument fd = ParentElement as FormDocument;

			if (externalGroup == null)
			{
				resultFieldSet = fd.Global.Fields.GetFieldSet("Script");
			}
			else
			{
				// The group is looked up again by Id across the form. When a group with that Id is
				// found, that instance supplies the script set instead of the one passed in.
				ExternalGroup innerExternalGroup = FindControlById(externalGroup.Id) as ExternalGroup;
				if (innerExternalGroup != null)
				{
					externalGroup = innerExternalGroup;
				}

				//ExternalGroup는 Document 생성시 초기화해준다. 그 외의 경우는 field 내 정보를 사용하도록 할때 수정한다.
				if (fd.CurrentEditExternalGroup == null)
				{
					// When no group is being edited, this group becomes the current one for the
					// evaluation and is reset to null before each return below. A group already
					// set by a caller is left untouched.
					fd.CurrentEditExternalGroup = externalGroup;
					needRestoreEditExternalGroup = true;
				}
				resultFieldSet = externalGroup.GetScriptFieldSet();
			}

			foreach (ScriptField scriptField in resultFieldSet.FieldList)
			{
				if (scriptField.Name.Equals(fieldName))
				{
					// 예약어 필드를 사용하고 있으면, 값을 리턴하기 전에 예약어 처리를 한다.
					DocumentFunction documentFuction = DocumentFunction.None;
					// During initialization the ShowInstantMessage and ShowDialogMessage functions
					// are not enabled, so only the page-template functions are active while the
					// script runs.
					if (isInit)
					{
						documentFuction = DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount
						| DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
					}
					else
					{
						documentFuction = DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount
							| DocumentFunction.ShowInstantMessage | DocumentFunction.ShowDialogMessage
							| DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
					}

					if (documentFuction != DocumentFunction.None)
						PluginService.SetDocumentFunctions(documentFuction);

					findField = true;
					// The stored script text passes through two steps: the conversion step
					// resolves the original script against the document and controlBase, and the
					// run step produces the final value.
					string resultValue = scriptField.Value;
                    resultValue = PluginService.CheangeOriginalScriptToResultScript(fd, resultValue, out useSystemField, controlBase);
					resultValue = PluginService.RunScriptField(resultValue);

					if(needRestoreEditExternalGroup)
					{
						fd.CurrentEditExternalGroup = null;
					}

					return resultValue;
				}
			}

			if (needRestoreEditExternalGroup)
			{
				fd.CurrentEditExternalGroup = null;
			}

			findField = false;

			return string.Empty;
		}

		/// <summary>
		/// Fills parameter-bound controls from the global "Parameter" set. A name that is not found
		/// leaves the control unchanged. The method recurses into children, or into table cells
		/// when there are no direct children.
		/// </summary>
		public void SetParameterFieldMappingToControlValue(List<ControlBase> controlList)
		{
			foreach (ControlBase controlBase in controlList)
			{
				IParameterField parameterField = controlBase as IParameterField;
				if (parameterField != null && string.IsNullOrEmpty(parameterField.ParameterField) == false)
				{
					bool findField;
					string description;
					string resultFieldValue = GetParameterFieldValue(parameterField.ParameterField, out findField, out description);

					if (findField)
					{
						parameterField.SetValueFromField(resultFieldValue, true); //문서 로딩시 파라미터 필드 사용은 Control.IsDataField불필요
					}
				}

				// B. 컨트롤 중 컨테이너
				if (controlBase.ControlList.Count > 0)
				{
					SetParameterFieldMappingToControlValue(controlBase.ControlList);
				}

				// C. 테이블 레이아웃
				else if (controlBase is TableLayout)
				{
					SetTableLayoutParameterFieldMappingValue(controlBase as TableLayout);
				}
			}
		}

		private void SetTableLayoutScriptFieldMappingValue(TableLayout tableLayout, bool isBindField, bool isInit=false)
		{
			foreach (Row row in tableLayout.Rows)
			{
				foreach (CellBase cellBase in row.Cells)
				{
					Cell cell = cellBase as Cell;

					if (cell != null && cell.ControlList.Count > 0)
					{
						SetScriptFieldMappingToControlValue(cell.ControlList, isBindField, isInit);
					}
				}
			}
		}

		private void SetTableLayoutParameterFieldMappingValue(TableLayout tableLayout)
		{
			foreach (Row row in tableLayout.Rows)
			{
				foreach (CellBase cellBase in row.Cells)
				{
					Cell cell = cellBase as Cell;

					if (cell != null && cell.ControlList.Count > 0)
					{
						SetParameterFieldMappingToControlValue(cell.ControlList);
					}
				}
			}
		}

		/// <summary>
		/// Without a group name, the first top-level data field with this name supplies the
		/// description. With a group name, only the children of the top-level field named after the
		/// group are searched. An empty string means not found.
		/// </summary>
		public string GetDataFieldDescription(string fieldName, string externalControlName = "")
		{
			FieldSet dataFieldSet = (ParentElement as FormDocument).Global.Fields.GetFieldSet("data");
			foreach (XmlDataField dataField in dataFieldSet.FieldList)
			{
				if (string.IsNullOrEmpty(externalControlName))
				{
					if (dataField.Name.Equals(fieldName))
					{
						return dataField.Description;
					}

					continue;
				}

				if (dataField.Name.Equals(externalControlName))
				{
					foreach (XmlDataField field2 in dataField.FieldList)
					{
						if (field2.Name.Equals(fieldName))
						{
							return field2.Description;
						}
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns the value of the first global parameter with this exact name. When none matches,
		/// findField is false and both the value and the description are empty.
		/// </summary>
		public string GetParameterFieldValue(string fieldName, out bool findField, out string description)
		{
			FieldSet parameterFieldSet = (ParentElement as FormDocument).Global.Fields.GetFieldSet("Parameter");
			foreach (ParameterField parameterField in parameterFieldSet.FieldList)
			{
				if (parameterField.Name.Equals(fieldName))
				{
					findField = true;
					description = parameterField.Description;
					return parameterField.Value;
				}
			}

			findField = false;
			description = string.Empty;
			return string.Empty;
		}

		public FieldSet GetParameterAllField()
		{
			FieldSet resultFieldSet = (ParentElement as FormDocument).Global.Fields.GetFieldSet("Parameter");
			if (resultFieldSet != null)
			{
				return resultFieldSet;
			}

			return null;
		}

		/// <summary>
		/// Returns null when the form is not attached to a FormDocument. For a group, the group's
		/// own dialogs are returned instead of the global ones.
		/// </summary>
		public CustomDialogs GetCustomDialogs(ExternalGroup parentExternalGroupControl = null)
		{
			FormDocument fd = ParentElement as FormDocument;
			if (fd != null)
			{
				if (parentExternalGroupControl == null)
				{
					return fd.Global.CustomDialogs;
				}
				else
				{
					string fieldSetName = parentExternalGroupControl.Id;
					return parentExternalGroupControl.CustomDialogs;
				}
			}

			return null;
		}

		/// <summary>
		/// Without a group, the whole global "data" set is returned. With a group, only the part of
		/// that set that belongs to the group's Id is returned, or null.
		/// </summary>
		public FieldSet GetDataAllField(ExternalGroup parentExternalGroupControl = null)
		{
			FormDocument fd = ParentElement as FormDocument;
			if (parentExternalGroupControl == null)
			{
				FieldSet resultFieldSet = fd.Global.Fields.GetFieldSet("data");
				if (resultFieldSet != null)
				{
					return resultFieldSet;
				}
			}
			else
			{
				string fieldSetName = parentExternalGroupControl.Id;
				FieldSet resultFieldSet = fd.Global.Fields.GetFieldSet("data").GetExternalGroupDataFieldInsideDataFieldSet(fieldSetName);
				if (resultFieldSet != null)
				{
					return resultFieldSet;
				}
			}

			return null;
		}

		//UpdateControlValueTaskAsync에서 사용
		public string GetTransformFieldValue(string fieldName)
		{
            // Each of these calls creates a new FieldValueCalculator over the parent FormDocument,
            // so no calculator state is kept between calls.
            FieldValueCalculator fieldValueCalculator = new FieldValueCalculator(ParentElement as FormDocument);

			return fieldValueCalculator.GetTransformFieldValue(fieldName);
		}

		public FieldSet GetTransformAllField()
		{
			FieldValueCalculator fieldValueCalculator = new FieldValueCalculator(ParentElement as FormDocument);

			return fieldValueCalculator.GetTransformAllField();
		}

		public FieldSet GetSystemAllField()
		{
			FieldValueCalculator fieldValueCalculator = new FieldValueCalculator(ParentElement as FormDocument);

			return fieldValueCalculator.GetSystemAllField();
		}

		public FieldSet GetScriptAllField()
		{
			FieldValueCalculator fieldValueCalculator = new FieldValueCalculator(ParentElement as FormDocument);

			return fieldValueCalculator.GetScriptAllField();
		}

		/// <summary>
		/// Must run before NowDate or TotalPageCount are read. InitializeView calls it on first
		/// load and IncludePageSyncFormView calls it on every call.
		/// </summary>
		public void InitializeSystemFieldValue()
		{
			_nowDate = GetNowDate();
			_totalPageCount = GetTotalPageCount();
		}

		public string GetSystemFieldValue(SystemFieldType systemField)
		{
            FieldValueCalculator fieldValueCalculator = new FieldValueCalculator((FormDocument)ParentElement);

			return fieldValueCalculator.GetSystemFieldValue(systemField);
		}

		/// <summary>
		/// 시스템 필드인 NowDate에 할당할 문자열을 생성해 리턴
		/// </summary>
		public string GetNowDate()
		{
			// Local time, 24-hour clock, with seconds, for example yyyy-MM-dd HH:mm:ss.
			DateTime now = DateTime.Now;
            string format ="yyyy-MM-dd HH:mm:ss";
			return now.ToString(format);
		}

		private int GetPageIndex()
		{
			int displayIndex = 0;
			foreach (Page page in Body.PageList)
			{
				if (page.PageHidden == false)
				{
					displayIndex++;
					if (page.GetHostControl().Visible)
					{
						return displayIndex;
					}
				}
				else
				{
					displayIndex--;
				}
			}
			return -1;
		}

		/// <summary>
		/// Counts body pages that are not hidden. This is the display count that display indexes
		/// run up to.
		/// </summary>
		public int GetTotalPageCount()
		{
			int displayIndex = 0;
			foreach (Page page in Body.PageList)
			{
				if (page.PageHidden == false)
				{
					displayIndex++;
				}
			}

			return displayIndex;
		}

		/// <summary>
		/// Versions 1.0 and 2.0 count pages not marked ExceptCurrentPageWhenPrinting. Version 2.5
		/// asks PageManager. Any other version yields 0.
		/// </summary>
		public int GetTotalPrintingPageCount()
		{
			int count = 0;

			if ((ParentElement as FormDocument).DesignerVersion == 1.0f || (ParentElement as FormDocument).DesignerVersion == 2.0f)
			{
				foreach (Page page in Body.PageList)
				{
					// 출력 제외 페이지로 설정된 페이지는 출력 페이지 수에서 뺀다.
					if (page.ExceptCurrentPageWhenPrinting == false)
					{
						count++;
					}
				}
			}
			else if ((ParentElement as FormDocument).DesignerVersion == 2.5f)
			{
				count = PageManager.GetAllPageTypePageCount();
			}
			return count;
		}

		[Browsable(false)]
		public string NowDate
		{
			get { return _nowDate; }
		}

		[Browsable(false)]
		public int CurrentPageIndex
		{
			get { return _currentPageIndex; }
			set { _currentPageIndex = value; }
		}

		[Browsable(false)]
		public int TotalPageCount
		{
			get { return _totalPageCount; }
		}

		[Browsable(false)]
		public bool IsPrintTime
		{
			get { return _isPrintTime; }
			set { _isPrintTime = value; }
		}

		[Category("Behavior")]
		[AttributeName("change-controls-value-by-condition")]
		[DisplayName("동적 속성 변경")]
		[Editor(typeof(ChangeDynamicValueByConditionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
		public string ChangeControlsValueByCondition
		{
			get { return _changeControlsValueByCondition; }
			set { _changeControlsValueByCondition = value; }
		}

		[Category("Behavior")]
		[AttributeName("save-error-condition")]
		[DisplayName("저장 오류 조건")]
		[Editor(typeof(ChangeSaveErrorConditionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
		public string SaveErrorCondition
		{
			get { return _saveErrorCondition; }
			set { _saveErrorCondition = value; }
		}

		[AttributeName("page-orientation")]

		[Category("Layout")]
		[DisplayName("페이지 방향")]
		[TypeConverter(typeof(ValueTypesConverter))]
		public PageOrientation PageOrientation
		{
			get { return _pageOrientation; }
			// Changing the orientation immediately swaps width and height when they do not fit the
			// new orientation.
			set { _pageOrientation = value; SetPageSize(); }
		}
		// 페이지 방향에 맞게 사이즈를 변경한다.
		private void SetPageSize()
		{
			// Example: a Size of 2100 x 2970 set to Landscape becomes 2970 x 2100. A square size
			// and an unlisted orientation value stay unchanged.
			Size tempSize = new Size();
			switch (_pageOrientation)
			{
				case PageOrientation.Portrait:
					{
						if (Size.Width > Size.Height)
						{
							tempSize.Height = this.Size.Width;
							tempSize.Width = this.Size.Height;
							this.Size = tempSize;
						}
						break;
					}
				case PageOrientation.Landscape:
					{
						if (Size.Width < Size.Height)
						{
							tempSize.Height = this.Size.Width;
							tempSize.Width = this.Size.Height;
							this.Size = tempSize;
						}
						break;
					}
			}
		}

		[AttributeName("size")]
		[Category("Layout")]
		[DisplayName("페이지 크기")]
		public Size Size
		{
			get { return _size; }
			set { _size = value; }
		}

		[AttributeName("margin")]

		[Category("Layout")]
		[DisplayName("인쇄 여백")]
		public Padding Margin
		{
			get { return _margin; }
			set { _margin = value; }
		}

		[AttributeName("required-mode")]
		[Category("Behavior")]
		[DisplayName("필수입력 처리방법")]
		[TypeConverter(typeof(ValueTypesConverter))]
		public RequiredMode RequiredMode
		{
			get { return _requiredMode; }
			set { _requiredMode = value; }
		}

		[ElementName("pagemanager")]
		[Browsable(false)]
		public PageManager PageManager
		{
			get { return _pageManager; }
			set { _pageManager = value; }
		}

		[ElementName("background")]
		[Browsable(false)]
		public Background Background
		{
			get { return _background; }
			set { _background = value; }
		}

		[ElementName("header")]
		[Browsable(false)]
		public Header Header
		{
			get { return _header; }
			set { _header = value; }
		}

		[ElementName("body")]
		[Browsable(false)]
		public Body Body
		{
			get { return _body; }
			set { _body = value; }
		}

		[ElementName("pagetemplatemanager")]
        [Browsable(false)]
        public PageTemplateManager PageTemplateManager
		{
			get { return _pageTemplateManager; }
			set { _pageTemplateManager = value; }
		}

		[ElementName("footer")]
		[Browsable(false)]
		public Footer Footer
		{
			get { return _footer; }
			set { _footer = value; }
		}
		/// <summary>
		/// Makes the first InitializeView call also reset ChangedControls, apply parameters, run
		/// the dynamic condition and cache the system fields. Later calls only build views.
		/// </summary>
		private bool _isFirstLoad = true;
		/// <summary>
		/// Creates one PageView per visible page, or per page when isGenBaseImage is set, and adds
		/// it to hostWindow. Each view is wired to the page and the shared background, header and
		/// footer. Only the view whose page matches currentPageIndex, a 1-based display index, is
		/// made visible.
		/// </summary>
		public void InitializeView(Control hostWindow, float zoomRate = 1.0f, int currentPageIndex = 1, bool isGenBaseImage=false)
		{
			//추가 기능 - 숨김 페이지 처리 시작
			if (_isFirstLoad)
			{
                _isFirstLoad = false;
			    ChangedControls.Clear();

                InitializeParameterFieldValueToControlValue();
				ExcuteChangeControlsValueByCondition(true);
				InitializeSystemFieldValue();
			}
			//추가 기능 - 숨김 페이지 처리 끝

			_hostWindow = hostWindow;
			// Display indexes start at 1 and grow only for pages that get a view.
			int displayIndex = 1;
			for (int i = 0; i < Body.PageList.Count; i++)
			{
				Page page = Body.PageList[i];
				if ((isGenBaseImage == false) && (page.PageHidden))
				{
					continue;
				}

				PageView pageView = new PageView();

				//Control 설정
				pageView.DisplayIndex = displayIndex;
				pageView.Location = new Point(5, 5);//임의의 좌표 설정
				// Size is treated as tenths of a millimetre. It is converted to pixels, scaled by
				// zoomRate, and given 2 extra pixels each way. Width and height apply the integer
				// cast at different points, so they may round differently.
				pageView.Size = new Size((int)(Unit.Decimillimeter2Pixel(Size.Width, 1, 0) * zoomRate + 2), (int)(Unit.Decimillimeter2Pixel(Size.Height, 1, 0) * zoomRate) + 2);
				hostWindow.Controls.Add(pageView);
				page.SetPageViewRef(pageView);
				Background.SetPageViewRef(pageView);
				Header.SetPageViewRef(pageView);
				Footer.SetPageViewRef(pageView);

				//추가 기능 - 숨김 페이지 처리 시작
				pageView.Background = Background;
				pageView.Header = Header;
				pageView.Page = page;
				pageView.Footer = Footer;
				// currentPageIndex must lie between 1 and the number of visible pages, because
				// GetFormIndexByDisplayIndex indexes a list with it and throws outside that range.
				if (page.Index == GetFormIndexByDisplayIndex(currentPageIndex))
				{
					pageView.Visible = true;
				}
				else
				{
					pageView.Visible = false;
				}
				//추가 기능 - 숨김 페이지 처리 끝
				displayIndex++;
			}
		}

		/// <summary>
		/// Returns true at the first condition that reports a save error: the form's own, then each
		/// ExternalGroup found in the form, then the page templates unless skipPageTemplate is set.
		/// Only groups reachable by GetAllControls are checked, which leaves out groups nested
		/// inside other groups.
		/// </summary>
		public bool ExcuteSaveErrorCondition(bool skipPageTemplate=false)
		{
			SaveErrConditionDynamicChange saveErrorDynamicChange = new SaveErrConditionDynamicChange(this, null);
			if (saveErrorDynamicChange.SaveErrorCondition(this._saveErrorCondition, null))
			{
				return true;
			}

			// Each group is evaluated with itself as the context, using its own condition text.
			foreach (ExternalGroup containerControl in GetTargetAllControls("ExternalGroup"))
			{
				SaveErrConditionDynamicChange childSaveErrorDynamicChange = new SaveErrConditionDynamicChange(containerControl, null);
				if (childSaveErrorDynamicChange.SaveErrorCondition(containerControl.SaveErrorCondition, containerControl))
				{
					return true;
				}
			}

			// 서식양식 관리 프로그램에서는 서식양식을 뺀 형태로 문서를 저장할 수 있어야 한다.
			if (skipPageTemplate == false)
			{
				// The template check is the last one and only runs when no form or group condition
				// has already failed.
				if (this.PageTemplateManager != null)
				{
					if (this.PageTemplateManager.CheckSaveErrorCondtion())
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Runs the form condition only for new (None) or temporarily saved documents. A form
		/// without a FormDocument parent is treated as None. Errors are shown and not rethrown.
		/// </summary>
		public void ExcuteChangeControlsValueByCondition(bool usePageChangeProperty = true)
		{
            DocumentStateType documentState = DocumentStateType.None;
            FormDocument fd = ParentElement as FormDocument;
            if (fd != null)
            {
                documentState = fd.DocumentState;
            }

			if (string.IsNullOrEmpty(this.ChangeControlsValueByCondition) == false)
			{
                // Documents in any other state keep the property values they were saved with.
                if (documentState == DocumentStateType.None || documentState == DocumentStateType.TempSave
                    || documentState == DocumentStateType.TempSave2)
                {
                    DocumentFunction curDocFuction = DocumentFunction.SetPageProperty | DocumentFunction.SetControlProperty | DocumentFunction.SetCustomDialogProperty
                        | DocumentFunction.ContainsPageTemplate | DocumentFunction.ContainsPageTemplateCount
                        | DocumentFunction.ContainsPageTemplateAfterLoadingDocument | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument;
                    DynamicChangeProperties dynamicChangeProperties = new DynamicChangeProperties(this, null);

                    try
                    {
                        dynamicChangeProperties.ChangePropertyValueByCondition(this.ChangeControlsValueByCondition, usePageChangeProperty, null, curDocFuction, false);
                    }
                    catch (Exception err)
                    {
                        TabPointMessageBox tpm = new TabPointMessageBox("에러", err.Message, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        tpm.ShowDialog();
                    }
                }
			}

		}

		/// <summary>
		/// Adds a single page view, for one page added to a form already on screen. The condition
		/// runs only in the None state, with no document functions and with the host window passed
		/// in. System fields are refreshed before the page is checked.
		/// </summary>
		public void IncludePageSyncFormView(Control hostWindow, Page page, float zoomRate = 1.0f, int dispIndex = 1, bool isGenBaseImage = false)
		{
            DocumentStateType documentState = DocumentStateType.None;
            FormDocument fd = ParentElement as FormDocument;
            if (fd != null)
            {
                documentState = fd.DocumentState;
            }

			if (string.IsNullOrEmpty(this.ChangeControlsValueByCondition) == false)
			{
                if (documentState == DocumentStateType.None)
                {
                    DynamicChangeProperties dynamicChangeProperties = new DynamicChangeProperties(this, hostWindow);

                    try
                    {
                        dynamicChangeProperties.ChangePropertyValueByCondition(this.ChangeControlsValueByCondition, true, null, DocumentFunction.None, true);
                    }
                    catch (Exception err)
                    {
                        TabPointMessageBox tpm = new TabPointMessageBox("에러", err.Message, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        tpm.ShowDialog();
                    }
                }
			}
			InitializeSystemFieldValue();

			// A null page still gets the condition run and the system fields refreshed; only the
			// view creation is skipped.
			if (page == null)
			{
				return;
			}

			_hostWindow = hostWindow;

			PageView pageView = new PageView();
			pageView.DisplayIndex = dispIndex;
			pageView.Location = new Point(5, 5);//임의의 좌표 설정
			pageView.Size = new Size((int)(Unit.Decimillimeter2Pixel(Size.Width, 1, 0) * zoomRate + 2), (int)(Unit.Decimillimeter2Pixel(Size.Height, 1, 0) * zoomRate) + 2);
			hostWindow.Controls.Add(pageView);
			page.SetPageViewRef(pageView);
			Background.SetPageViewRef(pageView);
			Header.SetPageViewRef(pageView);
			Footer.SetPageViewRef(pageView);

			//추가 기능 - 숨김 페이지 처리 시작
			pageView.Background = Background;
			pageView.Header = Header;
			pageView.Page = page;
			pageView.Footer = Footer;
			//추가 기능 - 숨김 페이지 처리 끝
		}

		/// <summary>
		/// Maps a 1-based display index to the Index of the matching visible page. Example: visible
		/// pages with Index 1, 3 and 4 map display index 2 to 3. An index below 1 or past the
		/// visible count throws.
		/// </summary>
		public int GetFormIndexByDisplayIndex(int displayPageIndex)
		{
			List<int> pageIndexList = new List<int>();

			foreach (Page page in Body.PageList)
			{
				if(page.PageHidden == false)
				{
					pageIndexList.Add(page.Index);
				}
			}

			return pageIndexList[displayPageIndex - 1];
		}

		/// <summary>
		/// CurrentPageIndex is used as a zero-based position in PageList; a value at or past the
		/// end returns null.
		/// </summary>
		public Page GetPage()
		{
			if (CurrentPageIndex >= Body.PageList.Count)
			{
				return null;
			}
			return Body.PageList[CurrentPageIndex];
		}

		/// <summary>
		/// Counts visible pages up to and including the page with this Index. Example: pages with
		/// Index 1 (visible), 2 (hidden) and 3 (visible) map 3 to 2. An unknown Index returns the
		/// total visible count.
		/// </summary>
		public int GetDisplayIndexByFormIndex(int realPageIndex)
		{
			int displayIndex = 0;
			foreach (Page page in Body.PageList)
			{
				if (page.PageHidden == false)
				{
					displayIndex++;
				}

				if (page.Index == realPageIndex)
				{
					break;
				}
			}

			return displayIndex;
		}


        /// <summary>
        /// Uses the form index minus one as the PageList position, so it assumes page Index values
        /// are 1-based list positions. When the target has no PageView, nothing is hidden and null
        /// is returned; otherwise every other page view is hidden and the target is shown.
        /// </summary>
        public PageView MovePageIndex(int moveIndex)
        {
            var formIndex = GetFormIndexByDisplayIndex(moveIndex);

            var view = this.Body.PageList[formIndex - 1].GetHostControl() as PageView;
            if ( view == null )
                return null;

            foreach ( var item in this.Body.PageList )
            {
                var pview = item.GetHostControl() as PageView;
                if ( pview != null )
                    pview.Visible = false;
            }

            view.Visible = true;
            return view;
        }


		/// <summary>
		/// Flattens the tree in pre-order but drops each ExternalGroup together with everything
		/// inside it. Table cells are included.
		/// </summary>
		private List<ControlBase> GetExceptExternalGroup(List<ControlBase> controls)
		{
			List<ControlBase> getChildren = new List<ControlBase>();

			foreach (ControlBase control_b in controls)
			{
				if (control_b is ExternalGroup == false)
				{
					getChildren.Add(control_b);//TextBox, DatePicker 등 컨트롤만
					if (control_b.ControlList.Count > 0)//containerControl(TableLayout제외)이면
					{
						List<ControlBase> curCntl = GetExceptExternalGroup(control_b.ControlList);
						if (curCntl != null)
						{
							getChildren.AddRange(curCntl);
						}
					}
					if (control_b is TableLayout)
					{
						foreach (Row row in (control_b as TableLayout).Rows)
						{
							foreach (CellBase cellBase in row.Cells)
							{
								Cell cell = cellBase as Cell;

								if (cell != null && cell.ControlList.Count > 0)
								{
									List<ControlBase> curCntl = GetExceptExternalGroup(cell.ControlList);
									if (curCntl != null)
									{
										getChildren.AddRange(curCntl);
									}
								}
							}
						}
					}
				}
			}

			return getChildren;
		}
		/// <summary>
		/// Like GetAllControls but takes pages from PageManager. findExternalInnerContrl allows
		/// descent into ExternalGroups in the page controls.
		/// </summary>
		public List<ControlBase> GetPagaManagerAllControls(List<ControlBase> controls=null, bool exceptExternalGroup = false, bool onlyBody = false, bool findExternalInnerContrl=false)
		{
			if(controls == null)
			{
				List<ControlBase> getChildren = new List<ControlBase>();

				if (onlyBody == false)
				{
					// Header and footer are flattened with default options, so their
					// ExternalGroups are never entered.
					getChildren.AddRange(GetPagaManagerAllControls(this.Header.ControlList));
				}
				// The page count is requested with the flag set to true, which can differ from the
				// count used by the validation methods, where it is false.
				for(int i = 0; i<this.PageManager.GetPageCount(true); i++)
				{
					Page page = this.PageManager.GetPage(i);
					if (exceptExternalGroup)
					{
						getChildren.AddRange(GetExceptExternalGroup(page.ControlList));
					}
					else
					{
						getChildren.AddRange(GetPagaManagerAllControls(page.ControlList, exceptExternalGroup, onlyBody, findExternalInnerContrl));
					}
				}
				if (onlyBody == false)
				{
					getChildren.AddRange(GetPagaManagerAllControls(this.Footer.ControlList));
				}

				return getChildren;
			}
			else
			{
				List<ControlBase> getChildren = new List<ControlBase>();

				foreach (ControlBase control_b in controls)
				{
					getChildren.Add(control_b);
					// An ExternalGroup itself is always listed; its children are added only when
					// findExternalInnerContrl is set.
					if (control_b.ControlList.Count > 0 && (control_b is ExternalGroup == false || findExternalInnerContrl))//containerControl(TableLayout제외)이면
					{
						List<ControlBase> curCntl = GetPagaManagerAllControls(control_b.ControlList, exceptExternalGroup, onlyBody, findExternalInnerContrl);
						if (curCntl != null)
						{
							getChildren.AddRange(curCntl);
						}
					}
					if (control_b is TableLayout)
					{
						foreach (Row row in (control_b as TableLayout).Rows)
						{
							foreach (CellBase cellBase in row.Cells)
							{
								Cell cell = cellBase as Cell;

								if (cell != null && cell.ControlList.Count > 0)
								{
									List<ControlBase> curCntl = GetPagaManagerAllControls(cell.ControlList, exceptExternalGroup, onlyBody, findExternalInnerContrl);
									if (curCntl != null)
									{
										getChildren.AddRange(curCntl);
									}
								}
							}
						}
					}
				}
				return getChildren;
			}
		}
		/// <summary>
		/// Compares ControlType exactly against the given name, over the same set GetAllControls
		/// returns.
		/// </summary>
		public List<ControlBase> GetTargetAllControls(string targetControlName)
		{
			List<ControlBase> getChildren = new List<ControlBase>();

			List<ControlBase> getAllCntls = GetAllControls();

			foreach (ControlBase control_b in getAllCntls)
			{
				if (control_b.ControlType.Equals(targetControlName))
				{
					getChildren.Add(control_b);
				}
			}

			return getChildren;
		}

        
		/// <summary>
		/// With no list, flattens header, then each body page, then footer, in pre-order. A group
		/// is listed but its contents are not. With exceptExternalGroup, page groups and their
		/// contents are left out entirely. The background is never included.
		/// </summary>
		public List<ControlBase> GetAllControls(List<ControlBase> controls=null, bool exceptExternalGroup=false, bool onlyBody=false)
		{
			if(controls == null)
			{
				List<ControlBase> getChildren = new List<ControlBase>();

				if (onlyBody == false)
				{
					getChildren.AddRange(GetAllControls(this.Header.ControlList));
				}
				foreach(Page page in Body.PageList)
				{
					if(exceptExternalGroup)
					{
						getChildren.AddRange(GetExceptExternalGroup(page.ControlList));
					}
					else
					{
						getChildren.AddRange(GetAllControls(page.ControlList));
					}
				}
				if (onlyBody == false)
				{
					getChildren.AddRange(GetAllControls(this.Footer.ControlList));
				}

				return getChildren;
			}
			else
			{
				List<ControlBase> getChildren = new List<ControlBase>();

				foreach (ControlBase control_b in controls)
				{
					getChildren.Add(control_b);
					// Container children are flattened before table cells, so a control's
					// descendants follow it directly.
					if (control_b.ControlList.Count > 0 && control_b is ExternalGroup == false)//containerControl(TableLayout제외)이면
					{
						List<ControlBase> curCntl = GetAllControls(control_b.ControlList);
						if (curCntl != null)
						{
							getChildren.AddRange(curCntl);
						}
					}
					if (control_b is TableLayout)
					{
						foreach (Row row in (control_b as TableLayout).Rows)
						{
							foreach (CellBase cellBase in row.Cells)
							{
								Cell cell = cellBase as Cell;

								if (cell != null && cell.ControlList.Count > 0)
								{
									List<ControlBase> curCntl = GetAllControls(cell.ControlList);
									if (curCntl != null)
									{
										getChildren.AddRange(curCntl);
									}
								}
							}
						}
					}
				}
				return getChildren;
			}
		}

		/// <summary>
		/// Depth-first search that returns the first control with this Id. With duplicate ids, the
		/// header wins over pages and earlier pages win over later ones. The top-level call only
		/// builds the header, page and footer list and calls itself again with it.
		/// </summary>
		public ControlBase FindControlById(string controlId, List<ControlBase> controls = null, bool findBackgroundControl = false, bool findExternalGroupControl = false, bool onlyBody = false)
		{
			List<ControlBase> resultControls = new List<ControlBase>();

			if (controls == null)
			{
				List<ControlBase> tempAllControls = new List<ControlBase>();
                if (onlyBody == false)
				{
					tempAllControls.AddRange(Header.ControlList);
				}
				foreach (Page page in Body.PageList)
				{
					tempAllControls.AddRange(page.ControlList);
				}
                if (onlyBody == false)
				{
					tempAllControls.AddRange(Footer.ControlList);
				}
				// onlyBody is not passed on, because it only shapes the list built here. The
				// background is added in the second call when findBackgroundControl is set.
				return FindControlById(controlId, tempAllControls, findBackgroundControl, findExternalGroupControl);
			}
            else
            {
                resultControls.AddRange(controls);

                // The background is searched after the given controls, so an id in both places
                // resolves to the non-background control.
                if(findBackgroundControl)
				{
					resultControls.AddRange(Background.ControlList);
				}
            }

            foreach (ControlBase controlBase in resultControls)
            {
                if (controlBase.Id == controlId)
                {
                    return controlBase;
                }

				// 외부 그룹 내부는 findExternalGroupControl이 설정된 경우에만 검색한다.
				if (controlBase.ControlList.Count > 0 && ((controlBase is ExternalGroup) == false || findExternalGroupControl))
				{
					// Nested searches never add the background again; only
					// findExternalGroupControl carries over.
					ControlBase resultControl = FindControlById(controlId, controlBase.ControlList, false, findExternalGroupControl, false);
					if (resultControl != null)
					{
						return resultControl;
					}
				}

				//ContainerControl이 아니고, TableLayout이다....
				if (controlBase is TableLayout)
				{
					// Cell controls are compared directly, and the search then descends into their
					// children.
					foreach (Row row in (controlBase as TableLayout).Rows)
					{
						foreach (CellBase cellBase in row.Cells)
						{
							Cell cell = cellBase as Cell;

							if (cell != null)
							{
								foreach (ControlBase cellControlBase in cell.ControlList)
								{
									if (cellControlBase.Id == controlId)
									{
										return cellControlBase;
									}

									if (cellControlBase.ControlList.Count > 0)
									{
										ControlBase resultControl = FindControlById(controlId, cellControlBase.ControlList, false, findExternalGroupControl, false);
										if (resultControl != null)
										{
											return resultControl;
										}
									}
								}
							}
						}
					}
				}
			}

			return null;
		}
	}
}
