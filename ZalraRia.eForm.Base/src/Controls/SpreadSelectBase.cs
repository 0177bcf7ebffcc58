using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Base of the check and radio groups (CheckSelect, RadioSelect), whose children are spread on
    /// the page. It keeps which child the keyboard is on: one index for the accessibility order and
    /// one for the input order, and marks that child instead of the whole group.
    /// </summary>
    public abstract class SpreadSelectBase : SelectBase
    {
        /// <summary>
        /// Index in ControlList of the child the accessibility cursor is on.
        /// </summary>
        protected int _accessibleSelectIndex;

        /// <summary>
        /// Index in ControlList of the child the input-order cursor is on.
        /// </summary>
        protected int _inputSeqSelectIndex;

        public SpreadSelectBase()
        {
        }

        /// <summary>
        /// 입력 순서로 선택된 하위 항목 인덱스
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int InputSeqSelectIndex
        {
            get { return _inputSeqSelectIndex; }
            set { _inputSeqSelectIndex = value; }
        }

        /// <summary>
        /// 접근성 모드에서 하위 항목으로 포커스를 옮깁니다. The group handles no move itself and
        /// returns false, so focus leaves it; CheckSelect and RadioSelect move between children.
        /// </summary>
        public virtual bool SelectNextFocusAccessibility(bool isBackward, bool byArrowKey)
        {
            return false;
        }

        /// <summary>
        /// 입력 순서 모드에서 하위 항목으로 포커스를 옮깁니다. Returns false as above unless overridden.
        /// </summary>
        public virtual bool SelectNextFocusInputSequence(bool isBackward, bool byArrowKey)
        {
            return false;
        }

        /// <summary>
        /// The input-order mark goes round the child at the input-order index.
        /// </summary>
        protected override void DrawInputSeqSelectedSign(MillimeterGraphics g)
        {
            OnDrawInputSeqSelectedSign(g);
        }

        /// <summary>
        /// The accessibility mark goes round the child at the accessibility index.
        /// </summary>
        protected override void DrawAccessibleSelectedSign(MillimeterGraphics g)
        {
            PageViewBase pageView = GetHostControl() as PageViewBase;
            ControlBase child = GetChildAt(_accessibleSelectIndex);
            if (pageView != null && child != null)
            {
                pageView.SetOverDrawingInfo(child.AbsoluteLocation, child.Size, OverDrawOption.Accessiblity, false);
            }
        }

        /// <summary>
        /// Marks the child at the input-order index and shows the previous/next strip for the group;
        /// an ExternalGroup calls it for a group it holds.
        /// </summary>
        public void OnDrawInputSeqSelectedSign(MillimeterGraphics g)
        {
            PageViewBase pageView = GetHostControl() as PageViewBase;
            ControlBase child = GetChildAt(_inputSeqSelectIndex);
            if (pageView == null || child == null)
                return;

            pageView.SetOverDrawingInfo(child.AbsoluteLocation, child.Size, OverDrawOption.InputSequence, false);

            if (!pageView.GetOriginalPageView().SetInputOrderExpandMenuVisible)
                return;

            if (InputOrderExpandControl == null)
            {
                // With a mirror view the strip goes on the mirror, as for other controls.
                if (pageView.MirrorPageView != null)
                {
                    pageView = pageView.MirrorPageView;
                }
                InputOrderExpandControl = new InputOrderExpandControl(pageView, this);
            }

            InputOrderExpandControl.Show();
        }

        private ControlBase GetChildAt(int index)
        {
            if (index < 0 || index >= ControlList.Count)
                return null;

            return ControlList[index];
        }
    }
}
