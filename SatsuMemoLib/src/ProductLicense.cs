/*
 * Decides whether the product may run: with a registered serial number, the vendor's check URL
 * must accept it each time IsAvailable asks, and without one a trial runs 30 days from the first
 * start. Both values are kept as key=value lines in license.txt under the local application data
 * folder. Every read goes through Load, which writes the start time on first use, so even GetKey
 * can create the file. Register asks the check first and saves the key only after it is accepted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace SatsuMemoLib
{
	/// <summary>
	/// 製品のライセンス。シリアル番号が無ければ最初の起動から30日間の試用版として動く。
	/// シリアル番号はメーカーのライセンス確認で受け付けられたものだけを登録する。
	/// 記録はユーザーのアプリケーションデータの license.txt（start=最初の起動日時, key=シリアル番号）。
	/// </summary>
	public static class ProductLicense
	{
		public const int TrialDays = 30;

		private const string cCheckUrl = "http://www.vendor.example/satsumemo/updatecheck_pro2/updatecheck.cgi?os={0}&key={1}";

		public static string StoreFile
		{
			get {
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SatsuMemo"), "license.txt");
			}
		}

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(StoreFile)) {
				foreach (string line in File.ReadAllLines(StoreFile)) {
					int pos = line.IndexOf('=');
					// Lines without '=' or starting with it are skipped; the value keeps any later
					// '=', and a repeated key keeps its last line.
					if (pos > 0) values[line.Substring(0, pos)] = line.Substring(pos + 1);
				}
			}
			// 最初の起動日時を記録する
			if (!values.ContainsKey("start")) {
				// Round-trip format with the local offset, so GetRemainingTrialDays can parse it
				// back with RoundtripKind.
				values["start"] = DateTime.Now.ToString("o", CultureInfo.InvariantCulture);
				Save(values);
			}
			return values;
		}

		private static void Save(Dictionary<string, string> inValues)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(StoreFile));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in inValues) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(StoreFile, lines.ToArray());
		}

		//登録されたシリアル番号。無ければ空文字列
		public static string GetKey()
		{
			return Common.GetValueDef(Load(), "key", string.Empty);
		}

		//試用期間の残り日数。最初の起動日時が読めないか今より後なら、試用期間は終わっている
		public static int GetRemainingTrialDays()
		{
			DateTime start;
			if (!DateTime.TryParse(Load()["start"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out start) || start > DateTime.Now) return 0;
			// Used days are truncated: after 29.9 days, (int)29.9 is 29, which leaves 1 day; from
			// 30 days on, Max holds the result at 0.
			return Math.Max(0, TrialDays - (int)(DateTime.Now - start).TotalDays);
		}

		//試用版かどうか
		public static bool IsTrial()
		{
			return Common.IsEmptyString(GetKey());
		}

		public static bool IsAvailable()
		{
			string key = GetKey();
			if (Common.IsEmptyString(key)) return GetRemainingTrialDays() > 0;
			// With a key, each call makes a network request, and the trial days no longer count.
			return CheckKey(key);
		}

		//メーカーのライセンス確認に問い合わせる。Invalid_License_Key か応答なしは拒否
		public static bool CheckKey(string inKey)
		{
			string first = null;
			Common.IgnoreError(() =>
			{
				WebRequest http = WebRequest.Create(string.Format(cCheckUrl, HttpUtility.UrlEncode(Common.GetOSInfo()), HttpUtility.UrlEncode(inKey)));
				using (WebResponse res = http.GetResponse())
				using (StreamReader sr = new StreamReader(res.GetResponseStream())) {
					first = sr.ReadLine() ?? string.Empty;
				}
			});
			return !string.IsNullOrEmpty(first) && !first.Contains("Invalid_License_Key");
		}

		//受け付けられたシリアル番号だけを登録する
		public static bool Register(string inKey)
		{
			if (Common.IsEmptyString(inKey) || !CheckKey(inKey)) return false;
			Dictionary<string, string> values = Load();
			values["key"] = inKey;
			Save(values);
			return true;
		}
	}
}
