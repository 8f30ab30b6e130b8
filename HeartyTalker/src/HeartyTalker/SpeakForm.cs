/*
 * Base form that plays a generated wave file on one or two audio output devices. Subclasses
 * override MakeSpeakData to supply the file path. Talk plays the file through NAudio on output 0
 * and, when CData.OutDeviceUse[1] is set, also on output 1, each with its own volume. Each
 * PlaybackStopped handler clears its flag and disposes its reader and device, and Speaking is true
 * while either flag is set. Other windows drive the form through message 1731, and a timer keeps
 * it small and red while speaking.
 */
using NAudio.Wave;
using System;
using System.IO;

namespace HeartyTalker {
	public class SpeakForm : System.Windows.Forms.Form {

		private WaveOut waveOut1;
		private System.Windows.Forms.Timer Timer;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// NAudio.
		/// </summary>
		private AudioFileReader waveReader1;
		private WaveOut waveOut2;
		private AudioFileReader waveReader2;
		/// <summary>
		/// Set just before Play, and cleared only in the matching PlaybackStopped handler.
		/// </summary>
		private bool SpeakingTrue1;
		private bool SpeakingTrue2;

		public SpeakForm() {
			InitializeComponent();
		}

		private void SpeakForm_Load(object sender, EventArgs e) {
		}

		/// <summary>
		/// 発言した。
		/// </summary>
		public bool Speaking {
			get {
				if (SpeakingTrue1 || SpeakingTrue2) {
					return true;
				}
				return false;
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m) {
			// WParam 1 stops and restarts speech, 2 stops, 3 answers 1 if speaking, and 30 answers
			// the CheckUseOK result. Cases 3 and 30 return without calling base so that m.Result
			// is kept; every other case reaches default handling.
			if (m.Msg == 1731) {
				if ((int)m.WParam == 1) {
					StopTalk();
					Talk();
				} else if ((int)m.WParam == 2) {
					StopTalk();
				} else if ((int)m.WParam == 3) {
					if (this.Speaking) {
						m.Result = (IntPtr)1;
					} else {
						m.Result = (IntPtr)0;
					}
					return;
				} else if ((int)m.WParam == 30) {
					if (CheckUseOK()) {
						m.Result = (IntPtr)1;
					} else {
						m.Result = (IntPtr)0;
					}
					return;
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// 設定完了してるかチェック
		/// こっちは開いて無いのでOKです。
		/// </summary>
		/// <returns></returns>
		protected bool CheckUseOK() {
			return true;
		}

		/// <summary>
		/// waveOut1が止まったぞぉ。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WaveOut1_PlaybackStopped(object sender, StoppedEventArgs e) {
			// Clearing this flag is what ends StopTalk's wait loop. Talk opens a new reader and
			// device for every play, so these are released here.
			this.SpeakingTrue1 = false;
			this.waveReader1.Dispose();
			this.waveOut1.Dispose();
		}

		/// <summary>
		/// waveOut2が止まったぞぉ。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WaveOut2_PlaybackStopped(object sender, StoppedEventArgs e) {
			this.SpeakingTrue2 = false;
			this.waveReader2.Dispose();
			this.waveOut2.Dispose();
		}

		/// <summary>
		/// データ作成。
		/// (継承先で作れ。）
		/// </summary>
		/// <returns></returns>
		protected virtual string MakeSpeakData() {
			return "";
		}

		/// <summary>
		/// しゃべる。
		/// </summary>
		/// <returns></returns>
		public bool Talk() {
			if (this.Speaking) {
				return false;
			}
			string WavFile = MakeSpeakData();
			// An empty path means there is nothing to play, so Talk returns false.
			if (WavFile == "") {
				return false;
			}

			FileInfo fi = new FileInfo(WavFile);
			// Files of 2000 bytes or less are skipped, yet Talk still returns true.
			if (fi.Length > 2000) {
				// 短すぎる音声はしゃべる必要なくね？イカナルデータも許さねぇぞ。
				waveReader1 = new NAudio.Wave.AudioFileReader(WavFile);
				waveOut1 = new NAudio.Wave.WaveOut();
				waveOut1.DeviceNumber = CData.GetDeviceNumber(0);
				waveOut1.Init(waveReader1);
				// OutDeviceVolume is a percentage: 80 becomes 0.8f.
				waveOut1.Volume = CData.OutDeviceVolume[0] / 100f;
				waveOut1.PlaybackStopped += WaveOut1_PlaybackStopped;
				// Set before Play so that Speaking is already true if playback stops at once.
				this.SpeakingTrue1 = true;
				waveOut1.Play();
				
				// 2nd置くぁ。
				if (CData.OutDeviceUse[1]) {
					waveReader2 = new NAudio.Wave.AudioFileReader(WavFile);
					waveOut2 = new NAudio.Wave.WaveOut();
					waveOut2.DeviceNumber = CData.GetDeviceNumber(1);
					waveOut2.Init(waveReader2);
					waveOut2.Volume = CData.OutDeviceVolume[1] / 100f;
					waveOut2.PlaybackStopped += WaveOut2_PlaybackStopped;
					this.SpeakingTrue2 = true;
					waveOut2.Play();
				}

			}

			return true;
		}

		/// <summary>
		/// しゃべるの止め秒
		/// </summary>
		private void StopTalk() {
			// Stop leads to PlaybackStopped. The loop pumps messages so that handler can run on
			// this thread and clear the flags, which ends the wait.
			if (this.Speaking) {
				waveOut1.Stop();
				if (this.SpeakingTrue2) {
					waveOut2.Stop();
				}
				while (Speaking) {
					System.Windows.Forms.Application.DoEvents();
				}
			}
		}


		/// <summary>
		/// While Interval is 1500, every tick restores the normal window state and resets the size
		/// to 10x10 at top 2. The else branch runs only if Interval is already 500. In either case
		/// the background turns red while Speaking is true.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e) {
			if (Timer.Interval != 500) {
				WindowState = System.Windows.Forms.FormWindowState.Normal;
				this.Width = 10;
				this.Height = 10;
				this.Top = 2;
			} else {
				Timer.Enabled = false;
				Timer.Enabled = true;
				Timer.Interval = 500;
			}

			if (this.Speaking) {
				this.BackColor = System.Drawing.Color.Red;
			} else {
				this.BackColor = System.Drawing.Color.LightSkyBlue;
			}
		}

		/// <summary>
		/// リソースをクリーンアップせよ
		/// </summary>
		/// <param name="disposing">
		/// マネージ リソースが破棄される場合 <see langword="true"/>
		/// Dispose が public に呼び出された場合 <see langword="false"/>
		/// </param>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネントデザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.Timer = new System.Windows.Forms.Timer( this.components );
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Timer
			// 
			this.Timer.Enabled = true;
			this.Timer.Interval = 1500;
			this.Timer.Tick += new System.EventHandler( this.Timer_Tick );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 10, 3 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 70, 12 );
			this.label1.TabIndex = 0;
			this.label1.Text = "AmazonPolly";
			// 
			// PollyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))) );
			this.ClientSize = new System.Drawing.Size( 136, 18 );
			this.Controls.Add( this.label1 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PollyForm";
			this.Load += new System.EventHandler( this.SpeakForm_Load );
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
