// Stand-in for Evernote's libraries ENLib (the connection to the Evernote service: account,
// notebooks, new notes) and ENGui (its sign-in window), which are not to be had here, and for the
// Evernote service itself. The service's work is done in a folder of its own:
//   $SATSUMEMO_EVERNOTE_DIR (default: <temp>/satsumemo-evernote)
//     account.xml   <account username= name= token= defaultNotebook=> <notebook guid= name=/>... </account>
//                   (made on first use: one account with a new token and one default notebook;
//                    add <notebook> elements to have more notebooks)
//     notes/<notebook guid>/<note guid>/note.xml   title, created, ENML content, resources
//     notes/<notebook guid>/<note guid>/<attached files>
// The sign-in (Evernote's OAuth pages) is not rebuilt: ENGui.ENAuthForm asks the user to allow the
// account of the folder and hands back its token.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ENLib
{
	public class ENUser
	{
		public string Username { get; set; }
		public string Name { get; set; }
	}

	public class ENConnect
	{
		private readonly string mToken;

		public ENConnect(string inToken)
		{
			mToken = inToken;
		}

		//サービスの場所（スタンドインのフォルダ）
		internal static string ServiceFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("SATSUMEMO_EVERNOTE_DIR");
				if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "satsumemo-evernote");
				return folder;
			}
		}

		//アカウントを読む（無ければ一つ作る）
		internal static XmlDocument LoadAccount()
		{
			string file = Path.Combine(ServiceFolder, "account.xml");
			XmlDocument doc = new XmlDocument();
			if (!File.Exists(file)) {
				Directory.CreateDirectory(ServiceFolder);
				string notebook = Guid.NewGuid().ToString();
				XmlElement account = doc.CreateElement("account");
				account.SetAttribute("username", Environment.UserName);
				account.SetAttribute("name", Environment.UserName);
				account.SetAttribute("token", "S=s1:U=" + Guid.NewGuid().ToString("N"));
				account.SetAttribute("defaultNotebook", notebook);
				XmlElement book = doc.CreateElement("notebook");
				book.SetAttribute("guid", notebook);
				book.SetAttribute("name", Environment.UserName + "'s notebook");
				account.AppendChild(book);
				doc.AppendChild(account);
				doc.Save(file);
			}
			doc.Load(file);
			return doc;
		}

		//APIが使えるか（トークンがありサービスに届く）
		public bool CanUseAPI()
		{
			// Here the service counts as reachable whenever account.xml can be read or made, and
			// LoadAccount returns a document or throws, never null; Evernote's real service is
			// reached over the network.
			return !string.IsNullOrEmpty(mToken) && LoadAccount() != null;
		}

		public bool VerifyUser()
		{
			// A token is accepted only when it equals the token attribute in the local
			// account.xml, whereas Evernote's service checks tokens itself.
			return !string.IsNullOrEmpty(mToken) && LoadAccount().DocumentElement.GetAttribute("token") == mToken;
		}

		public ENUser GetUserInfo()
		{
			if (!VerifyUser()) return null;
			XmlElement account = LoadAccount().DocumentElement;
			return new ENUser { Username = account.GetAttribute("username"), Name = account.GetAttribute("name") };
		}

		//ノートブックの一覧（guid → 名前）と既定のノートブック
		public Dictionary<string, string> GetNoteList(out string outDefaultNotebookGuid)
		{
			outDefaultNotebookGuid = null;
			if (!VerifyUser()) return null;
			XmlElement account = LoadAccount().DocumentElement;
			Dictionary<string, string> books = new Dictionary<string, string>();
			foreach (XmlElement book in account.SelectNodes("notebook")) {
				books[book.GetAttribute("guid")] = book.GetAttribute("name");
			}
			outDefaultNotebookGuid = account.GetAttribute("defaultNotebook");
			return books;
		}

		/// <summary>
		/// ノートを作る。ノートブックが空なら既定のノートブック。本文の後に添付ファイルを表示する。
		/// 作ったノートのguidを返す。
		/// </summary>
		public string CreateNote(string inNotebookGuid, string inTitle, string inText, params string[] inAttachFiles)
		{
			if (!VerifyUser()) throw new UnauthorizedAccessException("Evernote: the token is not accepted");
			XmlElement account = LoadAccount().DocumentElement;
			string notebook = string.IsNullOrEmpty(inNotebookGuid) ? account.GetAttribute("defaultNotebook") : inNotebookGuid;
			if (account.SelectSingleNode("notebook[@guid='" + notebook.Replace("'", "") + "']") == null) {
				throw new ArgumentException("Evernote: no such notebook " + notebook);
			}

			string guid = Guid.NewGuid().ToString();
			string folder = Path.Combine(Path.Combine(Path.Combine(ServiceFolder, "notes"), notebook), guid);
			Directory.CreateDirectory(folder);

			XmlDocument doc = new XmlDocument();
			XmlElement note = doc.CreateElement("note");
			note.SetAttribute("guid", guid);
			note.SetAttribute("notebook", notebook);
			note.SetAttribute("created", DateTime.Now.ToString("s"));
			doc.AppendChild(note);
			note.AppendChild(doc.CreateElement("title")).InnerText = inTitle ?? string.Empty;

			StringBuilder enml = new StringBuilder("<en-note>");
			foreach (string line in (inText ?? string.Empty).Replace("\r\n", "\n").Split('\n')) {
				enml.Append("<div>").Append(SecurityElement.Escape(line)).Append("</div>");
			}
			foreach (string file in inAttachFiles) {
				string name = Path.GetFileName(file);
				File.Copy(file, Path.Combine(folder, name), true);
				string hash;
				using (MD5 md5 = MD5.Create()) hash = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLowerInvariant();
				string mime = GetMime(name);
				enml.AppendFormat("<en-media type=\"{0}\" hash=\"{1}\"/>", mime, hash);
				XmlElement resource = doc.CreateElement("resource");
				resource.SetAttribute("file", name);
				resource.SetAttribute("mime", mime);
				resource.SetAttribute("hash", hash);
				note.AppendChild(resource);
			}
			enml.Append("</en-note>");
			note.AppendChild(doc.CreateElement("content")).InnerText = enml.ToString();
			doc.Save(Path.Combine(folder, "note.xml"));
			return guid;
		}

		private static string GetMime(string inName)
		{
			switch (Path.GetExtension(inName).ToLowerInvariant()) {
				case ".png": return "image/png";
				case ".jpg":
				case ".jpeg": return "image/jpeg";
				case ".gif": return "image/gif";
				default: return "application/octet-stream";
			}
		}
	}
}

