/*
 * Produces the wave file that the base SpeakForm plays. The constructor loads saved voice settings
 * from the current user's registry and writes every installed voice name to talker.txt in the data
 * folder. MakeSpeakData takes one of two routes. It can ask a helper process, found through
 * CDefaultTalker.SubHWnd, to write speach.wav and wait up to five seconds for it. Otherwise it
 * reads voice, pitch, volume and text from Talk.dat and synthesizes speach.wav itself. A timer
 * tints the tiny window red while the COM voice reports speaking.
 */
using NAudio.Wave;
using System;
using System.Diagnostics;
using System.IO;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;
using Microsoft.Win32;

using System.Drawing;
using System.Windows.Forms;

namespace HeartyTalker {
	public class Sapi5Form : HeartyTalker.SpeakForm {
		private System.Windows.Forms.Timer Timer;

		/// <summary>
		/// COM voice object, used to list installed voices and for the speaking-state check in
		/// Timer_Tick.
		/// </summary>
		SpeechLib.SpVoice Talker = new SpeechLib.SpVoice();
		SpeechLib.ISpeechObjectTokens VoiceInfo;
		System.Speech.Synthesis.SpeechSynthesizer TrueTalker = new SpeechSynthesizer();

		protected string TalkerName;
		/// <summary>
		/// Index of TalkerName among the installed voices, set by the constructor; it stays 0 if no
		/// name matches.
		/// </summary>
		protected int TalkerNum;
		protected int TalkSpeed = 5;
		protected int TalkVolume = 5;

		private System.ComponentModel.IContainer components;

		public Sapi5Form() {
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			// Runs before the voice loop so that TalkerName is known when the names are matched.
			LoadReg();

			try {
				// 喋れる人メモとる。
				FileStream fp = System.IO.File.Open(CData.DataFolder + @"\talker.txt", System.IO.FileMode.Create);
				StreamWriter sw = new System.IO.StreamWriter(fp, Encoding.Unicode);

				// Empty filter strings list all voices.
				VoiceInfo = Talker.GetVoices("", "");
				string dd;
				for (int ii = 0; ii < VoiceInfo.Count; ii++) {
					dd = VoiceInfo.Item(ii).GetAttribute("Name");
					if (dd == TalkerName) {
						TalkerNum = ii;
					}
					// WriteLine adds its own line end, so each name is followed by an empty line.
					sw.WriteLine(dd + "\r\n");
				}
				sw.Close();
				fp.Close();
				fp.Dispose();
			} catch {
				// Any failure while writing the file or reading voices shows this message and asks
				// the application to exit.
				System.Windows.Forms.MessageBox.Show("初期化中にエラーが発生しました。");
				Application.Exit();
			}
		}

		/// <summary>
		/// 喋れる人を数字に。見つからなかったら-1。
		/// </summary>
		/// <param name="tk"></param>
		/// <returns></returns>
		private int GetTalkerNum(string tk) {
			// The first exact name match wins, and -1 is returned when there is none; VoiceInfo is
			// refreshed as a side effect.
			int rtn = -1;
			VoiceInfo = Talker.GetVoices("", "");
			for (int ii = 0; ii < VoiceInfo.Count; ii++) {
				if (VoiceInfo.Item(ii).GetAttribute("Name") == tk) {
					rtn = ii;
					break;
				}
			}
			return rtn;
		}

		/// <summary>
		/// System.Speech accepts Rate from -10 to 10 and Volume from 0 to 100, so pitch must
		/// already be mapped into the rate range.
		/// </summary>
		private void SetTalkerValue(string talkername, int pitch, int vol) {
			TrueTalker.SelectVoice(talkername);
			TrueTalker.Volume = vol;
			TrueTalker.Rate = pitch;
		}

		/// <summary>
		/// データを読みこむだよ。
		/// </summary>
		protected void LoadReg() {
			try {
				// If the key is missing, OpenSubKey gives null and the exception is swallowed, so
				// fields keep their defaults (TalkerName stays null); a failure partway leaves the
				// earlier fields already set.
				RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\HeartyPresenter\\DefaultTalker\\Env");
				TalkerName = (string)rk.GetValue("TalkerName", "たかし");
				TalkSpeed = (int)rk.GetValue("TalkSpeed", TalkSpeed);
				TalkVolume = (int)rk.GetValue("TalkVolume", TalkVolume);
				rk.Close();
			} catch {
			}
		}

		/// <summary>
		/// データ登録する。
		/// </summary>
		protected void WriteReg() {
			try {
				// CreateSubKey opens or creates the key; the ints are stored as DWORDs, which the
				// (int) casts in LoadReg expect.
				RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\HeartyPresenter\\DefaultTalker\\Env");
				rk.SetValue("TalkerName", TalkerName);
				rk.SetValue("TalkSpeed", TalkSpeed);
				rk.SetValue("TalkVolume", TalkVolume);
				rk.Close();
			} catch {
			}
		}

		/// <summary>
		/// HeartyTalkerSub.exe起動。
		/// </summary>
		public static void RunProcess() {
			// The helper is started only if its exe sits in this application's folder.
			string exepath = Application.StartupPath + "\\HeartyTalkerSub.exe";
			if (System.IO.File.Exists(exepath)) {
				Process.Start(exepath, "");
			}
		}

