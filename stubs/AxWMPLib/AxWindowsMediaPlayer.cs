// Stand-in for Windows Media Player's WinForms control (AxWMPLib.AxWindowsMediaPlayer): no video renderer
// runs here, so it draws the playing file's name and raises the end of the media a few seconds after play.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }

        /// <summary>
        /// 1 stopped, 3 playing, 8 media ended.
        /// </summary>
        public int newState;
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class WMPControls
    {
        private readonly AxWindowsMediaPlayer _player;

        internal WMPControls(AxWindowsMediaPlayer player)
        {
            _player = player;
        }

        public void play()
        {
            _player.SetPlaying(true);
        }

        public void stop()
        {
            _player.SetPlaying(false);
        }
    }

    public class AxWindowsMediaPlayer : Control
    {
        private readonly Timer _endTimer = new Timer();
        private bool _playing;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new WMPControls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
            // In this stub every play ends 3 s after it starts with state 8, whatever the file;
            // Windows Media Player raises that only when the media really reaches its end.
            _endTimer.Interval = 3000;
            _endTimer.Tick += delegate
            {
                _endTimer.Stop();
                _playing = false;
                Invalidate();
                OnPlayStateChange(8);
            };
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        /// <summary>
        /// Setting URL here loads and starts nothing, whereas the real control starts playing on
        /// its own while autoStart is true.
        /// </summary>
        public string URL { get; set; }

        public WMPControls Ctlcontrols { get; private set; }

        internal void SetPlaying(bool playing)
        {
            _endTimer.Stop();
            _playing = playing;
            Invalidate();
            OnPlayStateChange(playing ? 3 : 1);
            if (playing)
            {
                _endTimer.Start();
            }
        }

        private void OnPlayStateChange(int state)
        {
            _WMPOCXEvents_PlayStateChangeEventHandler handler = PlayStateChange;
            if (handler != null)
            {
                handler(this, new _WMPOCXEvents_PlayStateChangeEvent(state));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_playing && !string.IsNullOrEmpty(URL))
            {
                TextRenderer.DrawText(e.Graphics, "▶ " + Path.GetFileName(URL), Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _endTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
