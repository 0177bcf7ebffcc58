using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid editor of the field bindings (data, parameter, transform, script and system
    /// field): a drop-down list of the fields of that kind, from the control's external group when
    /// it lies in one, else from its form. The first entry, "(없음)", clears the binding.
    /// </summary>
    public class ChangeFieldValueEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Returns the chosen field name, or for the system field the chosen SystemFieldType; the
        /// value is kept when nothing is chosen or there is no editor service.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (context != null && context.Instance != null && provider != null)
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null)
                return value;

            // Items are shown as text; values[i] is what item i stands for.
            List<object> values = new List<object>();
            ListBox listBox = new ListBox();
            listBox.BorderStyle = BorderStyle.None;
            if (value is Enum)
            {
                TypeConverter converter = context.PropertyDescriptor.Converter;
                foreach (object systemField in Enum.GetValues(value.GetType()))
                {
                    values.Add(systemField);
                    listBox.Items.Add(converter.ConvertToString(context, systemField));
                }
            }
            else
            {
                values.Add(string.Empty);
                listBox.Items.Add(Resources.msg_caption_none);
                List<string> names = new List<string>();
                FieldSet fieldSet = GetFieldSet(context);
                if (fieldSet != null)
                {
                    foreach (FieldBase field in fieldSet.FieldList)
                        names.Add(field.Name);
                }
                names.Sort();
                foreach (string name in names)
                {
                    values.Add(name);
                    listBox.Items.Add(name);
                }
            }
            listBox.SelectedIndex = values.IndexOf(value ?? string.Empty);
            listBox.Click += delegate { edSvc.CloseDropDown(); };

            edSvc.DropDownControl(listBox);

            if (listBox.SelectedIndex < 0)
                return value;
            return values[listBox.SelectedIndex];
        }

        /// <summary>
        /// The field set the bound property names, seen from the control in the grid (a clone
        /// there, so its original is used). Null for a control outside a form, or when the form
        /// or its external group has no such set.
        /// </summary>
        internal static FieldSet GetFieldSet(ITypeDescriptorContext context)
        {
            ControlBase control = context.Instance as ControlBase;
            if (control == null || context.PropertyDescriptor == null)
                return null;
            if (control.OriginObject is ControlBase)
                control = (ControlBase)control.OriginObject;

            FormElement form = ControlBase.GetForm(control);
            if (form == null)
                return null;
            ExternalGroup group = ControlBase.GetExternalGroup(control);
            switch (context.PropertyDescriptor.Name)
            {
                case "DataField":
                    return form.GetDataAllField(group);
                case "ParameterField":
                    return group == null ? form.GetParameterAllField() : group.GetParameterFieldSet();
                case "TransformField":
                    return group == null ? form.GetTransformAllField() : group.GetTransformFieldSet();
                case "ScriptField":
                    return group == null ? form.GetScriptAllField() : group.GetScriptFieldSet();
            }
            return null;
        }
    }
}
