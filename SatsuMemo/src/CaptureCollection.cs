/*
 * Holds a sorted list of captures, one CaptureItem for each subfolder of RootFolder. Reload
 * rescans the folder and then sorts with the current SortKey and Ascending, so both should be set
 * before calling it; after changing them later, Sort has to be called again. Items are reached by
 * position, so indices shift after Reload, Sort or DeleteCaptureItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// 保存フォルダ内のキャプチャ項目の一覧。
	/// </summary>
	public class CaptureCollection : IEnumerable<CaptureItem>
	{
		private List<CaptureItem> mItems = new List<CaptureItem>();

		public string RootFolder { get; set; }
		public string SortKey { get; set; }
		public bool Ascending { get; set; }

		public int Length
		{
			get { return mItems.Count; }
		}

		public CaptureItem this[int inIndex]
		{
			get { return mItems[inIndex]; }
		}

		public bool IsValidIndex(int inIndex)
		{
			return inIndex >= 0 && inIndex < mItems.Count;
		}

		//保存フォルダから読み直して並べ替える。画像の無いフォルダ（書き込み中など）は除く。
		public void Reload()
		{
			List<CaptureItem> items = new List<CaptureItem>();
			if (Directory.Exists(RootFolder)) {
				foreach (string folder in Directory.GetDirectories(RootFolder)) {
					Common.IgnoreError(() =>
					{
						CaptureItem item = new CaptureItem(folder);
						if (File.Exists(item.ImageFileName)) items.Add(item);
					});
				}
			}
			mItems = items;
			Sort();
		}

		public void Sort()
		{
			string key = SortKey;
			mItems.Sort((a, b) =>
			{
				int result = Compare(a, b, key);
				// Ties fall back to the folder path. Folders made by CaptureItem.CreateNew are
				// named by creation time, so equal keys end up in time order.
				if (result == 0) result = string.CompareOrdinal(a.Folder, b.Folder);
				// The sign flip also applies to the tie-break, so descending order reverses the
				// folder order as well.
				return Ascending ? result : -result;
			});
		}

		private static int Compare(CaptureItem a, CaptureItem b, string inKey)
		{
			switch (inKey) {
				case CaptureItem.SortKey.Modified:
					return a.LastModified.CompareTo(b.LastModified);
				case CaptureItem.InfoKey.Width:
				case CaptureItem.InfoKey.Height:
					return ToLong(a, inKey).CompareTo(ToLong(b, inKey));
				case CaptureItem.InfoKey.Title:
					return string.Compare(a.Title, b.Title, StringComparison.CurrentCulture);
				case CaptureItem.InfoKey.Date:
					return ToDate(a, inKey).CompareTo(ToDate(b, inKey));
				// With no key, every pair ties and the order is by folder path alone.
				case null:
				case "":
					return 0;
				default:
					// Any other key compares the raw Info text; a missing value counts as empty
					// and comes first in ascending order.
					return string.Compare(Common.GetValueDef(a.Info, inKey, ""), Common.GetValueDef(b.Info, inKey, ""), StringComparison.CurrentCulture);
			}
		}

		private static long ToLong(CaptureItem inItem, string inKey)
		{
			long value;
			// A missing or non-numeric value stays 0 and sorts with zero.
			long.TryParse(Common.GetValueDef(inItem.Info, inKey, ""), out value);
			return value;
		}

		private static DateTime ToDate(CaptureItem inItem, string inKey)
		{
			DateTime value;
			// An unparsable date stays DateTime.MinValue and sorts as the oldest.
			DateTime.TryParse(Common.GetValueDef(inItem.Info, inKey, ""), out value);
			return value;
		}

		//一覧から除き、キャプチャのフォルダを消す
		public void DeleteCaptureItem(CaptureItem inItem)
		{
			mItems.Remove(inItem);
			// The folder is deleted recursively with its frames and object images; the item is
			// removed from the list first, so it is gone from the list even if the delete throws.
			Directory.Delete(inItem.Folder, true);
		}

		public IEnumerator<CaptureItem> GetEnumerator()
		{
			return mItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
