/*
 * Flattens the form's control trees into lists for the page designer and keeps a few designer
 * views in step with the form. The recursive walker GetControls is shared by the other collectors:
 * they pick which sections to pass it (the background alone, the current page with its header and
 * footer, or every page) and which flags steer the descent into table cells and external groups.
 * GetSelectedControls runs a parallel walk that keeps only controls whose selector mode is not
 * None. Section lookups read the page with CurrentPageIndex - 1, so CurrentPageIndex is 1-based.
 * The last two helpers set the toolbox cursor and resize and repaint the designer after the form
 * element changes.
 */
namespace ZalraRia.eForm.Base
{
    using ZalraRia.eForm.Base.Controls;
    using ZalraRia.eForm.Base.Controls.TableInnerType;
    using ZalraRia.eForm.Base.Document;
    using ZalraRia.eForm.Base.Properties;
    using ZalraRia.eForm.Base.ValueTypes;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;

    public partial class PageDesign : PageViewBase
    {
        private void UpdateAllTableCellParent()
        {
            // The list is built with the default flags, so the only TableLayout instances seen are
            // those reachable through ordinary ControlList nesting in the visible sections.
            List<ControlBase> controlList = GetAllSectionControls();
            foreach (ControlBase control in controlList)
            {
                // Each table first gets its row and column parent links set, then gets each dummy
                // cell tied to its master cell.
                if (control is ZalraRia.eForm.Base.Controls.TableLayout)
                {
                    (control as ZalraRia.eForm.Base.Controls.TableLayout).SetRowsColumnParentElement();
                    (control as ZalraRia.eForm.Base.Controls.TableLayout).SetMasterCellOfDummyCell();
                }
            }
        }

        private List<ControlBase> GetAllSectionControls(bool findInnerControls = true,
                                                        bool findTableLayoutInnerContrl = false,
                                                        bool findExternalInnerContrl = false)
        {
            List<ControlBase> controlBaseArrayList = new List<ControlBase>();
            // In background design mode only the background section is collected; otherwise the
            // header, the current page and the footer are collected, in that order.
            if (IsDesignType == DesignType.Background)
            {
                controlBaseArrayList.AddRange(GetControls(FormElement.Background.ControlList, findInnerControls,
                    findExternalInnerContrl, false, false, false));
            }
            else
            {
                controlBaseArrayList.AddRange(GetControls(FormElement.Header.ControlList, findInnerControls,
                    findTableLayoutInnerContrl, findExternalInnerContrl, false, false));
                controlBaseArrayList.AddRange(GetControls(FormElement.Body.PageList[CurrentPageIndex - 1].ControlList,
                    findInnerControls, findTableLayoutInnerContrl, findExternalInnerContrl, false, false));
                controlBaseArrayList.AddRange(GetControls(FormElement.Footer.ControlList, findInnerControls,
                    findTableLayoutInnerContrl, findExternalInnerContrl, false, false));
            }

            return controlBaseArrayList;
        }

        public List<ControlBase> GetAllPagesAllSectionControls(bool findInnerControls = true,
                                                        bool findTableLayoutInnerContrl = true,
                                                        bool findExternalInnerContrl = true,
                                                        bool findExternalEditLock = false)
        {
            
            // The result holds the header, then every body page in PageList order, then the footer
            // and the background. The transmission flag is always false here, so a table's cells
            // are expanded in full rather than only for transmission tables.
            List<ControlBase> ControlBaseArrayList = new List<ControlBase>();
            ControlBaseArrayList.AddRange(GetControls(FormElement.Header.ControlList, findInnerControls, findTableLayoutInnerContrl, false, findExternalInnerContrl, findExternalEditLock));
            foreach (var pageElement in FormElement.Body.PageList)
            {
                ControlBaseArrayList.AddRange(GetControls(pageElement.ControlList, findInnerControls, findTableLayoutInnerContrl, false, findExternalInnerContrl, findExternalEditLock));
            }
            ControlBaseArrayList.AddRange(GetControls(FormElement.Footer.ControlList, findInnerControls, findTableLayoutInnerContrl, false, findExternalInnerContrl, findExternalEditLock));
            ControlBaseArrayList.AddRange(GetControls(FormElement.Background.ControlList, findInnerControls, findTableLayoutInnerContrl, false, findExternalInnerContrl, findExternalEditLock));

            return ControlBaseArrayList;
        }


