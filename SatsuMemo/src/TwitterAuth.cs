/*
 * Computes OAuth 1.0a HMAC-SHA1 request signatures. The caller gets a timestamp and a nonce from
 * the two Generate methods and passes them, with the credentials, to GenerateSignature. That
 * method returns the signature along with the normalized URL and parameter string it signed, and
 * every piece is escaped with UrlEncode. The credential properties are only stored here;
 * GenerateSignature works from its arguments.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace SatsuMemo
{
	/// <summary>
	/// TwitterのOAuth 1.0a 署名。
	/// </summary>
	public class TwitterAuth
	{
		public string ConsumerKey { get; set; }
		public string ConsumerSecret { get; set; }
		public string Token { get; set; }
		public string TokenSecret { get; set; }

		//1970/1/1からの秒数
		public string GenerateTimeStamp()
		{
			// Whole seconds since the Unix epoch in UTC, with the fraction truncated.
			return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
		}

		public string GenerateNonce()
		{
			// The "N" format gives 32 hexadecimal digits with no hyphens.
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// URLのクエリとOAuthのパラメータを正規化して、HMAC-SHA1の署名（Base64）を返す。
		/// </summary>
		public string GenerateSignature(Uri inUrl, string inConsumerKey, string inConsumerSecret, string inToken, string inTokenSecret,
			string inHttpMethod, string inTimeStamp, string inNonce, out string outNormalizedUrl, out string outNormalizedRequestParameters)
		{
			var parameters = new List<KeyValuePair<string, string>>();
			// Query pairs are decoded and then re-encoded so every pair uses the same escaping; a
			// pair without '=' gets an empty value.
			foreach (string pair in inUrl.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)) {
				int eq = pair.IndexOf('=');
				parameters.Add(new KeyValuePair<string, string>(
					UrlEncode(Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))),
					UrlEncode(Uri.UnescapeDataString(eq < 0 ? "" : pair.Substring(eq + 1)))));
			}
			parameters.Add(new KeyValuePair<string, string>("oauth_consumer_key", UrlEncode(inConsumerKey)));
			parameters.Add(new KeyValuePair<string, string>("oauth_nonce", UrlEncode(inNonce)));
			parameters.Add(new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"));
			parameters.Add(new KeyValuePair<string, string>("oauth_timestamp", UrlEncode(inTimeStamp)));
			// oauth_token is added only when a token is given.
			if (!string.IsNullOrEmpty(inToken)) {
				parameters.Add(new KeyValuePair<string, string>("oauth_token", UrlEncode(inToken)));
			}
			parameters.Add(new KeyValuePair<string, string>("oauth_version", "1.0"));
			//名前、同じ名前なら値の順
			parameters.Sort((a, b) => a.Key == b.Key ? string.CompareOrdinal(a.Value, b.Value) : string.CompareOrdinal(a.Key, b.Key));

			// The query is dropped, and the port is kept only when it is not the scheme's default:
			// 443 on https is omitted, while 8080 is kept.
			outNormalizedUrl = inUrl.Scheme + "://" + inUrl.Host + (inUrl.IsDefaultPort ? "" : ":" + inUrl.Port) + inUrl.AbsolutePath;
			outNormalizedRequestParameters = string.Join("&", parameters.ConvertAll(p => p.Key + "=" + p.Value).ToArray());

			string signatureBase = inHttpMethod.ToUpperInvariant() + "&" + UrlEncode(outNormalizedUrl) + "&" + UrlEncode(outNormalizedRequestParameters);
			// The key is the two encoded secrets joined by '&'; a null token secret encodes to
			// empty, which leaves a key ending in '&'.
			using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(UrlEncode(inConsumerSecret) + "&" + UrlEncode(inTokenSecret)))) {
				return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
			}
		}

		/// <summary>
		/// RFC 3986 のエンコード（英数字と -._~ 以外はUTF-8の %XX）
		/// </summary>
		public string UrlEncode(string inValue)
		{
			var sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(inValue ?? "")) {
				// Every byte of a multi-byte UTF-8 character falls outside these ranges, so each
				// is escaped separately; a space becomes %20.
				if ((b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9') || b == '-' || b == '.' || b == '_' || b == '~') {
					sb.Append((char)b);
				} else {
					sb.AppendFormat("%{0:X2}", b);
				}
			}
			return sb.ToString();
		}
	}
}
