/*
 * Event data carrying one string key and an object value, both set by the constructor and writable
 * afterwards.
 */
using System;

namespace ZalraRia.Common
{
    public class KeyValueEventArgs : EventArgs
    {
		public KeyValueEventArgs(string key, object value)
		{
            Key = key;
            Value = value;
		}

        public string Key
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }
    }
}
