/*
 * Fetches photo lists and photos from the server in Settings.Default.SMAComURL on background
 * threads, turns them into menu items or new captures, and also handles the help and version
 * menus. Opening either TopFive drop-down resets to page 1 and calls StartSMAComListing. That
 * method shows a busy item, loads up to five names and thumbnails on a thread, and posts
 * ShowSMAComPage back with BeginInvoke. ShowSMAComPage builds photo items plus one shared page
 * slider, and moving the slider starts the next listing. Closing a drop-down sets
 * mTopFiveListingThreadAbortFlag. A photo item or TopOne calls DownloadSMAComPhoto, whose thread
 * fetches the image and passes it to ImportSMAComImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using SatsuMemoLib;
using SatsuMemo.Properties;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuImportFromSMACom_DropDownOpening(object sender, EventArgs e)
		{
			//接続先のURLがなければインポートできない
			menuSMAComTopOne.Enabled = menuSMAComTopFive.Enabled = !string.IsNullOrEmpty(Settings.Default.SMAComURL);
		}

		private void btnSmartPhone_DropDownOpening(object sender, EventArgs e)
		{
			// Same rule as the main-menu handler, applied to the toolbar's pdm items.
			pdmSMAComTopOne.Enabled = pdmSMAComTopFive.Enabled = !string.IsNullOrEmpty(Settings.Default.SMAComURL);
		}

		private void menuSMAComTopFive_DropDownOpening(object sender, EventArgs e)
		{
			// Each opening starts again from page 1, so the slider position from an earlier visit
			// is not kept.
			mSMAComTopFivePage = 1;
			StartSMAComListing(menuSMAComTopFive);
		}

		private void menuSMAComTopFive_DropDownClosed(object sender, EventArgs e)
		{
			// A running listing thread sees this flag at its next check and returns instead of
			// posting results into a closed menu.
			mTopFiveListingThreadAbortFlag = true;
		}

		private void pdmSMAComTopFive_DropDownOpening(object sender, EventArgs e)
		{
			mSMAComTopFivePage = 1;
			StartSMAComListing(pdmSMAComTopFive);
		}

		private void pdmSMAComTopFive_DropDownClosed(object sender, EventArgs e)
		{
			mTopFiveListingThreadAbortFlag = true;
		}

		private void menuSMAComTopOne_Click(object sender, EventArgs e)
		{
			// Null asks DownloadSMAComPhoto to look up the newest photo first.
			DownloadSMAComPhoto(null);
		}

		private void menuSMAComOption_Click(object sender, EventArgs e)
		{
			using (dlgOption dlg = new dlgOption())
			{
				dlg.OpenSMAComTab();
				dlg.ShowDialog(this);
			}
		}

		#region SMA.com
		//一覧の mSMAComTopFivePage ページ目（5枚ずつ）を取りに行く。取る間は「通信中...」を出す
		private void StartSMAComListing(ToolStripMenuItem inMenu)
		{
			// The busy item is a fixed item, one per menu. ClearSMAComItems removes it along with
			// the old photo items, then it is put back at the top.
			ToolStripItem busy = inMenu == menuSMAComTopFive ? 通信中ToolStripMenuItem : pdmSMAComBusy;
			busy.Text = "通信中...";
			ClearSMAComItems(inMenu);
			inMenu.DropDownItems.Insert(0, busy);

			// Cleared here, so a close of an earlier drop-down does not stop this listing.
			mTopFiveListingThreadAbortFlag = false;
			// The page is copied into a local, so the thread keeps the page it was started for
			// even if the slider changes mSMAComTopFivePage meanwhile.
			int page = mSMAComTopFivePage;
			//閉じられたか、次のページを取りに行ったら止める
			Func<bool> aborted = () => mTopFiveListingThreadAbortFlag || mTopFiveListingThread != Thread.CurrentThread;
			// A newer StartSMAComListing call replaces this field, so older threads fail the
			// identity check in aborted and drop their results.
			mTopFiveListingThread = new Thread(() =>
			{
				try
				{
					int total;
					// Returns up to 5 names for this page, and in total the count over all pages,
					// which ShowSMAComPage turns into the page count.
					List<string> names = SMAComUtils.GetPhotoNames(page, 5, out total);
					List<Image> thumbnails = new List<Image>();
					foreach (string name in names)
					{
						// Checked between thumbnails, so closing the menu stops the remaining
						// downloads early.
						if (aborted()) return;
						thumbnails.Add(SMAComUtils.GetThumbnail(name, 64));
					}
					if (aborted()) return;
					// Menu items belong to the form's thread, so the results are posted there
					// rather than touched from this worker.
					BeginInvoke((MethodInvoker)(() => ShowSMAComPage(inMenu, busy, names, thumbnails, total)));
				}
				catch (WebException ex)
				{
					if (aborted()) return;
					BeginInvoke((MethodInvoker)(() =>
					{
						busy.Text = SMAComUtils.GetErrorMessage(ex);
						// On error the slider is taken out of whichever menu holds it, leaving
						// only the message.
						sliderSMAComPage.Owner?.Items.Remove(sliderSMAComPage);
					}));
				}
			});
			// As a background thread it does not keep the process alive if the application exits
			// during a request.
			mTopFiveListingThread.IsBackground = true;
			mTopFiveListingThread.Start();
		}

		//写真の項目（サムネイルつき）と、ページが複数あればページのスライダを出す
		private void ShowSMAComPage(ToolStripMenuItem inMenu, ToolStripItem inBusyItem, List<string> inNames, List<Image> inThumbnails, int inTotal)
		{
			// Kept in a field because each item's click handler looks up its name by the item's
			// index at click time.
			mSMAComPhotoNames = inNames;
			// Rounds up to whole pages. For example, a total of 12 gives (12+4)/5 = 3, a total of
			// 5 gives 1, and 0 gives 0.
			mSMAComTopFivePageCount = (inTotal + 4) / 5;
			//スライダは複数ページの一覧にだけ付ける（ページ送りはスライダから始まるので、結果が出るまでは外さない）
			if (inNames.Count == 0 || mSMAComTopFivePageCount <= 1) sliderSMAComPage.Owner?.Items.Remove(sliderSMAComPage);
			if (inNames.Count == 0)
			{
				inBusyItem.Text = "写真がありません";
				return;
			}
			ClearSMAComItems(inMenu);
			for (int i = 0; i < inNames.Count; i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(inNames[i], inThumbnails[i]) { ImageScaling = ToolStripItemImageScaling.None };
				// The index matches mSMAComPhotoNames because photo items sit at positions 0..n-1,
				// ahead of the slider.
				item.Click += (sender, e) => DownloadSMAComPhoto(mSMAComPhotoNames[inMenu.DropDownItems.IndexOf((ToolStripItem)sender)]);
				inMenu.DropDownItems.Insert(i, item);
			}
			if (mSMAComTopFivePageCount > 1)
			{
				TrackBar bar = sliderSMAComPage.TrackBar;
				// The handler is detached while Maximum and Value are set, so showing the current
				// page does not start another listing.
				bar.ValueChanged -= SMAComPage_ValueChanged;
				bar.Maximum = mSMAComTopFivePageCount - 1;
				// The slider is zero-based. For example, page 3 of 4 gives Maximum 3 and Value 2.
				bar.Value = mSMAComTopFivePage - 1;
				bar.ValueChanged += SMAComPage_ValueChanged;
				//高さは本体に付ける（項目に付けると、メニュー幅に広げた幅まで本体に移り、開くたびに広がる）
				bar.Height = 30;
				//Mono の Add は前のメニューから外さないので、ほかのメニューにあれば外してから足す
				if (sliderSMAComPage.Owner != inMenu.DropDown) sliderSMAComPage.Owner?.Items.Remove(sliderSMAComPage);
				inMenu.DropDownItems.Add(sliderSMAComPage);
			}
		}

		private void SMAComPage_ValueChanged(object sender, EventArgs e)
		{
			// Converts back to the one-based page. The menu to refill is the one that currently
			// owns the slider.
			mSMAComTopFivePage = sliderSMAComPage.TrackBar.Value + 1;
			StartSMAComListing((ToolStripMenuItem)sliderSMAComPage.OwnerItem);
		}

		//ページのスライダ以外を除く
		private void ClearSMAComItems(ToolStripMenuItem inMenu)
		{
			// Iterates from the end, so RemoveAt does not shift the items still to be checked.
			for (int i = inMenu.DropDownItems.Count - 1; i >= 0; i--)
			{
				if (inMenu.DropDownItems[i] != sliderSMAComPage)
				{
					inMenu.DropDownItems.RemoveAt(i);
				}
			}
		}

		//写真を1枚（名前がなければ最新のもの）取り込む
		private void DownloadSMAComPhoto(string inName)
		{
			// Only one download runs at a time; a click during a download is ignored.
			if (mSMAComDownloadThread != null && mSMAComDownloadThread.IsAlive)
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			NotifyMessage("通信中...");
			mSMAComDownloadThread = new Thread(() =>
			{
				string name = inName;
				Image image = null;
				// This default covers an empty photo list; a WebException replaces it with the
				// server error text.
				string error = "スマートフォンに写真がありません";
				try
				{
					if (name == null)
					{
						int total;
						// Page 1 with a page size of 1 yields only the newest photo, or nothing if
						// there are none.
						List<string> newest = SMAComUtils.GetPhotoNames(1, 1, out total);
						name = newest.Count > 0 ? newest[0] : null;
					}
					if (name != null)
					{
						image = SMAComUtils.GetPhoto(name);
					}
				}
				catch (WebException ex)
				{
					error = SMAComUtils.GetErrorMessage(ex);
				}
				BeginInvoke((MethodInvoker)(() =>
				{
					Cursor = Cursors.Default;
					// Image is null when there was no photo or the request failed, and error holds
					// the matching text.
					if (image == null)
					{
						MessageBox.Show(this, error, ProductName);
						return;
					}
					// The file name without its extension becomes the capture title.
					ImportSMAComImage(image, Path.GetFileNameWithoutExtension(name));
				}));
			});
			mSMAComDownloadThread.IsBackground = true;
			mSMAComDownloadThread.Start();
		}

		//新しいキャプチャにしてフォーカスする。設定があれば画面に収まるように縮小する
		private void ImportSMAComImage(Image inImage, string inTitle)
		{
			Size screen = Screen.FromControl(this).WorkingArea.Size;
			// Shrinks only when either side exceeds the working area. For example, 4000x3000 on a
			// 1920x1040 area uses ratio min(0.48, 0.3467) and gives 1387x1040.
			if (Settings.Default.SMAComAutoResize && (inImage.Width > screen.Width || inImage.Height > screen.Height))
			{
				Image resized = new Bitmap(inImage, Common.InscribedSize(inImage.Size, screen));
				// The original is disposed because only the resized copy is used from here on.
				inImage.Dispose();
				inImage = resized;
			}
			CaptureItem item;
			// The using block disposes the image as soon as CreateNew returns.
			using (inImage)
			{
				item = CaptureItem.CreateNew(mCaptures.RootFolder, inImage, new Dictionary<string, string> { { CaptureItem.InfoKey.Title, inTitle } });
			}
			// The list is reloaded so that the new capture is in mListTarget before it is
			// searched.
			ChangeListContents(() =>
			{
				mCaptures.Reload();
				RefreshList();
			});
			// An index of -1 means the new capture is not in the current list, and the selection
			// is left as it was.
			int index = mListTarget.FindIndex(c => c.Folder == item.Folder);
			if (index != -1)
			{
				listCaptures.SelectedIndices.Clear();
				listCaptures.SelectedIndices.Add(index);
				listCaptures.FocusedItem = listCaptures.Items[index];
				listCaptures.EnsureVisible(index);
			}
		}
		#endregion

		private void menuManual_Click(object sender, EventArgs e)
		{
			// 操作ガイドはプログラムと同じ名前のヘルプファイル（.chm）にある
			string helpPath = Path.ChangeExtension(Application.ExecutablePath, "chm");
			Help.ShowHelp(this, helpPath);
		}

		private void menuVersion_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.About);
			Assembly asm = Assembly.GetExecutingAssembly();
			var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute));
			MessageBox.Show(this, string.Format("{0}\r\nバージョン {1}\r\n\r\n{2}", ProductName, asm.GetName().Version, copyright.Copyright),
				string.Format("{0} について", ProductName));
		}
	}
}
