using System;

namespace SatsuMemo
{
	//メールソフトで新しいメッセージを開く
	public class MAPI
	{
		public void AddAttachment(string inFile)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		public void SendMail()
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}
	}
}
