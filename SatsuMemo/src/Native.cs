/*
 * Brings a window to the front through user32's SetForegroundWindow; if that call throws
 * TypeLoadException, it activates the Form that owns the handle instead, and returns false when
 * there is no such form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SatsuMemo
{
	//Win32 API
	public static class Native
	{
		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		static extern bool SetForegroundWindowUser32(IntPtr hWnd);

		public static bool SetForegroundWindow(IntPtr inHandle)
		{
			try {
				return SetForegroundWindowUser32(inHandle);
			} catch (TypeLoadException) {
				//user32が無い（Mono）ときはフォーム自身を前に出す
				Form form = Control.FromHandle(inHandle) as Form;
				if (form == null) return false;
				form.Activate();
				return true;
			}
		}
	}
}