namespace ENGui
{
	/// <summary>
	/// サインイン：サービスのアカウントへのアクセスを許可するとそのトークンを返す。
	/// </summary>
	public class ENAuthForm : Form
	{
		public string Token { get; private set; }

		public ENAuthForm(string inConsumerKey)
		{
			XmlElement account = ENLib.ENConnect.LoadAccount().DocumentElement;
			Text = "Evernote";
			ClientSize = new Size(420, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			Controls.Add(new Label {
				Name = "lblMessage",
				Location = new Point(12, 12), Size = new Size(396, 60),
				Text = string.Format("アプリケーション（{0}）に Evernote アカウント {1}（{2}）へのアクセスを許可しますか？",
					inConsumerKey, account.GetAttribute("username"), account.GetAttribute("name"))
			});
			Button allow = new Button { Name = "btnAllow", Text = "許可", Location = new Point(232, 90), Size = new Size(84, 28), DialogResult = DialogResult.OK };
			Button deny = new Button { Name = "btnDeny", Text = "拒否", Location = new Point(324, 90), Size = new Size(84, 28), DialogResult = DialogResult.Cancel };
			allow.Click += (s, e) => Token = account.GetAttribute("token");
			Controls.Add(allow);
			Controls.Add(deny);
			AcceptButton = allow;
			CancelButton = deny;
		}
	}
}
