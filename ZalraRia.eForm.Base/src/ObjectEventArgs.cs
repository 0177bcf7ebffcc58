using System;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// 객체를 전달하기 위한 이벤트 인자.
    /// </summary>
    public class ObjectEventArgs : EventArgs
    {
        /// <summary>
        /// 전달하고자 하는 객체.
        /// </summary>
        public object ObjectArg { get; set; }
        /// <summary>
        /// ObjectArg stays null until the caller sets it.
        /// </summary>
        public ObjectEventArgs() : base()
        {
        }
    }

       
}
