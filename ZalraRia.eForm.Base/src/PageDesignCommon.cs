/*
 * Small helper types for the page designer. DeleteControlCommandInfo pairs a control with the
 * parent it is removed from, and a list of these is handed to DeleteControls in
 * AddExternalControl. ChangeCommandInfo carries the before and after element of a change plus a
 * flag. ControlLocationComparer orders controls by X or by Y location.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using log4net;
using Microsoft.Win32;

namespace ZalraRia.eForm.Base
{
    public class DeleteControlCommandInfo
    {
        /// <summary>
        /// Both fields start null and are set through the properties after construction, as
        /// AddExternalControl does.
        /// </summary>
        private ZalraRia.eForm.Base.Controls.IHasControls _receiver = null;
        private ZalraRia.eForm.Base.Document.ControlBase _deleteControl = null;

        /// <summary>
        /// 指定したコントロールの親
        /// </summary>
        public ZalraRia.eForm.Base.Controls.IHasControls Receiver
        {
            get { return _receiver; }
            set { _receiver = value; }
        }

        /// <summary>
        /// 指定したコントロール
        /// </summary>
        public ZalraRia.eForm.Base.Document.ControlBase DeleteControl
        {
            get { return _deleteControl; }
            set { _deleteControl = value; }
        }
    }

    public class ChangeCommandInfo
    {
        /// <summary>
        /// Defaults to false, so changed events are not stopped unless a caller sets the flag.
        /// </summary>
        private bool _stopChangedEvent = false;

        //変動ありの情報
        private ZalraRia.eForm.Base.Document.DocumentElementBase _beforeChangeElement = null; //変動前のコントロールorフォーム（マスターディテール考慮済み）　
        private ZalraRia.eForm.Base.Document.DocumentElementBase _afterChangeElement = null;  //変動後のコントロールorフォーム（マスターディテール考慮済み）

        /// <summary>
        /// デザイナーの更新イベントを止めるかどうかのフラグ
        /// </summary>
        public bool StopChangedEvent
        {
            get { return _stopChangedEvent; }
            set { _stopChangedEvent = value; }
        }

        /// <summary>
        /// Leaves both elements null and StopChangedEvent false.
        /// </summary>
        public ChangeCommandInfo() { }

        public ChangeCommandInfo(ZalraRia.eForm.Base.Document.DocumentElementBase beforeChangeElement, ZalraRia.eForm.Base.Document.DocumentElementBase afterChangeElement)
        {
            this._beforeChangeElement = beforeChangeElement;
            this._afterChangeElement = afterChangeElement;
        }

        /// <summary>
        /// 変動前の要素とりマスターディテール考慮した正しい変動元
        /// </summary>
        public ZalraRia.eForm.Base.Document.DocumentElementBase BeforeChangeElement 
        {
            get { return _beforeChangeElement; }
            set { _beforeChangeElement = value; }
        }

        /// <summary>
        /// 変動後の要素とりマスターディテール考慮した正しい変動先
        /// </summary>
        public ZalraRia.eForm.Base.Document.DocumentElementBase AfterChangeElement 
        { 
            get { return _afterChangeElement; }
            set { _afterChangeElement = value; }
        }
    }

    public class ControlLocationComparer : IComparer<ControlBase>
    {
        private bool _isCompareX;

        /// <summary>
        /// True sorts by horizontal position, false by vertical position.
        /// </summary>
        public ControlLocationComparer(bool isCompareX)
        {
            _isCompareX = isCompareX;
        }

        public int Compare(ControlBase x, ControlBase y)
        {
            // Nulls sort first: two nulls compare equal, and a null comes before any control.
            if (x == null)
            {
                return y == null ? 0 : -1;
            }
            else if (y == null)
            {
                return 1;
            }

            // Only one axis is compared, so ties return 0 whatever the other axis holds, e.g.
            // (5,1) and (5,9) are equal when sorting by X.
            if (_isCompareX)
            {
                if (x.Location.X == y.Location.X)
                {
                    return 0;
                }
                else if (x.Location.X < y.Location.X)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            if (x.Location.Y == y.Location.Y)
            {
                return 0;
            }
            else if (x.Location.Y < y.Location.Y)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }	
}
