/*
 * Evaluates a save-error condition script against a form element and runs its actions. The script
 * uses bracket tags such as "[tasks]" and "[task]", which modifyTagKeyword rewrites into XML
 * before parsing. Each "tasks/task" is then handled by type. XML tasks fold their conditions left
 * to right with AND/OR, taking operand values from control properties, eForm page-template
 * functions or literals, and run their actions when the result is true. Script tasks go to
 * PluginService. The constructor resolves the FormDocument and FieldValueCalculator once, and
 * later lookups share them.
 */
using ZalraRia.eForm.Base.Controls;
using ZalraRia.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using ZalraRia.eForm.Base.Service;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.Utility;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Document
{
    public class SaveErrConditionDynamicChange
    {
        /// <summary>
        /// The element the conditions are evaluated for; control and parameter lookups start from
        /// it.
        /// </summary>
        private DocumentElementBase _elementBase;        
        /// <summary>
        /// Created only when a FormDocument is found.
        /// </summary>
        private FieldValueCalculator _fieldValueCalculator;
        private FormDocument _formDocument;
        private PageViewBase _pageViewBase;
        /// <summary>
        /// Set only when the element is a FormElement. Together with IsTempSaveDocumentState, it
        /// lets tasks marked enable-on-load-temp-save-file="False" be skipped.
        /// </summary>
        private bool IsControlOrForm = false;
        private bool IsTempSaveDocumentState = false;
        /// <summary>
        /// Tag prefixes rewritten from brackets to angle brackets. Each prefix is applied to the
        /// whole text, in list order, before parsing.
        /// </summary>
        private List<string> _replaceKeyword = new List<string>
        {
            "[tasks", "[/tasks", "[task", "[/task", "[conditions", "[/conditions","[condition", "[/condition",
            "[actions", "[/actions","[action", "[/action"
        };
        /// <summary>
        /// The host control is kept only if it is a PageViewBase.
        /// </summary>
        public SaveErrConditionDynamicChange(DocumentElementBase element, Control hostControl = null)
        {
            this._elementBase = element;
            this._pageViewBase = hostControl as PageViewBase;
            if (this._elementBase is FormElement)
                this.IsControlOrForm = true;

            this._formDocument = DocumentElementBase.GetFormDocument(this._elementBase, true);
            if (_formDocument != null)
            {
                if (this._formDocument.DocumentState == ValueTypes.DocumentStateType.TempSave)
                    this.IsTempSaveDocumentState = true;
                
                this._fieldValueCalculator = new FieldValueCalculator(_formDocument, false);
            }
        }

        /// <summary>
        /// Rewrites each tag that starts with keywordPrefix up to the next endSymbol outside ' or "
        /// quotes, so "[task type='xml']" becomes "&lt;task type='xml'&gt;"; brackets inside quotes
        /// are kept. If no endSymbol follows a prefix, the rest is kept unchanged.
        /// </summary>
        private string modifyTagKeyword(string xmlString, string keywordPrefix, string endSymbol)
        {
            string changedString = string.Empty;
            int nTagStartIndex = 0;
            int keywordStartIndex = -1;
            // The search always restarts at the beginning of the remaining text, because each
            // converted tag and the text before it have already been moved into changedString.
            while ((keywordStartIndex = xmlString.IndexOf(keywordPrefix, 0)) != -1)
            {
                // The last index of the remaining text, so the Substring below takes everything
                // after the converted tag.
                nTagStartIndex = xmlString.Length - 1;
                int keywordEndIndex = ChangeSaveErrorConditionDlg.findTagEnd(xmlString, endSymbol, keywordStartIndex + 1);
                if (keywordEndIndex == -1)
                    break;
                string frontString = xmlString.Substring(0, keywordStartIndex);
                // The length includes endSymbol, so the closing bracket is converted too. Example:
                // "a[task x]b" has the prefix at 1 and "]" at 8, so the tag is "[task x]" (8
                // characters), it becomes "<task x>", and "b" remains.
                string modifyString = xmlString.Substring(keywordStartIndex, keywordEndIndex - keywordStartIndex + endSymbol.Length);

                modifyString = ChangeSaveErrorConditionDlg.replaceOutsideQuotes(modifyString, '[', '<');
                modifyString = ChangeSaveErrorConditionDlg.replaceOutsideQuotes(modifyString, ']', '>');
                changedString += frontString;
                changedString += modifyString;
                xmlString = xmlString.Substring(keywordEndIndex + endSymbol.Length, nTagStartIndex - (keywordEndIndex + endSymbol.Length) + 1);                                
            }

            changedString += xmlString;
            return changedString;
        }

        public bool SaveErrorCondition(string saveErrorCondition, ControlBase targetControl = null)
        {
            // Empty input means there is nothing to check, so false is returned.
            if (string.IsNullOrEmpty(saveErrorCondition))
                return false;

            string changedSaveErrorCondition = saveErrorCondition;            
            foreach (string keyword in this._replaceKeyword)
            {
                changedSaveErrorCondition = modifyTagKeyword(changedSaveErrorCondition, keyword, "]");
            }
            // Every apostrophe becomes a double quote, including apostrophes inside attribute
            // values and text content, so single-quoted arguments reach DoAction in double-quoted
            // form.
            changedSaveErrorCondition = changedSaveErrorCondition.Replace("'", "\"");
            
            string strXmlText = changedSaveErrorCondition;
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.LoadXml(strXmlText);
            }
            catch (Exception e)
            {
                // Text that is still not well-formed XML is reported as a UserException that wraps
                // the parser's error.
                throw new UserException(eForm.Base.Properties.Resources.msg_warn_base29, e);
            }
            XmlNodeList taskNodes = doc.SelectNodes("tasks/task");
            // Text with no "tasks/task" nodes returns true here. Otherwise true comes only from an
            // action or a script.
            if (taskNodes.Count == 0) return true;
            foreach (XmlNode xn in taskNodes)
            {
                XmlElement xe = xn as XmlElement;
                if (xe != null)
                {
                    string type = xe.GetAttribute("type");
                    // A missing type or "xml" means declarative conditions and actions, "script"
                    // goes to the plugin, and any other type is ignored.
                    if (string.IsNullOrEmpty(type) || type.Equals("xml"))
                    {
                        // GetAttribute returns an empty string when the attribute is absent, so
                        // only an explicit, case-exact "False" skips the task.
                        if (IsControlOrForm && IsTempSaveDocumentState == true && xe.GetAttribute("enable-on-load-temp-save-file").Equals("False"))
                        {
                            continue;
                        }
                        XmlNodeList conditionNodes = xe.SelectNodes("conditions/condition");
                        if (conditionNodes.Count == 0) continue;
                        // The fold starts at true and applies each condition with its own "with"
                        // (default AND), without precedence. Example: false with AND, then true
                        // with OR, gives true&false=false, then false|true=true. Other "with"
                        // values leave the result unchanged.
                        bool resultValue = true;
                        foreach (XmlNode cn in conditionNodes)
                        {
                            XmlElement ce = cn as XmlElement;
                            if (ce != null)
                            {
                                XmlAttribute attrWith = ce.Attributes["with"];
                                String resultWith = "AND";
                                if (attrWith != null)
                                    resultWith = attrWith.Value.ToUpper();
                                bool retCond = this.CheckDoCondition(ce.InnerText.Trim());
                                if (resultWith == "AND")
                                {
                                    resultValue &= retCond;
                                }
                                else if (resultWith == "OR")
                                {
                                    resultValue |= retCond;
                                }
                            }
                        }

                        if (resultValue)
                        {
                            XmlNodeList actionNodes = xe.SelectNodes("actions/action");
                            if (actionNodes.Count != 0)
                            {
                                // The first action that returns true ends the whole call with
                                // true, and any remaining tasks are not evaluated.
                                foreach (XmlNode an in actionNodes)
                                {
                                    XmlElement ae = an as XmlElement;
                                    if (this.DoAction(ae.InnerText.Trim()))
                                        return true;
                                }
                            }
                        }
                    }
                    else if (type.Equals("script"))
                    {
                        if (this._formDocument != null && this._formDocument.Form != null)
                        {
                            // PluginService holds this state statically. Setting it on every call,
                            // including clearing CurrentEditExternalGroup when there is no target
                            // control, stops a previous call's values from carrying over.
                            PluginService.FormDocument = this._formDocument;                            
                            // 컨트롤의 값변경시 사용자 함수에서 해당 컨트롤의 값을 가져올 떄 사용                            
                            if (targetControl != null)
                                this._formDocument.CurrentEditExternalGroup = targetControl;
                            else
                                this._formDocument.CurrentEditExternalGroup = null;

                            // These flags choose which document functions the script may call.
                            PluginService.SetDocumentFunctions(DocumentFunction.ContainsPageTemplate
                                | DocumentFunction.ContainsPageTemplateCount
                                | DocumentFunction.ShowInstantMessage
                                | DocumentFunction.ShowDialogMessage
                                | DocumentFunction.ContainsPageTemplateAfterLoadingDocument
                                | DocumentFunction.ContainsPageTemplateCountAfterLoadingDocument);                            
                            
                            bool changedResult = false;
                            // The task's whole inner text is converted against this document and
                            // target control before it runs; a true result ends the call with
                            // true.
                            if (PluginService.RunningSaveConditionDynamicScript(PluginService.CheangeOriginalScriptToResultScript(this._formDocument, xn.InnerText, out changedResult, targetControl)))
                                return true;                            
                        }
                    }
                }
            }
            return false;
        }

        private bool CheckValueConditon(string rightString, string leftString)
        {
            // True only when both comma lists have equal counts and every item of rightString
            // appears in leftString; order is ignored. Example: "a,b" against "b,a" is true, and
            // "a" against "a,b" is false. Two empty strings both split to [""] and match.
            IList<string> leftValueList = leftString.Split(',');
            IList<string> rightValueList = rightString.Split(',');
            bool isOk = false;
            for (int i = 0; i < rightValueList.Count; i++)
            {
                if (!leftValueList.Contains(rightValueList[i]))
                    break;

                if (rightValueList.Count - 1 == i && leftValueList.Count == rightValueList.Count)
                    isOk = true;
            }
            return isOk;
        }

        private bool CheckValueInequalityCondition(string rightString, string leftString, out int result)
        {
            // result stays -1 and false is returned if either text is not a decimal. Otherwise
            // result compares rightString to leftString, so Bigger means rightString is larger.
            result = -1;
            decimal value;
            if (!decimal.TryParse(rightString, out value))
                return false;

            decimal temp;
            if (!decimal.TryParse(leftString, out temp))
                return false;

            if (value == temp)
                result = (int)DecimalEqualResultMode.Equal;
            else if (value > temp)
                result = (int)DecimalEqualResultMode.Bigger;
            else if (temp > value)
                result = (int)DecimalEqualResultMode.Smaller;

            return true;
        }

        private string GetLogicOperation(string condition)
        {
            // Two-character operators are tested before "<" and ">" so that "<=" is not read as
            // "<". A lone "=" matches nothing, and CheckDoCondition then returns false.
            string operation = string.Empty;
            if (condition.Contains("=="))
                operation = "==";
            else if (condition.Contains("!="))
                operation = "!=";
            else if (condition.Contains("<="))
                operation = "<=";
            else if (condition.Contains(">="))
                operation = ">=";
            else if (condition.Contains("<"))
                operation = "<";
            else if (condition.Contains(">"))
                operation = ">";

            return operation;
        }
        
        private bool CheckDoCondition(string condition, bool IspageHiddenMode = false)
        {
            // rightString receives the value of the left operand and leftString3 the value of the
            // right operand. Both pass through the same resolution: an eForm function, a control
            // property, or a literal.
            string operation = GetLogicOperation(condition);
            if (operation == string.Empty)
                return false;

            string[] content = StringEx.SplitString(condition, operation);
            // Any split other than exactly two parts makes the condition false.
            if (content.Length != 2)
                return false;

            string leftString = content[0].Trim();

            string rightString = string.Empty;
            bool findIt = false;
            // 왼쪽항 파악 및 검사
            if (System.Text.RegularExpressions.Regex.IsMatch(leftString.ToLower(),
                        @"^%eform\.(.*)%$"))
            {
                rightString = GetInnerFunctionResult(leftString);
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(leftString.ToLower(),
                        @"^%control\.(.*)%$"))
            {
                // When the control or property cannot be found, GetControlPropValue throws
                // UserException unless IspageHiddenMode is set.
                rightString = GetControlPropValue(leftString, out findIt, IspageHiddenMode);                
            }
            else
            {                
                // Quotes are removed and true/false are lowercased, so literals compare equal to
                // the "true"/"false" strings returned by CheckContainsPageTemplate.
                rightString = leftString.Replace("\"", "");
                if (rightString.ToLower() == "true" || rightString.ToLower() == "false")
                    rightString = rightString.ToLower();
            }

            findIt = false;

            string leftString2 = content[1].Trim();

            string leftString3 = string.Empty;
            // 오른쪽항 파악 및 검사
            if (System.Text.RegularExpressions.Regex.IsMatch(leftString2.ToLower(),
                        @"^%eform\.(.*)%$"))
            {
                leftString3 = GetInnerFunctionResult(leftString2);
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(leftString2.ToLower(),
                        @"^%control\.(.*)%$"))
            {
                leftString3 = GetControlPropValue(leftString2, out findIt, IspageHiddenMode);
                // When no value was found, the operand's own text without quotes is compared
                // instead.
                if(!findIt)
                    leftString3 = leftString2.Replace("\"", "");
            }
            else
            {                
                leftString3 = leftString2.Replace("\"", "");
                if (leftString3.ToLower() == "true" || leftString3.ToLower() == "false")
                    leftString3 = leftString3.ToLower();
            }

            // "==" and "!=" compare the operands as comma-separated sets; the other operators
            // compare them as decimals.
            if (operation.Equals("=="))
                return CheckValueConditon(leftString3, rightString);
            else if (operation.Equals("!="))
                return !CheckValueConditon(leftString3, rightString);
            else
            {
                // <= : "=" "<"
                // >= : "=" ">"
                int retValue = -1;
                // Bigger means the right operand is larger. Example: for "5 <= 7", 7 > 5 gives
                // Bigger; it is not Equal, but the operator contains "<", so the result is true. A
                // non-numeric operand gives false.
                if (CheckValueInequalityCondition(leftString3, rightString, out retValue))
                {
                    if (operation.Contains("="))
                    {
                        if (retValue == (int)DecimalEqualResultMode.Equal)
                            return true;
                    }

                    if (operation.Contains(">"))
                    {
                        if (retValue == (int)DecimalEqualResultMode.Smaller)
                            return true;
                    }

                    if (operation.Contains("<"))
                    {
                        if (retValue == (int)DecimalEqualResultMode.Bigger)
                            return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// The expected shape depends on DesignerVersion. Versions 2 and 2.5 expect three dot parts
        /// such as "%control.txtName.Text%", giving id "txtName" and property "Text" with '%'
        /// stripped. Version 1 expects "&lt;id&gt;.&lt;prop&gt;". The property is read by
        /// reflection using its exact public name, and the value is returned through ToString.
        /// </summary>
        private string GetControlPropValue(string controlDotProp, out bool findIt, bool IspageHiddenMode = false)
        {
            string[] temp = controlDotProp.Split('.');
            ControlBase controlBase = null;
            string propName = string.Empty;

            if (_formDocument.DesignerVersion == 2f || _formDocument.DesignerVersion == 2.5f)
            {
                if (temp.Length == 3)
                {
                    controlBase = this.FindControlById(temp[1]);                    
                    propName = temp[2].Replace("%", string.Empty);
                }
                else
                {
                    findIt = false;
                    return string.Empty;
                }
            }
            else if (_formDocument.DesignerVersion == 1f)
            {
                if (temp.Length == 2)
                {
                    controlBase = this.FindControlById(temp[0]);                    
                    propName = temp[1];
                }
                else
                {
                    findIt = false;
                    return string.Empty;
                }
            }

            if (controlBase == null)
            {
                findIt = false;
                if(!IspageHiddenMode) //페이지 히든모드 일때는 컨트롤이 없으면 예외처리 X
                    throw new UserException(String.Format(eForm.Base.Properties.Resources.msg_warn_base28, eForm.Base.Properties.Resources.dynamic_changed_msg2, controlDotProp));
            }
                

            PropertyInfo info = controlBase.GetType().GetProperty(propName);
            if (info == null)
            {                
                findIt = false;
                if (!IspageHiddenMode) //페이지 히든모드 일때는 컨트롤이 없으면 예외처리 X
                    throw new UserException(String.Format(eForm.Base.Properties.Resources.msg_warn_base28, eForm.Base.Properties.Resources.dynamic_changed_msg2, controlDotProp));
            }

            object value = info.GetValue(controlBase, null);            
            findIt = true;

            if (value == null)
            {
                if(!IspageHiddenMode) //페이지 히든모드 일때는 컨트롤이 없으면 예외처리 X
                    throw new UserException(String.Format(eForm.Base.Properties.Resources.msg_warn_base28, eForm.Base.Properties.Resources.dynamic_changed_msg2, controlDotProp));
            }
            return value.ToString();
        }

        private string GetParamFieldValue(string fieldInfo, out bool findIt)
        {
            // Only the form "param.<fieldId>" with an exact lowercase "param" prefix is resolved.
            // Anything else returns an empty string with findIt false.
            string[] temp = fieldInfo.Split('.');
            if (temp.Length != 2)
            {
                findIt = false;
                return string.Empty;
            }

            string paramPrefix = temp[0];            
            string fieldId = temp[1];

            if (paramPrefix.Equals("param"))
            {
                FormElement form = null;
                if(this._elementBase is FormElement)
                    form = this._elementBase as FormElement;
                else
                    form = ControlBase.GetForm(this._elementBase);

                string errMsg = string.Empty;
                bool retFind = false;                
                string result = form.GetParameterFieldValue(fieldId, out retFind, out errMsg);
                if (retFind)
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

            findIt = false;
            return string.Empty;
        }

        private ControlBase FindControlById(string controlId)
        {
            FormElement form = null;
            ExternalGroup exGroup = null;

            // The nearest external group is searched first, either the element itself or the one
            // GetExternalGroup returns. Only when there is none is the whole owning form searched.
            if (this._elementBase is ExternalGroup)
                exGroup = this._elementBase as ExternalGroup;
            else
                exGroup = ControlBase.GetExternalGroup(this._elementBase);

            if (exGroup == null)
            {
                if (this._elementBase is FormElement)
                    form = this._elementBase as FormElement;
                else
                    form = ControlBase.GetForm(this._elementBase);
                return form.FindControlById(controlId, null, true, false, false);
            }

            return exGroup.FindControlById(controlId, null);
        }

        private bool DoAction(string actionCommand)
        {
            // A command is recognized when it starts with "%eForm." or with "eForm[" followed by
            // digits and commas. Of these commands, only ShowDialogMessage is acted on.
            if (System.Text.RegularExpressions.Regex.IsMatch(actionCommand,
                        @"^%eForm\.(.*)%") ||
            System.Text.RegularExpressions.Regex.IsMatch(actionCommand,
                        @"^eForm\[[0-9,]+\]"))
            {
                if (actionCommand.IndexOf("ShowDialogMessage") != -1)
                {
                    string msg = actionCommand;
                    // Every occurrence of the wrapper, of semicolons and of double quotes is
                    // removed, including any inside the message. Example:
                    // %eForm.ShowDialogMessage("Fill in name")% gives "Fill in name".
                    msg = msg.Replace("%eForm.ShowDialogMessage(", "");
                    msg = msg.Replace(")%", "");
                    msg = msg.Replace(";", "");
                    msg = msg.Replace("\"", "");

                    // A message that is exactly a %Param.x% or %System.x% reference is replaced by
                    // that field's value.
                    if (System.Text.RegularExpressions.Regex.IsMatch(msg,
                        @"^%Param\.(.*)%$") ||
                        System.Text.RegularExpressions.Regex.IsMatch(msg,
                        @"^%System\.(.*)%$"))
                    {
                        msg = GetFieldValue(msg);
                    }

                    ShowDialogMessage(msg);
                    // Showing the dialog counts as a hit, so SaveErrorCondition stops and returns
                    // true.
                    return true;
                }
                else
                    return false;
            }

            return false;
        }
        
        private void ShowDialogMessage(string msg)
        {
            // The dialog is modal, so evaluation waits until the user closes it.
            TabPointMessageBox box = new TabPointMessageBox("알림", msg);            
            box.ShowDialog();
        }

        private string GetPageIndexInPageIdentity(string controlDotProp)
        {
            // Returns the index as text, or an empty string when there are not exactly two dot
            // parts or the index is not an integer. Example: " Page[ 2 ].ctrl" is lowercased,
            // loses its spaces, tabs, "page[" and "]", and gives "2".
            string[] temp = controlDotProp.Split('.');
            if (temp.Length != 2)
                return string.Empty;

            string pageIndex = temp[0];
            pageIndex = pageIndex.ToLower().Replace(" ", string.Empty).Replace("\t", string.Empty).Replace("page[", string.Empty);
            pageIndex = pageIndex.Replace("]", string.Empty);
            int retIndex = -1;            
            if (!Int32.TryParse(pageIndex, out retIndex))
                return string.Empty;

            return pageIndex;
        }

        private string GetPageIdInPageIdentity(string controlDotProp)
        {
            // Returns the middle part of a three-part reference, for example "p1" from
            // "page.p1.ctrl"; other shapes give an empty string.
            string[] temp = controlDotProp.Split('.');
            if (temp.Length != 3)
                return string.Empty;

            return temp[1];
        }

        private Page GetPage(FormElement formElement, string id)
        {
            // The first page in the body whose id matches is returned; null comes back when the
            // form is null or no page matches.
            if (formElement != null)
            {
                foreach (Page page in formElement.Body.PageList)
                {
                    if (page.Id.Equals(id))
                        return page;
                }
            }

            return null;
        }

        private List<ControlBase> GetCloneControls(ControlBase control)
        {            
            List<ControlBase> retControlBaseList = new List<ControlBase>();
            // The list always starts with the control itself. If the control belongs to the form's
            // Background, Header or Footer section, each page's rendered copy of that section is
            // also searched, and any control found with the same id is added.
            retControlBaseList.Add(control);

            SectionElementBase sectionElement = GetSectionElement(control);
            if (sectionElement is Background)
            {
                FormElement formElement = sectionElement.ParentElement as FormElement;
                if (formElement != null)
                {
                    foreach (Page page in formElement.Body.PageList)
                    {
                        if (page.RenderingBackground != null)
                        {
                            ControlBase pageBackControlBase = FindControlByIdInSection(control.Id, page.RenderingBackground);
                            if (pageBackControlBase != null)
                                retControlBaseList.Add(pageBackControlBase);
                        }
                    }
                }
            }

            if (sectionElement is Header)
            {
                FormElement formElement = sectionElement.ParentElement as FormElement;
                if (formElement != null)
                {
                    foreach (Page page in formElement.Body.PageList)
                    {
                        if (page.RenderingHeader != null)
                        {
                            ControlBase pageBackControlBase = FindControlByIdInSection(control.Id, page.RenderingHeader);
                            if (pageBackControlBase != null)
                                retControlBaseList.Add(pageBackControlBase);
                        }
                    }
                }
            }

            if (sectionElement is Footer)
            {
                FormElement formElement = sectionElement.ParentElement as FormElement;
                if (formElement != null)
                {
                    foreach (Page page in formElement.Body.PageList)
                    {
                        if (page.RenderingFooter != null)
                        {
                            ControlBase pageBackControlBase = FindControlByIdInSection(control.Id, page.RenderingFooter);
                            if (pageBackControlBase != null)
                                retControlBaseList.Add(pageBackControlBase);
                        }
                    }
                }
            }
            
            return retControlBaseList;
        }
        private ControlBase FindControlByIdInSection(string controlId, SectionElementBase section)
        {
            FormElement formElement = null;
            if (_elementBase is FormElement)
                formElement = _elementBase as FormElement;
            else
                formElement = ControlBase.GetForm(_elementBase);

            // The form's control search is limited to the given section's ControlList.
            return formElement.FindControlById(controlId, section.ControlList, true, false, false);
        }

        private SectionElementBase GetSectionElement(DocumentElementBase element)
        {
            // Walks up through ParentElement until a section is found, returning null at the top
            // of the tree.
            if (element is SectionElementBase)
                return element as SectionElementBase;

            if (element.ParentElement == null)
                return null;

            return GetSectionElement(element.ParentElement);
        }

        private string GetInnerFunctionResult(string function)
        {
            string strReturn = string.Empty;
            if (System.Text.RegularExpressions.Regex.IsMatch(function,
                        @"^%eForm\.(.*)%$"))
            {
                // "ContainsPageTemplateCount(" does not contain "ContainsPageTemplate(", so the
                // first check does not catch count calls. Example:
                // %eForm.ContainsPageTemplateCount("p1")% becomes the id "p1", and its count is
                // returned as text. Other functions give an empty string.
                if (function.IndexOf("ContainsPageTemplate(") != -1)
                {
                    string pageid = function;
                    pageid = pageid.Replace("%eForm.ContainsPageTemplate(", "");
                    pageid = pageid.Replace(")%", "");
                    pageid = pageid.Replace(";", "");
                    pageid = pageid.Replace("\"", "");
                    return CheckContainsPageTemplate(pageid);
                }
                else if (function.IndexOf("ContainsPageTemplateCount(") != -1)
                {
                    string pageid = function;
                    pageid = pageid.Replace("%eForm.ContainsPageTemplateCount(", "");
                    pageid = pageid.Replace(")%", "");
                    pageid = pageid.Replace(";", "");
                    pageid = pageid.Replace("\"", "");
                    return CheckContainsPageTemplateCount(pageid);
                }
            }
            return strReturn;
        }

        private string CheckContainsPageTemplateCount(string pageid)
        {
            if (_formDocument != null)
            {
                FormElement form = null;
                // When a main document is set, its form is used instead of this document's own
                // form.
                if (_formDocument.MainFormDocument == null)
                    form = _formDocument.Form;
                else
                    form = _formDocument.MainFormDocument.Form;


                return form.PageTemplateManager.GetContainPageTemplateCount(pageid).ToString();                
            }            
            // "-1" means no FormDocument was available.
            return "-1";
        }

        private string CheckContainsPageTemplate(string pageid)
        {
            if (_formDocument != null)
            {
                FormElement form = null;
                if (_formDocument.MainFormDocument == null)
                    form = _formDocument.Form;
                else
                    form = _formDocument.MainFormDocument.Form;


                // Returns lowercase "true"/"false", matching the lowercased literals in
                // CheckDoCondition.
                if (form.PageTemplateManager.IsContainPageTemplate(pageid))
                    return "true";
                else
                    return "false";                
            }
            return "false";
        }        

        private string GetFieldValue(string fieldIdentifier)
        {
            // The whole identifier is lowercased, so parameter ids reach the calculator in
            // lowercase, and system field names are matched in lowercase only.
            fieldIdentifier = fieldIdentifier.ToLower();
            // 시스템 필드의 종류인지 확인
            if (System.Text.RegularExpressions.Regex.IsMatch(fieldIdentifier, @"^%system\.(.*)%$"))
            {
                switch (fieldIdentifier)
                {
                    // NowDate의 경우 매 획수 반복
                    case "%system.nowdate%":
                        return GetNowDate();
                    // NowDate Field의 반환값은 고정
                    case "%system.nowdatefield%":
                        return this._fieldValueCalculator.GetSystemFieldValue(SystemFieldType.NowDate);                        
                    case "%system.currentpageindex%":
                        return this._fieldValueCalculator.GetSystemFieldValue(SystemFieldType.CurrentPageIndex);                        
                    case "%system.firstinitializedate%":
                        return this._fieldValueCalculator.GetSystemFieldValue(SystemFieldType.FirstInitializeDate);                        
                    case "%system.totalpagecount%":
                        return this._fieldValueCalculator.GetSystemFieldValue(SystemFieldType.TotalPageCount);                        
                    case "%system.pagenofm%":
                        return this._fieldValueCalculator.GetSystemFieldValue(SystemFieldType.PageNofM);                        
                    case "%system.hostname%":
                        return this._fieldValueCalculator.GetSystemFieldValue(SystemFieldType.HostName);                        
                }
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(fieldIdentifier, @"^%param\.(.*)%$"))
            {
                bool isFind = false;
                // Example: "%param.abc%" loses its '%' signs and the "param." prefix, leaving
                // "abc".
                string temp = fieldIdentifier.Replace("%", string.Empty);
                temp = temp.Replace("param.", string.Empty);
                return this._fieldValueCalculator.GetParameterFieldValue(temp, out isFind);                                    
            }

            // Unknown system fields and other text give an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Uses the same reference shapes as GetControlPropValue. Instead of throwing, it returns
        /// null when the shape, control or property is missing. A property whose value is null
        /// gives an empty string with findIt true.
        /// </summary>
        private string GetControlPropertyValue(string controlDotPropStatement, out bool findIt)
        {
            findIt = false;
            string[] temp = controlDotPropStatement.Split('.');
            ControlBase controlBase = null;            
            string propName = string.Empty;

            if (_formDocument.DesignerVersion == 2f || _formDocument.DesignerVersion == 2.5f)
            {
                if (temp.Length == 3)
                {
                    controlBase = this.FindControlById(temp[1]);
                    if (controlBase == null)
                        return null;
                    propName = temp[2].Replace("%", string.Empty);
                }
                else
                {
                    return null;
                }
            }
            else if (_formDocument.DesignerVersion == 1f)
            {
                if (temp.Length == 2)
                {
                    controlBase = this.FindControlById(temp[0]);
                    if (controlBase == null)
                        return null;
                    propName = temp[1];
                }
                else
                {
                    return null;
                }
            }

            PropertyInfo info = controlBase.GetType().GetProperty(propName);
            if (info == null)
                return null;

            object value = info.GetValue(controlBase, null);
            findIt = true;

            if (value == null)
                return string.Empty;
            return value.ToString();
        }

        private string GetNowDate()
        {
            DateTime now = DateTime.Now;
            // Local time as a custom pattern: 4-digit year, month, day, then 24-hour hours,
            // minutes and seconds.
            string retString = "yyyy-MM-dd HH:mm:ss";
            return now.ToString(retString);
        }
    }
}
