/*
 * One row of output-device settings, tied to slot Number of the CData device arrays. SetData fills
 * the device list and loads that slot's name, use flag and volume. SaveData writes them back to
 * the same slot, so SetData must run first. The checkbox and trackbar events keep the panel and
 * the label in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NAudio.Wave;

namespace HeartyTalker {

	/// <summary>
	/// デバイスセット用コンロトール
	/// </summary>
	public class SetDeviceCtrl : UserControl {

		private int Number;

		private IContainer components;
		private CheckBox CB_Use;
		private ComboBox CB_DeviceName;
		private TrackBar TB_VolumeValue;
		private PictureBox pictureBox1;
		private Panel PN_Panel;
		private Label LB_VolumeValue;

		public SetDeviceCtrl() {
			InitializeComponent();
		}

		/// <summary>
		/// コントロールの設定
		/// </summary>
		/// <param name="num"></param>
		public void SetData(int num) {
			//番号を保存
			Number = num;

			int n = 0;
			CB_DeviceName.Items.Add("既定");

			//全デバイスを調べる
			for(int i = 0; i < WaveOut.DeviceCount; i++) {

				WaveOutCapabilities wc = WaveOut.GetCapabilities(i);
				CB_DeviceName.Items.Add(wc.ProductName);

				// The index i+1 skips the default entry at 0. If no name matches, 0 stays
				// selected, and with duplicate names the last match wins.
				if(wc.ProductName == CData.OutDeviceName[Number]) {
					n = i + 1;
				}
			}

			CB_DeviceName.SelectedIndex = n;
			CB_Use.Checked				= CData.OutDeviceUse[Number];

			//０番は必ず有効
			if(num == 0) {
				// Slot 0 is forced on and its checkbox is hidden, so SaveData always stores true
				// for it.
				CB_Use.Checked	 = true;
				CB_Use.Visible	 = false;
			}

			TB_VolumeValue.Value = CData.OutDeviceVolume[Number];
			// Needed because ValueChanged does not fire when the stored volume equals the current
			// value, for example 0.
			SetVolumeValue();

			//パネル表示
			SetPanelVisible();
		}

		/// <summary>
		/// データを保存
		/// </summary>
		public void SaveData() {

			CData.OutDeviceName[Number]		= CB_DeviceName.Text;
			CData.OutDeviceUse[Number]		= CB_Use.Checked;
			CData.OutDeviceVolume[Number]	= TB_VolumeValue.Value;
		}

		private void CB_Use_CheckedChanged(object sender, EventArgs e) {
			SetPanelVisible();
		}

		/// <summary>
		/// パネル表示
		/// </summary>
		private void SetPanelVisible() {
			PN_Panel.Visible = CB_Use.Checked;
		}

		/// <summary>
		/// 音量値表示
		/// </summary>
		private void SetVolumeValue() {
			LB_VolumeValue.Text = TB_VolumeValue.Value.ToString();
		}

		private void TB_VolumeValue_ValueChanged(object sender, EventArgs e) {
			SetVolumeValue();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.CB_Use = new System.Windows.Forms.CheckBox();
			this.CB_DeviceName = new System.Windows.Forms.ComboBox();
			this.TB_VolumeValue = new System.Windows.Forms.TrackBar();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.PN_Panel = new System.Windows.Forms.Panel();
			this.LB_VolumeValue = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.TB_VolumeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.PN_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// CB_Use
			// 
			this.CB_Use.AutoSize = true;
			this.CB_Use.Location = new System.Drawing.Point(12, 15);
			this.CB_Use.Name = "CB_Use";
			this.CB_Use.Size = new System.Drawing.Size(15, 14);
			this.CB_Use.TabIndex = 25;
			this.CB_Use.UseVisualStyleBackColor = true;
			this.CB_Use.CheckedChanged += new System.EventHandler(this.CB_Use_CheckedChanged);
			// 
			// CB_DeviceName
			// 
			this.CB_DeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_DeviceName.FormattingEnabled = true;
			this.CB_DeviceName.Location = new System.Drawing.Point(264, 9);
			this.CB_DeviceName.Name = "CB_DeviceName";
			this.CB_DeviceName.Size = new System.Drawing.Size(220, 20);
			this.CB_DeviceName.TabIndex = 24;
			// 
			// TB_VolumeValue
			// 
			this.TB_VolumeValue.LargeChange = 10;
			this.TB_VolumeValue.Location = new System.Drawing.Point(47, 8);
			this.TB_VolumeValue.Maximum = 100;
			this.TB_VolumeValue.Name = "TB_VolumeValue";
			this.TB_VolumeValue.Size = new System.Drawing.Size(194, 45);
			this.TB_VolumeValue.TabIndex = 26;
			this.TB_VolumeValue.TickStyle = System.Windows.Forms.TickStyle.None;
			this.TB_VolumeValue.ValueChanged += new System.EventHandler(this.TB_VolumeValue_ValueChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::HeartyTalker.Properties.Resources.SpeakerImage;
			this.pictureBox1.Location = new System.Drawing.Point(3, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(38, 26);
			this.pictureBox1.TabIndex = 27;
			this.pictureBox1.TabStop = false;
			// 
			// PN_Panel
			// 
			this.PN_Panel.Controls.Add(this.LB_VolumeValue);
			this.PN_Panel.Controls.Add(this.pictureBox1);
			this.PN_Panel.Controls.Add(this.TB_VolumeValue);
			this.PN_Panel.Controls.Add(this.CB_DeviceName);
			this.PN_Panel.Location = new System.Drawing.Point(33, 3);
			this.PN_Panel.Name = "PN_Panel";
			this.PN_Panel.Size = new System.Drawing.Size(494, 37);
			this.PN_Panel.TabIndex = 28;
			// 
			// LB_VolumeValue
			// 
			this.LB_VolumeValue.AutoSize = true;
			this.LB_VolumeValue.Location = new System.Drawing.Point(240, 12);
			this.LB_VolumeValue.Name = "LB_VolumeValue";
			this.LB_VolumeValue.Size = new System.Drawing.Size(35, 12);
			this.LB_VolumeValue.TabIndex = 28;
			this.LB_VolumeValue.Text = "label1";
			// 
			// SetDeviceCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PN_Panel);
			this.Controls.Add(this.CB_Use);
			this.Name = "SetDeviceCtrl";
			this.Size = new System.Drawing.Size(623, 304);
			((System.ComponentModel.ISupportInitialize)(this.TB_VolumeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.PN_Panel.ResumeLayout(false);
			this.PN_Panel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
