using System;

namespace SatsuMemo
{
	//動画をエンコードしてDropboxのフォルダに置く
	public class dlgDropbox : dlgEncodeMovie
	{
		// TODO: YouTube upload (and the hidden Dropbox output)
		public string Title { get; set; }
	}
}
