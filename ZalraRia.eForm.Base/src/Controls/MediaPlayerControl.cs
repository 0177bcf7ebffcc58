/*
 * Wraps the Windows Media Player ActiveX control in a UserControl that fills itself with the
 * player. The position and volume setters only store values, which Open later applies along with
 * autostart and the URL. The getters read the live player, so callers set position and volume
 * before calling Open. Play-state changes are passed on through OnPlayerStateChange. A resize
 * records the current position and re-adds the player at the new size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;

namespace ZalraRia.eForm.Base.Controls
{
    public class MediaPlayerControl : UserControl
    {
        private AxWindowsMediaPlayer _axWindowsMediaPlayer;

        private IContainer components = null;

        #region Event 
        public event EventHandler OnPlayerStateChange;
        #endregion

        #region Property
        /// <summary>
        /// True only in the playing state; paused, stopped, buffering and every other state read as
        /// false.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                if (_axWindowsMediaPlayer.playState == WMPPlayState.wmppsPlaying)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// The getter reads the live position from the player, in seconds. The setter only stores
        /// the value, which Open and the media-open handler apply later.
        /// </summary>
        public double CurrentPositionTimeCode
        {
            get
            {
                return _axWindowsMediaPlayer.Ctlcontrols.currentPosition;
            }

            set
            {
                _currentPositionTimeCode = value;
            }
        }
        #endregion
        private double _currentPositionTimeCode;

        /// <summary>
        /// Volume that the next Open passes to the player. The VideoVolume getter returns the
        /// player's live volume instead of this field.
        /// </summary>
        private int _videoVolume = 50;
        public int VideoVolume
        {
        
            get
            {
                return _axWindowsMediaPlayer.settings.volume;
            }
            set
            {
                _videoVolume = value;
            }
        }

        private string _openUrl = string.Empty;
        /// <summary>
        /// Records the URL last passed to Open. Setting it does not load anything.
        /// </summary>
        public string OpenUrl
        {
            get
            {
                return _openUrl;
            }

            set
            {
                _openUrl = value;
            }
        }

        public MediaPlayerControl()
        {
            InitializeComponent();
            InitializeMediaPlayer();
        }

        public double GetCurrentPosition()
        {
            return _axWindowsMediaPlayer.Ctlcontrols.currentPosition;

        }
        /// <summary>
        /// The stored position and volume are applied before the URL is set, and setting URL is
        /// what starts loading. The position is applied again once the media opens.
        /// </summary>
        public void Open(string OpenUrl, bool autoPlay = false)
        {
            _axWindowsMediaPlayer.settings.autoStart = autoPlay;
            _axWindowsMediaPlayer.Ctlcontrols.currentPosition = _currentPositionTimeCode;
            _axWindowsMediaPlayer.settings.volume= _videoVolume;
            _axWindowsMediaPlayer.URL = OpenUrl;
            _openUrl = OpenUrl;
        }
        
        private void InitializeMediaPlayer()
        {
            _axWindowsMediaPlayer = new AxWindowsMediaPlayer();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaPlayerControl));

            ((ISupportInitialize)(_axWindowsMediaPlayer)).BeginInit();
            _axWindowsMediaPlayer.Enabled = true;
            _axWindowsMediaPlayer.Location = new Point(0, 0);
            _axWindowsMediaPlayer.Name = "_axWindowsMediaPlayer";
            _axWindowsMediaPlayer.OcxState = ((AxHost.State)(resources.GetObject("_axWindowsMediaPlayer.OcxState")));
            // The player takes this control's size as it stands after InitializeComponent, 250 by
            // 200 unless autoscaling changed it. Later sizes come from the Resize handler.
            _axWindowsMediaPlayer.Size = Size;
            _axWindowsMediaPlayer.TabIndex = 0;
            Controls.Add(_axWindowsMediaPlayer);

            _axWindowsMediaPlayer.OpenStateChange += _axWindowsMediaPlayer_OpenStateChange;
            _axWindowsMediaPlayer.PlayStateChange += _axWindowsMediaPlayer_PlayStateChange;

            ((ISupportInitialize)(_axWindowsMediaPlayer)).EndInit();

            _axWindowsMediaPlayer.stretchToFit = false; // true는 늘어나는 형태, false는 원본 비율 유지

        }

        /// <summary>
        /// Every play-state change raises OnPlayerStateChange with empty arguments, whatever the
        /// new state is.
        /// </summary>
        private void _axWindowsMediaPlayer_PlayStateChange(object sender, _WMPOCXEvents_PlayStateChangeEvent e)
        {
            if (OnPlayerStateChange != null)
            {
                OnPlayerStateChange(this, new EventArgs());
            }
        }

        private void _axWindowsMediaPlayer_OpenStateChange(object sender, _WMPOCXEvents_OpenStateChangeEvent e)
        {
            int newState = e.newState;
            switch (newState)
            {
                // Open state 13 is the media-open state in WMP; the stored position is applied
                // again because a seek made before loading may be lost.
                case 13:
                    _axWindowsMediaPlayer.Ctlcontrols.currentPosition = _currentPositionTimeCode;
                    break;
            }
        }
        public void Play()
        {
            _axWindowsMediaPlayer.Ctlcontrols.play();
        }

        public void Pause()
        {
            _axWindowsMediaPlayer.Ctlcontrols.pause();
        }

        public void Stop()
        {
            _axWindowsMediaPlayer.Ctlcontrols.stop();
        }

        /// <summary>
        /// Re-adds the player at the new size. The current position is saved first so that a later
        /// Open resumes from it.
        /// </summary>
        private void MediaPlayerControl_Resize(object sender, EventArgs e)
        {
            // Mono scales the control to its own default font inside InitializeComponent, before
            // the player is created.
            if (_axWindowsMediaPlayer == null)
            {
                return;
            }

            bool exception = false;
            try
            {
                _currentPositionTimeCode = _axWindowsMediaPlayer.Ctlcontrols.currentPosition;
                Controls.Remove(_axWindowsMediaPlayer);

                _axWindowsMediaPlayer.Size = Size;
                Controls.Add(_axWindowsMediaPlayer);
            }
            catch
            {
                exception = true;
            }
            // If any step throws, playback is stopped, and the player may be left out of the child
            // collection.
            if (exception)
            {
                _axWindowsMediaPlayer.Ctlcontrols.stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                _axWindowsMediaPlayer.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MediaPlayerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MediaPlayerControl";
            this.Size = new System.Drawing.Size(250, 200);
            this.Resize += new System.EventHandler(this.MediaPlayerControl_Resize);
            this.ResumeLayout(false);
        }
    }
}
