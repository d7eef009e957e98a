using System;

namespace SatsuMemoLib
{
	/// <summary>
	/// キャプチャエージェントに登録された、画像の送り先（他のアプリケーション）。
	/// </summary>
	public class SatsuMemoAPI
	{
		[Serializable]
		public class APIUserClient
		{
			public string AppName { get; set; }
			public IntPtr WindowHandle { get; set; }
		}

		public static string GetClientTitle(APIUserClient inClient)
		{
			throw new NotImplementedException("Capture agent, screen capture and send to app");
		}
	}
}
