// Stand-in for the Windows Media Player ActiveX (AxWMPLib), written from its caller (006
// MediaPlayerControl): a plain control that plays nothing. It keeps the URL, position, volume and
// autoStart it is given, and play/pause/stop (and a click, which toggles play and pause) change
// playState and raise PlayStateChange; opening a URL raises OpenStateChange with the media-open
// state. It draws its URL and play state as text.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public class _WMPOCXEvents_OpenStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_OpenStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public delegate void _WMPOCXEvents_OpenStateChangeEventHandler(object sender, _WMPOCXEvents_OpenStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private const int MediaOpen = 13;
        private string _url = string.Empty;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_OpenStateChangeEventHandler OpenStateChange;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new PlayerControls(this);
            settings = new PlayerSettings();
        }

        public AxHost.State OcxState { get; set; }

        public bool stretchToFit { get; set; }

        public WMPPlayState playState { get; private set; }

        public IWMPControls Ctlcontrols { get; private set; }

        public IWMPSettings settings { get; private set; }

        public string URL
        {
            get { return _url; }
            // The real player loads the media and steps through transitioning and buffering play
            // states. This stub reports media open at once and, with autoStart, jumps straight to
            // playing.
            set
            {
                _url = value ?? string.Empty;
                SetPlayState(WMPPlayState.wmppsStopped);
                OpenStateChange?.Invoke(this, new _WMPOCXEvents_OpenStateChangeEvent(MediaOpen));
                if (settings.autoStart && _url.Length > 0)
                    Ctlcontrols.play();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (playState == WMPPlayState.wmppsPlaying)
                Ctlcontrols.pause();
            else
                Ctlcontrols.play();
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, _url + "\n" + playState, Font, ClientRectangle, ForeColor);
            base.OnPaint(e);
        }

        private void SetPlayState(WMPPlayState state)
        {
            Invalidate();
            if (playState == state)
                return;
            playState = state;
            PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent((int)state));
        }

        private class PlayerControls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer _player;

            public PlayerControls(AxWindowsMediaPlayer player)
            {
                _player = player;
            }

            /// <summary>
            /// The position only holds what is set, plus the zero from stop. It does not advance
            /// while playing, as the real player's position does.
            /// </summary>
            public double currentPosition { get; set; }

            public void play()
            {
                _player.SetPlayState(WMPPlayState.wmppsPlaying);
            }

            public void pause()
            {
                _player.SetPlayState(WMPPlayState.wmppsPaused);
            }

            public void stop()
            {
                currentPosition = 0;
                _player.SetPlayState(WMPPlayState.wmppsStopped);
            }
        }

        private class PlayerSettings : IWMPSettings
        {
            public bool autoStart { get; set; } = true;

            public int volume { get; set; } = 50;
        }
    }
}
