using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// The viewer's input order: Tab and Shift+Tab (or the buttons of the InputOrderExpandControl)
    /// move through the page's input controls by their input-control-order, on to the next or
    /// previous page at either end; the arrow keys move inside the focused group.
    /// </summary>
    public partial class PageView
    {
        /// <summary>Area (decimillimetres) and kind of the frame drawn over the focused control.</summary>
        private Rectangle _overDrawRectangle = Rectangle.Empty;
        private OverDrawOption _overDrawOption = OverDrawOption.None;

        private List<ControlBase> InputSequenceControls
        {
            get { return this.Page.InputSeqFocusedControlsInThisPage; }
        }

        /// <summary>
        /// Makes the clicked control the focused one of the input order. False when it has no
        /// input order.
        /// </summary>
        public override bool SetFocusByControl(ControlBase controlBase)
        {
            int index = InputSequenceControls.IndexOf(controlBase);
            if (index < 0)
            {
                return false;
            }
            SelectInputSequence(index, false);
            return true;
        }

        public override void TabKeyProcessForInputSequence()
        {
            MoveInputSequence(false);
        }

        public override void ShiftTabKeyProcessForInputSequence()
        {
            MoveInputSequence(true);
        }

        /// <summary>
        /// The focused group moves inside itself first (an external group through its own
        /// order); then the next focusable control of the page, else of the next page, takes the
        /// focus.
        /// </summary>
        private void MoveInputSequence(bool isBackward)
        {
            ControlBase focused = GetInputSeqFocusedControl();
            ExternalGroup externalGroup = focused as ExternalGroup;
            if (externalGroup != null && externalGroup.SelectNextFocusInputSequence(isBackward, false))
            {
                ReleaseSelectedInputControlsByPage(null, false, false);
                this.Invalidate();
                return;
            }

            int index = FindInputSequenceIndex(GetNextStartIndex(isBackward), isBackward);
            if (index >= 0)
            {
                SelectInputSequence(index, true, isBackward);
            }
            else
            {
                CheckLastInputAndMovePage(isBackward);
            }
        }

        /// <summary>
        /// True when no focusable control follows the focused one in that direction, on this page
        /// or a later one (earlier one backwards). Unless only checking, it moves to the page
        /// that holds the next one and focuses it there.
        /// </summary>
        public override bool CheckLastInputAndMovePage(bool isBackward, bool isOnlyCheck = false)
        {
            if (FindInputSequenceIndex(GetNextStartIndex(isBackward), isBackward) >= 0)
            {
                return false;
            }

            FormElement form = this.Page.ParentElement.ParentElement as FormElement;
            int pageCount = form.GetTotalPageCount();
            for (int displayIndex = form.GetDisplayIndexByFormIndex(this.Page.Index) + (isBackward ? -1 : 1);
                displayIndex >= 1 && displayIndex <= pageCount; displayIndex += isBackward ? -1 : 1)
            {
                PageView pageView = form.GetPageView(displayIndex);
                if (pageView == null)
                {
                    continue;
                }
                int index = pageView.FindInputSequenceIndex(isBackward ? pageView.InputSequenceControls.Count - 1 : 0, isBackward);
                if (index >= 0)
                {
                    if (!isOnlyCheck)
                    {
                        ReleaseSelectedInputControlsByPage();
                        _inputSeqFocusedControlIndex = -1;
                        _inputSeqFocusedControl = null;
                        form.MovePageIndex(displayIndex);
                        pageView.SelectInputSequence(index, true, isBackward);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The arrow keys move inside the focused check or radio group (a radio button is chosen
        /// as it is reached), an external group, or through a drop-down's items; Space ticks the
        /// current check box.
        /// </summary>
        public override bool KeyProcessForInputSequence(Keys keyData)
        {
            ControlBase focused = GetInputSeqFocusedControl();
            if (focused == null || this.ActivatedEditingControl != null)
            {
                return false;
            }

            bool isBackward = keyData == Keys.Up || keyData == Keys.Left;
            bool isArrow = isBackward || keyData == Keys.Down || keyData == Keys.Right;
            if (focused is SpreadSelectBase && isArrow)
            {
                (focused as SpreadSelectBase).SelectNextFocusInputSequence(isBackward, true);
            }
            else if (focused is CheckSelect && keyData == Keys.Space)
            {
                (focused as CheckSelect).SetCheckToggleCurrentCheckBox();
            }
            else if (focused is ExternalGroup && isArrow)
            {
                if (isBackward)
                {
                    (focused as ExternalGroup).UpOrLeftKeyProcessForInputSequence();
                }
                else
                {
                    (focused as ExternalGroup).DownOrRightKeyProcessForInputSequence();
                }
            }
            else if (focused is DropDownSelect && (keyData == Keys.Up || keyData == Keys.Down))
            {
                (focused as DropDownSelect).SelectNextData(isBackward);
            }
            else
            {
                return false;
            }
            this.Invalidate();
            return true;
        }

        /// <summary>
        /// Ends the editing and the input-order marks of the page's controls (or of the given ones).
        /// </summary>
        public override void ReleaseSelectedInputControlsByPage(List<ControlBase> controls = null, bool isInitializeInputSeqSelected = true, bool isInitializeSubInputSeqSelectIndex = true)
        {
            foreach (ControlBase controlBase in controls ?? this.Page.GetAllControls())
            {
                if (isInitializeSubInputSeqSelectIndex)
                {
                    if (controlBase is SpreadSelectBase)
                    {
                        (controlBase as SpreadSelectBase).InputSeqSelectIndex = 0;
                    }
                    else if (controlBase is ExternalGroup)
                    {
                        (controlBase as ExternalGroup).InputSeqSelectIndex = 0;
                    }
                }
                if (isInitializeInputSeqSelected)
                {
                    if (controlBase is TextEditBase)
                    {
                        (controlBase as TextEditBase).ReleaseEditor();
                    }
                    controlBase.InputSeqSelected = false;
                }
            }
            AllChildInputOrderExpandControlDispose();
        }

        public override void AllChildInputOrderExpandControlDispose()
        {
            foreach (ControlBase controlBase in this.Page.GetAllControls())
            {
                if (controlBase.InputOrderExpandControl != null)
                {
                    controlBase.InputOrderExpandControl.Dispose();
                    controlBase.InputOrderExpandControl = null;
                }
            }
        }

        /// <summary>
        /// Closes what the page's controls opened over the page (editors, popups), committing an
        /// open text editor first.
        /// </summary>
        public override void AllChildControlsDispose()
        {
            IEditingTextDesign editing = this.ActivatedEditingControl as IEditingTextDesign;
            if (editing != null)
            {
                editing.ReleaseEditor();
            }
            AllChildInputOrderExpandControlDispose();
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                this.Controls[i].Dispose();
            }
        }

        public override void SetOverDrawingInfo(Point point, Size size, OverDrawOption overDrawOption, bool isAddInfo = false)
        {
            _overDrawRectangle = new Rectangle(point, size);
            _overDrawOption = overDrawOption;
        }

        public ControlBase GetInputSeqFocusedControl()
        {
            if (_inputSeqFocusedControlIndex < 0 || _inputSeqFocusedControlIndex >= InputSequenceControls.Count)
            {
                return null;
            }
            return InputSequenceControls[_inputSeqFocusedControlIndex];
        }

        /// <summary>
        /// Where the search for the next control starts; with nothing focused, at the first (last
        /// backwards) control.
        /// </summary>
        private int GetNextStartIndex(bool isBackward)
        {
            if (_inputSeqFocusedControlIndex < 0)
            {
                return isBackward ? InputSequenceControls.Count - 1 : 0;
            }
            return isBackward ? _inputSeqFocusedControlIndex - 1 : _inputSeqFocusedControlIndex + 1;
        }

        /// <summary>
        /// The first visible and enabled control of the input order from the index on, in the
        /// direction given; -1 when there is none.
        /// </summary>
        private int FindInputSequenceIndex(int start, bool isBackward)
        {
            List<ControlBase> controls = InputSequenceControls;
            for (int i = start; i >= 0 && i < controls.Count; i += isBackward ? -1 : 1)
            {
                if (!controls[i].CheckForParentVisible() && !controls[i].CheckForParentEnable())
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Marks the control at the index as focused; a text edit reached by the keyboard opens
        /// its editor, an external group reached backwards starts at its last control.
        /// </summary>
        private void SelectInputSequence(int index, bool byKeyboard, bool isBackward = false)
        {
            ReleaseSelectedInputControlsByPage(null, byKeyboard, byKeyboard);
            foreach (ControlBase controlBase in InputSequenceControls)
            {
                controlBase.InputSeqSelected = false;
            }
            _inputSeqFocusedControlIndex = index;
            _inputSeqFocusedControl = InputSequenceControls[index];
            _inputSeqFocusedControl.InputSeqSelected = true;
            if (byKeyboard && _inputSeqFocusedControl is TextEditBase)
            {
                (_inputSeqFocusedControl as TextEditBase).TextEdit_MouseClick(null);
            }
            else if (byKeyboard)
            {
                // The keys go on to the page, not to the editor just closed.
                this.Focus();
                if (isBackward && _inputSeqFocusedControl is ExternalGroup)
                {
                    (_inputSeqFocusedControl as ExternalGroup).SetLastInputSeqSelectIndex();
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Frames the focused control of the input order over the page.
        /// </summary>
        private void DrawOverDrawingInfo(MillimeterGraphics mg)
        {
            if (_overDrawOption == OverDrawOption.None)
            {
                return;
            }
            using (Pen pen = new Pen(_overDrawOption == OverDrawOption.InputSequence ? Color.DodgerBlue : Color.Orange, 5f))
            {
                mg.DrawRectangle(pen, _overDrawRectangle);
            }
        }
    }
}
