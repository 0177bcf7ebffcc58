/*
 * Edits one dynamic value-change rule kept as the text of an XmlElement, in the form target=value,
 * such as %Control.txt1.Text%="hello" or %Page.P1.Visible%=%Param.flag%. On Load the text is split
 * at its first '='. The matching target radio (control, page or custom dialog) and value radio
 * (literal, parameter field, system field or another control's property) are then checked, and
 * their CheckedChanged handlers fill the combo boxes that the parser selects into. Property lists
 * found by reflection are kept parallel to the combo items, so a combo index maps straight to a
 * PropertyInfo, page, dialog or control. OK rebuilds the expression from the current selections
 * and writes it back, or writes empty text when the user confirms clearing the rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;


using ZalraRia.eForm.Base.Document;
using ControlBaseNamespace = ZalraRia.eForm.Base.Document.ControlBase;


namespace ZalraRia.eForm.Base.Controls.Dialog {
	/// <summary>
	/// Modal dialog: the caller passes the element to edit and reads DialogResult, which becomes OK
	/// only after a rule has been written to the element or cleared from it.
	/// </summary>
	public class DynamicValueChangeProcessDlg : Form {
		#region Variables
		/// <summary>
		/// Source of pages, parameter fields, custom dialogs and controls; when it is null every
		/// Init method returns false and Load skips parsing.
		/// </summary>
		FormElement _formElement;
		/// <summary>
		/// True for a control or form context; it decides which target and value radio buttons Load
		/// shows and whether the page-count system fields are offered.
		/// </summary>
		bool IsControlOrForm;
		/// <summary>
		/// When set, controls, parameter fields and custom dialogs are taken from this group
		/// instead of from the whole form.
		/// </summary>
		ControlBaseNamespace ExternalGroupControl;
		/// <summary>
		/// Element whose text holds the rule; Load reads it and _btnOk_Click writes it.
		/// </summary>
		System.Xml.XmlElement XmlAction { get; set; }
		object selectedObject { get; set; }
		/// <summary>
		/// System field names in the same order as the system field combo items, so one index
		/// serves both; the chosen name is written as %System.&lt;name&gt;%.
		/// </summary>
		List<string> SystemFieldItemList = new List<string>();
		/// <summary>
		/// Target properties in the same order as the items of _cmbChangeTargetValue; it is rebuilt
		/// each time page, dialog or control properties are listed.
		/// </summary>
		List<System.Reflection.PropertyInfo> _comboBoxPropertyInfoValueList = new List<PropertyInfo>();
		/// <summary>
		/// Source-control properties, kept parallel to the items of _cmbChangeAttr.
		/// </summary>
		List<System.Reflection.PropertyInfo> _comboBoxPropertyInfoChageValueList = new List<PropertyInfo>();
		/// <summary>
		/// Controls in scope, sorted by Id and parallel to the items of whichever combo
		/// InitComboBoxControl filled last.
		/// </summary>
		List<ControlBaseNamespace> ControlItemList = new List<ControlBaseNamespace>();
		#endregion
		/// <summary>
		/// Builds the controls only; with no form element, every Init method returns false and Load
		/// restores nothing.
		/// </summary>
		public DynamicValueChangeProcessDlg() {
			InitializeComponent();
		}

		public DynamicValueChangeProcessDlg(FormElement form, System.Xml.XmlElement XmlValue, bool isControlOrForm, ZalraRia.eForm.Base.Document.ControlBase externalGroupControl) {
			_formElement = form;
			this.XmlAction = XmlValue;
			this.IsControlOrForm = isControlOrForm;
			ExternalGroupControl = externalGroupControl;
			// The order here must match the display items added in InitComboBoxSystemField,
			// because Load and _btnOk_Click map between them by index: combo index 3 becomes
			// %System.CurrentPageIndex%.
			SystemFieldItemList.Add("NowDate");
			SystemFieldItemList.Add("NowDateField");
			SystemFieldItemList.Add("FirstInitializeDate");
			SystemFieldItemList.Add("CurrentPageIndex");
			SystemFieldItemList.Add("TotalPageCount");
			SystemFieldItemList.Add("PageNofM");
			SystemFieldItemList.Add("HostName");
			SystemFieldItemList.Add("DocumentDescription");
			// The page-count items are not offered for a plain form, so their names are left out
			// to keep the positions in step with InitComboBoxSystemField.
			if (!isControlOrForm && externalGroupControl == null) {
				SystemFieldItemList.Remove("TotalPageCount");
				SystemFieldItemList.Remove("PageNofM");
			}
			// With no element to edit, the constructor stops before InitializeComponent, so none
			// of the dialog's child controls are created.
			if (XmlAction == null) {
				return;
			}
			InitializeComponent();
		}

        #region Methods
		string GetComboBoxSelectedPage(ComboBox cmb) {
			// Maps the combo index to a page Id, relying on InitComboBoxPage having listed the
			// pages in PageList order; an index past the end gives null, and _btnOk_Click then
			// leaves the page part out of the target.
			int selIndex = cmb.SelectedIndex;
			if (_formElement.Body.PageList.Count > selIndex) {
				return _formElement.Body.PageList[selIndex].Id;
			}
			return null;
		}

		string[] GetSplitControlName(string info) {
			// Returns both parts only for text with exactly one dot, so "txt1.Text" gives {"txt1",
			// "Text"}; any other count gives null.
			string[] splitInfo = info.Split('.');
			if (splitInfo.Length == 2) {
				return splitInfo;
			}
			return null;
		}

		string GetFieldSplitValue(string info) {
			// Strips a Param or System prefix, matched without case: "System.NowDate" gives
			// "NowDate" and "param.Code" gives "Code"; a third part or any other prefix gives an
			// empty string. Callers remove the % signs first.
			string[] splitInfo = info.Split('.');
			if (splitInfo.Length != 2) {
				return string.Empty;
			}
			string attributeType = splitInfo[0];
			string fieldName = splitInfo[1];
			if (attributeType.ToLower().Equals("param") || 
				attributeType.ToLower().Equals("system"))
                return fieldName;
            return string.Empty;
		}

		string GetControlName(string info) {
			// Returns the part before the single dot, so "txt1.Text" gives "txt1"; no dot, more
			// than one dot or an empty first part gives an empty string.
			string[] splitInfo = info.Split('.');
			if (splitInfo.Length != 2) {
				return string.Empty;
			}
			string controlName = splitInfo[0];
			string attributeName = splitInfo[1];

			if (controlName.Equals(string.Empty) == false ) {
				return controlName;
			}
			return string.Empty;
		}

		int GetControlPropertyInfoValueIndex(List<PropertyInfo> propertyInfoValueList, string name) {
			// Finds a property by name without regard to case, so "visible" from a saved rule
			// matches Visible. When nothing matches, or the list is empty, the result is 0, which
			// selects the first listed property instead of clearing the selection.
			int result = 0;
			for (int columIndex = 0; columIndex < propertyInfoValueList.Count; columIndex++) {
				PropertyInfo propertyInfo = propertyInfoValueList[columIndex];
				if (propertyInfo != null) {
					if (propertyInfo.Name.ToLower().Equals(name.ToLower())) {
						return columIndex;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 콤보 박스에 True, False 항목을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool ChangeBooleanComboBox(ComboBox cmb) {
			// Replaces any earlier items; UpdateChangeValue calls this each time a Boolean
			// property is chosen, and Load then selects a saved literal such as "True" by its
			// text.
			if (cmb != null) {
				cmb.Items.Clear();
				cmb.Items.Add("True");
				cmb.Items.Add("False");
				return true;
			}
			return false;
		}

		// 숫자만 입력키 처리
		void SetKeyPress_Number(Object sender, KeyPressEventArgs e) {
			// Lets through digits, backspace (char 8) and the minus sign, and marks every other
			// key as handled so it never reaches the box; where the minus sign falls is not
			// checked, so "1-2" can be typed.
			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != (char)8 && e.KeyChar != '-') {
				e.Handled = true;
			}
		}

		// 실수만 입력키 처리
		void SetKeyPress_FloatNumber(Object sender, KeyPressEventArgs e) {
			// Same filter as SetKeyPress_Number plus the decimal point, used for Single
			// properties; more than one point can be typed.
			if (Char.IsDigit(e.KeyChar) == false
				&& e.KeyChar != (char)8
				&& e.KeyChar != '-'
				&& e.KeyChar != '.') {
				e.Handled = true;
			}
		}

		/// <summary>
		/// 텍스트 박스에 숫자만 입력키 이벤트를 설정하는 처리
		/// </summary>
		/// <param name="txtBox">텍스트 박스 인스턴스</param>
		/// <param name="isFloatNumber">true :실수만 입력 / false : 숫자만 입력</param>
		/// <returns>박스 설정 처리 결과</returns>
		bool ChangeNumberTextBox(TextBox txtBox, bool isFloatNumber = false) {
			// Attaches one of the two filters; RemoveNumberTextBoxEvent has to run first, or
			// repeated calls from UpdateChangeValue would stack handlers. Callers ignore the
			// returned value.
			if (txtBox != null) {
				if (isFloatNumber) {
					txtBox.KeyPress += new KeyPressEventHandler(SetKeyPress_FloatNumber);
				} else {
					txtBox.KeyPress += new KeyPressEventHandler(SetKeyPress_Number);
				}				
			}
			return false;
		}

		void RemoveNumberTextBoxEvent(TextBox txtBox) {
			if (txtBox != null) {
				// A new delegate for the same instance method compares equal to the one added
				// earlier, so these lines detach whichever filter is attached; removing a filter
				// that is not attached does nothing.
				txtBox.KeyPress -= new KeyPressEventHandler(SetKeyPress_Number);
				txtBox.KeyPress -= new KeyPressEventHandler(SetKeyPress_FloatNumber);
			}
		}

		/// <summary>
		/// 시스템 필드 콤보박스에 아이템을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool InitComboBoxSystemField(ComboBox cmb) {
			if (_formElement != null) {
				cmb.Items.Clear();

				//현재일시
				cmb.Items.Add("현재일시");
				//현재일시 필드
				cmb.Items.Add("현재일시(필드)");
				//생성일시
				cmb.Items.Add("생성일시");
				//페이지번호
				cmb.Items.Add("현재 페이지 번호");
				// The two page-count captions appear under the same condition that keeps their
				// names in SystemFieldItemList, so later items stay aligned: without them 기기이름 is
				// index 4 and maps to HostName, and with them it is index 6, again HostName.
				if (IsControlOrForm || ExternalGroupControl != null ) {
					//전체페이지수
					cmb.Items.Add("전체 페이지 수");
					//현재페이지 / 전체페이지
					cmb.Items.Add("현재페이지 / 전체페이지");
				}
				//기기 이름
				cmb.Items.Add("기기이름");
				
				cmb.SelectedIndex = 0;

				return true;
			}
			return false;
		}

		bool InitComboBoxCustomDialog(ComboBox cmb) {
			// Dialogs come from the external group when one was given, and otherwise from the
			// form. Their Ids are listed in CustomDialogList order, so the combo index doubles as
			// the list index in InitComboBoxCustomDialogValue. An empty list leaves the combo
			// empty and returns false, and the caller then falls back to the control target.
			if (_formElement != null) {
				cmb.Items.Clear();
				CustomDialogs cmDialogs = null;
				if (ExternalGroupControl != null) {
					cmDialogs = (ExternalGroupControl as ExternalGroup).CustomDialogs;
				} else {
					cmDialogs = _formElement.GetCustomDialogs(null);
				}
				if (cmDialogs.CustomDialogList.Count < 1) {
					return false;
				}

				foreach (CustomDialog dialog in cmDialogs.CustomDialogList) {
					string name = dialog.Id;
					cmb.Items.Add(name);
				}
				cmb.SelectedIndex = 0;
				return true;
			}
			return false;
		}

		bool InitComboBoxCustomDialogValue(ComboBox cmb) {
			// Rebuilds the shared target property list for the dialog at the object combo's index,
			// which lines up with CustomDialogList because InitComboBoxCustomDialog listed the
			// dialogs in that order.
			if (_formElement != null) {
				cmb.Items.Clear();
				_comboBoxPropertyInfoValueList.Clear();

				CustomDialogs cmDialogs = null;
				if (ExternalGroupControl != null) {
					cmDialogs = (ExternalGroupControl as ExternalGroup).CustomDialogs;
				} else {
					cmDialogs = _formElement.GetCustomDialogs(null);
				}
				if (cmDialogs.CustomDialogList.Count < 1) {
					return false;
				}

				int selTargetIndex = _cmbChangeTargetObject.SelectedIndex;
				if (selTargetIndex < 0) {
					return false;
				}

				CustomDialog dialog = cmDialogs.CustomDialogList[selTargetIndex];
				System.Reflection.PropertyInfo[] propertyInfos = dialog.GetType().GetProperties();
				int total = propertyInfos.Length;
				if (total < 1) {
					return false;
				}
				for (int columIndex = 0; columIndex < total; columIndex++) {
					// Only the UseCustomDialog property is offered, and only when it carries a
					// non-empty DisplayName, so the list holds just that property when it
					// qualifies.
					if (propertyInfos[columIndex].Name.Equals("UseCustomDialog")) {
						object[] propertyInfoValue = propertyInfos[columIndex].GetCustomAttributes(typeof(DisplayNameAttribute), false);
						if (propertyInfoValue.Length != 0) {
							DisplayNameAttribute attr = propertyInfoValue[0] as DisplayNameAttribute;
							if (attr != null && string.IsNullOrEmpty(attr.DisplayName) == false) {
								_comboBoxPropertyInfoValueList.Add(propertyInfos[columIndex]);
							}
						}
					}
				}

				_comboBoxPropertyInfoValueList.Sort(delegate(System.Reflection.PropertyInfo info1, System.Reflection.PropertyInfo info2) {
					string attr1Value = string.Empty;
					string attr2Value = string.Empty;

					//첫번째 속성에 대한 DisplayNameAttribute 임을 확안한다.
					object[] propertyInfoValue1 = info1.GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue1.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue1[0] as DisplayNameAttribute;
						if (attr != null) {
							attr1Value = attr.DisplayName;
						}
					}
					//두번째 속성에 대한 DisplayNameAttribute 임을 확안한다.
					object[] propertyInfoValue2 = info2.GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue2.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue2[0] as DisplayNameAttribute;
						if (attr != null) {
							attr2Value = attr.DisplayName;
						}
					}
					return attr1Value.CompareTo(attr2Value);
				});

				for (int columIndex = 0; columIndex < _comboBoxPropertyInfoValueList.Count; columIndex++) {
					object[] propertyInfoValue = _comboBoxPropertyInfoValueList[columIndex].GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue[0] as DisplayNameAttribute;
						if (attr != null) {
							cmb.Items.Add(attr.DisplayName);
						}
					}
				}
				cmb.SelectedIndex = 0;
			}
			return false;
		}

		/// <summary>
		/// 페이지 콤보박스에 페이지 아이템을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool InitComboBoxPage(ComboBox cmb) {
			if (_formElement != null) {
				// Each item reads "Id:Name" for display, but the selection is mapped back by index
				// into PageList, not by parsing this text.
				cmb.Items.Clear();

				List<Page> pageList = _formElement.Body.PageList;
				if (pageList.Count < 1) {
					return false;
				}

				foreach (Page page in pageList) {
					string name = page.Id + ":" + page.Name;
					cmb.Items.Add(name);
				}
				cmb.SelectedIndex = 0;

				return true;
			}
			return false;
		}

		/// <summary>
		/// 페이지 속성 콤보박스에 페이지 아이템을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool InitComboBoxPageValue(ComboBox cmb) {
			if (_formElement != null) {
				// Rebuilds _comboBoxPropertyInfoValueList for the page at the object combo's
				// index, keeping Boolean, Int32, String, Single and Color properties that have a
				// non-empty DisplayName, except Tag, Name, Index and Id.
				cmb.Items.Clear();
				_comboBoxPropertyInfoValueList.Clear();

				List<Page> pageList = _formElement.Body.PageList;
				if (pageList.Count < 1) {
					return false;
				}

				int selIndex = _cmbChangeTargetObject.SelectedIndex;
				if (selIndex < 0) {
					return false;
				}

				Page page = pageList[selIndex];
				System.Reflection.PropertyInfo[] propertyInfos = page.GetType().GetProperties();
				int total = propertyInfos.Length;
				if (total == 0) {
					return false;
				}

				for (int columIndex = 0; columIndex < total; columIndex++) {
					// Types are compared by their lowercased Type.Name, so any type named Color
					// passes, whatever its namespace.
					if (propertyInfos[columIndex].PropertyType.Name.ToLower().Equals("boolean") ||
						propertyInfos[columIndex].PropertyType.Name.ToLower().Equals("int32") ||
						propertyInfos[columIndex].PropertyType.Name.ToLower().Equals("string") ||
						propertyInfos[columIndex].PropertyType.Name.ToLower().Equals("single") ||
						propertyInfos[columIndex].PropertyType.Name.ToLower().Equals("color")) {
						if (propertyInfos[columIndex].Name.Equals("Tag") == false &&
							propertyInfos[columIndex].Name.Equals("Name") == false &&
							propertyInfos[columIndex].Name.Equals("Index") == false &&
							propertyInfos[columIndex].Name.Equals("Id") == false) {
							object[] propertyInfoValue = propertyInfos[columIndex].GetCustomAttributes(typeof(DisplayNameAttribute), false);
							if (propertyInfoValue.Length != 0) {
								DisplayNameAttribute attr = propertyInfoValue[0] as DisplayNameAttribute;
								if (attr != null && string.IsNullOrEmpty(attr.DisplayName) == false) {
									_comboBoxPropertyInfoValueList.Add(propertyInfos[columIndex]);
								}
							}
						}						
					}
				}

				// Sorting by DisplayName and then adding the items in that same order keeps combo
				// index i pointing at list entry i, which UpdateChangeValue and _btnOk_Click rely
				// on; string.CompareTo compares using the current culture.
				_comboBoxPropertyInfoValueList.Sort(delegate(System.Reflection.PropertyInfo info1, System.Reflection.PropertyInfo info2) {
					string attr1Value = string.Empty;
					string attr2Value = string.Empty;

					//첫번째 속성에 대한 DisplayNameAttribute 임을 확안한다.
					object[] propertyInfoValue1 = info1.GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue1.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue1[0] as DisplayNameAttribute;
						if (attr != null) {
							attr1Value = attr.DisplayName;
						}
					}
					//두번째 속성에 대한 DisplayNameAttribute 임을 확안한다.
					object[] propertyInfoValue2 = info2.GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue2.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue2[0] as DisplayNameAttribute;
						if (attr != null) {
							attr2Value = attr.DisplayName;
						}
					}
					return attr1Value.CompareTo(attr2Value);
				});

				for (int columIndex = 0; columIndex < _comboBoxPropertyInfoValueList.Count; columIndex++) {
					object[] propertyInfoValue = _comboBoxPropertyInfoValueList[columIndex].GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue[0] as DisplayNameAttribute;
						if (attr != null) {
							cmb.Items.Add(attr.DisplayName);
						}
					}
				}
				cmb.SelectedIndex = 0;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 파라미터 필드 콤보박스에 아이템을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool InitComboBoxParamField(ComboBox cmb) {
			if (_formElement != null) {
				// Parameter fields come from the external group when one was given, and otherwise
				// from the whole form; their names are sorted, and the chosen name is written as
				// %Param.<name>%. Load matches saved names by exact item text.
				cmb.Items.Clear();
                FieldSet fieldset = null;
				if (ExternalGroupControl == null) {
					fieldset = _formElement.GetParameterAllField();
				} else {
					fieldset = (ExternalGroupControl as ExternalGroup).GetParameterFieldSet();
				}

				List<string> orderNameList = new List<string>();
                // An empty field set returns false, and the caller then switches to literal value
                // mode.
                if (fieldset.FieldList.Count < 1) {
					return false;
				}

                foreach (FieldBase FieldBase in fieldset.FieldList) {
                    orderNameList.Add(FieldBase.Name);
				}
				orderNameList.Sort();
				for (int columIndex = 0; columIndex < orderNameList.Count; columIndex++) {
					cmb.Items.Add(orderNameList[columIndex]);
				}
				cmb.SelectedIndex = 0;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 컨트럴 밸류 콤보박스에 아이템을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <param name="parentCmb">부모 콤보박스 인스턴스</param>
		/// <param name="propertyInfoValueList">속성 리스트</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool InitComboBoxControlValue(ComboBox cmb, ComboBox parentCmb, ref List<System.Reflection.PropertyInfo> propertyInfoValueList) {			
			if (_formElement != null) {
				// Fills cmb with the settable properties of the control chosen in parentCmb and
				// rebuilds propertyInfoValueList to match it item for item. The target side passes
				// _comboBoxPropertyInfoValueList and the source-control side passes
				// _comboBoxPropertyInfoChageValueList. No selection is set here, so callers set
				// SelectedIndex afterwards.
				cmb.Items.Clear();
				propertyInfoValueList.Clear();
				int selIndex = parentCmb.SelectedIndex;
				if (selIndex < 0) {
					return false;
				}

				// An index past ControlItemList means Load appended the 'none' caption because a
				// saved control Id was not found; only that caption is shown and the property list
				// stays empty, so UpdateChangeValue changes no editor.
				if (selIndex > ControlItemList.Count - 1) {
					cmb.Items.Add(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none);
					return true;
				}

				ControlBaseNamespace control = ControlItemList[selIndex];
                System.Reflection.PropertyInfo[] propertyInfo = control.GetType().GetProperties();
				int total = propertyInfo.Length;
				if (total == 0) {
					return false;
				}
				for (int columIndex = 0; columIndex < total; columIndex++) {
					// Type filter by lowercased Type.Name: Boolean, Int32, String, Single, Size,
					// Point and Color.
					if (propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("boolean") ||
						propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("int32") ||
						propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("string") ||
						propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("single") ||
						propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("size") ||
						propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("point") ||
						propertyInfo[columIndex].PropertyType.Name.ToLower().Equals("color")) {
						// Binding, identity and internal-state properties are left out as targets
						// and as sources.
						if (propertyInfo[columIndex].Name.Equals("ParameterField") == false &&
							propertyInfo[columIndex].Name.Equals("SystemField") == false &&
							propertyInfo[columIndex].Name.Equals("TransformField") == false &&
							propertyInfo[columIndex].Name.Equals("DataField") == false &&
							propertyInfo[columIndex].Name.Equals("ScriptField") == false &&							
							propertyInfo[columIndex].Name.Equals("ChangeControlsValueByCondition") == false &&
							propertyInfo[columIndex].Name.Equals("Id") == false &&
							propertyInfo[columIndex].Name.Equals("Tag") == false &&
							propertyInfo[columIndex].Name.Equals("ControlTypeName") == false &&
							propertyInfo[columIndex].Name.Equals("ControlType") == false &&
							propertyInfo[columIndex].Name.Equals("Selected") == false &&
							propertyInfo[columIndex].Name.Equals("IsChkEventReceiveControlArea") == false) {
							// For CheckBox and RadioButton controls, the Value property and that
							// control's icon-size property are left out as well.
							if ((propertyInfo[columIndex].Name.Equals("Value") && control.ControlType.Equals("CheckBox")) == false &&
								(propertyInfo[columIndex].Name.Equals("CheckBoxIconSize") && control.ControlType.Equals("CheckBox")) == false &&
								(propertyInfo[columIndex].Name.Equals("Value") && control.ControlType.Equals("RadioButton")) == false &&
								(propertyInfo[columIndex].Name.Equals("RadioButtonIconSize") && control.ControlType.Equals("RadioButton")) == false) {

								// Location and Size are kept even without a DisplayName; they are
								// shown under fixed captions below, and UpdateChangeValue gives
								// them two number boxes.
								if (propertyInfo[columIndex].Name.Equals("Location") ||
									propertyInfo[columIndex].Name.Equals("Size")) {
									propertyInfoValueList.Add(propertyInfo[columIndex]);
								} else {
									object[] propertyInfoValue = propertyInfo[columIndex].GetCustomAttributes(typeof(DisplayNameAttribute), false);
									if (propertyInfoValue.Length != 0) {
										DisplayNameAttribute attr = propertyInfoValue[0] as DisplayNameAttribute;
										if (attr != null && string.IsNullOrEmpty(attr.DisplayName) == false) {
											propertyInfoValueList.Add(propertyInfo[columIndex]);
										}
									}
								}
							}
						}
					}
				}
				// If Location or Size carry no DisplayName they compare as an empty string and
				// sort ahead of every named property.
				propertyInfoValueList.Sort(delegate(System.Reflection.PropertyInfo info1, System.Reflection.PropertyInfo info2) {
					// 첫반째 속성에 대한 DisplayNameAttribute 임을 하고, 이 값 후 오 름차순하는 처리
					string attr1Value = string.Empty;
					string attr2Value = string.Empty;

					object[] propertyInfoValue1 = info1.GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue1.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue1[0] as DisplayNameAttribute;
						if (attr != null) {
							attr1Value = attr.DisplayName;
						}
					}
					object[] propertyInfoValue2 = info2.GetCustomAttributes(typeof(DisplayNameAttribute), false);
					if (propertyInfoValue2.Length != 0) {
						DisplayNameAttribute attr = propertyInfoValue2[0] as DisplayNameAttribute;
						if (attr != null) {
							attr2Value = attr.DisplayName;
						}
					}
					return attr1Value.CompareTo(attr2Value);
				});
				
				// 콤보박스 출력
				for (int columIndex = 0; columIndex < propertyInfoValueList.Count; columIndex++) {
					// Location and Size get fixed captions (위치, 크기), and every other entry shows
					// its DisplayName, so combo positions stay equal to list positions.
					if(propertyInfoValueList[columIndex].Name.Equals("Location")) {
						cmb.Items.Add("위치");
					} else if (propertyInfoValueList[columIndex].Name.Equals("Size")) {
						cmb.Items.Add("크기");
					} else {
						object[] propertyInfoValue = propertyInfoValueList[columIndex].GetCustomAttributes(typeof(DisplayNameAttribute), false);
						if (propertyInfoValue.Length != 0) {
							DisplayNameAttribute attr = propertyInfoValue[0] as DisplayNameAttribute;
							if (attr != null) {
								cmb.Items.Add(attr.DisplayName);
							}
						}
					}
					
                }
				return true;
            }
			return false;
		}

		/// <summary>
		/// 컨트롤 콤보박스에 아이템을 설정하는 처리
		/// </summary>
		/// <param name="cmb">콤보박스 인스턴스</param>
		/// <returns>아이템 설정 처리 결과</returns>
		bool InitComboBoxControl(ComboBox cmb) {
			if (_formElement != null) {
				// Fills cmb with the Ids of the controls in scope, and ControlItemList with the
				// same controls in the same order. The target combo and the source-control combo
				// are both filled here and share ControlItemList, so InitComboBoxControlValue can
				// look up a control by either combo's index as long as both were filled from the
				// same scope.
				cmb.Items.Clear();
				ControlItemList.Clear();
				List<ControlBaseNamespace> controlTypeList = new List<ControlBaseNamespace>();
				// Without a group the whole form is searched; with one, only the group's
				// ControlList. Background controls are added in both cases.
				if (ExternalGroupControl == null) {
					controlTypeList = _formElement.GetAllControls(null, true, false);
				} else {
					controlTypeList = _formElement.GetAllControls(ExternalGroupControl.ControlList, false, false);
				}
				controlTypeList.AddRange(_formElement.Background.GetAllControls(null, false));
				if (controlTypeList.Count < 1) {
					return false;
				}
				foreach (ControlBaseNamespace control in controlTypeList) {
					ControlItemList.Add(control);
                }
				// Sorted by Id with string.CompareTo, then listed in that order, so combo index i
				// is ControlItemList[i]. Callers set the selection.
				ControlItemList.Sort(delegate(ControlBaseNamespace control1, ControlBaseNamespace control2) {
					return control1.Id.CompareTo(control2.Id);
				});
				for (int columIndex = 0; columIndex < ControlItemList.Count; columIndex++) {
					cmb.Items.Add(ControlItemList[columIndex].Id);
				}
				return true;
			}
			return false;
		}
		#endregion

		#region Events & Method

		private void DynamicValueChangeProcessDlg_Load(object sender, EventArgs e) {
			// A control or form context hides the custom dialog target. Otherwise the custom
			// dialog target shows and the system-field and control-value sources are hidden. A
			// group then hides the page target and shows those two sources again; without a group
			// the page target shows.
			if (IsControlOrForm) {
				_radioButtonChangeTargetCustomDialog.Visible = false;
				_radioButtonChangeSystemField.Visible = true;
				_radioButtonChangeControlVlaue.Visible = true;
			} else {
				_radioButtonChangeTargetPage.Visible = true;
				_radioButtonChangeSystemField.Visible = false;
				_radioButtonChangeControlVlaue.Visible = false;
				_radioButtonChangeTargetCustomDialog.Visible = true;
			}
			if (ExternalGroupControl != null) {
				_radioButtonChangeTargetPage.Visible = false;
				_radioButtonChangeSystemField.Visible = true;
				_radioButtonChangeControlVlaue.Visible = true;
			} else {
				_radioButtonChangeTargetPage.Visible = true;
			}
			// When the page target is hidden, the custom dialog radio moves to its X position, so
			// the row has no gap.
			if (_radioButtonChangeTargetPage.Visible == false && _radioButtonChangeTargetCustomDialog.Visible == true) {
				_radioButtonChangeTargetCustomDialog.Location = new Point(_radioButtonChangeTargetPage.Location.X, _radioButtonChangeTargetCustomDialog.Location.Y);
			}
			if (_formElement != null && XmlAction != null) {
				string changeValue = XmlAction.InnerText.Trim();
				if (changeValue.Equals(string.Empty) == false) {
					string targetValue = string.Empty;
					string setValue = string.Empty;
					// Splits at the first '=' only, so a literal may itself contain '=':
					// %Control.txt1.Text%="a=b" gives the target %Control.txt1.Text% and the value
					// "a=b".
					int splitIndex = changeValue.IndexOf('=');
					targetValue = changeValue.Substring(0, splitIndex);
					setValue = changeValue.Substring((splitIndex + 1), (changeValue.Length - (splitIndex + 1)));

					string beforeTargetName = string.Empty;
					string beforePropertyName = string.Empty;

					// 변경 대상
					if (_radioButtonChangeTargetPage.Visible ||
						_radioButtonChangeTargetCustomDialog.Visible) {
						// The pattern's dot is unescaped, so this matches "%page" followed by any
						// character anywhere in the lowercased target. Checking the page radio
						// first runs its handler, which fills the object combo with pages; only
						// then can the loop select the page by index.
						if (Regex.IsMatch(targetValue.ToLower(), @"%page.")) {
							string[] splitPageInfo = targetValue.Split('.');
							if (splitPageInfo.Length < 1) {
								return;
							}

							_radioButtonChangeTargetCustomDialog.Checked = false;
							_radioButtonChangeTargetPage.Checked = true;
							_radioButtonChangeTargetControl.Checked = false;

							for (int i = 0; i < _formElement.Body.PageList.Count; i++) {
								if (_formElement.Body.PageList[i].Id.Equals(splitPageInfo[1])) {
									_cmbChangeTargetObject.SelectedIndex = i;
									break;
								}
							}

							InitComboBoxPageValue(_cmbChangeTargetValue);							
							
							// For "%Page.P1.Visible%" the parts are "%Page", "P1" and "Visible%";
							// part 2 becomes "visible" and is matched to a property without regard
							// to case.
							string propertyValue = splitPageInfo[2].ToLower().Replace("%", string.Empty);
							_cmbChangeTargetValue.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoValueList, propertyValue);
							
						} else if (Regex.IsMatch(targetValue.ToLower(), @"%customdialog.")) {
							string[] splitPageInfo = targetValue.Split('.');
							if (splitPageInfo.Length < 1) {
								return;
							}

							// Checking this radio fills the object combo with dialog Ids through
							// its handler, in CustomDialogList order, so the loop below can select
							// by list index.
							_radioButtonChangeTargetPage.Checked = false;
                            _radioButtonChangeTargetControl.Checked = false;
                            _radioButtonChangeTargetCustomDialog.Checked = true;

							CustomDialogs cmDialogs = null;
							if (ExternalGroupControl != null) {
								cmDialogs = (ExternalGroupControl as ExternalGroup).CustomDialogs;								
							} else {
								cmDialogs = _formElement.GetCustomDialogs(null);
							}
							if (cmDialogs.CustomDialogList.Count < 1) {
								return;
							}
							for (int i = 0; i < cmDialogs.CustomDialogList.Count; i++) {
								if (cmDialogs.CustomDialogList[i].Id.Equals(splitPageInfo[1])) {
									_cmbChangeTargetObject.SelectedIndex = i;
									break;
								}

								InitComboBoxCustomDialogValue(_cmbChangeTargetValue);

								string propertyValue = splitPageInfo[2].ToLower().Replace("%", string.Empty);
								_cmbChangeTargetValue.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoValueList, propertyValue);
							}

						} else {
							// Checking the control radio fills the object combo with control Ids,
							// so Contains can test the saved Id, such as "txt1" from
							// "%Control.txt1.Text%".
							string[] splitControlInfo = targetValue.Split('.');
							if (splitControlInfo.Length < 1) {
								return;
							}
							_radioButtonChangeTargetCustomDialog.Checked = false;
							_radioButtonChangeTargetPage.Checked = false;
							_radioButtonChangeTargetControl.Checked = true;
							if (_cmbChangeTargetObject.Items.Contains(splitControlInfo[1])) {
								_cmbChangeTargetObject.SelectedItem = splitControlInfo[1];
								InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
								string propertyValue = splitControlInfo[2].ToLower().Replace("%", string.Empty);
								_cmbChangeTargetValue.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoValueList, propertyValue);
							} else {
								// A saved Id that no longer exists is shown as the 'none' caption;
								// on OK that caption leads to the prompt that clears the rule.
								_cmbChangeTargetObject.Items.Add(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none);
								_cmbChangeTargetObject.SelectedItem = ZalraRia.eForm.Base.Properties.Resources.msg_caption_none;
							}
						}
                    } else {
						// Reached only when neither the page nor the custom dialog target is
						// visible, which the visibility rules above produce only for a control or
						// form inside a group.
						string[] splitControlInfo = targetValue.Split('.');
						if (splitControlInfo.Length < 1) {
							return;                            
						}
						_radioButtonChangeTargetPage.Checked = false;
						_radioButtonChangeTargetControl.Checked = true;
						if (_cmbChangeTargetObject.Items.Contains(splitControlInfo[1])) {
							_cmbChangeTargetObject.SelectedItem = splitControlInfo[1];
							InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
							string propertyValue = splitControlInfo[2].Replace("%", string.Empty);
							_cmbChangeTargetValue.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoValueList, propertyValue);
						} else {
							_cmbChangeTargetObject.Items.Add(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none);
							_cmbChangeTargetObject.SelectedItem = ZalraRia.eForm.Base.Properties.Resources.msg_caption_none;
						}
					}
					
					if (beforeTargetName.Equals(string.Empty) == false) {
						_cmbChangeTargetObject.SelectedItem = beforeTargetName;
						_cmbChangeTargetValue.SelectedItem = beforePropertyName;
					}

					// 변경 값
					if (Regex.IsMatch(setValue, @"^%Param\.(.*)%$|^%System\.(.*)%$")) {
						string paramValue = string.Empty;
						if (setValue.StartsWith("%System.")) {
							paramValue = GetFieldSplitValue(setValue.Replace("%", string.Empty));
							_radioButtonChangeParameterField.Checked = false;
							_radioButtonChangeSystemField.Checked = true;
							_radioButtonChangeControlVlaue.Checked = false;
							_radioButtonChangeVlaue.Checked = false;
							_cmbChangeValue.SelectedIndex = SystemFieldItemList.IndexOf(paramValue);
						} else {
							// Parameter names are selected by exact text; an unknown name is shown
							// as the 'none' caption.
							paramValue = GetFieldSplitValue(setValue.Replace("%", string.Empty));
							_radioButtonChangeParameterField.Checked = true;
							_radioButtonChangeSystemField.Checked = false;
							_radioButtonChangeControlVlaue.Checked = false;
							_radioButtonChangeVlaue.Checked = false;
							if (_cmbChangeValue.Items.Contains(paramValue)) {
								_cmbChangeValue.SelectedItem = paramValue;
							} else {
								_cmbChangeValue.Items.Add(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none);
								_cmbChangeValue.SelectedItem = ZalraRia.eForm.Base.Properties.Resources.msg_caption_none;
							}
						}
						_cmbChangeValue.Visible = true;
						_txtChangeValue.Visible = false;
					} else if (Regex.IsMatch(setValue, "%Control.")) {
						string[] splitControlInfo = setValue.Split('.');
						if (splitControlInfo.Length < 1) {
							return;                            
						}
						_radioButtonChangeParameterField.Checked = false;
						_radioButtonChangeControlVlaue.Checked = true;
						_radioButtonChangeVlaue.Checked = false;
						if (_cmbChangeValue.Items.Contains(splitControlInfo[1])) {
							_cmbChangeValue.SelectedItem = splitControlInfo[1];
							InitComboBoxControlValue(_cmbChangeAttr, _cmbChangeValue, ref _comboBoxPropertyInfoChageValueList);
							string propertyValue = splitControlInfo[2].Replace("%", string.Empty);
							_cmbChangeAttr.SelectedIndex = GetControlPropertyInfoValueIndex(_comboBoxPropertyInfoChageValueList, propertyValue);
						} else {
							_cmbChangeValue.Items.Add(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none);
							_cmbChangeValue.SelectedItem = ZalraRia.eForm.Base.Properties.Resources.msg_caption_none;
						}
					}
					else {
						// Literal value: checking the value radio runs UpdateChangeValue, which
						// shows the editor for the target property, and whichever editor is
						// visible decides how the quoted text is read back.
						setValue = setValue.Replace("\"", "");
						_radioButtonChangeParameterField.Checked = false;
						_radioButtonChangeControlVlaue.Checked = false;
						_radioButtonChangeVlaue.Checked = true;
						// 콤보 박스
						if (_cmbChangeValue.Visible == true) {
							_cmbChangeValue.SelectedItem = setValue.Replace("\"", "").Replace("'", "");
						}
						// 좌표 텍스트
						else if (_txtPointChangeValue1.Visible == true && _txtPointChangeValue2.Visible == true) {
							// Square or curly brackets are both read: "{x=10,y=20}" loses its
							// markers to "10,20" and fills the two boxes with "10" and "20";
							// "{width=100,height=30}" gives "100" and "30".
							if (setValue.Contains("[x=") && setValue.Contains("y=")){
								string[] pointValue = setValue.Replace("[x=", "").Replace("y=", "").Replace("]", "").Split(',');
								_txtPointChangeValue1.Text = pointValue[0];
								_txtPointChangeValue2.Text = pointValue[1];
							} else if (setValue.Contains("[width=") && setValue.Contains("height=")) {
								string[] pointValue = setValue.Replace("[width=", "").Replace("height=", "").Replace("]", "").Split(',');
								_txtPointChangeValue1.Text = pointValue[0];
								_txtPointChangeValue2.Text = pointValue[1];
							} else if (setValue.Contains("{x=") && setValue.Contains("y=")) {
								string[] pointValue = setValue.Replace("{x=", "").Replace("y=", "").Replace("}", "").Split(',');
								_txtPointChangeValue1.Text = pointValue[0];
								_txtPointChangeValue2.Text = pointValue[1];
							} else if (setValue.Contains("{width=") && setValue.Contains("height=")) {
								string[] pointValue = setValue.Replace("{width=", "").Replace("height=", "").Replace("}", "").Split(',');
								_txtPointChangeValue1.Text = pointValue[0];
								_txtPointChangeValue2.Text = pointValue[1];
							}
						}
						// 색 선택
						else if (_btnColorPicker.Visible == true) {
							// "{a=255,r=10,g=20,b=30}" is reduced to "255,10,20,30", which is
							// passed to Color.FromArgb in a, r, g, b order.
							if (setValue.Contains("[a=") && setValue.Contains("]")) {
								string[] argbValues = setValue.Replace("[a=", "").Replace("r=", "").Replace("g=", "").Replace("b=", "").Replace("]", "").Split(',');
								_btnColorPicker.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(argbValues[0]), Convert.ToInt32(argbValues[1]), Convert.ToInt32(argbValues[2]), Convert.ToInt32(argbValues[3]));
								SetButtonBackColorText(_btnColorPicker);
							} else if (setValue.Contains("{a=") && setValue.Contains("}")) {
								string[] argbValues = setValue.Replace("{a=", "").Replace("r=", "").Replace("g=", "").Replace("b=", "").Replace("}", "").Split(',');
								_btnColorPicker.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(argbValues[0]), Convert.ToInt32(argbValues[1]), Convert.ToInt32(argbValues[2]), Convert.ToInt32(argbValues[3]));
								SetButtonBackColorText(_btnColorPicker);
							}
						}
						// 텍스트 박스
						else {
							_txtChangeValue.Text = setValue.Replace("\"", "");
						}
					}
				}
				else
				{
					// Empty rule text defaults to a control target and a literal value; the value
					// radio is checked last, so UpdateChangeValue picks the editor for the first
					// property of the first control.
					_radioButtonChangeTargetControl.Checked = true;
					_radioButtonChangeParameterField.Checked = false;
					_radioButtonChangeControlVlaue.Checked = false;
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = false;
					_radioButtonChangeVlaue.Checked = true;
					_txtChangeValue.Text = "";
				}
			}
		}
		
		// 버튼 컨트롤 값 표현
		void SetButtonBackColorText(Button btn) {
			// Alpha is not shown; _btnOk_Click reads the button's BackColor, not this text.
			string txt = string.Format("(R={0},G={1},B={2})", btn.BackColor.R, btn.BackColor.G, btn.BackColor.B);
			btn.Text = txt;
		}

		// 컨트롤 속성
		private void _radioButtonChangeTargetControl_CheckedChanged(object sender, EventArgs e) {
			// Filling the object combo and selecting index 0 lists the first control's properties;
			// with no controls, the page target is checked instead. UpdateChangeValue runs only in
			// literal mode, because the other modes take their value from a combo.
			if (_radioButtonChangeTargetControl.Checked) {
				if (InitComboBoxControl(_cmbChangeTargetObject)) {
					_cmbChangeTargetObject.SelectedIndex = 0;
					InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
					_cmbChangeTargetValue.SelectedIndex = 0;
					if (_radioButtonChangeVlaue.Checked) {
						UpdateChangeValue();
					}
                } else {
					_radioButtonChangeTargetPage.Checked = true;
                }

            }
        }

		// 페이지 속성
		private void _radioButtonChangeTargetPage_CheckedChanged(object sender, EventArgs e) {
			// Acts only while the page radio is visible; with no pages, it falls back to the
			// control target.
			if (_radioButtonChangeTargetPage.Visible && _radioButtonChangeTargetPage.Checked) {
				if (InitComboBoxPage(_cmbChangeTargetObject)) {
					_cmbChangeTargetObject.SelectedIndex = 0;
					InitComboBoxPageValue(_cmbChangeTargetValue);
					_cmbChangeTargetValue.SelectedIndex = 0;
					if (_radioButtonChangeVlaue.Checked) {
						UpdateChangeValue();
					}
				} else {
					_radioButtonChangeTargetControl.Checked = true;
				}
			}
		}

		// 파라미터 필드
		private void _radioButtonChangeParameterField_CheckedChanged(object sender, EventArgs e) {
			// Hides the point and colour editors, then lists parameter names; with no parameter
			// fields, literal value mode is checked instead.
			if (_radioButtonChangeParameterField.Checked) {
				_lablePointChangeValue1.Visible = false;
				_lablePointChangeValue2.Visible = false;
				_txtPointChangeValue1.Visible = false;
				_txtPointChangeValue2.Visible = false;
				_btnColorPicker.Visible = false;
				if (InitComboBoxParamField(_cmbChangeValue)) {
				    _cmbChangeValue.SelectedIndex = 0;
				    _cmbChangeValue.Visible = true;
                    _txtChangeValue.Visible = false;
                    _cmbChangeAttr.Visible = false;
                } else {
					_radioButtonChangeVlaue.Checked = true;
				}
            }
        }
		// 시스템 필드
		private void _radioButtonChangeSystemField_CheckedChanged(object sender, EventArgs e) {
			// Lists the system field captions; InitComboBoxSystemField fails only without a form
			// element, and then literal mode is checked instead.
			if (_radioButtonChangeSystemField.Checked) {
				_lablePointChangeValue1.Visible = false;
				_lablePointChangeValue2.Visible = false;
				_txtPointChangeValue1.Visible = false;
				_txtPointChangeValue2.Visible = false;
				_btnColorPicker.Visible = false;
				if (InitComboBoxSystemField(_cmbChangeValue)) {
					_cmbChangeValue.SelectedIndex = 0;
					_cmbChangeValue.Visible = true;
					_txtChangeValue.Visible = false;
					_cmbChangeAttr.Visible = false;
				} else {
					_radioButtonChangeVlaue.Checked = true;
				}
			}	
		}

		// 변경 값 업데이트
		void UpdateChangeValue() {
			// Picks the editor for the target property at the selected index of
			// _cmbChangeTargetValue, which is the same position in _comboBoxPropertyInfoValueList.
			// Point and colour editors are hidden first; the combo and text box keep their
			// previous visibility unless a branch below sets it, as for a Point property not named
			// Location.
			int selIndex = _cmbChangeTargetValue.SelectedIndex;

			_lablePointChangeValue1.Visible = false;
			_lablePointChangeValue2.Visible = false;
			_txtPointChangeValue1.Visible = false;
			_txtPointChangeValue2.Visible = false;
			_btnColorPicker.Visible = false;

			// Type checks come before the name checks, so Location and Size are reached because
			// Point and Size are not among the earlier types.
			if (_comboBoxPropertyInfoValueList.Count > 0) {
				if (_comboBoxPropertyInfoValueList[selIndex].PropertyType.Name.ToLower().Equals("boolean")) {
					_cmbChangeValue.Visible = true;
					_txtChangeValue.Visible = false;
					ChangeBooleanComboBox(_cmbChangeValue);
					_cmbChangeValue.SelectedIndex = 0;
				} else if (_comboBoxPropertyInfoValueList[selIndex].PropertyType.Name.ToLower().Equals("int32")) {
					_txtChangeValue.Text = "";
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = true;
					RemoveNumberTextBoxEvent(_txtChangeValue);
					ChangeNumberTextBox(_txtChangeValue, false);
				} else if (_comboBoxPropertyInfoValueList[selIndex].PropertyType.Name.ToLower().Equals("single")) { 
					_txtChangeValue.Text = "";
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = true;	
					RemoveNumberTextBoxEvent(_txtChangeValue);
					ChangeNumberTextBox(_txtChangeValue, true);
				} else if (_comboBoxPropertyInfoValueList[selIndex].PropertyType.Name.ToLower().Equals("string")) {
					_txtChangeValue.Text = "";
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = true;
					RemoveNumberTextBoxEvent(_txtChangeValue);
				} else if (_comboBoxPropertyInfoValueList[selIndex].Name.Equals("Location")) {
					// 컨트롤 좌표 표현 (2개의 텍스트 박스 표현)
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = false;
					_lablePointChangeValue1.Visible = true;
					_lablePointChangeValue2.Visible = true;
					_txtPointChangeValue1.Visible = true;
					_txtPointChangeValue2.Visible = true;
					// The label texts double as keys: _btnOk_Click lowercases them and drops the
					// colon, giving "x" and "y" here and "width" and "height" for Size.
					_lablePointChangeValue1.Text = "X : ";
					_lablePointChangeValue2.Text = "Y : ";
					_txtPointChangeValue1.Text = "";
					_txtPointChangeValue2.Text = "";
					RemoveNumberTextBoxEvent(_txtPointChangeValue1);
					ChangeNumberTextBox(_txtPointChangeValue1, false);
					RemoveNumberTextBoxEvent(_txtPointChangeValue2);
					ChangeNumberTextBox(_txtPointChangeValue2, false);
				} else if (_comboBoxPropertyInfoValueList[selIndex].Name.Equals("Size")) {
					// 컨트롤 크기 표현 (2개의 텍스트 박스 표현)
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = false;
					_lablePointChangeValue1.Visible = true;
					_lablePointChangeValue2.Visible = true;
					_txtPointChangeValue1.Visible = true;
					_txtPointChangeValue2.Visible = true;
					_lablePointChangeValue1.Text = "Width : ";
					_lablePointChangeValue2.Text = "Height : ";
					_txtPointChangeValue1.Text = "";
					_txtPointChangeValue2.Text = "";
					RemoveNumberTextBoxEvent(_txtPointChangeValue1);
					ChangeNumberTextBox(_txtPointChangeValue1, false);
					RemoveNumberTextBoxEvent(_txtPointChangeValue2);
					ChangeNumberTextBox(_txtPointChangeValue2, false);
				} else if (_comboBoxPropertyInfoValueList[selIndex].PropertyType.Name.ToLower().Equals("color")) {
					// 컨트롤 색 지정하기
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = false;
					_lablePointChangeValue1.Visible = false;
					_lablePointChangeValue2.Visible = false;
					_txtPointChangeValue1.Visible = false;
					_txtPointChangeValue2.Visible = false;
					_lablePointChangeValue1.Text = "";
					_lablePointChangeValue2.Text = "";
					_txtPointChangeValue1.Text = "";
					_txtPointChangeValue2.Text = "";
					// The colour itself lives in the button's BackColor and is changed through
					// _btnColorPicker_Click.
					_btnColorPicker.Visible = true;
				}
			}
		}

		// 컨트롤 값
		private void _radioButtonChangeVlaue_CheckedChanged(object sender, EventArgs e) {
			// Switching to literal mode rebuilds the editor for the current target property and
			// hides the source-attribute combo, which only control-value mode uses.
			if (_radioButtonChangeVlaue.Checked) {
				UpdateChangeValue();
				_cmbChangeAttr.Visible = false;
			}
        }

		// 컨트롤 ID
		private void _radioButtonChangeControlVlaue_CheckedChanged(object sender, EventArgs e) {
			// Lists control Ids as the source. Setting SelectedIndex to 0 raises
			// _cmbChangeValue_SelectedIndexChanged, which fills _cmbChangeAttr with the first
			// control's properties because this radio is already checked. Without controls it
			// falls back to literal mode with the plain text box.
			if (_radioButtonChangeControlVlaue.Checked) {
				//  콤보 박스, 텍스트 박스 초기화
				_lablePointChangeValue1.Visible = false;
				_lablePointChangeValue2.Visible = false;
				_txtPointChangeValue1.Visible = false;
				_txtPointChangeValue2.Visible = false;
				_btnColorPicker.Visible = false;
				if (InitComboBoxControl(_cmbChangeValue)) {
					_cmbChangeValue.SelectedIndex = 0;
					_cmbChangeValue.Visible = true;
					_txtChangeValue.Visible = false;
					_cmbChangeAttr.Visible = true;
				}
				else
				{
					_radioButtonChangeVlaue.Checked = true;
					_cmbChangeValue.Visible = false;
					_txtChangeValue.Visible = true;
					_cmbChangeAttr.Visible = false;
				}
			}
		}
		
		private void _btnOk_Click(object sender, EventArgs e) {
			// Every successful exit below assigns the element, either to the full expression or
			// to empty.
			string targetValue = string.Empty;
			// The target part becomes %Control.<id>, %Page.<id> or %CustomDialog.<id>. A missing
			// selection warns and keeps the dialog open, since DialogResult is set only on the
			// paths that finish.
			if (_radioButtonChangeTargetControl.Checked) {
				// 변경 대상이 없는 경우
				if (_cmbChangeTargetObject.SelectedItem == null) {
					MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base26, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_cmbChangeTargetObject.Focus();
					return;
                }
                // 변경 대상이 존재하는 경우
				if (_cmbChangeTargetObject.SelectedItem.ToString().Equals(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none) == false) {
                    targetValue = "%Control." + _cmbChangeTargetObject.SelectedItem.ToString();
                }
				// 변경 대상이 없는 경우
				else {
					// Choosing the 'none' caption asks whether to clear the rule: Yes empties the
					// element and closes with OK, and No returns to the dialog.
					if (MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_info_base_02, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
						targetValue = string.Empty;
						XmlAction.InnerXml = targetValue;
						this.DialogResult = DialogResult.OK;
						return;
					} else {
						return;
					}
				}
			}
			else if (_radioButtonChangeTargetPage.Checked) {
				// 변경 대상이 없는 경우
				if (_cmbChangeTargetObject.SelectedItem == null) {
					MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base25, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_cmbChangeTargetObject.Focus();
					return;
				}
				// 변경 대상이 존재하는 경우
				string targetPageId = GetComboBoxSelectedPage(_cmbChangeTargetObject);
				if (targetPageId != null) {
					targetValue = "%Page." + targetPageId;
				}
			} else if (_radioButtonChangeTargetCustomDialog.Checked) {
				// 변경 대상이 없는 경우
				if (_cmbChangeTargetObject.SelectedItem == null) {
					MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base25, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_cmbChangeTargetObject.Focus();
					return;
				}
				// 변경 대상이 존재하는 경우
				if (_cmbChangeTargetObject.SelectedItem.ToString().Equals(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none) == false) {
					targetValue = "%CustomDialog." + _cmbChangeTargetObject.SelectedItem.ToString();
				}
				// 변경 대상이 없는 경우
				else {
					if (MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_info_base_02, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
						targetValue = string.Empty;
						XmlAction.InnerXml = targetValue;
						this.DialogResult = DialogResult.OK;
						return;
					} else {
						return;
					}
				}
			}
			// Adds the chosen property and the separator, so "%Control.txt1" becomes
			// "%Control.txt1.Text%=".
			targetValue = targetValue + "." + _comboBoxPropertyInfoValueList[_cmbChangeTargetValue.SelectedIndex].Name + "%=";

			// 변경 값
			if (_radioButtonChangeParameterField.Checked ||
				_radioButtonChangeControlVlaue.Checked) {
				if (_cmbChangeValue.SelectedItem == null) {
					// 값이 선택 되어 있지 않는 경우
					MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base26, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_cmbChangeValue.Focus();
					return;
				}
				if (_cmbChangeValue.SelectedItem.ToString().Equals(ZalraRia.eForm.Base.Properties.Resources.msg_caption_none) == false) {
					// 값에 "없음"이 아닌 경우
					if (_radioButtonChangeParameterField.Checked) {
						targetValue = targetValue + "%Param." + _cmbChangeValue.SelectedItem.ToString() + "%";
					} else if (_radioButtonChangeControlVlaue.Checked) {
						// A control source is accepted only when its property type equals the
						// target's, so Text (String) can feed Text but not Visible (Boolean);
						// otherwise a warning is shown and nothing is saved.
						if (_comboBoxPropertyInfoValueList[_cmbChangeTargetValue.SelectedIndex].PropertyType == _comboBoxPropertyInfoChageValueList[_cmbChangeAttr.SelectedIndex].PropertyType) {
							targetValue = targetValue + "%Control." + _cmbChangeValue.SelectedItem.ToString() + "." + _comboBoxPropertyInfoChageValueList[_cmbChangeAttr.SelectedIndex].Name + "%";
						}
						else {
							MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base_20, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
				} else {
					// 값에 "없음"인 경우
					if (MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_info_base_02, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
						targetValue = string.Empty;
						XmlAction.InnerXml = targetValue;
						this.DialogResult = DialogResult.OK;
						return;
					} else {
						return;
					}
				}
			} else if (_radioButtonChangeSystemField.Checked) {
				// 시스템 필드
				if (_cmbChangeValue.SelectedIndex < 0) {
					MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base26, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_cmbChangeValue.Focus();
					return;
				}
				// The combo index picks the name from SystemFieldItemList, so index 0 writes
				// %System.NowDate%.
				targetValue = targetValue + "%System." + SystemFieldItemList[_cmbChangeValue.SelectedIndex] + "%";
            } else if (_radioButtonChangeVlaue.Checked) {
				// 컨트롤 값
				if (_cmbChangeValue.Visible) {
					// 일반 콤보 박스
					if (_cmbChangeValue.SelectedItem == null) {
						MessageBox.Show(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base26, ZalraRia.eForm.Base.Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						_cmbChangeValue.Focus();
						return;
					}
					// Literals are wrapped in double quotes, as "True" from the Boolean combo
					// becomes "\"True\"".
					targetValue = targetValue + "\"" + _cmbChangeValue.SelectedItem.ToString() + "\"";
				} else if (_txtPointChangeValue1.Visible && _txtPointChangeValue2.Visible) {
					// 위치, 크기 입력 텍스트 박스
					string pointValue = string.Format("{0}={1},{2}={3}", _lablePointChangeValue1.Text.Replace(":", "").Trim().ToLower(), _txtPointChangeValue1.Text, _lablePointChangeValue2.Text.Replace(":", "").Trim().ToLower(), _txtPointChangeValue2.Text);
					targetValue = targetValue + "\"{" + pointValue + "}\"";
				} else if (_btnColorPicker.Visible) {
					// 색 선택시 컨트롤
					string pointValue = string.Format("a={0},r={1},g={2},b={3}", _btnColorPicker.BackColor.A, _btnColorPicker.BackColor.R, _btnColorPicker.BackColor.G, _btnColorPicker.BackColor.B);
					targetValue = targetValue + "\"{" + pointValue + "}\"";
                } else {
					// 일반 텍스트 박스
					targetValue = targetValue + "\"" + _txtChangeValue.Text + "\"";
                }
			}

			// InnerText stores the expression as character data, escaping characters that are
			// special in XML.
			XmlAction.InnerText = targetValue;
			this.DialogResult = DialogResult.OK;
		}

		// 변경 대상 값 변경시
		private void OnChangeTargetValue_SelectedIndexChanged(object sender, EventArgs e) {
			// Changing the target property re-picks the editor only in literal mode; the other
			// modes take their value from a combo whatever the type.
			if (_radioButtonChangeVlaue.Checked) {
				UpdateChangeValue();	
			}
		}

		// 변경 대상 변경시
		private void OnSelectedIndexChanged_ChangeTargetObject(object sender, EventArgs e) {
			// A new page or control refreshes the property list and selects its first entry; only
			// the page and control targets reload their property list here.
			if (_radioButtonChangeTargetPage.Checked) {
				// 속성 표현
				InitComboBoxPageValue(_cmbChangeTargetValue);
				_cmbChangeTargetValue.SelectedIndex = 0;
				if (_radioButtonChangeVlaue.Checked) {
					UpdateChangeValue();
				}
			} else if (_radioButtonChangeTargetControl.Checked) {
				// 속성 표현
				InitComboBoxControlValue(_cmbChangeTargetValue, _cmbChangeTargetObject, ref _comboBoxPropertyInfoValueList);
				_cmbChangeTargetValue.SelectedIndex = 0;

				if (_radioButtonChangeVlaue.Checked) {
					UpdateChangeValue();
				}
			}
		}
		private void _cmbChangeValue_SelectedIndexChanged(object sender, EventArgs e) {
			// In control-value mode, a new source control reloads _cmbChangeAttr and its parallel
			// list, and _btnOk_Click compares the selected entry's type against the target's.
			if (_radioButtonChangeControlVlaue.Checked) {
				// 속성 표현
				InitComboBoxControlValue(_cmbChangeAttr, _cmbChangeValue, ref _comboBoxPropertyInfoChageValueList);
				_cmbChangeAttr.SelectedIndex = 0;
			}
		}

		private void _btnColorPicker_Click(object sender, EventArgs e) {
			// The current colour is preloaded and also placed in the custom colours slot,
			// converted to an OLE colour value, so it can be picked again; Cancel leaves the
			// button unchanged.
			ColorDialog colorDlg = new ColorDialog();
			colorDlg.CustomColors = new int[] { ColorTranslator.ToOle(_btnColorPicker.BackColor) };
			colorDlg.Color = _btnColorPicker.BackColor;
            if (colorDlg.ShowDialog(this) == DialogResult.OK) {
				_btnColorPicker.BackColor = colorDlg.Color;
				SetButtonBackColorText(_btnColorPicker);
			}
		}

		private void _radioButtonChangeTargetCustomDialog_CheckedChanged(object sender, EventArgs e) {
			// Acts only while the custom dialog radio is visible; with no custom dialogs, the
			// control target is checked instead.
			if (_radioButtonChangeTargetCustomDialog.Visible && _radioButtonChangeTargetCustomDialog.Checked) {
				if (InitComboBoxCustomDialog(_cmbChangeTargetObject)) {
					_cmbChangeTargetObject.SelectedIndex = 0;
					InitComboBoxCustomDialogValue(_cmbChangeTargetValue);
					_cmbChangeTargetValue.SelectedIndex = 0;
					if (_radioButtonChangeVlaue.Checked) {
						UpdateChangeValue();
					}
				} else {
					_radioButtonChangeTargetControl.Checked = true;
				}
			}
		}

		#endregion

		#region Designer

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer component container along with the form; the base Form disposes
		/// the child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a split container holds the target group box on the left and the
		/// value group box on the right, with OK and Cancel below. Cancel closes through its
		/// DialogResult and CancelButton, while OK has no DialogResult of its own, so _btnOk_Click
		/// decides whether the dialog closes. The point labels, point text boxes and
		/// source-attribute combo start hidden.
		/// </summary>
		private void InitializeComponent() {
			this.label3 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this._btnOk = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._btnColorPicker = new System.Windows.Forms.Button();
			this._lablePointChangeValue2 = new System.Windows.Forms.Label();
			this._lablePointChangeValue1 = new System.Windows.Forms.Label();
			this._txtPointChangeValue2 = new System.Windows.Forms.TextBox();
			this._txtPointChangeValue1 = new System.Windows.Forms.TextBox();
			this._cmbChangeAttr = new System.Windows.Forms.ComboBox();
			this._radioButtonChangeSystemField = new System.Windows.Forms.RadioButton();
			this._radioButtonChangeControlVlaue = new System.Windows.Forms.RadioButton();
			this._txtChangeValue = new System.Windows.Forms.TextBox();
			this._radioButtonChangeVlaue = new System.Windows.Forms.RadioButton();
			this._cmbChangeValue = new System.Windows.Forms.ComboBox();
			this._radioButtonChangeParameterField = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._radioButtonChangeTargetCustomDialog = new System.Windows.Forms.RadioButton();
			this._cmbChangeTargetValue = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._radioButtonChangeTargetPage = new System.Windows.Forms.RadioButton();
			this._radioButtonChangeTargetControl = new System.Windows.Forms.RadioButton();
			this._cmbChangeTargetObject = new System.Windows.Forms.ComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(14, 145);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(643, 2);
			this.label3.TabIndex = 105;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.DimGray;
			this.label7.Location = new System.Drawing.Point(652, 140);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(94, 12);
			this.label7.TabIndex = 104;
			this.label7.Text = " CLIP e-Form™";
			// 
			// _btnOk
			// 
			this._btnOk.Location = new System.Drawing.Point(273, 163);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Size = new System.Drawing.Size(75, 25);
			this._btnOk.TabIndex = 1;
			this._btnOk.Text = "확인";
			this._btnOk.UseVisualStyleBackColor = true;
			this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(363, 163);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(75, 25);
			this._btnCancel.TabIndex = 2;
			this._btnCancel.Text = "취소";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._btnColorPicker);
			this.groupBox2.Controls.Add(this._lablePointChangeValue2);
			this.groupBox2.Controls.Add(this._lablePointChangeValue1);
			this.groupBox2.Controls.Add(this._txtPointChangeValue2);
			this.groupBox2.Controls.Add(this._txtPointChangeValue1);
			this.groupBox2.Controls.Add(this._cmbChangeAttr);
			this.groupBox2.Controls.Add(this._radioButtonChangeSystemField);
			this.groupBox2.Controls.Add(this._radioButtonChangeControlVlaue);
			this.groupBox2.Controls.Add(this._txtChangeValue);
			this.groupBox2.Controls.Add(this._radioButtonChangeVlaue);
			this.groupBox2.Controls.Add(this._cmbChangeValue);
			this.groupBox2.Controls.Add(this._radioButtonChangeParameterField);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(364, 117);
			this.groupBox2.TabIndex = 97;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "변경 값";
			// 
			// _btnColorPicker
			// 
			this._btnColorPicker.BackColor = System.Drawing.Color.White;
			this._btnColorPicker.Location = new System.Drawing.Point(11, 48);
			this._btnColorPicker.Name = "_btnColorPicker";
			this._btnColorPicker.Size = new System.Drawing.Size(304, 22);
			this._btnColorPicker.TabIndex = 94;
			this._btnColorPicker.Text = "(R=255,G=255,B=255)";
			this._btnColorPicker.UseVisualStyleBackColor = false;
			this._btnColorPicker.Click += new System.EventHandler(this._btnColorPicker_Click);
			// 
			// _lablePointChangeValue2
			// 
			this._lablePointChangeValue2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._lablePointChangeValue2.Location = new System.Drawing.Point(69, 84);
			this._lablePointChangeValue2.Name = "_lablePointChangeValue2";
			this._lablePointChangeValue2.Size = new System.Drawing.Size(107, 12);
			this._lablePointChangeValue2.TabIndex = 90;
			this._lablePointChangeValue2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this._lablePointChangeValue2.Visible = false;
			// 
			// _lablePointChangeValue1
			// 
			this._lablePointChangeValue1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._lablePointChangeValue1.Location = new System.Drawing.Point(69, 51);
			this._lablePointChangeValue1.Name = "_lablePointChangeValue1";
			this._lablePointChangeValue1.Size = new System.Drawing.Size(107, 12);
			this._lablePointChangeValue1.TabIndex = 89;
			this._lablePointChangeValue1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this._lablePointChangeValue1.Visible = false;
			// 
			// _txtPointChangeValue2
			// 
			this._txtPointChangeValue2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._txtPointChangeValue2.Location = new System.Drawing.Point(177, 78);
			this._txtPointChangeValue2.Name = "_txtPointChangeValue2";
			this._txtPointChangeValue2.Size = new System.Drawing.Size(166, 21);
			this._txtPointChangeValue2.TabIndex = 88;
			this._txtPointChangeValue2.Visible = false;
			// 
			// _txtPointChangeValue1
			// 
			this._txtPointChangeValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._txtPointChangeValue1.Location = new System.Drawing.Point(177, 48);
			this._txtPointChangeValue1.Name = "_txtPointChangeValue1";
			this._txtPointChangeValue1.Size = new System.Drawing.Size(166, 21);
			this._txtPointChangeValue1.TabIndex = 87;
			this._txtPointChangeValue1.Visible = false;
			// 
			// _cmbChangeAttr
			// 
			this._cmbChangeAttr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbChangeAttr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbChangeAttr.FormattingEnabled = true;
			this._cmbChangeAttr.Location = new System.Drawing.Point(11, 78);
			this._cmbChangeAttr.Name = "_cmbChangeAttr";
			this._cmbChangeAttr.Size = new System.Drawing.Size(332, 20);
			this._cmbChangeAttr.TabIndex = 86;
			this._cmbChangeAttr.Visible = false;
			// 
			// _radioButtonChangeSystemField
			// 
			this._radioButtonChangeSystemField.AutoSize = true;
			this._radioButtonChangeSystemField.Location = new System.Drawing.Point(149, 23);
			this._radioButtonChangeSystemField.Name = "_radioButtonChangeSystemField";
			this._radioButtonChangeSystemField.Size = new System.Drawing.Size(87, 16);
			this._radioButtonChangeSystemField.TabIndex = 7;
			this._radioButtonChangeSystemField.TabStop = true;
			this._radioButtonChangeSystemField.Text = "시스템 필드";
			this._radioButtonChangeSystemField.UseVisualStyleBackColor = true;
			this._radioButtonChangeSystemField.CheckedChanged += new System.EventHandler(this._radioButtonChangeSystemField_CheckedChanged);
			// 
			// _radioButtonChangeControlVlaue
			// 
			this._radioButtonChangeControlVlaue.AutoSize = true;
			this._radioButtonChangeControlVlaue.Location = new System.Drawing.Point(237, 23);
			this._radioButtonChangeControlVlaue.Name = "_radioButtonChangeControlVlaue";
			this._radioButtonChangeControlVlaue.Size = new System.Drawing.Size(75, 16);
			this._radioButtonChangeControlVlaue.TabIndex = 4;
			this._radioButtonChangeControlVlaue.TabStop = true;
			this._radioButtonChangeControlVlaue.Text = "컨트롤 값";
			this._radioButtonChangeControlVlaue.UseVisualStyleBackColor = true;
			this._radioButtonChangeControlVlaue.CheckedChanged += new System.EventHandler(this._radioButtonChangeControlVlaue_CheckedChanged);
			// 
			// _txtChangeValue
			// 
			this._txtChangeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._txtChangeValue.Location = new System.Drawing.Point(11, 49);
			this._txtChangeValue.Name = "_txtChangeValue";
			this._txtChangeValue.Size = new System.Drawing.Size(332, 21);
			this._txtChangeValue.TabIndex = 3;
			// 
			// _radioButtonChangeVlaue
			// 
			this._radioButtonChangeVlaue.AutoSize = true;
			this._radioButtonChangeVlaue.Location = new System.Drawing.Point(113, 23);
			this._radioButtonChangeVlaue.Name = "_radioButtonChangeVlaue";
			this._radioButtonChangeVlaue.Size = new System.Drawing.Size(35, 16);
			this._radioButtonChangeVlaue.TabIndex = 1;
			this._radioButtonChangeVlaue.TabStop = true;
			this._radioButtonChangeVlaue.Text = "값";
			this._radioButtonChangeVlaue.UseVisualStyleBackColor = true;
			this._radioButtonChangeVlaue.CheckedChanged += new System.EventHandler(this._radioButtonChangeVlaue_CheckedChanged);
			// 
			// _cmbChangeValue
			// 
			this._cmbChangeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbChangeValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._cmbChangeValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._cmbChangeValue.FormattingEnabled = true;
			this._cmbChangeValue.Location = new System.Drawing.Point(11, 49);
			this._cmbChangeValue.Name = "_cmbChangeValue";
			this._cmbChangeValue.Size = new System.Drawing.Size(332, 20);
			this._cmbChangeValue.TabIndex = 2;
			this._cmbChangeValue.SelectedIndexChanged += new System.EventHandler(this._cmbChangeValue_SelectedIndexChanged);
			// 
			// _radioButtonChangeParameterField
			// 
			this._radioButtonChangeParameterField.AutoSize = true;
			this._radioButtonChangeParameterField.Location = new System.Drawing.Point(13, 23);
			this._radioButtonChangeParameterField.Name = "_radioButtonChangeParameterField";
			this._radioButtonChangeParameterField.Size = new System.Drawing.Size(99, 16);
			this._radioButtonChangeParameterField.TabIndex = 0;
			this._radioButtonChangeParameterField.TabStop = true;
			this._radioButtonChangeParameterField.Text = "파라미터 필드";
			this._radioButtonChangeParameterField.UseVisualStyleBackColor = true;
			this._radioButtonChangeParameterField.CheckedChanged += new System.EventHandler(this._radioButtonChangeParameterField_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._radioButtonChangeTargetCustomDialog);
			this.groupBox1.Controls.Add(this._cmbChangeTargetValue);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this._radioButtonChangeTargetPage);
			this.groupBox1.Controls.Add(this._radioButtonChangeTargetControl);
			this.groupBox1.Controls.Add(this._cmbChangeTargetObject);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 117);
			this.groupBox1.TabIndex = 96;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "변경대상";
			// 
			// _radioButtonChangeTargetCustomDialog
			// 
			this._radioButtonChangeTargetCustomDialog.AutoSize = true;
			this._radioButtonChangeTargetCustomDialog.Location = new System.Drawing.Point(195, 23);
			this._radioButtonChangeTargetCustomDialog.Name = "_radioButtonChangeTargetCustomDialog";
			this._radioButtonChangeTargetCustomDialog.Size = new System.Drawing.Size(151, 16);
			this._radioButtonChangeTargetCustomDialog.TabIndex = 86;
			this._radioButtonChangeTargetCustomDialog.TabStop = true;
			this._radioButtonChangeTargetCustomDialog.Text = "사용자 정의 다이얼로그";
			this._radioButtonChangeTargetCustomDialog.UseVisualStyleBackColor = true;
			this._radioButtonChangeTargetCustomDialog.CheckedChanged += new System.EventHandler(this._radioButtonChangeTargetCustomDialog_CheckedChanged);
			// 
			// _cmbChangeTargetValue
			// 
			this._cmbChangeTargetValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbChangeTargetValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbChangeTargetValue.FormattingEnabled = true;
			this._cmbChangeTargetValue.Location = new System.Drawing.Point(54, 79);
			this._cmbChangeTargetValue.Name = "_cmbChangeTargetValue";
			this._cmbChangeTargetValue.Size = new System.Drawing.Size(290, 20);
			this._cmbChangeTargetValue.TabIndex = 3;
			this._cmbChangeTargetValue.SelectedIndexChanged += new System.EventHandler(this.OnChangeTargetValue_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(37, 12);
			this.label2.TabIndex = 85;
			this.label2.Text = "속성 :";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 12);
			this.label1.TabIndex = 84;
			this.label1.Text = "객체 :";
			// 
			// _radioButtonChangeTargetPage
			// 
			this._radioButtonChangeTargetPage.AutoSize = true;
			this._radioButtonChangeTargetPage.Location = new System.Drawing.Point(102, 23);
			this._radioButtonChangeTargetPage.Name = "_radioButtonChangeTargetPage";
			this._radioButtonChangeTargetPage.Size = new System.Drawing.Size(87, 16);
			this._radioButtonChangeTargetPage.TabIndex = 1;
			this._radioButtonChangeTargetPage.TabStop = true;
			this._radioButtonChangeTargetPage.Text = "페이지 속성";
			this._radioButtonChangeTargetPage.UseVisualStyleBackColor = true;
			this._radioButtonChangeTargetPage.CheckedChanged += new System.EventHandler(this._radioButtonChangeTargetPage_CheckedChanged);
			// 
			// _radioButtonChangeTargetControl
			// 
			this._radioButtonChangeTargetControl.AutoSize = true;
			this._radioButtonChangeTargetControl.Location = new System.Drawing.Point(13, 23);
			this._radioButtonChangeTargetControl.Name = "_radioButtonChangeTargetControl";
			this._radioButtonChangeTargetControl.Size = new System.Drawing.Size(87, 16);
			this._radioButtonChangeTargetControl.TabIndex = 0;
			this._radioButtonChangeTargetControl.TabStop = true;
			this._radioButtonChangeTargetControl.Text = "컨트롤 속성";
			this._radioButtonChangeTargetControl.UseVisualStyleBackColor = true;
			this._radioButtonChangeTargetControl.CheckedChanged += new System.EventHandler(this._radioButtonChangeTargetControl_CheckedChanged);
			// 
			// _cmbChangeTargetObject
			// 
			this._cmbChangeTargetObject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbChangeTargetObject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._cmbChangeTargetObject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._cmbChangeTargetObject.FormattingEnabled = true;
			this._cmbChangeTargetObject.Location = new System.Drawing.Point(54, 46);
			this._cmbChangeTargetObject.Name = "_cmbChangeTargetObject";
			this._cmbChangeTargetObject.Size = new System.Drawing.Size(290, 20);
			this._cmbChangeTargetObject.TabIndex = 2;
			this._cmbChangeTargetObject.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_ChangeTargetObject);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Location = new System.Drawing.Point(10, 8);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
			this.splitContainer1.Panel1MinSize = 130;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
			this.splitContainer1.Panel2MinSize = 130;
			this.splitContainer1.Size = new System.Drawing.Size(736, 117);
			this.splitContainer1.SplitterDistance = 368;
			this.splitContainer1.TabIndex = 106;
			// 
			// DynamicValueChangeProcessDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(758, 204);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._btnOk);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DynamicValueChangeProcessDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "변경처리 설정";
			this.Load += new System.EventHandler(this.DynamicValueChangeProcessDlg_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button _btnOk;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton _radioButtonChangeVlaue;
		private System.Windows.Forms.ComboBox _cmbChangeValue;
		private System.Windows.Forms.RadioButton _radioButtonChangeParameterField;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton _radioButtonChangeTargetPage;
		private System.Windows.Forms.RadioButton _radioButtonChangeTargetControl;
		private System.Windows.Forms.ComboBox _cmbChangeTargetObject;
		private System.Windows.Forms.ComboBox _cmbChangeTargetValue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _txtChangeValue;
		private System.Windows.Forms.RadioButton _radioButtonChangeControlVlaue;
		private System.Windows.Forms.RadioButton _radioButtonChangeSystemField;
		private System.Windows.Forms.ComboBox _cmbChangeAttr;
		/// <summary>
		/// The two point labels' texts are read back by _btnOk_Click as the keys of a Location or
		/// Size literal.
		/// </summary>
		private System.Windows.Forms.Label _lablePointChangeValue2;
		private System.Windows.Forms.Label _lablePointChangeValue1;
		private System.Windows.Forms.TextBox _txtPointChangeValue2;
		private System.Windows.Forms.TextBox _txtPointChangeValue1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// The colour button's BackColor is the value saved for Color properties.
		/// </summary>
		private System.Windows.Forms.Button _btnColorPicker;
		private System.Windows.Forms.RadioButton _radioButtonChangeTargetCustomDialog;

		#endregion
	}
}
