using System;

namespace SatsuMemo
{
	//Win32 API
	public static class Native
	{
		public static bool SetForegroundWindow(IntPtr inHandle)
		{
			throw new NotImplementedException("Capture agent, screen capture and send to app");
		}
	}
}
