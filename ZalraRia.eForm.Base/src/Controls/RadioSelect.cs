/*
 * Groups child radio buttons so that a form value is held by selecting the child whose Value
 * matches it. The Value setter, SetSelectedRadioButtonValue and SetRadioValueByIndex each end in a
 * pass over ControlList that sets every child's Selected flag. Data binding enters through
 * SetValueFromField, which UpdateView and UpdateViewValue call. Arrow keys walk two wrap-around
 * indexes, one for accessibility focus and one for input sequence, and the accessibility path
 * raises selection and focus events on the host page. In design mode, double-clicking a child
 * opens a RichTextBox over it, and ReleaseEditor writes the edited text back to that child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 라디오 버튼 그룹,
    /// 하위 라디오버튼이 최소 2개 이상 있어야 하며
    /// 1개의 그룹에서는 최대 1개의 라디오버튼만 선택가능함
    /// </summary>
    public class RadioSelect : SpreadSelectBase, IEditingTextDesign, IEasyInput
    {
        /// <summary>
        /// 접근성 문서 낭독 음성 출력 하기 위한 처리를 위해 추가함, 기존 로직 유지를 위해 새로 별도 변수 추가함. 
        /// </summary>
        private string _lastCheckSelectStateMessage;

        public RadioSelect()
        {
        }
        /// <summary>
        /// Returns the text last built by UpdateCheckAccessbleMessage; it stays null until a child
        /// has been announced once.
        /// </summary>
        public override string GetAccessibleVoiceMessage()
        {
            return _lastCheckSelectStateMessage;
        }

        /// <summary>
        /// Moves the accessibility index one child forward or back with wrap-around and selects
        /// that child; with three children, forward from 2 goes to 0 and backward from 0 goes to 2.
        /// A call not made by an arrow key returns false and changes nothing, while every arrow-key
        /// call returns true.
        /// </summary>
        public override  bool SelectNextFocusAccessibility(bool isBackward, bool byArrowKey)
        {
            if (byArrowKey == false)
            {
                return false;
            }

            bool isSelect = false;
            if (isBackward)
            {
                // Any index below 1, including a negative one, wraps to the last child.
                if (_accessibleSelectIndex < 1)
                {
                    _accessibleSelectIndex = ControlList.Count - 1;
                    isSelect = true;
                }
                else
                {
                    _accessibleSelectIndex--;
                    isSelect = true;
                }
            }
            else
            {
                // From the last child or beyond, forward movement wraps to the first child.
                if (ControlList.Count <= _accessibleSelectIndex + 1)
                {
                    _accessibleSelectIndex = 0;
                    isSelect = true;
                }
                else
                {
                    _accessibleSelectIndex++;
                    isSelect = true;
                }
            }

            // Selecting by index also writes the child's value into Value and, when
            // synchronization is on, into the global parameter.
            SetRadioValueByIndex(_accessibleSelectIndex);

            if (isSelect)
            {
                // Announces the newly selected child to accessibility clients.
                NotifyAccessbilityClients();
            }

            return isSelect;
        }

        /// <summary>
        /// Same wrap-around walk as SelectNextFocusAccessibility, but on the input-sequence index
        /// and without raising accessibility events.
        /// </summary>
        public override  bool SelectNextFocusInputSequence(bool isBackward, bool byArrowKey)
        {

            if (byArrowKey == false)
            {
                return false;
            }

            bool isSelect = false;
            if (isBackward)
            {
                if (_inputSeqSelectIndex < 1)
                {
                    _inputSeqSelectIndex = ControlList.Count - 1;
                    isSelect = true;
                }
                else
                {
                    _inputSeqSelectIndex--;
                    isSelect = true;
                }
            }
            else
            {
                if (ControlList.Count <= _inputSeqSelectIndex + 1)
                {
                    _inputSeqSelectIndex = 0;
                    isSelect = true;
                }
                else
                {
                    _inputSeqSelectIndex++;
                    isSelect = true;
                }
            }

            SetRadioValueByIndex(_inputSeqSelectIndex);

            return isSelect;
        }

        /// <summary>
        /// Hidden from the property grid. Setting it to true rebuilds the spoken message for the
        /// child at the accessibility index and raises SelectionAdd, Selection and Focus on the
        /// host page; setting it to false raises SelectionRemove, Selection and Focus instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool AccessibleSelected
        {
            get
            {
                return accessibilitySelected;
            }
            set
            {
                accessibilitySelected = value;

                if (accessibilitySelected)
                {

                    // The message is rebuilt before the events are raised, so it already describes
                    // the current child when they fire.
                    RadioButton radio = ControlList[_accessibleSelectIndex] as RadioButton;
                    UpdateCheckAccessbleMessage(radio);

                    PageViewBase pageView = GetHostControl() as PageViewBase;
                    pageView.SetAccessibilityNotifyClients(AccessibleEvents.SelectionAdd, AccessibleOrderInPage);
                    pageView.SetAccessibilityNotifyClients(AccessibleEvents.Selection, AccessibleOrderInPage);
                    pageView.SetAccessibilityNotifyClients(AccessibleEvents.Focus, AccessibleOrderInPage);
                }
                else
                {

                    PageViewBase pageView = GetHostControl() as PageViewBase;
                    pageView.SetAccessibilityNotifyClients(AccessibleEvents.SelectionRemove, AccessibleOrderInPage);
                    pageView.SetAccessibilityNotifyClients(AccessibleEvents.Selection, AccessibleOrderInPage);
                    pageView.SetAccessibilityNotifyClients(AccessibleEvents.Focus, AccessibleOrderInPage);
                }
            }
        }

        /// <summary>
        /// In design mode, a plain double-click with neither Ctrl nor Shift held closes any open
        /// editor, finds the child under the pointer and opens an inline editor for its label. A
        /// double-click that hits no radio child opens nothing.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (IsDesignMode)
            {
                if ((IsControlKeyDown == false) && (IsShiftKeyDown == false))
                {
                    ReleaseEditor();
                    _selectedRadioButton = this.GetChildControlAtRelativePoint(e.Location) as RadioButton;
                    if (_selectedRadioButton != null)
                    {
                        Label_MouseDoubleClick();
                    }
                }
            }
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Commits and closes the inline editor as soon as this group stops being the main
        /// selection.
        /// </summary>
        protected override void OnSelectedModeChanged(Document.ControlSeletedMode selectedMode)
        {
            if(selectedMode != ControlSeletedMode.MainSelected)
            {

                ReleaseEditor();
            }
        }

        /// <summary>
        /// Attributes are applied while IsLoadingMode is set, so a value attribute is stored raw by
        /// the Value setter instead of being matched against children that do not exist yet. Each
        /// 'control' child element then becomes a child control, chosen by its control-type
        /// attribute and parented to this group before it loads its own element. Base
        /// initialization runs only after loading mode ends.
        /// </summary>
        public override void InitializeObject(XmlElement controlXmlNode)
        {
            IsLoadingMode = true;
            foreach (XmlAttribute attribute in controlXmlNode.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            foreach (XmlNode node in controlXmlNode.SelectNodes("control"))
            {
                XmlElement childControlNode = node as XmlElement;
                if (childControlNode == null)
                {
                    continue;
                }
                //control자식 컨트롤 생성하여 List에 추가
                ControlBase child = ControlBase.CreateControl(childControlNode.GetAttribute("control-type"));
                child.ParentElement = this;
                ControlList.Add(child);
                child.InitializeObject(childControlNode);
            }
            IsLoadingMode = false;
            base.InitializeObject(controlXmlNode);
        }

        public void SetFocusBreak(bool isFocusBreak)
        {
        }

        /// <summary>
        /// Full drawing path. A value-only pass with neither ParameterField nor TransformField only
        /// calls the base. Otherwise the transform value is applied, the group and its children are
        /// painted, and the required-field marker is added.
        /// </summary>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            if (bDrawValueOnly && string.IsNullOrEmpty(this.ParameterField) && string.IsNullOrEmpty(this.TransformField))
            {
                base.UpdateView(g);
                return;
            }

            //전달값 세팅
            if (TransformField.Equals(string.Empty) == false && IsSetDataFieldValue == false)
            {
                SetValueFromField(GetTransformFieldValue(TransformField));
            }
            DrawRadioSelect(g);
            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }

            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// Value-only pass: applies the transform value and then the script value without
        /// repainting the group or its children. The script value runs last, so it wins over the
        /// transform value within the same pass.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }
            if (bDrawValueOnly && string.IsNullOrEmpty(this.ParameterField) && string.IsNullOrEmpty(this.TransformField))
            {
                base.UpdateViewValue(g);
                return;
            }


            //전달값 세팅
            if (TransformField.Equals(string.Empty) == false && IsSetDataFieldValue == false)
            {
                SetValueFromField(GetTransformFieldValue(TransformField));
            }

            //스크립트값 세팅
            if (this.ScriptField.Equals(string.Empty) == false)
            {
                // Passing isScriptField as true sets IsSetDataFieldValue, which stops later
                // transform updates, and refreshes controls that depend on this one.
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);
            }
            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawRadioSelect(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// Paints the background and border, clips to the control rectangle, then draws each child
        /// inside it. Callers in this class pass no flag, so children receive bDrawValueOnly as
        /// false.
        /// </summary>
        private void DrawRadioSelect(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);
            DrawShape(controlArea, g);
            // The previous clip is kept and restored afterwards, so children are cut off at the
            // group bounds without affecting later drawing.
            RectangleF existClip = this.SetClipRect(g, controlArea, BorderWidth);

            foreach (ControlBase child in this.ControlList)
            {
                // The group's CheckBoxShape is pushed into every radio child on each draw, so the
                // group setting overrides whatever a child holds.
                if (child is RadioButton)
                {
                    (child as RadioButton).CheckBoxShape = this.CheckBoxShape;
                }
                if (IsDesignMode)
                {
                    child.UpdateDesignView(g);
                }
                else
                {
                    if (child.Visible)
                    {
                        child.UpdateView(g, bDrawValueOnly);
                    }
                    else
                    {
                        child.UpdateViewValue(g, bDrawValueOnly);
                    }
                }
            }

            this.ResetClipRect(g, existClip);
        }

        /// <summary>
        /// Ignored on a design page. Bound-field writes are also ignored once the user's own entry
        /// is protected, which SetSelectedRadioButtonValue turns on after the viewer has
        /// initialized.
        /// </summary>
        public override void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
        {
            if (GetHostControl() is PageDesign)
            {
                return;
            }

            if (isBindField && this.IsProtectingUserEntryValue)
            {
                return;
            }

            // The host may be missing or may not be a page view; in both cases the page flag is
            // simply left alone.
            Control hostControl = GetHostControl();
            if (hostControl != null)
            {
                PageViewBase hostPage = hostControl as PageViewBase;
                if (hostPage != null)
                {
                    hostPage.IsInitializePageView = false;
                }
            }

            // IsSetDataFieldValue is set before the value, so UpdateView and UpdateViewValue no
            // longer replace it with the transform value.
            if (isScriptField)
            {
                IsSetDataFieldValue = true;
            }
            SetSelectedRadioButtonValue(fieldValue);

            //값 설정이 완료됬으면 의존 필드를 가진 컨트롤 값들을 갱신
            if (isScriptField)
            {
                // After a script value is set, the form re-evaluates the script-field mappings
                // that depend on this control; with no enclosing form, nothing is refreshed.
                FormElement pgElement = ControlBase.GetForm(this);
                if (pgElement != null)
                {
                    pgElement.InitializeScriptFieldMappingToControlValue(this);
                }
            }
        }

        /// <summary>
        /// Design context menu with a single entry for adding a radio button; the Tag string is the
        /// command key and Text is the label shown.
        /// </summary>
        public override List<ToolStripMenuItem> GetMenuItems()
        {
            List<ToolStripMenuItem> retMenus = new List<ToolStripMenuItem>();
            ToolStripMenuItem newMenu = new ToolStripMenuItem();
            newMenu.Text = "라디오 버튼 추가";
            newMenu.Tag = "BYCTRL_SET_RADIOSELECT_ADD_RADIOBUTTON";
            retMenus.Add(newMenu);
            return retMenus;
        }

        /// <summary>
        /// Hidden and read-only in the property grid. Outside loading, the stored value is
        /// normalized to a child's value: with children valued a, b and c, setting b selects b and
        /// stores b, while setting z clears all three and stores an empty string.
        /// </summary>
        [AttributeName("value")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("값")]
        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (IsLoadingMode)
                {
                    base.Value = value;
                    return;
                }
                base.Value = SetChildRadioButtonValue(value);
            }
        }

        /// <summary>
        /// Selects every child whose Value equals the requested one by ordinal comparison and
        /// returns that value, or an empty string when none match. If this group has no children,
        /// it works on OriginObject's children instead. The foreach casts each child to
        /// RadioButton, so ControlList must hold only radio buttons here.
        /// </summary>
        private string SetChildRadioButtonValue(string value)
        {
            string resultValue = string.Empty;
            // Once the viewer is initialized, any value set here marks the entry as the user's, so
            // later bound-field writes in SetValueFromField are skipped.
            if (CheckViewerInitialized())
            {
                IsProtectingUserEntryValue = true;
            }

            // 파라미터필드가 설정되어 있고 전역 값 동기화를 사용할 경우 전역 파라미터의 값을 설정한다.
            if (string.IsNullOrEmpty(ParameterField) == false &&
                GlobalParameterValueSync)
            {
                // 전역 파라미터 값을 변경
                SynchronizeGlobalParameterValue(ParameterField, value);
            }

            // The global parameter above receives the requested value even when no child matches
            // it. If several children share a value, all of them end up selected, and the returned
            // value is the same either way.
            if (ControlList.Count > 0)
            {
                foreach (RadioButton radio in ControlList)
                {
                    if (radio.Value.Equals(value) == false)
                    {
                        radio.Selected = false;
                    }
                    else
                    {
                        radio.Selected = true;
                        resultValue = radio.Value;
                    }
                }
            }
            else if (OriginObject != null && (OriginObject as RadioSelect).ControlList.Count > 0)
            {
                // Fallback when this instance holds no children: the Selected flags of
                // OriginObject's children change, not those of this group.
                foreach (RadioButton radio in (OriginObject as RadioSelect).ControlList)
                {
                    if (radio.Value.Equals(value) == false)
                    {
                        radio.Selected = false;
                    }
                    else
                    {
                        radio.Selected = true;
                        resultValue = radio.Value;
                    }
                }
            }
            return resultValue;
        }

        /// <summary>
        /// Hidden from the property grid; behavior is the base's.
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

        /// <summary>
        /// Hidden from the property grid; behavior is the base's.
        /// </summary>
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

        /// <summary>
        /// Hidden from the property grid; behavior is the base's.
        /// </summary>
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
        /// Reports a font only when every child of OriginObject has the same Font by ==; otherwise,
        /// or for an empty group, it returns null. Setting it passes the whole child list to the
        /// design page, which changes each child's font.
        /// </summary>
        [System.ComponentModel.DisplayName("글꼴")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Font Font
        {
            get
            {
                System.Drawing.Font result = null;
                foreach (RadioButton radio in ((RadioSelect)OriginObject).ControlList)
                {
                    if (result == null || result == radio.Font)
                    {
                        result = radio.Font;
                    }
                    else
                    {
                        result = null;
                        break;
                    }
                }
                return result;
            }
            set
            {
                RadioSelect origin = OriginObject as RadioSelect;
                origin.PageDesignRef.SetInnerControlFontChange(origin.ControlList, value);
            }
        }

        /// <summary>
        /// Same agreement rule as Font, with Color.Empty standing for a mixed result: children Red,
        /// Red, Blue give Empty, while Red, Red give Red. Setting it passes the child list to the
        /// design page to recolor each child.
        /// </summary>
        [System.ComponentModel.DisplayName("글자 색")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color ForeColor
        {
            get
            {
                System.Drawing.Color result = System.Drawing.Color.Empty;
                foreach (RadioButton radio in ((RadioSelect)OriginObject).ControlList)
                {
                    if (result == System.Drawing.Color.Empty || result == radio.ForeColor)
                    {
                        result = radio.ForeColor;
                    }
                    else
                    {
                        result = System.Drawing.Color.Empty;
                        break;
                    }
                }
                return result;
            }
            set
            {
                RadioSelect origin = OriginObject as RadioSelect;
                origin.PageDesignRef.SetInnerControlForeColorChange(origin.ControlList, value);
            }
        }



        /// <summary>
        /// Backing field for CheckBoxShape, copied into each radio child whenever the group draws.
        /// </summary>
        private CheckBoxShapeType _checkBoxShape;
        private bool _checkboxDisplay = false;
        private bool _releaseWhenAgainSelect = false;
        /// <summary>
        /// Inline label editor opened by a design-mode double-click; null whenever no editor is
        /// open.
        /// </summary>
        private System.Windows.Forms.RichTextBox _rtfDynamic;
        /// <summary>
        /// Child whose label is being edited, set by the hit test in OnMouseDoubleClick.
        /// </summary>
        private RadioButton _selectedRadioButton;

        /// <summary>
        /// 라디오버튼별 체크박스 모양 설정
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [AttributeName("checkbox-shape")]
        [System.ComponentModel.DisplayName("체크박스 모양")]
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

        /// <summary>
        /// IFrame 타입의 eform 문서에서 라디오버튼 체크박스를 동일한 이미지로 표현한다.
        /// 멀티폼과 같은 IFrame 타입의 문서에서 권장사항 
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("checkbox-display")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.DisplayName("체크박스 모양으로 표현")]
        public bool CheckboxDisplay
        {
            get
            {
                return this._checkboxDisplay;
            }
            set
            {
                this._checkboxDisplay = value;
            }
        }

        /// <summary>
        /// 다시 선택 시 해제 여부
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [AttributeName("release-when-again-select")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.DisplayName("다시 선택 시 해제")]
        public bool ReleaseWhenAgainSelect
        {
            get
            {
                return this._releaseWhenAgainSelect;
            }
            set
            {
                this._releaseWhenAgainSelect = value;
            }
        }

        /// <summary>
        /// Stores the value through the Value setter, which already normalizes it and updates the
        /// children. It then turns on user-entry protection, syncs the global parameter with the
        /// stored value and re-applies Selected against it. While IsLoadingMode is set the setter
        /// skips the children, so this last pass is what marks them.
        /// </summary>
        internal void SetSelectedRadioButtonValue(string radioValue)
        {
            Value = radioValue;
            if (CheckViewerInitialized())
            {
                IsProtectingUserEntryValue = true;
            }

            // 파라미터필드가 설정되어 있고 전역 값 동기화를 사용할 경우 전역 파라미터의 값을 설정한다.
            if (string.IsNullOrEmpty(ParameterField) == false &&
                GlobalParameterValueSync)
            {
                // 전역 파라미터 값을 변경
                SynchronizeGlobalParameterValue(ParameterField, Value);
            }

            if (ControlList.Count > 0)
            {
                foreach (RadioButton radio in ControlList)
                {
                    if (radio.Value.Equals(Value) == false)
                    {
                        radio.Selected = false;
                    }
                    else
                    {
                        radio.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the background when enabled and draws a border converted from points to pixels,
        /// but draws no border when the group sits inside a table cell.
        /// </summary>
        private void DrawShape(Rectangle controlArea, MillimeterGraphics g)
        {
            if (BackgroundColorVisible)
            {
                using (System.Drawing.SolidBrush backColorBrush = new System.Drawing.SolidBrush(BackgroundColor))
                {
                    g.FillRectangle(backColorBrush, controlArea);
                }
            }

            TableInnerType.Cell parentCell = this.ParentElement as TableInnerType.Cell;

            if (BorderVisible && parentCell == null)
            {
                using (System.Drawing.Pen bordPen = new System.Drawing.Pen(this.BorderColor))
                {
                    // The dash style is cast directly to the GDI+ DashStyle, so the two enums'
                    // values must line up.
                    bordPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.BorderDashStyle;
                    bordPen.Width = Unit.Pt2Pixel(BorderWidth);
                    g.DrawRectangle(bordPen, controlArea);
                }
            }
        }

        /// <summary>
        /// Builds the inline editor over the selected child; _selectedRadioButton must already be
        /// set. Position is the group's absolute location plus the child's offset, and size is the
        /// child's size; both are multiplied by the zoom rate, rounded, and converted with
        /// Unit.Decimillimeter2Pixel. At zoom 1.5, for example, a coordinate sum of 100 becomes 150
        /// before conversion. The font keeps its family and size but drops styles, and the
        /// background is made fully opaque.
        /// </summary>
        private void Label_MouseDoubleClick()
        {
            float r = GetZoomRate();

            // Double-clicking another child commits the open edit first, so at most one editor
            // exists at a time.
            if (_rtfDynamic != null)
            {
                //다른 라디오버튼을 더블클릭시 기존 라디오버튼 처리를 완료 후 새로운 편집 시작으로 처리 
                ReleaseEditor();
            }

            _rtfDynamic = new System.Windows.Forms.RichTextBox();
            _rtfDynamic.AcceptsTab = true;
            _rtfDynamic.Multiline = false;
            _rtfDynamic.Text = _selectedRadioButton.Text;
            _rtfDynamic.Location = Unit.Decimillimeter2Pixel(new System.Drawing.Point((int)Math.Round((AbsoluteLocation.X + _selectedRadioButton.Location.X) * r), (int)Math.Round((AbsoluteLocation.Y + _selectedRadioButton.Location.Y) * r)), 1);
            _rtfDynamic.Size = Unit.Decimillimeter2Pixel(new System.Drawing.Size((int)Math.Round(_selectedRadioButton.Size.Width * r), (int)Math.Round(_selectedRadioButton.Size.Height * r)), 1);
            _rtfDynamic.Font = new System.Drawing.Font(_selectedRadioButton.Font.FontFamily, _selectedRadioButton.Font.Size, System.Drawing.FontStyle.Regular);
            _rtfDynamic.Margin = Unit.Decimillimeter2Pixel(Margin, 1);
            // ZoomFactor scales the text by the same rate already applied to the box.
            _rtfDynamic.ZoomFactor = r;
            _rtfDynamic.BorderStyle = BorderStyle.FixedSingle;
            if (BackgroundColorVisible)
            {
                _rtfDynamic.BackColor = Color.FromArgb(255, (int)BackgroundColor.R, (int)BackgroundColor.G, (int)BackgroundColor.B);
            }

            // Losing focus, Enter and Escape all end the edit through ReleaseEditor.
            _rtfDynamic.LostFocus += new EventHandler(Label_LostFoucs);
            _rtfDynamic.KeyUp += new KeyEventHandler(Label_KeyUp);

            // The editor is added to the host control and focused, and its text is selected so
            // typing replaces the label.
            this.GetHostControl().Controls.Add(_rtfDynamic);
            _rtfDynamic.Focus();
            _rtfDynamic.SelectAll();
        }

        /// <summary>
        /// Ignores focus loss that arrives after the editor has already been released.
        /// </summary>
        private void Label_LostFoucs(object sender, EventArgs e)
        {
            if (_rtfDynamic == null)
            {
                return;
            }

            ReleaseEditor();
        }

        /// <summary>
        /// Does nothing unless both an editor and a target child exist. In design mode only, it
        /// copies the edited text into the child and refreshes the property grid. It then removes
        /// the editor from the host and repaints the host together with its children.
        /// </summary>
        public void ReleaseEditor()
        {
            if (_rtfDynamic == null)
            {
                return;
            }
            if (_selectedRadioButton == null)
            {
                return;
            }

            if (IsDesignMode)
            {
                _selectedRadioButton.Text = _rtfDynamic.Text;

                PageDesignRef.UpdatePropertyGrid();
            }
            Control host = GetHostControl();
            host.Controls.Remove(_rtfDynamic);
            _rtfDynamic = null;
            host.Invalidate(true);
        }

        /// <summary>
        /// Escape does not cancel the edit: like Enter, it goes through the lost-focus path, which
        /// keeps the typed text.
        /// </summary>
        private void Label_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                Label_LostFoucs(sender, e);
            }
        }


        /// <summary>
        /// If the child's value already exists in the group, it is replaced with 'value' followed
        /// by the child count, raised until the result is unused.
        /// </summary>
        internal void SetDuplicateRadioButtonValueChange(RadioButton radioButton)
        {
            if (IsDuplicateRadioButtonValue(radioButton.Value))
            {
                radioButton.Value = GetNonDuplicateValue("value", this.ControlList.Count);
            }
        }

        /// <summary>
        /// Tries textValue plus index and recurses with index + 1 while that string is taken; with
        /// value2 and value3 present, a call with "value" and 2 returns value4.
        /// </summary>
        public string GetNonDuplicateValue(string textValue, int index)
        {
            string nextValue = textValue + index.ToString();
            if (IsDuplicateRadioButtonValue(nextValue))
            {
                index++;
                return GetNonDuplicateValue(textValue, index);
            }
            return nextValue;
        }

        /// <summary>
        /// Linear, case-sensitive scan of the children's values that returns true at the first
        /// match.
        /// </summary>
        internal bool IsDuplicateRadioButtonValue(string value)
        {
            bool retValue = false;
            foreach (RadioButton radio in ControlList)
            {
                if (radio.Value.Equals(value))
                {
                    retValue = true;
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Selects the child at the given position in ControlList and clears every other radio
        /// child. Positions count every child, so a non-radio child takes up an index but is never
        /// selected. An index past the end clears all radios and leaves Value unchanged.
        /// </summary>
        private void SetRadioValueByIndex(int index)
        {
            int childIndex = 0;
            foreach (ControlBase control in ControlList)
            {
                RadioButton radio = control as RadioButton;
                if (radio != null)
                {
                    if (index == childIndex)
                    {
                        radio.Selected = true;
                        SetSelectedRadioButtonValue(radio.Value);
                    }
                    else
                    {
                        radio.Selected = false;
                    }
                }
                childIndex++;
            }
        }

        /// <summary>
        /// Rebuilds the spoken message for the child at the accessibility index, then raises
        /// SelectionRemove, SelectionAdd, Selection and Focus on the host page, in that order.
        /// </summary>
        private void NotifyAccessbilityClients()
        {
            RadioButton radio = ControlList[_accessibleSelectIndex] as RadioButton;
            UpdateCheckAccessbleMessage(radio);

            PageViewBase pageView = GetHostControl() as PageViewBase;
            pageView.SetAccessibilityNotifyClients(AccessibleEvents.SelectionRemove, AccessibleOrderInPage);
            pageView.SetAccessibilityNotifyClients(AccessibleEvents.SelectionAdd, AccessibleOrderInPage);
            pageView.SetAccessibilityNotifyClients(AccessibleEvents.Selection, AccessibleOrderInPage);
            pageView.SetAccessibilityNotifyClients(AccessibleEvents.Focus, AccessibleOrderInPage);
        }

        /// <summary>
        /// 라디오 버튼 checkbox 상태에 따른 앱접근성 안내 음성을 출력 하기 위한 처리를 위해 추가함 
        /// </summary>
        /// <param name="radioButton"></param>
        private void UpdateCheckAccessbleMessage(RadioButton radioButton)
        {
            // The message is a select or release prefix, a space, the child's text and the
            // radio-button type suffix, all taken from resources.
            if (radioButton.Selected)
            {
                _lastCheckSelectStateMessage = Resources.acce_msg_select + " " + radioButton.Text + Resources.acce_msg_ctrl_type_radio;
            }
            else
            {
                _lastCheckSelectStateMessage = Resources.acce_msg_release + " " + radioButton.Text + Resources.acce_msg_ctrl_type_radio;
            }
        }

        /// <summary>
        /// 서브 컨트롤의 포커스 효과 처리를 위한 포커스 인덱스 변경 처리함 
        /// </summary>
        /// <param name="radioButton"></param>
        internal void UpdateChildFocusState(RadioButton radioButton)
        {

            // Tracks which child has focus when one is clicked. Without a page view, or when the
            // page refuses to focus this group, nothing changes.
            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView == null)
            {
                return;
            }

            int index = 0;

            if (pageView.SetFocusByControl(this) == false)
            {
                return;
            }

            // With accessibility enabled, the child's position goes to the accessibility index and
            // is announced; otherwise it goes to the input-sequence index. A child that is not in
            // the list changes neither index.
            foreach (ControlBase control in ControlList)
            {
                if (control == (ControlBase)radioButton)
                {
                    if (pageView.EnableAccessibility)
                    {
                        _accessibleSelectIndex = index;
                        NotifyAccessbilityClients();
                    }
                    else
                    {
                        _inputSeqSelectIndex = index;
                    }
                    break;
                }
                index++;
            }

        }

        /// <summary>
        /// Selects the child at the input-sequence index and clears the others, writing its value
        /// the same way SetRadioValueByIndex does.
        /// </summary>
        public void SetCheckToggleCurrentRadioBox()
        {
            SetRadioValueByIndex(_inputSeqSelectIndex);
        }
    }
}
