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
		public static IAgentController GetController(string inName)
		{
			throw new NotImplementedException("Capture agent, screen capture and send to app");
		}
	}

	//起動中のエージェントを前面に出す
	public static class InstanceController
	{
		public static void BringToFront(string inName)
		{
			throw new NotImplementedException("Capture agent, screen capture and send to app");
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
			ChannelServices.RegisterChannel(new IpcChannel(inName), false);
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
				form.Invoke(new Action(() => form.NotifyCaptureResult(inCaptureId)));
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
