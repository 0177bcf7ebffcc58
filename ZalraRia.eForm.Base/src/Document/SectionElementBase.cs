using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// 문서의 Body/Header/Footer 섹션이 가지는 공용 부분을 구현해 놓은 추상 클래스 입니다.
    /// </summary>
    public abstract class SectionElementBase : ViewElementBase, ZalraRia.eForm.Base.Controls.IHasControls
    {
        /// <summary>
        /// Keyed by TabIndex and sorted so that iteration follows tab order; duplicate keys are not
        /// allowed.
        /// </summary>
        private readonly SortedDictionary<int, ControlBase> _accessibleControlList = new SortedDictionary<int, ControlBase>();
        private readonly SortedDictionary<int, ControlBase> _inputControlList = new SortedDictionary<int, ControlBase>();
        private List<ControlBase> _controlList = new List<ControlBase>();

        private PageViewBase _pageView;
        private Color _backgroundColor = Color.FromArgb(255, 0, 0, 0);
        private bool _isDesignLock;
        private Rectangle _rectInPage;
        private bool _backgroundColorVisible;

        /// <summary>
        /// TabIndex 가 설정되어 있는 접근 가능한 컨트롤의 List Collection
        /// </summary>
        [Browsable(false)]
        public SortedDictionary<int, ControlBase> AccessibleControlList
        {
            get { return _accessibleControlList; }
        }

        /// <summary>
        /// TabIndex 가 설정되어 있는 입력 가능한 컨트롤의 List Collection
        /// </summary>
        [Browsable(false)]
        public SortedDictionary<int, ControlBase> InputControlList
        {
            get { return _inputControlList; }
        }

        /// <summary>
        /// Section 에 붙어 있는 Control 리스트
        /// </summary>
        [IterativeElement(true)]
        [ElementName("control")]
        [Browsable(false)]
        public List<ControlBase> ControlList
        {
            get { return _controlList; }
            set { _controlList = value; }
        }

        /// <summary>
        /// 문서가 생성될 때 그 문서의 viewer 참조를 유지한다.
        /// </summary>
        public void SetPageViewRef(PageViewBase pageView)
        {
            _pageView = pageView;
        }

        /// <summary>
        /// 생성될 떼 상위 PageView 의 참조를 가지게 됩니다.
        /// </summary>
        public PageViewBase GetPageViewRef()
        {
            return _pageView;
        }

        /// <summary>
        /// Control Drawing 을 수행하고 있는 (Page)View 의 참조 (IHasControls)
        /// </summary>
        /// <returns></returns>
        public Control GetHostControl()
        {
            return _pageView;
        }

        /// <summary>
        /// bool IsDesignLock 을 셋팅, 조회
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public bool IsDesignLock
        {
            get { return _isDesignLock; }
            set { _isDesignLock = value; }
        }

        /// <summary>
        /// 해당 SectionElement 가 Rendering 될 때 필요한 현재 ZoomRate
        /// </summary>
        /// <returns></returns>
        internal float GetCurrentZoomRate()
        {
            if (_pageView == null)
                return 1.0f;

            return _pageView.ZoomRate;
        }

        /// <summary>
        /// header 의 세로 길이를 넘어서는 ControlList 가 있으면 해당 값을 반환(가로가 커버 가능한지는 측정 안함)
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        public int GetValueByControlHeaderMaxPosition(int height)
        {
            // this is never null, so only the Header cast check has an effect.
            if (this != null)
            {
                var header = OriginObject as Header;
                if (header != null)
                {
                    var maxHeight = 0;

                    foreach (var control in header.ControlList)
                    {
                        // The bottom edge of a control is its height plus Y, for example Y 30 plus
                        // height 20 gives 50.
                        var down = control.Size.Height + control.Location.Y;

                        if (maxHeight < down) // 저장된 높이보다 내려간 경우
                            maxHeight = down;
                    }

                    // A control below the given height raises the result to that bottom edge;
                    // horizontal overflow is not measured.
                    if (height < maxHeight) // 세로를 넘어간 경우
                    {
                        height = maxHeight;
                        return height;
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// 그룹핑 안쪽까지 모든 ControlList 를 반환, findExternalInnerContrl = true : ExternalGroup 내부까지 찾는다
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="findExternalInnerContrl"></param>
        /// <returns></returns>
        public List<ControlBase> GetAllControls(List<ControlBase> controls = null, bool findExternalInnerContrl = false)
        {
            if (controls == null)
            {
                var controlList = new List<ControlBase>();
                // findExternalInnerContrl is passed on from this call and from the recursive
                // ones.
                controlList.AddRange(GetAllControls(ControlList, findExternalInnerContrl));
                return controlList;
            }

            var returnControls = new List<ControlBase>();
            foreach (var control in controls)
            {
                returnControls.Add(control);
                // With the non-short-circuit |, this reads as Count > 0 && (not an ExternalGroup |
                // flag), because && binds more loosely than |.
                if (control.ControlList.Count > 0 && !(control is ZalraRia.eForm.Base.Controls.ExternalGroup) | findExternalInnerContrl)
                {
                    List<ControlBase> cons = GetAllControls(control.ControlList, findExternalInnerContrl);
                    if (cons != null)
                        returnControls.AddRange(cons);
                }


                // Table cells hold controls outside ControlList, so tables are walked row by row
                // and cell by cell.
                if (control is TableLayout)
                {
                    foreach (Row row in ((TableLayout) control).Rows)
                    {
                        foreach (CellBase cell in row.Cells)
                        {
                            // Only Cell instances carry controls; other CellBase kinds are
                            // skipped.
                            var innerCell = cell as Cell;
                            if (innerCell != null)
                            {
                                if (innerCell.ControlList.Count > 0)
                                {
                                    List<ControlBase> cons = GetAllControls(innerCell.ControlList, findExternalInnerContrl);
                                    if (cons != null)
                                        returnControls.AddRange(cons);
                                }
                            }
                        }
                    }
                }
            }

            return returnControls;
        }

        /// <summary>
        /// ControlList 에서 Id(string) 으로 control 을 찾아서 값을 반환합니다.
        /// </summary>
        /// <param name="controlId"></param>
        /// <param name="controls"></param>
        /// <param name="findExternalGroupControl"></param>
        /// <returns></returns>
        public ControlBase FindControlById(string controlId, List<ControlBase> controls = null, bool findExternalGroupControl = false)
        {
            if (controls == null)
            {
                var controlList = new List<ControlBase>();
                controlList.AddRange(ControlList);
                return FindControlById(controlId, controlList, findExternalGroupControl);
                
            }

            foreach (var control in controls)
            {
                if (control.Id == controlId)
                    return control;

                // The search goes into ExternalGroup children only when findExternalGroupControl
                // is set.
                if ((!(control is ZalraRia.eForm.Base.Controls.ExternalGroup) | findExternalGroupControl) && control.ControlList.Count > 0)
                {
                    var findControl = FindControlById(controlId, control.ControlList, findExternalGroupControl);
                    if (findControl != null)
                        return findControl;
                }

                if (control is TableLayout)
                {
                    foreach (Row row in ((TableLayout)control).Rows)
                    {
                        foreach (CellBase cell in row.Cells)
                        {
                            var innerCell = cell as Cell;
                            if (innerCell != null)
                            {
                                foreach (var cellControl in innerCell.ControlList)
                                {
                                    if (cellControl.Id == controlId)
                                        return cellControl;

                                    // Controls nested inside cells are searched even when they are
                                    // ExternalGroups, because the flag is not checked here.
                                    if (cellControl.ControlList.Count > 0)
                                    {
                                        var findControl = FindControlById(controlId, cellControl.ControlList, findExternalGroupControl);
                                        if (findControl != null)
                                            return findControl;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// footer 의 세로 길이를 넘어서는 ControlList 가 있으면 해당 값을 반환(가로가 커버 가능한지는 측정 안함)
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        public int GetValueByControlFooterMaxPosition(int height)
        {
            if (this != null)
            {
                var footer = OriginObject as Footer;
                if (footer != null)
                {
                    var maxHeight = 0;

                    foreach (var control in footer.ControlList)
                    {
                        var down = control.Size.Height + control.Location.Y;

                        if (maxHeight < down) // 저장된 높이보다 내려간 경우
                            maxHeight = down;
                    }

                    if (height < maxHeight) // 세로를 넘어간 경우
                    {
                        height = maxHeight;
                        return height;
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// 숨김 페이지를 제외한 Page Index
        /// </summary>
        /// <returns></returns>
        public int GetPageIndex()
        {
            // The result is one-based and counts only visible pages; 0 means there is no PageView
            // or the page is not found.
            int index = 0;
            var page = _pageView as PageView;
            if (page == null)
                return index;

            foreach (var item in page.Page.GetBody().PageList)
            {
                if (!item.PageHidden)
                {
                    index++;
                    if (page.Page.Index == item.Index)
                        return index;
                }
            }
            return index;
        }

        /// <summary>
        /// 전체 영역의 Rectangle 정보
        /// </summary>
        [Browsable(false)]
        public Rectangle RectInPage
        {
            get { return _rectInPage; }
            set { _rectInPage = value; }
        }

        /// <summary>
        /// Section 의 배경 색상
        /// </summary>
        [AttributeName("background-color")]
        [Category("Appearance")]
        [DisplayName("배경색")]
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
            }
        }

        [AttributeName("background-color-visible")]
        [Category("Appearance")]
        [DisplayName("배경색 적용")]
        public bool BackgroundColorVisible
        {
            get { return _backgroundColorVisible; }
            set { _backgroundColorVisible = value; }
        }
    }
}
