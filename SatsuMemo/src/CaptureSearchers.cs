/*
 * Each class tests one capture against a search string for one kind of field: title, text info,
 * date info, integer info or modification time. Text matches are case-insensitive substring tests.
 * Date searchers first try to read the search string as a date and compare whole days, and fall
 * back to a text match otherwise.
 */
using System;

using SatsuMemoLib;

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
			return Contains(inItem.Title, mMatch);
		}

		//大文字小文字を区別せずに含むか
		internal static bool Contains(string inText, string inMatch)
		{
			// An empty search string is found in any text, so it matches every item.
			return inText.IndexOf(inMatch, StringComparison.CurrentCultureIgnoreCase) >= 0;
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
			return CSTitleSearcher.Contains(Common.GetValueDef(inItem.Info, mKey, ""), mMatch);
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
			string shown = Common.GetValueDef(inItem.Info, mKey, "");
			DateTime date;
			// A stored date that does not parse is passed as null, so a date search never matches
			// it, though a text search still can.
			return CompareDate(shown, DateTime.TryParse(shown, out date) ? date : (DateTime?)null, mMatch);
		}

		//日付として読める検索文字列はその日のキャプチャに、それ以外は表示される日時の文字列に当てる
		internal static bool CompareDate(string inShown, DateTime? inDate, string inMatch)
		{
			DateTime match;
			// The time of day is ignored, so a search string that parses as a date matches every
			// capture on that calendar day.
			if (DateTime.TryParse(inMatch, out match)) return inDate.HasValue && inDate.Value.Date == match.Date;
			return CSTitleSearcher.Contains(inShown, inMatch);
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
			int match, value;
			// Both sides must parse as int and be equal, so "12" does not match 120.
			return int.TryParse(mMatch, out match) && int.TryParse(Common.GetValueDef(inItem.Info, mKey, ""), out value) && match == value;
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
			return CSDateInfoSearcher.CompareDate(inItem.LastModified.ToString(), inItem.LastModified, mMatch);
		}
	}
}
