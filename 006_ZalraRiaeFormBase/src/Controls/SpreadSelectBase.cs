// PENDING SKELETON: to be written for real
using System;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Base of CheckSelect and RadioSelect (see lib-status.md).
    /// </summary>
    public abstract class SpreadSelectBase : SelectBase
    {
        protected int _accessibleSelectIndex;

        protected int _inputSeqSelectIndex;

        public int InputSeqSelectIndex { set { throw new NotImplementedException(); } }

        public virtual bool SelectNextFocusAccessibility(bool isBackward, bool byArrowKey)
        {
            throw new NotImplementedException();
        }

        public virtual bool SelectNextFocusInputSequence(bool isBackward, bool byArrowKey)
        {
            throw new NotImplementedException();
        }

        public void OnDrawInputSeqSelectedSign(MillimeterGraphics g)
        {
            throw new NotImplementedException();
        }
    }
}
