/*
 * Copies selected design controls to the system clipboard as XML, reads that XML (or HTML
 * converted to XML) back into a list of pending paste controls, and later places those controls on
 * the page under the mouse. The copy path removes children whose parent is also selected,
 * serializes the rest, and blanks script, order and selection attributes. Pasting runs in two
 * stages: PasteFromClipBoard only parses and fills _pasteControls and sets _isPasteControls, while
 * PasteFromClipBoard_DataProcess renames clashing ids, checks bounds and containers, and adds each
 * control through DesignChildWindowRef. Both stages share _pasteControls, _isPasteWord,
 * _isOnlyCheckBox, _isOnlyRadioButton and _isUserControlContents, which DataProcess and EscCancel
 * reset. The file also holds font family and size changes for the selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using GroupBox = ZalraRia.eForm.Base.Controls.GroupBox;
using CheckBox = ZalraRia.eForm.Base.Controls.CheckBox;
using RadioButton = ZalraRia.eForm.Base.Controls.RadioButton;

namespace ZalraRia.eForm.Base
{
  public partial class PageDesign : PageViewBase
  {
    #region 複製/貼上/刪除控制項()
    // 需要判斷有哪些是真正的最上層父控制項
    private List<ControlBase> GetSelectedControlsParentCompare(List<ControlBase> controls)
    {
      // tControls is the result that gets pruned, and copy is a fixed snapshot used for lookups,
      // so removing items never changes what counts as selected. Only the direct parent is
      // compared: a control drops out when its own container is also in the input, because
      // serializing the container already includes it.
      List<ControlBase> tControls = new List<ControlBase>(controls);
      List<ControlBase> copy = new List<ControlBase>(controls);
      foreach (ControlBase controlbase in controls)
      {
        ControlBase target = controlbase.ParentElement as ControlBase;
        // A control inside a table cell has a Cell as its parent rather than a ControlBase, so the
        // code walks two more levels above the cell to reach the containing control.
        if (target == null && controlbase.ParentElement is Cell)
        {
          target = controlbase.ParentElement.ParentElement.ParentElement as ControlBase;
        }
        if (copy.Contains(target))
        {
          tControls.Remove(controlbase);
        }
      }
      return tControls;
    }

    /// <summary>
    /// Returns true when every control is a CheckBox, or when every control is a RadioButton, and
    /// raises the matching ref flag. The checkbox test runs first, so an empty list counts as
    /// checkbox-only (0 == 0) and sets only onlyCheckBox. Mixed input returns false and leaves both
    /// flags unchanged.
    /// </summary>
    private bool IsSelectedControlsOnlySubControlsCompare(List<ControlBase> controls, ref bool onlyCheckBox, ref bool onlyRadioButton)
    {
      int checkBoxCount = 0;
      int radioButtonCount = 0;
      foreach (ControlBase controlbase in controls)
      {
        if (controlbase.ControlType.Equals("CheckBox"))
        {
          checkBoxCount++;
        }
        if (controlbase.ControlType.Equals("RadioButton"))
        {
          radioButtonCount++;
        }
      }
      if (controls.Count == checkBoxCount)
      {
        onlyCheckBox = true;
        return true;
      }
      if (controls.Count == radioButtonCount)
      {
        onlyRadioButton = true;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns true only when an ExternalGroup is part of the expanded selection; in that case the
    /// clipboard is left alone after the error message. Every other path returns false, whether or
    /// not anything was written.
    /// </summary>
    private bool SelectedControlToClipboard()
    {
      List<ControlBase> selectedControls = GetAllSectionSelectedControls();
      List<ControlBase> controls = GetControls(selectedControls, true, true, false, true, true);
      if (CheckTypeToTargetControls("ExternalGroup", controls))
      {
        MessageBox.Show(Properties.Resources.msg_warn_base_28, Properties.Resources.msg_caption_err, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return true;
      }
      // These fields are reset on each copy because paste later reads them to decide whether the
      // controls may go into a CheckSelect or RadioSelect.
      _isOnlyCheckBox = false;
      _isOnlyRadioButton = false;
      bool onlySubControlSelected = IsSelectedControlsOnlySubControlsCompare(selectedControls, ref _isOnlyCheckBox, ref _isOnlyRadioButton);

      XmlDocument xml = new XmlDocument();
      XmlElement controlsElement = xml.CreateElement("controls");
      xml.AppendChild(controlsElement);

      // When only check boxes or only radio buttons are selected, each one is copied on its own.
      // Otherwise the check boxes and radio buttons are left out, and only their top-level
      // containers are copied.
      if (onlySubControlSelected)
      {
        // 將控制項轉為XmlElement,為所有選取的控制項都建立複本
        foreach (ControlBase controlbase in selectedControls)
        {
          // 複製顯示控制項時，在屬性不會複製事件輸入與事件搬移設定
          controlsElement.AppendChild(controlbase.ToXmlElement(xml));
        }
      }
      else
      {
        selectedControls = GetSelectedControlsParentCompare(selectedControls);

        // 將控制項轉為XmlElement,為所有選取的控制項都建立複本
        foreach (ControlBase controlbase in selectedControls)
        {
          if (!controlbase.ControlType.Equals("CheckBox") && !controlbase.ControlType.Equals("RadioButton"))
          {
            // 複製顯示控制項時，在屬性不會複製事件輸入與事件搬移設定
            controlsElement.AppendChild(controlbase.ToXmlElement(xml));
          }
        }
      }

      // If nothing was serialized, the clipboard keeps whatever it held before.
      if (controlsElement.ChildNodes.Count > 0)
      {
        // GetElementsByTagName searches all descendants, so nested child controls are reset too,
        // not only the top-level ones.
        foreach (XmlElement tempElement in controlsElement.GetElementsByTagName("control"))
        {
          tempElement.SetAttribute("script-field", "");
          tempElement.SetAttribute("transform-field", "");
          tempElement.SetAttribute("change-controls-value-by-condition", "");
          tempElement.SetAttribute("selected", "false");
          
          // 清空控制項表單輸入與表單填寫順序
          tempElement.SetAttribute("accessible-control-order", "0");
          tempElement.SetAttribute("input-control-order", "0");
        }
        // The XML goes on as plain text, which is the format PasteFromClipBoard reads in its
        // non-HTML branch.
        Clipboard.Clear();
        Clipboard.SetText(xml.InnerXml);
      }
      return false;
    }

    private void _toolMenuItemCopy_Click(object sender, EventArgs e)
    {
      CopyControls();
    }
    private void CopyControls()
    {
      SelectedControlToClipboard();
    }

    private void _toolMenuItemPaste_Click(object sender, EventArgs e)
    {
      PasteFromClipBoard();
    }

    /// <summary>
    /// Without Shift, each outline is shifted by the control's offset from the first pasted
    /// control, so the group keeps its layout under the mouse. Example: first control at (10,10),
    /// this one at (30,50), mouse at (100,100), giving an outline at (120,140). With Shift, the
    /// outline stays at the copied location, offset only by the current page section's origin.
    /// </summary>
    private void DrawPasteTracksByControl(MillimeterGraphics mg, Point movementPt, Pen pen, ControlBase control, Point startPt)
    {
      Point controlBaseLocation = control.Location;
      if (!IsShiftKeyDown)
      {
        movementPt.X = controlBaseLocation.X - startPt.X + movementPt.X;
        movementPt.Y = controlBaseLocation.Y - startPt.Y + movementPt.Y;
        mg.DrawRectangle(pen, new Rectangle(movementPt, control.Size));
      }
      else
      {
        // CurrentPageIndex is one-based, hence the minus one.
        SectionElementBase section = FormElement.Body.PageList[CurrentPageIndex - 1];
        Point controlLocation = new Point
        {
          X = controlBaseLocation.X + section.RectInPage.Left,
          Y = controlBaseLocation.Y + section.RectInPage.Top,
        };

        mg.DrawRectangle(pen, new Rectangle(controlLocation, control.Size));
      }
    }

    private void DrawPasteTracks(MillimeterGraphics mg)
    {
      Point movementPt = new Point(_operationMovingPoint.X, _operationMovingPoint.Y);
      // The pen width, 1.5 points converted to pixels, is divided by ZoomRate, so its drawn width
      // is tied to the current zoom.
      using(Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / ZoomRate))
      {
        pen.DashStyle = DashStyle.Dash;
        Point startPt = new Point();
        for (int i = 0; i < _pasteControls.Count; i++)
        {
          ControlBase control = _pasteControls[i];
          // Index 0 fixes the anchor for all offsets, even when that first control sits in a cell
          // and is not drawn itself.
          if (i == 0)
          {
            startPt = control.Location;
          }
          if (!(control.ParentElement is Cell))
          {
            DrawPasteTracksByControl(mg, movementPt, pen, control, startPt);
          }
        }
      }
    }

    /// <summary>
    /// Finds the control under the point, and steps into a TableLayout only when it is in
    /// transmission mode and the cell under the point has controls. Any other table result gives
    /// null. The recursion passes the original absolute point, while GetTargetCell needs the
    /// table-relative point computed above.
    /// </summary>
    private ControlBase GetChildTargetControl(List<ControlBase> controls, Point moustPt)
    {
      ControlBase controlBase = null;
      controlBase = GetTargetControl(controls, moustPt);
      if (controlBase != null)
      {
        if (controlBase.ControlType.Equals("TableLayout"))
        {
          Point targetPt = moustPt;
          targetPt.X = targetPt.X - controlBase.AbsoluteLocation.X;
          targetPt.Y = targetPt.Y - controlBase.AbsoluteLocation.Y;
          TableLayout tl = controlBase as TableLayout;
          if (tl.IsTransmissionEvent)
          {
            Cell c = tl.GetTargetCell(targetPt);
            if (c != null && c.ControlList.Count > 0)
            {
              controlBase = GetChildTargetControl(c.ControlList, moustPt);
              return controlBase;
            }
          }
          return null;
        }
        return controlBase;
      }
      return controlBase;
    }

    /// <summary>
    /// Unlike GetChildTargetControl, a table that is not in transmission mode, or whose hit cell is
    /// empty, is returned itself. With findParentGroupBox, it returns the hit GroupBox or its
    /// direct GroupBox parent. It gives null when the parent is not a ControlBase (such as a
    /// section). It returns the hit control itself when the parent is some other control.
    /// </summary>
    private ControlBase GetGroupBoxTargetControl(List<ControlBase> controls, Point moustPt, bool findParentGroupBox = false, bool findExternalEditLock = false)
    {
        ControlBase controlBase = null;
        controlBase = GetTargetControl(controls, moustPt, false, findExternalEditLock);
        if (controlBase != null)
        {
            if (controlBase.ControlType.Equals("TableLayout"))
            {
                Point targetPt = moustPt;
                targetPt.X = targetPt.X - controlBase.AbsoluteLocation.X;
                targetPt.Y = targetPt.Y - controlBase.AbsoluteLocation.Y;
                TableLayout tl = controlBase as TableLayout;
                if (tl.IsTransmissionEvent)
                {
                    Cell c = tl.GetTargetCell(targetPt);
                    if (c != null && c.ControlList.Count > 0)
                    {
                        controlBase = GetGroupBoxTargetControl(c.ControlList, moustPt, findParentGroupBox, findExternalEditLock);
                        return controlBase;
                    }
                }
            }

            if (findParentGroupBox)
            {
                if (controlBase.ControlType.Equals("GroupBox"))
                {
                    return controlBase;
                }
                else
                {
                    var p = controlBase.ParentElement as ControlBase;
                    if (p != null)
                    {
                        if (p.ControlType.Equals("GroupBox"))
                        {
                            return p;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return controlBase;
        }
        return controlBase;
    }

    #region 判斷是否有表單填寫順序與表單輸入相同重復
    /// <summary>
    /// Collects the control together with all of its descendants (table interiors through
    /// GetTableInnerControls) and checks each id against the existing ids. The list of controls
    /// already handled in this paste is passed in as PasteAllChildControlList. The same list is
    /// returned, with these controls appended, so the caller can thread it through every pasted
    /// control and GetNewControlId can avoid clashes within one batch.
    /// </summary>
    private List<ControlBase> ChangeOverlapControlId(ControlBase controlbase, List<ControlBase> PasteAllChildControlList = null)
    {
      if (controlbase != null)
      {
        List<ControlBase> controllist = new List<ControlBase>();
        // 有Table是多重遞歸,最後再加入現在的控制項
        if (controlbase is TableLayout)
        {
          TableLayout tempcontrolbase = controlbase as TableLayout;
          controllist = GetTableInnerControls(tempcontrolbase);
        }
        else
        {
          controllist = GetControls(controlbase.ControlList, true, true);
        }
        // The control is added after its descendants, so children are renamed before their
        // container.
        controllist.Add(controlbase);

        foreach (ControlBase childsbase in controllist)
        {
          // MessageBox中編輯的遞回進來就會被判定重複了，所以這邊判斷當前是否為MessageBox貼上
          if (GetOverlapControlId(childsbase.Id, PasteAllChildControlList))
          {
            // 判斷是否為群組
            bool isExternalGroup = false;
            // A clash on a pasted group or a user-control paste is resolved by generating a new
            // id. Any other clash aborts the whole paste.
            if (childsbase is ExternalGroup)
            {
              isExternalGroup = true;
            }

            // 判斷是否為使用者控制盤貼上的
            if (!_isUserControlContents && !isExternalGroup)
            {
              MessageBox.Show(string.Format(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base_16, childsbase.Id), Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              // EscCancel clears _pasteControls, and PasteFromClipBoard_DataProcess relies on that
              // empty list to stop after this null return.
              EscCancel();
              return null;
            }
            string tempType = childsbase.ControlType;
            childsbase.Id = GetNewControlId(tempType, PasteAllChildControlList);
          }
          if (PasteAllChildControlList == null)
          {
            PasteAllChildControlList = new List<ControlBase>();
          }
          PasteAllChildControlList.Add(childsbase);
        }
        return PasteAllChildControlList;
      }
      return null;
    }
    #endregion

    // 貼上前檢查有表單輸入或有標籤欄位的控制項，是否已存在該欄位，若有則欄位變空
    private object PasteControlsFieldCheck(List<ControlBase> pasteControls, object commandResultTrx)
    {
      // The transaction object is threaded through each insert so that all field additions gather
      // into the value returned to the caller.
      object newcommandResultTrx = commandResultTrx;
      foreach (ControlBase controlbase in GetControls(pasteControls, true, true))
      {
        if (controlbase is IDataField)
        {
          string fieldname = ((IDataField)controlbase).DataField;
          if (!string.IsNullOrEmpty(fieldname))
          {
            //  存在該欄位，表單輸入欄位變空
            if (FormElement.IsDataFieldOverlap(fieldname) != null)
            {
              ((IDataField)controlbase).DataField = "";
            }
            else
            {
              // 貼上當下判斷該欄位是否存在，不存在該欄位則新增
              if (FormElement.ParentElement is FormDocument)
              {
                FormDocument formDocument = FormElement.ParentElement as FormDocument;
                newcommandResultTrx = formDocument.InsertDataField(fieldname, DesignChildWindowRef, newcommandResultTrx);
              }
            }
          }
        }
        // Parameter fields are not checked for overlap; whenever the form belongs to a
        // FormDocument they are passed to InsertParameterField.
        if (controlbase is IParameterField)
        {
          string fieldname = ((IParameterField)controlbase).ParameterField;
          if (!string.IsNullOrEmpty(fieldname))
          {
            if (FormElement.ParentElement is FormDocument)
            {
              FormDocument formDocument = FormElement.ParentElement as FormDocument;
              newcommandResultTrx = formDocument.InsertParameterField(fieldname, DesignChildWindowRef, newcommandResultTrx);
            }
          }
        }
      }
      return newcommandResultTrx;
    }

    /// <summary>
    /// Moves every pasted control so that the first one lands on the mouse point (in section
    /// coordinates), keeping their relative offsets, and records the group's bounding box. These
    /// location changes stay in effect for the caller. Returns true only when a paste into a
    /// header, footer or background would fall outside the section. The hit container is handed
    /// back through targetMainControl.
    /// </summary>
    private bool PasteFromClipBoardContains(Point offset, List<ControlBase> pasteControls, ref object targetMainControl)
    {
        Point pasteControlBaseLocation = new Point();
        SectionElementBase section = GetSectionByMousePoint(offset);
        Point moustPt = new Point(offset.X - section.RectInPage.Left, offset.Y - section.RectInPage.Top);

        // Start values for the min/max scan; with no controls the box stays inverted and none of
        // the bounds tests below can pass.
        int pasteControlsMinX = 999999;
        int pasteControlsMinY = 999999;
        int pasteControlsMaxX = 0;
        int pasteControlsMaxY = 0;
        for (int i = 0; i < pasteControls.Count; i++)
        {
            ControlBase control = _pasteControls[i];
            if (i == 0)
            {
                pasteControlBaseLocation = control.Location;
            }
            Point cp = control.Location;
            cp.X = cp.X - pasteControlBaseLocation.X + moustPt.X;
            cp.Y = cp.Y - pasteControlBaseLocation.Y + moustPt.Y;
            control.Location = cp;

            int x = control.Location.X;
            int y = control.Location.Y;
            int w = x + control.Size.Width;
            int h = y + control.Size.Height;
            if (x < pasteControlsMinX)
            {
                pasteControlsMinX = x;
            }
            if (y < pasteControlsMinY)
            {
                pasteControlsMinY = y;
            }
            if (w > pasteControlsMaxX)
            {
                pasteControlsMaxX = w;
            }
            if (h > pasteControlsMaxY)
            {
                pasteControlsMaxY = h;
            }
        }
        int maskx = 0;
        int masky = 0;
        int sectionWidth = section.RectInPage.Width;
        int sectionHeight = section.RectInPage.Height;

        // 限制不能貼到tablelayout、externalgroup
        targetMainControl = GetGroupBoxTargetControl(section.ControlList, offset, false, true);
        if (targetMainControl != null)
        {
            // These early returns of false skip the bounds check: an ExternalGroup that is not
            // edit-locked, a single control dropped into a transmission-mode table, or any
            // GroupBox. The caller then places the controls inside those containers.
            if ((targetMainControl is GroupBox) || (targetMainControl is ExternalGroup) || (targetMainControl is TableLayout))
            {
                if (targetMainControl is ExternalGroup && !((ExternalGroup)targetMainControl).IsEditLock)
                {
                    return false;
                }
                // 表格布局內只貼一個且表格布局為事件傳遞模式
                if (targetMainControl is TableLayout && pasteControls.Count < 2 && ((TableLayout)targetMainControl).IsTransmissionEvent)
                {
                    return false;
                }
                if (targetMainControl is GroupBox)
                {
                    return false;
                }
            }
        }

        if (section.GetType().Name.Equals("Header") || section.GetType().Name.Equals("Footer") || IsBackgroundDesign)
        {
          // Word pastes check only the horizontal extent, since tall Word content is split across
          // new pages later. Example: section width 500 with the controls spanning x 10 to 520
          // returns true.
          if (!_isPasteWord)
          {
            if (pasteControlsMinX < maskx || pasteControlsMaxX > sectionWidth || pasteControlsMinY < masky || pasteControlsMaxY > sectionHeight)
            {
              return true;
            }
          }
          else
          {
            if (pasteControlsMinX < maskx || pasteControlsMaxX > sectionWidth)
            {
              return true;
            }
          }
        }
        return false;
    }

    /// <summary>
    /// Used for header, footer and background pastes: it clears every required-input flag and
    /// message in the expanded paste tree. It also reports through the ref flag whether any
    /// ExternalGroup is inside.
    /// </summary>
    private void SetPasteControlRequiredInput(List<ControlBase> pasteControlList, ref bool checkPasteControlsInnerExternalGroup)
    {
      List<ControlBase> controlList = GetControls(pasteControlList, true, true);
      for (int idx = 0; idx < controlList.Count; idx++)
      {
        if (controlList[idx] is IRequiredInput)
        {
          IRequiredInput control = controlList[idx] as IRequiredInput;
          control.RequiredInput = false;
          control.RequiredErrorMessage = string.Empty;
        }
        if (controlList[idx] is ExternalGroup)
        {
          checkPasteControlsInnerExternalGroup = true;
        }
      }
    }

    /// <summary>
    /// Places one pasted control in the target container and returns the updated transaction. When
    /// no branch adds the control, the incoming transaction comes back unchanged.
    /// </summary>
    private object PasteFromClipBoard_ConditionProcess(ControlBase targetMainControl, ControlBase newControl, SectionElementBase section, Point offset, object commandResultTrx)
    {
        object newResult = commandResultTrx;
        if (targetMainControl is GroupBox || targetMainControl is ExternalGroup)
        {
            newControl.ParentElement = targetMainControl;
            Point cp = newControl.Location;
            // Converts a section-relative location into container-relative coordinates. Example:
            // control at (120,80), section origin (20,30), group box at absolute (100,50), giving
            // (40,60).
            cp.X = cp.X + section.RectInPage.Left - targetMainControl.AbsoluteLocation.X;
            cp.Y = cp.Y + section.RectInPage.Top - targetMainControl.AbsoluteLocation.Y;
            newControl.Location = cp;
            newResult = DesignChildWindowRef.AddNewControl(targetMainControl.ControlList, newControl, newResult);
        }
        else if ((targetMainControl is CheckSelect && _isOnlyCheckBox) || (targetMainControl is RadioSelect && _isOnlyRadioButton))
        {
            newControl.ParentElement = targetMainControl;
            Point cp = newControl.Location;
            cp.X = cp.X + section.RectInPage.Left - targetMainControl.AbsoluteLocation.X;
            cp.Y = cp.Y + section.RectInPage.Top - targetMainControl.AbsoluteLocation.Y;
            newControl.Location = cp;

            if (targetMainControl is CheckSelect && _isOnlyCheckBox)
            {
                ((CheckSelect)targetMainControl).SetDuplicateCheckBoxValueChange(newControl as CheckBox);
            }
            else if (targetMainControl is RadioSelect && _isOnlyRadioButton)
            {
                ((RadioSelect)targetMainControl).SetDuplicateRadioButtonValueChange(newControl as RadioButton);
            }
            newResult = DesignChildWindowRef.AddNewControl(targetMainControl.ControlList, newControl, newResult);
        }
        else if (targetMainControl.ControlType.Equals("TableLayout"))
        {
            Point m_relativePt = targetMainControl.AbsoluteLocation;
            m_relativePt.X = offset.X - m_relativePt.X;
            m_relativePt.Y = offset.Y - m_relativePt.Y;
            TableLayout targetControl = targetMainControl as TableLayout;
            // A table accepts a drop directly only in transmission mode, with a single pasted
            // control that is not itself a table. InitializeNewControl then chooses the
            // destination list and fills trx, which starts as a new transaction rather than the
            // incoming one. If it returns false, the control is not added here.
            if (targetControl != null && targetControl.IsTransmissionEvent && _pasteControls.Count < 2 && !newControl.ControlType.Equals("TableLayout"))
            {
                List<ControlBase> dstParentList = null;
                object trx = null;
                if (newControl is GroupBox)
                {
                    ((GroupBox)newControl).UseCaption = false;
                }
                if (targetControl.InitializeNewControl(m_relativePt, newControl, out dstParentList, ref trx))
                {
                    if (dstParentList == null)
                    {
                        ReleaseControlSelected(null);
                    }
                    // SetAddNewContrlLocationAndSize runs after InitializeNewControl has chosen
                    // the destination list and before AddNewControl.
                    SetAddNewContrlLocationAndSize(newControl, targetControl);
                    newResult = DesignChildWindowRef.AddNewControl(dstParentList, newControl, trx);
                    ReleaseControlSelected(newControl);
                }
            }
            else
            {
                // Otherwise the code looks for an enclosing group box at the point and repeats
                // this placement against it. When there is none, the control goes straight onto
                // the section.
                ControlBase groupControl = GetGroupBoxTargetControl(section.ControlList, offset, true);
                if (groupControl != null)
                {
                    newResult = PasteFromClipBoard_ConditionProcess(groupControl, newControl, section, offset, newResult);
                }
                else
                {
                    newControl.ParentElement = section;
                    newResult = DesignChildWindowRef.AddNewControl(section.ControlList, newControl, newResult);
                }
            }
        }
        else
        {
            newControl.ParentElement = section;
            newResult = DesignChildWindowRef.AddNewControl(section.ControlList, newControl, newResult);
        }
        return newResult;
    }

    /// <summary>
    /// Runs the placement stage for controls already parsed by PasteFromClipBoard. Its order
    /// matters: ids first, then section and design-mode checks, then bounds and container
    /// placement, then UI refresh and a state reset matching EscCancel.
    /// </summary>
    private void PasteFromClipBoard_DataProcess(Point offset)
    {
        object trx = null;
        bool flag = false;
        SectionElementBase section = GetSectionByMousePoint(offset);

        if (_pasteControls == null)
        {
            return;
        }
        List<ControlBase> childAllControls = null;
        // Each call appends to childAllControls, so later controls get ids that avoid those
        // already given to earlier ones in this paste.
        foreach (var controlBase in _pasteControls)
        {
            childAllControls = ChangeOverlapControlId(controlBase, childAllControls);
            // An aborted id clash empties _pasteControls through EscCancel; returning here stops
            // before the emptied list is enumerated again.
            if (_pasteControls.Count < 1)
            {
                return;
            }
        }

        if (section.GetType().Name.Equals("Header") || section.GetType().Name.Equals("Footer") || IsDesignType == DesignType.Background)
        {
            bool checkPasteControlsInnerExternalGroup = false;
            SetPasteControlRequiredInput(_pasteControls, ref checkPasteControlsInnerExternalGroup);
            if (IsDesignType == DesignType.Background & checkPasteControlsInnerExternalGroup)
            {
                MessageBox.Show(Properties.Resources.msg_warn_base38, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        // While an ExternalGroup is being edited, page pastes are refused in header/footer mode,
        // and header/footer pastes are refused outside it.
        if (section.GetType().Name.Equals("Page") && IsHeaderFooterDesign && FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
        {
          MessageBox.Show(Properties.Resources.msg_warn_base39, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        if (section.GetType().Name.Equals("Header") || section.GetType().Name.Equals("Footer"))
        {
            if(!IsHeaderFooterDesign && FormDocument != null && FormDocument.CurrentEditExternalGroup != null)
            {
                MessageBox.Show(Properties.Resources.msg_warn_base39, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
      
        ReleaseChildControlSelected(_pasteControls);
        // shift鍵沒有按下時
        if (!IsShiftKeyDown)
        {
            object targetMainControl = null;
            // This call also moves every control to the mouse position and finds the container
            // under it, so it must run before the field check and the add loop.
            if (PasteFromClipBoardContains(offset, _pasteControls, ref targetMainControl))
            {
                MessageBox.Show(Properties.Resources.msg_warn_base_03, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int wordPageOffset = 0;

            ControlBase root = targetMainControl as ControlBase;

            // 判斷欄位說明是否存在，不存在則新增
            trx = PasteControlsFieldCheck(_pasteControls, trx);

            foreach (ControlBase control in _pasteControls)
            {
            // 如果是Word貼上時的內容，需要偏移的部分為下一頁，文件群元件不可放下一頁
            if (section.GetType().Name.Equals("Page") && _isPasteWord)
            {
              Point newCPortion = control.Location;
              newCPortion.Y = newCPortion.Y - wordPageOffset;
              control.Location = newCPortion;

              if (control.Location.Y + control.Size.Height > section.RectInPage.Height)
              {
                Rectangle originalRect = section.RectInPage;
                GetDesignChildWindow(this).OnInsertPage();
                section = FormElement.Body.PageList[CurrentPageIndex - 1];
                // The new page section keeps the rectangle of the page that was being pasted into.
                section.RectInPage = originalRect;
                wordPageOffset = wordPageOffset + control.Location.Y;
                newCPortion.Y = 0;
                control.Location = newCPortion;
              }
            }
 
                if (root != null)
                {
                    // 如果是要貼到其他的容器中，要先取得相對位置，再加上背景頁的座標才能計算真正所處的位置
                    trx = PasteFromClipBoard_ConditionProcess(root, control, section, offset, trx);
                    // A null transaction means no branch added the control, so it falls back to
                    // the section.
                    if (trx == null)
                    {
                        control.ParentElement = section;
                        trx = DesignChildWindowRef.AddNewControl(section.ControlList, control, trx);
                    }
                }
                else
                {
                    if (section.GetType().Name.Equals("Header") || section.GetType().Name.Equals("Footer"))
                    {
                        IsHeaderFooterDesign = true;
                        GetDesignChildWindow(this).UpdateHeaderFooterEditUI();
                    }
                    control.ParentElement = section;
                    trx = DesignChildWindowRef.AddNewControl(section.ControlList, control, trx);
                }
                // The first placed control becomes the main selection, and the rest become
                // secondary selections.
                if (!flag)
                {
                    control.ControlSelector.ControlSelectedMode = ControlSeletedMode.MainSelected;
                    flag = true;
                }
                else
                {
                    control.ControlSelector.ControlSelectedMode = ControlSeletedMode.Selected;
                }
            }
        }
        else
        {
            // With Shift, controls keep their copied locations and go onto the current page with
            // no bounds, id-container or field checks.
            SectionElementBase section2 = FormElement.Body.PageList[CurrentPageIndex - 1];
            foreach (ControlBase control in _pasteControls)
            {
                control.ParentElement = section2;
                trx = DesignChildWindowRef.AddNewControl(section2.ControlList, control, trx);
            }
        }
        if (section.GetType().Name.Equals("Header") || section.GetType().Name.Equals("Footer"))
        {
            IsHeaderFooterDesign = true;
        }
        else
        {
            IsHeaderFooterDesign = false;
        }
        GetDesignChildWindow(this).UpdateHeaderFooterEditUI();
        DesignChildWindowRef.UpdatePageTableAllTransmissionModeUI();
        DesignChildWindowRef.UpdateDataServiceTemplateUI(true);
        UpdateEditingUI();
        // Clears the pending paste so that a later call to this method returns at the null check
        // or adds nothing.
        _pasteControls.Clear();
        _isPasteControls = false;
        _isPasteWord = false;
        _isUserControlContents = true;
        _operationMovingPoint = Point.Empty;
    }

    /// <summary>
    /// Parses clipboard content into _pasteControls but places nothing. HTML (such as from Word) is
    /// preferred and converted to XML by GetXmlFromHtml, while plain text must already be the
    /// controls XML written by SelectedControlToClipboard. A parse failure returns quietly, leaving
    /// the previous pending list untouched.
    /// </summary>
    public void PasteFromClipBoard(bool isShift = false)
    {
      XmlDocument xml = new XmlDocument();
      // With no resolver, LoadXml does not fetch external resources that the text refers to.
      xml.XmlResolver = null;
      if (Clipboard.ContainsText(TextDataFormat.Html))
      {
        using (MemoryStream ms = Clipboard.GetData("Html Format") as MemoryStream)
        {
          if (ms == null)
          {
            return;
          }
          // The HTML clipboard data is decoded as UTF-8 before it is converted.
          ms.Position = 0;
          byte[] buf = new byte[ms.Length];
          ms.Read(buf, 0, (int)ms.Length);
          string str = Encoding.UTF8.GetString(buf);
          string xmlString = GetDesignChildWindow(this).GetXmlFromHtml(str, isShift);
          try
          {
            xml.LoadXml(xmlString);
            _isPasteWord = true;
          }
          catch
          {
            return;
          }
        }
      }
      else
      {
        string xmlString = Clipboard.GetText();
        try
        {
          xml.LoadXml(xmlString);
        }
        catch
        {
          return;
        }
      }

      // Earlier pending controls are dropped only after the new content has parsed.
      ReleaseControlSelected(null);
      this.Cursor = Cursors.Default;
      _pasteControls.Clear();
      foreach(object xmlNodeObj in xml.SelectNodes("controls/control"))
      {
        var controlEle = xmlNodeObj as XmlElement;
        if(controlEle != null && !string.IsNullOrEmpty(controlEle.Name))
        {
          // Every control element needs a control-type attribute, which chooses the concrete class
          // before the element's other settings are loaded.
          ControlBase control = ControlBase.CreateControl(controlEle.Attributes["control-type"].Value);
          control.InitializeObject(controlEle);
          if (control.ControlType == "TableLayout")
          {
            TableLayout tablecontrol = control as TableLayout;
            if (tablecontrol != null)
            {
              // A table with no columns ends the load here, before _isPasteControls is set.
              if (tablecontrol.Columns.Count == 0 || tablecontrol.Columns.Count == 0)
              {
                return;
              }
            }
          }
          _pasteControls.Add(control);
        }
      }
      // The paste becomes pending only when at least one control was read.
      if (_pasteControls.Count > 0)
      {
        _isPasteControls = true;
      }
    }

    #endregion

    private void _toolMenuItemDelete_Click(object sender, EventArgs e)
    {
      DeleteSelectedControls();
    }

    public bool IsActive { get; set; }

    /// <summary>
    /// Drops any pending paste and resets the same paste flags that PasteFromClipBoard_DataProcess
    /// clears when it finishes. _isUserControlContents goes back to true, so id clashes are then
    /// resolved by renaming.
    /// </summary>
    public void EscCancel()
    {
      _pasteControls.Clear();
      _isPasteControls = false;
      _isPasteWord = false;
      _isUserControlContents = true;
      _operationMovingPoint = Point.Empty;
      ReleaseToolboxControlSelect();
      this.Invalidate();
    }

    #region 字體
    /// <summary>
    /// Each selected control that supports IFontEdit is cloned, and the clone is given the new
    /// family with the same size and style. The original and clone pairs are then passed together
    /// to ChangeControls. Controls without font support are skipped, and nothing is sent when the
    /// list is empty.
    /// </summary>
    public void OnChangeFontFamilyName(string fontFamilyName)
    {
      List<ControlBase> selectedControls = GetAllSectionSelectedControls();
      List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();
      foreach (var controlBase in selectedControls)
      {
        IFontEdit flagControl = controlBase.Clone() as IFontEdit;
        if (flagControl != null)
        {
          flagControl.Font = new Font(fontFamilyName, flagControl.Font.Size, flagControl.Font.Style);
          changeCommandInfoList.Add(new ChangeCommandInfo(controlBase, flagControl as ControlBase));
        }
      }

      if (changeCommandInfoList.Count > 0)
      {
        GetDesignChildWindow(this).ChangeControls(changeCommandInfoList);
      }
      this.Invalidate();
      UpdatePropertyGrid();
      UpdateEditingUIFontStyleCheckBox();
    }

    /// <summary>
    /// Works like OnChangeFontFamilyName, but replaces only the size and keeps the family and
    /// style. Afterwards it refreshes only the canvas and the property grid.
    /// </summary>
    public void OnChangeFontSize(int fontSize)
    {
      List<ControlBase> selectedControls = GetAllSectionSelectedControls();
      List<ChangeCommandInfo> changeCommandInfoList = new List<ChangeCommandInfo>();
      foreach (var controlBase in selectedControls)
      {
        IFontEdit flagControl = controlBase.Clone() as IFontEdit;
        if (flagControl != null)
        {
          flagControl.Font = new Font(flagControl.Font.FontFamily.Name, fontSize, flagControl.Font.Style);
          changeCommandInfoList.Add(new ChangeCommandInfo(controlBase, flagControl as ControlBase));
        }
      }

      if (changeCommandInfoList.Count > 0)
      {
        GetDesignChildWindow(this).ChangeControls(changeCommandInfoList);
      }
      this.Invalidate();
      UpdatePropertyGrid();
    }
    #endregion
  }
}
