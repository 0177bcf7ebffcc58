/*
 * Applies editing commands from a form designer page to its selected controls: font style, text
 * colour, text alignment, matching sizes, even spacing, stacking order, page alignment and
 * swapping one control for another. Most commands follow one pattern: clone each affected control,
 * change the clone, pair the original and the clone in a ChangeCommandInfo, and hand the whole
 * list to the design child window's ChangeControls in one call before repainting and refreshing
 * the property grid. Stacking-order commands instead delete and re-insert a control within its
 * parent's live control list, passing an opaque objTrx value from one design-window call to the
 * next. Sibling lookups resolve a control's parent as a section, another control or a table cell,
 * and take that parent's ControlList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;
using GroupBox = ZalraRia.eForm.Base.Controls.GroupBox;


namespace ZalraRia.eForm.Base
{
    public partial class PageDesign : PageViewBase
    {
        #region public method

        /// <summary>
        /// Sets or clears one FontStyle flag on every selected control in all sections, leaving the
        /// other flags as they were. Controls whose clone does not implement IFontEdit are skipped.
        /// </summary>
        public void OnChangeFontStyleChecked(bool isChecked, FontStyle style)
        {
            // Each control is cloned and only the clone is edited, so the original stays untouched
            // as the "before" half of the change pair given to ChangeControls.
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in targetControls)
            {
                IFontEdit fontEdit = control.Clone() as IFontEdit;
                if (fontEdit != null)
                {
                    FontStyle newFontStyle = fontEdit.Font.Style;

                    // Flag arithmetic example: current style Bold|Italic, style Italic, unchecked
                    // gives Bold|Italic & ~Italic = Bold; checked on a plain Bold font gives
                    // Bold|Italic.
                    if (isChecked)
                    {
                        newFontStyle |= style;
                    }
                    else
                    {
                        newFontStyle &= ~style;
                    }

                    // A System.Drawing.Font's style cannot be changed in place, so a new Font is
                    // built from the old family name and size with the new style.
                    fontEdit.Font = new Font(fontEdit.Font.FontFamily.Name, fontEdit.Font.Size, newFontStyle);
                    changeCommands.Add(new ChangeCommandInfo(control, fontEdit as ControlBase));
                }
            }

            // ChangeControls is called only when at least one control was edited, but the repaint
            // and property grid refresh below always run.
            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Gives every selected control that implements IFontEdit the same fore colour, batching
        /// all edits into one ChangeControls call.
        /// </summary>
        public void OnChangeForeColor(Color color)
        {
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in targetControls)
            {
                IFontEdit fontEdit = control.Clone() as IFontEdit;
                if (fontEdit != null)
                {
                    fontEdit.ForeColor = color;
                    changeCommands.Add(new ChangeCommandInfo(control, fontEdit as ControlBase));
                }
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Returns the design child window's page template list, or null when this page has no
        /// design child window.
        /// </summary>
        public Dictionary<string, string> GetPageTemplateList()
        {
            IDesignChildWindow designWindow = GetDesignChildWindow(this);

            if (designWindow != null)
            {
                return designWindow.GetPageTemplateList();
            }

            return null;
        }


        /// <summary>
        /// Applies one horizontal text alignment to every selected control whose clone implements
        /// ITextAlign; other controls are left out of the batch.
        /// </summary>
        public void OnChangeHorizontalTextAlign(HorizontalAlign horizontalAlign)
        {
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in targetControls)
            {
                ITextAlign txtAlignEdit = control.Clone() as ITextAlign;
                if (txtAlignEdit != null)
                {
                    txtAlignEdit.HorizontalAlign = horizontalAlign;
                    changeCommands.Add(new ChangeCommandInfo(control, txtAlignEdit as ControlBase));
                }
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Vertical counterpart of OnChangeHorizontalTextAlign, setting VerticalAlign on clones of
        /// the selected controls that implement ITextAlign.
        /// </summary>
        public void OnChangeVerticalTextAlign(VerticalAlign verticalAlign)
        {
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in targetControls)
            {
                ITextAlign txtAlignEdit = control.Clone() as ITextAlign;
                if (txtAlignEdit != null)
                {
                    txtAlignEdit.VerticalAlign = verticalAlign;
                    changeCommands.Add(new ChangeCommandInfo(control, txtAlignEdit as ControlBase));
                }
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Works on the list it is given rather than on the current selection, assigning the same
        /// Font object to every control in it that implements IFontEdit.
        /// </summary>
        public void SetInnerControlFontChange(List<ControlBase> controls, Font font)
        {
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in controls)
            {
                IFontEdit FontEdit = control.Clone() as IFontEdit;
                if (FontEdit != null)
                {
                    FontEdit.Font = font;
                    changeCommands.Add(new ChangeCommandInfo(control, FontEdit as ControlBase));
                }
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Like SetInnerControlFontChange but sets the fore colour, again on the given controls
        /// rather than the selection.
        /// </summary>
        public void SetInnerControlForeColorChange(List<ControlBase> controls, Color foreColor)
        {
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in controls)
            {
                IFontEdit fontEdit = control.Clone() as IFontEdit;
                if (fontEdit != null)
                {
                    fontEdit.ForeColor = foreColor;
                    changeCommands.Add(new ChangeCommandInfo(control, fontEdit as ControlBase));
                }
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


		/// <summary>
		/// Makes every selected sibling of the main selected control take the main control's width
		/// and height; nothing happens when no control is marked MainSelected.
		/// </summary>
		public void OnCommandControlSameAll()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (mainSelectedControl == null)
                return;

            // Only selected siblings under the same parent are resized; selected controls in other
            // sections or containers are not included.
            List<ControlBase> targetControls = GetSiblingControlList(mainSelectedControl, true);

            int width = mainSelectedControl.Size.Width;
            int height = mainSelectedControl.Size.Height;

            this.SetSameSize(mainSelectedControl, targetControls, width, height);
        }


        /// <summary>
        /// Returns a new list holding the control's siblings (including the control itself) from
        /// its parent's ControlList, so later removals from it leave the parent untouched.
        /// </summary>
        static List<ControlBase> GetSiblingControlList(ControlBase mainSelectedControl, bool isOnlySelectedControl = false)
        {
            List<ControlBase> result = new List<ControlBase>();

            // A null control, or a parent that is not a section, a control or a table cell, yields
            // an empty list.
            if (mainSelectedControl != null)
            {
                if (mainSelectedControl.ParentElement is SectionElementBase)
                {
                    result.AddRange((mainSelectedControl.ParentElement as SectionElementBase).ControlList);
                }
                else if (mainSelectedControl.ParentElement is ControlBase)
                {
                    result.AddRange((mainSelectedControl.ParentElement as ControlBase).ControlList);
                }
                else if (mainSelectedControl.ParentElement is Controls.TableInnerType.Cell)
                {
                    result.AddRange((mainSelectedControl.ParentElement as Controls.TableInnerType.Cell).ControlList);
                }


                // Walks backwards so removing an entry does not shift the indexes still to be
                // visited.
                if (isOnlySelectedControl)
                {
                    for (int i = result.Count - 1; i >= 0; i--)
                    {
                        if (result[i].ControlSelector.ControlSelectedMode == ControlSeletedMode.None)
                        {
                            result.Remove(result[i]);
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Unlike GetSiblingControlList, hands back the parent's own ControlList object, so inserts
        /// and deletes made on the parent show up in the caller's list; the result is null for a
        /// null control or a parent of any other type.
        /// </summary>
        static List<ControlBase> GetSiblingControlListRef(ControlBase mainSelectedControl, bool isOnlySelectedControl = false)
        {
            List<ControlBase> result = null;

            if (mainSelectedControl != null)
            {
                if (mainSelectedControl.ParentElement is SectionElementBase)
                {
                    result = (mainSelectedControl.ParentElement as SectionElementBase).ControlList;
                }
                else if (mainSelectedControl.ParentElement is ControlBase)
                {
                    result = (mainSelectedControl.ParentElement as ControlBase).ControlList;
                }
                else if (mainSelectedControl.ParentElement is Controls.TableInnerType.Cell)
                {
                    result = (mainSelectedControl.ParentElement as Controls.TableInnerType.Cell).ControlList;
                }

                if (isOnlySelectedControl)
                {
                    for (int i = result.Count - 1; i >= 0; i--)
                    {
                        if (result[i].ControlSelector.ControlSelectedMode == ControlSeletedMode.None)
                        {
                            result.Remove(result[i]);
                        }
                    }
                }
            }

            return result;
        }



        /// <summary>
        /// Returns the parent's own ControlList for a section, control or table-cell parent, or
        /// null for a null control or any other parent type.
        /// </summary>
        List<ControlBase> GetParentControlListReference(ControlBase control)
        {
            List<ControlBase> result = null;
            
            if (control != null)
            {
                if (control.ParentElement is SectionElementBase)
                {
                    result = (control.ParentElement as SectionElementBase).ControlList;
                }
                else if (control.ParentElement is ControlBase)
                {
                    result = (control.ParentElement as ControlBase).ControlList;
                }
                else if (control.ParentElement is Controls.TableInnerType.Cell)
                {
                    result = (control.ParentElement as Controls.TableInnerType.Cell).ControlList;
                }
            }

            return result;
        }


        /// <summary>
        /// Resizes clones of the target controls, passing over the main control itself; a basic
        /// dimension of -1 means "keep the control's own value".
        /// </summary>
        void SetSameSize(ControlBase mainSelectedControl, List<ControlBase> targetControls, int basicWidth, int basicHeight)
        {
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in targetControls)
            {
                if (control != mainSelectedControl)
                {
                    ControlBase clonedControl = control.Clone() as ControlBase;

                    // Example: OnCommandControlSameWidth passes the main control's width 120 and
                    // height -1, so a 80x30 sibling becomes 120x30.
                    int width = basicWidth;
                    if (basicWidth == -1)
                    {
                        width = clonedControl.Size.Width;
                    }

                    int height = basicHeight;
                    if (basicHeight == -1)
                    {
                        height = clonedControl.Size.Height;
                    }

                    clonedControl.Size = new Size(width, height);
                    changeCommands.Add(new ChangeCommandInfo(control, clonedControl));
                }
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }


            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// 컨트롤 변환
        /// </summary>
        public void OnCommandChangeControl(ControlBase beforeChangeControl, ControlBase afterChangeControl)
        {
            object objTrx = null;

            List<DeleteControlCommandInfo> deleteControlCommandInfoList = new List<DeleteControlCommandInfo>();

            DeleteControlCommandInfo deleteControlInfo = new DeleteControlCommandInfo();
            // The receiver of the delete is the old control's parent seen as IHasControls.
            deleteControlInfo.Receiver = beforeChangeControl.ParentElement as IHasControls;
            deleteControlInfo.DeleteControl = beforeChangeControl;
            deleteControlCommandInfoList.Add(deleteControlInfo);

            // The parent is copied onto the new control before the delete, and the branches below
            // choose the target ControlList from this copied parent.
            afterChangeControl.ParentElement = beforeChangeControl.ParentElement;

            // This delete passes true as its last argument, whereas the stacking-order deletes in
            // DeleteControlForOrder pass false.
            objTrx = DesignChildWindowRef.DeleteControls(deleteControlCommandInfoList, objTrx, true);

            // Section, control and table cell parents are handled here.
            if (afterChangeControl.ParentElement is SectionElementBase)
            {
                objTrx = DesignChildWindowRef.AddNewControl((afterChangeControl.ParentElement as SectionElementBase).ControlList, afterChangeControl, objTrx);
            }
            else if (afterChangeControl.ParentElement is ControlBase)
            {
                objTrx = DesignChildWindowRef.AddNewControl((afterChangeControl.ParentElement as ControlBase).ControlList, afterChangeControl, objTrx);
            }
            else if (afterChangeControl.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell)
            {
                objTrx = DesignChildWindowRef.AddNewControl((afterChangeControl.ParentElement as ZalraRia.eForm.Base.Controls.TableInnerType.Cell).ControlList, afterChangeControl, objTrx);
            }

            // The new control is released from selection before the repaint; a parent of any type
            // other than the three handled above leaves the new control unadded.
            this.ReleaseControlSelected(afterChangeControl);
            this.Invalidate();
        }



        /// <summary>
        /// Gives every selected sibling the main control's width while each keeps its own height
        /// (-1 sentinel).
        /// </summary>
        public void OnCommandControlSameWidth()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();
            
            if (mainSelectedControl == null)
                return;

            List<ControlBase> targetControls = GetSiblingControlList(mainSelectedControl, true);

            int width = mainSelectedControl.Size.Width;
            int height = -1;

            this.SetSameSize(mainSelectedControl, targetControls, width, height);
        }


        /// <summary>
        /// Gives every selected sibling the main control's height while each keeps its own width
        /// (-1 sentinel).
        /// </summary>
        public void OnCommandControlSameHeight()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (mainSelectedControl == null)
                return;

            List<ControlBase> targetControls = GetSiblingControlList(mainSelectedControl, true);
            
            int width = -1;
            int height = mainSelectedControl.Size.Height;

            this.SetSameSize(mainSelectedControl, targetControls, width, height);
        }


        /// <summary>
        /// Spreads the selected siblings vertically so the gaps between them are equal, keeping the
        /// first control in sorted order fixed; X positions are not changed.
        /// </summary>
        public void OnCommandControlSameVerticalInterval()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();
            List<ControlBase> targetControlList = new List<ControlBase>();
            
            // With no main selected control GetSiblingControlList returns an empty list, so the
            // early return below also covers that case.
            foreach (ControlBase item in GetSiblingControlList(mainSelectedControl, true))
            {
                targetControlList.Add(item);
            }

            if (targetControlList.Count == 0)
                return;

            ControlLocationComparer comparer = new ControlLocationComparer(false);

            // The arithmetic below treats index 0 as the fixed top control and the last entry as
            // the bottom one, so it depends on the comparer built with false putting the controls
            // in that order.
            targetControlList.Sort(comparer);

            // Free space = bottom edge of the last control minus top of the first, minus every
            // control's height. Example: Y=0 h=10, Y=30 h=10, Y=100 h=20 gives 120 - 40 = 80.
            int controlDistance = targetControlList[targetControlList.Count - 1].Location.Y + targetControlList[targetControlList.Count - 1].Size.Height - targetControlList[0].Location.Y;
            foreach (ControlBase control in targetControlList)
            {
                controlDistance -= control.Size.Height;
            }

            // The free space is split into Count-1 gaps and truncated toward zero: 80 / 2 = 40,
            // while 81 would also give 40, so any remainder stays below the last control.
            int marginOfEachControl = (int)(controlDistance / (double)(targetControlList.Count - 1));
            
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            int order = 0;
            int afterControlMaxValue = 0;
            // Each later control is placed one margin below the bottom edge of the previous placed
            // control. Example continued: the second goes to 10 + 40 = 50, the third to 60 + 40 =
            // 100.
            foreach (ControlBase control in targetControlList)
            {
                if (order == 0)
                {
                    afterControlMaxValue = control.Location.Y + control.Size.Height;
                    order++;
                    continue;
                }


                ControlBase clonedControl = control.Clone() as ControlBase;
                clonedControl.Location = new System.Drawing.Point(clonedControl.Location.X, afterControlMaxValue + marginOfEachControl);
                changeCommands.Add(new ChangeCommandInfo(control, clonedControl));
                   
                // The running bottom edge comes from the clone's new position, so each placement
                // builds on the one before.
                afterControlMaxValue = clonedControl.Location.Y + clonedControl.Size.Height;
                order++;
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Horizontal counterpart of the vertical spacing command: keeps the first control in
        /// sorted order fixed and places each next one a fixed margin to the right of the previous
        /// one's right edge, leaving Y unchanged.
        /// </summary>
        public void OnCommandControlSameHorizontalInterval()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();
            List<ControlBase> targetControlList = new List<ControlBase>();

            foreach (ControlBase item in GetSiblingControlList(mainSelectedControl, true))
            {
                targetControlList.Add(item);
            }

            if (targetControlList.Count == 0)
                return;

            // The comparer built with true must order the controls left to right, because index 0
            // is kept fixed and the last entry sets the right edge.
            ControlLocationComparer comparer = new ControlLocationComparer(true);

            targetControlList.Sort(comparer);

            // Example: X=0 w=20, X=50 w=20, X=120 w=40 gives 160 - 80 = 80 free, a margin of 40,
            // and new X values of 60 and 120.
            int controlDistance = targetControlList[targetControlList.Count - 1].Location.X + targetControlList[targetControlList.Count - 1].Size.Width - targetControlList[0].Location.X;
            foreach (ControlBase control in targetControlList)
            {
                controlDistance -= control.Size.Width;
            }

            int marginOfEachControl = (int)(controlDistance / (double)(targetControlList.Count - 1));

            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            int order = 0;
            int afterControlMaxValue = 0;
            foreach (ControlBase control in targetControlList)
            {
                if (order == 0)
                {
                    afterControlMaxValue = control.Location.X + control.Size.Width;
                    order++;
                    continue;
                }


                ControlBase clonedControl = control.Clone() as ControlBase;
                clonedControl.Location = new System.Drawing.Point(afterControlMaxValue + marginOfEachControl, clonedControl.Location.Y);
                changeCommands.Add(new ChangeCommandInfo(control, clonedControl));

                afterControlMaxValue = clonedControl.Location.X + clonedControl.Size.Width;
                order++;
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }

            this.Invalidate();
            this.UpdatePropertyGrid();
        }



        /// <summary>
        /// Moves each selected control toward the end of its parent's control list until it reaches
        /// the end or meets another selected control.
        /// </summary>
        public void OnCommandControlForemost()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (mainSelectedControl == null)
                return;

            // The live parent list is used so each delete/insert pair is reflected in the indexes
            // read on the next pass.
            List<ControlBase> sibliingControls = GetSiblingControlListRef(mainSelectedControl);
            List<ControlBase> targetControls = GetSelectedControls(sibliingControls);

            object objTrx = null;
            // Walking from the last selected control backwards moves the one nearest the end
            // first. Example: [A*,B,C*,D] with * selected: C goes to the end giving [B? no:
            // A,B,D,C], then A moves past B and D and stops before C, ending at [B,D,A,C], with
            // the selected controls in the same relative order.
            for (int i = targetControls.Count - 1; i >= 0; i--)
            {
                int index = sibliingControls.IndexOf(targetControls[i]);
                // A control already at the end, or with a selected control right after it, is not
                // moved.
                if (index + 1 == sibliingControls.Count || sibliingControls[index + 1].ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    continue;
                }
                else
                {
                    while (true)
                    {
                        // The index is re-read each pass because the previous delete and insert
                        // changed positions in the list.
                        index = sibliingControls.IndexOf(targetControls[i]);
                        
                        if (index + 1 >= sibliingControls.Count || sibliingControls[index + 1].ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                        {
                            break;
                        }

                        // After the control is removed, the element that followed it now sits at
                        // the old index, so inserting at index+1 puts the control just after that
                        // neighbour, one step forward.
                        objTrx = DeleteControlForOrder(targetControls[i], objTrx);
                        this.InsertControlForOrder(sibliingControls, targetControls[i], index + 1, objTrx);  // 다음 것과 교차
                        // The stopping test reads the selection marks of neighbouring controls, so
                        // selection is restored before the next pass.
                        this.SetSelectControls(targetControls, mainSelectedControl);        // 기존에 선택된 객체들을 다시 선택한다. 
                    }
                }
            }
        }


        /// <summary>
        /// Mirror of OnCommandControlForemost: moves each selected control toward the front of the
        /// list until it reaches index 0 or meets another selected control.
        /// </summary>
        public void OnCommandControlBackmost()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (mainSelectedControl == null)
                return;

            List<ControlBase> sibliingControls = GetSiblingControlListRef(mainSelectedControl);
            List<ControlBase> targetControls = GetSelectedControls(sibliingControls);

            object objTrx = null;
            // Walking the selected controls from first to last moves the one nearest the front
            // first, so selected controls never pass each other.
            for (int i = 0; i < targetControls.Count; i++)
            {
                int index = sibliingControls.IndexOf(targetControls[i]);
                if (index == 0 || sibliingControls[index - 1].ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    continue;
                }
                else
                {
                    while (true)
                    {
                        index = sibliingControls.IndexOf(targetControls[i]);

                        if (index == 0 || sibliingControls[index - 1].ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                        {
                            break;
                        }

                        objTrx = DeleteControlForOrder(targetControls[i], objTrx);
                        // After removal, inserting at index-1 places the control just before the
                        // neighbour that was in front of it.
                        this.InsertControlForOrder(sibliingControls, targetControls[i], index - 1, objTrx);
                        this.SetSelectControls(targetControls, mainSelectedControl);        // 기존에 선택된 객체들을 다시 선택한다. 
                    }
                }
            }
        }


        /// <summary>
        /// Moves each selected control one step toward the end of its parent's list, unless it is
        /// already last or followed by a selected control; iteration runs from the last selected
        /// one backwards.
        /// </summary>
        public void OnCommandControlFore()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (mainSelectedControl == null)
                return;

            List<ControlBase> sibliingControls = GetSiblingControlListRef(mainSelectedControl);
            List<ControlBase> targetControls = GetSelectedControls(sibliingControls);

            object objTrx = null;
            for (int i = targetControls.Count - 1; i >= 0; i--)
            {
                int index = sibliingControls.IndexOf(targetControls[i]);

                if (index + 1 == sibliingControls.Count || sibliingControls[index + 1].ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    continue;
                }
                else
                {
                    objTrx = DeleteControlForOrder(targetControls[i], objTrx);
                    this.InsertControlForOrder(sibliingControls, targetControls[i], index + 1, objTrx);  // 다음 것과 교차
                    this.SetSelectControls(targetControls, mainSelectedControl);        // 기존에 선택된 객체들을 다시 선택한다. 
                }
            }
        }

        /// <summary>
        /// Asks the design child window to insert the control into the given list at insertIndex,
        /// returning the objTrx value the window gives back.
        /// </summary>
        private object InsertControlForOrder(List<ControlBase> sibliingControls, ControlBase insertControl, int insertIndex, object objTrx)
        {
            objTrx = GetDesignChildWindow(this).InsertControl(sibliingControls, insertControl, insertIndex, objTrx);

            return objTrx;
        }


        /// <summary>
        /// Builds a one-entry delete request whose receiver is the control's parent seen as
        /// IHasControls, and passes false as the delete call's last argument.
        /// </summary>
        private object DeleteControlForOrder(ControlBase deleteControl, object objTrx)
        {
            List<DeleteControlCommandInfo> deleteControlCommandInfoList = new List<DeleteControlCommandInfo>();

            DeleteControlCommandInfo deleteControlInfo = null;

            deleteControlInfo = new DeleteControlCommandInfo();
            deleteControlInfo.Receiver = deleteControl.ParentElement as IHasControls;
            deleteControlInfo.DeleteControl = deleteControl;
            deleteControlCommandInfoList.Add(deleteControlInfo);

            objTrx = GetDesignChildWindow(this).DeleteControls(deleteControlCommandInfoList, objTrx, false);
            
            return objTrx;
        }


        /// <summary>
        /// Moves each selected control one step toward the front of its parent's list, unless it is
        /// already first or preceded by a selected control.
        /// </summary>
        public void OnCommandControlBack()
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (mainSelectedControl == null)
                return;

            List<ControlBase> sibliingControls = GetSiblingControlListRef(mainSelectedControl);
            List<ControlBase> targetControls = GetSelectedControls(sibliingControls);

            object objTrx = null;
            for (int i = 0; i < targetControls.Count; i++)
            {
                int index = sibliingControls.IndexOf(targetControls[i]);

                if (index == 0 || sibliingControls[index - 1].ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    continue;
                }
                else
                {
                    objTrx = DeleteControlForOrder(targetControls[i], objTrx);
                    this.InsertControlForOrder(sibliingControls, targetControls[i], index - 1, objTrx);
                    this.SetSelectControls(targetControls, mainSelectedControl);        // 기존에 선택된 객체들을 다시 선택한다. 
                }
            }
        }



        /// <summary>
        /// Dispatches on the runtime type of align: a HorizontalAlign aligns X, a VerticalAlign
        /// aligns Y, relative to the main selected control; any other value does nothing.
        /// </summary>
        public void OnCommandControlAlign(object align)
        {
            ControlBase mainSelectedControl = GetMainSelectedControl();

            if (align is HorizontalAlign)
            {
                SetControlHorizontalLocation((HorizontalAlign)align, mainSelectedControl);
            }
            else if (align is VerticalAlign)
            {
                SetControlVerticalLocation((VerticalAlign)align, mainSelectedControl);
            }
        }


        /// <summary>
        /// Acts only when align is a PageHorizontalAlign; any other value is ignored.
        /// </summary>
        public void OnCommandControlPageHAlign(object align, FormDocument formDocument)
        {
            if (align is PageHorizontalAlign)
            {
                SetControlPageHorizontalLocation((PageHorizontalAlign)align, formDocument);
            }
        }


        /// <summary>
        /// Acts only when align is a PageVerticalAlign; any other value is ignored.
        /// </summary>
        public void OnCommandControlPageVAlign(object align, FormDocument formDocument)
        {
            if (align is PageVerticalAlign)
            {
                SetControlPageVerticalLocation((PageVerticalAlign)align, formDocument);
            }
        }


        /// <summary>
        /// Returns the first selected control, across all sections, marked MainSelected, or null
        /// when there is none.
        /// </summary>
        ControlBase GetMainSelectedControl()
        {
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();

            ControlBase mainSelectedControl = null;

            foreach (ControlBase control in targetControls)
            {
                if (control.ControlSelector.ControlSelectedMode == ControlSeletedMode.MainSelected)
                {
                    mainSelectedControl = control;
                    break;
                }
            }

            return mainSelectedControl;
        }



        /// <summary>
        /// Aligns only the selected siblings under the main control's parent.
        /// </summary>
        void SetControlHorizontalLocation(HorizontalAlign hAlign, ControlBase mainSelectedControl)
        {
            List<ControlBase> targetControls = GetSiblingControlList(mainSelectedControl, true);
            
            SetNewX(hAlign, mainSelectedControl, targetControls);
        }


        /// <summary>
        /// Unlike control alignment, page alignment takes the selected controls of every section.
        /// </summary>
        void SetControlPageHorizontalLocation(PageHorizontalAlign hAlign, FormDocument formDocument)
        {
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();

            SetNewXPageHAlign(hAlign, targetControls, formDocument);
        }


        void SetControlPageVerticalLocation(PageVerticalAlign vAlign, FormDocument formDocument)
        {
            List<ControlBase> targetControls = this.GetAllSectionSelectedControls();

            SetNewYPageVAlign(vAlign, targetControls, formDocument);
        }



        /// <summary>
        /// Each control is positioned against its parent when the parent is a GroupBox, CheckSelect
        /// or RadioSelect, tested in that order, and against the page otherwise.
        /// </summary>
        void SetNewXPageHAlign(PageHorizontalAlign hAlign, List<ControlBase> targetControls, FormDocument formDocument)
        {
            List<ChangeCommandInfo> changeCommands = new List<ChangeCommandInfo>();
            foreach (ControlBase control in targetControls)
            {
                ControlBase clonedControl = control.Clone() as ControlBase;

                if (control.ParentElement != null && control.ParentElement is GroupBox)
                {
                    SetNewXPageHAlignInGroupBox(hAlign, control, clonedControl);
                }
                else if (control.ParentElement != null && control.ParentElement is CheckSelect)
                {
                    SetNewXPageHAlignInCheckSelect(hAlign, control, clonedControl);
                }
                else if (control.ParentElement != null && control.ParentElement is RadioSelect)
                {
                    SetNewXPageHAlignInRadioSelect(hAlign, control, clonedControl);
                }
                else
                {
                    SetNewXPageHAlignInPage(hAlign, formDocument, control, clonedControl);
                }

                // A change pair is added for every control, including those whose clone ended up
                // unchanged.
                changeCommands.Add(new ChangeCommandInfo(control, clonedControl));
            }

            if (changeCommands.Count > 0)
            {
                GetDesignChildWindow(this).ChangeControls(changeCommands);
            }


            this.Invalidate();
            this.UpdatePropertyGrid();
        }


        /// <summary>
        /// Positions the clone inside its RadioSelect parent on X only; Y is always taken from the
        /// original control, and a value other than Left, Middle or Right leaves the clone as
        /// cloned.
        /// </summary>
        private static void SetNewXPageHAlignInRadioSelect(PageHorizontalAlign hAlign, ControlBase control, ControlBase clonedControl)
        {
            RadioSelect parentGroup = control.ParentElement as RadioSelect;
            if (hAlign == PageHorizontalAlign.Left)
            {
                clonedControl.Location = new System.Drawing.Point(0, control.Location.Y);
            }
            else if (hAlign == PageHorizontalAlign.Middle)
            {
                // Centre example: parent width 200, control width 51 gives 100 - 25 = 75, since
                // both halves are truncated by integer division.
                int newX = clonedControl.Location.X;
                int parentMidleXLoc = parentGroup.Size.Width / 2;
                int contolMidleXLoc = clonedControl.Size.Width / 2;
                newX = parentMidleXLoc - contolMidleXLoc;
                clonedControl.Location = new System.Drawing.Point(newX, control.Location.Y);

            }
            else if (hAlign == PageHorizontalAlign.Right)
            {
                int newX = clonedControl.Location.X;
                // Right-aligns the control's right edge to the parent's width: 200 - 51 = 149.
                newX = parentGroup.Size.Width - clonedControl.Size.Width;
                clonedControl.Location = new System.Drawing.Point(newX, control.Location.Y);
            }
        }


        /// <summary>
        /// Same X placement as the RadioSelect case, measured against a CheckSelect parent's width:
        /// Left gives 0, Middle gives half the parent minus half the control, Right gives parent
        /// width minus control width.
        /// </summary>
        private static void SetNewXPageHAlignInCheckSelect(PageHorizontalAlign hAlign, ControlBase control, ControlBase clonedControl)
        {
            CheckSelect parentGroup = control.ParentElement as CheckSelect;
            if (hAlign == PageHorizontalAlign.Left)
            {
                clonedControl.Location = new System.Drawing.Point(0, control.Location.Y);
            }
            else if (hAlign == PageHorizontalAlign.Middle)
            {
                int newX = clonedControl.Location.X;
                int parentMidleXLoc = parentGroup.Size.Width / 2;
                int contolMidleXLoc = clonedControl.Size.Width / 2;
                newX = parentMidleXLoc - contolMidleXLoc;
                clonedControl.Location = new System.Drawing.Point(newX, control.Location.Y);

            }
            else if (hAlign == PageHorizontalAlign.Right)
            {
                int newX = clonedControl.Location.X;
                newX = parentGroup.Size.Width - clonedControl.Size.Width;
                clonedControl.Location = new System.Drawing.Point(newX, control.Location.Y);
            }
        }
        #endregion

    }
}
