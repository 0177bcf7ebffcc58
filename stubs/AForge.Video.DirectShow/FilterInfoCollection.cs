// Stand-in for AForge.Video.DirectShow's device enumeration, written from its callers (006
// CameraOpenPanel, CameraControl): a plain stand-in for the camera device. This machine has no
// DirectShow, so the collection of devices of a category is always empty.
using System;
using System.Collections;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        /// <summary>DirectShow's video input device category.</summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    /// <summary>A device found in a category: its name and the moniker that opens it.</summary>
    public class FilterInfo
    {
        public FilterInfo(string monikerString, string name)
        {
            MonikerString = monikerString;
            Name = name;
        }

        public string MonikerString { get; private set; }

        public string Name { get; private set; }
    }

    public class FilterInfoCollection : CollectionBase
    {
        public FilterInfoCollection(Guid category)
        {
        }

        public FilterInfo this[int index]
        {
            get { return (FilterInfo)InnerList[index]; }
        }
    }
}
