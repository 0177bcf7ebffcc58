/*
 * Declares what a designer child window offers the rest of the editor. This covers adding,
 * inserting, deleting and changing controls and fields, table edits, undo and redo, and command
 * keys. It also covers refreshing page, header and footer UI, external control handling and page
 * template queries. Most edit methods take an optional object called a transaction unit, default
 * it to null and return an object.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.MMF;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base
{
    public interface IDesignChildWindow
    {
        #region control add delete change command
        /// <summary>
        /// AddNewControl takes no position, while InsertControl takes an index into the given list.
        /// </summary>
        object AddNewControl(List<ControlBase> controls, ControlBase addNewControl, object objTransUnit = null);
        object InsertControl(List<ControlBase> controls, ControlBase addNewControl, int insertIndex, object objTransUnit = null);
        /// <summary>
        /// isDeleteExternalGroupDataFields defaults to true unless a caller passes false.
        /// </summary>
        object DeleteControls(List<DeleteControlCommandInfo> deleteGroup, object objTransUnit = null, bool isDeleteExternalGroupDataFields = true);
        object ChangeControls(List<ChangeCommandInfo> changeGroup, object objTransUnit = null);
        /// <summary>
        /// There are two overloads that run a menu command by code: one takes a single view element
        /// and the other a list of controls.
        /// </summary>
        bool DoCommandControlMenu(ViewElementBase beforeChageElement, string commandCode);
        bool DoCommandControlMenu(List<ControlBase> beforeChageElement, string commandCode);
        /// <summary>
        /// The row and column counts come back through ref parameters, so the caller's variables
        /// may be overwritten.
        /// </summary>
        void GetTableRowCol(ref int rowCnt, ref int colCnt);

        /// <summary>
        /// 해당하는 도구 메뉴를 수행시킴
        /// </summary>
        void TableAttributeChange(TableLayout tableLayout, string changeType, object transUnitObject, DocumentElementBase receiverElement, DocumentElementBase changedElement);

        /// <summary>
        /// 키입력으로 인한 바로가기 명령 수행
        /// </summary>
        void TableKeyInputAttributeChange(TableLayout tableLayout, string changeType, Keys keys);

        // 되돌리기 작업
        void OnUndo();

        // 재실행 작업
        void OnRedo();

        // 단축키 수행
        bool ProcessCommandKey(ref Message msg, Keys keyData);

        bool IsActiveMdiChild { get; set; }

        /// <summary>
        /// 라디오 버튼 SelectedChange에 대한 Undo/redo 처리
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="transUnitObject"></param>
        /// <param name="changedElement"></param>
        void RadioButtonSelectedChange(ZalraRia.eForm.Base.Controls.RadioButton origin, object transUnitObject, DocumentElementBase changedElement);

        /// <summary>
        /// 머리말 바닥말 수정 UI 갱신
        /// </summary>
        void UpdateHeaderFooterEditUI();

        void UpdatePageTableAllTransmissionModeUI();

        string GetXmlFromHtml(string htmlContents, bool isShift = false);

        void OnInsertPage();

        void AddUserControl(List<ControlBase> controls);

        /// <summary>
        /// 동시적용 Mode 변경
        /// </summary>
        /// <param name="pageTableAllTransmision"></param>
        void PageTableAllTransmissionModeChange(bool pageTableAllTransmision);

        /// <summary>
        /// 동적 모드
        /// </summary>
        bool IsDynamicValueView { get; set; }

        /// <summary>
        /// Adds an external control from size and location strings. The guid, the field, dialog,
        /// condition and id strings and the transaction unit are all ref, so the call can rewrite
        /// each of them.
        /// </summary>
        bool AddExternalControl(List<ControlBase> controls, ref string sGuid,
            string sSize, string sLocation, ref string dataField, 
            ref string paramField, ref string transField, ref string scriptFields, 
            ref string customdialogs, ref string changecontrolsvaluebycondition, 
            ref string saveErrorCondition, ref string id,
            ref object changeCmandTransactionUnit);

        bool IsExternalControlEditPath();

        bool IsLogOn();

        /// <summary>
        /// This interface exposes only a getter for the external definition type and path.
        /// </summary>
        ExternalControlType ExternalDefinitionControlType { get; }
        string ExternalDefinitionControlPath { get; }

        void RibbonHomeMenuSelect();

        /// <summary>
        /// Field adds and deletes take the target field list explicitly, like the control methods
        /// take their control list.
        /// </summary>
        object AddNewField(List<FieldBase> setFieldList, FieldBase field, object objTransUnit = null);

        object DeleteField(List<FieldBase> setFieldList, FieldBase field, object objTransUnit = null);

        void UpdateDataServiceTemplateUI(bool checkFieldConnectInfo);

        void UpdateCustomDialogControlUI();

        void UpdateExternalUsercontrolUI();

        bool IsOperationModePageTemplate();

        string GetProductPlugInName();

        /// <summary>
        /// Page templates come back as a string-to-string dictionary.
        /// </summary>
        Dictionary<string, string> GetPageTemplateList();
        #endregion
    }
}
