// Stand-in for AForge.Video.DirectShow's device enumeration, written from its caller (006
// CameraOpenPanel): a plain stand-in for the camera device. This machine has no DirectShow, so the
// collection of devices of a category is always empty.
using System;
using System.Collections;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        /// <summary>DirectShow's video input device category.</summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class FilterInfoCollection : CollectionBase
    {
        public FilterInfoCollection(Guid category)
        {
        }
    }
}
