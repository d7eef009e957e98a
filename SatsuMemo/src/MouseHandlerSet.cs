/*
 * Holds press, move and release callbacks, each receiving a Matrix and the mouse event arguments.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemo
{
	//マウス操作の一連の処理（押す、動かす、離す）
	public class MouseHandlerSet
	{
		public Action<Matrix, MouseEventArgs> OnDown;
		public Action<Matrix, MouseEventArgs> OnMove;
		public Action<Matrix, MouseEventArgs> OnUp;
	}
}
