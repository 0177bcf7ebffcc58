/*
 * Exception whose message comes from StringResourceUtility.GetString with a resource key and
 * optional string arguments, with or without an inner exception.
 */
using System;
using System.Text;

namespace ZalraRia.Exceptions
{
    public class FrameworkException : Exception
    {

        private string _resKey = string.Empty;
        private string _resourceMessage = string.Empty;

        
        /// <summary>
        /// A single string argument binds here rather than to the params overload, passing null
        /// arguments and leaving ResKey and the stored resource text empty.
        /// </summary>
        public FrameworkException(string resKey) : base(StringResourceUtility.GetString(resKey, null)) { }
        public FrameworkException(string msg, Exception ex) : base(msg, ex) { }

        
        public FrameworkException(string resKey, params string[] param) 
            : base(StringResourceUtility.GetString(resKey, param))
        {
            _resKey = resKey;
            _resourceMessage = StringResourceUtility.GetString(resKey, param);
        }

       
        public FrameworkException(string resKey, Exception ex, params string[] param)
            : base(StringResourceUtility.GetString(resKey, param), ex)
        {
            _resKey = resKey;
            _resourceMessage = StringResourceUtility.GetString(resKey, param);
        }

        /// <summary>
        /// Hides rather than overrides Exception.Message, so the stored resource text is returned
        /// only through a FrameworkException reference; through Exception, the base message is
        /// read.
        /// </summary>
        public new string Message
        {
            get 
            {
                if (string.IsNullOrEmpty(_resourceMessage))
                {
                    return base.Message;
                }
                else
                {
                    return _resourceMessage;
                }                
            }
        }

        public string ResKey
        {
            get { return _resKey; }
            set { _resKey = value; }
        }

    }
}
