/*
 * Holds the program's settings as static fields that other code reads and changes directly. The
 * static constructor fills them from HKCU\Software\HeartyTalker through Load, and Save writes them
 * back, so any change has to be followed by Save to outlast the process. GetDeviceNumber turns an
 * output slot's stored device name into a WaveOut device index, which is how a saved name becomes
 * a playable device.
 */
using Microsoft.Win32;
using NAudio.Wave;
using System;
using System.IO;

namespace HeartyTalker {
	/// <summary>
	/// 設定データ。HKCU\Software\HeartyTalker に保存する。
	/// </summary>
	public static class CData {
		/// <summary>
		/// プリセットボタンの数。
		/// </summary>
		public const int ButtonCount = 12;

		/// <summary>
		/// talker.txt、Talk.dat、speach.wav の置き場所。HeartyTalkerSub と同じ場所。
		/// </summary>
		public static string DataFolder;
		/// <summary>
		/// Kept in the registry as a DWORD of 0 or 1 and defaults to false when the value is
		/// absent.
		/// </summary>
		public static bool UseSapi5Program;
		/// <summary>
		/// 10～100。
		/// </summary>
		public static int TalkVolume;
		/// <summary>
		/// 10～100。100で普通の速さ。
		/// </summary>
		public static int TalkPitch;
		/// <summary>
		/// Empty by default. Form1 replaces it with its first listed talker when the stored name is
		/// not in its list.
		/// </summary>
		public static string TalkerName;
		/// <summary>
		/// 出力先0と1。名前は「既定」かデバイス名、音量は0～100。
		/// </summary>
		public static string[] OutDeviceName = new string[2];
		/// <summary>
		/// Slot 0 defaults to on and slot 1 to off, so a fresh install plays through a single
		/// output.
		/// </summary>
		public static bool[] OutDeviceUse = new bool[2];
		public static int[] OutDeviceVolume = new int[2];
		/// <summary>
		/// ButtonLabel and ButtonTalk are parallel arrays indexed by button number. An empty talk
		/// text marks a button as unassigned.
		/// </summary>
		public static string[] ButtonLabel = new string[ButtonCount];
		public static string[] ButtonTalk = new string[ButtonCount];
		public static string JunbiText;

		/// <summary>
		/// Runs Load before any field is first read, so DataFolder already exists when Form1 reads
		/// talker.txt from it.
		/// </summary>
		static CData() {
			Load();
		}

		/// <summary>
		/// データを読みこむ。値が無ければ既定値。
		/// </summary>
		public static void Load() {
			// CreateSubKey opens the key or creates it, so a first run reads every value from the
			// GetValue defaults below.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\HeartyTalker");
			// DataFolderPath が無いフォルダならドキュメントの HeartyTalker。
			DataFolder = (string)rk.GetValue("DataFolderPath", "");
			// The default "" fails Directory.Exists, so a first run uses Documents\HeartyTalker
			// and creates it. A stored path that was later deleted falls back the same way.
			if (!Directory.Exists(DataFolder)) {
				DataFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\HeartyTalker";
				Directory.CreateDirectory(DataFolder);
			}
			UseSapi5Program = (int)rk.GetValue("UseSapi5Program", 0) != 0;
			TalkVolume = (int)rk.GetValue("TalkVolume", 100);
			TalkPitch = (int)rk.GetValue("TalkPitch", 100);
			TalkerName = (string)rk.GetValue("TalkerName", "");
			// Builds value names OutDeviceName0 and OutDeviceName1, and the same pattern for Use
			// and Volume.
			for (int ii = 0; ii < 2; ii++) {
				OutDeviceName[ii] = (string)rk.GetValue("OutDeviceName" + ii, "既定");
				OutDeviceUse[ii] = (int)rk.GetValue("OutDeviceUse" + ii, ii == 0 ? 1 : 0) != 0;
				OutDeviceVolume[ii] = (int)rk.GetValue("OutDeviceVolume" + ii, 100);
			}
			for (int ii = 0; ii < ButtonCount; ii++) {
				ButtonLabel[ii] = (string)rk.GetValue("ButtonLabel" + ii, "");
				ButtonTalk[ii] = (string)rk.GetValue("ButtonTalk" + ii, "");
			}
			JunbiText = (string)rk.GetValue("JunbiText", "");
			rk.Close();
		}

		/// <summary>
		/// データ登録する。
		/// </summary>
		public static void Save() {
			// Ints and flags are stored as DWORD, so Load's int casts read them back.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\HeartyTalker");
			// DataFolderPath is not written here, so the Documents fallback is not persisted and
			// is worked out again on each Load.
			rk.SetValue("UseSapi5Program", UseSapi5Program ? 1 : 0);
			rk.SetValue("TalkVolume", TalkVolume);
			rk.SetValue("TalkPitch", TalkPitch);
			rk.SetValue("TalkerName", TalkerName);
			for (int ii = 0; ii < 2; ii++) {
				rk.SetValue("OutDeviceName" + ii, OutDeviceName[ii]);
				rk.SetValue("OutDeviceUse" + ii, OutDeviceUse[ii] ? 1 : 0);
				rk.SetValue("OutDeviceVolume" + ii, OutDeviceVolume[ii]);
			}
			for (int ii = 0; ii < ButtonCount; ii++) {
				rk.SetValue("ButtonLabel" + ii, ButtonLabel[ii]);
				rk.SetValue("ButtonTalk" + ii, ButtonTalk[ii]);
			}
			rk.SetValue("JunbiText", JunbiText);
			rk.Close();
		}

		/// <summary>
		/// 出力先nのWaveOutデバイス番号。「既定」や無くなったデバイスなら-1（既定のデバイス）。
		/// </summary>
		public static int GetDeviceNumber(int n) {
			// This is a linear search over product names, so the first device with a matching name
			// wins. "既定" matches no device unless one has that literal name. For example, with
			// devices スピーカー and ヘッドホン, the name ヘッドホン gives 1 and a missing name gives -1.
			for (int ii = 0; ii < WaveOut.DeviceCount; ii++) {
				if (WaveOut.GetCapabilities(ii).ProductName == OutDeviceName[n]) {
					return ii;
				}
			}
			return -1;
		}
	}
}
