/*
 * Reads the saved phone connections and fetches photo lists, photos and thumbnails over HTTP.
 * Every fetch goes through Download, which builds the URL from the SMAComURL and SMAComPassword
 * settings, so both must be set before any request. GetErrorMessage turns the WebException that a
 * failed request raises into text for the user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

using SatsuMemo.Properties;

namespace SatsuMemo
{
	/// <summary>
	/// スマートフォン（SMA.com）との接続設定。
	/// 既知の接続はユーザー設定のフォルダの SMACom.xml に Connection 要素（Name, Url, Password）として置く。
	/// 写真は設定の SMAComURL から、パスワードをつけて取る：
	/// list?password=P&amp;page=N&amp;count=C（1行目が写真の総数、続いてそのページの名前を新しい順に）、
	/// photo?password=P&amp;name=NAME、thumbnail?password=P&amp;name=NAME&amp;size=S。パスワードが違えば 403。
	/// </summary>
	public static class SMAComUtils
	{
		public static string ConnectionFile
		{
			get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SatsuMemo"), "SMACom.xml"); }
		}

		public static XmlNodeList GetConnectionNodes()
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(ConnectionFile))
			{
				doc.Load(ConnectionFile);
			}
			else
			{
				// With no file, an empty root element is loaded, so the caller gets an empty node
				// list rather than an error.
				doc.LoadXml("<Connections/>");
			}
			return doc.SelectNodes("//Connection");
		}

		//写真の名前を新しい順に inPage ページ目（1から）の inCount 枚。outTotal は写真の総数
		public static List<string> GetPhotoNames(int inPage, int inCount, out int outTotal)
		{
			// Blank lines are dropped before parsing; a reply of "42\nb.jpg\na.jpg" gives a total
			// of 42 and the names b.jpg and a.jpg.
			string[] lines = Encoding.UTF8.GetString(Download("list", "page=" + inPage + "&count=" + inCount)).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			outTotal = int.Parse(lines[0]);
			List<string> names = new List<string>(lines);
			names.RemoveAt(0);
			return names;
		}

		public static Image GetPhoto(string inName)
		{
			return ToImage(Download("photo", "name=" + Uri.EscapeDataString(inName)));
		}

		public static Image GetThumbnail(string inName, int inSize)
		{
			return ToImage(Download("thumbnail", "name=" + Uri.EscapeDataString(inName) + "&size=" + inSize));
		}

		//利用者に見せる通信エラーの説明
		public static string GetErrorMessage(WebException inException)
		{
			HttpWebResponse res = inException.Response as HttpWebResponse;
			if (res != null && res.StatusCode == HttpStatusCode.Forbidden)
			{
				return "スマートフォンに接続できません。パスワードが正しくありません。";
			}
			return "スマートフォンに接続できません。\r\n" + inException.Message;
		}

		private static byte[] Download(string inCommand, string inQuery)
		{
			string url = Settings.Default.SMAComURL;
			// A missing trailing slash is added so that the command name is joined to the base as
			// a separate path segment.
			if (!url.EndsWith("/"))
			{
				url += "/";
			}
			using (WebClient client = new WebClient())
			{
				return client.DownloadData(url + inCommand + "?password=" + Uri.EscapeDataString(Settings.Default.SMAComPassword) + "&" + inQuery);
			}
		}

		private static Image ToImage(byte[] inData)
		{
			using (MemoryStream ms = new MemoryStream(inData))
			using (Image image = Image.FromStream(ms))
			{
				// The image is copied into a new Bitmap because the stream and the source image
				// are disposed on return, and a GDI+ image read from a stream needs that stream to
				// stay open.
				return new Bitmap(image);
			}
		}
	}
}
