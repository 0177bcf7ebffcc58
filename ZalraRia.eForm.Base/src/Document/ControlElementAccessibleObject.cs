using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// Accessibility object of a control drawn on a page view (controls are not windows): its name,
    /// the message a screen reader reads, a role by control type and its place on the screen.
    /// </summary>
    public class ControlElementAccessibleObject : AccessibleObject
    {
        private readonly ControlBase _control;

        public ControlElementAccessibleObject(ControlBase control)
        {
            _control = control;
        }

        public override string Name
        {
            get { return _control.AccessibleName; }
            set { _control.AccessibleName = value; }
        }

        /// <summary>
        /// The control's voice message (its value and state, e.g. the checked item of a CheckSelect).
        /// </summary>
        public override string Value
        {
            get { return _control.GetAccessibleVoiceMessage(); }
            set { }
        }

        public override string Description
        {
            get { return _control.GetAccessibleVoiceMessage(); }
        }

        public override AccessibleRole Role
        {
            get
            {
                if (_control is TextEditBase) return AccessibleRole.Text;
                if (_control is CheckSelect) return AccessibleRole.CheckButton;
                if (_control is RadioSelect) return AccessibleRole.RadioButton;
                if (_control is DropDownSelect || _control is DatePicker) return AccessibleRole.ComboBox;
                if (_control is LabelBase) return AccessibleRole.StaticText;
                if (_control is ImageBase) return AccessibleRole.Graphic;
                if (_control is TableLayout) return AccessibleRole.Table;
                if (_control is ContainerBase) return AccessibleRole.Grouping;
                return AccessibleRole.Client;
            }
        }

        public override AccessibleStates State
        {
            get
            {
                if (!_control.Visible) return AccessibleStates.Invisible;

                AccessibleStates state = AccessibleStates.Focusable;
                if (!_control.Enable) state |= AccessibleStates.Unavailable;
                if (_control.AccessibleSelected) state |= AccessibleStates.Focused;
                return state;
            }
        }

        /// <summary>
        /// The control's pixel rectangle on its host at the host's zoom, in screen coordinates;
        /// empty while the control is on no host.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                Control host = _control.GetHostControl();
                if (host == null) return Rectangle.Empty;

                Rectangle pixelArea = Unit.Decimillimeter2Pixel(new Rectangle(_control.AbsoluteLocation, _control.Size), _control.GetZoomRate());
                return host.RectangleToScreen(pixelArea);
            }
        }

        public override AccessibleObject Parent
        {
            get
            {
                Control host = _control.GetHostControl();
                return host != null ? host.AccessibilityObject : base.Parent;
            }
        }
    }
}
