using System;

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

		public string GenerateTimeStamp()
		{
			throw new NotImplementedException("Twitter: sign-in and tweet with the image (TwitPic)");
		}

		public string GenerateNonce()
		{
			throw new NotImplementedException("Twitter: sign-in and tweet with the image (TwitPic)");
		}

		public string GenerateSignature(Uri inUrl, string inConsumerKey, string inConsumerSecret, string inToken, string inTokenSecret,
			string inHttpMethod, string inTimeStamp, string inNonce, out string outNormalizedUrl, out string outNormalizedRequestParameters)
		{
			throw new NotImplementedException("Twitter: sign-in and tweet with the image (TwitPic)");
		}

		public string UrlEncode(string inValue)
		{
			throw new NotImplementedException("Twitter: sign-in and tweet with the image (TwitPic)");
		}
	}
}
