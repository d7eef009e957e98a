using System;

namespace SatsuMemo
{
	//一覧の検索条件
	public class CSTitleSearcher
	{
		private readonly string mMatch;

		public CSTitleSearcher(string inMatch)
		{
			mMatch = inMatch;
		}

		public bool Compare(CaptureItem inItem)
		{
			throw new NotImplementedException("Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import");
		}
	}

	public class CSStrInfoSearcher
	{
		private readonly string mKey;
		private readonly string mMatch;

		public CSStrInfoSearcher(string inKey, string inMatch)
		{
			mKey = inKey;
			mMatch = inMatch;
		}

		public bool Compare(CaptureItem inItem)
		{
			throw new NotImplementedException("Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import");
		}
	}

	public class CSDateInfoSearcher
	{
		private readonly string mKey;
		private readonly string mMatch;

		public CSDateInfoSearcher(string inKey, string inMatch)
		{
			mKey = inKey;
			mMatch = inMatch;
		}

		public bool Compare(CaptureItem inItem)
		{
			throw new NotImplementedException("Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import");
		}
	}

	public class CSIntInfoSearcher
	{
		private readonly string mKey;
		private readonly string mMatch;

		public CSIntInfoSearcher(string inKey, string inMatch)
		{
			mKey = inKey;
			mMatch = inMatch;
		}

		public bool Compare(CaptureItem inItem)
		{
			throw new NotImplementedException("Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import");
		}
	}

	public class CSModifiedSearcher
	{
		private readonly string mMatch;

		public CSModifiedSearcher(string inMatch)
		{
			mMatch = inMatch;
		}

		public bool Compare(CaptureItem inItem)
		{
			throw new NotImplementedException("Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import");
		}
	}
}
