/*
 * Builds the designer page's right-click menus. InitializeComponent creates three menus: one for a
 * selected control, one for a group box and one for a table layout. The components container owns
 * all three, so they are disposed along with it. Most items have their own click handler, but the
 * data-format item and every table-layout command share ControlEachMenuItem_Click and differ only
 * by the string in their Tag, so that handler must read the Tag to pick the action. Layout is
 * suspended on each menu and on the page while items are added, and resumed at the end. Several
 * control-menu items and separators start out hidden, and the parent-select item starts out
 * disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base
{
    // ReSharper disable once CheckNamespace
    public partial class PageDesign : PageViewBase, IPageDesign
    {
        /// <summary>
        /// 디자이너 구성 요소 컨테이너
        /// </summary>
        private IContainer components = null;

        #region 컨트롤 컨텍스트 메뉴

        /// <summary>
        /// 아무것도 선택하지 않았을때 사용하는 컨텍스트 메뉴
        /// </summary>
        private ContextMenuStrip _contextMenuNothingSelected; // 아무것도 선택하지 않았을때 사용하는 컨텍스트 메뉴

        /// <summary>
        /// 컨트롤을 선택했을때 사용하는 컨텍스트 메뉴
        /// </summary>
        private ContextMenuStrip _contextMenuForControl; // 컨트롤을 선택했을때 사용하는 컨텍스트 메뉴

        /// <summary>
        /// 파일등록 컨트롤을 선택했을때 사용하는 컨텍스트 메뉴
        /// </summary>
        private ContextMenuStrip _contextMenuForFileUpload;

        /// <summary>
        /// 테이블레이아웃 컨텍스트 메뉴
        /// </summary>
        private ContextMenuStrip _contextMenuForTableLayout;

        /// <summary>
        /// 출력 양식 설정 메뉴
        /// </summary>
        private ToolStripMenuItem _toolMenuItemDataFormat;

        /// <summary>
        /// 텍스트 컨트롤에서 텍스트를 지울때 사용하는 메뉴
        /// </summary>
        private ToolStripMenuItem _toolMenuValueDelete;

        /// <summary>
        /// 상위 컨트롤 선택 버튼
        /// </summary>
        private ToolStripMenuItem _toolMenuParentSelected;

        /// <summary>
        /// 동적 속성 변경
        /// </summary>
        private ToolStripMenuItem _toolMenuItemDynamicChangeProperties;

        #endregion

        #region GroupBox 컨텍스트 메뉴

        /// <summary>
        /// 그룹박스 컨텍스트 메뉴
        /// </summary>
        private ContextMenuStrip _contextMenuForGroupBox;

        #endregion

        #region 기본 컨텍스트 메뉴

        /// <summary>
        /// 데이터 동적 설정 항목
        /// </summary>
        private ToolStripMenuItem _toolMenuItemDynamicDataSetting;

        /// <summary>
        /// 사용자 정의 컨트롤 추가
        /// </summary>
        private ToolStripMenuItem _toolMenuItemUserControl;

        /// <summary>
        /// 외부 정의 컨트롤 추가
        /// </summary>
        private ToolStripMenuItem _toolMenuItemExternalControl;

        /// <summary>
        /// 저장 데이터 필드 해제 항목
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemDataFieldRelease;

        /// <summary>
        /// 파라미터 필드 해제 항목
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemParameterFieldRelease;

        /// <summary>
        /// 변형 필드 해제 항목
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemTransFormFieldRelease;

        /// <summary>
        /// 스크립트 필드 해제 항목
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemScriptFieldRelease;

        /// <summary>
        /// 시스템 필드 해제 항목
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemSystemFieldRelease;

        /// <summary>
        /// 필드 해제 메뉴 구분선
        /// </summary>
        private ToolStripSeparator _toolStripSeparatorField; // 확장 메뉴 구분자
        
        #endregion

        #region 기본 컨트롤 메뉴

        /// <summary>
        /// 잘라내기 버튼
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCut;  

        /// <summary>
        /// 복사하기 버튼
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCopy;  

        /// <summary>
        /// 붙여넣기 버튼
        /// </summary>
        private ToolStripMenuItem _toolMenuItemPaste;  

        /// <summary>
        /// 삭제 버튼
        /// </summary>
        private ToolStripMenuItem _toolMenuItemDelete; 

        /// <summary>
        /// 순서 변경 버튼
        /// </summary>
        private ToolStripMenuItem _toolMenuGroupOrder; 

        /// <summary>
        /// 맨 앞으로 가져오기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemOrderForemost;

        /// <summary>
        /// 맨 뒤로 보내기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemOrderBackmost;

        /// <summary>
        /// 순서 변경 메뉴 구분선
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// 앞으로 가져오기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemOrderFore; 

        /// <summary>
        /// 뒤로 보내기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemOrderBack; 

        /// <summary>
        /// 위치 맞추기
        /// </summary>
        private ToolStripMenuItem _toolMenuGroupAlign;

        /// <summary>
        /// 왼쪽
        /// </summary>
        private ToolStripMenuItem _toolMenuItemControlAlignLeft;

        /// <summary>
        /// 가운데
        /// </summary>
        private ToolStripMenuItem _toolMenuItemControlAlignCenter;

        /// <summary>
        /// 오른쪽
        /// </summary>
        private ToolStripMenuItem _toolMenuItemControlAlignRight;

        /// <summary>
        /// 위치 맞추기 메뉴 구분선
        /// </summary>
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// 위쪽
        /// </summary>
        private ToolStripMenuItem _toolMenuItemControlAlignTop;

        /// <summary>
        /// 중간
        /// </summary>
        private ToolStripMenuItem _toolMenuItemControlAlignMiddle;

        /// <summary>
        /// 아래쪽
        /// </summary>
        private ToolStripMenuItem _toolMenuItemControlAlignBottom;

        /// <summary>
        /// 메뉴 구분선
        /// </summary>
        private ToolStripSeparator _toolStripSeparator1; // 일반 메뉴 구분자

        /// <summary>
        /// 메뉴 구분선
        /// </summary>
        private ToolStripSeparator _toolStripSeparator2; // 확장 메뉴 구분자

        /// <summary>
        /// 그룹박스 전용 메뉴 2
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem6;
        #endregion

        #region GroupBox 컨텍스트 메뉴 항목 및 이벤트

        /// <summary>
        /// 그룹박스 전용 메뉴 1
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem1;

        #endregion

        #region 테이블레이아웃 컨텍스트 메뉴

        /// <summary>
        /// 테이블레이아웃 크기조절
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellResize;

        /// <summary>
        /// 테이블레이아웃 같은 크기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellResizeSameSize;

        /// <summary>
        /// 테이블레이아웃 같은 너비
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellResizeSameWidth;

        /// <summary>
        /// 테이블레이아웃 같은 높이
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellResizeSameHeight;

        /// <summary>
        /// Border command of the table-layout menu. It has no handler of its own and, like the
        /// other table-layout items, reaches ControlEachMenuItem_Click, which can tell it apart
        /// only by its Tag value BYCTRL_TABLELAYOUT_CELL_LINEINFO_CHANGE. That Tag string must stay
        /// in step with whatever the shared handler checks, or clicking the item will not select
        /// the border action.
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellBorderSetting;

        /// <summary>
        /// 테이블레이아웃에 셀 삽입
        /// </summary>
        private ToolStripMenuItem _toolMenuItemlAdd;
        /// <summary>
        /// 테이블레이아웃에 상단 행 삽입
        /// </summary>
     	private ToolStripMenuItem _toolMenuItemlAddUpRow;
        /// <summary>
        /// 테이블레이아웃에 하단 행 삽입
        /// </summary>
     	private ToolStripMenuItem _toolMenuItemlAddDownRow;
        /// <summary>
        /// 테이블레이아웃에 좌측 열 삽입
        /// </summary>
     	private ToolStripMenuItem _toolMenuItemlAddLeftColumn;
        /// <summary>
        /// 테이블레이아웃에 우측 열 삽입
        /// </summary>
     	private ToolStripMenuItem _toolMenuItemlAddRightColumn;

        /// <summary>
        /// 테이블레이아웃에 셀 삭제
        /// </summary>
        private ToolStripMenuItem _toolMenuItemRowAndColumnDelete;
        /// <summary>
        /// 테이블레이아웃에 행 삭제
        /// </summary>
        private ToolStripMenuItem _toolMenuItemDeleteRow;
        /// <summary>
        /// 테이블레이아웃에 열 삭제
        /// </summary>
        private ToolStripMenuItem _toolMenuItemDeleteColumn;

        /// <summary>
        /// 테이블레이아웃 셀 합치기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellMerge;

        /// <summary>
        /// 테이블레이아웃 셀 나누기
        /// </summary>
        private ToolStripMenuItem _toolMenuItemCellSplit;

        /// <summary>
        /// 테이블레이아웃 하위 컨트롤 편집
        /// </summary>
        private ToolStripMenuItem _toolMenuItemIsTransmissionEvent;

        #endregion

        /// <summary>
        /// 컨텍스트 메뉴와 메뉴 항목을 구성한다.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageDesign));
            this._contextMenuForControl = new ContextMenuStrip(this.components);
            this._toolMenuItemCut = new ToolStripMenuItem();
            this._toolMenuItemCopy = new ToolStripMenuItem();
            this._toolMenuItemPaste = new ToolStripMenuItem();
            this._toolMenuItemDelete = new ToolStripMenuItem();
            this._toolStripSeparator1 = new ToolStripSeparator();
            this._toolMenuGroupOrder = new ToolStripMenuItem();
            this._toolMenuItemOrderForemost = new ToolStripMenuItem();
            this._toolMenuItemOrderBackmost = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this._toolMenuItemOrderFore = new ToolStripMenuItem();
            this._toolMenuItemOrderBack = new ToolStripMenuItem();
            this._toolMenuGroupAlign = new ToolStripMenuItem();
            this._toolMenuItemControlAlignLeft = new ToolStripMenuItem();
            this._toolMenuItemControlAlignCenter = new ToolStripMenuItem();
            this._toolMenuItemControlAlignRight = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this._toolMenuItemControlAlignTop = new ToolStripMenuItem();
            this._toolMenuItemControlAlignMiddle = new ToolStripMenuItem();
            this._toolMenuItemControlAlignBottom = new ToolStripMenuItem();
            this._toolMenuValueDelete = new ToolStripMenuItem();
            this._toolMenuParentSelected = new ToolStripMenuItem();
            this._toolStripSeparator2 = new ToolStripSeparator();
            this._toolMenuItemDataFormat = new ToolStripMenuItem();
            this._toolMenuItemDynamicChangeProperties = new ToolStripMenuItem();
            this._toolMenuItemUserControl = new ToolStripMenuItem();
            this._toolMenuItemExternalControl = new ToolStripMenuItem();
            this._toolStripSeparatorField = new ToolStripSeparator();
            this._toolStripMenuItemDataFieldRelease = new ToolStripMenuItem();
            this._toolStripMenuItemParameterFieldRelease = new ToolStripMenuItem();
            this._toolStripMenuItemTransFormFieldRelease = new ToolStripMenuItem();
            this._toolStripMenuItemSystemFieldRelease = new ToolStripMenuItem();
            this._toolStripMenuItemScriptFieldRelease = new ToolStripMenuItem();
            this._contextMenuForGroupBox = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripMenuItem();
            this._contextMenuForTableLayout = new ContextMenuStrip(this.components);
            this._toolMenuItemCellResize = new ToolStripMenuItem();
            this._toolMenuItemCellResizeSameSize = new ToolStripMenuItem();
            this._toolMenuItemCellResizeSameWidth = new ToolStripMenuItem();
            this._toolMenuItemCellResizeSameHeight = new ToolStripMenuItem();
            this._toolMenuItemlAdd = new ToolStripMenuItem();
            this._toolMenuItemlAddUpRow = new ToolStripMenuItem();
            this._toolMenuItemlAddDownRow = new ToolStripMenuItem();
            this._toolMenuItemlAddLeftColumn = new ToolStripMenuItem();
            this._toolMenuItemlAddRightColumn = new ToolStripMenuItem();
            this._toolMenuItemRowAndColumnDelete = new ToolStripMenuItem();
            this._toolMenuItemDeleteRow = new ToolStripMenuItem();
            this._toolMenuItemDeleteColumn = new ToolStripMenuItem();
            this._toolMenuItemCellMerge = new ToolStripMenuItem();
            this._toolMenuItemCellSplit = new ToolStripMenuItem();
            this._toolMenuItemCellBorderSetting = new ToolStripMenuItem();
            this._toolMenuItemIsTransmissionEvent = new ToolStripMenuItem();
            this._contextMenuForControl.SuspendLayout();
            this._contextMenuForGroupBox.SuspendLayout();
            this._contextMenuForTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contextMenuForControl
            // 
            this._contextMenuForControl.Items.AddRange(new ToolStripItem[] {
                this._toolMenuItemCut,
                this._toolMenuItemCopy,
                this._toolMenuItemPaste,
                this._toolMenuItemDelete,
                this._toolStripSeparator1,
                this._toolMenuGroupOrder,
                this._toolMenuGroupAlign,
                this._toolMenuValueDelete,
                this._toolMenuParentSelected,
                this._toolStripSeparator2,
                this._toolMenuItemDataFormat,
                this._toolMenuItemDynamicChangeProperties,
                this._toolMenuItemUserControl,
                this._toolMenuItemExternalControl,
                this._toolStripSeparatorField,
                this._toolStripMenuItemDataFieldRelease,
                this._toolStripMenuItemParameterFieldRelease,
                this._toolStripMenuItemTransFormFieldRelease,
                this._toolStripMenuItemSystemFieldRelease,
                this._toolStripMenuItemScriptFieldRelease});
            this._contextMenuForControl.Name = "_contextMenu";
            this._contextMenuForControl.Size = new Size(207, 396);
            // 
            // _toolMenuItemCut
            // 
            this._toolMenuItemCut.Image = ((Image)(resources.GetObject("_toolMenuItemCut.Image")));
            this._toolMenuItemCut.Name = "_toolMenuItemCut";
            this._toolMenuItemCut.Size = new Size(206, 22);
            this._toolMenuItemCut.Text = "잘라내기(&X)";
            this._toolMenuItemCut.Click += new EventHandler(this._toolMenuItemCut_Click);
            // 
            // _toolMenuItemCopy
            // 
            this._toolMenuItemCopy.Image = ((Image)(resources.GetObject("_toolMenuItemCopy.Image")));
            this._toolMenuItemCopy.Name = "_toolMenuItemCopy";
            this._toolMenuItemCopy.Size = new Size(206, 22);
            this._toolMenuItemCopy.Text = "복사하기(&C)";
            this._toolMenuItemCopy.Click += new EventHandler(this._toolMenuItemCopy_Click);
            // 
            // _toolMenuItemPaste
            // 
            this._toolMenuItemPaste.Image = ((Image)(resources.GetObject("_toolMenuItemPaste.Image")));
            this._toolMenuItemPaste.Name = "_toolMenuItemPaste";
            this._toolMenuItemPaste.Size = new Size(206, 22);
            this._toolMenuItemPaste.Text = "붙여넣기(&V)";
            this._toolMenuItemPaste.Click += new EventHandler(this._toolMenuItemPaste_Click);
            // 
            // _toolMenuItemDelete
            // 
            this._toolMenuItemDelete.Image = ((Image)(resources.GetObject("_toolMenuItemDelete.Image")));
            this._toolMenuItemDelete.Name = "_toolMenuItemDelete";
            this._toolMenuItemDelete.Size = new Size(206, 22);
            this._toolMenuItemDelete.Text = "삭제(&D)";
            this._toolMenuItemDelete.Click += new EventHandler(this._toolMenuItemDelete_Click);
            // 
            // _toolStripSeparator1
            // 
            this._toolStripSeparator1.Name = "_toolStripSeparator1";
            this._toolStripSeparator1.Size = new Size(203, 6);
            // 
            // _toolMenuGroupOrder
            // 
            this._toolMenuGroupOrder.DropDownItems.AddRange(new ToolStripItem[] {
                this._toolMenuItemOrderForemost,
                this._toolMenuItemOrderBackmost,
                this.toolStripSeparator1,
                this._toolMenuItemOrderFore,
                this._toolMenuItemOrderBack});
            this._toolMenuGroupOrder.Name = "_toolMenuGroupOrder";
            this._toolMenuGroupOrder.Size = new Size(206, 22);
            this._toolMenuGroupOrder.Text = "순서 변경(&O)";
            // 
            // _toolMenuItemOrderForemost
            // 
            this._toolMenuItemOrderForemost.Image = Properties.Resources._barButtonForemost_Glyph;
            this._toolMenuItemOrderForemost.Name = "_toolMenuItemOrderForemost";
            this._toolMenuItemOrderForemost.Size = new Size(178, 22);
            this._toolMenuItemOrderForemost.Text = "맨 앞으로 가져오기";
            this._toolMenuItemOrderForemost.Click += new EventHandler(this._toolMenuItemOrderForemost_Click);
            // 
            // _toolMenuItemOrderBackmost
            // 
            this._toolMenuItemOrderBackmost.Image = Properties.Resources._barButtonBackmost_Glyph;
            this._toolMenuItemOrderBackmost.Name = "_toolMenuItemOrderBackmost";
            this._toolMenuItemOrderBackmost.Size = new Size(178, 22);
            this._toolMenuItemOrderBackmost.Text = "맨 뒤로 보내기";
            this._toolMenuItemOrderBackmost.Click += new EventHandler(this._toolMenuItemOrderBackmost_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(175, 6);
            // 
            // _toolMenuItemOrderFore
            // 
            this._toolMenuItemOrderFore.Image = Properties.Resources._barButtonFore_Glyph;
            this._toolMenuItemOrderFore.Name = "_toolMenuItemOrderFore";
            this._toolMenuItemOrderFore.Size = new Size(178, 22);
            this._toolMenuItemOrderFore.Text = "앞으로 가져오기";
            this._toolMenuItemOrderFore.Click += new EventHandler(this._toolMenuItemOrderFore_Click);
            // 
            // _toolMenuItemOrderBack
            // 
            this._toolMenuItemOrderBack.Image = Properties.Resources._barButtonBack_Glyph;
            this._toolMenuItemOrderBack.Name = "_toolMenuItemOrderBack";
            this._toolMenuItemOrderBack.Size = new Size(178, 22);
            this._toolMenuItemOrderBack.Text = "뒤로 보내기";
            this._toolMenuItemOrderBack.Click += new EventHandler(this._toolMenuItemOrderBack_Click);
            // 
            // _toolMenuGroupAlign
            // 
            this._toolMenuGroupAlign.DropDownItems.AddRange(new ToolStripItem[] {
                this._toolMenuItemControlAlignLeft,
                this._toolMenuItemControlAlignCenter,
                this._toolMenuItemControlAlignRight,
                this.toolStripSeparator2,
                this._toolMenuItemControlAlignTop,
                this._toolMenuItemControlAlignMiddle,
                this._toolMenuItemControlAlignBottom});
            this._toolMenuGroupAlign.Name = "_toolMenuGroupAlign";
            this._toolMenuGroupAlign.Size = new Size(206, 22);
            this._toolMenuGroupAlign.Text = "위치 맞춤(&A)";
            // 
            // _toolMenuItemControlAlignLeft
            // 
            this._toolMenuItemControlAlignLeft.Image = ((Image)(resources.GetObject("_toolMenuItemControlAlignLeft.Image")));
            this._toolMenuItemControlAlignLeft.Name = "_toolMenuItemControlAlignLeft";
            this._toolMenuItemControlAlignLeft.Size = new Size(126, 22);
            this._toolMenuItemControlAlignLeft.Text = "왼쪽(&L)";
            this._toolMenuItemControlAlignLeft.Click += new EventHandler(this._toolMenuItemControlAlignLeft_Click);
            // 
            // _toolMenuItemControlAlignCenter
            // 
            this._toolMenuItemControlAlignCenter.Image = ((Image)(resources.GetObject("_toolMenuItemControlAlignCenter.Image")));
            this._toolMenuItemControlAlignCenter.Name = "_toolMenuItemControlAlignCenter";
            this._toolMenuItemControlAlignCenter.Size = new Size(126, 22);
            this._toolMenuItemControlAlignCenter.Text = "가운데(&C)";
            this._toolMenuItemControlAlignCenter.Click += new EventHandler(this._toolMenuItemControlAlignCenter_Click);
            // 
            // _toolMenuItemControlAlignRight
            // 
            this._toolMenuItemControlAlignRight.Image = ((Image)(resources.GetObject("_toolMenuItemControlAlignRight.Image")));
            this._toolMenuItemControlAlignRight.Name = "_toolMenuItemControlAlignRight";
            this._toolMenuItemControlAlignRight.Size = new Size(126, 22);
            this._toolMenuItemControlAlignRight.Text = "오른쪽(&R)";
            this._toolMenuItemControlAlignRight.Click += new EventHandler(this._toolMenuItemControlAlignRight_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(123, 6);
            // 
            // _toolMenuItemControlAlignTop
            // 
            this._toolMenuItemControlAlignTop.Image = ((Image)(resources.GetObject("_toolMenuItemControlAlignTop.Image")));
            this._toolMenuItemControlAlignTop.Name = "_toolMenuItemControlAlignTop";
            this._toolMenuItemControlAlignTop.Size = new Size(126, 22);
            this._toolMenuItemControlAlignTop.Text = "위쪽(&T)";
            this._toolMenuItemControlAlignTop.Click += new EventHandler(this._toolMenuItemControlAlignTop_Click);
            // 
            // _toolMenuItemControlAlignMiddle
            // 
            this._toolMenuItemControlAlignMiddle.Image = ((Image)(resources.GetObject("_toolMenuItemControlAlignMiddle.Image")));
            this._toolMenuItemControlAlignMiddle.Name = "_toolMenuItemControlAlignMiddle";
            this._toolMenuItemControlAlignMiddle.Size = new Size(126, 22);
            this._toolMenuItemControlAlignMiddle.Text = "중간(&M)";
            this._toolMenuItemControlAlignMiddle.Click += new EventHandler(this._toolMenuItemControlAlignMiddle_Click);
            // 
            // _toolMenuItemControlAlignBottom
            // 
            this._toolMenuItemControlAlignBottom.Image = ((Image)(resources.GetObject("_toolMenuItemControlAlignBottom.Image")));
            this._toolMenuItemControlAlignBottom.Name = "_toolMenuItemControlAlignBottom";
            this._toolMenuItemControlAlignBottom.Size = new Size(126, 22);
            this._toolMenuItemControlAlignBottom.Text = "아래쪽(&B)";
            this._toolMenuItemControlAlignBottom.Click += new EventHandler(this._toolMenuItemControlAlignBottom_Click);
            // 
            // _toolMenuValueDelete
            // 
            this._toolMenuValueDelete.Name = "_toolMenuValueDelete";
            this._toolMenuValueDelete.Size = new Size(206, 22);
            this._toolMenuValueDelete.Text = "텍스트 지우기";
            this._toolMenuValueDelete.Visible = false;
            this._toolMenuValueDelete.Click += new EventHandler(this._toolMenuValueDelete_Click);
            // 
            // _toolMenuParentSelected
            // 
            this._toolMenuParentSelected.Enabled = false;
            this._toolMenuParentSelected.Name = "_toolMenuParentSelected";
            this._toolMenuParentSelected.Size = new Size(206, 22);
            this._toolMenuParentSelected.Text = "상위 컨트롤 선택";
            this._toolMenuParentSelected.Click += new EventHandler(this._toolMenuParentSelected_Click);
            // 
            // _toolStripSeparator2
            // 
            this._toolStripSeparator2.Name = "_toolStripSeparator2";
            this._toolStripSeparator2.Size = new Size(203, 6);
            this._toolStripSeparator2.Visible = false;
            // 
            // _toolMenuItemDataFormat
            // 
            this._toolMenuItemDataFormat.Name = "_toolMenuItemDataFormat";
            this._toolMenuItemDataFormat.Size = new Size(206, 22);
            this._toolMenuItemDataFormat.Tag = "BYCTRL_DATA_FORMATTING";
            this._toolMenuItemDataFormat.Text = "출력 양식 설정";
            this._toolMenuItemDataFormat.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemDynamicChangeProperties
            // 
            this._toolMenuItemDynamicChangeProperties.Name = "_toolMenuItemDynamicChangeProperties";
            this._toolMenuItemDynamicChangeProperties.Size = new Size(206, 22);
            this._toolMenuItemDynamicChangeProperties.Tag = "DYNAMIC_CHANGE_PROPERTIES_CHANGE";
            this._toolMenuItemDynamicChangeProperties.Text = "동적 속성 변경";
            this._toolMenuItemDynamicChangeProperties.Visible = false;
            this._toolMenuItemDynamicChangeProperties.Click += new EventHandler(this._toolMenuItemDynamicChangeProperties_Click);
            // 
            // _toolMenuItemUserControl
            // 
            this._toolMenuItemUserControl.Name = "_toolMenuItemUserControl";
            this._toolMenuItemUserControl.Size = new Size(206, 22);
            this._toolMenuItemUserControl.Text = "사용자 정의 컨트롤 추가";
            this._toolMenuItemUserControl.Click += new EventHandler(this._toolMenuItemUserControl_Click);
            // 
            // _toolMenuItemExternalControl
            // 
            this._toolMenuItemExternalControl.Name = "_toolMenuItemExternalControl";
            this._toolMenuItemExternalControl.Size = new Size(206, 22);
            this._toolMenuItemExternalControl.Text = "외부 정의 컨트롤 추가";
            this._toolMenuItemExternalControl.Click += new EventHandler(this._toolMenuItemExternalControl_Click);
            // 
            // _toolStripSeparatorField
            // 
            this._toolStripSeparatorField.Name = "_toolStripSeparatorField";
            this._toolStripSeparatorField.Size = new Size(203, 6);
            this._toolStripSeparatorField.Visible = false;
            // 
            // _toolStripMenuItemDataFieldRelease
            // 
            this._toolStripMenuItemDataFieldRelease.Name = "_toolStripMenuItemDataFieldRelease";
            this._toolStripMenuItemDataFieldRelease.Size = new Size(206, 22);
            this._toolStripMenuItemDataFieldRelease.Text = "저장 데이터 필드 해제";
            this._toolStripMenuItemDataFieldRelease.Visible = false;
            this._toolStripMenuItemDataFieldRelease.Click += new EventHandler(this._toolStripMenuItemDataFieldRelease_Click);
            // 
            // _toolStripMenuItemParameterFieldRelease
            // 
            this._toolStripMenuItemParameterFieldRelease.Name = "_toolStripMenuItemParameterFieldRelease";
            this._toolStripMenuItemParameterFieldRelease.Size = new Size(206, 22);
            this._toolStripMenuItemParameterFieldRelease.Text = "파라미터 필드 해제";
            this._toolStripMenuItemParameterFieldRelease.Visible = false;
            this._toolStripMenuItemParameterFieldRelease.Click += new EventHandler(this._toolStripMenuItemParameterFieldRelease_Click);
            // 
            // _toolStripMenuItemTransFormFieldRelease
            // 
            this._toolStripMenuItemTransFormFieldRelease.Name = "_toolStripMenuItemTransFormFieldRelease";
            this._toolStripMenuItemTransFormFieldRelease.Size = new Size(206, 22);
            this._toolStripMenuItemTransFormFieldRelease.Text = "변형 필드 해제";
            this._toolStripMenuItemTransFormFieldRelease.Visible = false;
            this._toolStripMenuItemTransFormFieldRelease.Click += new EventHandler(this._toolStripMenuItemTransFormFieldRelease_Click);
            // 
            // _toolStripMenuItemSystemFieldRelease
            // 
            this._toolStripMenuItemSystemFieldRelease.Name = "_toolStripMenuItemSystemFieldRelease";
            this._toolStripMenuItemSystemFieldRelease.Size = new Size(206, 22);
            this._toolStripMenuItemSystemFieldRelease.Text = "시스템 필드 해제";
            this._toolStripMenuItemSystemFieldRelease.Visible = false;
            this._toolStripMenuItemSystemFieldRelease.Click += new EventHandler(this._toolStripMenuItemSystemFieldRelease_Click);
            // 
            // _toolStripMenuItemScriptFieldRelease
            // 
            this._toolStripMenuItemScriptFieldRelease.Name = "_toolStripMenuItemScriptFieldRelease";
            this._toolStripMenuItemScriptFieldRelease.Size = new Size(206, 22);
            this._toolStripMenuItemScriptFieldRelease.Text = "스크립트 필드 해제";
            this._toolStripMenuItemScriptFieldRelease.Click += new EventHandler(this._toolStripMenuItemScriptFieldRelease_Click);
            // 
            // _contextMenuForGroupBox
            // 
            this._contextMenuForGroupBox.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem1,
                this.toolStripMenuItem6});
            this._contextMenuForGroupBox.Name = "_contextMenuForGroupBox";
            this._contextMenuForGroupBox.Size = new Size(178, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(177, 22);
            this.toolStripMenuItem1.Text = "그룹박스전용메뉴1";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new Size(177, 22);
            this.toolStripMenuItem6.Text = "그룹박스전용메뉴2";
            // 
            // _contextMenuForTableLayout
            // 
            this._contextMenuForTableLayout.Items.AddRange(new ToolStripItem[] {
                this._toolMenuItemCellResize,
                this._toolMenuItemlAdd,
                this._toolMenuItemRowAndColumnDelete,
                this._toolMenuItemCellMerge,
                this._toolMenuItemCellSplit,
                this._toolMenuItemCellBorderSetting,
                this._toolMenuItemIsTransmissionEvent});
            this._contextMenuForTableLayout.Name = "_contextMenuForGroupBox";
            this._contextMenuForTableLayout.Size = new Size(163, 180);
            this._contextMenuForTableLayout.PreviewKeyDown += new PreviewKeyDownEventHandler(this._contextMenuForTableLayout_PreviewKeyDown);
            // 
            // _toolMenuItemCellResize
            // 
            this._toolMenuItemCellResize.DropDownItems.AddRange(new ToolStripItem[] {
                this._toolMenuItemCellResizeSameSize,
                this._toolMenuItemCellResizeSameWidth,
                this._toolMenuItemCellResizeSameHeight});
            this._toolMenuItemCellResize.Name = "_toolMenuItemCellResize";
            this._toolMenuItemCellResize.Size = new Size(162, 22);
            this._toolMenuItemCellResize.Text = "크기조정";
            // 
            // _toolMenuItemCellResizeSameSize
            // 
            this._toolMenuItemCellResizeSameSize.Image = ((Image)(resources.GetObject("_toolMenuItemCellResizeSameSize.Image")));
            this._toolMenuItemCellResizeSameSize.Name = "_toolMenuItemCellResizeSameSize";
            this._toolMenuItemCellResizeSameSize.Size = new Size(122, 22);
            this._toolMenuItemCellResizeSameSize.Tag = "BYCTRL_TABLELAYOUT_RESIZE_SAME_SIZE";
            this._toolMenuItemCellResizeSameSize.Text = "같은크기";
            this._toolMenuItemCellResizeSameSize.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemCellResizeSameWidth
            // 
            this._toolMenuItemCellResizeSameWidth.Image = ((Image)(resources.GetObject("_toolMenuItemCellResizeSameWidth.Image")));
            this._toolMenuItemCellResizeSameWidth.Name = "_toolMenuItemCellResizeSameWidth";
            this._toolMenuItemCellResizeSameWidth.Size = new Size(122, 22);
            this._toolMenuItemCellResizeSameWidth.Tag = "BYCTRL_TABLELAYOUT_RESIZE_SAME_WIDTH";
            this._toolMenuItemCellResizeSameWidth.Text = "같은너비";
            this._toolMenuItemCellResizeSameWidth.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemCellResizeSameHeight
            // 
            this._toolMenuItemCellResizeSameHeight.Image = ((Image)(resources.GetObject("_toolMenuItemCellResizeSameHeight.Image")));
            this._toolMenuItemCellResizeSameHeight.Name = "_toolMenuItemCellResizeSameHeight";
            this._toolMenuItemCellResizeSameHeight.Size = new Size(122, 22);
            this._toolMenuItemCellResizeSameHeight.Tag = "BYCTRL_TABLELAYOUT_RESIZE_SAME_HEIGHT";
            this._toolMenuItemCellResizeSameHeight.Text = "같은높이";
            this._toolMenuItemCellResizeSameHeight.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemlAdd
            // 
            this._toolMenuItemlAdd.DropDownItems.AddRange(new ToolStripItem[] {
                this._toolMenuItemlAddUpRow,
                this._toolMenuItemlAddDownRow,
                this._toolMenuItemlAddLeftColumn,
                this._toolMenuItemlAddRightColumn});
            this._toolMenuItemlAdd.Name = "_toolMenuItemlAdd";
            this._toolMenuItemlAdd.Size = new Size(162, 22);
            this._toolMenuItemlAdd.Text = "삽입";
            // 
            // _toolMenuItemlAddUpRow
            // 
            this._toolMenuItemlAddUpRow.Image = ((Image)(resources.GetObject("_toolMenuItemlAddUpRow.Image")));
            this._toolMenuItemlAddUpRow.Name = "_toolMenuItemlAddUpRow";
            this._toolMenuItemlAddUpRow.Size = new Size(166, 22);
            this._toolMenuItemlAddUpRow.Tag = "BYCTRL_TABLELAYOUT_ADD_UP_ROW";
            this._toolMenuItemlAddUpRow.Text = "위쪽에 행 삽입";
            this._toolMenuItemlAddUpRow.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemlAddDownRow
            // 
            this._toolMenuItemlAddDownRow.Image = ((Image)(resources.GetObject("_toolMenuItemlAddDownRow.Image")));
            this._toolMenuItemlAddDownRow.Name = "_toolMenuItemlAddDownRow";
            this._toolMenuItemlAddDownRow.Size = new Size(166, 22);
            this._toolMenuItemlAddDownRow.Tag = "BYCTRL_TABLELAYOUT_ADD_DOWN_ROW";
            this._toolMenuItemlAddDownRow.Text = "아래쪽에 행 삽입";
            this._toolMenuItemlAddDownRow.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemlAddLeftColumn
            // 
            this._toolMenuItemlAddLeftColumn.Image = ((Image)(resources.GetObject("_toolMenuItemlAddLeftColumn.Image")));
            this._toolMenuItemlAddLeftColumn.Name = "_toolMenuItemlAddLeftColumn";
            this._toolMenuItemlAddLeftColumn.Size = new Size(166, 22);
            this._toolMenuItemlAddLeftColumn.Tag = "BYCTRL_TABLELAYOUT_ADD_LEFT_COLUMN";
            this._toolMenuItemlAddLeftColumn.Text = "왼쪽에 열 삽입";
            this._toolMenuItemlAddLeftColumn.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemlAddRightColumn
            // 
            this._toolMenuItemlAddRightColumn.Image = ((Image)(resources.GetObject("_toolMenuItemlAddRightColumn.Image")));
            this._toolMenuItemlAddRightColumn.Name = "_toolMenuItemlAddRightColumn";
            this._toolMenuItemlAddRightColumn.Size = new Size(166, 22);
            this._toolMenuItemlAddRightColumn.Tag = "BYCTRL_TABLELAYOUT_ADD_RIGHT_COLUMN";
            this._toolMenuItemlAddRightColumn.Text = "오른쪽에 열 삽입";
            this._toolMenuItemlAddRightColumn.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemRowAndColumnDelete
            // 
            this._toolMenuItemRowAndColumnDelete.DropDownItems.AddRange(new ToolStripItem[] {
                this._toolMenuItemDeleteRow,
                this._toolMenuItemDeleteColumn});
            this._toolMenuItemRowAndColumnDelete.Name = "_toolMenuItemRowAndColumnDelete";
            this._toolMenuItemRowAndColumnDelete.Size = new Size(162, 22);
            this._toolMenuItemRowAndColumnDelete.Text = "삭제";
            // 
            // _toolMenuItemDeleteRow
            // 
            this._toolMenuItemDeleteRow.Image = ((Image)(resources.GetObject("_toolMenuItemDeleteRow.Image")));
            this._toolMenuItemDeleteRow.Name = "_toolMenuItemDeleteRow";
            this._toolMenuItemDeleteRow.Size = new Size(114, 22);
            this._toolMenuItemDeleteRow.Tag = "BYCTRL_TABLELAYOUT_DELETE_ROW";
            this._toolMenuItemDeleteRow.Text = "행 삭제";
            this._toolMenuItemDeleteRow.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemDeleteColumn
            // 
            this._toolMenuItemDeleteColumn.Image = ((Image)(resources.GetObject("_toolMenuItemDeleteColumn.Image")));
            this._toolMenuItemDeleteColumn.Name = "_toolMenuItemDeleteColumn";
            this._toolMenuItemDeleteColumn.Size = new Size(114, 22);
            this._toolMenuItemDeleteColumn.Tag = "BYCTRL_TABLELAYOUT_DELETE_COLUMN";
            this._toolMenuItemDeleteColumn.Text = "열 삭제";
            this._toolMenuItemDeleteColumn.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemCellMerge
            // 
            this._toolMenuItemCellMerge.Image = ((Image)(resources.GetObject("_toolMenuItemCellMerge.Image")));
            this._toolMenuItemCellMerge.Name = "_toolMenuItemCellMerge";
            this._toolMenuItemCellMerge.Size = new Size(162, 22);
            this._toolMenuItemCellMerge.Tag = "BYCTRL_TABLELAYOUT_CELL_MERGE";
            this._toolMenuItemCellMerge.Text = "셀 합치기";
            this._toolMenuItemCellMerge.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemCellSplit
            // 
            this._toolMenuItemCellSplit.Image = ((Image)(resources.GetObject("_toolMenuItemCellSplit.Image")));
            this._toolMenuItemCellSplit.Name = "_toolMenuItemCellSplit";
            this._toolMenuItemCellSplit.Size = new Size(162, 22);
            this._toolMenuItemCellSplit.Tag = "BYCTRL_TABLELAYOUT_SPLIT_CELL";
            this._toolMenuItemCellSplit.Text = "셀 나누기";
            this._toolMenuItemCellSplit.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemCellBorderSetting
            // 
            this._toolMenuItemCellBorderSetting.Name = "_toolMenuItemCellBorderSetting";
            this._toolMenuItemCellBorderSetting.Size = new Size(162, 22);
            this._toolMenuItemCellBorderSetting.Tag = "BYCTRL_TABLELAYOUT_CELL_LINEINFO_CHANGE";
            this._toolMenuItemCellBorderSetting.Text = "테두리";
            this._toolMenuItemCellBorderSetting.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // _toolMenuItemIsTransmissionEvent
            // 
            this._toolMenuItemIsTransmissionEvent.Name = "_toolMenuItemIsTransmissionEvent";
            this._toolMenuItemIsTransmissionEvent.Size = new Size(162, 22);
            this._toolMenuItemIsTransmissionEvent.Tag = "BYCTRL_SET_TABLELAYOUT_INNERCONTROL_EDIT";
            this._toolMenuItemIsTransmissionEvent.Text = "하위컨트롤 편집";
            this._toolMenuItemIsTransmissionEvent.Click += new EventHandler(this.ControlEachMenuItem_Click);
            // 
            // PageDesign
            // 
            this.Name = "PageDesign";
            this._contextMenuForControl.ResumeLayout(false);
            this._contextMenuForGroupBox.ResumeLayout(false);
            this._contextMenuForTableLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Cut command of the control menu. It only forwards to CutControls, which passes the
        /// current selection to SelectedControlToClipboard. The boolean that call returns decides
        /// whether DeleteSelectedControls runs, so what a cut does to the page depends on the
        /// result of the clipboard step.
        /// </summary>
        private void _toolMenuItemCut_Click(object sender, EventArgs e)
        {
            //잘라낼 컨트롤들을 클립보드에 저장한다.
            CutControls();
        }

        //선택된 컨트롤들을 잘라낸다.
        private void CutControls()
        {
            //컨트롤 정보를 클립보드에 저장할수 없는 경우 선택된 컨트롤을 삭제한다.
            if (!SelectedControlToClipboard())
                DeleteSelectedControls();
        }
    }
}
