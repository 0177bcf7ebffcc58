/*
 * Turns a set of designer controls into one ExternalGroup control, or adds controls to an existing
 * group, and also handles a few table-layout and script-field menu actions. AddExternalControl
 * drives the flow. It gathers the target controls either from the current selection or from a
 * control XML string, and rejects sets that hold an ExternalGroup or controls tied to a custom
 * dialog. It then finds their common parent with SelectParentElement and collects their field
 * mappings through SettingMappingFieldsToControl. The mappings travel as XML fragment strings
 * passed by ref to DesignChildWindowRef.AddExternalControl, and one transaction unit object is
 * handed from call to call. When a new Guid was made, the selected controls are serialized,
 * deleted, and recreated as children of a freshly built ExternalGroup placed at the bounding box
 * computed by NewExternalGroupInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using log4net;
using System.Runtime.InteropServices;
using ZalraRia.eForm.PlugInIF;

namespace ZalraRia.eForm.Base
{ 
    public partial class PageDesign : PageViewBase
    {
        /// <summary>
        /// 選択コントロールの共通の親要素を取得する。
        /// </summary>
        private ZalraRia.eForm.Base.Document.DocumentElementBase SelectParentElement(List<ZalraRia.eForm.Base.Document.ControlBase> controls)
        {
            // Returns null both for an empty list and for controls with different parents; the
            // only caller in this document checks for a non-empty list first, so here null means
            // mixed parents.
            ZalraRia.eForm.Base.Document.DocumentElementBase selectParentElement = null;
            if (controls.Count > 0)
            {
                selectParentElement = controls[0].ParentElement;
                // A first control with no parent is treated as sitting directly on the page, and
                // the remaining controls are not compared in that case.
                if (selectParentElement == null)
                {
                    return _formElement.GetPage();
                }
                // Parents are compared by reference, e.g. controls under sections S, S and T
                // return null as soon as the third control is reached.
                for (int index = 1; index < controls.Count; index++)
                {
                    if (selectParentElement != controls[index].ParentElement)
                    {
                        return null;
                    }
                }
            }
            return selectParentElement;
        }
        /// <summary>
        /// コントロールフィールドを<field/>として生成して取得する
        /// </summary>
        /// <param name="xmlDoc">xmlドキュメント</param>
        /// <param name="name">フィールド名</param>
        /// <param name="value">フィールド値</param>
        /// <param name="description">説明</param>
        /// <param name="xpath">フィールドのxpath</param>
        /// <returns>field要素</returns>
        private XmlElement GetControlFieldToXml(XmlDocument xmlDoc, string name = "", string value = "", string description = "", string xpath = "")
        {
            // Every attribute is always written, even when empty; callers here pass at most four
            // arguments, so xpath is always an empty string.
            XmlElement field = xmlDoc.CreateElement("field");
            field.SetAttribute("name", name);
            field.SetAttribute("value", value);
            field.SetAttribute("description", description);
            field.SetAttribute("xpath", xpath);
            return field;
        }

        /// <summary>
        /// 外部Gui化するコントロールのマッピングフィールドを取得する
        /// </summary>
        /// <param name="externalControl">作成済の外部Guiコントロール</param>
        /// <param name="controls">対象コントロール</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool SettingMappingFieldsToControl(Controls.ExternalGroup externalControl, List<ControlBase> controls, ref string dataField, ref string paramField, ref string transField, ref string scriptField, ref string customdialogs, ref string changecontrolsvaluebycondition, ref string saveErrorCondition, ref object changeCmandTransactionUnit)
        {
            // The flags given to GetControls decide which nested controls are included; this
            // expanded list is scanned for fields, while the original controls list is used later
            // for the parameter mapping.
            var allControls = GetControls(controls, true, true, false, true, false);
            // One scratch document owns every field element so they can be appended under the four
            // collector elements and read back later as InnerXml strings.
            var xmlDoc = new XmlDocument();
            var dataFieldsElement = xmlDoc.CreateElement("datafields");
            var parameterFieldsElement = xmlDoc.CreateElement("parameterfields");
            var transformFieldsElement = xmlDoc.CreateElement("transformfields");
            var scriptFieldsElement = xmlDoc.CreateElement("scriptfields");

            foreach (ControlBase control in allControls)
            {
                // Any ExternalGroup in the expanded set makes the method return false at once,
                // before the ref outputs are assigned; AddExternalControl then shows an error and
                // stops.
                if (control is Controls.ExternalGroup)
                {
                    return false;
                }

                // The group id is passed to GetDataFieldDescription so the description is looked
                // up relative to an existing group; it stays empty when a new group is being made.
                var externalControlId = string.Empty;
                if (externalControl != null)
                {
                    externalControlId = externalControl.Id;
                }

                var dataFieldControl = control as Controls.IDataField;
                // Data fields are collected in both modes, always with an empty value and a
                // looked-up description.
                if (dataFieldControl != null && !dataFieldControl.DataField.Equals(string.Empty))
                {
                    dataFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, dataFieldControl.DataField, string.Empty, FormElement.GetDataFieldDescription(dataFieldControl.DataField, externalControlId)));
                }

                // Only when building a new group are parameter, transform and script fields taken
                // from the form: each field matched by name is copied into the XML and then
                // removed from the form's field set, so the field moves into the group.
                if (externalControl == null)
                {
                    var parameterFieldControl = control as Controls.IParameterField;
                    if (parameterFieldControl != null && !parameterFieldControl.ParameterField.Equals(string.Empty))
                    {
                        var fieldName = parameterFieldControl.ParameterField;
                        var fieldValue = string.Empty;
                        var fieldDescription = string.Empty;
                        var fieldSet = FormElement.GetParameterAllField();
                        // Only the first field with a matching name is copied and deleted; if none
                        // matches, the field is still emitted, with an empty value and
                        // description.
                        foreach (ParameterField field in fieldSet.FieldList)
                        {
                            if (field.Name.Equals(fieldName))
                            {
                                fieldValue = field.Value;
                                fieldDescription = field.Description;
                                // DeleteField returns the transaction unit to keep using, which is
                                // why the ref parameter is reassigned after each deletion.
                                changeCmandTransactionUnit = DesignChildWindowRef.DeleteField(fieldSet.FieldList, field, changeCmandTransactionUnit);
                                break;
                            }
                        }
                        // The field element is appended whether or not a match was found, so every
                        // non-empty parameter field on a control appears once per control.
                        parameterFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, fieldName, fieldValue, fieldDescription));
                    }

                    var transformFieldControl = control as Controls.ITransformField;
                    if (transformFieldControl != null && !transformFieldControl.TransformField.Equals(string.Empty))
                    {
                        var fieldName = transformFieldControl.TransformField;
                        var fieldValue = string.Empty;
                        var fieldDescription = string.Empty;
                        var fieldSet = FormElement.GetTransformAllField();
                        foreach (TransformField field in fieldSet.FieldList)
                        {
                            if (field.Name.Equals(fieldName))
                            {
                                fieldValue = field.Value;
                                fieldDescription = field.Description;
                                changeCmandTransactionUnit = DesignChildWindowRef.DeleteField(fieldSet.FieldList, field, changeCmandTransactionUnit);
                                break;
                            }
                        }
                        transformFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, fieldName, fieldValue, fieldDescription));
                    }

                    var scriptFieldControl = control as Controls.IScriptField;
                    if (scriptFieldControl != null && !scriptFieldControl.ScriptField.Equals(string.Empty))
                    {
                        var fieldName = scriptFieldControl.ScriptField;
                        var fieldValue = string.Empty;
                        var fieldDescription = string.Empty;
                        var fieldSet = FormElement.GetScriptAllField();
                        foreach (ScriptField field in fieldSet.FieldList)
                        {
                            if (field.Name.Equals(fieldName))
                            {
                                fieldValue = field.Value;
                                fieldDescription = field.Description;
                                changeCmandTransactionUnit = DesignChildWindowRef.DeleteField(fieldSet.FieldList, field, changeCmandTransactionUnit);
                                break;
                            }
                        }
                        scriptFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, fieldName, fieldValue, fieldDescription));
                    }
                }
            }

            // For an existing group, the group's own parameter, transform and script fields are
            // appended, and its custom dialogs, change-by-condition and save-error settings are
            // passed back as strings.
            if (externalControl != null)
            {
                foreach (ParameterField field in externalControl.GetParameterFieldSet().FieldList)
                {
                    parameterFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, field.Name, field.Value, field.Description));
                }
                foreach (TransformField field in externalControl.GetTransformFieldSet().FieldList)
                {
                    transformFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, field.Name, field.Value, field.Description));
                }
                foreach (ScriptField field in externalControl.GetScriptFieldSet().FieldList)
                {
                    scriptFieldsElement.AppendChild(GetControlFieldToXml(xmlDoc, field.Name, field.Value, field.Description));
                }
                // Only the inner XML of the serialized custom dialogs element is kept, so the
                // caller receives bare child elements without their wrapper.
                customdialogs = externalControl.CustomDialogs.ToXmlElement(xmlDoc).InnerXml;
                changecontrolsvaluebycondition = externalControl.ChangeControlsValueByCondition;
                saveErrorCondition = externalControl.SaveErrorCondition;
            }

            // InnerXml of each collector is its child elements concatenated with no wrapper, e.g.
            // two data fields give two adjacent field elements; AddExternalControl wraps them
            // again before parsing.
            dataField = dataFieldsElement.InnerXml;
            paramField = parameterFieldsElement.InnerXml;
            transField = transformFieldsElement.InnerXml;
            scriptField = scriptFieldsElement.InnerXml;

            // Parameter mappings are computed from the original controls and the form's parameter
            // set, and they are merged into paramField only when at least one exists.
            var mappingFields = MappingUtility.GetExternalGroupParameterMappingField(externalControl, controls, FormElement.GetParameterAllField());
            if (mappingFields.Count > 0)
            {
                paramField = MappingUtility.GetParameterMappingFieldToXml(mappingFields, paramField);
            }
            return true;
        }

        /// <summary>
        /// カスタムダイアログが設定されているにコントロールのGuidは入力できない。
        /// </summary>
        /// <param name="controlList">コントロールリスト</param>
        /// <param name="errorControlName">カスタムダイアログ設定がされている場合エラーコントロールIDを返却する</param>
        /// <returns>True：コントロールにカスタムダイアログが設定されている　False：コントロールにカスタムダイアログが設定されていない</returns>
        private bool IsControlContainCustomDialog(List<ControlBase> controlList, ref string errorControlName)
        {
            // AssociatedControl is a comma-separated id list, so a dialog with "A1,B2" contributes
            // both A1 and B2 to the lookup list.
            var assocControlIdList = new List<string>();

            var retCheck = false;
            foreach(var customDialog in FormDocument.Global.CustomDialogs.CustomDialogList)
            {
                assocControlIdList.AddRange(customDialog.AssociatedControl.Split(',').ToList());
            }

            // Each matching control id is appended with a trailing comma, onto whatever text the
            // caller passed in.
            foreach(var control in controlList)
            {
                if(assocControlIdList.Contains(control.Id)){
                    errorControlName += control.Id + ",";
                    retCheck = true;
                }
            }

            if (retCheck)
            {
                // Drops the final comma, e.g. "A1,B2," becomes "A1,B2"; this runs only after at
                // least one match, so the string is never empty here.
                errorControlName = errorControlName.Substring(0, errorControlName.Length - 1);
            }
            
            return retCheck;
        }

        /// <summary>
        /// 外部Guiを作成する
        /// </summary>
        /// <param name="externalControl">作成済の外部Guiコントロール</param>
        /// <param name="sControlXml">外部Guiに追加するコントロールのコントロールxml</param>
        /// <param name="sGuid">設計書Guidと整合性をとる。ダウンロード対象のリストに入れるGuid</param>
        /// <param name="sSize">生成したExternalControlのサイズ</param>
        /// <returns>true:成功 false:失敗</returns>
        internal bool AddExternalControl(ref string sGuid, Controls.ExternalGroup externalControl = null, string sControlXml = "", string sSize = "")
        {
            // Stays false unless the design window accepts the group, and every early exit returns
            // false.
            var retCheck = false;
            // Without a design child window nothing happens and false is returned.
            if(DesignChildWindowRef != null)
            {
                var isNewGuid = false;
                Point tmpLocation = new Point(0, 0);
                Size tmpAddControlSize = new Size(0, 0);
                List<ControlBase> controls = new List<ControlBase>();
                // With no control XML, the group is built from the current selection: a new Guid
                // is made in "D" format (hyphenated, no braces), and location and size come from
                // the selection's bounding box.
                if (string.IsNullOrEmpty(sControlXml))
                {
                    controls = GetAllSectionSelectedControls(true);
                    controls = GetSelectedControlsParentCompare(controls);
                    sGuid = Guid.NewGuid().ToString("D");
                    NewExternalGroupInfo(controls, out tmpLocation, out tmpAddControlSize);
                    sSize = TypeFormattingUtility.DynamicFormatting(tmpAddControlSize);
                    // Marks the selection path; only this path deletes the original controls and
                    // builds the ExternalGroup on this page.
                    isNewGuid = true;
                }
                else
                {
                    // Otherwise the controls come from parsing the supplied XML, sGuid and sSize
                    // stay as passed, and the location stays at 0,0.
                    controls = StringToExternalControlBase(sControlXml);
                }

                // Nested groups are refused: the expanded control tree is searched for the
                // ExternalGroup type name before anything is changed.
                if (CheckTypeToTargetControls(typeof(ExternalGroup).Name, GetControls(controls, true)))
                {
                    MessageBox.Show(Resources.msg_warn_base_22, Resources.msg_caption_err, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                var customDialogErrorCtrlName = string.Empty;

                // Controls referenced by a custom dialog cannot be moved into a group; the message
                // lists their ids joined by commas.
                if (IsControlContainCustomDialog(GetControls(controls, true), ref customDialogErrorCtrlName))
                {
                    MessageBox.Show(string.Format(Resources.msg_warn_base_27, customDialogErrorCtrlName), Resources.msg_caption_err, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //親コントロールに含まれるコントロールは各親に対して追加を行うため、コントロールリストからは削除しておく。
                controls = GetSelectedControlsParentCompare(controls);
                
                if (controls.Count > 0)
                {
                    // If the controls do not share one parent, there is no single place to insert
                    // the group, so the operation stops with a warning before any field is moved.
                    DocumentElementBase parentElement = SelectParentElement(controls);                    
                    if (parentElement == null)
                    {                        
                        // Nothing has been changed yet at this point, so returning leaves the form
                        // as it was.
                        MessageBox.Show(Resources.msg_warn_base_18, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return retCheck;
                    }
                    // These strings are filled by SettingMappingFieldsToControl and then passed by
                    // ref to the design window, so the values parsed below are whatever that call
                    // hands back.
                    var dataField = string.Empty;
                    var paramField = string.Empty;
                    var transField = string.Empty;
                    var scriptField = string.Empty;
                    var customdials = string.Empty;
                    var changecontrolvauebycond = string.Empty;
                    var saveErrorCondition = string.Empty;
                    // Starts null and is replaced by the value each command call returns; passing
                    // that value on ties the field deletions, control deletions and additions to
                    // the same unit.
                    object transactionUnit = null;
                    if (!SettingMappingFieldsToControl(externalControl, controls, ref dataField, ref paramField, ref transField, ref scriptField, ref customdials, ref changecontrolvauebycond, ref saveErrorCondition, ref transactionUnit))
                    {
                        // Reached when the expanded controls contain an ExternalGroup that the
                        // earlier type check did not stop.
                        MessageBox.Show(Resources.msg_warn_base_21, Resources.msg_caption_err, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Receives the id chosen by the design window; it becomes the new group's Id
                    // below.
                    string id = string.Empty;

                    if (DesignChildWindowRef.AddExternalControl(controls, ref sGuid, sSize, TypeFormattingUtility.DynamicFormatting(tmpLocation)
                        , ref dataField, ref paramField, ref transField, ref scriptField, ref customdials, ref changecontrolvauebycond, ref saveErrorCondition, ref id, ref transactionUnit))
                    {
                        retCheck = true;
                        if (isNewGuid)
                        {
                            //コントロールをxml要素に変換して、XmlDOM要素に追加
                            //つぎに、処理対象のコントロールを全部削除し外部Gui化したExternalControlを追加します。重ねていた保存しておく。
                            var ctrlsDeleteDoc = new XmlDocument();
                            var ctrlsDeleteNode = ctrlsDeleteDoc.CreateElement("controls");
                            ctrlsDeleteDoc.AppendChild(ctrlsDeleteNode);
                            var deleteCommandInfoList = new List<DeleteControlCommandInfo>();
                            foreach (ControlBase ctrl in controls)
                            {
                                // CheckBox and RadioButton controls are skipped, so they are
                                // neither deleted nor recreated inside the group.
                                if (ctrl.ControlType.Equals("CheckBox")
                                    || ctrl.ControlType.Equals("RadioButton"))
                                {
                                    continue;
                                }

                                // Serializing before the delete keeps each control's state so it
                                // can be rebuilt after the originals are removed.
                                ctrlsDeleteNode.AppendChild(ctrl.ToXmlElement(ctrlsDeleteDoc));
                                ctrl.Clone();

                                var deleteCommandInfo = new DeleteControlCommandInfo();
                                // Each delete is addressed to the control's own parent, which for
                                // every control here is the common parent found earlier.
                                deleteCommandInfo.Receiver = (Controls.IHasControls)ctrl.ParentElement;
                                deleteCommandInfo.DeleteControl = ctrl;
                                deleteCommandInfoList.Add(deleteCommandInfo);
                            }
                            // All deletions go in one call that carries the current transaction
                            // unit, and the returned unit is used for the additions that follow.
                            transactionUnit = DesignChildWindowRef.DeleteControls(deleteCommandInfoList, transactionUnit, true);
                            var tmpCtrl = this.CreateNewControl(typeof(Controls.ExternalGroup));
                            if (tmpCtrl != null)
                            {
                                if (tmpCtrl is Controls.ExternalGroup)
                                {
                                    Controls.ExternalGroup extGruop = tmpCtrl as Controls.ExternalGroup;
                                    // Uses the id returned by the design window so the local group
                                    // matches the one it registered.
                                    tmpCtrl.Id = id;
                                    
                                    // The group is marked as a Server external control whose Path
                                    // is the repository server value from the app variables and
                                    // whose Guid matches the one sent to the design window;
                                    // Version is set to -1.
                                    var repositoryServerUrl = TheApp.GetAppVariable(AppVariableKeys.repositoryServerUrl) as string;
                                    extGruop.Path = repositoryServerUrl;
                                    extGruop.Guid = sGuid;
                                    extGruop.ExternalType = ExternalControlType.Server;
                                    extGruop.Version = -1;

                                    // Each non-empty fragment is wrapped in a root element of the
                                    // given name, e.g. dataField becomes dataFields around its
                                    // field elements, so that it parses as one document; the same
                                    // XmlDocument is reloaded for each fragment.
                                    var xmlDoc = new XmlDocument();
                                    const string format = "<{0}>{1}</{0}>";
                                    if (!string.IsNullOrEmpty(dataField))
                                    {
                                        xmlDoc.LoadXml(string.Format(format, "dataFields", dataField));
                                        var dfList = xmlDoc.SelectSingleNode("dataFields") as XmlElement;
                                        if (dfList != null)
                                        {
                                            extGruop.DatafieldNodeList = dfList.ChildNodes;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(paramField))
                                    {
                                        xmlDoc.LoadXml(string.Format(format, "parameterFields", paramField));
                                        var pfList = xmlDoc.SelectSingleNode("parameterFields") as XmlElement;
                                        if (pfList != null)
                                        {
                                            // Parameter fields are stored both as the raw node
                                            // list and as an initialized field set, while
                                            // transform and script fields are stored only as field
                                            // sets.
                                            extGruop.ParameterFieldNodeList = pfList.ChildNodes;
                                            extGruop.InitializeParameterFieldSet(pfList.ChildNodes);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(transField))
                                    {
                                        xmlDoc.LoadXml(string.Format(format, "transformFields", transField));
                                        var tfList = xmlDoc.SelectSingleNode("transformFields") as XmlElement;
                                        if (tfList != null)
                                        {
                                            extGruop.InitializeTransformFieldSet(tfList.ChildNodes);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(scriptField))
                                    {
                                        xmlDoc.LoadXml(string.Format(format, "scriptFields", scriptField));
                                        var sfList = xmlDoc.SelectSingleNode("scriptFields") as XmlElement;
                                        if (sfList != null)
                                        {
                                            extGruop.InitializeScriptFieldSet(sfList.ChildNodes);
                                        }
                                    }
                                    // Custom dialogs come back as bare child elements from
                                    // SettingMappingFieldsToControl, so they too need the wrapper
                                    // before parsing.
                                    if (!string.IsNullOrEmpty(customdials))
                                    {
                                        xmlDoc.LoadXml(string.Format(format, "customdialogs", customdials));
                                        var cdList = xmlDoc.SelectSingleNode("customdialogs") as XmlElement;
                                        if (cdList != null)
                                        {
                                            extGruop.InitializeCustomdialogs(cdList.ChildNodes);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(changecontrolvauebycond))
                                    {
                                        xmlDoc.LoadXml(string.Format(format, "changecontrolsvaluebycondition", changecontrolvauebycond));
                                        var ccList = xmlDoc.SelectSingleNode("changecontrolsvaluebycondition") as XmlElement;
                                        if (ccList != null)
                                        {
                                            // The change-by-condition setting is kept as XML text
                                            // rather than turned into objects.
                                            extGruop.ChangeControlsValueByCondition = ccList.InnerXml;
                                        }
                                    }
                                }
                                // The group takes the selection's bounding box and is added to the
                                // common parent's control list, whether that parent is a section
                                // or a control.
                                tmpCtrl.Size = tmpAddControlSize;
                                tmpCtrl.Location = tmpLocation;
                                tmpCtrl.ParentElement = parentElement;
                                if (parentElement is ZalraRia.eForm.Base.Document.SectionElementBase)
                                {
                                    transactionUnit = DesignChildWindowRef.AddNewControl((parentElement as ZalraRia.eForm.Base.Document.SectionElementBase).ControlList, tmpCtrl, transactionUnit);
                                }
                                else if (parentElement is ZalraRia.eForm.Base.Document.ControlBase)
                                {                                    
                                    transactionUnit = DesignChildWindowRef.AddNewControl((parentElement as ZalraRia.eForm.Base.Document.ControlBase).ControlList, tmpCtrl, transactionUnit);
                                }

                                //控えといたコントロールxml要素を読み込み、ExternalControlに追加
                                foreach (XmlNode node in ctrlsDeleteDoc.SelectNodes("controls/control"))
                                {
                                    XmlElement ctrlNode = node as XmlElement;
                                    if (ctrlNode != null && !string.IsNullOrEmpty(ctrlNode.Name))
                                    {
                                        var tmpCtrlNode = ZalraRia.eForm.Base.Document.ControlBase.CreateControl(ctrlNode.Attributes["control-type"].Value);
                                        tmpCtrlNode.InitializeObject(ctrlNode);
                                        tmpCtrlNode.ParentElement = tmpCtrl;
                                        DesignChildWindowRef.AddNewControl(tmpCtrl.ControlList, tmpCtrlNode, transactionUnit);
                                    }
                                }

                                // Afterwards the new group's selection is released, the page
                                // repaints, and the property grid is refreshed.
                                ReleaseControlSelected(tmpCtrl);
                                this.Invalidate();
                                this.UpdatePropertyGrid();
                            }
                        }
                    }
                }
            }
            return retCheck;
        }

        /// <summary>
        /// 外部Guiコントロール情報を取得する
        /// </summary>
        /// <param name="controls">外部Gui化するコントロール</param>
        /// <param name="startLocation">取得した起点値</param>
        /// <param name="externalGroupSize">外部Gui内コントロールのサイズ</param>
        public void NewExternalGroupInfo(List<ControlBase> controls, out Point startLocation, out Size externalGroupSize)
        {
            // Tracks the minimum X and Y over all controls, starting from the first control's
            // location.
            var newControlSize = new Point();
            // Tracks the largest right and bottom edges; it is seeded with the first non-empty
            // control size and then raised to edge coordinates.
            var tmpControlSize = new Size();
            var isFirstControl = true;

            foreach(ControlBase control in controls)
            {
                if(isFirstControl)
                {
                    newControlSize = control.Location;
                    isFirstControl = false;
                }

                if(tmpControlSize.IsEmpty)
                {
                    tmpControlSize = control.Size;
                }

                if(newControlSize.X > control.Location.X)
                {
                    newControlSize.X = control.Location.X;
                }

                if(newControlSize.Y > control.Location.Y)
                {
                    newControlSize.Y = control.Location.Y;
                }

                if(tmpControlSize.Width < (control.Location.X + control.Size.Width))
                {
                    tmpControlSize.Width = control.Location.X + control.Size.Width;
                }

                if(tmpControlSize.Height < (control.Location.Y + control.Size.Height))
                {
                    tmpControlSize.Height = control.Location.Y + control.Size.Height;
                }
            }

            startLocation = new Point(newControlSize.X, newControlSize.Y);
            // Example: controls at (10,20) with size 30x10 and at (50,5) with size 20x40 give a
            // start of (10,5) and edges of 70 and 45, so the size is 60x40; an empty list gives
            // (0,0) and 0x0.
            externalGroupSize = new Size(tmpControlSize.Width - newControlSize.X, tmpControlSize.Height - newControlSize.Y);
        }

        /// <summary>
        /// フォーカスの変更を行わず　テーブルオールフォーカスに変更する
        /// </summary>
        public void ChangeToPageTableAllTransmissionMode()
        {
            PageTableAllTransmissionModeChange(false);
        }

        /// <summary>
        /// Clears the script field on every selected control, switches image boxes to load from an
        /// image file, and refreshes the UI once after all the changes.
        /// </summary>
        private void _toolStripMenuItemScriptFieldRelease_Click(object sender, EventArgs e)
        {
            List<ControlBase> selectedControls = GetAllSectionSelectedControls(true);
            if (selectedControls.Count > 0)
            {
                foreach (ControlBase control in selectedControls)
                {
                    (control as Controls.IScriptField).ScriptField = "";
                    ImageBox imageBox = control as ImageBox;
                    if (imageBox != null) 
                    {
                        imageBox.ImageLoadType = ImageLoadType.ImageFile;
                    }
                }
                this.FormElementChangeUpdateUI();
            }
        }

        /// <summary>
        /// Several selected controls go to the list overload of DoCommandControlMenu and a single
        /// control to the single-control overload; the UI is refreshed only when the command
        /// reports a change.
        /// </summary>
        private void ContextMenuForTableLayout_DirectProcessing(string menuTag)
        {
            IDesignChildWindow designChildWindow = GetDesignChildWindow(this);
            var controls = GetAllSectionSelectedControls(true);
            if (controls == null || controls.Count < 1)
            {
                return;
            }
            else if (1 < controls.Count)
            {
                if (designChildWindow.DoCommandControlMenu(controls, menuTag))
                {
                    this.FormElementChangeUpdateUI();
                }
            }
            else
            {
                if (designChildWindow.DoCommandControlMenu(controls[0], menuTag))
                {
                    this.FormElementChangeUpdateUI();
                }
            }
        }

        /// <summary>
        /// M and S act as shortcuts for cell merge and cell split, and run only while the matching
        /// menu item is enabled; the menu closes after any key.
        /// </summary>
        private void _contextMenuForTableLayout_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.M:
                    // Find with false searches only the menu's top-level items, by item name.
                    if (ContextMenuForTableLayout.Items.Find("_toolMenuItemCellMerge", false)[0].Enabled)
                    {
                        ContextMenuForTableLayout_DirectProcessing("BYCTRL_TABLELAYOUT_CELL_MERGE");
                    }
                    break;
                case Keys.S:
                    if (ContextMenuForTableLayout.Items.Find("_toolMenuItemCellSplit", false)[0].Enabled)
                    {
                        ContextMenuForTableLayout_DirectProcessing("BYCTRL_TABLELAYOUT_SPLIT_CELL");
                    }
                    break;
                default:
                    break;
            }
            _contextMenuForTableLayout.Close();
        }

        private class DummyControl
        {
            public DummyControl()
            {
                        
            }
        }
    }
}
