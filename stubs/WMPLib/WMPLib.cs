// Stand-in for the Windows Media Player type library (WMPLib), written from its caller (006
// MediaPlayerControl): the play states and the controls and settings the player hands out.
namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3
    }

    public interface IWMPControls
    {
        double currentPosition { get; set; }
        void play();
        void pause();
        void stop();
    }

    public interface IWMPSettings
    {
        bool autoStart { get; set; }
        int volume { get; set; }
    }
}
