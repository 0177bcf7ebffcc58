/*
 * Handles the page designer's menu commands: aligning controls, z-order, clipboard, select-all,
 * loading user-control and external-definition content for pasting, and clearing field bindings
 * from selected controls. Each alignment routine clones every target control and moves only the
 * clone. It collects (original, clone) pairs as ChangeCommandInfo and passes them in one
 * ChangeControls call on the design child window, then repaints and refreshes the property grid.
 * The content loaders parse XML into the shared _pasteControls list and set _isPasteControls and
 * _isUserControlContents; nothing here places those controls on the page. The field-release
 * handlers write straight onto the selected controls instead of going through clone pairs.
 */
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.PlugInIF;
using AForge.Video.DirectShow;
using AForge.Video;
using ZalraRia.eForm.Base.Dialog;
using GroupBox = ZalraRia.eForm.Base.Controls.GroupBox;

namespace ZalraRia.eForm.Base
{
    public partial class PageDesign : PageViewBase
    {
        // X座標設定処理(水平配置でのページを基準にした配置)
        private static void SetNewXPageHAlignInPage(PageHorizontalAlign hAlign, FormDocument formDocument, ControlBase control, ControlBase cloneControl)
        {
            // Left puts X at 0 and keeps the original Y. Middle centres the clone in the form
            // width minus the left and right margins. For example, a width of 800 with margins of
            // 50 and 50 gives 700 / 2 = 350; a clone width of 101 gives 101 / 2 = 50 (integer
            // division), so X = 300. Right gives 700 - 101 = 599. Y always comes from the original
            // control, so only the horizontal position changes.
            switch (hAlign)
            {
                case PageHorizontalAlign.Left:

                    cloneControl.Location = new Point(0, control.Location.Y);
                    break;

                case PageHorizontalAlign.Middle:

                    int x = cloneControl.Location.X;
                    int w = (formDocument.Form.Size.Width - formDocument.Form.Margin.Left - formDocument.Form.Margin.Right) / 2;
                    int cw = cloneControl.Size.Width / 2;
                    x = w - cw;
                    cloneControl.Location = new Point(x, control.Location.Y);
                    break;

                case PageHorizontalAlign.Right:

                    int x2 = cloneControl.Location.X;
                    int w2 = (formDocument.Form.Size.Width - formDocument.Form.Margin.Left - formDocument.Form.Margin.Right);
                    int cw2 = cloneControl.Size.Width;
                    x2 = w2 - cw2;
                    cloneControl.Location = new Point(x2, control.Location.Y);
                    break;
            }
        }

        /// <summary>
        /// Aligns the clone horizontally inside its parent GroupBox, using the box's full width
        /// with no margins, unlike the page version. The caller must make sure the parent is a
        /// GroupBox, because the Middle and Right cases read gbox.Size. Example: box width 300 and
        /// clone width 80 give Middle = 150 - 40 = 110 and Right = 300 - 80 = 220.
        /// </summary>
        private static void SetNewXPageHAlignInGroupBox(PageHorizontalAlign hAlign, ControlBase control, ControlBase cloneControl)
        {
            GroupBox gbox = control.ParentElement as GroupBox;

            switch (hAlign)
            {
                case PageHorizontalAlign.Left:

                    cloneControl.Location = new Point(0, control.Location.Y);
                    break;

                case PageHorizontalAlign.Middle:

                    int x = cloneControl.Location.X;
                    int w = gbox.Size.Width / 2;
                    int cw = cloneControl.Size.Width / 2;
                    x = w - cw;
                    cloneControl.Location = new Point(x, control.Location.Y);
                    break;

                case PageHorizontalAlign.Right:

                    int x2 = cloneControl.Location.X;
                    x2 = gbox.Size.Width - cloneControl.Size.Width;
                    cloneControl.Location = new Point(x2, control.Location.Y);
                    break;
            }
        }

