using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuImportFromSMACom_DropDownOpening(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void btnSmartPhone_DropDownOpening(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void menuSMAComTopFive_DropDownOpening(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void menuSMAComTopFive_DropDownClosed(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void pdmSMAComTopFive_DropDownOpening(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void pdmSMAComTopFive_DropDownClosed(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void menuSMAComTopOne_Click(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void menuSMAComOption_Click(object sender, EventArgs e)
		{
			// TODO: Smartphone import (SMA.com)
		}

		private void menuManual_Click(object sender, EventArgs e)
		{
			// 操作ガイドはプログラムと同じ名前のヘルプファイル（.chm）にある
			string helpPath = Path.ChangeExtension(Application.ExecutablePath, "chm");
			Help.ShowHelp(this, helpPath);
		}

		private void menuVersion_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.About);
			Assembly asm = Assembly.GetExecutingAssembly();
			var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute));
			MessageBox.Show(this, string.Format("{0}\r\nバージョン {1}\r\n\r\n{2}", ProductName, asm.GetName().Version, copyright.Copyright),
				string.Format("{0} について", ProductName));
		}
	}
}
