/*
 * Collects attachment paths and, in SendMail, writes them into a new unsent MIME message in a
 * temporary .eml file. The file is then opened with whatever program is associated with that
 * extension. Attachments are read only when SendMail runs, so the files must still exist at that
 * point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

using SatsuMemoLib;

namespace SatsuMemo
{
	//メールソフトで新しいメッセージを開く
	//Simple MAPI はここには無いので、添付ファイル付きのメッセージを MIME（.eml）ファイルに書き、
	//デスクトップのメールソフトに渡す（Process.Start）。メールソフトが無ければ書いたファイルが結果になる。
	public class MAPI
	{
		private List<string> mAttachments = new List<string>();

		public void AddAttachment(string inFile)
		{
			mAttachments.Add(inFile);
		}

		public void SendMail()
		{
			string boundary = "----=_SatsuMemo_" + Guid.NewGuid().ToString("N");
			StringBuilder sb = new StringBuilder();
			// X-Unsent: 1 makes mail programs that honour it open the message as a draft to edit
			// and send.
			sb.Append("X-Unsent: 1\r\n");
			sb.Append("Date: " + DateTime.UtcNow.ToString("r") + "\r\n");
			sb.Append("MIME-Version: 1.0\r\n");
			sb.Append("Content-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
			sb.Append("--" + boundary + "\r\n");
			sb.Append("Content-Type: text/plain; charset=utf-8\r\n\r\n\r\n");
			foreach (string file in mAttachments) {
				// File names become UTF-8 Base64 encoded words, so non-ASCII names survive in an
				// ASCII file.
				string name = "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.GetFileName(file))) + "?=";
				sb.Append("--" + boundary + "\r\n");
				string ext = Path.GetExtension(file).ToLowerInvariant();
				// Only .png and .jpg get image types; anything else, .jpeg included, is sent as
				// octet-stream.
				string type = ext == ".png" ? "image/png" : ext == ".jpg" ? "image/jpeg" : "application/octet-stream";
				sb.Append("Content-Type: " + type + "; name=\"" + name + "\"\r\n");
				sb.Append("Content-Transfer-Encoding: base64\r\n");
				sb.Append("Content-Disposition: attachment; filename=\"" + name + "\"\r\n\r\n");
				sb.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
			}
			sb.Append("--" + boundary + "--\r\n");
			string eml = Common.MakeTemporaryFilename("{0}.eml");
			// ASCII is enough because every non-ASCII part has already been Base64 encoded.
			File.WriteAllText(eml, sb.ToString(), Encoding.ASCII);
			Common.IgnoreError(delegate() { Process.Start(eml); });
		}
	}
}
