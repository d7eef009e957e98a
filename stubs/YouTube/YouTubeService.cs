// Stand-in for Google's YouTube Data API client (NuGet Google.Apis.YouTube.v3), which is not
// served here.
using System;

namespace Google.Apis.YouTube.v3
{
	public class YouTubeService
	{
		public static class Scope
		{
			public const string YoutubeUpload = "https://www.googleapis.com/auth/youtube.upload";
			public const string YoutubeReadonly = "https://www.googleapis.com/auth/youtube.readonly";
		}
	}
}

namespace Google.Apis.YouTube.v3.Data
{
	// The namespace exists for SatsuMemo's using directive; nothing of it is called yet.
	internal static class NamespaceMarker { }
}
