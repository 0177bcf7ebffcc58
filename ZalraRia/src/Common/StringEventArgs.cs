/*
 * Event data carrying a single string, set by the constructor and writable afterwards.
 */
using System;

namespace ZalraRia.Common
{
    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string data)
		{
			StringValue = data;
		}

        public string StringValue
        {
            get;
            set;
        }

    }
}
