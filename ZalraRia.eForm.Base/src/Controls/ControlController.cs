/*
 * Supports the form designer's property grid and design surface for control ordering and data
 * formatting. DataFormattingEditor opens a modal dialog to pick a data format for a ControlBase
 * and returns the chosen value to the grid. ControlOrderMaker paints small numbered badges onto a
 * MillimeterGraphics surface, showing each control's accessible order or input order.
 * AccessibleControlOrderByDuplicatesConverter parses an accessible-order value typed into the grid
 * and rejects it when another control in the same section already uses that number. To find that
 * section, the converter walks up the parent elements.
 */
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design; 
using System.Windows.Forms; 
using System.Xml.Serialization;
using ZalraRia.eForm.PlugInIF;
using System.Windows;
namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Adds nothing to TypeConverter; every conversion query is answered by the base class.
    /// </summary>
    public class DataFormattingConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return base.CanConvertFrom(context, sourceType);
        }
    }
    public class DataFormattingEditor : UITypeEditor
    {
        /// <summary>
        /// Offers the modal ellipsis button only when the grid is editing an actual object; with no
        /// context or no instance, the base style is returned.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }
        /// <summary>
        /// Returns the dialog's format on OK. It returns the incoming value unchanged on Cancel, or
        /// when the context, the provider or the editor service is missing. The editor service is
        /// only checked for presence; the dialog itself is shown with ShowDialog.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            if (context != null && context.Instance != null && provider != null)
            {
                editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }
            if (editorService != null)
            {
                ControlBase controlBase = null;
                // An instance that is not a ControlBase is refused with an exception instead of
                // quietly keeping the old value.
                if (context.Instance is ControlBase)
                {
                    controlBase = (ControlBase)context.Instance;
                }
                else
                {
                    throw new Exception("대상 컨트롤이 지원하지 않습니다.");
                }

                ViewDataFormattingDialog viewPropertyDialog = new ViewDataFormattingDialog();
                // The as-cast passes null to the dialog when the control does not implement
                // IDataFormatting.
                viewPropertyDialog.SetCurrntFormat(controlBase as IDataFormatting);
                if (viewPropertyDialog.ShowDialog() == DialogResult.OK)
                {
                    // The dialog wrote the format into the grid's object; Mono's grid sets (and
                    // reports) only a value that differs from the one the object holds.
                    ((IDataFormatting)controlBase).Format = null;
                    value = viewPropertyDialog.Format;
                    return value;
                }
            }
            return value;
        } 
    }

    /// <summary>
    /// Draws order badges on the design view; each overload draws nothing when the order is 0.
    /// </summary>
    class ControlOrderMaker
    {
        public ControlOrderMaker()
        {
        }

        /// <summary>
        /// Paints a 60 by 36 SteelBlue box offset by 2 from the control's absolute location and
        /// centres the accessible-order number horizontally. Example: text measuring 25.5 wide
        /// gives (int)34.5 = 34, halved to 17, so the text starts 17 units right of the control's
        /// left edge; text 60 or wider gets no offset.
        /// </summary>
        internal void UpdateDesignView(MillimeterGraphics g, ControlBase controlbase)
        {
            if (controlbase.AccessibleControlOrder != 0)
            {
                g.FillRectangle(Brushes.SteelBlue, new Rectangle(controlbase.AbsoluteLocation.X + 2, controlbase.AbsoluteLocation.Y + 2, 60, 36));

                Font font = new Font("Arial", 6f, FontStyle.Bold);
                string text = controlbase.AccessibleControlOrder.ToString();
                float textWidth = g.MeasureString(text, font).Width;
                int plusWidth = 0;
                if (textWidth < 60)
                {
                    plusWidth = (int)(60 - textWidth) / 2;
                }
                g.DrawString(text, font, Brushes.Lavender, 
                    new Point(controlbase.AbsoluteLocation.X + plusWidth, controlbase.AbsoluteLocation.Y + 6));
            }
        }

        /// <summary>
        /// Same badge as the accessible-order one, but SeaGreen and showing InputControlOrder. With
        /// rightPosition the box moves from offset 2 to offset 65, which is 3 units past where a
        /// default 60-wide badge ends, so two badges can sit side by side.
        /// </summary>
        internal void UpdateDesignView(MillimeterGraphics g, EntryBase entryBase , bool rightPosition = false)
        {
            if (entryBase.InputControlOrder != 0)
            {
                var x = 2;
                if (rightPosition)
                {
                    x = x + 63;
                }
                g.FillRectangle(Brushes.SeaGreen, new Rectangle(entryBase.AbsoluteLocation.X + x, entryBase.AbsoluteLocation.Y + 2, 60, 36));

                Font font = new Font("Arial", 6f, FontStyle.Bold);
                string text = entryBase.InputControlOrder.ToString();
                float textWidth = g.MeasureString(text, font).Width;
                int plusWidth = 0;
                if (textWidth < 60)
                {
                    plusWidth = (int)(60 - textWidth) / 2;
                }
                g.DrawString(text, font, Brushes.Lavender, 
                    new Point(entryBase.AbsoluteLocation.X + x + plusWidth, entryBase.AbsoluteLocation.Y + 6));
            }
        }

        /// <summary>
        /// This overload and the two below repeat the EntryBase drawing exactly, for Camera,
        /// SignatureInput and ExternalGroup. A change to badge size, colour or offset has to be
        /// made in all four.
        /// </summary>
        internal void UpdateDesignView(MillimeterGraphics g, Camera entryBase, bool rightPosition = false)
        {
            if (entryBase.InputControlOrder != 0)
            {
                var x = 2;
                if (rightPosition)
                {
                    x = x + 63;
                }
                g.FillRectangle(Brushes.SeaGreen, new Rectangle(entryBase.AbsoluteLocation.X + x, entryBase.AbsoluteLocation.Y + 2, 60, 36));
                
                Font font = new Font("Arial", 6f, FontStyle.Bold);
                string text = entryBase.InputControlOrder.ToString();
                float textWidth = g.MeasureString(text, font).Width;
                int plusWidth = 0;
                if (textWidth < 60)
                {
                    plusWidth = (int)(60 - textWidth) / 2;
                }
                g.DrawString(text, font, Brushes.Lavender, 
                    new Point(entryBase.AbsoluteLocation.X + x + plusWidth, entryBase.AbsoluteLocation.Y + 6));
            }
        }

        internal void UpdateDesignView(MillimeterGraphics g, SignatureInput entryBase, bool rightPosition = false)
        {
            if (entryBase.InputControlOrder != 0)
            {
                var x = 2;
                if (rightPosition)
                {
                    x = x + 63;
                }
                g.FillRectangle(Brushes.SeaGreen, new Rectangle(entryBase.AbsoluteLocation.X + x, entryBase.AbsoluteLocation.Y + 2, 60, 36));

                Font font = new Font("Arial", 6f, FontStyle.Bold);
                string text = entryBase.InputControlOrder.ToString();
                float textWidth = g.MeasureString(text, font).Width;
                int plusWidth = 0;
                if (textWidth < 60)
                {
                    plusWidth = (int)(60 - textWidth) / 2;
                }
                g.DrawString(text, font, Brushes.Lavender, 
                    new Point(entryBase.AbsoluteLocation.X + x + plusWidth, entryBase.AbsoluteLocation.Y + 6));
            }
        }

        internal void UpdateDesignView(MillimeterGraphics g, ExternalGroup entryBase, bool rightPosition = false)
        {
            if (entryBase.InputControlOrder != 0)
            {
                var x = 2;
                if (rightPosition)
                {
                    x = x + 63;
                }
                g.FillRectangle(Brushes.SeaGreen, new Rectangle(entryBase.AbsoluteLocation.X + x, entryBase.AbsoluteLocation.Y + 2, 60, 36));

                Font font = new Font("Arial", 6f, FontStyle.Bold);
                string text = entryBase.InputControlOrder.ToString();
                float textWidth = g.MeasureString(text, font).Width;
                int plusWidth = 0;
                if (textWidth < 60)
                {
                    plusWidth = (int)(60 - textWidth) / 2;
                }
                g.DrawString(text, font, Brushes.Lavender, 
                    new Point(entryBase.AbsoluteLocation.X + x + plusWidth, entryBase.AbsoluteLocation.Y + 6));
            }
        }
    } 

    /// <summary>
    /// Beyond the base conversions, it accepts only string input; conversions back to text are left
    /// to TypeConverter.
    /// </summary>
    class AccessibleControlOrderByDuplicatesConverter : TypeConverter
    {
        // Overrides the CanConvertFrom method of TypeConverter. 
        // The ITypeDescriptorContext interface provides the context for the 
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertFrom(ITypeDescriptorContext context,
           Type sourceType)
        {

            if (typeof(string) == sourceType)
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// Walks up the ParentElement links and returns the nearest ancestor that is a
        /// SectionElementBase. It returns null when the element is null or no ancestor qualifies,
        /// and never returns the element itself, even if that element is a section.
        /// </summary>
        private SectionElementBase GetSection(DocumentElementBase currentElement)
        {
            if (currentElement == null)
            {
                return null;
            }
            if (currentElement.ParentElement is SectionElementBase)
            {
                return (SectionElementBase)currentElement.ParentElement;
            }
            else
            {
                if (currentElement.ParentElement != null)
                {
                    return GetSection(currentElement.ParentElement);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true when any control that PageDesignRef.GetControls gathers from the section's
        /// ControlList already carries the given order. Order 0 is never reported as taken, so any
        /// number of controls may share 0. A control without a PageDesignRef is never reported as a
        /// duplicate.
        /// </summary>
        public bool CheckAccessibleControlOrder(ControlBase controlBase, int index)
        {
            if (controlBase.PageDesignRef != null)
            {
                SectionElementBase sectionElement = GetSection(controlBase);
                List<ControlBase> totalChildControl = controlBase.PageDesignRef.GetControls(sectionElement.ControlList, true, true, false, false, false);
                foreach (ControlBase item in totalChildControl)
                {
                    if (item.AccessibleControlOrder != 0 && item.AccessibleControlOrder == index)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        // Overrides the ConvertFrom method of TypeConverter.   
        public override object ConvertFrom(ITypeDescriptorContext context,
           System.Globalization.CultureInfo culture, object value)
        {
            string typeName = string.Empty;
            if (context != null && context.Instance != null &&
                context.PropertyDescriptor != null)
            {
                typeName = context.PropertyDescriptor.Name;
                // The check runs on the instance's OriginObject, not on the object the grid shows;
                // if OriginObject is not a ControlBase, the duplicate check is skipped.
                ControlBase controlBase = (context.Instance as ControlBase).OriginObject as ControlBase;
                if (controlBase != null && CheckAccessibleControlOrder(controlBase, Convert.ToInt32(value)))
                {
                    // The exception aborts the conversion, so a duplicate value is never returned
                    // for assignment.
                    throw new ArgumentException(Properties.Resources.msg_warn_base_17);
                }
            }
            // Non-numeric text makes Convert.ToInt32 throw, here or already in the check above,
            // which also aborts the edit.
            return Convert.ToInt32(value);
        }
    }
}
