/*
 * Holds a receiving application's name, window handle and window title, and turns them into a menu
 * label such as "Doc (Editor)", or just the name when the title is empty.
 */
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
			//送り先のウィンドウのタイトル
			public string Title { get; set; }
		}

		//メニューやツールチップに出す送り先の名前
		public static string GetClientTitle(APIUserClient inClient)
		{
			if (string.IsNullOrEmpty(inClient.Title)) {
				return inClient.AppName;
			}
			return String.Format("{0} ({1})", inClient.Title, inClient.AppName);
		}
	}
}
