using System;
using System.IO;
using System.Xml;

namespace SatsuMemo
{
	/// <summary>
	/// スマートフォン（SMA.com）との接続設定。
	/// 既知の接続はユーザー設定のフォルダの SMACom.xml に Connection 要素（Name, Url, Password）として置く。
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
				doc.LoadXml("<Connections/>");
			}
			return doc.SelectNodes("//Connection");
		}
	}
}
