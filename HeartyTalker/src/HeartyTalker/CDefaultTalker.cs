using System;
using System.IO;
using System.Text;

namespace HeartyTalker {
	/// <summary>
	/// 喋る窓（Sapi5Form）と HeartyTalkerSub に喋る内容を渡す。
	/// </summary>
	public static class CDefaultTalker {
		/// <summary>
		/// HeartyTalkerSub の隠しウィンドウ（タイトル MainWindow）。起動していなければ IntPtr.Zero。
		/// </summary>
		public static IntPtr SubHWnd {
			get {
				return TWinApi.FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "MainWindow");
			}
		}

		/// <summary>
		/// Talk.dat を書く。1行目 喋る人、2行目 速さ、3行目 音量、その後に喋る文。
		/// </summary>
		public static void WriteTalkData(string text) {
			File.WriteAllText(CData.DataFolder + @"\Talk.dat", CData.TalkerName + "\r\n" + CData.TalkPitch + "\r\n" + CData.TalkVolume + "\r\n" + text, Encoding.UTF8);
		}
	}
}
