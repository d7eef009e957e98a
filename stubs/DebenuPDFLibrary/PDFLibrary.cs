// Stand-in for the Debenu Quick PDF Library 10.16 (DLL edition), a commercial library that is
// not to be had here. Only the members SatsuMemo calls (frmMain.OutputAndPDF.cs: export of
// captures to a PDF, import of a PDF's pages as captures), written from those callers: pages are
// written through PDFsharp 6.2.4, and rendered to PNG through Debian's pdftoppm (poppler-utils).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1016
{
	public class PDFLibrary
	{
		private PdfDocument mDocument = new PdfDocument();
		private string mLoadedFile;

		//画像ファイルを1ページとして足す。ページは画像の大きさ（96dpi）
		public void AddImagePage(string inImageFile)
		{
			using (XImage image = XImage.FromFile(inImageFile)) {
				PdfPage page = mDocument.AddPage();
				page.Width = XUnit.FromPoint(image.PixelWidth * 72.0 / 96);
				page.Height = XUnit.FromPoint(image.PixelHeight * 72.0 / 96);
				using (XGraphics g = XGraphics.FromPdfPage(page)) {
					g.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
				}
			}
		}

		public void SaveToFile(string inPath)
		{
			mDocument.Save(inPath);
		}

		public void LoadFromFile(string inPath)
		{
			mDocument = PdfReader.Open(inPath, PdfDocumentOpenMode.Import);
			mLoadedFile = inPath;
		}

		public int PageCount()
		{
			return mDocument.PageCount;
		}

		//読み込んだPDFの inPage ページ（1から）を inDpi で PNG ファイル（拡張子 .png）にする
		public void RenderPageToFile(int inPage, int inDpi, string inPngFile)
		{
			string prefix = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(inPngFile)), Path.GetFileNameWithoutExtension(inPngFile));
			ProcessStartInfo info = new ProcessStartInfo("pdftoppm", string.Format("-png -r {0} -f {1} -l {1} -singlefile \"{2}\" \"{3}\"", inDpi, inPage, mLoadedFile, prefix));
			info.UseShellExecute = false;
			info.RedirectStandardError = true;
			using (Process p = Process.Start(info)) {
				string error = p.StandardError.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0) throw new IOException("pdftoppm: " + error);
			}
		}
	}
}
