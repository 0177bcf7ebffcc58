/*
 * Shows one value picked from a list of caption/value items, drawn as a box with a down-pointing
 * triangle, and opens a popup list when clicked in the viewer. Items come either from the "items"
 * attribute text, which SetItems parses into ItemList, or from a remote service called by
 * SetItemsByService, whose XML or JSON reply is loaded into ItemList and then written back into
 * Items by SetItemsString. Value holds the chosen item value and Text the caption;
 * SetValueFromText and SetValueFromField keep them matched. A click runs DrawGuideLine and
 * SetEditFocus to open a DropDownPopup, and ReleaseEditor copies the popup's selection back,
 * restores the background and unlocks the page views. InitializeObject creates the logger and the
 * field value calculator that the service path uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using CLIP.eForm.UI.Parts.DropDown;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using fastJSON;

namespace ZalraRia.eForm.Base.Controls
{
    public class DropDownSelect : SelectBase, IFontEdit, ITextAlign, IEditingTextDesign, IEasyInput
    {
        #region Member Variables Declaration

        /// <summary>
        /// Width of the strip kept for the triangle at the right edge, in the same units as Size;
        /// DrawDropDownSelect also takes it off the text area.
        /// </summary>
        private const int DROP_DOWN_ICON_AREA_SIZE = 50;
        /// <summary>
        /// Side length of the triangle that DrawIcon centres inside the icon strip.
        /// </summary>
        private const int DROP_DOWN_ICON_SIZE = 25;
        /// <summary>
        /// Popup list that is open now; ReleaseEditor returns at once while it is null.
        /// </summary>
        private DropDownPopup _cbDynamic;
        private Control _hostControl;
        /// <summary>
        /// Background saved by DrawGuideLine before it tints the control, and put back by
        /// ReleaseEditor.
        /// </summary>
        private Color _originalBackgroundColor = Color.Transparent;
        private string _popupTitle = string.Empty;
        // DropDownSelect에서 사용될 아이템값 리스트 
        private List<Item> _itemList = new List<Item>();
        /// <summary>
        /// Raw "items" text; setting it through Items reparses it into ItemList at once.
        /// </summary>
        private string _items = string.Empty;
        /// <summary>
        /// Caption shown in the box; SetItems writes this field directly, so the monitoring event
        /// does not fire there.
        /// </summary>
        private string _text = string.Empty;
        private bool _isShowGuideLine;
        private LoggingUtility _loggingUtility;
        /// <summary>
        /// Service address, which may be a %group.name% expression; SetItemsByService overwrites
        /// this field with the resolved value, so the expression is used only once.
        /// </summary>
        private string itemsServiceUrl = string.Empty;
        /// <summary>
        /// Post parameters joined by "|+@&amp;+|", each as key=value, parsed by
        /// GetDataItemsFromRequestInfo.
        /// </summary>
        private string itemsServiceRequestInfo = string.Empty;
        private string relatedItemsServiceRequestInfo = string.Empty;
        private string itemsServiceRequestEncode = "UTF-8";
        private string itemsServiceResponseEncode = "UTF-8";
        /// <summary>
        /// Compared without case by SetItemsByService: "xml" or "json" pick the parser, and any
        /// other value throws.
        /// </summary>
        private string itemsServiceResponseFormat = "XML";
        /// <summary>
        /// Created only when InitializeObject finds a form document; GetFieldValue uses it for
        /// %system, %param and %trans lookups.
        /// </summary>
        private FieldValueCalculator _fieldValueCalculator;
        /// <summary>
        /// Set by the first UpdateView, so that call is the only one that can trigger the service
        /// from drawing.
        /// </summary>
        private bool firstUpdateView = false;
        private bool _showControlIconOnPrintOrSaveImage;
        /// <summary>
        /// When true, the first UpdateView fetches items, as does setting ExecuteService in dynamic
        /// property mode; a successful fetch clears it.
        /// </summary>
        private bool executeService;

        #endregion

        #region Member Properties

        /// <summary>
        /// When false, the triangle is left off when drawing at above 100 DPI or when the form
        /// document excludes control icons.
        /// </summary>
        [Category("Behavior")]
        [AttributeName("show-control-icon-on-print-or-save-image")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("출력시 아이콘 표시")]
        public bool ShowControlIconOnPrintOrSaveImage
        {
            get { return _showControlIconOnPrintOrSaveImage; }
            set { _showControlIconOnPrintOrSaveImage = value; }
        }

        [Category("Appearance")]
        [AttributeName("vertical-align")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("세로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public VerticalAlign VerticalAlign { get; set; }

        [Category("Appearance")]
        [AttributeName("horizontal-align")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("가로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public HorizontalAlign HorizontalAlign { get; set; }

        [Category("Appearance")]
        [AttributeName("popup-title")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Browsable(true)]
        [DisplayName("드롭 다운 선택 타이틀")]
        public string PopupTitle
        {
            get { return _popupTitle; }
            set { _popupTitle = value; }
        }

        [Category("Appearance")]
        [AttributeName("font")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("글꼴")]
        public Font Font { get; set; }

        [Category("Appearance")]
        [AttributeName("fore-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("글자 색")]
        public Color ForeColor { get; set; }

        // 아이템 리스트
        [Browsable(false)]
        public List<Item> ItemList
        {
            get { return _itemList; }
            set { _itemList = value; }
        }

        // 아이템 값
        [AttributeName("items")]
        [Browsable(false)]
        public string Items
        {
            get { return _items; }
            set
            {
                // The setter reparses at once, so ItemList is rebuilt from this text and any items
                // added by hand are replaced.
                _items = value;
                SetItems();
            }
        }

        // 텍스트
        [AttributeName("text")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [Browsable(false)]
        public string Text
        {
            get { return _text; }
            set
            {
                // Every assignment fires the monitoring event, including those SetValueFromText
                // makes on each draw.
                this._text = value;
                GlobalEvent.FireOnUpdateMonitoring();
            }
        }

        [Category("Behavior")]
        [AttributeName("items-service-url")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("서비스 Url")]
        [Editor(typeof(PopupHelperUrlEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ProhibitionStringInputConverter))]
        public string ItemsServiceUrl
        {
            get { return itemsServiceUrl; }
            set
            {
                itemsServiceUrl = value;
                GlobalEvent.FireOnUpdateMonitoring();
            }
        }

        [Category("Behavior")]
        [AttributeName("items-service-request-info")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("서비스 요청 정보")]
        [Editor(typeof(PopupHelperPostDataInformationEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ProhibitionStringInputConverter))]
        public string ItemsServiceRequestInfo
        {
            get { return itemsServiceRequestInfo; }
            set { itemsServiceRequestInfo = value; }
        }

        [Category("Behavior")]
        [Browsable(false)]
        [AttributeName("related-items-service-request-info")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("관계 서비스 요청 정보")]
        [Editor(typeof(PopupHelperPostDataInformationEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ProhibitionStringInputConverter))]
        public string RelatedItemsServiceRequestInfo
        {
            get { return relatedItemsServiceRequestInfo; }
            set { relatedItemsServiceRequestInfo = value; }
        }

        [Category("Behavior")]
        [AttributeName("items-service-request-encode")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("서비스 요청 Encode")]
        [TypeConverter(typeof(ValueTypesConverterEncoding))]
        public string ItemsServiceRequestEncode
        {
            get { return itemsServiceRequestEncode; }
            set { itemsServiceRequestEncode = value; }
        }

        [Category("Behavior")]
        [AttributeName("items-service-response-encode")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("서비스 응답 Encode")]
        [TypeConverter(typeof(ValueTypesConverterEncoding))]
        public string ItemsServiceResponseEncode
        {
            get { return itemsServiceResponseEncode; }
            set { itemsServiceResponseEncode = value; }
        }

        [Category("Behavior")]
        [AttributeName("items-service-response-format")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("서비스 응답 형식")]
        [TypeConverter(typeof(ValueTypesConverterResponseFormat))]
        public string ItemsServiceResponseFormat
        {
            get { return itemsServiceResponseFormat; }
            set { itemsServiceResponseFormat = value; }
        }

        [Category("Behavior")]
        [AttributeName("execute-service")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("서비스 실행")]
        public bool ExecuteService
        {
            get { return executeService; }
            set
            {
                executeService = value;
                // The service is called here only while dynamic property setting mode is on;
                // otherwise the flag waits for the first UpdateView. Errors are logged and not
                // rethrown.
                if (IsDynamicChangePropertiesSettingMode && value)
                {
                    try
                    {
                        SetItemsByService();
                    }
                    catch (Exception ex)
                    {
                        _loggingUtility.WriteError(Resources.msg_exception_base_06, ex);
                    }
                }
            }
        }

        #endregion

        #region Constructor Method Declaration
        public DropDownSelect()
            : base() { }
        #endregion

        #region Member Method Declaration

        public override string GetAccessibleVoiceMessage()
        {
            // Spoken text is the accessible name, the current value and the control-type word,
            // joined by spaces.
            return AccessibleName + " " + Value + " " + Resources.acce_msg_ctrl_type_dropdown;
        }

        public override void InitializeObject(XmlElement xmlElement)
        {
            // Created here because SetItemsByService and the ExecuteService setter write to it.
            _loggingUtility = LoggingUtility.GetLoggingUtility("CLIP.eForm.Viewer", log4net.Core.Level.Info, false);
            IsLoadingMode = true;
            // Each XML attribute's name and string value go to TypeFormattingUtility to be set on
            // this control; an "items" attribute therefore runs SetItems.
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            if (!(string.IsNullOrEmpty(Items)))
            {
                // The pattern only needs the text to end with "}", because "\{*" also allows zero
                // braces. Anything else is wrapped, so "Yes=Y,No=N" becomes "{Yes=Y,No=N}", and
                // the assignment parses it again.
                const string checkString = @"^\{*.*\}$";
                if (!Regex.IsMatch(Items, checkString))
                {
                    Items = @"{" + Items + @"}";
                }
            }

            // A stored value goes through SetValueFromField so Text gets the matching caption; as
            // a bound write it is skipped once a user entry is protected.
            if (!Value.Equals(string.Empty))
            {
                SetValueFromField(Value, true);
            }

            // Without a form document no calculator exists, and GetFieldValue has nothing to
            // resolve expressions with.
            var formDocument = DocumentElementBase.GetFormDocument(this, true);
            if (formDocument != null)
            {
                _fieldValueCalculator = new ZalraRia.eForm.Base.Document.FieldValueCalculator(formDocument, false);
            }
            IsLoadingMode = false;
            base.InitializeObject(xmlElement);
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // Captured before firstUpdateView is set, so it is true only on the first call.
            // Because the flag is set before the skip check, a first call that is skipped still
            // uses up the one service attempt.
            bool executeFirstUpdate = false;
            if (firstUpdateView == false)
            {
                executeFirstUpdate = true;              
            }
            firstUpdateView = true;

            if (IsUpdateSkipCase(g)) { return; }

            // The service runs only when the URL and response format are non-empty, this is the
            // first update and executeService is true.
            if (!string.IsNullOrEmpty(ItemsServiceUrl) && executeFirstUpdate == true && HasAllInfoToCallDataService())
            {
                try { if (executeService) { SetItemsByService(); } }
                catch (Exception ex) { _loggingUtility.WriteError(Resources.msg_exception_base_06, ex); }
            }

            // A value-only redraw has nothing to refresh unless a parameter or transform field
            // feeds the value.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField)) { return; }

            if (!TransformField.Equals(string.Empty))
            {
                // The transform field supplies the value only until IsSetDataFieldValue is set,
                // which a script-field write in SetValueFromField does.
                if (!IsSetDataFieldValue)
                {
                    SetValueFromField(GetTransformFieldValue(TransformField));
                }
            }

            // The body is drawn first so the required and load error marks paint over it, and the
            // base class draws last.
            DrawDropDownSelect(g);
            if (RequiredError) { DrawRequiredErrorArea(g); }
            if (InitializationError) { DrawLoadError(g); }

            base.UpdateView(g, bDrawValueOnly);
        } 

        /// <summary>
        /// Refreshes the value without redrawing the body. In one pass the transform field is
        /// applied before the script field, and the script write sets IsSetDataFieldValue, so later
        /// passes skip the transform field.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g)) { return; }
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField)) { return; }
            if (!TransformField.Equals(string.Empty)) { if (!IsSetDataFieldValue) { SetValueFromField(GetTransformFieldValue(TransformField)); } }
            if (!ScriptField.Equals(string.Empty)) { SetValueFromField(GetScriptFieldValue(ScriptField), true, true); }
            if (RequiredError) { DrawRequiredErrorArea(g); }
        }

        /// <summary>
        /// Design view draws from the stored items only, with no service call or field lookup.
        /// </summary>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawDropDownSelect(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// Draws a red frame with a cross, then centres the refresh image. In each direction, if
        /// the image is bigger than the control its middle part is cropped; otherwise the target
        /// shrinks to the image size and is centred. With an image 80 wide: a control 400 wide
        /// moves the target right by 160 and narrows it to 80, and a control 60 wide gives a source
        /// offset of 10 with both widths 60.
        /// </summary>
        private void DrawLoadError(MillimeterGraphics g)
        {
            var rectangle = new Rectangle(AbsoluteLocation, Size);
            Image errorImage = Resources.refresh_32;

            using (Pen pen = new Pen(Color.FromArgb(200, 0, 0)))
            {
                pen.Width = 2f;
                g.DrawRectangle(pen, rectangle);
                g.DrawLine(pen, new Point(rectangle.Left, rectangle.Top), new Point(rectangle.Right, rectangle.Bottom));
                g.DrawLine(pen, new Point(rectangle.Right, rectangle.Top), new Point(rectangle.Left, rectangle.Bottom));
            }

            // The image's pixel size at 96 DPI is converted to control units so it can be compared
            // with the control rectangle.
            Size destSize = Unit.Pixel2Decimillimeter(errorImage.Size, 1, 96); ;
            Point destOffset = new Point(0, 0);

            if (rectangle.Width < destSize.Width)
            {
                destOffset.X = (destSize.Width - rectangle.Width) / 2;
                destSize.Width = rectangle.Width;
            }
            else
            {
                rectangle.X += (rectangle.Width - destSize.Width) / 2;
                rectangle.Width = destSize.Width;
            }

            if (rectangle.Height < destSize.Height)
            {
                destOffset.Y = (destSize.Height - rectangle.Height) / 2;
                destSize.Height = rectangle.Height;
            }
            else
            {
                rectangle.Y += (rectangle.Height - destSize.Height) / 2;
                rectangle.Height = destSize.Height;
            }

            var sourceArea = new Rectangle(destOffset.X, destOffset.Y, destSize.Width, destSize.Height);
            g.DrawImage(errorImage, rectangle, sourceArea, GraphicsUnit.Pixel);
        }

        private void DrawDropDownSelect(MillimeterGraphics g)
        {
            GetZoomRate();

            var controlArea = new Rectangle(AbsoluteLocation, Size);
            // The icon strip is the rightmost DROP_DOWN_ICON_AREA_SIZE units at full height; a
            // control at X=100 and 500 wide gives a strip at X=550, 50 wide.
            Rectangle triangleArea = new Rectangle(controlArea.Right - DROP_DOWN_ICON_AREA_SIZE, controlArea.Y, DROP_DOWN_ICON_AREA_SIZE, controlArea.Height);

            this.DrawShape(g, controlArea);

            // Text is worked out again from Value on each draw, so the caption follows changes to
            // either the value or the item list.
            SetValueFromText(this.Value);
            var drawArea = this.GetDrawArea(controlArea, this.BorderWidth, this.Margin);
            // Narrowing by the strip width keeps the caption from running under the triangle; the
            // clip set below cuts off any overflow.
            drawArea.Width = drawArea.Width - triangleArea.Width;
            SetTextDrawInfo(drawArea, this.Text, this.Font, this.ForeColor, this.VerticalAlign, this.HorizontalAlign, 0, 0, true, WordBreakType.None);

            // Two clips are nested, border then text area, and reset in the opposite order at the
            // end.
            var borderClipRect = SetClipRect(g, controlArea, this.BorderWidth);

            var formDocument = DocumentElementBase.GetFormDocument(this, false);
            bool isFormDocumentExceptValueType = false;
            // The icon is dropped at above 100 DPI, or when the form document asks to exclude
            // control icons, unless ShowControlIconOnPrintOrSaveImage is true.
            if (g.OriginGraphics.DpiX > 100 && ShowControlIconOnPrintOrSaveImage == false) { isFormDocumentExceptValueType = true; }
            if ((!object.ReferenceEquals(formDocument, null)) && formDocument.CaseOfExcludeControlIcon && (ShowControlIconOnPrintOrSaveImage == false)) { isFormDocumentExceptValueType = true; }

            if (isFormDocumentExceptValueType == false)
            {
                DrawIcon(g, triangleArea);
            }

            var drawAreaClipRect = SetClipRect(g, drawArea, 0);

            bool isCaseDrawValue = true;
            if ((!object.ReferenceEquals(formDocument, null)) && formDocument.CaseOfExcludeControlValueDraw) { isCaseDrawValue = false; }

            // With ValueHideOnEditing, the caption is drawn only in design mode or when the form
            // document's CaseOfExcludeControlValueDraw is set; without it, the caption is always
            // drawn.
            if (ValueHideOnEditing)
            {
                if (IsDesignMode || !isCaseDrawValue) 
                {
                    this.DrawText(g, false);
                }
            }
            else
            {
                this.DrawText(g, false);
            }
            this.ResetClipRect(g, drawAreaClipRect);
            this.ResetClipRect(g, borderClipRect);
        }

        /// <summary>
        /// 포커스 
        /// </summary>
        /// <param name="isFocusBreak"></param>
        public void SetFocusBreak(bool isFocusBreak) { }

        /// <summary>
        /// 입력된 값을 컨트롤 텍스트로 할당
        /// </summary>
        /// <param name="fieldValue"></param>
        public void SetValueFromText(string fieldValue)
        {
            // Cleared first so a value with no matching item shows an empty box.
            Text = string.Empty;
            foreach (var item in ItemList)
            {
                if (item.ItemValue.Equals(fieldValue))
                {
                    Text = item.ItemText;
                    return;
                }
                else if (string.IsNullOrEmpty(item.ItemValue) && ItemList.Count == 1)
                {
                    Text = item.ItemText;
                    return;
                }
            }
        }

        /// <summary>
        /// 입력된 값을 컨트롤 텍스트와 아이템 값에 할당
        /// </summary>
        /// <param name="fieldValue"></param>
        public override void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
        {
            // Nothing is written while the control sits in a design page.
            if (GetHostControl() is PageDesign) { return; }

            // Bound writes, which include the script writes from UpdateViewValue because they pass
            // true here, are ignored once ReleaseEditor has protected a user's choice.
            if (isBindField && this.IsProtectingUserEntryValue) { return; }

            var hostControl = GetHostControl();
            if (hostControl != null)
            {
                var pageView = hostControl as PageViewBase;
                if (pageView != null)
                {
                    pageView.IsInitializePageView = false;
                }
            }

            // Set before Value changes so that later passes stop applying the transform field over
            // the script value.
            if (isScriptField) { IsSetDataFieldValue = true; }

            Value = fieldValue;

            if (isScriptField)
            {
                var form = ControlBase.GetForm(this);
                if (form != null)
                {
                    form.InitializeScriptFieldMappingToControlValue(this);
                }
            }
            
            // Unlike SetValueFromText, an unmatched value leaves Text unchanged; the next draw's
            // SetValueFromText then clears it.
            foreach (var item in ItemList)
            {
                if (item.ItemValue.Equals(fieldValue))
                {
                    Text = item.ItemText;
                    return;
                }
            }
        }

        /// <summary>
        /// Lets callers open the popup as if clicked; the base handler receives a null event
        /// argument.
        /// </summary>
        public void OnDropDownSelect_MouseClick()
        {
            OnMouseClick(null);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // In design mode, or when the control is disabled, hidden or CheckForParentEnable
            // returns true, the click only goes to the base handler and no popup opens.
            if (IsDesignMode || !Enable || !Visible || CheckForParentEnable())
            {
                base.OnMouseClick(e);
            }
            else
            {
                if (!InitializationError)
                {
                    _isShowGuideLine = true;
                    DrawGuideLine();
                    DropDownSelect_MouseClick(e);
                }
                else
                {
                    // 프로퍼티 설정 모드에서는, SetItemsByService 가 수행되지 않고, Designer 에서 설정된 값을 가져온다. 그래서, 오류가 발생했을 때 '재요청'을 하기 위해 설정함.
                    IsDynamicChangePropertiesSettingMode = true;
                    // The setter calls SetItemsByService only while the mode flag is on, so the
                    // flag is raised just around this assignment.
                    ExecuteService = true;
                    IsDynamicChangePropertiesSettingMode = false;
                }
                base.OnMouseClick(e);
            }
        }

        public override List<ToolStripMenuItem> GetMenuItems()
        {
            List<ToolStripMenuItem> menus = new List<ToolStripMenuItem>();

            ToolStripMenuItem tsmiSetItemString = new ToolStripMenuItem();
            tsmiSetItemString.Text = "아이템 편집";
            // The Tag string is the command key that identifies this menu entry.
            tsmiSetItemString.Tag = "BYCTRL_SET_DROPDOWNSELECT_ITEM";
            menus.Add(tsmiSetItemString);
            return menus;
        }

        protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode)
        {
            // Losing the main selection closes any open popup through ReleaseEditor, which also
            // commits its selected item.
            if (ControlSeletedMode.MainSelected != selectedMode)
            {
                this.ReleaseEditor();
            }
        }

        /// <summary>
        /// Changes ItemList only; the Items text stays as it was.
        /// </summary>
        public void AddSelectItem(Item selectItem)
        {
            ItemList.Add(selectItem);
        }

        public void removeSelectItem(Item selectItem)
        {
            ItemList.Remove(selectItem);
        }

        /// <summary>
        /// Steps to the neighbouring item, stopping at both ends. With items A, B, C and Value B,
        /// forward gives C and backward gives A; forward from C stays on C. An empty Value picks A.
        /// A value not in the list leaves index at Count (3), so both directions give C. An empty
        /// list does nothing.
        /// </summary>
        public void SelectNextData(bool isBackward)
        {
            if (ItemList.Count > 0)
            {
                if (string.IsNullOrEmpty(Value))
                {
                    this.Value = ItemList[0].ItemValue;
                }
                else
                {
                    var index = 0;
                    foreach (Item item in ItemList)
                    {
                        if (item.ItemValue == this.Value)
                        {
                            break;
                        }
                        index++;
                    }

                    if (isBackward)
                    {
                        if (index == 0)
                        {
                            this.Value = ItemList[0].ItemValue;
                        }
                        else
                        {
                            this.Value = ItemList[index - 1].ItemValue;
                        }
                    }
                    else
                    {
                        if (index >= (ItemList.Count - 1))
                        {
                            this.Value = ItemList[ItemList.Count - 1].ItemValue;
                        }
                        else
                        {
                            this.Value = ItemList[index + 1].ItemValue;
                        }
                    }
                }

                this.GetHostControl().Invalidate();
            }
        }

        #region 사용자 정의 메소드 선언

        private void DropDownSelect_MouseClick(MouseEventArgs e)
        {
            // The host is cached for this click; focus moves to this control, the page repaints if
            // focus changed, and SetEditFocus opens the popup.
            _hostControl = GetHostControl();
            var pageView = _hostControl as PageViewBase;
            if (pageView != null)
            {
                if (pageView.SetFocusByControl(this))
                {
                    pageView.Invalidate();
                }
            }
            SetEditFocus();
        }

        /// <summary>
        /// Runs from the popup's Disposed handler and from OnSelectedModeChanged. It commits the
        /// popup's selected item, including its related post parameters, and protects that choice
        /// from later bound writes once the viewer is initialised. _cbDynamic is cleared only if
        /// removing the popup from the page view succeeds. The mouse is then unlocked on the page
        /// view and on its mirror or original view.
        /// </summary>
        public void ReleaseEditor()
        {
            if (_cbDynamic == null) { return; }
            _isShowGuideLine = false;
            this.BackgroundColor = _originalBackgroundColor;
            if (_cbDynamic.SelectedItem != null)
            {
                RelatedItemsServiceRequestInfo = _cbDynamic.SelectedItem.RelatePostParam;
                Value = _cbDynamic.SelectedItem.ItemValue;
                Text = _cbDynamic.SelectedItem.ItemText;
                if (CheckViewerInitialized()) { IsProtectingUserEntryValue = true; }
                // The chosen value is pushed to the global parameter only when a parameter field
                // is set and sync is on.
                if (!string.IsNullOrEmpty(ParameterField) && GlobalParameterValueSync) { SynchronizeGlobalParameterValue(this.ParameterField, Value); }
            }

            if (RemovePageViewChildControl(_cbDynamic))
            {
                _cbDynamic = null;
            }
            var pageView = GetHostControl() as PageViewBase;
            if (pageView != null)
            {
                pageView.IsMouseLock = false;

                if (pageView.MirrorPageView != null)
                {
                    pageView.MirrorPageView.IsMouseLock = false;
                    pageView.MirrorPageView.Invalidate(true);
                }
                else
                {
                    if (pageView.OriginalView != null)
                    {
                        pageView.OriginalView.IsMouseLock = false;
                        pageView.OriginalView.Invalidate(true);
                    }
                }
            }
        }

        private void DrawIcon(MillimeterGraphics g, Rectangle triangleArea)
        {
            // Corners are top-left, top-right and bottom-middle, centred in the strip with integer
            // division. A strip at X=550, Y=0, 50 wide and 80 high gives xStart 562 and yStart 27,
            // so the points are (562,27), (587,27) and (574,52).
            float xStart = triangleArea.X + ((triangleArea.Width - DROP_DOWN_ICON_SIZE) / 2);
            float yStart = triangleArea.Y + ((triangleArea.Height - DROP_DOWN_ICON_SIZE) / 2);
            var downPoints = new PointF[]
            {
                new PointF(xStart, yStart),
                new PointF(xStart + DROP_DOWN_ICON_SIZE, yStart),
                new PointF(xStart + (DROP_DOWN_ICON_SIZE / 2), yStart + DROP_DOWN_ICON_SIZE),
            };

            using (var linearBrush = new SolidBrush(Color.Black))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.FillPolygon(linearBrush, downPoints);
                // Smoothing is set back to Default, not to whatever it was before.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            }
        }

        private void DrawShape(MillimeterGraphics g, Rectangle controlArea)
        {
            if (this.BackgroundColorVisible)
            {
                using (SolidBrush brush = new SolidBrush(this.BackgroundColor))
                    g.FillRectangle(brush, controlArea);
            }

            // The border is drawn only when the control is not inside a table cell; its width is
            // converted from points to pixels.
            TableInnerType.Cell parentCell = ParentElement as TableInnerType.Cell;
            if ((this.BorderVisible) && (parentCell == null))
            {
                using (Pen borderPen = new Pen(this.BorderColor))
                {
                    borderPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.BorderDashStyle;
                    borderPen.Width = Unit.Pt2Pixel(this.BorderWidth);
                    g.DrawRectangle(borderPen, controlArea);
                }
            }
        }

        /// <summary>
        /// Returns the first item whose caption and value both match, or null; SetEditFocus uses it
        /// to preselect the current item.
        /// </summary>
        private Item GetContainsItem(string text, string value)
        {
            foreach (Item item in ItemList)
            {
                if (item.ItemText.Equals(text) && item.ItemValue.Equals(value))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Copies caption and value into popup items; RelatePostParam is not carried over.
        /// </summary>
        public List<DropDownItem> GetItems()
        {
            List<DropDownItem> itemlist = new List<DropDownItem>();
            foreach (Item item in ItemList)
            {
                DropDownItem m = new DropDownItem();
                m.ItemText = item.ItemText;
                m.ItemValue = item.ItemValue;
                itemlist.Add(m);
            }
            return itemlist;
        }

        // 애트리뷰트 items로 설정된 텍스트를 파싱 처리하여 아이템 Text, Value로 분해해 ItemList에 Add 한다
        public void SetItems()
        {
            // A new list replaces the old one instead of clearing it, so a reference kept to the
            // old list no longer changes.
            ItemList = new List<Item>();
            const string checkString = @"^\{*.*\}$";
            var fixItems = Items;
            if (Regex.IsMatch(Items, checkString))
            {
                // Takes the text between the first "{" and the last "}". "{Yes=Y,No=N}" gives
                // "Yes=Y,No=N". For "a=1}", which also matches, IndexOf returns -1 and the start
                // becomes 0, giving "a=1".
                fixItems = Items.Substring(Items.IndexOf("{") + 1, Items.LastIndexOf("}") - (Items.IndexOf("{") + 1));
            }
                    
            // Any comma splits items, so captions, values and post parameters cannot contain one.
            // Empty Items gives one item with empty caption and value.
            var sItems = fixItems.Split(',');
            foreach (string item in sItems)
            {
                string[] keyValue = item.Split('=');
                // An entry with no '=' becomes a caption-only item, and its caption becomes the
                // shown text; the last such entry wins.
                if (keyValue.Length == 1)
                {
                    ItemList.Add(new Item(keyValue[0].Trim(), string.Empty));
                    _text = keyValue[0].Trim();
                }
                else
                {
                    int firstIndex = item.IndexOf('=', 0);
                    int secondIndex = item.IndexOf('=', firstIndex + 1);
                    // Everything after the second '=' is kept untrimmed as the related post
                    // parameter. "Seoul=01=city='1'" gives caption Seoul, value 01 and parameter
                    // "city='1'".
                    string relatePostParam = (secondIndex < 0) ? string.Empty : item.Substring(secondIndex + 1);
                    ItemList.Add(new Item(keyValue[0].Trim(), keyValue[1].Trim(), relatePostParam));
                    // A load error is cleared only by a caption=value entry; caption-only entries
                    // such as the warning item leave it set.
                    if (ItemList.Count > Constants.ZERO && InitializationError == true)
                    {
                        InitializationError = false;
                    }
                }
            }
        }

        private void DrawGuideLine()
        {
            var pageView = GetHostControl() as PageViewBase;
            if (pageView != null)
            {
                // The colour is saved only when the background is visible, then replaced with aqua
                // at alpha 150, and the page repaints to show the guide tint.
                if (this.BackgroundColorVisible)
                {
                    _originalBackgroundColor = this.BackgroundColor;
                }
                this.BackgroundColor = Color.FromArgb(150, Color.Aqua);
                pageView.Invalidate();
            }
        }

        private void SetEditFocus()
        {
            // Popup settings are read from the mirror view if present, else the original view,
            // else the page view itself; the value read at the top is overwritten by whichever
            // branch runs.
            bool isClickOutside = false; // 마우스 포커스 이벤트가 하위 컨트롤 영역 밖에서 발생할 지 결정
            string dropdownliststylejson = string.Empty;
            var pageView = GetHostControl() as PageViewBase;
            if (pageView != null)
            {
                isClickOutside = pageView.IsPopupOutsideClose;

                var funcView = pageView.Parent as IViewer;
                if (funcView != null)
                {
                    funcView.FocusId(Id);
                }

                // Mouse input is locked on the page view and its mirror or original until
                // ReleaseEditor unlocks it.
                pageView.IsMouseLock = true;
                if (pageView.MirrorPageView != null)
                {
                    pageView.MirrorPageView.IsMouseLock = true;
                    isClickOutside = pageView.MirrorPageView.IsPopupOutsideClose;
                    dropdownliststylejson = pageView.MirrorPageView.DropdownListStyleJson;
                }
                else
                {
                    if (pageView.OriginalView != null)
                    {
                        pageView.OriginalView.IsMouseLock = true;
                        isClickOutside = pageView.OriginalView.IsPopupOutsideClose;
                        dropdownliststylejson = pageView.OriginalView.DropdownListStyleJson;
                    }
                    else
                    {
                        isClickOutside = pageView.IsPopupOutsideClose;
                        dropdownliststylejson = pageView.DropdownListStyleJson;
                    }
                }
            }

            GetZoomRate();
            Point viewAbsPoint = GetHostControl().Parent.PointToScreen(GetHostControl().Parent.Location);
            var toolWindowCaration = SystemInformation.ToolWindowCaptionHeight + SystemInformation.FrameBorderSize.Height;
            Rectangle clientRect = Rectangle.Empty;
            // In the viewer the popup's bounds cover the host's parent on screen. When there is no
            // original view they are extended upward by the tool-window caption height plus the
            // frame border. In design mode they stay empty.
            if (IsDesignMode == false)
            {
                if (pageView.OriginalView != null)
                {
                    clientRect = new Rectangle(viewAbsPoint.X, viewAbsPoint.Y, GetHostControl().Parent.Width, GetHostControl().Parent.Height);
                }
                else
                {
                    clientRect = new Rectangle(viewAbsPoint.X, viewAbsPoint.Y - toolWindowCaration, GetHostControl().Parent.Width, GetHostControl().Parent.Height + toolWindowCaration);
                }
            }
            _cbDynamic = new DropDownPopup(clientRect, isClickOutside);
            _cbDynamic.PageSize = new Size((int)(pageView.Size.Width * GetZoomRate()), (int)(pageView.Size.Height * GetZoomRate()));
            _cbDynamic.SetStyle(dropdownliststylejson);
            // Centres the popup on the parent: parent at screen X 100 and 800 wide with a popup
            // 300 wide gives X = 100 + 400 - 150 = 350.
            _cbDynamic.Location = new Point(viewAbsPoint.X + (GetHostControl().Parent.Width/2) - (_cbDynamic.Width/2), viewAbsPoint.Y + (GetHostControl().Parent.Height/2) - (_cbDynamic.Height/2));
            _cbDynamic.PopupTitle = _popupTitle;
            _cbDynamic.SetItem(ItemList);
            _cbDynamic.SetFont(Font);
            // The current item is preselected only when both Text and Value are non-empty and an
            // item matches both.
            if (!string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Value))
            {
                Item selectedItem = GetContainsItem(Text, Value);
                if (selectedItem != null)
                {
                    _cbDynamic.SelectedItem = selectedItem;
                }
            }
            _cbDynamic.Disposed += _cbDynamic_Disposed;

            // When outside clicks close the popup it opens modeless and commits later on disposal.
            // Otherwise ShowDialog blocks, and the Dispose afterwards fires Disposed, which runs
            // ReleaseEditor to commit the pick.
            if (isClickOutside)
            {
                _cbDynamic.Show();
            }
            else
            {
                _cbDynamic.ShowDialog();
                if (_cbDynamic != null) { _cbDynamic.Dispose(); }
            }
        }

        void _cbDynamic_Disposed(object sender, EventArgs e)
        {
            // Every disposal of the popup ends in ReleaseEditor, which commits the selection and
            // unlocks the views.
            ReleaseEditor();
        }

        void _cbDynamic_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReleaseEditor();
        }

        void _cbDynamic_LostFocus(object sender, EventArgs e)
        {
            ReleaseEditor();
        }

        void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ReleaseEditor();
        }


        /// <summary>
        /// Fetches items from the service. It resets the load error, shows a wait cursor, builds
        /// post data from the request info, resolves a %a.b% URL expression, then parses the reply
        /// by format. A failed call shows the warning item and returns with executeService still
        /// true, so a later click retries. Any unknown format throws UserException, which the
        /// callers in UpdateView and the ExecuteService setter catch and log. A successful load
        /// clears executeService in repeat sections and ChangedControls, then rewrites Items.
        /// </summary>
        private void SetItemsByService()
        {
            InitializationError = false;

            var currentPageView = GetCurrentPageView(this);
            if (currentPageView != null)
            {
                currentPageView.Cursor = Cursors.WaitCursor;
            }

            Dictionary<string, string> dataItems = null;
            if (!string.IsNullOrEmpty(itemsServiceRequestInfo))
            {
                dataItems = GetDataItemsFromRequestInfo();
            }

            string resultData = string.Empty;

            // The match runs on the lowercased text, so "%PARAM.Url%" qualifies while a plain
            // address does not.
            if (Regex.IsMatch(itemsServiceUrl.ToLower(), @"^%(.+)\.(.+)%$"))
            {
                itemsServiceUrl = GetFieldValue(itemsServiceUrl);
            }
            
            try
            {
                resultData = DropDownItemsServiceClient.GetDropDownItemData(itemsServiceUrl, dataItems, itemsServiceRequestEncode, itemsServiceResponseEncode, itemsServiceResponseFormat);
            }
            catch (Exception me)
            {
                this.ShowErrorText();
                _loggingUtility.WriteError(Resources.msg_exception_base_07, me);
                if (currentPageView != null) { currentPageView.Cursor = Cursors.Default; }
                return;
            }

            if (itemsServiceResponseFormat.ToLower().Equals("xml"))
            {
                SetItemsByXml(resultData);
            }
            else if (itemsServiceResponseFormat.ToLower().Equals("json"))
            {
                SetItemsByJson(resultData);
            }
            else
            {
                throw new ZalraRia.Exceptions.UserException("EmptyDataType");
            }
            if (currentPageView != null) { currentPageView.Cursor = Cursors.Default; }
            // A parse error leaves executeService true, so a later click on the errored control
            // can request again.
            if (InitializationError) { return; }
            this.executeService = false;
            if (ContainsInRepeatSection() && this.executeService == false)
            {
                SetControlValueAllRepeateSection("execute-service", "False");
            }
            ChangedControls.Add(this, "execute-service", "False");
            // Writing Items reparses it through SetItems, so ItemList ends up as the items read
            // back from that string.
            SetItemsString();
        }

        /// <summary>
        /// Replaces the list with one caption-only warning item and empties Value, so
        /// SetValueFromText shows the warning as the box text. In a repeat section the warning is
        /// also written as the items of the other instances.
        /// </summary>
        private void ShowErrorText()
        {
            InitializeItems();
            InitializationError = true;
            
            if (ContainsInRepeatSection())
            {
                SetControlValueAllRepeateSection("items", Resources.msg_warn_base_19);
            }
            ItemList.Add(new Item(Resources.msg_warn_base_19, string.Empty));
            this.Value = string.Empty;
        }

        /// <summary>
        /// Expects
        /// {"DropDownItems":[{"Item":{"Caption":..,"ItemValue":..,"Selected":..,"RelatedPostParameters":[..]}}]}.
        /// An unparsable reply, a non-object or empty root, or a missing DropDownItems key shows
        /// the warning. Each bad entry calls ShowErrorText, which clears the items read so far, and
        /// later good entries are appended after the warning. The default value is written to
        /// _value directly, not through Value.
        /// </summary>
        private void SetItemsByJson(string resultData)
        {
            Object models = null;
            string defaultValue = string.Empty;
            try
            {
                models = fastJSON.JSON.Parse(resultData);
            }
            catch (Exception me)
            {
                ShowErrorText();
                _loggingUtility.WriteError(Resources.msg_exception_base_07, me);
                return;
            }
            InitializeItems();
            var rootNode = models as Dictionary<string, Object>;
            if (rootNode == null || rootNode.Count == Constants.ZERO)
            {
                ShowErrorText();
                _loggingUtility.WriteError(Resources.msg_exception_base_07);
                return;
            }

            if (rootNode.ContainsKey("DropDownItems"))
            {
                var dropDownItems = (rootNode["DropDownItems"]) as List<object>;
                foreach (var eachDropdownItem in dropDownItems)
                {
                    var eachItem = eachDropdownItem as Dictionary<string, Object>;
                    if (eachItem == null)
                    {
                        ShowErrorText();
                        _loggingUtility.WriteError(Resources.msg_exception_base_07);
                        continue;
                    }
                    if (eachItem.ContainsKey("Item"))
                    {
                        defaultValue = AddToItemByJson(defaultValue, eachItem);
                    }
                    else
                    {
                        ShowErrorText();
                        _loggingUtility.WriteError(Resources.msg_exception_base_07);
                    }
                }
            }
            else
            {
                ShowErrorText();
                _loggingUtility.WriteError(Resources.msg_exception_base_07);
            }
            if (!string.IsNullOrEmpty(defaultValue)) { this._value = defaultValue; }
        }

        private string AddToItemByJson(string defaultValue, Dictionary<string, Object> dropDownItems)
        {
            // Missing keys give empty strings, and values go through ToString, so a number such as
            // 5 becomes "5".
            var itemdata = (dropDownItems["Item"]) as Dictionary<string, Object>;
            string caption = string.Empty;
            if (itemdata.ContainsKey("Caption"))
            {
                caption = itemdata["Caption"].ToString();
            }
            string itemValue = string.Empty;
            if (itemdata.ContainsKey("ItemValue"))
            {
                itemValue = itemdata["ItemValue"].ToString();
            }
            string selected = string.Empty;
            if (itemdata.ContainsKey("Selected"))
            {
                selected = itemdata["Selected"].ToString();
                // Selected is compared to "true" without case. Only the first selected item with a
                // non-empty value sets the default, because a non-empty defaultValue blocks later
                // ones.
                if (string.IsNullOrEmpty(defaultValue) && selected.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    defaultValue = itemValue;
                }
            }
            string relatedPostParametersValue = string.Empty;
            if (itemdata.ContainsKey("RelatedPostParameters"))
            {
                relatedPostParametersValue = GetPostParameterStringByJson(itemdata["RelatedPostParameters"]);
            }
            ItemList.Add(new Item(caption, itemValue, relatedPostParametersValue));
            return defaultValue;
        }

        /// <summary>
        /// Builds key='value' pairs joined by "|+@&amp;+|", the form GetDataItemsFromRequestInfo
        /// reads back. Two parameters a=1 and b=2 give "a='1'|+@&amp;+|b='2'". Entries with an
        /// empty key are skipped. The separator depends on the entry's position among all entries,
        /// so a skipped last entry leaves a trailing separator.
        /// </summary>
        private static string GetPostParameterStringByJson(Object relatedPostParametersObject)
        {
            string relatedPostParameterString = string.Empty;
            var relatedPostParameters = relatedPostParametersObject as List<object>;
            int i = Constants.ZERO; // Index or Length
            foreach (var eachUptadeDataItem in relatedPostParameters)
            {
                i++;
                var eachItem = eachUptadeDataItem as Dictionary<string, Object>;

                if (eachItem.ContainsKey("PostParameter"))
                {
                    if (eachItem.Count > Constants.ZERO)
                    {
                        string attr1Name = string.Empty;
                        string attr1Value = string.Empty;
                        var eachUptadeDataItem1 = eachItem["PostParameter"] as Dictionary<string, Object>;
                        
                        if (eachUptadeDataItem1.ContainsKey("Key"))
                        {
                            attr1Name = eachUptadeDataItem1["Key"].ToString();
                        }
                        if (eachUptadeDataItem1.ContainsKey("Value"))
                        {
                            attr1Value = eachUptadeDataItem1["Value"].ToString();
                        }
                        if (!string.IsNullOrEmpty(attr1Name))
                        {
                            relatedPostParameterString += string.Format("{0}='{1}'", attr1Name, attr1Value);
                            if (i < relatedPostParameters.Count)
                            {
                                relatedPostParameterString += @"|+@&+|";
                            }
                        }
                    }
                }
            }
            return relatedPostParameterString;
        }
        
        /// <summary>
        /// Clears the existing list in place, unlike SetItems, which replaces it.
        /// </summary>
        private void InitializeItems()
        {
            if (ItemList == null)
            {
                ItemList = new List<Item>();
            }
            else
            {
                ItemList.Clear();
            }
        }

        /// <summary>
        /// Expects &lt;DropDownItems&gt;&lt;Item caption=.. selected=..&gt;&lt;ItemValue&gt; with
        /// CDATA, plus optional RelatedPostParameters/PostParameter elements with a key attribute
        /// and CDATA. The null resolver stops external resources being fetched while loading. A
        /// reply with no Item nodes leaves the old list untouched and raises no error, and items
        /// without a caption attribute are skipped.
        /// </summary>
        private void SetItemsByXml(string resultData)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.LoadXml(resultData);
            }
            catch (Exception me)
            {
                ShowErrorText();
                _loggingUtility.WriteError(Resources.msg_exception_base_07, me);
                return;
            }
            XmlNodeList itemInfo = document.SelectNodes(@"DropDownItems/Item");
            if (itemInfo.Count == Constants.ZERO) { return; }
            InitializeItems();
            foreach (XmlNode itemNode in itemInfo)
            {
                XmlElement itemElement = itemNode as XmlElement;
                if (itemElement == null) { continue; }
                if (!itemElement.HasAttribute("caption")) { continue; }

                AddToItemByXml(itemNode, itemElement);
            }
        }

        private void AddToItemByXml(XmlNode xmlNode, XmlElement xmlElemnt)
        {
            string caption = xmlElemnt.GetAttribute("caption");
            string selected = xmlElemnt.GetAttribute("selected");
            bool isSelected = false;
            string defaultValue = string.Empty;
            if (!string.IsNullOrEmpty(selected))
            {
                // TryParse accepts "true" or "false" in any case; any other text leaves isSelected
                // false.
                bool.TryParse(selected, out isSelected);
            }

            var itemValueInfo = xmlNode.SelectSingleNode("ItemValue") as XmlElement;
            string itemValue = string.Empty;
            if (itemValueInfo != null)
            {
                // Only a CDATA first child supplies the value; plain text inside ItemValue gives
                // an empty value.
                var itemdata = itemValueInfo.FirstChild as XmlCDataSection;
                if (itemdata != null)
                {
                    itemValue = itemdata.Data;
                    // defaultValue is local to each call, so every selected item writes _value and
                    // the last one wins, unlike the JSON path where the first wins. Repeat
                    // sections get the same value.
                    if (isSelected == true && string.IsNullOrEmpty(defaultValue))
                    {
                        defaultValue = itemValue;
                        this._value = defaultValue;
                        if (ContainsInRepeatSection())
                        {
                            SetControlValueAllRepeateSection(defaultValue);
                        }
                    }
                }
            }
            XmlNodeList relatedPostParameters = xmlNode.SelectNodes(@"RelatedPostParameters/PostParameter");
            var relatedPostParametersValue = string.Empty;
            relatedPostParametersValue = GetPostParameterStringByXml(relatedPostParameters, relatedPostParametersValue);
            ItemList.Add(new Item(caption, itemValue, relatedPostParametersValue));
        }

        /// <summary>
        /// Same key='value' joining as the JSON version; the value comes from a CDATA first child,
        /// or is empty.
        /// </summary>
        private static string GetPostParameterStringByXml(XmlNodeList relatedPostParameters, string relatedPostParametersValue)
        {
            int i = 0; // Index or Length
            foreach (XmlNode relatedPostParameter in relatedPostParameters)
            {
                i++;
                XmlElement uptadeDataItem = relatedPostParameter as XmlElement;
                string attr1Name = uptadeDataItem.GetAttribute("key");
                var childNode = uptadeDataItem.FirstChild as XmlCDataSection;
                string attr1Value = (childNode != null) ? childNode.Data : string.Empty;
                if (!string.IsNullOrEmpty(attr1Name))
                {
                    relatedPostParametersValue += string.Format("{0}='{1}'", attr1Name, attr1Value);
                    if (i < relatedPostParameters.Count)
                    {
                        relatedPostParametersValue += @"|+@&+|";
                    }
                }
            }
            return relatedPostParametersValue;
        }

        private ControlBase FindControlById(string controlId)
        {
            // Looks the id up through the control's form.
            return ControlBase.GetForm(this).FindControlById(controlId, null, false, true, false);
        }

        private string GetNowDate()
        {
            DateTime now = System.DateTime.Now;
            const string format = "yyyy-MM-dd HH:mm:ss";
            // Local time formatted as year-month-day with a 24-hour clock to the second.
            return now.ToString(format);
        }

        private string GetFieldValue(string fieldIdentifier)
        {
            // The whole expression is lowercased first, so "%param.UserId%" looks up "userid". An
            // unknown %system.% name falls through the later checks and returns empty.
            fieldIdentifier = fieldIdentifier.ToLower();
            if (Regex.IsMatch(fieldIdentifier, @"^%system\.(.*)%$"))
            {
                switch (fieldIdentifier)
                {
                    case "%system.nowdate%":
                        return GetNowDate();
                    case "%system.nowdatefield%":
                        return _fieldValueCalculator.GetSystemFieldValue(SystemFieldType.NowDate);
                    case "%system.currentpageindex%":
                        return _fieldValueCalculator.GetSystemFieldValue(SystemFieldType.CurrentPageIndex);
                    case "%system.firstinitializedate%":
                        return _fieldValueCalculator.GetSystemFieldValue(SystemFieldType.FirstInitializeDate);
                    case "%system.totalpagecount%":
                        return _fieldValueCalculator.GetSystemFieldValue(SystemFieldType.TotalPageCount);
                    case "%system.pagenofm%":
                        return _fieldValueCalculator.GetSystemFieldValue(SystemFieldType.PageNofM);
                    case "%system.hostname%":
                        return _fieldValueCalculator.GetSystemFieldValue(SystemFieldType.HostName);
                }
            }

            if (Regex.IsMatch(fieldIdentifier, @"^%param\.(.*)%$"))
            {
                Boolean findIt;
                var paramKey = fieldIdentifier.Replace(@"%", String.Empty);
                paramKey = paramKey.Replace(@"param.", String.Empty);

                return _fieldValueCalculator.GetParameterFieldValue(paramKey, out findIt);
            }

            if (Regex.IsMatch(fieldIdentifier, @"^%trans\.(.*)%$"))
            {
                var transformKey = fieldIdentifier.Replace(@"%", String.Empty);
                transformKey = transformKey.Replace(@"trans.", String.Empty);
                return _fieldValueCalculator.GetTransformFieldValue(transformKey);
            }

            return string.Empty;
        }

        private string GetControlPropValue(String controlDotProp, out Boolean findIt)
        {
            // controlDotProp '%Control.text-box-1.Text%'
            string[] pieces = controlDotProp.Split(new char[] { '.' });
            // Needs exactly three dot-separated pieces: "%Control.text-box-1.Text%" gives id
            // "text-box-1" and property "Text" once '%' is removed. An id containing a dot fails
            // this check.
            if (pieces.Length != 3)
            {
                findIt = false;
                return string.Empty;
            }

            ControlBase control = FindControlById(pieces[1]);
            if (control == null)
            {
                findIt = false;
                return string.Empty;
            }

            string propName = pieces[2].Replace("%", "");
            // The property is found by reflection on the control's runtime type, with the name
            // matched exactly; a null value returns empty with findIt true.
            System.Reflection.PropertyInfo propInfo = control.GetType().GetProperty(propName);
            if (propInfo == null)
            {
                findIt = false;
                return string.Empty;
            }

            var item = propInfo.GetValue(control, null);
            findIt = true;

            if (item == null)
            {
                return String.Empty;
            }
            return item.ToString();
        }

        /// <summary>
        /// A quoted literal loses every single quote, so "'abc'" gives abc. The %Control test must
        /// come before the general %a.b% test, which would match it too. Anything else gives empty.
        /// </summary>
        private String GetInnerValue(String valueExpression)
        {
            String retStr = string.Empty;
            if (Regex.IsMatch(valueExpression, @"^'(.*)'$"))
            {
                retStr = valueExpression.Replace(@"'", String.Empty);
                return retStr;
            }
            if (Regex.IsMatch(valueExpression, @"^%Control(.+)\.(.+)%$"))
            {
                Boolean find;
                retStr = GetControlPropValue(valueExpression, out find);
                if (find) return retStr;
                return string.Empty;
            }
            if (Regex.IsMatch(valueExpression, @"^%(.+)\.(.+)%$"))
            {
                retStr = GetFieldValue(valueExpression);
                return retStr;
            }
            return string.Empty;
        }
        
        private Dictionary<string, string> GetDataItemsFromRequestInfo()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // Entries without exactly one '=' are skipped, and keys are not trimmed.
            // "id='7'|+@&+|name=%param.user%" gives id → 7 and name → the user parameter. A
            // repeated key makes Add throw, which the callers of SetItemsByService catch and log.
            foreach (String eachPostParam in ZalraRia.Utility.StringEx.SplitString(itemsServiceRequestInfo, @"|+@&+|"))
            {
                var eachItem = eachPostParam.Split(new char[] { '=' });
                if (!eachItem.Length.Equals(2))
                {
                    continue;
                }
                string key = eachItem[0];                
                string value = eachItem[1];
                value = GetInnerValue(value);
                result.Add(key, value);
            }
            return result;
        }

        private bool HasAllInfoToCallDataService()
        {
            // Both the URL and the response format must be non-empty.
            if (itemsServiceUrl.Equals(string.Empty)) { return false; }
            if (itemsServiceResponseFormat.Equals(string.Empty)) { return false; }
            return true;
        }

        /// <summary>
        /// Serialises ItemList back into "{caption=value=param,...}" and leaves Items unchanged
        /// when the list is empty. Items (Seoul, 01, city='1') and (Busan, 02, empty) give
        /// "{Seoul=01=city='1',Busan=02=}", which SetItems parses back into the same three parts.
        /// The result is also written to repeat sections and recorded in ChangedControls.
        /// </summary>
        private void SetItemsString()
        {
            if (ItemList.Count == 0)
            {
                return;
            } 
            string resultItems = @"{";
            foreach (Item item in ItemList)
            {
                resultItems = resultItems + item.ItemText + "=" + item.ItemValue + "=" + item.RelatePostParam + @",";
            }
            if (resultItems.Length > 1)
            {
                resultItems = resultItems.Substring(Constants.ZERO, resultItems.Length - 1);
            }
            this.Items = resultItems + @"}";
            if (ContainsInRepeatSection())
            {
                SetControlValueAllRepeateSection("items", Items);
            } 
            ChangedControls.Add(this, "items", Items);
        }
        #endregion

        #endregion
    }
}
