// Stand-in for Windows Media Player's ActiveX control (AxWMPLib.AxWindowsMediaPlayer) and its
// interop interfaces (WMPLib), which exist only on Windows. It keeps the URL, the autoStart
// setting, the position and the play state that SatsuMemo sets, and plays no sound.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
	public enum WMPPlayState { wmppsUndefined = 0, wmppsStopped = 1, wmppsPlaying = 3 }

	public interface IWMPSettings
	{
		bool autoStart { get; set; }
	}

	public interface IWMPControls
	{
		double currentPosition { get; set; }
		void play();
		void stop();
	}
}

namespace AxWMPLib
{
	public class AxWindowsMediaPlayer : Control, ISupportInitialize, WMPLib.IWMPSettings, WMPLib.IWMPControls
	{
		private string mURL = "";

		public AxHost.State OcxState { get; set; }

		public WMPLib.IWMPSettings settings { get { return this; } }
		public WMPLib.IWMPControls Ctlcontrols { get { return this; } }
		public WMPLib.WMPPlayState playState { get; private set; }

		public bool autoStart { get; set; } = true;
		public double currentPosition { get; set; }

		public string URL
		{
			get { return mURL; }
			set {
				mURL = value ?? "";
				currentPosition = 0;
				playState = (autoStart && mURL.Length > 0) ? WMPLib.WMPPlayState.wmppsPlaying : WMPLib.WMPPlayState.wmppsStopped;
			}
		}

		public void play()
		{
			if (mURL.Length > 0) playState = WMPLib.WMPPlayState.wmppsPlaying;
		}

		public void stop()
		{
			playState = WMPLib.WMPPlayState.wmppsStopped;
			currentPosition = 0;
		}

		public void close()
		{
			stop();
			mURL = "";
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
