/*
 * Renames identifiers across a form document by plain substring replacement. The page-rename
 * methods rewrite the body id, page ids, page-order entries and any condition, transform or script
 * text that names a page after the %Page. or %eForm.SetPageProperty(" prefixes. The data-field,
 * parameter and control renames do the same for their own properties and for %Param. or %Control.
 * references. Methods named Change... edit the document in place. The ChangeCommand... methods
 * leave it untouched and return each changed control or field paired with an edited clone for the
 * caller to apply. When a page template is merged into a main document, GetNewPageId builds a
 * suffixed id absent from both documents' page orders, and ChangeNameToMatch spreads it through
 * the merged document.
 */
using System;
using System.Collections.Generic;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base
{
    public class ChangeUtility
    {
        /// <summary>
        /// 페이지정보의 일부분을 변경한 싷가을 문서에 대해 반영한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchName"></param>
        /// <param name="newChangeName"></param>
        public static void ChangePageNameToMatch(FormDocument formDocument, string orgMatchName, string newChangeName)
        {
            // Replace substitutes every occurrence anywhere in the id. For example, renaming "P1"
            // to "P2" turns "P1_A" into "P2_A" and also "AP1" into "AP2".
            formDocument.Form.Body.Id = formDocument.Form.Body.Id.Replace(orgMatchName, newChangeName);
            foreach (var page in formDocument.Form.Body.PageList)
            {
                // Only the body's page ids change here. Page-order entries, scripts and fields are
                // handled by ChangeNameToMatch.
                page.Id = page.Id.Replace(orgMatchName, newChangeName);
            }
        }

        /// <summary>
        /// 페이지정보의 일부분을 변경한 싷가으 폼스크립트의 스크립트 변수이름 가운데 겹치는 페이지가 있으면 반영한다.
        /// </summary>
        /// <param name="scriptValue"></param>
        /// <param name="orgMatchName"></param>
        /// <param name="newChangeName"></param>
        public static void ChangeScriptValueToMatch(ref string scriptValue, string orgMatchName, string newChangeName)
        {
            // Only references written after the %Page. prefix are rewritten. For example,
            // "%Page.Page1.Visible" becomes "%Page.Page1_0.Visible" when "Page1" is renamed to
            // "Page1_0".
            string prefix = "%Page.";
            scriptValue = scriptValue.Replace(prefix + orgMatchName, prefix + newChangeName);
        }

        /// <summary>
        /// 페이지정보의 일부분을 변경한 싷가으 폼스크립트의 변조 변수이름 가운데 겹치는 페이지가 있으면 반영한다.
        /// </summary>
        /// <param name="transFormValue"></param>
        /// <param name="orgMatchName"></param>
        /// <param name="newChangeName"></param>
        public static void ChangeTransFormValueToMatch(ref string transFormValue, string orgMatchName, string newChangeName)
        {
            // Same %Page. replacement as the script variant, applied to the transform text the
            // caller passes by reference.
            string prefix = "%Page.";
            transFormValue = transFormValue.Replace(prefix + orgMatchName, prefix + newChangeName);
        }

        /// <summary>
        /// 페이지정보의 일부분을 변경한 싷가으 폼스크립트의 변조 변수이름 가운데 겹치는 페이지가 있으면 반영한다.
        /// </summary>
        /// <param name="changeControlsValueByCondition"></param>
        /// <param name="orgMatchName"></param>
        /// <param name="newChangeName"></param>
        public static void ChangeChangeControlsValueByConditionToMatch(ref string changeControlsValueByCondition, string orgMatchName, string newChangeName)
        {
            // Same %Page. replacement, applied to a condition text passed by reference.
            string prefix = "%Page.";
            changeControlsValueByCondition = changeControlsValueByCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
        }

        /// <summary>
        /// 페이지 템플릿 연결 아이디를 변경한다.
        /// </summary>
        /// <param name="pageTemplate"></param>
        /// <param name="newID"></param>
        public static void ChangeNamePageTemplate(PageTemplate pageTemplate, string newID)
        {
            // Nothing happens without a template or its ContainPages. The template's own Id is
            // left unchanged.
            if (pageTemplate != null && pageTemplate.ContainPages != null)
            {
                // The template id is read once, so each contained page id has every occurrence of
                // it swapped for newID.
                string pageTemplateID = pageTemplate.Id;
                foreach(var containPage in pageTemplate.ContainPages.ContainPageList)
                {
                    containPage.Id = containPage.Id.Replace(pageTemplateID, newID);
                }
            }
        }

        /// <summary>
        /// 폼문서에 이미 존재하는 페이지ID는 인덱스번호를 더해준다.
        /// </summary>
        /// <param name="mainFormDocument"></param>
        /// <param name="formDocument"></param>
        /// <param name="pageTemplate"></param>
        public static void ChangeNameOverlapPageIndex(FormDocument mainFormDocument, FormDocument formDocument, PageTemplate pageTemplate)
        {
            if (pageTemplate != null && pageTemplate.ContainPages != null)
            {
                foreach (var containPage in pageTemplate.ContainPages.ContainPageList)
                {
                    // Only contained pages whose id already exists in the main document's page
                    // manager are renamed. The rest keep their ids.
                    if (mainFormDocument.Form.PageManager.CheckOverlapId(containPage.Id))
                    {
                        // The new id is assigned first so that ChangeNameToMatch can map the
                        // page's SourceId to it across the incoming document and mark its pages as
                        // dynamically added.
                        containPage.Id = GetNewPageId(mainFormDocument, formDocument, containPage.Id);
                        ChangeNameToMatch(formDocument, containPage.SourceId, containPage.Id, true);
                    }
                }
            }
        }

        /// <summary>
        /// 페이지템플릿 연결 페이지ID에 인덱스번호를 더해준다.
        /// </summary>
        /// <param name="mainFormDocument"></param>
        /// <param name="formDocument"></param>
        /// <param name="pageTemplate"></param>
        public static void ChangeNameAddPageIndex(FormDocument mainFormDocument, FormDocument formDocument, PageTemplate pageTemplate)
        {
            if (pageTemplate != null && pageTemplate.ContainPages != null)
            {
                foreach (var containPage in pageTemplate.ContainPages.ContainPageList)
                {
                    // Unlike ChangeNameOverlapPageIndex, every contained page gets a suffixed id,
                    // whether or not it clashes.
                    containPage.Id = GetNewPageId(mainFormDocument, formDocument, containPage.Id);
                    ChangeNameToMatch(formDocument, containPage.SourceId, containPage.Id, true);
                }
            }
        }

        /// <summary>
        /// 폼문서의 정의된 페이지 아이디와 중복되지 않도록 새로운 페이지 아이디를 만든다.
        /// </summary>
        /// <param name="mainFormDocument"></param>
        /// <param name="formDocument"></param>
        /// <param name="pageId"></param>
        /// <returns></returns>
        public static string GetNewPageId(FormDocument mainFormDocument, FormDocument formDocument, string pageId)
        {
            // Ids from both documents' page orders are collected once each, skipping null or empty
            // ids. This keeps the suffix clear of clashes in the main document and within the
            // incoming one.
            List<string> pageIdList = new List<string>();
            foreach (var page in mainFormDocument.Form.PageManager.Order.OrderPageList)
            {
                if (!pageIdList.Contains(page.Id))
                {
                    if (!string.IsNullOrEmpty(page.Id))
                        pageIdList.Add(page.Id);
                }
            }
            // The incoming document's ids are included because earlier renames in the same loop
            // have already written suffixed ids into its page order.
            foreach (var page in formDocument.Form.PageManager.Order.OrderPageList)
            {
                if (!pageIdList.Contains(page.Id))
                {
                    if (!string.IsNullOrEmpty(page.Id))
                        pageIdList.Add(page.Id);
                }
            }

            // Suffixes 0 to 9998 are tried in order and the first unused one is returned. For
            // example, pageId "P" with "P_0" and "P_1" taken yields "P_2".
            for (int i = 0; i < 9999; i++)
            {
                string newId = string.Format("{0}_{1}", pageId, i);
                if (!pageIdList.Contains(newId))
                {
                    return newId;
                }
            }
            // Reached only when all 9999 suffixed ids are already taken.
            return string.Empty;
        }

        /// <summary>
        /// 페이지정보의 일부분을 변경한 싷가을 문서에 대해 반영한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchName"></param>
        /// <param name="newChangeName"></param>
        public static void ChangeNameToMatch(FormDocument formDocument, string orgMatchName, string newChangeName, bool isDynamicAddPage)
        {
            // The body id is rewritten by plain substring replacement, like every id below.
            formDocument.Form.Body.Id = formDocument.Form.Body.Id.Replace(orgMatchName, newChangeName);
            foreach (var page in formDocument.Form.Body.PageList)
            {
                // A page whose id already equals the new name is skipped. Otherwise renaming "P"
                // to "P_0" would turn that page's "P_0" into "P_0_0".
                if (!page.Id.Equals(newChangeName))
                {
                    page.Id = page.Id.Replace(orgMatchName, newChangeName);
                }
                // With isDynamicAddPage set, every page in the body gets the flag, not only the
                // renamed ones.
                if (isDynamicAddPage)
                {
                    page.IsDynamicAddPage = true;
                }
            }
            // Null or empty condition texts are skipped. The other texts are updated for both ways
            // a script names a page: after %Page. and as the first quoted argument of
            // %eForm.SetPageProperty(.
            if (!string.IsNullOrEmpty(formDocument.Form.ChangeControlsValueByCondition))
            {
                string prefix = "%Page.";
                formDocument.Form.ChangeControlsValueByCondition = formDocument.Form.ChangeControlsValueByCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
                prefix = "%eForm.SetPageProperty(\"";
                formDocument.Form.ChangeControlsValueByCondition = formDocument.Form.ChangeControlsValueByCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
            }
            // The save-error condition takes the same two prefixed replacements as the form-level
            // value condition.
            if (!string.IsNullOrEmpty(formDocument.Form.SaveErrorCondition))
            {
                string prefix = "%Page.";
                formDocument.Form.SaveErrorCondition = formDocument.Form.SaveErrorCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
                prefix = "%eForm.SetPageProperty(\"";
                formDocument.Form.SaveErrorCondition = formDocument.Form.SaveErrorCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
            }
            // Field names in every field set get a bare substring replacement.
            foreach (var fieldSet in formDocument.Global.Fields.FieldSetList)
            {
                foreach (var field in fieldSet.FieldList)
                {
                    field.Name = field.Name.Replace(orgMatchName, newChangeName);
                    // Only transform and script fields hold script text, so only their values are
                    // searched for the two page prefixes.
                    if (fieldSet.FieldType.Equals("transform") || fieldSet.FieldType.Equals("script"))
                    {
                        string fieldValue = field.Value;
                        string prefix = "%Page.";
                        fieldValue = fieldValue.Replace(prefix + orgMatchName, prefix + newChangeName);
                        prefix = "%eForm.SetPageProperty(\"";
                        fieldValue = fieldValue.Replace(prefix + orgMatchName, prefix + newChangeName);
                        field.Value = fieldValue;
                    }
                }
            }
            // Only EntryBase controls carry a per-control condition text. Each one is read,
            // rewritten and written back only when it is not empty.
            foreach (var control in formDocument.Form.GetAllControls(null, false, false))
            {
                if (control is Controls.EntryBase)
                {
                    string changeControlsValueByCondition = ((Controls.EntryBase)control).ChangeControlsValueByCondition;
                    if (!string.IsNullOrEmpty(changeControlsValueByCondition))
                    {
                        string prefix = "%Page.";
                        changeControlsValueByCondition = changeControlsValueByCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
                        prefix = "%eForm.SetPageProperty(\"";
                        changeControlsValueByCondition = changeControlsValueByCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
                        ((Controls.EntryBase)control).ChangeControlsValueByCondition = changeControlsValueByCondition;
                    }
                }
            }
            // The page order is updated last and only when the page manager and its order exist.
            // GetNewPageId reads these ids, so they must follow the rename.
            if (formDocument.Form.PageManager != null && formDocument.Form.PageManager.Order != null)
            {
                foreach (var page in formDocument.Form.PageManager.Order.OrderPageList)
                {
                    page.Id = page.Id.Replace(orgMatchName, newChangeName);
                }
            }
        }

        /// <summary>
        /// 데이어 필드 이름 정보의 변동시 문서에 대해 반영한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchFieldName"></param>
        /// <param name="newChangeFieldName"></param>
        public static void ChangeDataFieldNameToMatch(FormDocument formDocument, string orgMatchFieldName, string newChangeFieldName)
        {
            // Each control implementing IDataField has its DataField rewritten by substring
            // replacement. Unlike the parameter rename, no script or field text is touched.
            foreach (var control in formDocument.Form.GetAllControls(null, false, false))
            {
                if (control is Controls.IDataField)
                {
                    ((Controls.IDataField)control).DataField = ((Controls.IDataField)control).DataField.Replace(orgMatchFieldName, newChangeFieldName);
                }
            }
        }

        /// <summary>
        /// 파라미터 필드 이름 정보의 변동시 문서에 대해 반영한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchFieldName"></param>
        /// <param name="newChangeFieldName"></param>
        public static void ChangeParameterFieldNameToMatch(FormDocument formDocument, string orgMatchFieldName, string newChangeFieldName)
        {
            foreach (var control in formDocument.Form.GetAllControls(null, false, false))
            {
                // A parameter rename covers the control's ParameterField, the EntryBase condition
                // text after %Param., and the names and values in the transform and script field
                // sets.
                if (control is Controls.IParameterField)
                {
                    ((Controls.IParameterField)control).ParameterField = ((Controls.IParameterField)control).ParameterField.Replace(orgMatchFieldName, newChangeFieldName);
                }
                if (control is Controls.EntryBase)
                {
                    string changeControlsValueByCondition = ((Controls.EntryBase)control).ChangeControlsValueByCondition;
                    if (!string.IsNullOrEmpty(changeControlsValueByCondition))
                    {
                        string prefix = "%Param.";
                        changeControlsValueByCondition = changeControlsValueByCondition.Replace(prefix + orgMatchFieldName, prefix + newChangeFieldName);
                        ((Controls.EntryBase)control).ChangeControlsValueByCondition = changeControlsValueByCondition;
                    }
                }
            }
            // Both field sets are looked up by type name and used directly, so the method expects
            // the document to contain them.
            FieldSet transFormFieldSet = formDocument.Global.Fields.GetFieldSet("transform");
            FieldSet scriptFieldSet = formDocument.Global.Fields.GetFieldSet("script");
            foreach (var transformField in transFormFieldSet.FieldList)
            {
                // Names get a bare substring replacement, while values match only after the
                // %Param. prefix.
                transformField.Name = transformField.Name.Replace(orgMatchFieldName, newChangeFieldName);
                string fieldValue = transformField.Value;
                string prefix = "%Param.";
                fieldValue = fieldValue.Replace(prefix + orgMatchFieldName, prefix + newChangeFieldName);
                transformField.Value = fieldValue;
            }
            foreach (var scriptField in scriptFieldSet.FieldList)
            {
                scriptField.Name = scriptField.Name.Replace(orgMatchFieldName, newChangeFieldName);
                string fieldValue = scriptField.Value;
                string prefix = "%Param.";
                fieldValue = fieldValue.Replace(prefix + orgMatchFieldName, prefix + newChangeFieldName);
                scriptField.Value = fieldValue;
            }
        }

        /// <summary>
        /// 데이어 필드 이름 정보의 변동시 문서에 대해 반영해야할 사항을 리턴한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchFieldName"></param>
        /// <param name="newChangeFieldName"></param>
        /// <returns></returns>
        public static List<ChangeCommandInfo> ChangeCommandDataFieldNameToMatch(FormDocument formDocument, string orgMatchFieldName, string newChangeFieldName)
        {
            // Dry run of ChangeDataFieldNameToMatch. Each control is cloned, the clone receives
            // the renamed DataField, and a pair is kept only when the new value differs from the
            // original. The document itself stays unchanged.
            List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();
            foreach (var control in formDocument.Form.GetAllControls(null, false, false))
            {
                ControlBase sourceControl = control.Clone() as ControlBase;
                if (control is Controls.IDataField)
                {
                    ((Controls.IDataField)sourceControl).DataField = ((Controls.IDataField)control).DataField.Replace(orgMatchFieldName, newChangeFieldName);
                    // The comparison is against the original control, so controls whose DataField
                    // does not contain the old name produce no entry.
                    if (!((Controls.IDataField)sourceControl).DataField.Equals(((Controls.IDataField)control).DataField))
                        changeCommandInfoList.Add(new ChangeCommandInfo(control, sourceControl));
                }
            }
            return changeCommandInfoList;
        }

        /// <summary>
        /// 파라미터 필드 이름 정보의 변동시 문서에 대해 반영해야할 사항을 리턴한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchFieldName"></param>
        /// <param name="newChangeFieldName"></param>
        /// <returns></returns>
        public static List<ChangeCommandInfo> ChangeCommandParameterFieldNameToMatch(FormDocument formDocument, string orgMatchFieldName, string newChangeFieldName)
        {
            List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();
            foreach (var control in formDocument.Form.GetAllControls(null, false, false))
            {
                // The flag collects both checks, so a control whose parameter field and condition
                // text both change still yields a single pair holding both edits.
                ControlBase sourceControl = control.Clone() as ControlBase;
                bool isAddCommandInfo = false;
                if (control is Controls.IParameterField)
                {
                    ((Controls.IParameterField)sourceControl).ParameterField = ((Controls.IParameterField)sourceControl).ParameterField.Replace(orgMatchFieldName, newChangeFieldName);
                    if (!((Controls.IParameterField)sourceControl).ParameterField.Equals(((Controls.IParameterField)control).ParameterField))
                    {
                        isAddCommandInfo = true;
                    }
                }
                if (control is Controls.EntryBase)
                {
                    string changeControlsValueByCondition = ((Controls.EntryBase)control).ChangeControlsValueByCondition;
                    if (!string.IsNullOrEmpty(changeControlsValueByCondition))
                    {
                        string prefix = "%Param.";
                        changeControlsValueByCondition = changeControlsValueByCondition.Replace(prefix + orgMatchFieldName, prefix + newChangeFieldName);
                        // The clone's condition text starts equal to the original, so this is true
                        // only when the %Param. replacement found a match.
                        if (!((Controls.EntryBase)sourceControl).ChangeControlsValueByCondition.Equals(changeControlsValueByCondition))
                        {
                            ((Controls.EntryBase)sourceControl).ChangeControlsValueByCondition = changeControlsValueByCondition;
                            isAddCommandInfo = true;
                        }
                    }
                }
                if (isAddCommandInfo)
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, sourceControl));
            }
            // Unlike ChangeParameterFieldNameToMatch, field names are not renamed here. Only
            // values containing %Param. references produce pairs.
            FieldSet transFormFieldSet = formDocument.Global.Fields.GetFieldSet("transform");
            FieldSet scriptFieldSet = formDocument.Global.Fields.GetFieldSet("script");
            foreach (var transformField in transFormFieldSet.FieldList)
            {
                FieldBase sourceField = transformField.Clone() as FieldBase;
                string fieldValue = transformField.Value;
                // Null or empty values are skipped. Each changed field yields its own pair of the
                // original and an edited clone.
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    string prefix = "%Param.";
                    fieldValue = fieldValue.Replace(prefix + orgMatchFieldName, prefix + newChangeFieldName);
                    if (!transformField.Value.Equals(fieldValue))
                    {
                        sourceField.Value = fieldValue;
                        changeCommandInfoList.Add(new ChangeCommandInfo(transformField, sourceField));
                    }
                }
            }
            foreach (var scriptField in scriptFieldSet.FieldList)
            {
                FieldBase sourceField = scriptField.Clone() as FieldBase;
                string fieldValue = scriptField.Value;
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    string prefix = "%Param.";
                    fieldValue = fieldValue.Replace(prefix + orgMatchFieldName, prefix + newChangeFieldName);
                    if (!scriptField.Value.Equals(fieldValue))
                    {
                        sourceField.Value = fieldValue;
                        changeCommandInfoList.Add(new ChangeCommandInfo(scriptField, sourceField));
                    }
                }
            }
            return changeCommandInfoList;
        }

        /// <summary>
        /// 컨트롤 이름 정보의 변동시 문서에 대해 반영해야할 사항을 리턴한다.
        /// </summary>
        /// <param name="formDocument"></param>
        /// <param name="orgMatchName"></param>
        /// <param name="newChangeName"></param>
        /// <returns></returns>
        public static List<ChangeCommandInfo> ChangeCommandControlNameToMatch(FormDocument formDocument, string orgMatchName, string newChangeName)
        {
            List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();
            foreach (var control in formDocument.Form.GetAllControls(null, false, false))
            {
                ControlBase sourceControl = control.Clone() as ControlBase;
                bool isAddCommandInfo = false;
                // Control ids change by bare substring, so any control whose id contains the old
                // name is included. For example, renaming "Text1" to "Name1" also turns "MyText1"
                // into "MyName1".
                sourceControl.Id = sourceControl.Id.Replace(orgMatchName, newChangeName);
                if (!sourceControl.Id.Equals(control.Id))
                {
                    isAddCommandInfo = true;
                }
                if (control is Controls.EntryBase)
                {
                    string changeControlsValueByCondition = ((Controls.EntryBase)control).ChangeControlsValueByCondition;
                    if (!string.IsNullOrEmpty(changeControlsValueByCondition))
                    {
                        // Inside condition texts, only references after the %Control. prefix are
                        // matched.
                        string prefix = "%Control.";
                        changeControlsValueByCondition = changeControlsValueByCondition.Replace(prefix + orgMatchName, prefix + newChangeName);
                        if (!((Controls.EntryBase)sourceControl).ChangeControlsValueByCondition.Equals(changeControlsValueByCondition))
                        {
                            ((Controls.EntryBase)sourceControl).ChangeControlsValueByCondition = changeControlsValueByCondition;
                            isAddCommandInfo = true;
                        }
                    }
                }
                // One pair per control carries both the id and condition edits on the same clone.
                if (isAddCommandInfo)
                    changeCommandInfoList.Add(new ChangeCommandInfo(control, sourceControl));
            }
            FieldSet transFormFieldSet = formDocument.Global.Fields.GetFieldSet("transform");
            FieldSet scriptFieldSet = formDocument.Global.Fields.GetFieldSet("script");
            // Transform and script values are scanned for %Control. references, with one pair per
            // changed field.
            foreach (var transformField in transFormFieldSet.FieldList)
            {
                FieldBase sourceField = transformField.Clone() as FieldBase;
                string fieldValue = transformField.Value;
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    string prefix = "%Control.";
                    fieldValue = fieldValue.Replace(prefix + orgMatchName, prefix + newChangeName);
                    if (!transformField.Value.Equals(fieldValue))
                    {
                        sourceField.Value = fieldValue;
                        changeCommandInfoList.Add(new ChangeCommandInfo(transformField, sourceField));
                    }
                }
            }
            foreach (var scriptField in scriptFieldSet.FieldList)
            {
                FieldBase sourceField = scriptField.Clone() as FieldBase;
                string fieldValue = scriptField.Value;
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    string prefix = "%Control.";
                    fieldValue = fieldValue.Replace(prefix + orgMatchName, prefix + newChangeName);
                    if (!scriptField.Value.Equals(fieldValue))
                    {
                        sourceField.Value = fieldValue;
                        changeCommandInfoList.Add(new ChangeCommandInfo(scriptField, sourceField));
                    }
                }
            }
            return changeCommandInfoList;
        }
    }
}
