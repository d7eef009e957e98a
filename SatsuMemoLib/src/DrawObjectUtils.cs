/*
 * Turns lists of drawing items into XML text and back, computes their combined bounds, and renders
 * them onto a Graphics. DrawAllObjects draws the items whose display time covers the given time.
 * DrawGhostObjects draws the remaining items at half opacity inside a rectangle. In both, image
 * items receive the mask items whose frames overlap theirs. ResetMaskAll and MaskingAll run
 * ClearMaskedImage or Masking on every mask item, and MaskingAll only on masks whose display time
 * covers the current time.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SatsuMemoLib
{
	//描画アイテム群を管理するクラス
	public class DrawObjectUtils
	{
		#region "XML関連処理"
		/// <summary>
		/// One serializer is shared by every call; the extra type list lets it write and read the
		/// listed DrawObject subclasses inside the array.
		/// </summary>
		private static XmlSerializer mObjectSerializer
			= new XmlSerializer(typeof(DrawObject[]),
					new Type[] { typeof(DOMask), typeof(DOArrow), typeof(DOLine), typeof(DOFigure), typeof(DOText), typeof(DOImage) });

		//描画アイテム群を文字列に保存する
		public static string SaveObjectsToString(List<DrawObject> inList)
		{
			XmlSerializer xs = GetObjectSerializer();
			string xml = "";
			using (MemoryStream ms = new MemoryStream()) {
				using (StreamReader sr = new StreamReader(ms, Encoding.UTF8)) {
					using (XmlTextWriter w = new XmlTextWriter(ms, Encoding.UTF8)) {
						// The array is written into the memory stream, which is then rewound so
						// the reader sees it from the start.
						xs.Serialize(w, inList.ToArray());
						ms.Position = 0;
						XmlDocument doc = new XmlDocument();
						// Loading into an XmlDocument and keeping only the root element's OuterXml
						// drops the XML declaration from the returned text.
						doc.LoadXml(sr.ReadToEnd());
						xml = doc.DocumentElement.OuterXml;
					}
				}
			}
			return xml;
		}

		private static XmlSerializer GetObjectSerializer()
		{
			return mObjectSerializer;
		}

		//文字列から描画アイテム群を復旧する
		public static DrawObject[] LoadObjectsFromString(string inString)
		{
			// The empty array is returned unless the delegate below assigns a DrawObject[] to
			// result.
			DrawObject[] result = new DrawObject[0];
			XmlSerializer xs = GetObjectSerializer();
			
			using (StringReader reader = new StringReader(inString))
			{
				Common.IgnoreError(new Common.Action(delegate() {
					object restored = xs.Deserialize(reader);
					if (restored is DrawObject[]) {
						result = (DrawObject[])restored;
					}
				}));
			}
			
			return result;
		}
		#endregion
		
		#region "アイテム群描画"
		//描画項目全体を表示する範囲を取得する
		public static RectangleF GetMinimumBounds(List<DrawObject> inList)
		{
			// The first rectangle is taken as-is because a union with RectangleF.Empty would
			// stretch the bounds to the origin; an empty list returns RectangleF.Empty.
			bool first = true;
			RectangleF bounds = RectangleF.Empty;
			inList.ForEach(delegate(DrawObject obj) {
				RectangleF r = obj.GetDrawBounds();
				if (first) {
					bounds = r;
					first = false;
				}else {
					// For example, (10,10,5,5) united with (20,0,5,5) gives (10,0,15,15).
					bounds = RectangleF.Union(bounds, r);
				}
			});
			return bounds;
		}
		#endregion

		//指定した範囲に表示時間外のオブジェクトを半透明で描画する
		public static void DrawGhostObjects(Graphics inGraphics, List<DrawObject> objList, long inCurrentTime, RectangleF inRect)
		{
			//指定したサイズの画像を作る
			using (Image tImage = new Bitmap((int)inRect.Width, (int)inRect.Height))
			{
				// The bitmap's size comes from inRect truncated to whole pixels, and the
				// translation maps inRect's top-left corner to the bitmap's (0,0).
				using (Graphics tGraphics = Graphics.FromImage(tImage))
				{
					//描画を再開する場所へずらす
					tGraphics.TranslateTransform(-inRect.X, -inRect.Y);

					//アンチエイリアシングモードを設定
					SmoothingMode oldMode =
						tGraphics.SmoothingMode;
					System.Drawing.Text.TextRenderingHint oldHint =
						tGraphics.TextRenderingHint;
					try
					{
						tGraphics.SmoothingMode = SmoothingMode.HighQuality;
						tGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
						objList.ForEach(delegate(DrawObject obj) {
							// This is the inverse of the test in DrawAllObjects, so only items
							// outside their display time are drawn as ghosts.
							if (!obj.IsInDisplayTime(inCurrentTime)) {
								//画像項目は、画像に関連するマスクアイテムを列挙し、それを渡しておく。
								if (obj is DOImage) {
									// Every mask whose Frame intersects the image's Frame is
									// passed along, whatever its own display time.
									List<DOMask> masks = objList.ConvertAll(delegate(DrawObject item) {
									  return item as DOMask;}).FindAll(delegate(DOMask mask)
									{return mask != null && mask.Frame.IntersectsWith((obj as DOImage).Frame);});
									(obj as DOImage).Draw(tGraphics, masks);
								}else {
									obj.Draw(tGraphics);
								}
							}
						});
					}
					finally
					{
						// The finally block restores the previous smoothing and text settings even
						// if an item's Draw throws.
						tGraphics.SmoothingMode = oldMode;
						tGraphics.TextRenderingHint = oldHint;
					}
				}

				//透過率に補正をかける（50%にする）
				ColorMatrix tMatrix =
					new ColorMatrix(new float[][] {new float[] {1, 0, 0, 0, 0},
							new float[] {0, 1, 0, 0, 0},
							new float[] {0, 0, 1, 0, 0},
							new float[] {0, 0, 0, 0.50f, 0},
							new float[] {0, 0, 0, 0, 1}});
				using (ImageAttributes tImgAttr = new ImageAttributes())
				{
					// The matrix scales only the alpha channel by 0.5, so an opaque pixel with
					// alpha 255 is drawn at about 127.
					tImgAttr.SetColorMatrix(tMatrix);
					//補正を行う
					InterpolationMode oldMode = inGraphics.InterpolationMode;
					inGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					// The whole bitmap is stretched into inRect rounded to whole pixels, using
					// bicubic interpolation; the caller's interpolation mode is restored
					// afterwards.
					inGraphics.DrawImage(tImage, Rectangle.Round(inRect),
						0, 0, tImage.Width, tImage.Height, GraphicsUnit.Pixel, tImgAttr);
					inGraphics.InterpolationMode = oldMode;
				}
			}
		}

		//表示時間内の全てのアイテムを描画する
		public static void DrawAllObjects(Graphics grp, List<DrawObject> objList, long inCurrentTime)
		{
			//アンチエイリアシングモードを設定
			SmoothingMode oldMode =
				grp.SmoothingMode;
			System.Drawing.Text.TextRenderingHint oldHint =
				grp.TextRenderingHint;
			try {
				grp.SmoothingMode = SmoothingMode.HighQuality;
				grp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
				objList.ForEach(delegate(DrawObject obj) {
					// Image items are drawn with their overlapping masks; other items are drawn
					// with Draw(grp) alone.
					if (obj.IsInDisplayTime(inCurrentTime)) {
						//画像項目は、画像に関連するマスクアイテムを列挙し、それを渡しておく。
						if (obj is DOImage) {
							List<DOMask> masks = objList.ConvertAll(delegate(DrawObject item) {
							  return item as DOMask;}).FindAll(delegate(DOMask mask)
							{return mask != null && mask.Frame.IntersectsWith((obj as DOImage).Frame);});
							(obj as DOImage).Draw(grp, masks);
						} else {
							obj.Draw(grp);
						}
					}
				});
			} finally {
				grp.SmoothingMode = oldMode;
				grp.TextRenderingHint = oldHint;
			}
		}

		#region "マスクの復旧処理"
		//マスクをすべてクリアする
		public static void ResetMaskAll(List<DrawObject> objList)
		{
			// Only DOMask items are touched; other items are skipped.
			objList.ForEach(delegate(DrawObject item) {
				if (item is DOMask) {
					(item as DOMask).ClearMaskedImage();
				}
			});
		}
		//マスク処理を全て行う
		public static void MaskingAll(Graphics grp, Image inImage, List<DrawObject> objList, long inCurrentTime)
		{
			//マスク
			objList.ForEach(delegate(DrawObject item) {
				// Masks outside their display time are skipped, so their Masking is not called on
				// inImage.
				if (item is DOMask && item.IsInDisplayTime(inCurrentTime)) {
					(item as DOMask).Masking(grp, inImage);
				}
			});
		}
		#endregion
	}
}
