/*
 * A form control that holds a group of CheckBox children and keeps its Value as a comma-separated
 * list of the selected children's values. It is built from an XML control node, where the children
 * are created from "control" elements. Incoming field, transform or script values are split on
 * commas and pushed down as child selection. The Value setter normalizes any assigned string to
 * the children that actually matched. Keyboard and accessibility navigation move a child index
 * that the toggle methods then act on. In design mode, a double-click opens a temporary
 * RichTextBox over one child to edit its label text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// CheckSelect 컨트롤이 정의 되어 있습니다.
    /// </summary>
    public class CheckSelect : SpreadSelectBase, IEditingTextDesign, IEasyInput 
    {
        /// <summary>
        /// Shape pushed onto every CheckBox child each time the group is drawn, so children never
        /// keep their own shape.
        /// </summary>
        private CheckBoxShapeType _checkBoxShape;

        /// <summary>
        /// Inline label editor, non-null only between the double-click in design mode and
        /// ReleaseEditor.
        /// </summary>
        private RichTextBox _rtfDynamic = null;

        /// <summary>
        /// The child whose label the inline editor is editing, found by hit test on double-click.
        /// </summary>
        private CheckBox _selectedCheckBox = null;

        /// <summary>
        /// Text spoken for the focused child, rebuilt by UpdateCheckAccessbleMessage and cleared
        /// when accessibility selection is lost.
        /// </summary>
        private string _lastCheckSelectStateMessage;

        public CheckSelect():base()
        {
        }

        public override string GetAccessibleVoiceMessage()
        {
            return _lastCheckSelectStateMessage;
        }

        [System.ComponentModel.Browsable(false)]
        public override bool AccessibleSelected
        {
            get
            {
                return this.accessibilitySelected;
            }
            set
            {
                // Selecting always restarts at the first child, so ControlList must hold at least
                // one CheckBox here or the index lookup throws.
                this.accessibilitySelected = value;
                if (this.accessibilitySelected)
                {
                    this._accessibleSelectIndex = 0;

                    CheckBox activeChk = this.ControlList[this._accessibleSelectIndex] as CheckBox;
                    UpdateCheckAccessbleMessage(activeChk);
                    PageViewBase page = this.GetHostControl() as PageViewBase;
                    // Screen-reader clients are told about the add, then the selection, then the
                    // focus, all against this control's order in the page.
                    page.SetAccessibilityNotifyClients(AccessibleEvents.SelectionAdd, this.AccessibleOrderInPage);
                    page.SetAccessibilityNotifyClients(AccessibleEvents.Selection, this.AccessibleOrderInPage);
                    page.SetAccessibilityNotifyClients(AccessibleEvents.Focus, this.AccessibleOrderInPage);
                }
                else
                {
                    PageViewBase page = this.GetHostControl() as PageViewBase;
                    page.SetAccessibilityNotifyClients(AccessibleEvents.SelectionRemove, this.AccessibleOrderInPage);
                    page.SetAccessibilityNotifyClients(AccessibleEvents.Selection, this.AccessibleOrderInPage);
                    page.SetAccessibilityNotifyClients(AccessibleEvents.Focus, this.AccessibleOrderInPage);
                    // Clearing the message makes GetAccessibleVoiceMessage return empty once the
                    // group is no longer selected.
                    this._lastCheckSelectStateMessage = "";
                }
            }
        }

        /// <summary>
        /// xml 문서 구조를 기반으로 CheckSelect 컨트롤의 계층 구조를 초기화 합니다.
        /// </summary>
        /// <param name="controlXmlNode">xml 문서 컨트롤 노드</param>
        public override void InitializeObject(XmlElement controlXmlNode)
        {
            // Loading mode makes the Value setter store attribute values raw, because the children
            // it would match against are not created until the loop below.
            IsLoadingMode = true;

            foreach (XmlAttribute attri in controlXmlNode.Attributes)
            {
                // Attributes are applied before any child exists, including a "value" attribute.
                TypeFormattingUtility.SetObjectValue(this, attri.Name, attri.Value);//속성 우선 설정
            }

            foreach (XmlNode node in controlXmlNode.SelectNodes("control"))
            {
                var childElement = node as XmlElement;
                if (childElement != null)
                {
                    // Each child's type comes from its own "control-type" attribute; the rest of
                    // the code casts every child to CheckBox.
                    ControlBase childControl = ControlBase.CreateControl(childElement.GetAttribute("control-type"));

                    // Parent is set before the child initializes so the child can reach this group
                    // while loading.
                    childControl.ParentElement = this;
                    this.ControlList.Add(childControl);

                    //속성을 이용하여 컨트롤 세부 개체 초기화(컨트롤별 개별적으로 정의 됨)
                    childControl.InitializeObject(childElement);
                }
            }
            IsLoadingMode = false;
            // Loading mode is switched off before the base initialization runs, so anything the
            // base assigns to Value goes through child matching.
            base.InitializeObject(controlXmlNode);
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            // A value-only redraw is skipped when nothing can feed a value, neither a parameter
            // field nor a transform field.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField)
                && string.IsNullOrEmpty(TransformField))
                return;

            //데이터 필드, 입력 이벤트 계산식으로 Value 갱신
            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
                SetValueFromField(GetTransformFieldValue(TransformField));

            // The group's background, border and children are drawn before the required-field
            // marker so the marker stays on top.
            DrawCheckSelect(g);

            if (RequiredError)
                DrawRequiredErrorArea(g);

            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// Refreshes the value without drawing the group's shape or children; only the
        /// required-error area is drawn.
        /// </summary>
        public override void UpdateViewValue(Base.MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField)
                && string.IsNullOrEmpty(TransformField))
                return;

            //데이터 필드, 입력 이벤트 계산식으로 Value 갱신
            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
                SetValueFromField(GetTransformFieldValue(TransformField));

            //스크립트 기능의 계산식으로 Value 갱신
            if (!ScriptField.Equals(string.Empty))
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);

            if (RequiredError)
                DrawRequiredErrorArea(g);
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawCheckSelect(g);
            base.UpdateDesignView(g);
        }

        private void DrawCheckSelect(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // AbsoluteLocation and Size are in page units that MillimeterGraphics converts while
            // drawing.
            Rectangle controlArea = new Rectangle(this.AbsoluteLocation, this.Size);

            DrawShape(controlArea, g);

            //표 셀에서 사용 시에만 적용
            Cell c = this.ParentElement as Cell;
            // Inside a table cell no border is drawn (see DrawShape), so the clip is not inset by
            // the border width.
            RectangleF cellClipRect = new RectangleF();
            if (c == null)
            {
                cellClipRect = SetClipRect(g, controlArea, this.BorderWidth);
            }
            else
            {
                cellClipRect = SetClipRect(g, controlArea, 0);
            }

            foreach (ControlBase childControl in this.ControlList)
            {
                // Children that are not CheckBox are still drawn, but they do not get the shape.
                if (childControl is CheckBox)
                {
                    (childControl as CheckBox).CheckBoxShape = this.CheckBoxShape;
                }

                if (this.IsDesignMode)
                {
                    childControl.UpdateDesignView(g);
                }
                else
                {
                    // Hidden children still get a value refresh so their selection stays current
                    // even when not painted.
                    if (childControl.Visible)
                        childControl.UpdateView(g, bDrawValueOnly);
                    else
                        childControl.UpdateViewValue(g, bDrawValueOnly);
                }
            }

            // Restores the clip saved by SetClipRect; skipping it would clip everything drawn
            // after this control.
            ResetClipRect(g, cellClipRect);
        }

        public override void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
        {
            //PageDesign에서는 값 갱신을 하지 않는다.
            if (this.GetHostControl() is PageDesign)
                return;

            // A bound field value is ignored once the user has entered a value (see
            // SetSelectedCheckBoxValue).
            if (isBindField && this.IsProtectingUserEntryValue)
                return;

            // Comma split with no trimming: "a, b" yields "a" and " b", and " b" matches only a
            // child whose Value is exactly " b".
            List<string> tmpValueList = new List<string>();
            foreach (string tmpValue in fieldValue.Split(','))
            {
                tmpValueList.Add(tmpValue);
            }

            // The foreach casts every child to CheckBox, so a non-CheckBox child throws
            // InvalidCastException.
            foreach (CheckBox childControl in this.ControlList)
            {
                if (tmpValueList.Contains(childControl.Value))
                {
                    childControl.Selected = true;
                }
                else
                {
                    childControl.Selected = false;
                }
            }

            Control host = this.GetHostControl();
            if (host != null)
            {
                PageViewBase page = host as PageViewBase;
                // Setting a value marks the hosting view as past its initial load;
                // CheckViewerInitialized may depend on this.
                if (page != null) page.IsInitializePageView = false;
            }


            // The flag is set before Value is assigned, so the later UpdateView calls do not
            // reapply the transform field.
            if (isScriptField)
                this.IsSetDataFieldValue = true;

            // Goes through the Value setter, which re-matches the children and keeps only values
            // that exist.
            this.Value = fieldValue;

            if (isScriptField)
            {
                FormElement root = ControlBase.GetForm(this);
                if (root != null)
                    root.InitializeScriptFieldMappingToControlValue(this);
            }
        }

        /// <summary>
        /// Passes when the group is hidden or disabled; otherwise at least one child must be
        /// selected.
        /// </summary>
        public override bool CheckRequired()
        {
            if (!this.Visible || !this.Enable)
                return true;

            bool isChecked = false;
            foreach (ControlBase childControl in this.ControlList)
            {
                // Direct cast, so a non-CheckBox child throws here as well.
                if (((CheckBox)childControl).Selected)
                {
                    isChecked = true;
                    break;
                }
            }

            if (isChecked)
                return true;

            return false;
        }

        #region - Event Handler -

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Double-click in design mode without Ctrl or Shift opens the label editor on the child
        /// under the pointer; an empty spot only closes any open editor.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // 디자인 모드일 때 처리
            if (IsDesignMode == true)
            {
                if (!this.IsControlKeyDown && !this.IsShiftKeyDown)
                {
                    this.ReleaseEditor();
                    // The point is relative to this control, as GetChildControlAtRelativePoint
                    // expects.
                    _selectedCheckBox = this.GetChildControlAtRelativePoint(e.Location) as CheckBox;
                    if (_selectedCheckBox != null)
                    {
                        Label_MouseDoubleClick();
                    }
                }
            }

            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode)
        {
            // Closes the inline editor, committing its text, as soon as the group is no longer the
            // main selection.
            if (selectedMode != ControlSeletedMode.MainSelected)
            {
                this.ReleaseEditor();
            }
        }

        #endregion

        #region - Properties -

        /// <summary>
        /// CheckBox 들을 제어하는 CheckSelect의 Value를 제어 합니다.
        /// </summary>
        [System.ComponentModel.DisplayName("값")]
        [AttributeName("value")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // While loading from XML the string is stored as given, with no child matching.
                if (IsLoadingMode)
                {
                    base.Value = value;
                    return;
                }

                // Outside loading, the stored value is the subset of the given values that name a
                // child.
                string valueOfChilds = this.SetChildCheckBoxValue(value);

                base.Value = valueOfChilds;
            }
        }
        //체크박스를 특정 조건에서 제외하기
        private string SetChildCheckBoxValue(string value)
        {
            List<string> valueList = new List<string>();
            List<string> returnValueList = new List<string>();   //체크된 Value
            foreach (string tmpValue in value.Split(','))
            {
                valueList.Add(tmpValue);
            }

            if (ControlList.Count > 0)
            {
                foreach (CheckBox childControl in ControlList)
                {
                    if (valueList.Contains(childControl.Value))
                    {
                        childControl.SetSelected(true);
                        returnValueList.Add(childControl.Value);
                    }
                    else
                    {
                        childControl.SetSelected(false);
                    }
                }
            }
            else 
            {
                // With no children of its own, this instance updates the children of OriginObject
                // instead and returns their matches.
                if (this.OriginObject != null && (this.OriginObject as CheckSelect).ControlList.Count > 0)
                {
                    foreach (CheckBox childControl in (this.OriginObject as CheckSelect).ControlList)
                    {
                        if (valueList.Contains(childControl.Value))
                        {
                            childControl.SetSelected(true);
                            returnValueList.Add(childControl.Value);
                        }
                        else
                        {
                            childControl.SetSelected(false);
                        }
                    }
                }
            }

            return string.Join(",", returnValueList.ToArray());
        }

        /// <summary>
        /// Hidden from the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool UseFixedTextSpace
        {
            get
            {
                return base.UseFixedTextSpace;
            }
            set
            {
                base.UseFixedTextSpace = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool ValueHideOnEditing
        {
            get
            {
                return base.ValueHideOnEditing;
            }
            set
            {
                base.ValueHideOnEditing = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        /// <summary>
        /// Returns the children's shared Font, or null once any child's Font is a different object;
        /// Font has no == overload, so the comparison is by reference. Both get and set go through
        /// OriginObject, which must be a CheckSelect.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("글꼴")]
        public Font Font
        {
            get
            {
                Font returnFont = null;
                foreach (CheckBox childControl in (this.OriginObject as CheckSelect).ControlList)
                {
                    if (returnFont == null || returnFont == childControl.Font)
                    {
                        returnFont = childControl.Font;
                    }
                    else
                    {
                        returnFont = null;
                        break;
                    }
                }

                return returnFont;
            }
            set
            {
                //아래의 코드는 하위컨트롤까지 재귀로 돌도록 만든다.
                CheckSelect tmpCheckSelect = this.OriginObject as CheckSelect;
                // The font change goes through PageDesignRef, so the setter needs the origin
                // control to be hosted in a PageDesign.
                tmpCheckSelect.PageDesignRef.SetInnerControlFontChange(tmpCheckSelect.ControlList, value);
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("글자 색")]
        public Color ForeColor
        {
            // Color.Empty marks both "nothing read yet" and "children differ", so a child whose
            // ForeColor is Empty is skipped rather than compared.
            get
            {
                Color returnForeColor = Color.Empty;
                foreach (CheckBox childControl in (this.OriginObject as CheckSelect).ControlList)
                {
                    if (returnForeColor == Color.Empty || returnForeColor == childControl.ForeColor)
                    {
                        returnForeColor = childControl.ForeColor;
                    }
                    else
                    {
                        returnForeColor = Color.Empty;
                        break;
                    }
                }

                return returnForeColor;
            }
            set
            {
                //아래의 코드는 하위컨트롤까지 재귀로 돌도록 만든다.
                CheckSelect tmpCheckSelect = this.OriginObject as CheckSelect;
                tmpCheckSelect.PageDesignRef.SetInnerControlForeColorChange(tmpCheckSelect.ControlList, value);
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("체크박스 모양")]
        [AttributeName("checkbox-shape")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [System.ComponentModel.TypeConverter(typeof(ValueTypesConverter))]
        public CheckBoxShapeType CheckBoxShape
        {
            get
            {
                return _checkBoxShape;
            }
            set
            {
                _checkBoxShape = value;
            }
        }

        #endregion

        #region - Method -

        /// <summary>
        /// Called after a child's selection changes. It rebuilds Value from the selected children,
        /// for example a and c selected gives "a,c," and then "a,c". Afterwards it protects the
        /// user's entry and syncs the global parameter.
        /// </summary>
        public void SetSelectedCheckBoxValue()
        {
            string tmpValue = string.Empty;
            foreach (CheckBox childControl in this.ControlList)
            {
                if (childControl.Selected)
                {
                    tmpValue += childControl.Value + ",";
                }
            }
            if (!string.IsNullOrEmpty(tmpValue) && tmpValue.Substring(tmpValue.Length - 1, 1).Equals(","))
            {
                tmpValue = tmpValue.Substring(0, tmpValue.Length - 1);
            }
            // Assigning through the setter re-matches the children, so Value stays limited to
            // existing child values.
            Value = tmpValue;

            //컨트롤 초기화 후 초기값이 발생한 상태(데이터 필드가 바인드 되어있는 경우)
            if (this.CheckViewerInitialized())
            {
                // After the viewer is initialized, this blocks later bound-field updates in
                // SetValueFromField from replacing the user's choice.
                this.IsProtectingUserEntryValue = true;
            }

            // The global parameter gets the normalized Value, not the raw joined string.
            if (!string.IsNullOrEmpty(this.ParameterField) && this.GlobalParameterValueSync)
                this.SynchronizeGlobalParameterValue(this.ParameterField, this.Value);
        }

        /// <summary>
        /// 현재 컨트롤에서 접근성 사용 여부 모드에 따라서 입력 필드로 포커스를 이동 시킨다.
        /// </summary>
        /// <param name="isBackward">이전 필드로 포커스 이동(현재 사용자 모드가 접근성일 때는 무시된다) </param>
        /// <param name="byArrowKey">장치 컨트롤(키보드)의 방향키에 의한 이벤트 여부</param>
        /// <returns>다음 포커스 이동이 성공 하면 true</returns>
        public override bool SelectNextFocusAccessibility(bool isBackward, bool byArrowKey)
        {
            // Backward at the first child wraps to the last child only for arrow keys; otherwise
            // it returns false with the index unchanged, so focus can leave the group.
            if (isBackward)
            {
                if (this._accessibleSelectIndex < 1)
                {
                    if (byArrowKey)
                    {
                        this._accessibleSelectIndex = this.ControlList.Count - 1;
                        NotifyAccessbilityClients();
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    this._accessibleSelectIndex = this._accessibleSelectIndex - 1;
                    NotifyAccessbilityClients();
                    return true;
                }
            }
            else
            {
                // Forward past the last child always resets the index to 0. It returns true only
                // for arrow keys, so with 3 children at index 2, Tab gives index 0 and false.
                if (this.ControlList.Count <= this._accessibleSelectIndex + 1)
                {
                    this._accessibleSelectIndex = 0;
                    if (byArrowKey)
                    {
                        NotifyAccessbilityClients();
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    this._accessibleSelectIndex = this._accessibleSelectIndex + 1;
                    NotifyAccessbilityClients();
                    return true;
                }
            }
        }

        /// <summary>
        /// 현재 컨트롤에서 일반 모드에 따라서 입력 필드로 포커스를 이동 시킨다.
        /// </summary>
        /// <param name="isBackward">이전 필드로 포커스 이동(현재 사용자 모드가 접근성일 때는 무시된다) </param>
        /// <param name="byArrowKey">장치 컨트롤(키보드)의 방향키에 의한 이벤트 여부</param>
        /// <returns>다음 포커스 이동이 성공 하면 true</returns>
        public override bool SelectNextFocusInputSequence(bool isBackward, bool byArrowKey)
        {
            // In normal mode only arrow keys move between children; any other key lets focus leave
            // the group at once.
            if (!byArrowKey)
                return false;

            if (isBackward)
            {
                if (this._inputSeqSelectIndex < 1)
                {
                    if (byArrowKey)
                    {
                        // Wraps to the last child; unlike the accessibility version, no clients
                        // are notified in normal mode.
                        this._inputSeqSelectIndex = this.ControlList.Count - 1;
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    this._inputSeqSelectIndex = this._inputSeqSelectIndex - 1;
                    return true;
                }
            }
            else
            {
                if (this.ControlList.Count <= this._inputSeqSelectIndex + 1)
                {
                    // Resets to the first child before returning, so the next entry into the group
                    // starts at child 0.
                    this._inputSeqSelectIndex = 0;
                    if (byArrowKey)
                        return true;
                    else
                        return false;
                }
                else
                {
                    this._inputSeqSelectIndex = this._inputSeqSelectIndex + 1;
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the spoken message for the child at _accessibleSelectIndex and raises remove,
        /// add, selection and focus events. The host must be a PageViewBase.
        /// </summary>
        private void NotifyAccessbilityClients()
        {
            CheckBox activeChk = this.ControlList[this._accessibleSelectIndex] as CheckBox;
            UpdateCheckAccessbleMessage(activeChk);

            PageViewBase page = this.GetHostControl() as PageViewBase;
            page.SetAccessibilityNotifyClients(AccessibleEvents.SelectionRemove, this.AccessibleOrderInPage);
            page.SetAccessibilityNotifyClients(AccessibleEvents.SelectionAdd, this.AccessibleOrderInPage);
            page.SetAccessibilityNotifyClients(AccessibleEvents.Selection, this.AccessibleOrderInPage);
            page.SetAccessibilityNotifyClients(AccessibleEvents.Focus, this.AccessibleOrderInPage);
        }

        private void UpdateCheckAccessbleMessage(CheckBox checkBox)
        {
            // The message is a select or release prefix, a space, the child's text and a
            // control-type suffix, all from resources except the text.
            if (checkBox.Selected)
                this._lastCheckSelectStateMessage = Resources.acce_msg_select + " " + checkBox.Text + Resources.acce_msg_ctrl_type_check;
            else
                this._lastCheckSelectStateMessage = Resources.acce_msg_release + " " + checkBox.Text + Resources.acce_msg_ctrl_type_check; 
        }

        /// <summary>
        /// Toggles the child at the accessibility index and then re-announces it, so the spoken
        /// state matches the new selection.
        /// </summary>
        public void SetCheckToggleCurrentAccessbleCheckBox()
        {
            CheckBox activeChk = this.ControlList[this._accessibleSelectIndex] as CheckBox;
            activeChk.Selected = !activeChk.Selected;

            NotifyAccessbilityClients();
        }

        /// <summary>
        /// Toggles the child at the normal input-sequence index, with no notification.
        /// </summary>
        public void SetCheckToggleCurrentCheckBox()
        {
            CheckBox activeChk = this.ControlList[this._inputSeqSelectIndex] as CheckBox;
            activeChk.Selected = !activeChk.Selected;
        }

        /// <summary>
        /// Syncs the group's focus index to a child clicked directly. It does nothing unless the
        /// host page is a PageViewBase and SetFocusByControl reports a change.
        /// </summary>
        internal void UpdateChildFocusState(CheckBox checkBox)
        {
            PageViewBase page = this.GetHostControl() as PageViewBase;

            if (page == null)
                return;

            bool isChanged = page.SetFocusByControl(this);
            if (isChanged == false)
                return;

            int idx = 0;
            foreach (ControlBase child in this.ControlList)
            {
                // The match is by reference, so idx is the child's position in ControlList.
                if (child as CheckBox == checkBox)
                {
                    if (page.EnableAccessibility)
                    {
                        this._accessibleSelectIndex = idx;
                        NotifyAccessbilityClients();
                    }
                    else
                    {
                        this._inputSeqSelectIndex = idx;
                    }

                    break;
                }

                idx++;
            }
        }

        #region - Duplicate Value CheckBox -

        /// <summary>
        /// If the checkbox's Value is already used by a child of this group, it is renamed to
        /// "value" plus a number starting at the child count.
        /// </summary>
        internal void SetDuplicateCheckBoxValueChange(CheckBox checkBox)
        {
            bool isDup = this.IsDuplicateCheckBoxValue(checkBox.Value);

            if (isDup)
                checkBox.Value = this.GetNonDuplicateValue("value", this.ControlList.Count);
        }

        /// <summary>
        /// CheckSelect의 CheckBox 컨트롤들의 Value Code 중 중복 되지 않는 코드를 반환 합니다.
        /// </summary>
        /// <param name="textValue">Value 코드 중 공통 적인 텍스트</param>
        /// <param name="index">중복되지 않는 숫자를 찾기위한 index 숫자</param>
        /// <returns>중복 되지 않는 코드 전체 명</returns>
        public string GetNonDuplicateValue(string textValue, int index)
        {
            // For example, with textValue "value", index 3 and "value3" taken, it recurses with 4
            // and returns "value4" if that is free. It recurses once for each taken number.
            string tmp = textValue + index.ToString();

            bool isDup = this.IsDuplicateCheckBoxValue(tmp);

            if (isDup)
            {
                index += 1;
                return this.GetNonDuplicateValue(textValue, index);
            }
            else
            {
                return tmp;
            }
        }

        /// <summary>
        /// Exact, case-sensitive string comparison across all children, using the same CheckBox
        /// cast as elsewhere.
        /// </summary>
        internal bool IsDuplicateCheckBoxValue(string value)
        {
            bool isDup = false;
            foreach (CheckBox checkBox in this.ControlList)
            {
                if (checkBox.Value.Equals(value))
                {
                    isDup = true;
                    break;
                }
            }

            return isDup;
        }

        #endregion

        #endregion

        #region - Private -

        /// <summary>
        /// CheckSelect 컨트롤의 외각선과 배경을 그립니다
        /// </summary>
        /// <param name="controlArea">컨트롤의 전체 영역</param>
        /// <param name="g">페이지 그래픽스</param>
        private void DrawShape(Rectangle controlArea, MillimeterGraphics g)
        {
            // The background fills the whole control area and is drawn before the border so the
            // border stays visible.
            if (this.BackgroundColorVisible)
            {
                using (SolidBrush brush = new SolidBrush(this.BackgroundColor))
                {
                    g.FillRectangle(brush, controlArea);
                }
            }

            //표 셀에서 사용 시에만 적용
            Cell c = this.ParentElement as Cell;

            // The border is drawn only outside table cells; inside a cell it is not drawn at all.
            if (this.BorderVisible && c == null)
            {
                using (Pen borderPen = new Pen(this.BorderColor))
                {
                    borderPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.BorderDashStyle;
                    // BorderWidth is held in points and converted to pixels for the pen.
                    borderPen.Width = Unit.Pt2Pixel(this.BorderWidth);
                    g.DrawRectangle(borderPen, controlArea);
                }
            }
        }

        #region - Dynamic Editor -

        /// <summary>
        /// Builds a single-line RichTextBox over _selectedCheckBox, which must be set first. Any
        /// open editor is committed before it is replaced.
        /// </summary>
        private void Label_MouseDoubleClick()
        {
            float zoomRate = this.GetZoomRate();

            if (_rtfDynamic != null)
                this.ReleaseEditor();

            _rtfDynamic = new RichTextBox();
            _rtfDynamic.AcceptsTab = true;
            _rtfDynamic.Multiline = false;
            _rtfDynamic.Text = _selectedCheckBox.Text;

            // The position is the group's absolute location plus the child's offset, scaled by
            // zoom in decimillimeters and then converted with factor 1.0, because zoom is already
            // applied.
            _rtfDynamic.Location = Unit.Decimillimeter2Pixel(
                           new Point(
                               (int)Math.Round((this.AbsoluteLocation.X + _selectedCheckBox.Location.X) * zoomRate),
                               (int)Math.Round((this.AbsoluteLocation.Y + _selectedCheckBox.Location.Y) * zoomRate))
                           , 1.0d);

            _rtfDynamic.Size = Unit.Decimillimeter2Pixel(
                        new Size((int)Math.Round(_selectedCheckBox.Size.Width * zoomRate),
                                 (int)Math.Round(_selectedCheckBox.Size.Height * zoomRate))

                        , 1.0d);

            // The font keeps its unscaled size and drops its style; zooming is left to ZoomFactor
            // below.
            _rtfDynamic.Font = new Font(_selectedCheckBox.Font.FontFamily, _selectedCheckBox.Font.Size, FontStyle.Regular);
            _rtfDynamic.Margin = Unit.Decimillimeter2Pixel(this.Margin, 1.0d);
            _rtfDynamic.ZoomFactor = zoomRate;
            _rtfDynamic.BorderStyle = BorderStyle.FixedSingle;

            if (this.BackgroundColorVisible)
            {
                // The background color is copied with alpha forced to 255, so the editor is always
                // opaque.
                _rtfDynamic.BackColor = Color.FromArgb(255,
                       (int)this.BackgroundColor.R, (int)this.BackgroundColor.G, (int)this.BackgroundColor.B);
            }

            // Losing focus and pressing Escape or Enter both end in ReleaseEditor, which commits
            // the text.
            _rtfDynamic.LostFocus += new EventHandler(Label_LostFoucs);
            _rtfDynamic.KeyUp += new KeyEventHandler(Label_KeyUp);

            // The editor is added to the host control, not to this form element, so its Location
            // is in host coordinates.
            this.GetHostControl().Controls.Add(_rtfDynamic);
            _rtfDynamic.Focus();
            _rtfDynamic.SelectAll();
        }

        private void Label_LostFoucs(object sender, EventArgs e)
        {
            ReleaseEditor();
        }

        public void SetFocusBreak(bool isFocusBreak)
        {
        }

        /// <summary>
        /// Commits and removes the inline editor. It does nothing unless both the editor and the
        /// target child exist, and it writes the text back only in design mode.
        /// </summary>
        public void ReleaseEditor()
        {
            if (_rtfDynamic == null)
                return;
            if (_selectedCheckBox == null)
                return;

            if (this.IsDesignMode)
            {
                _selectedCheckBox.Text = _rtfDynamic.Text;
                // Refreshes the property grid so it shows the child's new text.
                this.PageDesignRef.UpdatePropertyGrid();
            }

            Control host = this.GetHostControl();
            host.Controls.Remove(_rtfDynamic);

            _rtfDynamic = null;
            // Invalidates the host and its children so the child's label repaints with the
            // committed text.
            host.Invalidate(true);
        }

        private void Label_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape commits just like Enter; neither key discards the edit.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                Label_LostFoucs(sender, e);
        }

        #endregion
        #endregion
        /// <summary>
        /// Gives a single context-menu entry whose Tag is the command code that the handler keys
        /// on.
        /// </summary>
        public override List<ToolStripMenuItem> GetMenuItems()
        {
            var toolStripMenuItems = new List<ToolStripMenuItem>();

            System.Windows.Forms.ToolStripMenuItem item1 = new System.Windows.Forms.ToolStripMenuItem();
            item1.Text = "체크박스 추가";
            item1.Tag = "BYCTRL_SET_CHECKSELECT_ADD_CHECKBOX";

            toolStripMenuItems.Add(item1);

            return toolStripMenuItems;
        }
    }
}
