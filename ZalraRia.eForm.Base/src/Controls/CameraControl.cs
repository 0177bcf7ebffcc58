using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Camera capture panel of the Camera and IdentityCardCamera controls. It shows the video of
    /// the first video input device; 촬영 keeps the frame shown as ResultImage and raises OnOk,
    /// 삭제 raises OnImageDelete and 취소 OnCancel. The owner then calls ExitCamera, which stops
    /// the device and takes the panel off its host.
    /// </summary>
    public class CameraControl : UserControl
    {
        private PictureBox _videoBox;
        private Button _btnOk;
        private Button _btnDelete;
        private Button _btnCancel;
        private VideoCaptureDevice _videoDevice;
        private Image _resultImage;

        public event EventHandler OnOk;

        public event EventHandler OnCancel;

        public event EventHandler OnImageDelete;

        public CameraControl()
        {
            InitializeComponent();

            //카메라 유무 체크
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoDevices.Count == 0)
            {
                // Without a camera nothing can be taken; delete and cancel still work.
                _btnOk.Enabled = false;
                _videoBox.Controls.Add(new Label { Text = "카메라를 찾을 수 없습니다.", Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter });
                return;
            }

            _videoDevice = new VideoCaptureDevice(videoDevices[0].MonikerString);
            _videoDevice.NewFrame += VideoDevice_NewFrame;
            _videoDevice.Start();
        }

        /// <summary>
        /// The picture taken, or null when none was; it stays after ExitCamera for the owner to
        /// save.
        /// </summary>
        public Image ResultImage
        {
            get { return _resultImage; }
        }

        /// <summary>
        /// Stops the device and removes the panel from its host. Safe to call more than once.
        /// </summary>
        public void ExitCamera()
        {
            StopDevice();

            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        private void StopDevice()
        {
            if (_videoDevice != null)
            {
                _videoDevice.NewFrame -= VideoDevice_NewFrame;
                _videoDevice.SignalToStop();
                _videoDevice.WaitForStop();
                _videoDevice = null;
            }
        }

        private void VideoDevice_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // Frames come on the device's thread and are reused by it: a copy is shown on the UI
            // thread, and the frame it replaces is released.
            if (!IsHandleCreated)
            {
                return;
            }

            Image frame = (Image)eventArgs.Frame.Clone();
            BeginInvoke((MethodInvoker)delegate
            {
                Image oldFrame = _videoBox.Image;
                _videoBox.Image = frame;
                if (oldFrame != null)
                {
                    oldFrame.Dispose();
                }
            });
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (_videoBox.Image != null)
            {
                _resultImage = new Bitmap(_videoBox.Image);
            }

            if (OnOk != null)
            {
                OnOk(this, new EventArgs());
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (OnImageDelete != null)
            {
                OnImageDelete(this, new EventArgs());
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (OnCancel != null)
            {
                OnCancel(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopDevice();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._videoBox = new System.Windows.Forms.PictureBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _videoBox
            // 
            this._videoBox.BackColor = System.Drawing.Color.Black;
            this._videoBox.Location = new System.Drawing.Point(0, 0);
            this._videoBox.Name = "_videoBox";
            this._videoBox.Size = new System.Drawing.Size(640, 480);
            this._videoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(0, 480);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(213, 60);
            this._btnOk.Text = "촬영";
            this._btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.Location = new System.Drawing.Point(213, 480);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(214, 60);
            this._btnDelete.Text = "이미지 삭제";
            this._btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(427, 480);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(213, 60);
            this._btnCancel.Text = "취소";
            this._btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // CameraControl
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this._videoBox);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnCancel);
            this.Name = "CameraControl";
            this.Size = new System.Drawing.Size(640, 540);
            this.ResumeLayout(false);
        }
    }
}
