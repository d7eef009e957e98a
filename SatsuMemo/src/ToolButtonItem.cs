/*
 * Plain data holders: a toolbar button with its normal and selected images, and a toolstrip's
 * saved placement.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SatsuMemo
{
	//図形作成ボタンのグループの１項目
	public class ToolButtonItem
	{
		public ToolStripItem mToolItem;
		public Image mNormalImage;
		public Image mSelectedImage;
	}

	//ツールバーの配置情報
	public struct ToolStripData
	{
		public int parentNo;
		public Point pos;
		public ToolStrip strip;
	}
}
