/*
 * Small WinForms control wrappers. Two ToolStripControlHost classes put a TrackBar or a
 * NumericUpDown on a tool strip; the others are a double-buffered ListView, a panel that takes
 * focus on click, and a TrackBar that paints a selection bar. ToolStripNumericUpDown reports value
 * changes as TextChanged and exposes its value through Text. That is how handlers such as
 * udLineWidth_TextChanged and CurrentLineWidth see it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SatsuMemoLib
{
	//ツールバー上のトラックバー
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
	public class ToolStripTrackBar : ToolStripControlHost
	{
		/// <summary>
		/// AutoSize is off so that the height can be set explicitly, as ShowSMAComPage does with
		/// 30.
		/// </summary>
		public ToolStripTrackBar() : base(new TrackBar { AutoSize = false, TickStyle = TickStyle.None })
		{
		}

		public TrackBar TrackBar
		{
			get { return (TrackBar)Control; }
		}
	}

	//ツールバー上の数値入力
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
	public class ToolStripNumericUpDown : ToolStripControlHost
	{
		public ToolStripNumericUpDown() : base(new NumericUpDown { DecimalPlaces = 0, Minimum = 0, Maximum = 100 })
		{
			// Raising TextChanged on each value change lets tool strip code watch Text as it does
			// for other items.
			NumericUpDown.ValueChanged += delegate { OnTextChanged(EventArgs.Empty); };
		}

		public NumericUpDown NumericUpDown
		{
			get { return (NumericUpDown)Control; }
		}

		public override string Text
		{
			get { return NumericUpDown.Value.ToString(); }
			set {
				decimal v;
				// Null or unparsable text is ignored. Parsed values are clamped to the range, so
				// with these settings "150" becomes 100 and "-3" becomes 0.
				if (value != null && decimal.TryParse(value, out v)) {
					NumericUpDown.Value = Math.Max(NumericUpDown.Minimum, Math.Min(NumericUpDown.Maximum, v));
				}
			}
		}
	}

	public class ListViewEx : ListView
	{
		public ListViewEx()
		{
			DoubleBuffered = true;
		}
	}

	//フォーカスを受け取れるパネル
	public class PanelEx : Panel
	{
		public PanelEx()
		{
			// Selectable lets the panel hold focus; the double-buffering flags paint it off screen
			// in one step.
			SetStyle(ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Taking focus on click lets keyboard input reach the panel.
			if (!Focused) Focus();
			base.OnMouseDown(e);
		}
	}

	//範囲選択を表示できるトラックバー
	public class CustomTrackBar : TrackBar
	{
		private int mSelStart;
		private int mSelEnd;
		private bool mUseSelRange;
		private int mThumbLength;

		public int SelStart
		{
			get { return mSelStart; }
			set { mSelStart = value; Invalidate(); }
		}

		public int SelEnd
		{
			get { return mSelEnd; }
			set { mSelEnd = value; Invalidate(); }
		}

		[DefaultValue(false)]
		public bool UseSelRange
		{
			get { return mUseSelRange; }
			set { mUseSelRange = value; Invalidate(); }
		}

		public int ThumbLength
		{
			get { return mThumbLength; }
			set { mThumbLength = value; Invalidate(); }
		}

		//選択範囲の表示位置
		public Rectangle GetSelRangeBounds()
		{
			// Range is at least 1 to avoid division by zero, and the long cast keeps the product
			// from overflowing. With 0..100 and a client width of 216, 25..75 gives x1 = 8+50 = 58
			// and x2 = 8+150 = 158.
			int range = Math.Max(1, Maximum - Minimum);
			int margin = 8;
			int width = Math.Max(1, ClientSize.Width - margin * 2);
			int x1 = margin + (int)((long)(Math.Min(mSelStart, mSelEnd) - Minimum) * width / range);
			int x2 = margin + (int)((long)(Math.Max(mSelStart, mSelEnd) - Minimum) * width / range);
			return new Rectangle(x1, ClientSize.Height - 4, Math.Max(1, x2 - x1), 3);
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			const int WM_PAINT = 0x000F;
			// Drawn after the native paint, on top of it, only when the range is enabled and the
			// end lies past the start.
			if (m.Msg == WM_PAINT && mUseSelRange && mSelEnd > mSelStart) {
				using (Graphics g = CreateGraphics()) {
					g.FillRectangle(SystemBrushes.Highlight, GetSelRangeBounds());
				}
			}
		}
	}

	public class RichTextBoxEx : RichTextBox
	{
	}
}
