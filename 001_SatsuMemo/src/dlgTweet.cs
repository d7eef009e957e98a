using System;

using SatsuMemoLib;

namespace SatsuMemo
{
	//画像つきでツイートする
	public class dlgTweet : frmBase
	{
		// TODO: Twitter: sign-in and tweet with the image (TwitPic)
		public string ImagePath { get; set; }
		public string SourceURL { get; set; }
		public string Title { get; set; }
		public string Tweet { get; set; }
	}
}
