// WebStandIn: the stand-in web server for the web services SatsuMemo reaches that are not on this
// machine (one program for all of them, listening on 127.0.0.1 only):
//  - the vendor's update-check / licence server
//    (http://www.vendor.example/satsumemo/updatecheck_pro2/updatecheck.cgi?os=..&key=..),
//  - TwitPic's upload (http://api.twitpic.com/2/upload.xml),
//  - Twitter's API (PIN sign-in, account/verify_credentials, statuses/update),
//  - the SMA.com smartphone app's photo server.
// Mono's HttpWebRequest sends every http:// request through the proxy named in http_proxy; with
// http_proxy=http://127.0.0.1:PORT/ this server gets the absolute URL the program writes out and
// answers it by its path (the host is not looked at). Twitter's and SMA.com's addresses are settings
// of the program: http://127.0.0.1:PORT/ and http://127.0.0.1:PORT/smacom/ for this server.
//
// Start: mono WebStandIn.exe [--port 8080] [--data DIR] [--latest-version 1.0.0.0]
//          [--latest-date 2026/12/14] [--latest-url URL] [--screen-name NAME]
//          [--smacom-folder DIR] [--smacom-password P]
// --port 0 takes a free port. The first line written is "listening on http://127.0.0.1:PORT/",
// then one line a request. --data (default TEMP/WebStandIn) keeps twitpic/ (each uploaded image),
// tweets/ (each tweet, a UTF-8 text file) and tokens.txt (the access tokens given out).
//
// Answers:
//  GET  /satsumemo/updatecheck_pro2/updatecheck.cgi?os=OS&key=KEY
//       empty key: the lines "version=V", "date=D", "url=U" from the start options;
//       any other key: "Invalid_License_Key" (a licence server's stand-in accepts no key).
//  POST /oauth/request_token           -> oauth_token=T&oauth_token_secret=S&oauth_callback_confirmed=true
//  GET  /oauth/authorize?oauth_token=T -> an HTML page showing a PIN
//  POST /oauth/access_token  (oauth_token = a request token given out here, oauth_verifier = any PIN,
//       in the Authorization header or the form) -> oauth_token=..&oauth_token_secret=..&user_id=..&screen_name=..
//  GET  /1.1/account/verify_credentials.json   (Authorization: OAuth .. oauth_token="T" ..)
//       -> {"id":..,"screen_name":..,"profile_image_url":..}; 401 for a token not given out here
//  POST /1.1/statuses/update.json  status=TEXT  -> keeps the tweet; {"id":..,"text":..,"user":{..}}
//  POST /2/upload.xml  multipart key, message, media; X-Verify-Credentials-Authorization holding a
//       token given out here -> keeps the image; TwitPic's XML <image><id/><text/><url/>..</image>
//  SMA.com, the password in every request; a wrong one gets 403 and nothing else:
//  GET  /smacom/list?password=P&page=N&count=C  (page from 1, count 5 unless given)
//       -> text/plain UTF-8: the first line the number of all photos, then the file names of that
//          page, newest first (by the file's time, then by name)
//  GET  /smacom/photo?password=P&name=NAME            -> the photo's bytes
//  GET  /smacom/thumbnail?password=P&name=NAME&size=S -> a JPEG fitting S x S (96 unless given)
//       a name that is not a photo of the folder gets 404.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace WebStandIn
{
	class Request
	{
		public string Method;
		public string Path;
		public NameValueCollection Query;
		public NameValueCollection Form = new NameValueCollection();
		public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public byte[] Body = new byte[0];

		public string Header(string name)
		{
			string value;
			return Headers.TryGetValue(name, out value) ? value : null;
		}
	}

	class Response
	{
		public int Status;
		public string ContentType;
		public byte[] Body;

		public Response(int status, string contentType, byte[] body)
		{
			Status = status;
			ContentType = contentType;
			Body = body;
		}

		public static Response Text(int status, string text, string contentType = "text/plain; charset=utf-8")
		{
			return new Response(status, contentType, Encoding.UTF8.GetBytes(text));
		}
	}

	static class Program
	{
		static readonly Dictionary<string, string> Options = new Dictionary<string, string>();
		static readonly Dictionary<string, string> PhotoTypes = new Dictionary<string, string> {
			{ ".jpg", "image/jpeg" }, { ".jpeg", "image/jpeg" }, { ".png", "image/png" }, { ".gif", "image/gif" }, { ".bmp", "image/bmp" } };
		static readonly object Lock = new object();
		static readonly HashSet<string> RequestTokens = new HashSet<string>();
		static string DataDir;
		static long LastId;

		static void Main(string[] args)
		{
			for (int i = 0; i + 1 < args.Length; i += 2)
				Options[args[i].TrimStart('-')] = args[i + 1];
			DataDir = Option("data", Path.Combine(Path.GetTempPath(), "WebStandIn"));
			Directory.CreateDirectory(Path.Combine(DataDir, "twitpic"));
			Directory.CreateDirectory(Path.Combine(DataDir, "tweets"));

			var listener = new TcpListener(IPAddress.Loopback, int.Parse(Option("port", "8080")));
			listener.Start();
			Console.WriteLine("listening on http://127.0.0.1:{0}/", ((IPEndPoint)listener.LocalEndpoint).Port);
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				ThreadPool.QueueUserWorkItem(_ => Serve(client));
			}
		}

		static string Option(string name, string def)
		{
			string value;
			return Options.TryGetValue(name, out value) ? value : def;
		}

		static void Serve(TcpClient client)
		{
			try {
				using (client)
				using (NetworkStream stream = client.GetStream()) {
					Request req = ReadRequest(stream);
					Response res;
					try {
						res = Handle(req);
					} catch (Exception ex) {
						res = Response.Text(500, ex.ToString());
					}
					Console.WriteLine("{0} {1} -> {2}", req.Method, req.Path, res.Status);
					string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
						res.Status, ((HttpStatusCode)res.Status).ToString(), res.ContentType, res.Body.Length);
					byte[] headBytes = Encoding.ASCII.GetBytes(head);
					stream.Write(headBytes, 0, headBytes.Length);
					stream.Write(res.Body, 0, res.Body.Length);
				}
			} catch (IOException) {
				// the client went away
			}
		}

		static Request ReadRequest(NetworkStream stream)
		{
			var head = new List<byte>();
			while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n') {
				int b = stream.ReadByte();
				if (b < 0)
					throw new IOException("closed before the request's end");
				head.Add((byte)b);
			}
			string[] lines = Encoding.UTF8.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			string[] first = lines[0].Split(' ');
			var req = new Request { Method = first[0] };
			for (int i = 1; i < lines.Length; i++) {
				int colon = lines[i].IndexOf(':');
				req.Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
			}

			// Through the proxy the target is the absolute URL; only its path and query are used.
			string target = first[1];
			if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase)) {
				int slash = target.IndexOf('/', "http://".Length);
				target = slash < 0 ? "/" : target.Substring(slash);
			}
			int question = target.IndexOf('?');
			req.Path = question < 0 ? target : target.Substring(0, question);
			req.Query = HttpUtility.ParseQueryString(question < 0 ? "" : target.Substring(question + 1));

			string length = req.Header("Content-Length");
			if (length != null) {
				if ((req.Header("Expect") ?? "").Equals("100-continue", StringComparison.OrdinalIgnoreCase)) {
					byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
					stream.Write(cont, 0, cont.Length);
				}
				req.Body = new byte[int.Parse(length)];
				for (int read = 0; read < req.Body.Length; ) {
					int n = stream.Read(req.Body, read, req.Body.Length - read);
					if (n <= 0)
						throw new IOException("closed before the body's end");
					read += n;
				}
			}
			if ((req.Header("Content-Type") ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
				req.Form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(req.Body));
			return req;
		}

		static Response Handle(Request req)
		{
			switch (req.Path) {
			case "/satsumemo/updatecheck_pro2/updatecheck.cgi":
				if (!string.IsNullOrEmpty(req.Query["key"]))
					return Response.Text(200, "Invalid_License_Key\n");
				return Response.Text(200, string.Format("version={0}\ndate={1}\nurl={2}\n",
					Option("latest-version", "1.0.0.0"), Option("latest-date", DateTime.Today.ToString("yyyy/MM/dd")),
					Option("latest-url", "http://www.vendor.example/satsumemo/")));
			case "/oauth/request_token":
				return RequestToken();
			case "/oauth/authorize":
				return Authorize(req);
			case "/oauth/access_token":
				return AccessToken(req);
			case "/1.1/account/verify_credentials.json":
				return VerifyCredentials(req);
			case "/1.1/statuses/update.json":
				return UpdateStatus(req);
			case "/2/upload.xml":
				return UploadToTwitPic(req);
			case "/smacom/list":
			case "/smacom/photo":
			case "/smacom/thumbnail":
				return SMACom(req);
			}
			return Response.Text(404, "not found: " + req.Path);
		}

		#region Twitter
		static Response RequestToken()
		{
			string token = Guid.NewGuid().ToString("N");
			lock (Lock)
				RequestTokens.Add(token);
			return Response.Text(200, string.Format("oauth_token={0}&oauth_token_secret={1}&oauth_callback_confirmed=true",
				token, Guid.NewGuid().ToString("N")), "application/x-www-form-urlencoded");
		}

		static Response Authorize(Request req)
		{
			lock (Lock)
				if (!RequestTokens.Contains(req.Query["oauth_token"] ?? ""))
					return Response.Text(401, "unknown request token");
			// Any PIN is taken at access_token; this one is only shown as Twitter's page shows one.
			string pin = new Random().Next(1000000, 10000000).ToString();
			return Response.Text(200, "<html><head><meta charset=\"utf-8\"><title>Twitter sign-in (stand-in)</title></head><body>" +
				"<p>Stand-in for Twitter's sign-in. Signed in as @" + HttpUtility.HtmlEncode(ScreenName()) + ". Enter this PIN in the application:</p>" +
				"<p><code id=\"oauth_pin\">" + pin + "</code></p></body></html>", "text/html; charset=utf-8");
		}

		static Response AccessToken(Request req)
		{
			string requestToken = OAuthParam(req, "oauth_token");
			lock (Lock) {
				if (string.IsNullOrEmpty(OAuthParam(req, "oauth_verifier")) || !RequestTokens.Remove(requestToken ?? ""))
					return Response.Text(401, "Invalid request token.");
				string token = "1-" + Guid.NewGuid().ToString("N");
				string secret = Guid.NewGuid().ToString("N");
				File.AppendAllText(Path.Combine(DataDir, "tokens.txt"), token + "\t" + secret + "\n");
				return Response.Text(200, string.Format("oauth_token={0}&oauth_token_secret={1}&user_id=1&screen_name={2}",
					token, secret, Uri.EscapeDataString(ScreenName())), "application/x-www-form-urlencoded");
			}
		}

		static Response VerifyCredentials(Request req)
		{
			if (!IsAccessToken(OAuthParam(req, "oauth_token")))
				return InvalidToken();
			return Response.Text(200, string.Format("{{\"id\":1,\"id_str\":\"1\",\"screen_name\":{0},\"profile_image_url\":{1}}}",
				Json(ScreenName()), Json("http://abs.twimg.com/sticky/default_profile_images/default_profile_normal.png")), "application/json; charset=utf-8");
		}

		static Response UpdateStatus(Request req)
		{
			if (!IsAccessToken(OAuthParam(req, "oauth_token")))
				return InvalidToken();
			string status = req.Form["status"] ?? req.Query["status"];
			if (string.IsNullOrEmpty(status))
				return Response.Text(400, "{\"errors\":[{\"code\":170,\"message\":\"Missing required parameter: status.\"}]}", "application/json; charset=utf-8");
			long id = NextId();
			File.WriteAllText(Path.Combine(DataDir, "tweets", id + ".txt"), status, new UTF8Encoding(false));
			return Response.Text(200, string.Format("{{\"id\":{0},\"id_str\":\"{0}\",\"created_at\":{1},\"text\":{2},\"user\":{{\"id\":1,\"screen_name\":{3}}}}}",
				id, Json(DateTime.UtcNow.ToString("ddd MMM dd HH:mm:ss +0000 yyyy", System.Globalization.CultureInfo.InvariantCulture)),
				Json(status), Json(ScreenName())), "application/json; charset=utf-8");
		}

		static Response UploadToTwitPic(Request req)
		{
			string auth = req.Header("X-Verify-Credentials-Authorization");
			if (auth == null || !IsAccessToken(OAuthParam(auth, "oauth_token")))
				return Response.Text(401, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<errors><error code=\"401\">Could not authenticate you (header rejected by twitter).</error></errors>", "application/xml; charset=utf-8");
			Dictionary<string, KeyValuePair<string, byte[]>> parts = Multipart(req);
			KeyValuePair<string, byte[]> media;
			if (!parts.TryGetValue("media", out media) || media.Value.Length == 0)
				return Response.Text(400, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<errors><error code=\"400\">No media uploaded.</error></errors>", "application/xml; charset=utf-8");
			KeyValuePair<string, byte[]> message;
			string text = parts.TryGetValue("message", out message) ? Encoding.UTF8.GetString(message.Value) : "";
			string id = ToBase36(NextId());
			string ext = Path.GetExtension(media.Key).TrimStart('.').ToLowerInvariant();
			File.WriteAllBytes(Path.Combine(DataDir, "twitpic", id + (ext.Length > 0 ? "." + ext : "")), media.Value);
			return Response.Text(200, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<image>" +
				"<id>" + id + "</id><text>" + SecurityElement.Escape(text) + "</text><url>http://twitpic.com/" + id + "</url>" +
				"<size>" + media.Value.Length + "</size><type>" + SecurityElement.Escape(ext) + "</type>" +
				"<timestamp>" + DateTime.UtcNow.ToString("r") + "</timestamp>" +
				"<user><id>1</id><screen_name>" + SecurityElement.Escape(ScreenName()) + "</screen_name></user></image>", "application/xml; charset=utf-8");
		}

		static string ScreenName()
		{
			return Option("screen-name", "satsumemo_user");
		}

		static Response InvalidToken()
		{
			return Response.Text(401, "{\"errors\":[{\"code\":89,\"message\":\"Invalid or expired token.\"}]}", "application/json; charset=utf-8");
		}

		static bool IsAccessToken(string token)
		{
			string file = Path.Combine(DataDir, "tokens.txt");
			lock (Lock)
				return !string.IsNullOrEmpty(token) && File.Exists(file)
					&& File.ReadAllLines(file).Any(line => line.Split('\t')[0] == token);
		}

		// An OAuth parameter from the Authorization header, else from the form or the query.
		static string OAuthParam(Request req, string name)
		{
			return OAuthParam(req.Header("Authorization"), name) ?? req.Form[name] ?? req.Query[name];
		}

		static string OAuthParam(string header, string name)
		{
			Match m = Regex.Match(header ?? "", "\\b" + name + "=\"([^\"]*)\"");
			return m.Success ? Uri.UnescapeDataString(m.Groups[1].Value) : null;
		}

		// The parts of a multipart/form-data body: name -> (file name, content).
		static Dictionary<string, KeyValuePair<string, byte[]>> Multipart(Request req)
		{
			var parts = new Dictionary<string, KeyValuePair<string, byte[]>>();
			Match m = Regex.Match(req.Header("Content-Type") ?? "", "boundary=\"?([^\";]+)\"?");
			if (!m.Success)
				return parts;
			byte[] body = req.Body;
			byte[] delimiter = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
			byte[] blank = Encoding.ASCII.GetBytes("\r\n\r\n");
			int pos = IndexOf(body, delimiter, 0);
			while (pos >= 0) {
				int start = pos + delimiter.Length + 2;    // after the delimiter's CRLF
				int next = IndexOf(body, delimiter, start);
				int headEnd = IndexOf(body, blank, start);
				if (next < 0 || headEnd < 0 || headEnd > next)
					break;
				string head = Encoding.UTF8.GetString(body, start, headEnd - start);
				var data = new byte[Math.Max(0, next - 2 - (headEnd + 4))];    // CRLF before the next delimiter
				Array.Copy(body, headEnd + 4, data, 0, data.Length);
				parts[Regex.Match(head, "\\bname=\"([^\"]*)\"").Groups[1].Value] =
					new KeyValuePair<string, byte[]>(Regex.Match(head, "filename=\"([^\"]*)\"").Groups[1].Value, data);
				pos = next;
			}
			return parts;
		}

		static int IndexOf(byte[] data, byte[] find, int from)
		{
			for (int i = from; i <= data.Length - find.Length; i++) {
				int j = 0;
				while (j < find.Length && data[i + j] == find[j])
					j++;
				if (j == find.Length)
					return i;
			}
			return -1;
		}

		static long NextId()
		{
			lock (Lock)
				return LastId = Math.Max(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond, LastId + 1);
		}

		static string ToBase36(long n)
		{
			const string digits = "0123456789abcdefghijklmnopqrstuvwxyz";
			string s = "";
			for (; n > 0; n /= 36)
				s = digits[(int)(n % 36)] + s;
			return s;
		}

		static string Json(string s)
		{
			var sb = new StringBuilder("\"");
			foreach (char c in s) {
				if (c == '"' || c == '\\')
					sb.Append('\\').Append(c);
				else if (c < 0x20)
					sb.AppendFormat("\\u{0:x4}", (int)c);
				else
					sb.Append(c);
			}
			return sb.Append('"').ToString();
		}
		#endregion

		#region SMA.com
		static Response SMACom(Request req)
		{
			if ((req.Query["password"] ?? "") != Option("smacom-password", ""))
				return Response.Text(403, "wrong password");
			string folder = Option("smacom-folder", null);
			FileInfo[] photos = folder == null ? new FileInfo[0] : new DirectoryInfo(folder).GetFiles()
				.Where(f => PhotoTypes.ContainsKey(f.Extension.ToLowerInvariant()))
				.OrderByDescending(f => f.LastWriteTimeUtc).ThenByDescending(f => f.Name, StringComparer.Ordinal).ToArray();

			if (req.Path == "/smacom/list") {
				int page = int.Parse(req.Query["page"] ?? "1");
				int count = int.Parse(req.Query["count"] ?? "5");
				var sb = new StringBuilder().Append(photos.Length).Append('\n');
				foreach (FileInfo f in photos.Skip((page - 1) * count).Take(count))
					sb.Append(f.Name).Append('\n');
				return Response.Text(200, sb.ToString());
			}

			FileInfo photo = photos.FirstOrDefault(f => f.Name == req.Query["name"]);
			if (photo == null)
				return Response.Text(404, "no such photo");
			if (req.Path == "/smacom/photo")
				return new Response(200, PhotoTypes[photo.Extension.ToLowerInvariant()], File.ReadAllBytes(photo.FullName));

			int size = int.Parse(req.Query["size"] ?? "96");
			using (Image image = Image.FromFile(photo.FullName)) {
				double scale = Math.Min(1.0, Math.Min((double)size / image.Width, (double)size / image.Height));
				using (var thumb = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
				using (var ms = new MemoryStream()) {
					thumb.Save(ms, ImageFormat.Jpeg);
					return new Response(200, "image/jpeg", ms.ToArray());
				}
			}
		}
		#endregion
	}
}
