/*
 * One undo/redo step: the saved object data string, the clip rectangle and the selected numbers.
 */
using System.Drawing;

namespace SatsuMemo
{
	//元に戻す／やり直しの１段階
	public class UndoData
	{
		public string ObjectData { get; set; }
		public Rectangle ClipArea { get; set; }
		public int[] Selected { get; set; }
	}
}
