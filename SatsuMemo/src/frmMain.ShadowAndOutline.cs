/*
 * Draws the colour swatches on the fore and back colour split buttons and handles the shadow and
 * outline toggles, colour dialogs and recent-colour dropdowns of the main form. When objects are
 * selected, a change pushes an undo snapshot, is applied to every selected object and repaints the
 * editor panel; with no selection it is stored in the matching mDefault field instead. Colours
 * chosen from a dialog or a recent-colour dropdown both go through ChangeShadowColor or
 * ChangeOutlineColor, which also update the recent-colour list. The dropdown lists are rebuilt
 * from saved settings strings each time they open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SatsuMemoLib;

namespace SatsuMemo
{
  public partial class frmMain : SatsuMemoLib.frmBase
  {
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only on an explicit Dispose, not from the finalizer path.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Back Color Button
    void DrawForeColorButton(Graphics grp, ToolStripSplitButton button)
    {
      Brush foreBrush = null;
      // NoStyle fills with a solid colour, while Hatch and every other style use a textured
      // pattern from DrawObject.ColorPattern; the using block below disposes either kind of brush.
      switch (CurrentForeStyle)
      {
        case ForeStyle.NoStyle:
          foreBrush = new SolidBrush(button.ForeColor);
          break;
        case ForeStyle.Hatch:
        default:
          foreBrush = new TextureBrush(DrawObject.ColorPattern(CurrentForeStyle, button.ForeColor));
          break;
      }
      using (foreBrush)
      {
        var rect = button.ButtonBounds;
        int size = Math.Min(rect.Width, rect.Height);
        size = (int)(size * 0.6);
        // The swatch is a centred square at 60% of the shorter side, e.g. 30x20 bounds give size
        // 12, and Inflate(-9, -4) shrinks them to 12x12.
        rect.Inflate((size - rect.Width) / 2, (size - rect.Height) / 2);
        grp.FillRectangle(foreBrush, rect);
        grp.DrawRectangle(Pens.Black, rect);
      }
    }
    void DrawBackColorButton(Graphics grp, ToolStripSplitButton button)
    {
      {
        var backColorBounds = button.ButtonBounds;
        int size = Math.Min(backColorBounds.Width, backColorBounds.Height);
        size = (int)(size * 0.6);
        backColorBounds.Inflate((size - backColorBounds.Width) / 2, (size - backColorBounds.Height) / 2);

        // The hatch is painted first so that a translucent back colour shows the pattern through
        // it.
        using (var hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DiagonalCross,
          System.Drawing.Color.DarkGray, System.Drawing.Color.White))
        {
          grp.FillRectangle(hatchBrush, backColorBounds);
        }
        // The alpha comes from the slider's track bar value, so the swatch previews the chosen
        // back-colour transparency.
        using (var brush = new SolidBrush(System.Drawing.Color.FromArgb(this.sliderBackAlpha.TrackBar.Value, button.ForeColor)))
        {
          grp.FillRectangle(brush, backColorBounds);
          grp.DrawRectangle(Pens.Black, backColorBounds);
        }
      }
    }
    #endregion Back Color Button
    #region Shadow
    private void btnShadow_CheckStateChanged(object sender, EventArgs e)
    {
      if (IsControlUpdating(sender))
        return;
      if (sender is System.Windows.Forms.ToolStripButton theButton)
      {
        Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.ShadowButton);
        if (mSelected.Count > 0)
        {
          // The snapshot is taken before any object changes, so one undo restores the whole
          // selection's previous state.
          PushToUndoListAndClearRedoList();
          mSelected.ForEach((obj) => obj.Shadow = theButton.Checked);
          pnlObjectEditor.Invalidate();
        }
        else
        {
          mDefaultShadow = theButton.Checked;
        }
      }
    }
    private void menuShadowColor_Click(object sender, EventArgs e)
    {
      Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.ShadowColorMenu);
      colorDialog1.Color = CurrentShadowColor;
      if (DialogResult.OK == colorDialog1.ShowDialog(this))
      {
        ChangeShadowColor(colorDialog1.Color);
      }
    }
    void ChangeShadowColor(Color color)
    {
      if (mSelected.Count > 0)
      {
        PushToUndoListAndClearRedoList();
        // Picking a shadow colour also turns the shadow on for each selected object; with no
        // selection, only the default colour changes and mDefaultShadow is left as it is.
        mSelected.ForEach((obj) => { obj.ShadowColor = color; obj.Shadow = true; });
        pnlObjectEditor.Invalidate();
      }
      else
      {
        mDefaultShadowColor = color;
      }
      // The recent-colour list is updated whether or not anything is selected.
      UpdateShadowColorLRU(color);
    }
    void ChangeOutlineColor(Color color)
    {
      if (mSelected.Count > 0)
      {
        PushToUndoListAndClearRedoList();
        // As with shadows, choosing an outline colour also switches the outline on for every
        // selected object.
        mSelected.ForEach((obj) => { obj.OutlineColor = color; obj.Outline = true; });
        pnlObjectEditor.Invalidate();
      }
      else
      {
        mDefaultOutlineColor = color;
      }
      UpdateOutlineColorLRU(color);
    }
    private void menuShadowColor_Paint(object sender, PaintEventArgs e)
    {
      DrawColorMenuBlock(e.Graphics, e.ClipRectangle, CurrentShadowColor);
    }

    private static void DrawColorMenuBlock(Graphics grp, Rectangle theRect, Color color)
    {
      using (Brush brush = new SolidBrush(color))
      {
        var rect = theRect;
        // Only the left square of the clip rectangle, with a side equal to its height, is filled
        // and framed.
        rect.Width = rect.Height;
        grp.FillRectangle(brush, rect);
        grp.DrawRectangle(Pens.Black, rect);
      }
    }
    private void btnShadowMenu_DropDownOpening(object sender, EventArgs e)
    {
      // Reading the setting on each opening makes the menu show colours added since it was last
      // opened.
      var colors = StringToColorList(SatsuMemo.Properties.Settings.Default.ShadowColorLRU);
      makeColorLRUMenu(this.btnShadowMenu, colors);
    }

    private void btnShadowMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Items whose Tag is not a Color are ignored here.
      if (e.ClickedItem.Tag is Color color)
      {
        Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.ShadowColorLRU);
        ChangeShadowColor(color);
      }
    }
    #endregion Shadow
    #region Outline
    private void btnOutline_CheckStateChanged(object sender, EventArgs e)
    {
      if (IsControlUpdating(sender))
        return;
      if (sender is System.Windows.Forms.ToolStripButton theButton)
      {
        Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.OutlineButton);
        if (mSelected.Count > 0)
        {
          PushToUndoListAndClearRedoList();
          mSelected.ForEach((obj) => obj.Outline = theButton.Checked);
          pnlObjectEditor.Invalidate();
        }
        else
        {
          mDefaultOutline = theButton.Checked;
        }
      }
    }
    private void btnOutlineMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      if (e.ClickedItem.Tag is Color color)
      {
        Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.OutlineColorLRU);
        ChangeOutlineColor(color);
      }
    }
    private void btnOutlineMenu_DropDownOpening(object sender, EventArgs e)
    {
      var colors = StringToColorList(SatsuMemo.Properties.Settings.Default.OutlineColorLRU);
      makeColorLRUMenu(this.btnOutlineMenu, colors);
    }
    private void menuOutlineColor_Click(object sender, EventArgs e)
    {
      Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.OutlineColorMenu);
      // The dialog opens on the current colour, and cancelling leaves objects, defaults and the
      // recent list unchanged.
      colorDialog1.Color = CurrentOutlineColor;
      if (DialogResult.OK == colorDialog1.ShowDialog(this))
      {
        ChangeOutlineColor(colorDialog1.Color);
      }
    }
    private void menuOutlineColor_Paint(object sender, PaintEventArgs e)
    {
      DrawColorMenuBlock(e.Graphics, e.ClipRectangle, CurrentOutlineColor);
    }
    #endregion Outline
    private void btnOCR_Click(object sender, EventArgs e)
    {
      // The action is logged and OCR runs only when CanExecuteOCR allows it; otherwise the click
      // does nothing.
      if (CanExecuteOCR())
      {
        Common.GAUserAction(sender, Common.ScreenName.MainScreen, Common.FunctionName.OCRButton);
        ExecuteOCR();
      }
    }
  }
}
