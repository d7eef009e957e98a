/*
 * A base form that paints its client area with a linear gradient between two colours at a set
 * angle. It repaints and raises AppearanceChanged only when a look property actually changes
 * value. It also marks controls whose values are being set by code, so their change handlers can
 * call IsControlUpdating and ignore those updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemoLib
{
	//各フォームの基本クラス
	public class frmBase : Form
	{
		protected Label labelCaption;

		private Color mClientColor1 = SystemColors.Control;
		private Color mClientColor2 = SystemColors.Control;
		private float mClientColorAngle = 90f;
		private float mBorderColorAngle = 90f;

		//コードで値を設定中のコントロール
		private readonly HashSet<object> mUpdatingControls = new HashSet<object>();

		public event EventHandler AppearanceChanged;

		public frmBase()
		{
			labelCaption = new Label { AutoSize = true, BackColor = Color.Transparent, Visible = false };
			Controls.Add(labelCaption);
			// ResizeRedraw makes a resize repaint the whole form, so the gradient is stretched to
			// the new size rather than only the newly uncovered strip being painted.
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Color ClientColor1
		{
			get { return mClientColor1; }
			set { if (mClientColor1 != value) { mClientColor1 = value; OnAppearanceChanged(); } }
		}

		public Color ClientColor2
		{
			get { return mClientColor2; }
			set { if (mClientColor2 != value) { mClientColor2 = value; OnAppearanceChanged(); } }
		}

		public float ClientColorAngle
		{
			get { return mClientColorAngle; }
			set { if (mClientColorAngle != value) { mClientColorAngle = value; OnAppearanceChanged(); } }
		}

		public float BorderColorAngle
		{
			get { return mBorderColorAngle; }
			set { if (mBorderColorAngle != value) { mBorderColorAngle = value; OnAppearanceChanged(); } }
		}

		protected virtual void OnAppearanceChanged()
		{
			Invalidate();
			if (AppearanceChanged != null) AppearanceChanged(this, EventArgs.Empty);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// LinearGradientBrush throws on a rectangle with zero width or height, as when the
			// form is minimized, so the default background is painted instead.
			if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0) {
				base.OnPaintBackground(e);
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, mClientColor1, mClientColor2, mClientColorAngle)) {
				e.Graphics.FillRectangle(brush, ClientRectangle);
			}
		}

		//コードからコントロールの値を設定する（その間のイベントはIsControlUpdatingで判別できる）
		protected void UpdateUIState(object inControl, Common.Action inUpdate)
		{
			// Nested calls for the same control leave the mark to the outermost one: only the call
			// whose Add succeeded removes it, and it does so even if inUpdate throws.
			bool added = mUpdatingControls.Add(inControl);
			try {
				inUpdate();
			} finally {
				if (added) mUpdatingControls.Remove(inControl);
			}
		}

		protected bool IsControlUpdating(object inControl)
		{
			return inControl != null && mUpdatingControls.Contains(inControl);
		}
	}
}
