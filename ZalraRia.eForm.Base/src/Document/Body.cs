/*
 * Holds the body of a form: a list of pages read from XML, plus form-wide settings that are stored
 * as attributes. InitializeObject and RenewInitializeObject both copy attributes onto properties
 * and build a Page for each page child. Only InitializeObject also reorders page indexes from the
 * parent FormElement's page manager. ToXmlElement writes the body back by reflection and drops the
 * id, condition and designer-version settings unless the section is a template. The body draws
 * nothing itself.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Document;
using ZalraRia.Exceptions;

using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.Utility;
using System.ComponentModel;
using System.Drawing.Design;

namespace ZalraRia.eForm.Base.Document
{
	[ElementName("body")]
	public class Body : ViewElementBase
	{
		/// <summary>
		/// Starts at 2 until an input-section-order attribute replaces it.
		/// </summary>
		private int _inputSectionOrder = 2;
		private List<Page> _pageList = new List<Page>();
		private string _id = string.Empty;
		private string _saveErrorCondition = string.Empty;
		private string _changeControlsValueByCondition = string.Empty;
		private string _designerBuildVersion = "1.0.0.0";
		private string _designerBuildLastVersion = "1.0.0.0";
		/// <summary>
		/// Decides in ToXmlElement whether the id, condition and designer version attributes are
		/// written.
		/// </summary>
		private SectionType _sectionType;

		[Category("Behavior")]
		[AttributeName("input-section-order")]
		[DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
		[Browsable(true), ReadOnly(true), DisplayName("입력 순서")]
		public int InputSectionOrder
		{
			get { return _inputSectionOrder; }
			set { _inputSectionOrder = value; }
		}

		[IterativeElement(true)]
		[ElementName("page")]
		[Browsable(false)]
		public List<Page> PageList
		{
			get { return _pageList; }
			set { _pageList = value; }
		}

		[AttributeName("id")]
		[ReadOnly(true), Browsable(false), Category("Design"), DisplayName("이름")]
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		
		[Category("Behavior")]
		[AttributeName("save-error-condition")]
		[DisplayName("저장 오류 조건"), Browsable(false)]
		//동적속성 저장 오류 인자 설정.
		[Editor(typeof(ChangeSaveErrorConditionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
		public string SaveErrorCondition
		{
			get { return _saveErrorCondition; } 
			set { _saveErrorCondition = value; }  
		}

		[Category("Behavior")]
		[AttributeName("change-controls-value-by-condition")]
		[DisplayName("동적 속성 변경"), Browsable(false)]
		[Editor(typeof(ChangeDynamicValueByConditionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
		public string ChangeControlsValueByCondition
		{
			get { return _changeControlsValueByCondition; }
			set { _changeControlsValueByCondition = value; }
		}

		[AttributeName("designer-build-version")]
		[ReadOnly(true), Browsable(false)]
		public string DesignerBuildVersion
		{
			get { return _designerBuildVersion; }
			set { _designerBuildVersion = value; }
		}

		[AttributeName("designer-build-last-version")]
		[ReadOnly(true), Browsable(false)]
		public string DesignerBuildLastVersion
		{
			get { return _designerBuildLastVersion; }
			set { _designerBuildLastVersion = value; }
		}

		[Browsable(false)]
		public SectionType SectionType
		{
			get { return _sectionType; }
			set { _sectionType = value; }
		}


		public override void InitializeObject(XmlElement bodyXmlElement)
		{
			#region Attribute 갱신
			foreach (XmlAttribute att in bodyXmlElement.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, att.Name, att.Value);
			}
			#endregion

			foreach (XmlNode pageNode in bodyXmlElement.SelectNodes("page"))
			{
				XmlElement pageElement = pageNode as XmlElement;
				if (pageElement == null) continue;

				// The page is added and parented before it loads, so while its own
				// InitializeObject runs it can reach this body and, through it, the form.
				Page page = new Page();
				PageList.Add(page);
				page.ParentElement = this;
				page.InitializeObject(pageElement);

				if (this.ParentElement != null)
				{
					var doc = this.ParentElement as FormElement;
					if (doc != null)
					{
						// An order of 0 from the page manager counts as no stored order and keeps
						// the index the page read from XML; any other order overwrites it, e.g. a
						// page read with Index 1 and an order of 3 ends with Index 3.
						var order = doc.PageManager.GetOrderPageIndex(page.Id);
						if (order != 0)
						{
							if (page.Index != order)
								page.Index = order;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads pages like InitializeObject, but keeps each page's index as read from XML and adds
		/// the page only after it has loaded; pages are appended to any already in PageList.
		/// </summary>
		public void RenewInitializeObject(XmlElement bodyXmlElement)
		{
			#region Attribute 갱신
			foreach (XmlAttribute att in bodyXmlElement.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, att.Name, att.Value);
			}
			#endregion

			foreach (XmlNode pageNode in bodyXmlElement.SelectNodes("page"))
			{
				XmlElement pageElement = pageNode as XmlElement;
				if (pageElement == null) continue;

				Page page = new Page();
				page.ParentElement = this;
				page.InitializeObject(pageElement);
				PageList.Add(page);
			}
		}

		public override XmlElement ToXmlElement(XmlDocument xmlDoc)
		{
			Type type = this.GetType();
			string elementName = GetElementName(type);

			if (string.IsNullOrEmpty(elementName))
			{
				throw new UserException(string.Format(Resources.msg_exception_base_01, type.FullName));
			}

			var element = xmlDoc.CreateElement(elementName);

			// Every public property is examined. One carrying AttributeName becomes an XML
			// attribute, one carrying ElementName becomes child elements, and a property with both
			// produces both.
			foreach (PropertyInfo pi in type.GetProperties())
			{
				string attributeName;

				if (pi.Name.Equals("ChangeControlsValueByCondition") || pi.Name.Equals("SaveErrorCondition")
					|| pi.Name.Equals("Id") || pi.Name.Equals("DesignerBuildVersion") || pi.Name.Equals("DesignerBuildLastVersion"))
				{
					// These five settings are written only when SectionType is Template; a body
					// with any other section type is saved without its id, conditions or designer
					// versions.
					if (SectionType != SectionType.Template)
						continue;
				}

				object[] attributes = pi.GetCustomAttributes(typeof(AttributeNameAttribute), true);
				if (attributes.Length > 0)
				{
					attributeName = ((AttributeNameAttribute)attributes[0]).AttributeName;
					PropertyAppendXmlAttribute(xmlDoc, element, pi, attributeName);
				}

				object[] objects = pi.GetCustomAttributes(typeof(ElementNameAttribute), true);
				if (objects.Length > 0)
				{
					PropertyAppendXmlChildElement(xmlDoc, element, pi);
				}
			}

			return element;
		}

		/// <summary>
		/// Both view methods return at once, so drawing a body produces no output.
		/// </summary>
		public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			return;
		}

		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			return;
		}
	}
}
