/*
 * Supplies a property-grid editor that opens ChangeDynamicValueByConditionDlg for a dynamic value.
 * It works out the form element, an optional external group control and the page design from the
 * edited object, and hands them and the current value to that dialog. Holding exactly Ctrl+Shift
 * opens ChangeControlsValueByConditionDlg instead. Every path that does not end with OK in one of
 * the two dialogs returns the original value unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using ZalraRia.eForm.Base.Properties;
using System.Windows.Forms;
namespace ZalraRia.eForm.Base.Controls
{
    internal class ChangeDynamicValueByConditionEditor : UITypeEditor
    {
        /// <summary>
        /// Offers the modal "..." button only when a target instance is known.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                    return UITypeEditorEditStyle.Modal;                
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ZalraRia.eForm.Base.Document.FormElement _formElement = null;

            bool formTypeDecimal = false;
            PageDesign _designRef = null;
            IWindowsFormsEditorService edSvc = null;
            // The editor service is looked up only when context, instance and provider are all
            // present; without it no dialog opens.
            if (context != null && context.Instance != null && provider != null)
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                ZalraRia.eForm.Base.Document.ControlBase externalGroupControl = null;
                // EntryBase and ImageBase read the form through the PageDesignRef of their
                // OriginObject and set formTypeDecimal, which the dialog receives as
                // isControlOrForm.
                if (context.Instance is EntryBase)
                {
                    EntryBase entryCell = (EntryBase)context.Instance;
                    formTypeDecimal = true;

                    _formElement = (entryCell.OriginObject as EntryBase).PageDesignRef.FormElement;
                }
                else if (context.Instance is ImageBase)
                {
                    ImageBase pictureCell = (ImageBase)context.Instance;
                    formTypeDecimal = true;
                    _formElement = (pictureCell.OriginObject as ImageBase).PageDesignRef.FormElement;
                }
                else if (context.Instance is ZalraRia.eForm.Base.Document.FormElement)
                {
                    // The form element is taken from the OriginObject of the edited object, not
                    // from the edited object itself.
                    _formElement = (((ZalraRia.eForm.Base.Document.FormElement)context.Instance).OriginObject as ZalraRia.eForm.Base.Document.FormElement);
                }
                else if (context.Instance is ZalraRia.eForm.Base.Document.Body)
                {
                    // For a Body, the form element is the parent element of its origin.
                    _formElement = ((((ZalraRia.eForm.Base.Document.Body)context.Instance).OriginObject as ZalraRia.eForm.Base.Document.Body).ParentElement as ZalraRia.eForm.Base.Document.FormElement);
                }
                else if (context.Instance is ExternalGroup)
                {
                    ExternalGroup externalControl = (ExternalGroup)context.Instance;

                    // The group's origin control becomes externalGroupControl. The form comes from
                    // its FormDocument, or else from GetFormDocument when that is not set.
                    externalGroupControl = ((context.Instance as ZalraRia.eForm.Base.Document.ControlBase).OriginObject as ZalraRia.eForm.Base.Document.ControlBase);
                    if ((externalControl.OriginObject as ExternalGroup).FormDocument != null)
                    {
                        _formElement = (externalControl.OriginObject as ExternalGroup).FormDocument.Form;
                    }
                    else
                    {
                        ZalraRia.eForm.Base.Document.FormDocument fd = ZalraRia.eForm.Base.Document.DocumentElementBase.GetFormDocument(externalGroupControl, true);
                        if (fd != null)
                        {
                            _formElement = fd.Form;
                        }
                    }
                    
                }
                else
                {
                    // Any other instance type throws with msg_exception_base_03.
                    throw new Exception(Resources.msg_exception_base_03);//"지원하지 않는 객체입니다.");
                }

                if (context.Instance is Document.ControlBase)
                {
                    Document.ControlBase controlBase = context.Instance as Document.ControlBase;
                    if (controlBase != null)
                    {
                        _designRef = (controlBase.OriginObject as Document.ControlBase).PageDesignRef;
                        if (_designRef != null)
                        {
                            // Through the ref argument, this call may set or replace
                            // externalGroupControl with an "ExternalGroup" control found from this
                            // control.
                            _designRef.CheckParentToTargetControl("ExternalGroup", controlBase.OriginObject as Document.ControlBase, ref externalGroupControl);
                        }
                    }
                }


                if (_formElement != null || externalGroupControl != null)
                {
                    if (externalGroupControl != null)
                    {
                        // An external group whose form could not be resolved ends the edit with
                        // the value unchanged.
                        if (_formElement == null)
                        {
                            return value;
                        }
                    }
                    else if (formTypeDecimal)
                    {
                        List<Document.ControlBase> controlList = _formElement.GetAllControls(null, false, false);
                        ZalraRia.eForm.Base.Document.FieldSet parameterField = _formElement.GetParameterAllField();
                        // A form with no controls and no parameter fields shows msg_warn_base_05
                        // and returns the value unchanged, because there would be nothing for a
                        // condition to reference.
                        if (controlList.Count < 1 && parameterField.FieldList.Count < 1)
                        {
                            System.Windows.Forms.MessageBox.Show(Resources.msg_warn_base_05, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return value;
                        }
                    }
                    else
                    {
                        List<Document.ControlBase> controlList = _formElement.GetAllControls(null, false, false);
                        ZalraRia.eForm.Base.Document.FieldSet parameterField = _formElement.GetParameterAllField();
                        if (controlList.Count < 1 && parameterField.FieldList.Count < 1)
                        {
                            System.Windows.Forms.MessageBox.Show(Resources.msg_warn_base_05, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return value;
                        }
                    }
                                       
                                        
                    // Instances that are not a ControlBase, and controls without a design, fall
                    // back to the form's host control as the page design.
                    if (_designRef == null)
                    {//외부그룹객체 바인딩된 필드는 아래 구문으로 페이지 디자인을 찾아낸다.
                        if (_formElement != null)
                            _designRef = _formElement.GetHostControl() as PageDesign;
                    }                            

                    //양식종류에 해당하는 Key, Value 정보(양식편집에서 참조가 가능한 양식종류, 양식내 객체의 경로 정보)
                    Dictionary<string, string> pageTemplateList =  null;

                    // The page template list comes from the design; without a design the edit ends
                    // with the value unchanged.
                    if (_designRef != null)
                    {                        
                        pageTemplateList = _designRef.GetPageTemplateList();
                    }
                    else
                    {
                        return value;
                    }
                    
                    ChangeDynamicValueByConditionDlg popup = new ChangeDynamicValueByConditionDlg(_formElement, value, formTypeDecimal, externalGroupControl, pageTemplateList);
                    // Both dialogs are built before the choice is made. Casting to string throws
                    // for a non-string value, while null passes through.
                    ChangeControlsValueByConditionDlg passwordPopup = new ChangeControlsValueByConditionDlg((string)value);
                    // The test is an exact match, so only Ctrl+Shift alone picks the second
                    // dialog. Example: Ctrl+Shift+Alt fails Equals and opens the main dialog.
                    if (!Control.ModifierKeys.Equals(Keys.Shift | Keys.Control))
                    {
                        if (popup.ShowDialog() == DialogResult.OK)
                        {
                            value = popup.Value;                            
                            return value;
                        }
                    }
                    else
                    {
                        if (passwordPopup.ShowDialog() == DialogResult.OK)
                        {
                            value = passwordPopup.Value;
                            return value;
                        }
                    }
                }
            }
            // Reached on cancel, on a missing service, or when neither dialog returns OK.
            return value;
        }
    }
}
