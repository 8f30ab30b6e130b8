using System;
using System.Runtime.InteropServices;

namespace HeartyTalker {
	/// <summary>
	/// 使うWin32 API。
	/// </summary>
	public static class TWinApi {
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// hWndParent が IntPtr.Zero ならトップレベルのウィンドウから探す。
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string lpszClass, string lpszWindow);
	}
}
