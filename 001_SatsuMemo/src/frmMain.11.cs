using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void pnlObjectEditor_Paint(object sender, PaintEventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void pnlObjectEditor_MouseDown(object sender, MouseEventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void pnlObjectEditor_MouseMove(object sender, MouseEventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void pnlObjectEditor_MouseUp(object sender, MouseEventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void pnlObjectEditor_DragEnter(object sender, DragEventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void pnlObjectEditor_DragDrop(object sender, DragEventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void panel1_Resize(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void hScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menuShowHiddenObjects_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnText_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnMark_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnArrow_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnLine_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnShape_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void btnMask_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menuUndo_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menuRedo_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menu25_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menu50_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menu100_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menu200_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menu400_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menuFitAll_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menuView_DropDownOpened(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void menuSaveAreaCopy_Click(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		private void splitContainer1_DoubleClick(object sender, EventArgs e)
		{
			// TODO: Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming
		}

		MouseHandlerSet GetScrollCanvasMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetMoveSaveAreaMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetCreateFigureMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetCreateTextMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetCreateLineMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetCreateArrowMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetCreateMaskMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetKeepAspectResizeMHS(ObjectHandle.Kind inKind, SizeF inStartFrameSize)
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetResizeMHS(ObjectHandle.Kind inKind)
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetArrowReposMHS(ObjectHandle.Kind inKind)
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetLineReposMHS(ObjectHandle.Kind inKind)
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetSaveAreaResizeMHS(ObjectHandle.Kind inKind)
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetMoveObjectMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}

		MouseHandlerSet GetSelectMHS()
		{
			throw new NotImplementedException("Editor: show, draw, select, move, resize, text, undo, zoom, scroll, trimming");
		}
	}
}
