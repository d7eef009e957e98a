/*
 * After the base encoding dialog finishes, copies the encoded file into the Dropbox folder under
 * the user profile, named from Title. An older file with the same name is overwritten, and a
 * failure shows a message and returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	//動画をエンコードしてDropboxのフォルダに置く
	public class dlgDropbox : dlgEncodeMovie
	{
		public string Title { get; set; }

		public dlgDropbox()
		{
			this.Text = "Dropboxへ送信";
			this.labelCaption.Text = "動画をエンコードしてDropboxのフォルダに置きます";
		}

		//Dropboxクライアントが同期するフォルダ（既定は ~/Dropbox）
		private static string DropboxFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Dropbox"); }
		}

		protected override bool OnEncoded(string inEncodedFile)
		{
			// Characters not allowed in file names are replaced by '_', so "a/b" becomes "a_b";
			// the encoded file's extension is kept.
			string name = string.Join("_", Title.Split(Path.GetInvalidFileNameChars()));
			try
			{
				Directory.CreateDirectory(DropboxFolder);
				File.Copy(inEncodedFile, Path.Combine(DropboxFolder, name + Path.GetExtension(inEncodedFile)), true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Dropboxへの送信に失敗しました\r\n\r\n" + ex.Message, ProductName);
				return false;
			}
			return true;
		}
	}
}
