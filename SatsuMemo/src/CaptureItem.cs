/*
 * Models one capture as a folder on disk and derives everything from its files: the PNG named
 * after the folder, info.xml with metadata, shapes, clip area and flags, movie frames, and object
 * images. The constructor and ReleaseCache load info.xml into the properties, and only SaveInfo
 * writes them back. Images are loaded on first use and cached: Image from the file, ComposedImage
 * rebuilt when shapes, clip area or monochrome change, and Thumbnail copied from it. Stills and
 * movie frames are both drawn with the shape origin at the image centre.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// キャプチャ項目。一つのキャプチャは保存フォルダ内の一つのフォルダで、そのパスがIDになる。
	/// フォルダには画像（フォルダ名.png）、情報ファイル（info.xml）、図形の画像（objects\）、
	/// 動画のフレーム（movie\ 時刻ミリ秒.png）と音声（sound.wav）が入る。
	/// </summary>
	public class CaptureItem
	{
		public static class InfoKey
		{
			public const string Title = "Title";
			public const string Application = "Application";
			public const string Date = "Date";
			public const string UserMemo = "UserMemo";
			public const string Width = "Width";
			public const string Height = "Height";
			public const string TextCapture = "TextCapture";
			public const string URL = "URL";
			public const string TextOCR = "TextOCR";
		}

		public static class SortKey
		{
			public const string Modified = "Modified";
		}

		public const string DateFormat = "yyyy/MM/dd HH:mm:ss";
		private const string cInfoFile = "info.xml";
		private const string cMovieFolder = "movie";
		private const string cEncodedName = "encoded";

		/// <summary>
		/// Cached bitmaps owned by this item; ReleaseCache and ClearThumbnail dispose them.
		/// </summary>
		private Image mImage;
		private Image mThumbnail;

		public CaptureItem(string inFolder)
		{
			Folder = inFolder;
			LoadInfo();
		}

		public string Folder { get; private set; }
		public IDictionary<string, string> Info { get; private set; }
		public XmlElement Shapes { get; set; }
		public Rectangle ClipArea { get; set; }
		public bool Locked { get; set; }
		public bool Monochrome { get; set; }
		public int FrameStart { get; set; }
		public int FrameEnd { get; set; }

		public string ImageFileName
		{
			// The image is named after the folder itself; folder C:\caps\A gives C:\caps\A\A.png.
			get { return Path.Combine(Folder, Path.GetFileName(Folder) + ".png"); }
		}

		public string Title
		{
			// Falls back to the folder name when no Title is stored.
			get { return Common.GetValueDef(Info, InfoKey.Title, Path.GetFileName(Folder)); }
		}

		public Image Image
		{
			get {
				if (mImage == null) mImage = LoadImageFile(ImageFileName);
				return mImage;
			}
		}

		public Image Thumbnail
		{
			get {
				// The thumbnail is a separate copy of ComposedImage, so clearing the composed
				// cache does not dispose it.
				if (mThumbnail == null && File.Exists(ImageFileName)) mThumbnail = new Bitmap(ComposedImage);
				return mThumbnail;
			}
			set {
				// The setter disposes the old thumbnail unless the same object is assigned again;
				// assigning null just drops it.
				if (mThumbnail != null && mThumbnail != value) mThumbnail.Dispose();
				mThumbnail = value;
			}
		}

		public DateTime LastModified
		{
			get {
				string info = Path.Combine(Folder, cInfoFile);
				// SaveInfo rewrites info.xml, so its write time follows edits; without the file,
				// the folder's time is used.
				return File.Exists(info) ? File.GetLastWriteTime(info) : Directory.GetLastWriteTime(Folder);
			}
		}

		public long UsedSize
		{
			// Counts every file under the folder, including frames, audio and encoded output.
			get { return Directory.GetFiles(Folder, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length); }
		}

		#region 動画
		public string[] MovieFiles
		{
			get {
				string folder = Path.Combine(Folder, cMovieFolder);
				if (!Directory.Exists(folder)) return new string[0];
				// Frames are ordered by their numeric time, not by name, so 1000.png comes after
				// 999.png.
				return Directory.GetFiles(folder, "*.png").OrderBy(f => GetTimeFromFrameFile(f)).ToArray();
			}
		}

		public string AudioFilename
		{
			get { return Path.Combine(Folder, "sound.wav"); }
		}

		public bool IsMovie()
		{
			return MovieFiles.Length > 0;
		}

		//フレームのファイル名は撮影開始からの時刻（ミリ秒）
		public static long GetTimeFromFrameFile(string inFile)
		{
			// long.Parse throws FormatException for a name that is not a plain integer.
			return long.Parse(Path.GetFileNameWithoutExtension(inFile), CultureInfo.InvariantCulture);
		}

		//エンコードした動画はフォルダ内の encoded.(拡張子)。まだ無ければ mp4 の名前を返す
		public string EncodedFilename
		{
			get {
				string[] files = Directory.GetFiles(Folder, cEncodedName + ".*");
				// With several encoded.* files, the first one returned is used; the .mp4 path may
				// not exist yet.
				return files.Length > 0 ? files[0] : Path.Combine(Folder, cEncodedName + ".mp4");
			}
		}

		public void DeleteEncodedFile()
		{
			foreach (string file in Directory.GetFiles(Folder, cEncodedName + ".*")) {
				Common.FileDelete(file);
			}
		}

		//図形（マスクを含む）、白黒、保存範囲のどれかがあればフレームを合成する
		public bool NeedComposeImage()
		{
			// ClipArea is compared with Rectangle.Empty, so a clip of 0,0,0,0 means no clip.
			return LoadObjects().Count > 0 || Monochrome || ClipArea != Rectangle.Empty;
		}

		private List<DrawObject> LoadObjects()
		{
			List<DrawObject> objects = new List<DrawObject>();
			// Each call parses the shape XML again and reloads the object images from disk.
			if (!Common.IsEmptyString(Shapes.InnerXml)) {
				objects.AddRange(DrawObjectUtils.LoadObjectsFromString(Shapes.InnerXml));
				LoadAllObjectImage(objects.ToArray());
			}
			return objects;
		}

		//フレームに、その時刻に表示する図形を出力と同じく合成する
		public Image CreateComposedFrame(string inFile, long inTime)
		{
			// The frame bitmap is disposed after composing; the caller owns the returned image.
			using (Image frame = LoadImageFile(inFile)) {
				return Compose(frame, inTime);
			}
		}

		/// <summary>
		/// 画像に inTime に表示する図形とマスクを描き、保存範囲で切り取り、白黒なら白黒にする。
		/// 図形の座標は画像の中心が原点。
		/// </summary>
		internal Image Compose(Image inImage, long inTime)
		{
			List<DrawObject> objects = LoadObjects();
			// Without a clip area, the output has exactly the frame's size around the origin; a
			// 640x480 frame gives (-320,-240,640,480).
			RectangleF area = new RectangleF(-inImage.Width / 2f, -inImage.Height / 2f, inImage.Width, inImage.Height);
			if (ClipArea != Rectangle.Empty) area = ClipArea;

			Bitmap composed = new Bitmap((int)area.Width, (int)area.Height);
			using (Graphics g = Graphics.FromImage(composed)) {
				// Shifting by -X and -Y maps the area's top-left corner to pixel 0,0 of the
				// result.
				g.TranslateTransform(-area.X, -area.Y);
				g.DrawImage(inImage, -inImage.Width / 2f, -inImage.Height / 2f, inImage.Width, inImage.Height);
				// Masks are drawn before shapes, the same order as in ComposeImage.
				DrawObjectUtils.MaskingAll(g, inImage, objects, inTime);
				DrawObjectUtils.DrawAllObjects(g, objects, inTime);
			}
			// Here the grey conversion covers the whole composed frame, shapes included, whereas
			// ComposeImage converts only the background.
			if (!Monochrome) return composed;

			using (composed) {
				return MakeMonochrome(composed);
			}
		}
		#endregion

		#region 出力
		private Image mComposedImage;
		//合成画像を作ったときの図形、出力範囲、モノクロ（変わったら作り直す）
		private string mComposedKey;

		//エディタで描かれるとおりの画像（背景、マスク、図形）を出力範囲で切り抜いたもの
		public Image ComposedImage
		{
			get {
				// The key joins the shapes XML, the rectangle's text and the flag; a change in any
				// of them rebuilds the image on the next read.
				string key = Shapes.OuterXml + ClipArea + Monochrome;
				if (mComposedImage != null && mComposedKey != key) ClearComposedImage();
				if (mComposedImage == null) {
					// The still image is composed at time 0.
					mComposedImage = ComposeImage(Image, 0);
					mComposedKey = key;
				}
				return mComposedImage;
			}
		}

		public void ClearComposedImage()
		{
			if (mComposedImage != null) mComposedImage.Dispose();
			mComposedImage = null;
		}

		//背景（中心が原点）にマスクと inTime に表示する図形を描き、出力範囲で切り抜く
		internal Image ComposeImage(Image inBackground, long inTime)
		{
			List<DrawObject> objects = LoadObjects();
			//出力範囲が空なら画像と全ての図形を含む範囲（frmMain.GetClipArea と同じ）
			RectangleF area = ClipArea;
			RectangleF imageArea = new RectangleF(-inBackground.Width / 2f, -inBackground.Height / 2f, inBackground.Width, inBackground.Height);
			if (area.IsEmpty) {
				// The area grows to hold shapes beyond the image: a 100x100 image (-50 to 50) with
				// a shape reaching x=80 gives an area 130 wide.
				area = objects.Count > 0 ? RectangleF.Union(imageArea, DrawObjectUtils.GetMinimumBounds(objects)) : imageArea;
			}
			// Size.Ceiling rounds fractional sizes up so that edges are not cut off.
			Size size = Size.Ceiling(area.Size);
			Bitmap result = new Bitmap(size.Width, size.Height);
			// The background is always a new bitmap, so the caller's image is left undisposed.
			using (Image background = Monochrome ? MakeMonochrome(inBackground) : new Bitmap(inBackground))
			using (Graphics g = Graphics.FromImage(result)) {
				// White fills the parts of the area outside the image.
				g.Clear(Color.White);
				g.TranslateTransform(-area.X, -area.Y);
				g.DrawImage(background, imageArea);
				DrawObjectUtils.MaskingAll(g, background, objects, inTime);
				DrawObjectUtils.DrawAllObjects(g, objects, inTime);
			}
			return result;
		}

		//背景のモノクロ（グレー）化
		internal static Image MakeMonochrome(Image inImage)
		{
			// Each colour channel becomes 0.299 R + 0.587 G + 0.114 B while alpha passes through;
			// pure red (255,0,0) becomes about (76,76,76).
			ColorMatrix gray = new ColorMatrix(new float[][] {
				new float[] {0.299f, 0.299f, 0.299f, 0, 0},
				new float[] {0.587f, 0.587f, 0.587f, 0, 0},
				new float[] {0.114f, 0.114f, 0.114f, 0, 0},
				new float[] {0, 0, 0, 1, 0},
				new float[] {0, 0, 0, 0, 1}});
			Bitmap result = new Bitmap(inImage.Width, inImage.Height);
			using (Graphics g = Graphics.FromImage(result))
			using (ImageAttributes attr = new ImageAttributes()) {
				attr.SetColorMatrix(gray);
				g.DrawImage(inImage, new Rectangle(0, 0, inImage.Width, inImage.Height), 0, 0, inImage.Width, inImage.Height, GraphicsUnit.Pixel, attr);
			}
			return result;
		}

		/// <summary>
		/// 合成画像を一時フォルダの新しいファイルに書き、そのパスを返す。
		/// 名前は出力ファイル名の設定（0 自動採番, 1 タイトル）か inFilename（拡張子なし）、
		/// 形式は出力ファイル形式の設定（0 PNG/JPEGの小さい方, 1 PNG, 2 JPEG）に従う。
		/// </summary>
		public string CreateImageFileForOutput(string inFilename = null)
		{
			byte[] data = null;
			string ext = null;
			int type = Properties.Settings.Default.OutputImageType;
			// Type 2 skips PNG and type 1 skips JPEG; type 0 encodes both and keeps the smaller,
			// so a 300 KB PNG loses to a 120 KB JPEG.
			if (type != 2) {
				data = EncodeImage(ComposedImage, ImageFormat.Png);
				ext = ".png";
			}
			if (type != 1) {
				byte[] jpeg = EncodeImage(ComposedImage, ImageFormat.Jpeg);
				// A null data means PNG was skipped, so JPEG is taken without comparing.
				if (data == null || jpeg.Length < data.Length) {
					data = jpeg;
					ext = ".jpg";
				}
			}
			string name = inFilename;
			if (name == null) {
				// Automatic names use the current time down to hundredths of a second.
				name = Properties.Settings.Default.OutputFilenameType == 1 ? Title : DateTime.Now.ToString("yyyyMMddHHmmssff");
			}
			// Characters not allowed in file names, such as a / in a title, become _.
			foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
			string folder = Common.GetTemporaryFolder();
			string path = Path.Combine(folder, name + ext);
			// An existing name gets a suffix: name.png, then name_1.png, name_2.png and so on.
			for (int i = 1; File.Exists(path); i++) {
				path = Path.Combine(folder, name + "_" + i + ext);
			}
			File.WriteAllBytes(path, data);
			return path;
		}

		private static byte[] EncodeImage(Image inImage, ImageFormat inFormat)
		{
			using (MemoryStream ms = new MemoryStream()) {
				inImage.Save(ms, inFormat);
				return ms.ToArray();
			}
		}
		#endregion

		#region 図形の画像
		//図形の画像は objects\<ID>.png に置く
		private const string cObjectFolder = "objects";

		private string GetObjectImageFile(string inImageId)
		{
			return Path.Combine(Folder, cObjectFolder, inImageId + ".png");
		}

		public string AddObjectImage(Image inImage)
		{
			// A GUID without hyphens serves as both the image ID and the file name under objects\.
			string id = Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(Path.Combine(Folder, cObjectFolder));
			inImage.Save(GetObjectImageFile(id), ImageFormat.Png);
			return id;
		}

		public string AddObjectImageFile(string inFile)
		{
			using (Image image = LoadImageFile(inFile)) {
				return AddObjectImage(image);
			}
		}

		public Image LoadObjectImage(string inImageId)
		{
			string path = GetObjectImageFile(inImageId);
			return File.Exists(path) ? LoadImageFile(path) : null;
		}

		public void LoadAllObjectImage(DrawObject[] inObjects)
		{
			LoadAllObjectImage(inObjects, this);
		}

		//他のキャプチャから貼り付けた図形の画像は、このキャプチャにも写しておく
		public void LoadAllObjectImage(DrawObject[] inObjects, CaptureItem inSource)
		{
			foreach (DOImage obj in inObjects.OfType<DOImage>()) {
				string source = inSource.GetObjectImageFile(obj.ImageId);
				// A copy is made only when this capture lacks the file and the source has it, so
				// existing files are not overwritten.
				if (!File.Exists(GetObjectImageFile(obj.ImageId)) && File.Exists(source)) {
					Directory.CreateDirectory(Path.Combine(Folder, cObjectFolder));
					File.Copy(source, GetObjectImageFile(obj.ImageId));
				}
				// SetImage gets null when neither capture has the file.
				obj.SetImage(LoadObjectImage(obj.ImageId));
			}
		}
		#endregion

		public void ClearThumbnail()
		{
			Thumbnail = null;
		}

		//キャッシュした画像を捨て、情報を読み直す
		public void ReleaseCache()
		{
			if (mImage != null) mImage.Dispose();
			mImage = null;
			ClearThumbnail();
			ClearComposedImage();
			LoadInfo();
		}

		#region 保存と読込
		private void LoadInfo()
		{
			// Everything is reset first, so a capture without info.xml keeps these defaults.
			Info = new Dictionary<string, string>();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<shapes/>");
			Shapes = doc.DocumentElement;
			ClipArea = Rectangle.Empty;
			Locked = Monochrome = false;
			FrameStart = FrameEnd = 0;

			string path = Path.Combine(Folder, cInfoFile);
			if (!File.Exists(path)) return;
			XmlDocument info = new XmlDocument();
			info.Load(path);
			XmlElement root = info.DocumentElement;
			foreach (XmlElement item in root.SelectNodes("info/item")) {
				Info[item.GetAttribute("key")] = item.InnerText;
			}
			XmlElement shapes = (XmlElement)root.SelectSingleNode("shapes");
			// The shapes element is imported into this object's own document so that it outlives
			// the loaded file's document.
			if (shapes != null) Shapes = (XmlElement)doc.ImportNode(shapes, true);
			// clipArea holds x,y,width,height; any other number of parts leaves the clip empty,
			// and non-numeric parts throw from int.Parse.
			string[] clip = (GetText(root, "clipArea") ?? "").Split(',');
			if (clip.Length == 4) {
				ClipArea = new Rectangle(int.Parse(clip[0]), int.Parse(clip[1]), int.Parse(clip[2]), int.Parse(clip[3]));
			}
			Locked = GetText(root, "locked") == "true";
			Monochrome = GetText(root, "monochrome") == "true";
			// Missing frame elements read as 0.
			FrameStart = int.Parse(GetText(root, "frameStart") ?? "0");
			FrameEnd = int.Parse(GetText(root, "frameEnd") ?? "0");
		}

		private static string GetText(XmlElement inRoot, string inName)
		{
			XmlNode node = inRoot.SelectSingleNode(inName);
			return node == null ? null : node.InnerText;
		}

		//Info, Shapes, ClipArea などを情報ファイルに保存する
		public void SaveInfo()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("capture");
			doc.AppendChild(root);
			XmlElement info = doc.CreateElement("info");
			root.AppendChild(info);
			foreach (KeyValuePair<string, string> pair in Info) {
				XmlElement item = doc.CreateElement("item");
				item.SetAttribute("key", pair.Key);
				// Null values are saved as empty text, so they load back as empty strings.
				item.InnerText = pair.Value ?? "";
				info.AppendChild(item);
			}
			root.AppendChild(doc.ImportNode(Shapes, true));
			// The clip is always written, so an empty clip is stored as 0,0,0,0 and loads back as
			// Rectangle.Empty.
			AddText(root, "clipArea", string.Format("{0},{1},{2},{3}", ClipArea.X, ClipArea.Y, ClipArea.Width, ClipArea.Height));
			AddText(root, "locked", Locked ? "true" : "false");
			AddText(root, "monochrome", Monochrome ? "true" : "false");
			AddText(root, "frameStart", FrameStart.ToString());
			AddText(root, "frameEnd", FrameEnd.ToString());
			doc.Save(Path.Combine(Folder, cInfoFile));
		}

		private static void AddText(XmlElement inRoot, string inName, string inText)
		{
			XmlElement e = inRoot.OwnerDocument.CreateElement(inName);
			e.InnerText = inText;
			inRoot.AppendChild(e);
		}

		//ファイルをロックしないように画像を読み込む
		public static Image LoadImageFile(string inPath)
		{
			// Image.FromStream needs its stream for as long as the image lives, so the image is
			// copied into a new Bitmap before both are disposed.
			using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(inPath)))
			using (Image image = Image.FromStream(ms)) {
				return new Bitmap(image);
			}
		}

		/// <summary>
		/// 保存フォルダに新しいキャプチャを作る。
		/// 日時、幅、高さは与えられなければ設定する。
		/// </summary>
		public static CaptureItem CreateNew(string inRootFolder, Image inImage, IDictionary<string, string> inInfo)
		{
			// Folder names are timestamps to the millisecond, and a clash gets _1, _2 and so on.
			string name = DateTime.Now.ToString("yyyyMMddHHmmssfff");
			string folder = Path.Combine(inRootFolder, name);
			for (int i = 1; Directory.Exists(folder); i++) {
				folder = Path.Combine(inRootFolder, name + "_" + i);
			}
			Directory.CreateDirectory(folder);
			// The image is saved under the folder's final name, matching ImageFileName.
			inImage.Save(Path.Combine(folder, Path.GetFileName(folder) + ".png"), ImageFormat.Png);
			CaptureItem item = new CaptureItem(folder);
			if (inInfo != null) {
				foreach (KeyValuePair<string, string> pair in inInfo) item.Info[pair.Key] = pair.Value;
			}
			// A Date supplied by the caller is kept, but Width and Height are always taken from
			// the image.
			if (!item.Info.ContainsKey(InfoKey.Date)) item.Info[InfoKey.Date] = DateTime.Now.ToString(DateFormat);
			item.Info[InfoKey.Width] = inImage.Width.ToString();
			item.Info[InfoKey.Height] = inImage.Height.ToString();
			item.SaveInfo();
			return item;
		}
		#endregion
	}
}