        // X座標設定処理
        private void SetNewX(HorizontalAlign hAlign, ControlBase mainSelectedControl, List<ControlBase> targetControls)
        {
            // The main selected control is the anchor and is skipped, so its position never
            // changes; every other target gets its left edge, centre or right edge matched to it.
            var changeCommandInfoList = new List<ChangeCommandInfo>();

            foreach (ControlBase control in targetControls)
            {
                if (control != mainSelectedControl)
                {
                    // Only the clone is moved, so the original stays untouched as the before-state
                    // in the pair given to ChangeControls.
                    ControlBase cloneControl = control.Clone() as ControlBase;
                    switch (hAlign)
                    {
                        case HorizontalAlign.Left:

                            cloneControl.Location = new Point(mainSelectedControl.Location.X, control.Location.Y);
                            break;

                        case HorizontalAlign.Center:

                            int x = mainSelectedControl.Location.X;
                            // Centre example: the main control has X = 100 and width 200, and the
                            // control has width 100. Then x = 100 - (50 - 100) = 150, so both
                            // centres sit at 200. The (int) cast truncates toward zero, so
                            // half-pixel differences such as -49.5 become -49.
                            x -= (int)((double)control.Size.Width / 2d - (double)mainSelectedControl.Size.Width / 2d);
                            cloneControl.Location = new Point(x, control.Location.Y);
                            break;

                        case HorizontalAlign.Right:

                            int x2 = mainSelectedControl.Location.X;
                            // Right-edge example: the main control has X = 100 and width 200, and
                            // the control has width 80. Then x2 = 100 - (80 - 200) = 220, so both
                            // right edges sit at 300.
                            x2 -= (control.Size.Width - mainSelectedControl.Size.Width);
                            cloneControl.Location = new Point(x2, control.Location.Y);
                            break;
                    }
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, cloneControl));
                }
            }
            // When the targets hold only the main control, the list is empty and ChangeControls is
            // not called.
            if (changeCommandInfoList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommandInfoList, null);
            }
            // The repaint and the property grid refresh run even when nothing moved.
            Invalidate();
            UpdatePropertyGrid();
        }

        // Y座標設定処理
        private void SetControlVerticalLocation(VerticalAlign vAlign, ControlBase mainSelectedControl)
        {
            // The targets are whatever GetSiblingControlList returns for the main control with
            // true; SetNewY itself skips the main control.
            List<ControlBase> targetControls = GetSiblingControlList(mainSelectedControl, true);
            SetNewY(vAlign, mainSelectedControl, targetControls);
        }

        // Y座標設定処理
        private void SetNewY(VerticalAlign vAlign, ControlBase mainSelectedControl, List<ControlBase> targetControls)
        {
            // This is the vertical mirror of SetNewX: top edges, centres or bottom edges are
            // matched to the main selected control, which is itself left in place.
            var changeCommandInfoList = new List<ChangeCommandInfo>();

            foreach (ControlBase control in targetControls)
            {
                if (control != mainSelectedControl)
                {
                    ControlBase cloneControl = control.Clone() as ControlBase;
                    switch (vAlign)
                    {
                        case VerticalAlign.Top:

                            cloneControl.Location = new Point(control.Location.X, mainSelectedControl.Location.Y);
                            break;

                        case VerticalAlign.Middle:

                            int y = mainSelectedControl.Location.Y;
                            // Middle example: the main control has Y = 40 and height 60, and the
                            // control has height 20. Then y = 40 - (10 - 30) = 60, so both centres
                            // are at 70. The cast truncates toward zero like the horizontal case.
                            y -= (int)((double)control.Size.Height / 2d - (double)mainSelectedControl.Size.Height / 2d);
                            cloneControl.Location = new Point(control.Location.X, y);
                            break;

                        case VerticalAlign.Bottom:

                            int y2 = mainSelectedControl.Location.Y;
                            // Bottom example: with the same sizes, y2 = 40 - (20 - 60) = 80, so
                            // both bottom edges are at 100.
                            y2 -= (control.Size.Height - mainSelectedControl.Size.Height);
                            cloneControl.Location = new Point(control.Location.X, y2);
                            break;
                    }
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, cloneControl));
                }
            }
            if (changeCommandInfoList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommandInfoList, null);
            }
            Invalidate();
            UpdatePropertyGrid();
        }

        // Y座標設定処理
        private void SetNewYPageVAlign(PageVerticalAlign vAlign, List<ControlBase> targetControls, FormDocument formDocument)
        {
            // Unlike SetNewY, there is no anchor control here: every target is moved relative to
            // its own container. Each control is checked against GroupBox, CheckSelect and
            // RadioSelect in that order. A null parent or any other parent type falls through to
            // the page branch, which measures against the form size.
            var changeCommandInfoList = new List<ChangeCommandInfo>();

            foreach (ControlBase control in targetControls)
            {
                ControlBase cloneControl = control.Clone() as ControlBase;
                if (control.ParentElement != null && control.ParentElement is GroupBox)
                {
                    // グループボックスの中にいる場合
                    SetNewYPageVAlignInGroupBox(vAlign, control, cloneControl);
                }
                else if (control.ParentElement != null && control.ParentElement is CheckSelect)
                {
                    // チェック選択肢の中にいる場合
                    SetNewYPageVAlignInCheckSelect(vAlign, control, cloneControl);
                }
                else if (control.ParentElement != null && control.ParentElement is RadioSelect)
                {
                    // ラジオ選択肢の中にいる場合
                    SetNewYPageVAlignInRadioSelect(vAlign, control, cloneControl);
                }
                else
                {                
                    // ページ上にいる場合
                    SetNewYPageVAlignInPage(vAlign, formDocument, control, cloneControl);
                }
                // A pair is added for every target, even one whose computed Y equals its current
                // Y.
                changeCommandInfoList.Add(new ChangeCommandInfo(control, cloneControl));
            }
            if (changeCommandInfoList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommandInfoList, null);
            }
            Invalidate();
            UpdatePropertyGrid();
        }

        // ラジオ選択肢の中でのY座標設定処理(縦配置での指定コントロールのグループを基準にした配置)
        private static void SetNewYPageVAlignInRadioSelect(PageVerticalAlign vAlign, ControlBase control, ControlBase cloneControl)
        {
            // Top sets Y to 0 inside the RadioSelect. Middle halves the parent and clone heights
            // separately before subtracting; for example, heights 101 and 31 give 50 - 15 = 35.
            // Bottom gives 101 - 31 = 70. X always comes from the original control.
            RadioSelect parentRadio = control.ParentElement as RadioSelect;
            switch (vAlign)
            {
                case PageVerticalAlign.Top:

                    cloneControl.Location = new Point(control.Location.X, 0);
                    break;

                case PageVerticalAlign.Middle:

                    int y = cloneControl.Location.Y;
                    int h = parentRadio.Size.Height / 2;
                    int ch = cloneControl.Size.Height / 2;
                    y = h - ch;
                    cloneControl.Location = new Point(control.Location.X, y);
                    break;

                case PageVerticalAlign.Bottom:

                    int y2 = cloneControl.Location.Y;
                    y2 = parentRadio.Size.Height - cloneControl.Size.Height;
                    cloneControl.Location = new Point(control.Location.X, y2);
                    break;
            }
        }

        // チェック選択肢の中でのY座標設定処理(縦配置での指定コントロールのグループを基準にした配置)
        private static void SetNewYPageVAlignInCheckSelect(PageVerticalAlign vAlign, ControlBase control, ControlBase cloneControl)
        {
            // The arithmetic is the same as the RadioSelect version, measured against the
            // CheckSelect parent's height; the local is named parentRadio but holds the
            // CheckSelect.
            CheckSelect parentRadio = control.ParentElement as CheckSelect;
            switch (vAlign)
            {
                case PageVerticalAlign.Top:

                    cloneControl.Location = new Point(control.Location.X, 0);
                    break;

                case PageVerticalAlign.Middle:

                    int y = cloneControl.Location.Y;
                    int h = parentRadio.Size.Height / 2;
                    int ch = cloneControl.Size.Height / 2;
                    y = h - ch;
                    cloneControl.Location = new Point(control.Location.X, y);
                    break;

                case PageVerticalAlign.Bottom:

                    int y2 = cloneControl.Location.Y;
                    y2 = parentRadio.Size.Height - cloneControl.Size.Height;
                    cloneControl.Location = new Point(control.Location.X, y2);
                    break;
            }
        }

        // ページ上でのY座標設定処理(縦配置でのページを基準にした配置)
        private static void SetNewYPageVAlignInPage(PageVerticalAlign vAlign, FormDocument formDocument, ControlBase control, ControlBase cloneControl)
        {
            // Unlike the container versions, the height used here excludes the form's top and
            // bottom margins.
            switch (vAlign)
            {
                case PageVerticalAlign.Top:

                    cloneControl.Location = new Point(control.Location.X, 0);
                    break;

                case PageVerticalAlign.Middle:

                    int y = cloneControl.Location.Y;
                    // Middle example: height 1000 with margins 40 and 60 gives h = 900. A clone
                    // height of 51 gives ch = 25, so y = 450 - 25 = 425.
                    int h = formDocument.Form.Size.Height - (formDocument.Form.Margin.Top + formDocument.Form.Margin.Bottom);
                    int ch = cloneControl.Size.Height / 2;
                    y = (h) / 2 - ch;
                    cloneControl.Location = new Point(control.Location.X, y);
                    break;

                case PageVerticalAlign.Bottom:

                    int y2 = cloneControl.Location.Y;
                    // Bottom with the same numbers gives 900 - 51 = 849, which puts the clone's
                    // bottom edge at the lower limit of the area inside the margins.
                    int h2 = formDocument.Form.Size.Height - (formDocument.Form.Margin.Top + formDocument.Form.Margin.Bottom);
                    int ch2 = cloneControl.Size.Height;
                    y2 = h2 - ch2;
                    cloneControl.Location = new Point(control.Location.X, y2);
                    break;
            }
        }

        // グループボックスの中でのY座標設定処理(縦配置での指定コントロールのグループを基準にした配置)
        private static void SetNewYPageVAlignInGroupBox(PageVerticalAlign vAlign, ControlBase control, ControlBase cloneControl)
        {
            // The caller must make sure the parent is a GroupBox before calling. Example: box
            // height 200 and clone height 50 give Top = 0, Middle = 100 - 25 = 75 and Bottom =
            // 150.
            GroupBox gbox = control.ParentElement as GroupBox;
            switch (vAlign)
            {
                case PageVerticalAlign.Top:

                    cloneControl.Location = new Point(control.Location.X, 0);
                    break;

                case PageVerticalAlign.Middle:

                    int y = cloneControl.Location.Y;
                    int h = gbox.Size.Height / 2;
                    int ch = cloneControl.Size.Height / 2;
                    y = h - ch;
                    cloneControl.Location = new Point(control.Location.X, y);
                    break;

                case PageVerticalAlign.Bottom:

                    int y2 = cloneControl.Location.Y;
                    y2 = gbox.Size.Height - cloneControl.Size.Height;
                    cloneControl.Location = new Point(control.Location.X, y2);
                    break;
            }
        }

        /// <summary>
        /// The six alignment menu items pass HorizontalAlign or VerticalAlign values to the
        /// matching OnCommandControlAlign overload; the four order items below forward to the
        /// z-order commands with no arguments.
        /// </summary>
        private void _toolMenuItemControlAlignLeft_Click(object sender, EventArgs e)
        {
            OnCommandControlAlign(HorizontalAlign.Left);
        }

        private void _toolMenuItemControlAlignCenter_Click(object sender, EventArgs e)
        {
            OnCommandControlAlign(HorizontalAlign.Center);
        }

        private void _toolMenuItemControlAlignRight_Click(object sender, EventArgs e)
        {
            OnCommandControlAlign(HorizontalAlign.Right);
        }

        private void _toolMenuItemControlAlignTop_Click(object sender, EventArgs e)
        {
            OnCommandControlAlign(VerticalAlign.Top);
        }

        private void _toolMenuItemControlAlignMiddle_Click(object sender, EventArgs e)
        {
            OnCommandControlAlign(VerticalAlign.Middle);
        }

        private void _toolMenuItemControlAlignBottom_Click(object sender, EventArgs e)
        {
            OnCommandControlAlign(VerticalAlign.Bottom);
        }

        private void _toolMenuItemOrderForemost_Click(object sender, EventArgs e)
        {
            OnCommandControlForemost();
        }

        private void _toolMenuItemOrderBackmost_Click(object sender, EventArgs e)
        {
            OnCommandControlBackmost();
        }

        private void _toolMenuItemOrderFore_Click(object sender, EventArgs e)
        {
            OnCommandControlFore();
        }

        private void _toolMenuItemOrderBack_Click(object sender, EventArgs e)
        {
            OnCommandControlBack();
        }

        /// <summary>
        /// The shift flag is passed through unchanged to PasteFromClipBoard.
        /// </summary>
        public void OnCommandClipboardingPaste(Boolean isShift = false)
        {
            PasteFromClipBoard(isShift);
        }

        public void OnCommandClipboardingCopy()
        {
            CopyControls();
        }

        public void OnCommandClipboardingCut()
        {
            CutControls();
        }

        public bool FormLoadComplete
        {
            get { return _formLoadComplete; }
            set { _formLoadComplete = value; }
        }

        /// <summary>
        /// The list searched depends on the design mode: the background list, the header plus
        /// footer, or the current body page. CurrentPageIndex is 1-based here, hence the - 1 before
        /// indexing PageList.
        /// </summary>
        public void SelectAllControls(Boolean findInnerControls)
        {
            List<ControlBase> targetControls = new List<ControlBase>();
            ControlBase mainControl = null;
            if (IsDesignType == DesignType.Background)
            {
                if (FormElement.Background.ControlList.Count > 0)
                {
                    mainControl = FormElement.Background.ControlList[0];
                    targetControls.AddRange(GetControls(FormElement.Background.ControlList, findInnerControls, false, false, false, false));
                }
            }
            else if (IsHeaderFooterDesign)
            {
                // Only the header count is checked, and the footer is added inside that check.
                // With an empty header, nothing is selected, even if the footer has controls.
                if (FormElement.Header.ControlList.Count > 0)
                {
                    mainControl = FormElement.Header.ControlList[0];
                    targetControls.AddRange(GetControls(FormElement.Header.ControlList, findInnerControls, false, false, false, false));
                    targetControls.AddRange(GetControls(FormElement.Footer.ControlList, findInnerControls, false, false, false, false));
                }
            }
            else
            {
                if (FormElement.Body.PageList[CurrentPageIndex - 1].ControlList.Count > 0)
                {
                    mainControl = FormElement.Body.PageList[CurrentPageIndex - 1].ControlList[0];
                    targetControls.AddRange(GetControls(FormElement.Body.PageList[CurrentPageIndex - 1].ControlList, findInnerControls, false, false, false, false));
                }
            }
            // mainControl stays null only when the chosen list is empty; the editing UI is still
            // updated and the view repainted in that case.
            if (mainControl != null)
            {
                // The first control in the section list becomes the main selection, which the
                // alignment routines use as their anchor.
                mainControl.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
            }
            foreach (ControlBase control in targetControls)
            {
                // This skip keeps the main control from being downgraded to plain Selected if
                // GetControls returned it too.
                if (mainControl != control)
                {
                    control.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                }
            }
            UpdateEditingUI(false);
            // OperatingObject is cleared after the selection changes.
            OperatingObject = null;
            this.Invalidate();
        }

        // 指定のユーザコントロールがページ内に含まれているかを返します。
        public bool IsUserControlOverlap(string useControlOverlapID)
        {
            // Only GroupBox controls are examined. A match needs a non-null, non-empty Tag that
            // contains the ID as a substring, so the ID "ab" also matches the Tag "xaby". The
            // search stops at the first match.
            List<ControlBase> controlList = GetAllSectionControls(true, false, false);

            for (int i = 0; i < controlList.Count; i++)
            {
                if (controlList[i] is GroupBox)
                {
                    GroupBox usercontrol = (controlList[i] as GroupBox);
                    if (usercontrol.Tag != null && !usercontrol.Tag.Equals(string.Empty) && usercontrol.Tag.Contains(useControlOverlapID))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void SetUserControlContents(string controlContents, Boolean IsControlOverlap)
        {
            // Any controls pending from an earlier load are discarded before parsing.
            var xmlDocument = new XmlDocument();
            _pasteControls.Clear();

            XmlElement root = xmlDocument.CreateElement("user-Control");
            // Setting InnerXml on a wrapper element lets the content be a fragment with several
            // top-level control elements; malformed XML makes this setter throw before anything is
            // selected or loaded.
            root.InnerXml = controlContents;

            ReleaseControlSelected(null);

            this.Cursor = Cursors.Default;

            // SelectNodes("control") returns only direct children named control; other elements
            // are ignored.
            foreach (object node in root.SelectNodes("control"))
            {
                var element = node as XmlElement;

                if (element != null && !string.IsNullOrEmpty(element.Name))
                {
                    // Every control element must carry a control-type attribute; without one, the
                    // attribute lookup is null and Value throws.
                    var control = ControlBase.CreateControl(element.Attributes["control-type"].Value);
                    control.InitializeObject(element);

                    // The flag is set only inside the loop, so when no control element is parsed
                    // it keeps its previous value.
                    _isUserControlContents = IsControlOverlap;

                    _pasteControls.Add(control);
                }
            }

            // _isPasteControls is only ever set to true here; an empty result leaves it as it was.
            if (_pasteControls.Count > 0)
            {
                _isPasteControls = true;
            }
        }

        public void SetExternalDefinitionControlContents(string controlContents, string dataFields = "", string parameterFields = "", string transformFields = "", string scriptFields = "",
            string customdialogs = "", string changecontrolsvaluebycondition = "", string saveErrorCondition = "")
        {
            // Clear empties the old list object before the field is pointed at the newly built
            // list. _isPasteControls follows the same rule as in SetUserControlContents.
            _pasteControls.Clear();
            _pasteControls = StringToExternalControlBase(controlContents, dataFields, parameterFields, transformFields, scriptFields,
                customdialogs, changecontrolsvaluebycondition, saveErrorCondition);
            if (_pasteControls.Count > 0)
            {
                _isPasteControls = true;
            }
        }

        private List<ControlBase> StringToExternalControlBase(string controlContents, string dataFields = "", string parameterFields = "", 
            string transformFields = "", string scriptFields = "", string customdialogs = "",
            string changecontrolsvaluebycondition = "", string saveErrorCondition = "")
        {
            // Every control element becomes a control. Only ExternalGroup controls also receive
            // the optional sections, and every ExternalGroup in the content gets the same
            // sections. Each section is wrapped in its own root element and loaded into one reused
            // XmlDocument; each LoadXml replaces the previous content, so every section is read
            // right after it is loaded.
            List<ControlBase> externalContrls = new List<ControlBase>();

            var xmlDocument = new XmlDocument();

            XmlElement root = xmlDocument.CreateElement("externalControl");
            root.InnerXml = controlContents;

            ReleaseControlSelected(null);

            this.Cursor = Cursors.Default;

            foreach (object node in root.SelectNodes("control"))
            {
                var element = node as XmlElement;

                if (element != null && !string.IsNullOrEmpty(element.Name))
                {
                    var control = ControlBase.CreateControl(element.Attributes["control-type"].Value);
                    if (control is ExternalGroup)
                    {
                        // 外部定義体の場合
                        var externalControl = control as ExternalGroup;

                        XmlDocument doc = new XmlDocument();
                        // Example: the name "dataFields" with the content "<f/>" formats to
                        // "<dataFields><f/></dataFields>". The wrapper lets the section hold
                        // several top-level elements.
                        string baseStr = "<{0}>{1}</{0}>";

                        if (!string.IsNullOrEmpty(dataFields))
                        {
                            doc.LoadXml(string.Format(baseStr, "dataFields", dataFields));
                            XmlElement dataFieldsElement = doc.SelectSingleNode("dataFields") as XmlElement;
                            if (dataFieldsElement != null)
                            {
                                externalControl.DatafieldNodeList = dataFieldsElement.ChildNodes;
                            }
                        }

                        if (!string.IsNullOrEmpty(parameterFields))
                        {
                            doc.LoadXml(string.Format(baseStr, "parameterFields", parameterFields));
                            XmlElement parameterFieldsElement = doc.SelectSingleNode("parameterFields") as XmlElement;
                            if (parameterFieldsElement != null)
                            {
                                // Parameter fields are both stored as a node list and passed to
                                // InitializeParameterFieldSet, while transform, script and
                                // custom-dialog sections are only passed to their Initialize
                                // methods.
                                externalControl.ParameterFieldNodeList = parameterFieldsElement.ChildNodes;
                                externalControl.InitializeParameterFieldSet(parameterFieldsElement.ChildNodes);
                            }
                        }

                        if (!string.IsNullOrEmpty(transformFields))
                        {
                            doc.LoadXml(string.Format(baseStr, "transformFields", transformFields));
                            XmlElement transformFieldsElement = doc.SelectSingleNode("transformFields") as XmlElement;
                            if (transformFieldsElement != null)
                            {
                                externalControl.InitializeTransformFieldSet(transformFieldsElement.ChildNodes);
                            }
                        }

                        if (!string.IsNullOrEmpty(scriptFields))
                        {
                            doc.LoadXml(string.Format(baseStr, "scriptFields", scriptFields));
                            XmlElement scriptFieldsElement = doc.SelectSingleNode("scriptFields") as XmlElement;
                            if (scriptFieldsElement != null)
                            {
                                externalControl.InitializeScriptFieldSet(scriptFieldsElement.ChildNodes);
                            }
                        }

                        if (!string.IsNullOrEmpty(customdialogs))
                        {
                            doc.LoadXml(string.Format(baseStr, "customdialogs", customdialogs));
                            XmlElement customdialogsElement = doc.SelectSingleNode("customdialogs") as XmlElement;
                            if (customdialogsElement != null)
                            {
                                externalControl.InitializeCustomdialogs(customdialogsElement.ChildNodes);
                            }
                        }

                        if (!string.IsNullOrEmpty(changecontrolsvaluebycondition))
                        {
                            doc.LoadXml(string.Format(baseStr, "changecontrolsvaluebycondition", changecontrolsvaluebycondition));
                            XmlElement changecontrolsvaluebyconditionElement = doc.SelectSingleNode("changecontrolsvaluebycondition") as XmlElement;
                            if (changecontrolsvaluebyconditionElement != null)
                            {
                                // This section and the save-error section are stored as raw
                                // InnerXml strings rather than node lists.
                                externalControl.ChangeControlsValueByCondition = changecontrolsvaluebyconditionElement.InnerXml;
                            }
                        }

                        if (!string.IsNullOrEmpty(saveErrorCondition))
                        {
                            doc.LoadXml(string.Format(baseStr, "saveerrorcondition", saveErrorCondition));
                            XmlElement saveErrorConditionElement = doc.SelectSingleNode("saveerrorcondition") as XmlElement;
                            if (saveErrorConditionElement != null)
                            {
                                externalControl.SaveErrorCondition = saveErrorConditionElement.InnerXml;
                            }
                        }
                    }

                    // InitializeObject runs after the section data has been set on an
                    // ExternalGroup, and runs for every parsed control whatever its type.
                    control.InitializeObject(element);

                    // Content loaded this way always marks the pending controls as not
                    // user-control content.
                    _isUserControlContents = false;

                    externalContrls.Add(control);

                }
            }

            return externalContrls;
        }

        // ユーザコントロール登録コマンドコントロール
        private void _toolMenuItemUserControl_Click(object sender, EventArgs e)
        {
            // Nothing happens when no design child window is attached.
            if (DesignChildWindowRef == null) return;

            var controls = GetAllSectionSelectedControls(true);
            // The expanded list from GetControls is used only for the ExternalGroup type check;
            // the type is matched by its name string.
            var targetControls = GetControls(controls, true, true, false, true, true);
            // 外部定義体が設定されていたら選択エラー表示
            if (CheckTypeToTargetControls("ExternalGroup", targetControls))
            {
                MessageBox.Show(Resources.msg_warn_base_22, Resources.msg_caption_err, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The list registered is GetSelectedControlsParentCompare applied to the original
            // selection, not the expanded check list.
            controls = GetSelectedControlsParentCompare(controls);
            
            if (controls.Count > 0) DesignChildWindowRef.AddUserControl(controls);
        }

        // データフィールド解除コマンドコントロール
        private void _toolStripMenuItemDataFieldRelease_Click(object sender, EventArgs e)
        {
            // Every selected control must implement IDataField, because a failed as cast gives
            // null and the assignment then throws. An ImageBox also has its load type reset to
            // ImageFile. The data service template UI is refreshed only when something was
            // selected.
            List<ControlBase> DoneControlList = GetAllSectionSelectedControls(true);
            if (DoneControlList.Count > 0)
            {
                foreach (ControlBase control in DoneControlList)
                {
                    (control as IDataField).DataField = "";

                    ImageBox tmpcontrol = control as ImageBox;
                    if (tmpcontrol != null)
                        tmpcontrol.ImageLoadType = ValueTypes.ImageLoadType.ImageFile;
                }
                DesignChildWindowRef.UpdateDataServiceTemplateUI(true);
            }
        }

        // パラメータフィールド解除コマンドコントロール
        private void _toolStripMenuItemParameterFieldRelease_Click(object sender, EventArgs e)
        {
            // The same rules apply as for data-field release, with IParameterField. This handler
            // also calls FormElementChangeUpdateUI before refreshing the template UI.
            List<ControlBase> DoneControlList = GetAllSectionSelectedControls(true);
            if (DoneControlList.Count > 0)
            {
                foreach (ControlBase control in DoneControlList)
                {
                    (control as IParameterField).ParameterField = "";

                    ImageBox tmpcontrol = control as ImageBox;
                    if (tmpcontrol != null)
                        tmpcontrol.ImageLoadType = ValueTypes.ImageLoadType.ImageFile;
                }

                FormElementChangeUpdateUI();
                DesignChildWindowRef.UpdateDataServiceTemplateUI(true);
            }
        }

        // TransForームフィールド解除コマンドコントロール
        private void _toolStripMenuItemTransFormFieldRelease_Click(object sender, EventArgs e)
        {
            // Every selected control must implement ITransformField. The ImageBox reset and the
            // two UI refreshes follow the parameter-field handler.
            List<ControlBase> DoneControlList = GetAllSectionSelectedControls(true);
            if (DoneControlList.Count > 0)
            {
                foreach (ControlBase control in DoneControlList)
                {
                    (control as ITransformField).TransformField = "";

                    ImageBox tmpcontrol = control as ImageBox;
                    if (tmpcontrol != null)
                        tmpcontrol.ImageLoadType = ValueTypes.ImageLoadType.ImageFile;
                }

                FormElementChangeUpdateUI();
                DesignChildWindowRef.UpdateDataServiceTemplateUI(true);
            }

        }

        // システムフィールド解除コマンドコントロール
        private void _toolStripMenuItemSystemFieldRelease_Click(object sender, EventArgs e)
        {
            // Every selected control must implement ISystemField. The field is set to
            // SystemFieldType.None and no ImageBox handling is done.
            List<ControlBase> DoneControlList = GetAllSectionSelectedControls(true);
            if (DoneControlList.Count > 0)
            {
                foreach (ControlBase control in DoneControlList)
                {
                    (control as ISystemField).SystemField = SystemFieldType.None;
                }

                FormElementChangeUpdateUI();
                DesignChildWindowRef.UpdateDataServiceTemplateUI(true);
            }
        }

        // 動的にプロパティを変更するコマンドコントロール
        private void _toolMenuItemDynamicChangeProperties_Click(object sender, EventArgs e)
        {

            // An empty or null selection returns early, so targetControls[0] below is always
            // valid.
            var targetControls = GetAllSectionSelectedControls(true);
            if (targetControls == null || targetControls.Count < 1) return;

            var s = sender as ToolStripMenuItem;
            var designChildWindow = GetDesignChildWindow(this);

            // The command key is the clicked menu item's Tag text. Because of short-circuit
            // evaluation, DoCommandControlMenu is called only when exactly one control is
            // selected, and the form UI is refreshed only when it returns true.
            if (targetControls.Count <= 1 && designChildWindow.DoCommandControlMenu(targetControls[0], s.Tag.ToString()))
            {
                FormElementChangeUpdateUI();
            }
        }

        // 親の選択メニューのイベント コントロール
        private void _toolMenuParentSelected_Click(object sender, EventArgs e)
        {
            // The command works only when exactly one control is selected.
            var controls = GetAllSectionSelectedControls(true);
            if (controls.Count > 0 && controls.Count < 2)
            {
                var control = controls[0].ParentElement as ControlBase;
                if (control == null)
                {
                    // When the direct parent is a Cell rather than a ControlBase, the lookup
                    // climbs two more levels and uses the element three levels up.
                    if (controls[0].ParentElement is Cell)
                    {
                        control = controls[0].ParentElement.ParentElement.ParentElement as ControlBase;
                    }
                }
                // When no ControlBase parent is found, the selection is left unchanged.
                if (control != null)
                {
                    SetSelectControl(control);
                    ReleaseControlSelected(control);
                }
            }
        }

        // 値の削除
        private void _toolMenuValueDelete_Click(object sender, EventArgs e)
        {
            // Only LabelBase, TextEditBase and DatePicker controls have their value cleared, each
            // through a clone, so ChangeControls receives before and after pairs; other selected
            // controls are skipped. The first matching type check wins.
            var changeCommandInfoList = new List<ChangeCommandInfo>();
            var selectedControls = GetAllSectionSelectedControls(true);

            foreach (var control in selectedControls)
            {
                if (control is LabelBase)
                {
                    var labelBase = (LabelBase)control.Clone();
                    labelBase.Value = string.Empty;
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, labelBase));
                }
                else if (control is TextEditBase)
                {
                    var textEditBase = (TextEditBase)control.Clone();
                    textEditBase.Value = string.Empty;
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, textEditBase));
                }
                else if (control is DatePicker)
                {
                    var datePicker = (DatePicker)control.Clone();
                    datePicker.Value = string.Empty;
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, datePicker));
                }
            }
            // ChangeControls is skipped when no selected control had a clearable value; this
            // handler does not repaint or refresh the property grid itself.
            if(changeCommandInfoList.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommandInfoList, null);
            }
        }

        // 外部定義体登録コマンドコントロール
        private void _toolMenuItemExternalControl_Click(object sender, EventArgs e)
        {
            string name = string.Empty;
            // The name is passed by ref starting empty, with null and two empty strings for the
            // remaining arguments.
            AddExternalControl(ref name, null, "", "");
        }
    }
}
