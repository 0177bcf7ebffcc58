using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml;
using System.Text.RegularExpressions;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.Exceptions;
using ZalraRia.Utility;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 控件的动态属性值改变类
    /// </summary>
    public class DynamicChangeProperties
    {
        /// <summary>
        /// 当前正在编辑的DocumentElement
        /// </summary>
        private DocumentElementBase _elementBase;

        /// <summary>
        /// 读取参数值（用Field表的值替代参数Field）
        /// </summary>
        private FieldValueCalculator _fieldValueCalculator;

        /// <summary>
        /// 当前输入表格
        /// </summary>
        private FormDocument _formDocument;

        /// <summary>
        /// 当前输入区域的控件宿主
        /// </summary>
        private PageViewBase _pageViewBase;

        /// <summary>
        /// 是否是在设定主表格项目控件
        /// </summary>
        private bool IsControlOrForm;

        /// <summary>
        /// 是不是暂存文件读取途中
        /// </summary>
        private bool IsTempSaveDocumentState;

        /// <summary>
        /// Both public methods rewrite the opening and closing bracket forms of these element names
        /// to angle brackets, in list order, before parsing. A rule written as [tasks][task
        /// type='xml']...[/task][/tasks] therefore becomes XML. Only these prefixes are converted;
        /// other bracketed text, such as a Size value [100,50] inside an action, is left for the
        /// property setters, which turn [ and ] into { and } themselves.
        /// </summary>
        private List<string> _replaceKeyword = new List<string> { "[tasks", "[/tasks", "[task", "[/task", "[conditions", "[/conditions", "[condition", "[/condition", "[actions", "[/actions", "[action", "[/action" };

        /// <summary>
        /// hostControl is kept only when it is a PageViewBase. Any other control, or none, leaves
        /// _pageViewBase null, and the page-hiding code then uses the form's own host control
        /// instead.
        /// </summary>
        public DynamicChangeProperties(DocumentElementBase element, Control hostControl = null)
        {
            _elementBase = element;
            _pageViewBase = hostControl as PageViewBase;
            // Only a FormElement or an ExternalGroup counts here. Together with
            // IsTempSaveDocumentState, this flag decides whether tasks marked
            // enable-on-load-temp-save-file='False' are skipped.
            if (_elementBase is FormElement || _elementBase is ZalraRia.eForm.Base.Controls.ExternalGroup)
            {
                IsControlOrForm = true;
            }

            // GetFormDocument is called with true. A null result leaves both _formDocument and
            // _fieldValueCalculator null, and script tasks are then skipped.
            _formDocument = DocumentElementBase.GetFormDocument(_elementBase, true);
            if (_formDocument != null)
            {
                _fieldValueCalculator = new FieldValueCalculator(_formDocument, false);
                // Both temporary-save states set the flag. It is set only here, so a later change
                // of the document state is not seen by this instance.
                if (_formDocument.DocumentState == DocumentStateType.TempSave ||
                    _formDocument.DocumentState == DocumentStateType.TempSave2)
                {
                    IsTempSaveDocumentState = true;
                }
            }
        }

        /// <summary>
        /// Turns every "[keyword ... ]" span into "&lt;keyword ... &gt;", from each occurrence of
        /// keywordPrefix up to the next endSymbol outside ' or " quotes, and leaves the text between
        /// spans, and brackets inside quotes, untouched. For
        /// example, "[task type='xml']" becomes "&lt;task type='xml'&gt;". The loop always searches
        /// from the start of the remaining string, because the converted part has already moved
        /// into changeProperty.
        /// </summary>
        private string modifyTagKeyword(string xmlString, string keywordPrefix, string endSymbol)
        {
            string changeProperty = string.Empty;
            int endIndex = 0;
            int beginIndex = -1;
            while ((beginIndex = xmlString.IndexOf(keywordPrefix, 0)) != -1)
            {
                // endIndex is the last index of what remains of the string. It is reset on each
                // pass because xmlString shrinks, and it sizes the tail cut below.
                endIndex = xmlString.Length - 1;
                // The end symbol is searched after the prefix, so the "]" of this tag is found and
                // not an earlier one, nor one inside a quoted attribute value.
                int endKeyWordsBeginIndex = Controls.ChangeSaveErrorConditionDlg.findTagEnd(xmlString, endSymbol, beginIndex + 1);
                // An unterminated tag ends the loop. The remainder, from that prefix on, is then
                // appended unchanged after the loop.
                if (endKeyWordsBeginIndex == -1)
                {
                    break;
                }
                string firstString = xmlString.Substring(0, beginIndex);
                // The span runs from the prefix through the end symbol, inclusive. Tracing "[task
                // a]x" with prefix "[task": beginIndex is 0 and the end symbol is at 7, so
                // keyWords is Substring(0, 8), which is "[task a]".
                string keyWords = xmlString.Substring(beginIndex, endKeyWordsBeginIndex - beginIndex + endSymbol.Length);

                // Only the matched tag text outside quotes is converted. Brackets elsewhere, such as
                // Size values written as [w,h] inside action bodies, survive this pass.
                keyWords = Controls.ChangeSaveErrorConditionDlg.replaceOutsideQuotes(keyWords, '[', '<');
                keyWords = Controls.ChangeSaveErrorConditionDlg.replaceOutsideQuotes(keyWords, ']', '>');
                changeProperty = changeProperty + firstString;
                changeProperty = changeProperty + keyWords;
                // Continuing that trace, endIndex is 8, so the tail is Substring(8, 1), which is
                // "x".
                xmlString = xmlString.Substring(endKeyWordsBeginIndex + endSymbol.Length, endIndex - (endKeyWordsBeginIndex + endSymbol.Length) + 1);

            }
            // Text after the last converted tag is kept as it is. When the prefix never occurs,
            // this is the whole input.
            changeProperty = changeProperty + xmlString;

            return changeProperty;
        }

        /// <summary>
        /// 属性值变换の指示書に従い、項目、画面某種属性を変え
        /// </summary>
        /// <param name="changeControlsValueByCondition"></param>
        /// <param name="functions"></param>
        /// <param name="useChangedForm"></param>
        /// <returns></returns>
        public bool ChangePropertyHiddenTargetPageByCondition(string changeControlsValueByCondition,
            DocumentFunction functions = DocumentFunction.None, bool useChangedForm = true)
        {
            // Runs the same parse-and-apply pipeline as ChangePropertyValueByCondition, but in
            // hidden-page mode. Conditions tolerate missing controls, only page and custom dialog
            // actions are applied, and a setting that does not parse returns false instead of
            // throwing. A failing setter inside DoAction still throws.
            string correctChangeProperty = changeControlsValueByCondition;

            foreach (string keyword in _replaceKeyword)
            {
                correctChangeProperty = modifyTagKeyword(correctChangeProperty, keyword, "]");
            }

            // Runs after the bracket rewrite, so attribute values written with single quotes, such
            // as type='xml', become valid XML. Every single quote in the text is changed,
            // including those in condition and action bodies. CheckDoCondition and DoAction later
            // strip these double quotes from literal values.
            correctChangeProperty = correctChangeProperty.Replace("'", "\"");
            var xmlDoc = new XmlDocument();
            try
            {
                // The root element must be tasks, because the task query below starts at the
                // document.
                xmlDoc.LoadXml(correctChangeProperty);
            }
            catch
            {
                // settingが正しくない場合、処理しない。
                return false;
            }

            // A missing tasks root, or a root without task children, returns false. This is the
            // same value as for a setting that fails to parse.
            var tasks = xmlDoc.SelectNodes("tasks/task");
            if (tasks.Count == 0)
            {
                return false;
            }
            foreach (XmlNode taskNode in tasks)
            {
                var task = taskNode as XmlElement;
                if (task == null)
                {
                    continue;
                }
                string scriptType = task.GetAttribute("type");
                // A task without a type attribute gets an empty string from GetAttribute and is
                // treated as xml. Types other than xml and script are ignored.
                if (string.IsNullOrEmpty(scriptType) || scriptType.Equals("xml"))
                {
                    if (IsControlOrForm && IsTempSaveDocumentState)
                    {
                        // The comparison is exact and case-sensitive, so only the literal False
                        // skips the task. A missing attribute yields an empty string, and the task
                        // runs.
                        if (task.GetAttribute("enable-on-load-temp-save-file").Equals("False"))
                        {
                            continue;
                        }
                    }
                    var conditions = task.SelectNodes("conditions/condition");
                    // A task with no conditions is skipped; it is never run unconditionally.
                    if (conditions.Count == 0)
                    {
                        continue;
                    }
                    // Conditions fold left to right, starting from true. with=AND does flag &&
                    // result, with=OR does flag || result, and a missing with means AND. For A
                    // (AND), B (OR), C (AND) the flag is ((true && A) || B) && C. Any other with
                    // value, after upper-casing, leaves the flag unchanged, though the condition
                    // is still evaluated.
                    bool isDoFlag = true;
                    foreach (var elementBase in conditions)
                    {
                        var conditionNode = elementBase as XmlElement;
                        if (conditionNode == null)
                        {
                            continue;
                        }
                        var attWith = conditionNode.Attributes["with"];
                        string con = "AND";
                        if (attWith != null)
                        {
                            con = attWith.Value.ToUpper();
                        }
                        // Passing true selects hidden-page mode. In this mode a missing control, a
                        // missing property or a null value reads as an empty string instead of
                        // throwing.
                        bool isDo = CheckDoCondition(conditionNode.InnerText.Trim(), true);

                        if (con == "AND")
                        {
                            isDoFlag = isDoFlag && isDo;
                        }
                        else if (con == "OR")
                        {
                            isDoFlag = isDoFlag || isDo;
                        }
                    }
                    if (isDoFlag)
                    {
                        var actions = task.SelectNodes("actions/action");
                        if (actions.Count != 0)
                        {
                            foreach (var node in actions)
                            {
                                var action = node as XmlElement;
                                // useControlChangeProperty is false here, so actions aimed at
                                // controls are skipped without error. DoAction returns false only
                                // for text with no = after its first character, and that ends the
                                // whole method, leaving later actions and tasks unrun.
                                if (!DoAction(action.InnerText.Trim(), true, false, useChangedForm))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                else if (scriptType.Equals("script"))
                {
                    // Script tasks need a loaded form. Without one the task is skipped, and the
                    // call does not fail.
                    if (_formDocument == null || _formDocument.Form == null)
                    {
                        continue;
                    }
                    if (IsControlOrForm && IsTempSaveDocumentState)
                    {
                        if (task.GetAttribute("enable-on-load-temp-save-file").Equals("False"))
                        {
                            continue;
                        }
                    }
                    // PluginService holds the document functions and FormDocument as shared state,
                    // so both are set before the script is converted and run. When functions is
                    // None, SetDocumentFunctions is not called at all.
                    if (functions != DocumentFunction.None)
                    {
                        PluginService.SetDocumentFunctions(functions);
                    }
                    PluginService.FormDocument = _formDocument;
                    bool isOldScript;
                    // The task's inner text is passed untrimmed. Unlike the value-changing method,
                    // no target control is given.
                    string convertedScript = PluginService.CheangeOriginalScriptToResultScript(_formDocument, taskNode.InnerText, out isOldScript);
                    // The flag pair true, false matches the page and control flags passed to
                    // DoAction above.
                    PluginService.RunDynamicPropertyScript(convertedScript, true, false);
                }
            }
            // True means the tasks were processed. It does not report whether any condition held
            // or any action ran.
            return true;
        }

        /// <summary>
        /// 属性値変換の指示書に従い、項目、画面某種属性を変え
        /// </summary>
        /// <param name="changeControlsValueByCondition"></param>
        /// <param name="usePageChangeProperty"></param>
        /// <param name="useChangedForm"></param>
        public void ChangePropertyValueByCondition(string changeControlsValueByCondition, bool usePageChangeProperty = true,
            ControlBase targetControl = null, DocumentFunction functions = DocumentFunction.None, bool useChangedForm = true)
        {
            // Uses the same pipeline as ChangePropertyHiddenTargetPageByCondition, with three
            // differences. A setting that fails to parse raises a UserException. Conditions run in
            // normal mode, so a missing control or property throws. Control actions are always
            // applied, while page actions depend on usePageChangeProperty. An action without a
            // usable = stops processing without an error.
            string correctChangeProperty = changeControlsValueByCondition;

            foreach (string keyword in _replaceKeyword)
            {
                correctChangeProperty = modifyTagKeyword(correctChangeProperty, keyword, "]");
            }


            correctChangeProperty = correctChangeProperty.Replace("'", "\"");
            var xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(correctChangeProperty);
            }
            catch (Exception ex)
            {
                // The parse error is kept as the inner exception.
                throw new UserException(Resources.msg_warn_base29, ex);
            }

            var tasks = xmlDoc.SelectNodes("tasks/task");
            if (tasks.Count == 0)
            {
                return;
            }
            foreach (XmlNode taskNode in tasks)
            {
                var task = taskNode as XmlElement;
                if (task == null)
                {
                    continue;
                }
                string scriptType = task.GetAttribute("type");
                if (string.IsNullOrEmpty(scriptType) || scriptType.Equals("xml"))
                {
                    if (IsControlOrForm && IsTempSaveDocumentState)
                    {
                        if (task.GetAttribute("enable-on-load-temp-save-file").Equals("False"))
                        {
                            continue;
                        }
                    }
                    var conditions = task.SelectNodes("conditions/condition");
                    if (conditions.Count == 0)
                    {
                        continue;
                    }
                    bool isDoFlag = true;
                    foreach (var elementBase in conditions)
                    {
                        var conditionNode = elementBase as XmlElement;
                        if (conditionNode == null)
                        {
                            continue;
                        }
                        var attWith = conditionNode.Attributes["with"];
                        string con = "AND";
                        if (attWith != null)
                        {
                            con = attWith.Value.ToUpper();
                        }
                        // In normal mode, GetControlPropValue throws a UserException when a
                        // well-formed side names a missing control, a missing property, or a
                        // property whose value is null.
                        bool isDo = CheckDoCondition(conditionNode.InnerText.Trim());
                        if (con == "AND")
                        {
                            isDoFlag = isDoFlag && isDo;
                        }
                        else if (con == "OR")
                        {
                            isDoFlag = isDoFlag || isDo;
                        }
                    }
                    if (isDoFlag)
                    {
                        var actions = task.SelectNodes("actions/action");
                        if (actions.Count != 0)
                        {
                            foreach (var node in actions)
                            {
                                var action = node as XmlElement;
                                // Custom dialog actions run whatever the flags are. Page actions
                                // run only when usePageChangeProperty is true.
                                if (!DoAction(action.InnerText.Trim(), usePageChangeProperty, true, useChangedForm))
                                {
                                    return;
                                }
                            }
                        }

                    }
                }
                else if (scriptType.Equals("script"))
                {
                    if (_formDocument == null  || _formDocument.Form == null )
                    {
                        continue;
                    }
                    if (IsControlOrForm && IsTempSaveDocumentState)
                    {
                        if (task.GetAttribute("enable-on-load-temp-save-file").Equals("False"))
                        {
                            continue;
                        }
                    }
                    if (functions != DocumentFunction.None)
                    {
                        PluginService.SetDocumentFunctions(functions);
                    }
                    PluginService.FormDocument = _formDocument;
                    bool isOldScript;
                    // targetControl is passed on to the script conversion, which the hidden-page
                    // variant never does.
                    string convertedScript = PluginService.CheangeOriginalScriptToResultScript(_formDocument, taskNode.InnerText, out isOldScript, targetControl);
                    // usePageChangeProperty and true mirror the flags this method passes to
                    // DoAction.
                    PluginService.RunDynamicPropertyScript(convertedScript, usePageChangeProperty, true);
                }

            }
        }

        /// <summary>
        /// Treats both sides as comma-separated lists. It returns true only when they have the same
        /// number of items and every right item appears among the left items; order is ignored and
        /// matching is case-sensitive. For example, left "A,B" with right "B,A" gives true, while
        /// right "A" gives false because the counts differ. Two empty strings each split into one
        /// empty item and give true.
        /// </summary>
        private bool CheckValueConditon(string rightString, string leftString)
        {
            IList<string> l_string = leftString.Split(',');
            IList<string> r_string = rightString.Split(',');
            bool result = false;
            for (int i = 0; i < r_string.Count; i++)
            {
                // Stops at the first right item missing from the left, leaving result false.
                if (!l_string.Contains(r_string[i]))
                    break;
                else
                {
                    // result is set only on the last right item, after all earlier items were
                    // found.
                    if (r_string.Count - 1 == i && l_string.Count == r_string.Count)
                        result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 条件をチェックする
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bool CheckDoCondition(string condition, bool IspageHiddenMode = false)
        {
            // == is tested before !=, so a condition containing both is split on ==. Text with
            // neither operator evaluates to false.
            string op = "";
            if (condition.Contains("=="))
            {
                op = "==";
            }
            else if (condition.Contains("!="))
            {
                op = "!=";
            }
            else
            {
                return false;
            }

            string[] result = StringEx.SplitString(condition, op);
            // Anything other than exactly two parts makes the condition false.
            if (result.Length != 2)
            {
                return false;
            }
            string conditionLeft = result[0].Trim();
            bool isControlValue = false;
            string leftString = string.Empty;
            // The tests run on a lowercased copy, so %PARAM.x% and %System.x% both qualify.
            // GetFieldValue lowercases the text again itself.
            if (Regex.IsMatch(conditionLeft.ToLower(), @"^%param\.(.*)%$") || Regex.IsMatch(conditionLeft.ToLower(), @"^%system\.(.*)%$"))
            {
                leftString = GetFieldValue(conditionLeft);
            }
            else
            {
                // A left side that is neither a field reference nor a resolvable control property
                // becomes an empty string. Unlike the right side, it is never taken as a literal.
                leftString = GetControlPropValue(conditionLeft, out isControlValue, IspageHiddenMode);
            }

            string conditionRight = result[1].Trim();

            isControlValue = false;
            string rightString = string.Empty;
            if (Regex.IsMatch(conditionRight.ToLower(), @"^%param\.(.*)%$") || Regex.IsMatch(conditionRight.ToLower(), @"^%system\.(.*)%$"))
            {
                rightString = GetFieldValue(conditionRight);
            }
            else
            {
                // The right side is tried as a control property first. Only when that fails is it
                // used as a literal with double quotes removed, so 'True' in the rule compares as
                // True. A bool property reads back through ToString as True or False, which
                // matters because the list comparison is case-sensitive.
                rightString = GetControlPropValue(conditionRight, out isControlValue, IspageHiddenMode);
                if (!isControlValue)
                {
                    rightString = conditionRight.Replace("\"", "");
                }
            }

            if (op.Equals("=="))
            {
                return CheckValueConditon(rightString, leftString);
            }
            else if (op.Equals("!="))
            {
                // != is the exact negation of the list match. For example, right "A" against left
                // "A,B" gives true here.
                return !CheckValueConditon(rightString, leftString);
            }
            return false;
        }

        private string GetParamFieldValue(string fieldInfo, out bool findIt)
        {
            var idArray = fieldInfo.Split('.');
            if (idArray.Length != 2)
            {
                findIt = false;
                return string.Empty;
            }
            string fieldType = idArray[0];
            string field = idArray[1];
            if (fieldType.Equals("param"))
            {
                FormElement form = null;
                if (_elementBase is FormElement)
                {
                    form = _elementBase as FormElement;
                }
                else
                {
                    form = ControlBase.GetForm(_elementBase);
                }
                bool t_findIt;
                string defaultValue;
                string result = form.GetParameterFieldValue(field, out t_findIt, out defaultValue);
                if (t_findIt)
                {
                    findIt = true;
                    return result;
                }
                else
                {
                    findIt = false;
                    return string.Empty;
                }
            }
            else
            {
                findIt = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// 通过[FORM.control.value]格式，返回控件属性值
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        private string GetControlPropValue(string controlDotProp, out bool findIt, bool IspageHiddenMode = false)
        {
            // Designer 2.0 and 2.5 expect three dot-separated parts, such as %control.txt1.Text%:
            // the first part is not checked, the id comes from the middle, and % is dropped from
            // the property name. Designer 1.0 expects two parts, such as txt1.Text. A wrong part
            // count returns an empty string with findIt false in either mode, and CheckDoCondition
            // then treats a right side as a literal.
            string[] controlIdArray = controlDotProp.Split('.');
            ControlBase ctrl = null;
            string propertyName = string.Empty;
            if (_formDocument.DesignerVersion == 2.0f || _formDocument.DesignerVersion == 2.5f)
            {
                if (controlIdArray.Length == 3)
                {
                    ctrl = FindControlById(controlIdArray[1]);
                    propertyName = controlIdArray[2].Replace("%", string.Empty);
                }
                else
                {
                    findIt = false;
                    return string.Empty;
                }

            }
            else if (_formDocument.DesignerVersion == 1.0f)
            {
                if (controlIdArray.Length == 2)
                {
                    ctrl = FindControlById(controlIdArray[0]);
                    propertyName = controlIdArray[1];
                }
                else
                {
                    findIt = false;
                    return string.Empty;
                }
            }
            if (ctrl == null)
            {
                findIt = false;
                // Outside hidden-page mode, a well-formed reference to an unknown control is
                // reported as a rule error, quoting the full reference text.
                if (!IspageHiddenMode)
                {
                    throw new UserException(string.Format(Resources.msg_warn_base28, Resources.dynamic_changed_msg2, controlDotProp));
                }
                return string.Empty;
            }
            // Type.GetProperty matches the public property name case-sensitively, so the rule must
            // spell it exactly as declared.
            PropertyInfo propInfo = ctrl.GetType().GetProperty(propertyName);
            if (propInfo == null)
            {
                findIt = false;
                if (!IspageHiddenMode)
                {
                    throw new UserException(string.Format(Resources.msg_warn_base28, Resources.dynamic_changed_msg2, controlDotProp));
                }
                return string.Empty;
            }

            object result = propInfo.GetValue(ctrl, null);
            findIt = true;

            // findIt is already true when the value is null. In hidden-page mode the caller
            // therefore treats the empty string as the control's value, not as a literal.
            if (result == null)
            {
                if (!IspageHiddenMode)
                {
                    throw new UserException(string.Format(Resources.msg_warn_base28, Resources.dynamic_changed_msg2, controlDotProp));
                }
                return string.Empty;
            }
            return result.ToString();
        }

        /// <summary>
        /// 根据Column标识，得到CustomDialog对象。
        /// </summary>
        /// <param name="customDialogId"></param>
        /// <returns></returns>
        private CustomDialog FindCustomDialogId(string customDialogId)
        {
            // The element itself, when it is an ExternalGroup, or else an enclosing ExternalGroup,
            // takes priority, and that group's CustomDialogs are searched; otherwise the form's
            // dialogs are used. The first dialog whose Id equals the requested id, compared
            // case-sensitively, is returned. The result is null when no dialog matches or there is
            // no dialog collection.
            FormElement form = null;
            ZalraRia.eForm.Base.Controls.ExternalGroup externalGroup = null;
            CustomDialogs customDialogs = null;
            if (_elementBase is ZalraRia.eForm.Base.Controls.ExternalGroup)
            {
                externalGroup = _elementBase as ZalraRia.eForm.Base.Controls.ExternalGroup;
            }
            else
            {
                externalGroup = ControlBase.GetExternalGroup(_elementBase);
            }
            if (externalGroup == null)
            {
                if (_elementBase is FormElement)
                {
                    form = _elementBase as FormElement;
                }
                else
                {
                    form = ControlBase.GetForm(_elementBase);
                }
                customDialogs = form.GetCustomDialogs();
            }
            else
            {
                customDialogs = externalGroup.CustomDialogs;
            }
            if (customDialogs != null)
            {
                foreach (CustomDialog dialog in customDialogs.CustomDialogList)
                {
                    if (dialog.Id.Equals(customDialogId))
                    {
                        return dialog;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// 根据控件标识，得到Control对象。
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        private ControlBase FindControlById(string controlId)
        {
            // Resolves ids in the same scope order as FindCustomDialogId: the current or enclosing
            // ExternalGroup first, then the form.
            FormElement form = null;
            ZalraRia.eForm.Base.Controls.ExternalGroup externalGroup = null;
            if (_elementBase is ZalraRia.eForm.Base.Controls.ExternalGroup)
            {
                externalGroup = _elementBase as ZalraRia.eForm.Base.Controls.ExternalGroup;
            }
            else
            {
                externalGroup = ControlBase.GetExternalGroup(_elementBase);
            }
            if (externalGroup == null)
            {
                if (_elementBase is FormElement)
                {
                    form = _elementBase as FormElement;
                }
                else
                {
                    form = ControlBase.GetForm(_elementBase);
                }
                return form.FindControlById(controlId);
            }
            else
            {
                return externalGroup.FindControlById(controlId);
            }
        }

        /// <summary>
        /// 动作指示书，分解成属性名和属性值。在工具栏上是Action=PageHidden。
        /// 软件通过反射机制把控件属性设为目标值，”Id.Property=Value“形式。
        /// </summary>
        /// <param name="changeControlPropStatement"></param>
        /// <returns></returns>
        private bool CheckHiddenPage(string actionCommand, out string page, out bool resultPage)
        {
            page = string.Empty;
            resultPage = false;

            string[] pair = actionCommand.Split('=');
            if (pair.Length < 1)
            {
                return false;
            }
            if (pair.Length > 2)
            {
                string contactString = string.Join("=", pair);
                pair[1] = contactString.Replace(pair[0] + "=", "");
            }
            string pageDotSub = pair[0].Trim();
            string propValue = pair[1].Trim();
            //兼容1.0的动作指示书格式
            propValue = propValue.Replace("\"", "");

            if (_formDocument.DesignerVersion == 2.0f || _formDocument.DesignerVersion == 2.5f)
            {
                if (Regex.IsMatch(pageDotSub.ToLower(), @"^%page\.(.*).pagehidden%"))
                {
                    if (string.Equals(propValue.ToLower(), "true"))
                    {
                        page = GetPageIdInPageIdentity(pageDotSub);
                        resultPage = true;
                        return true;
                    }
                    else if (string.Equals(propValue.ToLower(), "false"))
                    {
                        page = GetPageIdInPageIdentity(pageDotSub);
                        resultPage = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            else if (_formDocument.DesignerVersion == 1.0f)
            {
                if (Regex.IsMatch(pageDotSub.ToLower(), @"^page\[[0-9,]+\].pagehidden"))
                {
                    if (string.Equals(propValue.ToLower(), "true"))
                    {
                        page = GetPageIndexInPageIdentity(pageDotSub);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 动作指示书，分解成属性名和属性值。
        /// 软件通过反射机制把控件属性设为目标值，”Id.Property=Value“形式。
        /// </summary>
        /// <param name="changeControlPropStatement"></param>
        /// <param name="usePageChangeProperty"></param>
        /// <param name="useControlChangeProperty"></param>
        /// <param name="useChangedForm"></param>
        /// <returns></returns>
        private bool DoAction(string actionCommand, bool usePageChangeProperty = true, bool useControlChangeProperty = true, bool useChangedForm = true)
        {
            // Splits at the first = only, so the value may itself contain =. For
            // %control.txt1.Text%=a=b, the target is %control.txt1.Text% and the value is a=b. No
            // = at all, or = as the first character, returns false; this is the only false result,
            // and failed setters throw instead.
            int index = actionCommand.IndexOf('=');
            if (index < 1)
            {
                return false;
            }
            string pageDotSub = actionCommand.Substring(0, index);
            string propValue = actionCommand.Substring(index + 1, actionCommand.Length - (index + 1));
            string t_pageDotSub = pageDotSub.Trim();
            string t_propValue = propValue.Trim();
            //兼容1.0的动作指示书格式
            t_propValue = t_propValue.Replace("\"", "");
            // Page targets are matched by prefix in either designer syntax, %page.… or page[n].
            // When usePageChangeProperty is false they are skipped, and the action still counts as
            // done.
            if (Regex.IsMatch(t_pageDotSub.ToLower(), @"^%page\.(.*)%") || Regex.IsMatch(t_pageDotSub.ToLower(), @"^page\[[0-9,]+\]"))
            {
                if (usePageChangeProperty)
                {
                    if (!SetPagePropValue(t_pageDotSub, t_propValue, useChangedForm))
                    {
                        throw new UserException(
                            string.Format(Resources.msg_warn_base28, Resources.dynamic_changed_msg1, t_pageDotSub));
                    }
                }
            }
            else if (Regex.IsMatch(t_pageDotSub.ToLower(), @"^%customdialog\.(.*)%"))
            {
                // Custom dialog targets are applied whatever flags the caller passed.
                if (!SetCustomDialogPropValue(t_pageDotSub, t_propValue))
                {
                    throw new UserException(
                        string.Format(Resources.msg_warn_base28, Resources.dynamic_changed_msg1, t_pageDotSub));
                }
            }

            else if (useControlChangeProperty)
            {
                // Anything that is neither a page nor a custom dialog is taken as a control
                // reference. It is ignored when useControlChangeProperty is false.
                if (!SetControlPropValue(t_pageDotSub, t_propValue, useChangedForm))
                {
                    throw new UserException(
                        string.Format(Resources.msg_warn_base28, Resources.dynamic_changed_msg1, t_pageDotSub));
                }
            }
            return true;

        }

        /// <summary>
        /// 通过page[index]格式，返回page的序号
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        private string GetPageIndexInPageIdentity(string controlDotProp)
        {
            string[] controlIdArray = controlDotProp.Split('.');

            if (controlIdArray.Length != 2)
            {
                return string.Empty;
            }
            string formIdentifier = controlIdArray[0].ToLower().Replace(" ", string.Empty).Replace("\t", string.Empty).Replace("page[", string.Empty);
            formIdentifier = formIdentifier.Replace("]", string.Empty);
            int pageIndex = -1;
            if (!int.TryParse(formIdentifier, out pageIndex))
            {
                return string.Empty;
            }
            return formIdentifier;
        }

        /// <summary>
        /// 通过page[id]格式，返回page的Id
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        private string GetPageIdInPageIdentity(string controlDotProp)
        {
            string[] controlIdArray = controlDotProp.Split('.');

            if (controlIdArray.Length != 3)
            {
                return string.Empty;
            }
            return controlIdArray[1];
        }

        /// <summary>
        /// Finds the page by exact Id in the form's body page list. A null form or an unknown id
        /// gives null.
        /// </summary>
        private Page GetPage(FormElement formElement, string id)
        {
            if (formElement != null)
            {
                foreach (Page page in formElement.Body.PageList)
                {
                    if (page.Id.Equals(id))
                    {
                        return page;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 設定帳票窗体属性
        /// </summary>
        /// <param name="customDialoglDotProp"></param>
        /// <param name="setValue"></param>
        /// <returns></returns>
        private bool SetCustomDialogPropValue(string customDialoglDotProp, string setValue)
        {
            // Only the three-part form %customdialog.id.Property% is accepted: for example,
            // %customdialog.dlg1.Width% gives dialog dlg1 and property Width once % is removed.
            // Unlike the page and control setters, the value is used literally. %param.%,
            // %system.% and control references are not resolved here, and nothing is recorded in
            // ChangedControls.
            string[] formIdentifierArray = customDialoglDotProp.Split('.');
            CustomDialog customDialog = null;
            string propertyName = string.Empty;
            if (formIdentifierArray.Length == 3)
            {
                if (string.IsNullOrEmpty(formIdentifierArray[1]))
                {
                    return false;
                }
                customDialog = FindCustomDialogId(formIdentifierArray[1]);
                if (customDialog == null)
                {
                    return false;
                }
                propertyName = formIdentifierArray[2].Replace("%", string.Empty);
            }
            else
            {
                return false;
            }
            PropertyInfo propInfo = customDialog.GetType().GetProperty(propertyName);
            if (propInfo == null)
            {
                return false;
            }
            object realSetValue = null;
            // Rules write Size, Point and Color values in square brackets. These are turned into
            // braces before TypeParseUtility parses them, so [100,50] becomes {100,50}.
            if (propInfo.PropertyType == typeof(Size) || propInfo.PropertyType == typeof(Point) || propInfo.PropertyType == typeof(Color))
            {
                string t_setValue = setValue.Replace("[", "{").Replace("]", "}");
                realSetValue = TypeParseUtility.DynamicParse(propInfo.PropertyType, t_setValue);
            }
            else
            {
                // Other types go through Convert.ChangeType with the current culture. Text that
                // does not convert, such as abc for an int property, throws FormatException, which
                // propagates out through DoAction.
                realSetValue = Convert.ChangeType(setValue, propInfo.PropertyType);
            }
            propInfo.SetValue(customDialog, realSetValue, null);
            return true;
        }

        /// <summary>
        /// 设定page控件属性
        /// </summary>
        /// <param name="customDialoglDotProp"></param>
        /// <param name="setValue"></param>
        /// <returns></returns>
        private bool SetPagePropValue(string controlDotProp, string setValue, bool useChangedForm)
        {
            // Designer 2.0 and 2.5 address a page by id, as in %page.p1.PageHidden%. Designer 1.0
            // addresses it by 1-based position, so page[2].PageHidden is the second entry of
            // Body.PageList. Any other designer version leaves propInfo null, and the call returns
            // false.
            string[] formIdentifierArray = controlDotProp.Split('.');
            PropertyInfo propInfo = null;
            Page page = null;
            if (_formDocument.DesignerVersion == 2.0f || _formDocument.DesignerVersion == 2.5f)
            {
                if (formIdentifierArray.Length == 3)
                {
                    string formIdentifier = formIdentifierArray[1];
                    if (string.IsNullOrEmpty(formIdentifier))
                    {
                        return false;
                    }
                    FormElement form = null;
                    if (_elementBase is FormElement)
                    {
                        form = _elementBase as FormElement;
                    }
                    else
                    {
                        form = ControlBase.GetForm(_elementBase);
                    }
                    page = GetPage(form, formIdentifier);
                    if (page == null)
                    {
                        return false;
                    }
                    string propertyName = formIdentifierArray[2].Replace("%", string.Empty);
                    propInfo = page.GetType().GetProperty(propertyName);
                }
                else
                {
                    return false;
                }
            }
            else if (_formDocument.DesignerVersion == 1.0f)
            {
                if (formIdentifierArray.Length == 2)
                {
                    string formIdentifier = formIdentifierArray[0].ToLower().Replace(" ", string.Empty).Replace("\t", string.Empty).Replace("page[", string.Empty).Replace("]", string.Empty);
                    int pageIndex = -1;
                    if (!int.TryParse(formIdentifier, out pageIndex))
                    {
                        return false;
                    }
                    if (pageIndex < 0)
                    {
                        return false;
                    }
                    FormElement form = null;
                    if (_elementBase is FormElement)
                    {
                        form = _elementBase as FormElement;
                    }
                    else
                    {
                        form = ControlBase.GetForm(_elementBase);
                    }
                    // pageIndex equal to the count is allowed and means the last page, because the
                    // list index used is pageIndex - 1.
                    if (form.Body.PageList.Count < pageIndex)
                    {
                        return false;
                    }
                    page = form.Body.PageList[pageIndex - 1];
                    if (page == null)
                    {
                        return false;
                    }
                    propInfo = page.GetType().GetProperty(formIdentifierArray[1]);
                }
                else
                {
                    return false;
                }
            }
            if (propInfo == null)
            {
                return false;
            }
            //处理可能的一些变量值,比如 (%param.id%)等
            if (Regex.IsMatch(setValue.ToLower(), @"^%param\.(.*)%$") || Regex.IsMatch(setValue.ToLower(), @"^%system\.(.*)%$"))
            {
                //处理%param.id%形式
                setValue = GetFieldValue(setValue);
            }
            else
            {
                // A value that is not a field reference is first tried as a control property
                // reference, such as %control.txt1.Text%, and then copies that control's current
                // value. Only when no control property is found is it used as a literal with
                // double quotes removed.
                bool findIt;
                //处理%txt1.text%形式
                string result = GetControlPropertyValue(setValue, out findIt);
                if (findIt)
                {
                    setValue = result;
                }
                else
                {
                    setValue = setValue.Replace("\"", string.Empty);
                }
            }

            // Conversion follows the same rules as SetCustomDialogPropValue: bracketed Size, Point
            // and Color values are parsed, and everything else goes through Convert.ChangeType.
            object realSetValue = null;
            if (propInfo.PropertyType == typeof(Size) || propInfo.PropertyType == typeof(Point) || propInfo.PropertyType == typeof(Color))
            {
                string t_setValue = setValue.Replace("[", "{").Replace("]", "}");
                realSetValue = TypeParseUtility.DynamicParse(propInfo.PropertyType, t_setValue);
            }
            else
            {
                realSetValue = Convert.ChangeType(setValue, propInfo.PropertyType);
            }
            propInfo.SetValue(page, realSetValue, null);
            //保存在ChangedForm中
            string attributeName = string.Empty;
            // The change is recorded in ChangedControls under the property's AttributeName, using
            // the resolved string rather than the converted object. Properties without that
            // attribute, and calls with useChangedForm false, are not recorded.
            object[] attributes = propInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true);
            if (attributes.Length > 0)
            {
                attributeName = ((AttributeNameAttribute)attributes[0]).AttributeName;
            }
            if (!string.IsNullOrEmpty(attributeName) & useChangedForm)
            {
                ChangedControls.Add(page, attributeName, setValue);
            }
            // For PageHidden, besides the property itself, the page's order entry is updated in
            // the PageManager and the page view is moved so the page the user was viewing stays in
            // view.
            if (propInfo.Name.Equals("PageHidden"))
            {
                bool t_pagehidden = (bool)realSetValue;
                if (_formDocument == null)
                {
                    return false;
                }
                FormDocument formDocument = null;
                // A sub-document defers to its MainFormDocument, and that document's form owns the
                // page order.
                if (_formDocument.MainFormDocument == null)
                {
                    formDocument = _formDocument;
                }
                else
                {
                    formDocument = _formDocument.MainFormDocument;
                }
                if (formDocument.Form.PageManager == null)
                {
                    return false;
                }
                // 他のPageは、表示している場合、そのPageのIndexを記憶しておく
                string currentShowPageId = string.Empty;
                // The shown page's id is captured before renumbering, because its index can change
                // once pages are hidden or shown.
                if (_pageViewBase != null)
                {
                    currentShowPageId = formDocument.Form.PageManager.GetPageId(_pageViewBase.CurrentPageIndex);
                }
                else
                {
                    if (formDocument.Form.GetHostControl() is PageViewBase pageViewBase)
                    {
                        currentShowPageId = formDocument.Form.PageManager.GetPageId(pageViewBase.CurrentPageIndex);
                    }
                }
                // PageNumber -1 marks the page hidden and 1 marks it shown. RenumberOrderPage is
                // then called so the order takes these marks into account.
                var orderPage = formDocument.Form.PageManager.GetOrderPage(page.Id);
                if (orderPage != null)
                {
                    if (t_pagehidden)
                    {
                        orderPage.PageNumber = -1;
                    }
                    else
                    {
                        orderPage.PageNumber = 1;
                    }
                    formDocument.Form.PageManager.RenumberOrderPage();

                    // Pageの表示順番が変わったので、現在見えているPageのIndexを修正する
                    int newIndex = -1;
                    if (!string.IsNullOrEmpty(currentShowPageId))
                    {
                        // GetOrderPageIndex is converted to a view index by subtracting 1: a shown
                        // page now at order index 3 becomes CurrentPageIndex 2. When no page id
                        // was captured, newIndex stays -1 and the view's own CurrentPageIndex is
                        // not changed.
                        newIndex = formDocument.Form.PageManager.GetOrderPageIndex(currentShowPageId) - 1;
                    }
                    if (_pageViewBase != null)
                    {
                        if (newIndex != -1)
                        {
                            _pageViewBase.CurrentPageIndex = newIndex;
                        }

                        // When an OriginalView exists, its index is set and it fires the paging
                        // update. Otherwise this view fires the update itself.
                        if (_pageViewBase.OriginalView != null)
                        {
                            _pageViewBase.OriginalView.CurrentPageIndex = newIndex;
                            _pageViewBase.OriginalView.FireUIUpdateOnPaging();
                        }
                        else
                        {
                            _pageViewBase.FireUIUpdateOnPaging();
                        }
                    }
                    else
                    {
                        // When no host was passed to the constructor, the form's own host control
                        // is used if it is a PageViewBase, with the same steps.
                        if (formDocument.Form.GetHostControl() is PageViewBase pageViewBase)
                        {
                            if (newIndex != -1)
                            {
                                pageViewBase.CurrentPageIndex = newIndex;
                            }

                            if (pageViewBase.OriginalView != null)
                            {
                                pageViewBase.OriginalView.CurrentPageIndex = newIndex;
                                pageViewBase.OriginalView.FireUIUpdateOnPaging();
                            }
                            else
                            {
                                pageViewBase.FireUIUpdateOnPaging();
                            }
                        }
                    }
                }
            }

            if (page != null)
            {
                FormDocument formDocument = null;
                if (_formDocument.MainFormDocument == null)
                {
                    formDocument = _formDocument;
                }
                else
                {
                    formDocument = _formDocument.MainFormDocument;
                }

                // Runs after any page property change, not only PageHidden. The page count comes
                // from GetDesignerPageCount on the main document's PageManager.
                int pageCount = formDocument.Form.PageManager.GetDesignerPageCount();
                for (int i = 0; i < pageCount; i++)
                {
                    var subPage = formDocument.Form.PageManager.GetAllDocumentPage(i);
                    // PageViewの参照が設定されていない場合、ここで設定する。
                    if (subPage.GetPageViewRef() == null)
                    {
                        subPage.SetPageViewRef(_pageViewBase);
                    }
                    // 動的制御でPageの状態修正したら、他のPageの状態も紙の入力FocusのVisibleとTabIndexは正しくなかったので、ここで再度アップデートする
                    subPage.InitializeInputSeqControls(true);
                }
            }


            return true;
        }

        /// <summary>
        /// 设定control控件属性
        /// 如果控件在表头或表脚里使用的话，所有的Section共用一个控件
        /// </summary>
        /// <param name="controlDotProp"></param>
        /// <param name="setValue"></param>
        /// <returns></returns>
        private bool SetControlPropValue(string controlDotProp, string setValue, bool useChangedForm)
        {
            // Parses the target the same way as GetControlPropValue, but a missing control or
            // property returns false, which DoAction turns into a UserException. The property is
            // looked up once on the resolved control's type and then applied to every instance
            // returned by GetCloneControls.
            string[] controlIdArray = controlDotProp.Split('.');
            ControlBase ctrl = null;
            string propertyName = string.Empty;
            if (_formDocument.DesignerVersion == 2.0f || _formDocument.DesignerVersion == 2.5f)
            {
                if (controlIdArray.Length == 3)
                {
                    ctrl = FindControlById(controlIdArray[1]);
                    if (ctrl == null)
                    {
                        return false;
                    }
                    propertyName = controlIdArray[2].Replace("%", string.Empty);
                }
                else
                {
                    return false;
                }

            }
            else if (_formDocument.DesignerVersion == 1.0f)
            {
                if (controlIdArray.Length == 2)
                {
                    ctrl = FindControlById(controlIdArray[0]);
                    if (ctrl == null)
                    {
                        return false;
                    }
                    propertyName = controlIdArray[1];
                }
                else
                {
                    return false;
                }
            }
            PropertyInfo propInfo = ctrl.GetType().GetProperty(propertyName);
            if (propInfo == null)
            {
                return false;
            }
            // Header, footer and background copies are separate instances sharing the id, so each
            // one gets the value. The original comes first in the list.
            var op = GetCloneControls(ctrl);

            foreach (ControlBase c in op)
            {
                SetControlPropValueImple(setValue, c, propInfo, useChangedForm);
            }

            // 此处的实现代码和页面隐藏的动作原理相同
            // PageHide的话，立即更新页面活性以及Focus的TabIndex和Visible属性，此处同样的问题需要解决。
            if (propertyName.Equals("Visible"))
            {
                // Only the exact name Visible triggers the refresh, and only the resolved
                // control's own page is refreshed.
                Page currentPage = ControlBase.GetPage(ctrl);
                currentPage?.InitializeInputSeqControls(true);
            }
            return true;
        }
        /// <summary>
        /// 得到当前控件所有对应的控件实例（表头或表脚里的控件有多个）
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private List<ControlBase> GetCloneControls(ControlBase control)
        {
            // The list starts with the control itself. Its section is found by walking up the
            // parents; for a control outside a Background, Header or Footer, or with no section at
            // all, only the control is returned.
            List<ControlBase> result = new List<ControlBase>();
            result.Add(control);
            SectionElementBase section = GetSectionElement(control);
            // Background copies are searched on each page's RenderingBackground, through
            // Body.PageList only.
            if (section is Background background)
            {
                var form = background.ParentElement as FormElement;
                if (form != null)
                {
                    foreach (Page p in form.Body.PageList)
                    {
                        if (p.RenderingBackground != null)
                        {
                            var control_t = FindControlByIdInSection(control.Id, p.RenderingBackground);
                            if (control_t != null)
                            {
                                result.Add(control_t);
                            }
                        }
                    }
                }

            }
            if (section is Header header)
            {
                var form = header.ParentElement as FormElement;
                if (form != null)
                {
                    // Header copies come from Body.PageList when the form has no PageManager.
                    // Otherwise they come from every document page the PageManager lists, skipping
                    // null entries. Footers follow the same rule below.
                    if (form.PageManager == null)
                    {
                        foreach (Page p in form.Body.PageList)
                        {
                            if (p.RenderingHeader != null)
                            {
                                var control_t = FindControlByIdInSection(control.Id, p.RenderingHeader);
                                if (control_t != null)
                                {
                                    result.Add(control_t);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < form.PageManager.GetPageCount(); j++)
                        {
                            var p = form.PageManager.GetAllDocumentPage(j);
                            if (p == null)
                            {
                                continue;
                            }
                            if (p.RenderingHeader != null)
                            {
                                var control_t = FindControlByIdInSection(control.Id, p.RenderingHeader);
                                if (control_t != null)
                                {
                                    result.Add(control_t);
                                }
                            }
                        }
                    }
                }
            }
            if (section is Footer footer)
            {
                var form = footer.ParentElement as FormElement;
                if (form != null)
                {
                    if (form.PageManager == null)
                    {
                        foreach (Page p in form.Body.PageList)
                        {
                            if (p.RenderingFooter != null)
                            {
                                var control_t = FindControlByIdInSection(control.Id, p.RenderingFooter);
                                if (control_t != null)
                                {
                                    result.Add(control_t);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < form.PageManager.GetPageCount(); j++)
                        {
                            var p = form.PageManager.GetAllDocumentPage(j);
                            if (p == null)
                            {
                                continue;
                            }
                            if (p.RenderingFooter != null)
                            {
                                var control_t = FindControlByIdInSection(control.Id, p.RenderingFooter);
                                if (control_t != null)
                                {
                                    result.Add(control_t);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 根据控件标识，得到Control对象。
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        private ControlBase FindControlByIdInSection(string controlId, SectionElementBase section)
        {
            // Within a form, the search is limited to the given section's ControlList, and that is
            // what finds the per-page copy. Inside an ExternalGroup, the section is ignored and
            // the group-wide lookup is used.
            FormElement form = null;
            ZalraRia.eForm.Base.Controls.ExternalGroup externalGroup = null;
            if (_elementBase is ZalraRia.eForm.Base.Controls.ExternalGroup)
            {
                externalGroup = _elementBase as ZalraRia.eForm.Base.Controls.ExternalGroup;
            }
            else
            {
                externalGroup = ControlBase.GetExternalGroup(_elementBase);
            }
            if (externalGroup == null)
            {
                if (_elementBase is FormElement)
                {
                    form = _elementBase as FormElement;
                }
                else
                {
                    form = ControlBase.GetForm(_elementBase);
                }
                return form.FindControlById(controlId, section.ControlList);
            }
            else
            {
                return externalGroup.FindControlById(controlId);
            }
        }

        /// <summary>
        /// 根据当前控件，查询到控件所在的section对象。
        /// 在section的上下文范围内，FormDocument和Form包含关系是公认的。
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private SectionElementBase GetSectionElement(DocumentElementBase element)
        {

            // Recursive walk up the tree: returns the element itself when it is a section,
            // otherwise its nearest section ancestor, or null at the top.
            if (element is SectionElementBase)
            {
                return element as SectionElementBase;
            }
            else
            {
                if (element.ParentElement == null)
                {
                    return null;
                }
                else
                {
                    return GetSectionElement(element.ParentElement);
                }
            }
        }

        /// <summary>
        /// 设定control控件属性的具体内容
        /// </summary>
        /// <param name="setValue"></param>
        /// <param name="control"></param>
        /// <param name="propertyInfo"></param>
        private void SetControlPropValueImple(string setValue, ControlBase control, PropertyInfo propertyInfo, bool useChangedForm)
        {
            // The flag is raised for the whole assignment and lowered at the end, after
            // DoChangeControlsValueByScript.
            control.IsDynamicChangePropertiesSettingMode = true;
            // Before a Format value is set, InlineLabel and InlineTextEdit controls, matched by
            // their ControlType text, are switched to FormattingType.Custom.
            if (propertyInfo.Name.Equals("Format"))
            {
                if (control.ControlType.Equals("InlineLabel"))
                {
                    (control as InlineLabel).FormattingType = FormattingType.Custom;
                }
                else if (control.ControlType.Equals("InlineTextEdit"))
                {
                    (control as InlineTextEdit).FormattingType = FormattingType.Custom;
                }
            }
            if (Regex.IsMatch(setValue.ToLower(), @"^%param\.(.*)%$") || Regex.IsMatch(setValue.ToLower(), @"^%system\.(.*)%$"))
            {
                //处理%param.id%形式
                setValue = GetFieldValue(setValue);
                // A control implementing ISystemField that receives a param or system value has
                // its SystemField set to SystemFieldType.None.
                if (control is ISystemField)
                {
                    ((ISystemField)control).SystemField = SystemFieldType.None;
                }
            }
            else
            {
                // Resolved the same way as in SetPagePropValue: first as a control property
                // reference, then as a literal with double quotes removed.
                bool findIt;
                //处理%txt1.text%形式
                string result = GetControlPropertyValue(setValue, out findIt);
                if (findIt)
                {
                    setValue = result;
                }
                else
                {
                    setValue = setValue.Replace("\"", string.Empty);
                }
            }

            object realSetValue = null;
            // A conversion failure here throws before any of the Value handling or the reflected
            // assignment runs.
            if (propertyInfo.PropertyType == typeof(Size) || propertyInfo.PropertyType == typeof(Point) || propertyInfo.PropertyType == typeof(Color))
            {
                string t_setValue = setValue.Replace("[", "{").Replace("]", "}");
                realSetValue = TypeParseUtility.DynamicParse(propertyInfo.PropertyType, t_setValue);
            }
            else
            {
                realSetValue = Convert.ChangeType(setValue, propertyInfo.PropertyType);

            }

            // 基準日等の場合、項目属性の値は動的制御により自動計算しないため、設定した値を取得するようにする。
            if (control is IContainsValue && propertyInfo.Name.Equals("Value"))
            {
                ((IContainsValue)control).SetValueFromField(setValue, false, false);

                // Value設定された場合には、Value自動計算OFFするように
                control.IsProtectingUserEntryValue = true;

                // For a Value change, the value reaches the control twice: through
                // SetValueFromField above, with the resolved text, and through the reflected
                // assignment below, with the converted object. When the control is hosted in a
                // PageViewBase, IsInitializePageView is set on that view.
                var containerBase = control.GetHostControl();
                if (containerBase != null)
                {
                    PageViewBase pageViewBase = containerBase as PageViewBase;
                    if (pageViewBase != null)
                    {
                        pageViewBase.IsInitializePageView = true;
                    }
                }

                // When the control is bound to a non-empty ParameterField and
                // GlobalParameterValueSync is on, its Value as it stands after SetValueFromField
                // is synchronised to that global parameter.
                if (control is IParameterField)
                {
                    if (control is IContainsValue)
                    {
                        if (!string.IsNullOrEmpty(((IParameterField)control).ParameterField))
                        {
                            var c = control as IParameterField;
                            if (c.GlobalParameterValueSync)
                            {
                                control.SynchronizeGlobalParameterValue(c.ParameterField, ((IContainsValue)control).Value);
                            }
                        }
                    }
                }
            }

            // The converted object is assigned by reflection after the Value-specific handling.
            propertyInfo.SetValue(control, realSetValue, null);

            //保存在ChangedForm中
            string attributeName = string.Empty;
            object[] attributes = propertyInfo.GetCustomAttributes(typeof(AttributeNameAttribute), true);
            if (attributes.Length > 0)
            {
                attributeName = ((AttributeNameAttribute)attributes[0]).AttributeName;
            }

            // 同セクションにあるControlいずれの値が変わったら、同じコントロールを値を変わる
            if (control.ContainsInRepeatSection())
            {
                // Controls in a repeat section pass the attribute name and resolved text on to the
                // other repeats. This runs even when the property has no AttributeName and
                // attributeName is empty.
                control.SetControlValueAllRepeateSection(attributeName, setValue);
            }

            // An execute-service value of exactly True, the text bool.ToString gives, is applied
            // but not recorded in ChangedControls. Any other value, including lowercase true, is
            // recorded.
            if (!string.IsNullOrEmpty(attributeName) & useChangedForm)
            {
                // execute-serviceを強制Trueは危険ないため、入力できるように
                if (!attributeName.Equals("execute-service") || !setValue.Equals(true.ToString()))
                {
                    ChangedControls.Add(control, attributeName, setValue);
                }
            }
            // Called once for each control instance, after its value is stored and recorded.
            control.DoChangeControlsValueByScript();
            control.IsDynamicChangePropertiesSettingMode = false;
        }

        /// <summary>
        /// 从类似[Document.Field.Field1]之类的文本中得到当前Document文档的Field１值。在工具栏的动作指示书中用到了这个格式。
        /// 软件通过反射机制把控件属性设为目标值，”Id.Property=Value“形式
        /// </summary>
        /// <param name="fieldIdentifier"></param>
        /// <returns></returns>
        private string GetFieldValue(string fieldIdentifier)
        {
            // The whole identifier is lowercased first. System names therefore match
            // case-insensitively, and parameter names reach the calculator in lowercase:
            // %PARAM.Dept% becomes dept.
            fieldIdentifier = fieldIdentifier.ToLower();

            if (Regex.IsMatch(fieldIdentifier, @"^%system\.(.*)%$"))
            {
                switch (fieldIdentifier)
                {
                    // nowdate is formatted here from the local clock as yyyy-MM-dd HH:mm:ss.
                    // nowdatefield and the other system names come from the field value
                    // calculator.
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
            // An unknown %system.x% name matches no case and also fails the param test, so it
            // yields an empty string.
            if (Regex.IsMatch(fieldIdentifier, @"^%param\.(.*)%$"))
            {
                bool findIt;
                // Every % is removed, then every occurrence of param., so %param.dept% becomes
                // dept. The findIt result is not passed back to callers.
                string fieldName = fieldIdentifier.Replace("%", string.Empty);
                fieldName = fieldName.Replace("param.",string.Empty);
                return _fieldValueCalculator.GetParameterFieldValue(fieldName, out findIt);
            }
            return string.Empty;

        }

        /// <summary>
        /// 通过[FORM.control.value]格式，返回控件属性值
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        private string GetControlPropertyValue(string controlDotPropStatement, out bool findIt)
        {
            // The non-throwing counterpart of GetControlPropValue, used for action values. A wrong
            // part count, an unknown control or an unknown property returns null with findIt
            // false, and callers then fall back to the literal. In designer 1.0, a decimal such as
            // 1.5 has two parts, so it is first looked up as control 1, property 5. A null
            // property value returns an empty string with findIt true, so the target is set to
            // empty rather than to the literal text.
            findIt = false;
            string[] controlIdArray = controlDotPropStatement.Split('.');
            ControlBase ctrl = null;
            string propertyName = string.Empty;
            if (_formDocument.DesignerVersion == 2.0f || _formDocument.DesignerVersion == 2.5f)
            {
                if (controlIdArray.Length == 3)
                {
                    ctrl = FindControlById(controlIdArray[1]);
                    if (ctrl == null)
                    {
                        return null;
                    }
                    propertyName = controlIdArray[2].Replace("%", string.Empty);
                }
                else
                {
                    return null;
                }
            }
            else if (_formDocument.DesignerVersion == 1.0f)
            {
                if (controlIdArray.Length == 2)
                {
                    ctrl = FindControlById(controlIdArray[0]);
                    if (ctrl == null)
                    {
                        return null;
                    }
                    propertyName = controlIdArray[1];
                }
                else
                {
                    return null;
                }
            }
            PropertyInfo propInfo = ctrl.GetType().GetProperty(propertyName);
            if (propInfo == null)
            {
                return null;
            }

            object result = propInfo.GetValue(ctrl, null);
            findIt = true;

            if (result == null)
            {
                return string.Empty;
            }
            return result.ToString();
        }

        /// <summary>
        /// 根据格式获取当前时间
        /// </summary>
        /// <returns>返回格式化以后的当前时间</returns>
        private string GetNowDate()
        {
            //获取当前时间
            DateTime dt = DateTime.Now;

            //默认值
            string format = "yyyy-MM-dd HH:mm:ss";

            //处理时间
            return dt.ToString(format);

        }
    }
}
