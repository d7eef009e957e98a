using System;

namespace SatsuMemo
{
	//動画をエンコードしてYouTubeに送る
	public class dlgYouTube : dlgEncodeMovie
	{
		// TODO: YouTube upload (and the hidden Dropbox output)
		public string Title { get; set; }
		public string Memo { get; set; }
		public string Keywords { get; set; }
	}
}
