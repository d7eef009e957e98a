/*
 * Unit tests of the Common helpers (fitting sizes, rectangles from two corners, mapping between
 * logical and device coordinates through a Matrix, temporary file names, error suppression) and of
 * frmBase's UI-update marking and appearance event. Each test checks a helper's results against
 * worked values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	public class CommonTests
	{
		[Fact]
		public void InscribedSizeKeepsAspectInsideBounds()
		{
			// The size is scaled to fit the bounds while keeping its aspect: 400x200 into 100x100
			// gives 100x50. Small sizes are scaled up too: 20x10 becomes 300x150.
			Assert.Equal(new Size(100, 50), Common.InscribedSize(new Size(400, 200), new Size(100, 100)));
			Assert.Equal(new Size(50, 100), Common.InscribedSize(new Size(100, 200), new Size(100, 100)));
			Assert.Equal(new Size(300, 150), Common.InscribedSize(new Size(20, 10), new Size(300, 300)));
		}

		[Fact]
		public void RectFromPointNormalisesEitherCornerOrder()
		{
			// Either corner order gives the same rectangle: (10,2) and (1,20) become left 1, top
			// 2, width 9, height 18.
			Assert.Equal(new RectangleF(1, 2, 9, 18), Common.RectFromPoint(new PointF(10, 2), new PointF(1, 20)));
			Assert.Equal(new Rectangle(1, 2, 9, 18), Common.RectFromPoint(new Point(1, 20), new Point(10, 2)));
		}

		[Fact]
		public void LogicalAndDeviceCoordinatesRoundTripThroughMatrix()
		{
			using (Matrix m = new Matrix()) {
				// Scale is added after Translate, so it acts on a point first: device = 2 ×
				// logical + (100,50). (120,70) maps back to (10,10), and (-10,-5) maps to (80,40).
				m.Translate(100, 50);
				m.Scale(2, 2);
				PointF p = Common.ToLogicalPoint(m, new Point(120, 70));
				Assert.Equal(new PointF(10, 10), p);
				RectangleF device = Common.ToDeviceRect(m, new RectangleF(-10, -5, 20, 10));
				Assert.Equal(new RectangleF(80, 40, 40, 20), device);
				Assert.Equal(new RectangleF(-10, -5, 20, 10), Common.ToLogicalRect(m, Rectangle.Round(device)));
			}
		}

		[Fact]
		public void GetValueDefFallsBackToDefault()
		{
			var dict = new Dictionary<string, string> { { "a", "1" } };
			Assert.Equal("1", Common.GetValueDef(dict, "a", "x"));
			Assert.Equal("x", Common.GetValueDef(dict, "b", "x"));
		}

		[Fact]
		public void MakeTemporaryFilenameGivesFreePathInTemporaryFolder()
		{
			// "{0}" in the pattern is filled in to give a name that is not in use. Once the first
			// path exists as a file, the next call must give another one.
			string path = Common.MakeTemporaryFilename("t{0}.txt");
			Assert.False(File.Exists(path));
			Assert.Equal(Common.GetTemporaryFolder(), Path.GetDirectoryName(path));
			File.WriteAllText(path, "x");
			Assert.NotEqual(path, Common.MakeTemporaryFilename("t{0}.txt"));
			Common.FileDelete(path);
			Assert.False(File.Exists(path));
		}

		[Fact]
		public void IgnoreErrorSwallowsException()
		{
			bool ran = false;
			Common.IgnoreError(() => { ran = true; throw new InvalidOperationException(); });
			Assert.True(ran);
		}
	}

	public class FormBaseTests
	{
		/// <summary>
		/// Subclassing exposes frmBase's protected UpdateUIState and IsControlUpdating to the
		/// tests.
		/// </summary>
		private class TestForm : frmBase
		{
			public bool InsideUpdate;
			public void Run(object control) { UpdateUIState(control, () => InsideUpdate = IsControlUpdating(control)); }
			public bool Updating(object control) { return IsControlUpdating(control); }
		}

		[Fact]
		public void UpdateUIStateMarksControlOnlyInsideAction()
		{
			using (var form = new TestForm()) {
				object control = new object();
				// The control counts as updating only while the action runs; once UpdateUIState
				// returns, it no longer does.
				form.Run(control);
				Assert.True(form.InsideUpdate);
				Assert.False(form.Updating(control));
			}
		}

		[Fact]
		public void ChangingClientColorRaisesAppearanceChanged()
		{
			using (var form = new frmBase()) {
				int raised = 0;
				form.AppearanceChanged += (s, e) => raised++;
				// A single colour change must raise AppearanceChanged exactly once.
				form.ClientColor1 = Color.Red;
				Assert.Equal(1, raised);
			}
		}
	}
}