        private List<ControlBase> GetAllSectionSelectedControls(bool findInnerControls = true)
        {
            List<ControlBase> controlBaseArrayList = null;

            if (IsDesignType == DesignType.Background)
            {
                controlBaseArrayList =
                    GetSelectedControls(FormElement.Background.ControlList, findInnerControls);
            }
            else
            {
                // GetSelectedControls returns a new list, so appending the page and footer results
                // to it changes no control's own list.
                controlBaseArrayList = GetSelectedControls(FormElement.Header.ControlList, findInnerControls);
                controlBaseArrayList.AddRange(GetSelectedControls(
                    FormElement.Body.PageList[CurrentPageIndex - 1].ControlList, findInnerControls));
                controlBaseArrayList.AddRange(
                    GetSelectedControls(FormElement.Footer.ControlList, findInnerControls));
            }

            return controlBaseArrayList;
        }

        private List<ControlBase> GetInputControls(List<ControlBase> controlList)
        {
            List<ControlBase> list = controlList;

            // The SortedDictionary orders controls by ascending InputControlOrder. Add throws
            // ArgumentException when two controls share an order value.
            SortedDictionary<int, ControlBase> sortedList = new SortedDictionary<int, ControlBase>();

            List<ControlBase> returnValue = new List<ControlBase>();

            foreach (ControlBase control in list)
            {
                int order = 0;

                if (control is IEasyInput)
                {
                    order = (control as IEasyInput).InputControlOrder;
                }

                // Controls that do not implement IEasyInput keep order 0, and like any IEasyInput
                // with a non-positive order they are left out. For example, orders 3, 0 and 1 give
                // the controls with order 1 then order 3.
                if (order > 0)
                {
                    sortedList.Add(order, control);
                }
            }

            foreach (var item in sortedList)
            {
                returnValue.Add(item.Value);
            }

            return returnValue;
        }

        public List<ControlBase> GetSelectedControls(List<ControlBase> controlList, bool findInnerControls = true)
        {
            List<ControlBase> returnValue = new List<ControlBase>(controlList.Count);

            foreach (ControlBase controlBase in controlList)
            {
                // Selected controls inside table cells are gathered whatever findInnerControls
                // says.
                if (controlBase is ZalraRia.eForm.Base.Controls.TableLayout)
                {
                    returnValue.AddRange(
                        GetTableInnerControls(controlBase as ZalraRia.eForm.Base.Controls.TableLayout, true));
                }

                // The recursive call uses the default findInnerControls of true, which matches the
                // caller because this branch runs only when the flag is set.
                if (findInnerControls && controlBase.ControlList.Count > 0)
                {
                    returnValue.AddRange(GetSelectedControls(controlBase.ControlList));
                }
                // Children are added before their parent, so a selected container comes after its
                // selected descendants.
                if (controlBase.ControlSelector.ControlSelectedMode != ControlSeletedMode.None)
                {
                    returnValue.Add(controlBase);
                }
            }

            return returnValue;
        }

        private List<ControlBase> GetTableInnerTransmissionControls(ZalraRia.eForm.Base.Controls.TableLayout tableLayout)
        {
            List<ControlBase> returnValue = new List<ControlBase>();

            // A table without IsTransmissionEvent yields an empty list.
            if (tableLayout.IsTransmissionEvent)
            {
                foreach (Row row in tableLayout.Rows)
                {
                    foreach (CellBase cellBase in row.Cells)
                    {
                        // Only cells that are actually Cell objects are searched; other CellBase
                        // kinds fail the as-cast and are skipped.
                        Cell cell = cellBase as Cell;

                        if (cell != null && cell.ControlList.Count > 0)
                        {
                            // Nested tables inside the cells are expanded in full, because this
                            // call passes the transmission flag as false.
                            returnValue.AddRange(GetControls(cell.ControlList, true, true, false, false, false));
                        }
                    }
                }
            }

            return returnValue;
        }

