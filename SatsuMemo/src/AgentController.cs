using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// キャプチャエージェント（SatsuMemoAgent.exe）がIPCで公開する操作。
	/// </summary>
	public interface IAgentController
	{
		void SetSerialNo(string inKey);
		void NotifyCopyToClipboard();
		void NotifyMessage(string inMessage);
		void CaptureFullScreen();
		void CaptureActiveWindow();
		void CaptureSelect();
		List<SatsuMemoAPI.APIUserClient> GetAPIClients();
		void SendImageToAPIClient(SatsuMemoAPI.APIUserClient inClient, List<string> inFiles);
	}

	//エージェントの操作を得る
	public static class AgentController
	{
		//エージェントがIPCの名前 inName で公開する AgentController への代理
		public static IAgentController GetController(string inName)
		{
			// Activator.GetObject only builds a proxy and does not connect, so a missing agent
			// shows up as an exception on the first method call.
			return (IAgentController)Activator.GetObject(typeof(IAgentController), "ipc://" + inName + "/AgentController");
		}
	}

	//起動中のエージェントを前面に出す。エージェントはこれを ipc://名前/InstanceController で公開する
	public class InstanceController : MarshalByRefObject
	{
		//起動していなければ例外になる
		public static void BringToFront(string inName)
		{
			((InstanceController)Activator.GetObject(typeof(InstanceController), "ipc://" + inName + "/InstanceController")).Activate();
		}

		//このプロセスのウィンドウを前面に出す
		public void Activate()
		{
			// This runs on a remoting thread, so the form list is copied and each Activate is
			// queued on the form's own thread with BeginInvoke.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
				form.BeginInvoke(new Action(form.Activate));
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	/// <summary>
	/// 外部プロセス（エージェント）から呼ばれる窓口を、IPCの名前 inName で公開する。
	/// オブジェクトのURIは型名（ipc://inName/Controller）。
	/// </summary>
	public static class ManagerController
	{
		public static void RegisterController(string inName, Type inType)
		{
			//同じプロセスで二度目に開いたフォームは、最初のチャンネルを使う
			if (ChannelServices.GetChannel("ipc") == null) {
				ChannelServices.RegisterChannel(new IpcChannel(inName), false);
			}
			RemotingConfiguration.RegisterWellKnownServiceType(inType, inType.Name, WellKnownObjectMode.Singleton);
		}
	}

	/// <summary>
	/// メインフォームの外部プロセス用窓口。呼び出しはUIスレッドで実行する。
	/// </summary>
	public class Controller : MarshalByRefObject
	{
		public void NotifyCaptureResult(string inCaptureId)
		{
			frmMain form = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
			if (form != null) {
				// Invoke blocks the remote caller until the form has shown the result and focused
				// it; with no main form open, the notification is dropped.
				form.Invoke(new Action(() => {
					form.NotifyCaptureResult(inCaptureId);
					form.FocusCapture(inCaptureId);
				}));
			}
		}

		//エージェントが新しいキャプチャを書く保存フォルダ
		public string GetSaveFolder()
		{
			return Properties.Product.Default.SaveFolder;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
