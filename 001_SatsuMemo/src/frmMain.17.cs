using System;
using System.Collections.Generic;
using System.Drawing;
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
			// TODO: Update check, about, manual, help and web pages
		}

		private void menuVersion_Click(object sender, EventArgs e)
		{
			// TODO: Update check, about, manual, help and web pages
		}
	}
}
