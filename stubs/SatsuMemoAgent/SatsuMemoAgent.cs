// Stand-in for the capture agent SatsuMemoAgent.exe, which is not to be had here. It serves
// SatsuMemo's IAgentController and InstanceController over IPC under "jp.co.bravonix.SatsuMemoAgent",
// takes the X screen (Graphics.CopyFromScreen; for the active window, the focused window found
// through xdotool, xwininfo and xprop), writes it as a new capture through SatsuMemo's own store (CaptureItem.CreateNew) and
// calls the main window back through its Controller ("ipc://jp.co.bravonix.SatsuMemo/Controller").
// Its "send to app" receivers come from a file read at start (first argument, else
// SatsuMemoAgent/receivers.txt under the local application data folder): one a line,
// "application name<TAB>title<TAB>folder"; sending copies the files into the folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;

using SatsuMemo;
using SatsuMemoLib;

namespace SatsuMemoAgent
{
	class Agent : MarshalByRefObject, IAgentController
	{
		//送り先と、そのフォルダ
		static readonly List<KeyValuePair<SatsuMemoAPI.APIUserClient, string>> sReceivers = new List<KeyValuePair<SatsuMemoAPI.APIUserClient, string>>();
		static string sSerialNo;

		static void Main(string[] args)
		{
			string receivers = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SatsuMemoAgent", "receivers.txt");
			if (File.Exists(receivers)) {
				foreach (string line in File.ReadAllLines(receivers)) {
					string[] fields = line.Split('\t');
					if (fields.Length < 3) continue;
					sReceivers.Add(new KeyValuePair<SatsuMemoAPI.APIUserClient, string>(new SatsuMemoAPI.APIUserClient { AppName = fields[0], Title = fields[1] }, fields[2]));
				}
			}
			ChannelServices.RegisterChannel(new IpcChannel("jp.co.bravonix.SatsuMemoAgent"), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(Agent), "AgentController", WellKnownObjectMode.Singleton);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(InstanceController), "InstanceController", WellKnownObjectMode.Singleton);
			Console.WriteLine("SatsuMemoAgent: serving ipc://jp.co.bravonix.SatsuMemoAgent, {0} receivers from {1}", sReceivers.Count, receivers);
			Thread.Sleep(Timeout.Infinite);
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void SetSerialNo(string inKey)
		{
			sSerialNo = inKey;
			Console.WriteLine("SatsuMemoAgent: serial number {0}", string.IsNullOrEmpty(sSerialNo) ? "(none)" : "received");
		}

		public void NotifyCopyToClipboard()
		{
			Console.WriteLine("SatsuMemoAgent: クリップボードにコピーしました");
		}

		public void NotifyMessage(string inMessage)
		{
			Console.WriteLine("SatsuMemoAgent: {0}", inMessage);
		}

		public void CaptureFullScreen()
		{
			Capture(false);
		}

		public void CaptureActiveWindow()
		{
			Capture(true);
		}

		//範囲を選ぶ画面は無いので、画面全体を撮る
		public void CaptureSelect()
		{
			Capture(false);
		}

		public List<SatsuMemoAPI.APIUserClient> GetAPIClients()
		{
			return sReceivers.Select(pair => pair.Key).ToList();
		}

		public void SendImageToAPIClient(SatsuMemoAPI.APIUserClient inClient, List<string> inFiles)
		{
			var receiver = sReceivers.First(pair => pair.Key.AppName == inClient.AppName && pair.Key.Title == inClient.Title);
			Directory.CreateDirectory(receiver.Value);
			foreach (string file in inFiles) {
				File.Copy(file, Path.Combine(receiver.Value, Path.GetFileName(file)), true);
			}
			Console.WriteLine("SatsuMemoAgent: sent {0} files to {1}", inFiles.Count, receiver.Value);
		}

		//呼んだメインウィンドウが最小化されてから撮り、新しいキャプチャのIDを返す。
		//失敗したときは空のIDでウィンドウを戻す
		static void Capture(bool inActiveWindow)
		{
			new Thread(() => {
				string captureId = string.Empty;
				var controller = (Controller)Activator.GetObject(typeof(Controller), "ipc://jp.co.bravonix.SatsuMemo/Controller");
				try {
					Thread.Sleep(500);
					Rectangle bounds = Screen.PrimaryScreen.Bounds;
					var info = new Dictionary<string, string> { { CaptureItem.InfoKey.Title, "デスクトップ" }, { CaptureItem.InfoKey.Application, "X " + Environment.GetEnvironmentVariable("DISPLAY") } };
					string window = inActiveWindow ? Run("xdotool", "getwindowfocus") : string.Empty;
					if (window != string.Empty) {
						var geometry = Run("xwininfo", "-id " + window).Split('\n').Select(line => line.Split(':')).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
						Rectangle rect = Rectangle.Intersect(bounds, new Rectangle(int.Parse(geometry["Absolute upper-left X"]), int.Parse(geometry["Absolute upper-left Y"]), int.Parse(geometry["Width"]), int.Parse(geometry["Height"])));
						if (rect.Width > 1 && rect.Height > 1) {
							bounds = rect;
							info[CaptureItem.InfoKey.Title] = Run("xdotool", "getwindowname " + window);
							//WM_CLASS(STRING) = "xmessage", "Xmessage" のクラス名
							info[CaptureItem.InfoKey.Application] = Run("xprop", "-id " + window + " WM_CLASS").Split('"').Reverse().Skip(1).FirstOrDefault() ?? string.Empty;
						}
					}
					using (Bitmap image = new Bitmap(bounds.Width, bounds.Height)) {
						using (Graphics g = Graphics.FromImage(image)) {
							g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
						}
						//一覧が書きかけの画像を読まないように、保存フォルダの中の作業フォルダで書いてから移す
						string root = controller.GetSaveFolder();
						string staging = Path.Combine(root, ".SatsuMemoAgent");
						string folder = CaptureItem.CreateNew(staging, image, info).Folder;
						captureId = Path.Combine(root, Path.GetFileName(folder));
						Directory.Move(folder, captureId);
						Directory.Delete(staging);
					}
					Console.WriteLine("SatsuMemoAgent: captured {0}", captureId);
				} catch (Exception ex) {
					Console.WriteLine("SatsuMemoAgent: capture failed: {0}", ex.Message);
				}
				try {
					controller.NotifyCaptureResult(captureId);
				} catch (Exception ex) {
					Console.WriteLine("SatsuMemoAgent: SatsuMemo not reached: {0}", ex.Message);
				}
			}).Start();
		}

		//X のコマンドの出力（失敗したら空）
		static string Run(string inCommand, string inArguments)
		{
			try {
				var start = new ProcessStartInfo(inCommand, inArguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
				using (Process process = Process.Start(start)) {
					string output = process.StandardOutput.ReadToEnd().Trim();
					process.WaitForExit();
					return process.ExitCode == 0 ? output : string.Empty;
				}
			} catch (Exception) {
				return string.Empty;
			}
		}
	}
}
