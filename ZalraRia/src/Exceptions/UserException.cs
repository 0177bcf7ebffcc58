using System;

namespace ZalraRia.Exceptions
{
    public class UserException : Exception
    {
        private string _resKey = string.Empty;

        /// <summary>
        /// Custom Message만으로 예외 생성
        /// </summary>
        public UserException(string msg) : base(msg) { }
        
        /// <summary>
        /// Custom Message와 InnerException으로 예외 생성.
        /// </summary>
        public UserException(string msg, Exception ex) : base(msg, ex) { }

        /// <summary>
        /// The key is only stored. Unlike FrameworkException, the message is used as given and not
        /// looked up from resources.
        /// </summary>
        public UserException(string resKey, string msg) : base(msg)
        {
            _resKey = resKey;
        }

        public string ResKey
        {
            get { return _resKey; }
            set { _resKey = value; }
        }
    }
}