		/// <summary>
		/// しゃべり用データ作成。
		/// 失敗した場合は「」のみ。
		/// 地味に２つの仕様で作るので面倒？！
		/// </summary>
		/// <returns></returns>
		protected override string MakeSpeakData() {

			// True only while sr is open, so the catch knows whether to close it.
			bool OldTalk = false;

			string filename = CData.DataFolder + "\\speach.wav";

			if (CData.UseSapi5Program) {
				// Sub起動チェック。
				IntPtr SubhWnd = CDefaultTalker.SubHWnd;
				if (SubhWnd == IntPtr.Zero) {
					RunProcess();
					// Gives the new process a second to create its window; if the handle is still
					// zero, execution falls through to local synthesis.
					Thread.Sleep(1000);
					SubhWnd = CDefaultTalker.SubHWnd;
				}
				if (SubhWnd != IntPtr.Zero) {
					// Deleting first makes the poll below see only the newly written file.
					System.IO.File.Delete(filename);
					// SendMessage blocks until the helper window has handled message 1731 with
					// WParam 1.
					TWinApi.SendMessage(SubhWnd, 1731, (IntPtr)1, (IntPtr)0);
					int stTCnt = Environment.TickCount;
					do {
						// After 5000 ms it gives up and returns an empty name, so Talk plays
						// nothing.
						if (Environment.TickCount - stTCnt > 5000) {
							// 終了待ちが５秒超えても作成できないなら。
							filename = "";
							return filename;
						}
						// Keeps this form's message loop running while polling.
						Application.DoEvents();
					} while (!(System.IO.File.Exists(filename)));
					// アクセスエラー引っかかる問題。
					Thread.Sleep(100);
					return filename;
				}
			}

			StreamReader sr = null;
			try {
				string Talker = "";
				sr = new StreamReader(CData.DataFolder + "\\Talk.dat");
				OldTalk = true;
				int vol = 80;
				int pitch = 50;
				string str = "";
				int cnt = 0;
				while (sr.Peek() > -1) {
					if (cnt == 0) {
						// 喋る人。
						Talker = sr.ReadLine();
					} else if (cnt == 1) {
						// ピッチ。
						string s = sr.ReadLine();
						try {
							pitch = System.Convert.ToInt16(s);
						} catch {
						}
						// 旧Talkerとの都合上10が一番早くて最後が50なので。
						// 他のSapi5Talkerが10に合わせているのでいじったらダメですよ。
						if (pitch < 10) {
							// For example, 35 becomes 35/10=3 and then 10-3=7 after the two steps
							// below.
							pitch = 10;
						}
						pitch /= 10;
						pitch = 10 - pitch;
					} else if (cnt == 2) {
						// ボリューム。
						string s = sr.ReadLine();
						try {
							vol = System.Convert.ToInt16(s);
						} catch {
						}
						// DefaultTalkerの画面上値は10～100だよ。
						if (vol < 10) {
							vol = 10;
						} else if (vol > 100) {
							vol = 100;
						}
					} else {
						str += sr.ReadLine();
					}
					cnt++;
				}
				sr.Close();
				OldTalk = false;

				// ピリオドはNoされる＋言葉ナケレバ警告ダサレルのでイカナル。
				if (str.Replace("。", "").Trim() == "") {
					return "";
				}

				// SelectVoice throws if the name from Talk.dat is not an installed voice, which
				// lands in the catch that returns an empty string.
				using (System.Speech.Synthesis.SpeechSynthesizer Talker2 = new System.Speech.Synthesis.SpeechSynthesizer()) {
					Talker2.SelectVoice(Talker);
					// Volume and rate come from CData, not from the values read from Talk.dat.
					Talker2.Volume = CData.TalkVolume;
					int rt = CData.TalkPitch;
					if (rt < 10) {
						rt = 10;
					}
					// Clamp below 10, drop the ones digit, subtract from 10: a TalkPitch of 10
					// gives Rate 9, 50 gives 5 and 100 gives 0.
					rt /= 10;
					rt = 10 - rt;
					Talker2.Rate = rt;

					// Writes 32 kHz 16-bit mono PCM to the same speach.wav path that is returned
					// as filename.
					Talker2.SetOutputToWaveFile(CData.DataFolder + @"\speach.wav", new System.Speech.AudioFormat.SpeechAudioFormatInfo(32000, System.Speech.AudioFormat.AudioBitsPerSample.Sixteen, System.Speech.AudioFormat.AudioChannel.Mono));
					System.Media.SoundPlayer SoundBox = new System.Media.SoundPlayer(CData.DataFolder + @"\speach.wav");

					System.Speech.Synthesis.PromptBuilder pb = new System.Speech.Synthesis.PromptBuilder();
					pb.AppendText(str);
					// Speak blocks until the whole text has been written to the file.
					Talker2.Speak(pb);
				}

				// Talk.dat is removed only after successful synthesis; on an exception it is left
				// in place.
				System.IO.File.Delete(CData.DataFolder + "\\Talk.dat");

			} catch {
				if (OldTalk) {
					sr.Close();
				}
				return "";
			}
			if (OldTalk)
				sr.Close();

			// Reached either by local synthesis or when the helper route found no window.
			return filename;
		}

		

		/// <summary>
		/// The first tick comes after the designer's 1500 ms and shrinks the window to 10x10; the
		/// interval then becomes 500 ms. Each tick recolors the window: red while the COM voice is
		/// speaking, light blue otherwise.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e) {
			if (Timer.Interval != 500) {
				this.Width = 10;
				this.Height = 10;
			}

			Timer.Enabled = false;
			Timer.Enabled = true;
			Timer.Interval = 500;
			if (Talker.Status.RunningState == SpeechLib.SpeechRunState.SRSEIsSpeaking)
				this.BackColor = System.Drawing.Color.Red;
			else
				this.BackColor = System.Drawing.Color.LightSkyBlue;
		}

		private void Sapi5Form_Load(object sender, System.EventArgs e) {

		}



		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.Timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// Timer
			// 
			this.Timer.Enabled = true;
			this.Timer.Interval = 1500;
			this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// Sapi5Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSkyBlue;
			this.ClientSize = new System.Drawing.Size(10, 10);
			this.Name = "Sapi5Form";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Sapi5Form_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
