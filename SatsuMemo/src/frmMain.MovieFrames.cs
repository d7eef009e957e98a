/*
 * Edits when shapes on movie captures are shown, and takes still snapshots of frames. The slider
 * trackFrame indexes mMovieFiles. GetTimeFromFrameIndex turns that index into a time, which is
 * compared with each object's DisplayStartTime and DisplayEndTime; -1 marks a cleared limit. Each
 * time edit pushes one undo step, changes all selected objects and then repaints the editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void cmGotoStartFrame_Click(object sender, EventArgs e)
		{
			//選択図形の表示開始時刻の場面（その時刻以後の最初のフレーム）へスライダーを移す
			var obj = mSelected.Find(X => X.DisplayStartTime >= 0);
			if (obj == null || mMovieFiles == null)
			{
				return;
			}
			if (timerPlay.Enabled)
			{
				StopPreview();
			}
			for (int i = 0; i < mMovieFiles.Length; i++)
			{
				if (GetTimeFromFrameIndex(i) >= obj.DisplayStartTime)
				{
					trackFrame.Value = i;
					break;
				}
			}
		}

		private void cmObjectStartFrame_Click(object sender, EventArgs e)
		{
			//この場面から表示する。終了がこの場面より前なら終了を解除する
			if (mSelected.Count > 0 && mMovieFiles != null && mMovieFiles.Length > 0)
			{
				long time = GetTimeFromFrameIndex(trackFrame.Value);
				PushToUndoListAndClearRedoList();
				mSelected.ForEach(obj =>
				{
					obj.DisplayStartTime = time;
					// An object shown from 500 to 800 that is set to start at 900 loses its end,
					// so it shows from 900 on.
					if (obj.DisplayEndTime >= 0 && obj.DisplayEndTime < time)
					{
						obj.DisplayEndTime = -1;
					}
				});
				pnlObjectEditor.Invalidate();
			}
		}

		private void cmObjectEndFrame_Click(object sender, EventArgs e)
		{
			//この場面まで表示する。開始がこの場面より後なら開始を解除する
			if (mSelected.Count > 0 && mMovieFiles != null && mMovieFiles.Length > 0)
			{
				long time = GetTimeFromFrameIndex(trackFrame.Value);
				PushToUndoListAndClearRedoList();
				mSelected.ForEach(obj =>
				{
					obj.DisplayEndTime = time;
					// An object that starts at 700 and is set to end at 400 loses its start, so it
					// shows up to 400.
					if (obj.DisplayStartTime > time)
					{
						obj.DisplayStartTime = -1;
					}
				});
				pnlObjectEditor.Invalidate();
			}
		}

		private void cmObjectClearTime_Click(object sender, EventArgs e)
		{
			if (mSelected.Count > 0)
			{
				PushToUndoListAndClearRedoList();
				mSelected.ForEach(obj => obj.DisplayStartTime = obj.DisplayEndTime = -1);
				pnlObjectEditor.Invalidate();
			}
		}

		private void pnlRange_Paint(object sender, PaintEventArgs e)
		{
			//トラックバーの選択範囲の下に、同じ位置で範囲を描く
			if (trackFrame.SelEnd > trackFrame.SelStart)
			{
				var bounds = trackFrame.GetSelRangeBounds();
				// The selection bounds are relative to trackFrame. Adding trackFrame.Left and
				// subtracting pnlRange.Left moves the x position into pnlRange's coordinates.
				e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds.X + trackFrame.Left - pnlRange.Left, 0, bounds.Width, pnlRange.Height);
			}
		}

		private void cmTakeSnapshot_Click(object sender, EventArgs e)
		{
			//今の場面を、その時刻の図形と合成して新しいキャプチャにする
			var item = GetCurrentCaptureItem();
			if (item == null || !HasMovieFiles(item))
			{
				return;
			}
			SaveShapeObjects(mCurrentCaptureID);
			// The snapshot keeps the source's info, minus the Date entry, in a copy of the
			// dictionary.
			var info = new Dictionary<string, string>(item.Info);
			info.Remove(CaptureItem.InfoKey.Date);
			// The frame is composed with the shapes shown at that frame's time.
			using (Image image = item.CreateComposedFrame(mMovieFiles[trackFrame.Value], GetTimeFromFrameIndex(trackFrame.Value)))
			{
				var snapshot = CaptureItem.CreateNew(mCaptures.RootFolder, image, info);
				NotifyCaptureResult(snapshot.Folder);
			}
			NotifyMessage("スナップショットを取りました");
		}
	}
}
