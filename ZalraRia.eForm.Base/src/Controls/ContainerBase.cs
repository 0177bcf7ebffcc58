/*
 * A base for form controls that contain child controls. It adds border and background settings, a
 * context-menu code and a lazily cached reference to the hosting PageDesign. In design mode it
 * routes mouse clicks to the child under the pointer, using UseCheckMouseEventArgs.IsUseEvent to
 * mark a click as handled. When nothing handles a right-click, it opens either its own menu or the
 * "COMMON" menu. Subclasses override InitializeNewControl to accept new child controls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 컨테이너 컨트롤의 기본 골격을 제공 합니다
    /// </summary>
    public abstract class ContainerBase : ControlBase, IChildAddable, IBorderControl
    {
        /// <summary>
        /// 현재 컨트롤이 속한 상위 페이지를 반환 합니다.
        /// </summary>
        private PageDesign _pageDesign;

        /// <summary>
        /// 구분선의 폭
        /// </summary>
        private float _borderWidth = 0.75f;

        /// <summary>
        /// 배경색
        /// </summary>
        private Color _backgroundColor = Color.Empty;

        /// <summary>
        /// Backing field for BackgroundColorVisible; false until a property sets it.
        /// </summary>
        private bool _backgroundColorVisible;

        /// <summary>
        /// 셀이 우클릭 되었을 때 열릴 팝업 메뉴 코드
        /// </summary>
        private string _contextMenuCode = string.Empty;

        public ContainerBase()
            : base()
        {

        }

        #region - Event Handler -

        /// <summary>
        /// Only design-mode clicks carrying UseCheckMouseEventArgs are routed. All clicks still
        /// reach the base handler at the end.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.IsDesignMode)
            {
                var useCheck = e as UseCheckMouseEventArgs;
                if (useCheck != null)
                {
                    var childControl = GetChildControlAtRelativePoint(useCheck.Location);

                    var pageDesign = GetHostControl() as PageDesign;

                    if (childControl == null)
                    {
                        // Skipped when an inner element has already handled the click.
                        if (!useCheck.IsUseEvent)
                        {
                            if (e.Button == MouseButtons.Right && !string.IsNullOrEmpty(ContextMenuCode))
                            {
                                // A control's own menu is not shown for TableLayout or when the
                                // host is not a PageDesign; in those cases nothing opens.
                                if (pageDesign != null && !(this is TableLayout))
                                {
                                    // The menu point is the click offset added to the absolute
                                    // location, then converted from decimillimeters to pixels at
                                    // the current zoom.
                                    Point p = this.AbsoluteLocation;
                                    p.Offset(e.Location);
                                    p = Unit.Decimillimeter2Pixel(p, GetZoomRate());
                                    pageDesign.ShowContextMenu(ContextMenuCode, p);
                                    useCheck.IsUseEvent = true;
                                }
                            }
                            else if (e.Button == MouseButtons.Right && string.IsNullOrEmpty(ContextMenuCode))
                            {
                                Point p = this.AbsoluteLocation;
                                p.Offset(e.Location);
                                p = Unit.Decimillimeter2Pixel(p, GetZoomRate());
                                pageDesign.ShowContextMenu("COMMON", p);
                                useCheck.IsUseEvent = true;
                            }
                        }
                    }
                    else
                    {
                        // 컨트롤 체크
                        var useEvent = new UseCheckMouseEventArgs(e.Button, e.Clicks, e.X - childControl.Location.X, e.Y - childControl.Location.Y, e.Delta);
                        childControl.InvokeOnMouseClick(useEvent);

                        // 우클릭
                        if (!useEvent.IsUseEvent && e.Button == MouseButtons.Right)
                        {
                            Point p = this.AbsoluteLocation;
                            p.Offset(e.Location);
                            // This position uses the current zoom rate, as the other branches do.
                            p = Unit.Decimillimeter2Pixel(p, GetZoomRate());
                            pageDesign.ShowContextMenu("COMMON", p);
                        }

                        // Any click that reached a child is marked handled, so outer containers do
                        // not process it again.
                        useCheck.IsUseEvent = true;
                    }
                }
            }

            base.OnMouseClick(e);
        }
        #endregion

        #region  - Property -

        /// <summary>
        /// 현재 컨트롤이 속한 상위 페이지(PageDesign) 개체
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public PageDesign PageDesignRef
        {
            get
            {
                // Looked up until found, then cached; a control that is not hosted in a PageDesign
                // returns null.
                if (_pageDesign == null)
                {
                    _pageDesign = GetHostControl() as PageDesign;
                }

                return _pageDesign;
            }
        }
        /// <summary>
        /// 현재 셀이 우클릭 되었을 때 표시될 메뉴 코드
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ContextMenuCode
        {
            get
            {
                return _contextMenuCode;
            }
            set
            {
                _contextMenuCode = value;
            }
        }

        [DisplayName("테두리 선 종류")]
        [AttributeName("border-dash-style")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle BorderDashStyle
        {
            get;
            set;
        }

        [DisplayName("테두리 선 색")]
        [AttributeName("border-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        public Color BorderColor
        {
            get;
            set;
        }

        [DisplayName("테두리 선 두께")]
        [AttributeName("border-width")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        public float BorderWidth
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                // Both bounds are exclusive, so 0 and 11 are rejected and 10.5 is accepted. A
                // rejected value shows a warning box and keeps the previous width.
                if (value > 0 && value < 11) //10pt보다 크거나 0보다 작으면 에러입니다.
                {
                    _borderWidth = value;
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base_03, //10pt보다 크거나 0보다 작으면 에러입니다.,
                                    Resources.msg_caption_warn, //경고
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1
                        );
                }
            }
        }

        [DisplayName("테두리 선 보이기")]
        [AttributeName("border-visible")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        public bool BorderVisible
        {
            get;
            set;
        }

        /// <summary>
        /// 배경색
        /// </summary>
        [DisplayName("배경색")]
        [AttributeName("background-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
            }
        }

        [DisplayName("배경색 적용")]
        [AttributeName("background-color-visible")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        public bool BackgroundColorVisible
        {
            get
            {
                return _backgroundColorVisible;
            }
            set
            {
                _backgroundColorVisible = value;
            }
        }

        [Browsable(false)]
        public override bool ValueHideOnEditing
        {
            get
            {
                return base.ValueHideOnEditing;
            }
            set
            {
                base.ValueHideOnEditing = value;
            }
        }
        #endregion

        /// <summary>
        /// Default for containers that take no new children: no targets and false. Overrides fill
        /// addTargetList and may use objTransUnit.
        /// </summary>
        public virtual bool InitializeNewControl(Point mousePoint, ControlBase newControl, out List<ControlBase> addTargetList, ref object objTransUnit)
        {
            addTargetList = null;
            return false;
        }
    }
}
