/*
 * Shows a panel of large buttons for picking an image source: camera, image loading, image
 * deletion, and a close button that starts hidden. The buttons are exposed read-only so the host
 * can attach click handlers and set which ones are visible. After that, the host calls
 * CameraOpenPanelButtonSetting. It sizes each button and its font to the panel, hides the camera
 * button when no DirectShow video input device is found, and stacks the remaining visible buttons
 * at fixed fractions of the panel height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AForge.Video.DirectShow;

namespace ZalraRia.eForm.Base
{
    public class CameraOpenPanel : UserControl
    {
        /// <summary>
        /// Docked to fill the control, so its size follows the control's size when the layout
        /// method runs.
        /// </summary>
        private Panel _openPanel;
        private Button _btnLocalFile;
        private Button _btnDelete;
        private Button _btnCamera;

        private Button _btnClose;

        #region 외부 이벤트 및 데이터
        /// <summary>
        /// LocalFile버튼.
        /// </summary>
        public Button BtnLocalFile
        {
            get { return _btnLocalFile; }
        }

        /// <summary>
        /// Delete버튼.
        /// </summary>
        public Button BtnDelete
        {
            get { return _btnDelete; }
        }

        /// <summary>
        /// 카메라버튼.
        /// </summary>
        public Button BtnCamera
        {
            get { return _btnCamera; }
        }

        /// <summary>
        /// 닫기버튼.
        /// </summary>
        public Button BtnClose
        {
            get { return _btnClose; }
        }
        #endregion



        /// <summary>
        /// 초기화.
        /// </summary>
        private void InitializeComponent()
        {
            this._openPanel = new System.Windows.Forms.Panel();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnLocalFile = new System.Windows.Forms.Button();
            this._btnCamera = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._openPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _openPanel
            // 
            this._openPanel.BackColor = System.Drawing.Color.Gainsboro;
            this._openPanel.Controls.Add(this._btnDelete);
            this._openPanel.Controls.Add(this._btnLocalFile);
            this._openPanel.Controls.Add(this._btnCamera);
            this._openPanel.Controls.Add(this._btnClose);
            this._openPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._openPanel.Location = new System.Drawing.Point(0, 0);
            this._openPanel.Name = "_openPanel";
            this._openPanel.Size = new System.Drawing.Size(362, 291);
            this._openPanel.TabIndex = 0;
            // 
            // _btnDelete
            // 
            this._btnDelete.Font = new System.Drawing.Font("굴림", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnDelete.Location = new System.Drawing.Point(3, 193);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(356, 62);
            this._btnDelete.TabIndex = 2;
            this._btnDelete.TabStop = false;
            this._btnDelete.Text = "이미지 삭제";
            this._btnDelete.UseVisualStyleBackColor = true;
            // 
            // _btnLocalFile
            // 
            this._btnLocalFile.Font = new System.Drawing.Font("굴림", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnLocalFile.Location = new System.Drawing.Point(3, 121);
            this._btnLocalFile.Name = "_btnLocalFile";
            this._btnLocalFile.Size = new System.Drawing.Size(356, 62);
            this._btnLocalFile.TabIndex = 1;
            this._btnLocalFile.TabStop = false;
            this._btnLocalFile.Text = "이미지 불러오기";
            this._btnLocalFile.UseVisualStyleBackColor = true;
            // 
            // _btnCamera
            // 
            this._btnCamera.Font = new System.Drawing.Font("굴림", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnCamera.Location = new System.Drawing.Point(3, 50);
            this._btnCamera.Name = "_btnCamera";
            this._btnCamera.Size = new System.Drawing.Size(356, 60);
            this._btnCamera.TabIndex = 0;
            this._btnCamera.TabStop = false;
            this._btnCamera.Text = "카메라";
            this._btnCamera.UseVisualStyleBackColor = true;
            // 
            // _btnClose
            // 
            this._btnClose.Font = new System.Drawing.Font("굴림", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnClose.Visible = false;
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(356, 60);
            this._btnClose.TabIndex = 0;
            this._btnClose.TabStop = false;
            this._btnClose.Text = "닫기";
            this._btnClose.UseVisualStyleBackColor = true;
            // 
            // CameraOpenPanel
            // 
            this.Controls.Add(this._openPanel);
            this.Name = "CameraOpenPanel";
            this.Size = new System.Drawing.Size(362, 291);
            this._openPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 생성자.
        /// </summary>
        public CameraOpenPanel()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 각 버튼 사이즈에 맞는 폰트사이즈로 재설정
        /// </summary>
        internal void CameraOpenPanelButtonSetting()            //내부 멤버 재설정.
        {
            //버튼 사이즈
            Size btnSize = new Size();
            // Each button is a quarter of the panel height and the full width. With the designer
            // height of 291, integer division gives 72.
            btnSize.Height = _openPanel.Size.Height / 4;
            btnSize.Width = _openPanel.Size.Width;
            _btnCamera.Size = btnSize;

            _btnLocalFile.Size = btnSize;

            _btnDelete.Size = btnSize;

            _btnClose.Size = btnSize;

            //폰트사이즈
            Font btnFont = new Font(_btnCamera.Font.FontFamily, btnSize.Height / 3.5f, _btnCamera.Font.Style);

            // All four buttons share one font whose size is the button height divided by 3.5, for
            // example 72 / 3.5 ≈ 20.6.
            _btnCamera.Font = btnFont;

            _btnLocalFile.Font = btnFont;

            _btnDelete.Font = btnFont;

            _btnClose.Font = btnFont;

            //카메라 유무 체크
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            //버튼 리스트. 버튼사이즈 재지정시 사용
            List<Button> btnList = new List<Button>();

            //카메라 활성화여부
            if (videoDevices.Count == 0)
            {
                // With no video input device, the camera button is hidden and left out of the
                // stacking list.
                _btnCamera.Visible = false;
            }
            else
            {
                btnList.Add(_btnCamera);
            }

            // The load and delete buttons are stacked only if they are visible at this point, so
            // the host must set their visibility before calling.
            if (_btnLocalFile.Visible)
            {
                btnList.Add(_btnLocalFile);
            }
            if (_btnDelete.Visible)
            {
                btnList.Add(_btnDelete);
            }

            // When nothing else is shown, the close button is revealed so the panel still offers
            // one button.
            if (btnList.Count == 0)
            {
                _btnClose.Visible = true;

                btnList.Add(_btnClose);
            }



            // The list holds at most three buttons (camera, load and delete) or the close button
            // alone, so three rates cover every case.
            float[] sizeRelativeRate = new float[3];
            int count = btnList.Count;
            switch (count)
            {
                case 1:
                    {
                        sizeRelativeRate[0] = 0.4f;
                        break;
                    }
                case 2:
                    {
                        sizeRelativeRate[0] = 0.25f;
                        sizeRelativeRate[1] = 0.55f;
                        break;
                    }
                case 3:
                    {
                        sizeRelativeRate[0] = 0.05f;
                        sizeRelativeRate[1] = 0.35f;
                        sizeRelativeRate[2] = 0.65f;
                        break;
                    }
            }
            //버튼 위치조정
            for (int i = 0; i < btnList.Count; i++)
            {
                // Each button's top is the panel height times its rate, rounded. For a height of
                // 291 and three buttons this gives 15, 102 and 189, so 72-pixel buttons do not
                // overlap.
                btnList[i].Location = new Point(0, (int)(Math.Round(_openPanel.Size.Height * sizeRelativeRate[i])));
            }

            //btnList 리스트 초기화
            btnList.RemoveRange(0, btnList.Count);
        }

    }
}
