// Stand-in for AForge's video capture device (AForge.Video.DirectShow.VideoCaptureDevice and the
// frame event of AForge.Video), written from its caller (006 CameraControl): a plain stand-in for
// the camera device. Without DirectShow no device opens, so a started device sends no frames.
using System;
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public class VideoCaptureDevice
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
            Source = deviceMoniker;
        }

        public event AForge.Video.NewFrameEventHandler NewFrame;

        public string Source { get; private set; }

        public bool IsRunning { get; private set; }

        public void Start()
        {
            IsRunning = true;
        }

        public void SignalToStop()
        {
            IsRunning = false;
        }

        public void WaitForStop()
        {
            IsRunning = false;
        }
    }
}
