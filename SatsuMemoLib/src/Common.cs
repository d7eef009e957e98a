/*
 * Static helpers shared by the library and the application. They cover running code with
 * exceptions swallowed, converting rectangles and points between device and logical coordinates
 * through a plain or inverted Matrix, normalizing rectangles, fitting a size while keeping its
 * aspect, dictionary lookup with a default, temporary file paths, and deletion of files at process
 * exit. Both rectangle conversions go through TransformRect, and RectFromPoint normalizes the
 * result, so a matrix that flips an axis still yields non-negative width and height. The deletion
 * list is the only state, guarded by a lock on the Common type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace SatsuMemoLib
{
	//共通処理
	public static class Common
	{
		public delegate void Action();

		//例外を無視して処理を実行する
		public static void IgnoreError(Action inAction)
		{
			// Every exception is swallowed. Callers detect failure only through state the action
			// left unset, as GetApplicationIconFromWindow does with its null icon.
			try {
				inAction();
			} catch (Exception) {
			}
		}

		//デバイス座標を論理座標に変換する
		public static PointF ToLogicalPoint(Matrix inMatrix, Point inPoint)
		{
			PointF[] pts = new PointF[] { inPoint };
			// Cloned so that inverting does not change the caller's matrix.
			using (Matrix inv = inMatrix.Clone()) {
				inv.Invert();
				inv.TransformPoints(pts);
			}
			return pts[0];
		}

		public static RectangleF ToLogicalRect(Matrix inMatrix, Rectangle inRect)
		{
			return TransformRect(inMatrix, inRect, true);
		}

		//論理座標をデバイス座標に変換する
		public static RectangleF ToDeviceRect(Matrix inMatrix, RectangleF inRect)
		{
			return TransformRect(inMatrix, inRect, false);
		}

		private static RectangleF TransformRect(Matrix inMatrix, RectangleF inRect, bool inInvert)
		{
			// Only two opposite corners are transformed, and the result is their bounding box.
			PointF[] pts = new PointF[] { inRect.Location, new PointF(inRect.Right, inRect.Bottom) };
			using (Matrix m = inMatrix.Clone()) {
				if (inInvert) m.Invert();
				m.TransformPoints(pts);
			}
			return RectFromPoint(pts[0], pts[1]);
		}

		//2点から正規化された矩形を作る
		public static RectangleF RectFromPoint(PointF inPt1, PointF inPt2)
		{
			// For example, (10,5) and (2,8) give left 2, top 5, right 10, bottom 8, whichever
			// point is first.
			return RectangleF.FromLTRB(Math.Min(inPt1.X, inPt2.X), Math.Min(inPt1.Y, inPt2.Y),
				Math.Max(inPt1.X, inPt2.X), Math.Max(inPt1.Y, inPt2.Y));
		}

		public static Rectangle RectFromPoint(Point inPt1, Point inPt2)
		{
			return Rectangle.FromLTRB(Math.Min(inPt1.X, inPt2.X), Math.Min(inPt1.Y, inPt2.Y),
				Math.Max(inPt1.X, inPt2.X), Math.Max(inPt1.Y, inPt2.Y));
		}

		//inSizeの縦横比のまま、inBoundsに収まる最大のサイズを求める
		public static Size InscribedSize(Size inSize, Size inBounds)
		{
			// A zero or negative size returns Size.Empty, which also avoids division by zero.
			if (inSize.Width <= 0 || inSize.Height <= 0) return Size.Empty;
			// The smaller ratio decides. 800x600 into 400x400 uses min(0.5, 0.667) and gives
			// 400x300. Ratios above 1 enlarge, so 100x50 into 400x400 gives 400x200.
			double ratio = Math.Min((double)inBounds.Width / inSize.Width, (double)inBounds.Height / inSize.Height);
			return new Size((int)Math.Round(inSize.Width * ratio), (int)Math.Round(inSize.Height * ratio));
		}

		public static bool IsEmptyString(string inString)
		{
			return string.IsNullOrEmpty(inString);
		}

		public static string GetValueDef(IDictionary<string, string> inDict, string inKey, string inDefault)
		{
			string value;
			// A null dictionary or key returns the default instead of throwing.
			if (inDict != null && inKey != null && inDict.TryGetValue(inKey, out value)) return value;
			return inDefault;
		}

		#region "ファイル"
		private static List<string> mDeleteOnTerminate;

		//プログラム終了時にファイルを削除する
		public static void DeleteFileOnTerminate(string inPath)
		{
			// The exit handler takes the same lock, so adding a path cannot overlap the final
			// deletion pass.
			lock (typeof(Common)) {
				if (mDeleteOnTerminate == null) {
					mDeleteOnTerminate = new List<string>();
					// Hooked once, on the first registration. At exit it deletes every listed
					// path, and FileDelete ignores failures.
					AppDomain.CurrentDomain.ProcessExit += delegate {
						lock (typeof(Common)) {
							mDeleteOnTerminate.ForEach(FileDelete);
						}
					};
				}
				mDeleteOnTerminate.Add(inPath);
			}
		}

		public static void FileDelete(string inPath)
		{
			IgnoreError(delegate() { File.Delete(inPath); });
		}

		public static void FolderDelete(string inPath)
		{
			IgnoreError(delegate() { Directory.Delete(inPath, true); });
		}

		//このプログラム専用の一時フォルダ
		public static string GetTemporaryFolder()
		{
			// Named after Application.ProductName under the system temp path; CreateDirectory does
			// nothing if the folder exists.
			string folder = Path.Combine(Path.GetTempPath(), Application.ProductName);
			Directory.CreateDirectory(folder);
			return folder;
		}

		//inPatternの{0}を埋めて、一時フォルダ内の空いているパスを作る
		public static string MakeTemporaryFilename(string inPattern)
		{
			string folder = GetTemporaryFolder();
			for (int i = 0; ; i++) {
				// Each try uses the first 8 hex digits of a new GUID followed by the attempt
				// number. The loop ends only on a name that is free both as a file and as a
				// folder.
				string path = Path.Combine(folder, string.Format(inPattern, Guid.NewGuid().ToString("N").Substring(0, 8) + i));
				if (!File.Exists(path) && !Directory.Exists(path)) return path;
			}
		}

		//起動後に更新されていないファイル
		public static List<string> GetUnmodifiedFilesSinceLastBoot(string inFolder)
		{
			// Boot time is estimated as now minus the uptime from TickCount; masking clears the
			// sign bit so the span is never negative.
			DateTime boot = DateTime.Now - TimeSpan.FromMilliseconds(Environment.TickCount & int.MaxValue);
			List<string> result = new List<string>();
			foreach (string file in Directory.GetFiles(inFolder)) {
				// Files last written before the estimated boot time are listed.
				if (File.GetLastWriteTime(file) < boot) result.Add(file);
			}
			return result;
		}
		#endregion

		public static string GetOSInfo()
		{
			return Environment.OSVersion.Platform + " " + Environment.OSVersion.Version;
		}

		public static bool IsPRMode()
		{
			return ProductLicense.IsTrial();
		}

		#region "アクセス解析"
		// Stand-in for the analytics service: these calls send nothing.
		public enum ScreenName { Main, MainForm, MainScreen, SCR_OPTION, ScreenCapture_Main, frmMain, 画像エンコード }

		public enum FunctionName
		{
			About, BackColor, Browse, Btn_DragMove, Btn_Play, Btn_ReverseStep, Btn_Step, Btn_Trimming, Buy,
			CaptureActiveWindow, CaptureDesktop, CaptureSelect, CaptureSnap, CheckUpdate, ClearSearch, Copy,
			CopyAsBitmap, CopyAsText, CopySourceURL, DeleteObject, EditCaptureInfo, Ellipse, FUNC_AVOL,
			FUNC_AuthEvernote, FUNC_EvernoteReference, FUNC_JVAT, FUNC_SS_ITEMS, FUNC_SmacomRefBtn,
			FUNC_SmacomReference, FUNC_YoutubeReference, ImageChange_ShapeEllipse, ImageChange_ShapeRect,
			Menu_Cut, Menu_Help_Index, Menu_Help_Search, Menu_Paste, Menu_SaveToDropBox, Menu_SaveToTwitPick,
			Menu_SaveToYoutube, Menu_SaveVideoToDisk, Menu_SelectAll, Menu_SendToApps, Menu_SetTrimming_Clear,
			Menu_SetTrimming_End, Menu_SetTrimming_Start, OCRButton, OutlineButton, OutlineColorLRU,
			OutlineColorMenu, Paste, Rectangle, Rename, SaveAreaAll, Search, SearchSetting, ShadowButton,
			ShadowColorLRU, ShadowColorMenu, ShowRegisterLicense, Website, cmSizeDetail, cmSizeLarge,
			cmSizeMedium, cmSizeSmall, txtExit, txtMenuCaptureActive, txtMenuCaptureDesktop,
			txtMenuCaptureSelect, txtMenuClear, txtMenuContents, txtMenuCopy, txtMenuOption, txtMenuSaveToClip,
			txtMenuSaveToDisk, txtMenuSaveToTweet, txtMenuSendMail, エンコード
		}

		public enum UIName { ContextMenu, ListView, UI_LINK_ITEM, UI_TOOLSTRIP_ITEM, 技メモ動画エンコードダイアログ_エンコードボタン }

		public static void GAAppStart(ScreenName inScreen) { }
		public static void GAScreen(Form inForm, ScreenName inScreen) { }
		public static void GADialogClose(Form inForm, ScreenName inScreen) { }
		public static void GAUserAction(object inSender, ScreenName inScreen, FunctionName inFunction) { }
		public static void GAUserAction(ScreenName inScreen, FunctionName inFunction, UIName inUI) { }
		#endregion
	}
}