        public List<ControlBase> GetControls(List<ControlBase> controlList, bool findInnerControls = true,
                                             bool findTableLayoutInnerContrl = false,
                                             bool findTableLayoutTransmission = false,
                                             bool findExternalInnerContrl = false,
                                             bool findExternalEditLock = false)
        {
            List<ControlBase> returnValue = new List<ControlBase>(controlList.Count);

            foreach (ControlBase controlBase in controlList)
            {
                // A table's cell contents come before the table itself, which the else branch
                // below adds after its own ControlList.
                if (findTableLayoutInnerContrl && controlBase is ZalraRia.eForm.Base.Controls.TableLayout)
                {
                    if (findTableLayoutTransmission)
                    {
                        returnValue.AddRange(
                            GetTableInnerTransmissionControls(controlBase as ZalraRia.eForm.Base.Controls.TableLayout));
                    }
                    else
                    {
                        returnValue.AddRange(
                            GetTableInnerControls(controlBase as ZalraRia.eForm.Base.Controls.TableLayout));
                    }
                }

                // An ExternalGroup never goes through the generic findInnerControls branch.
                // Without findExternalInnerContrl the group is added on its own, and its children
                // are not visited.
                if (controlBase is ExternalGroup)
                {
                    if (findExternalInnerContrl)
                    {
                        // The non-short-circuit | gives the same result as || here. A locked group
                        // is left out entirely, itself included, unless findExternalEditLock is
                        // set. For example, [Label, locked Group{A}] gives [Label]; with the lock
                        // flag set it gives [Label, A, Group].
                        if (!((ExternalGroup)controlBase).IsEditLock | findExternalEditLock)
                        {
                            // findExternalEditLock is reset to false for the recursion, so locked
                            // groups nested inside this one are still skipped.
                            returnValue.AddRange(GetControls(controlBase.ControlList, findInnerControls,
                                findTableLayoutInnerContrl, findTableLayoutTransmission, findExternalInnerContrl, false));
                            returnValue.Add(controlBase);
                        }
                    }
                    else
                    {
                        returnValue.Add(controlBase);
                    }
                }
                else
                {
                    if (findInnerControls && controlBase.ControlList.Count > 0)
                    {
                        returnValue.AddRange(GetControls(controlBase.ControlList, findInnerControls,
                            findTableLayoutInnerContrl, findTableLayoutTransmission, findExternalInnerContrl, false));
                    }

                    // Every non-group control is added after its descendants, so containers follow
                    // their contents.
                    returnValue.Add(controlBase);
                }
            }

            return returnValue;
        }

        private List<ControlBase> GetTableInnerControls(ZalraRia.eForm.Base.Controls.TableLayout tableLayout,
                                                        bool isSelectedContorl = false)
        {
            List<ControlBase> returnValue = new List<ControlBase>();

            foreach (Row row in tableLayout.Rows)
            {
                foreach (CellBase cellBase in row.Cells)
                {
                    Cell cell = cellBase as Cell;

                    if (cell != null && cell.ControlList.Count > 0)
                    {
                        // In selection mode only selected controls are collected from each cell.
                        // Otherwise every control is collected with nested tables expanded and
                        // external groups kept unexpanded.
                        if (isSelectedContorl)
                        {
                            returnValue.AddRange(GetSelectedControls(cell.ControlList));
                        }
                        else
                        {
                            returnValue.AddRange(GetControls(cell.ControlList, true, true, false, false, false));
                        }
                    }
                }
            }

            return returnValue;
        }

        private void SetCursor(Cursor cur)
        {
            // A null cursor, or no tool chosen in the toolbox, leaves the current cursor
            // unchanged.
            if (cur == null)
            {
                return;
            }

            Type toolType = GetToolboxControlType();

            if (toolType == null)
            {
                return;
            }

            // Choosing DummyControl from the toolbox shows the No cursor in place of the requested
            // one.
            if (toolType.Equals(typeof(DummyControl)))
            {
                Cursor = Cursors.No;
            }
            else
            {
                Cursor = cur;
            }
        }

        private void FormElementChangeUpdateUI()
        {
            // Nothing is resized or refreshed until a form element is assigned.
            if (_formElement == null)
            {
                return;
            }

            // The form size is scaled by ZoomRate, truncated to whole units by the int casts, and
            // then converted to pixels. For example, a width of 2100 at ZoomRate 1.5 becomes 3150
            // before conversion.
            Size = Unit.Decimillimeter2Pixel(
                new Size((int)(FormElement.Size.Width * ZoomRate), (int)(FormElement.Size.Height * ZoomRate)), 1);

            // The repaint and the property grid refresh both follow the resize, so they reflect
            // the new size.
            Invalidate();

            UpdatePropertyGrid();
        }
    }
}
