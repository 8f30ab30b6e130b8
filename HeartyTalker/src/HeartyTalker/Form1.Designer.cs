using System.Drawing;
using System.Windows.Forms;

namespace HeartyTalker
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            CB_Talker = new ComboBox();
            PN_Buttons = new FlowLayoutPanel();
            BT_EditJunbi = new Button();
            LB_Junbi = new ListBox();
            label2 = new Label();
            DC_Out1 = new SetDeviceCtrl();
            DC_Out2 = new SetDeviceCtrl();
            BT_SaveDevice = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(72, 16);
            label1.TabIndex = 0;
            label1.Text = "喋る人";
            // 
            // CB_Talker
            // 
            CB_Talker.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_Talker.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            CB_Talker.FormattingEnabled = true;
            CB_Talker.Location = new Point(90, 12);
            CB_Talker.Name = "CB_Talker";
            CB_Talker.Size = new Size(300, 24);
            CB_Talker.TabIndex = 1;
            CB_Talker.SelectedIndexChanged += CB_Talker_SelectedIndexChanged;
            // 
            // PN_Buttons
            // 
            PN_Buttons.Location = new Point(12, 45);
            PN_Buttons.Name = "PN_Buttons";
            PN_Buttons.Size = new Size(540, 170);
            PN_Buttons.TabIndex = 2;
            // 
            // BT_EditJunbi
            // 
            BT_EditJunbi.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            BT_EditJunbi.Location = new Point(12, 225);
            BT_EditJunbi.Name = "BT_EditJunbi";
            BT_EditJunbi.Size = new Size(200, 32);
            BT_EditJunbi.TabIndex = 3;
            BT_EditJunbi.Text = "準備テキストの編集";
            BT_EditJunbi.UseVisualStyleBackColor = true;
            BT_EditJunbi.Click += BT_EditJunbi_Click;
            // 
            // LB_Junbi
            // 
            LB_Junbi.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            LB_Junbi.FormattingEnabled = true;
            LB_Junbi.HorizontalScrollbar = true;
            LB_Junbi.Location = new Point(12, 263);
            LB_Junbi.Name = "LB_Junbi";
            LB_Junbi.Size = new Size(540, 148);
            LB_Junbi.TabIndex = 4;
            LB_Junbi.Click += LB_Junbi_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label2.Location = new Point(12, 422);
            label2.Name = "label2";
            label2.Size = new Size(56, 16);
            label2.TabIndex = 5;
            label2.Text = "出力先";
            // 
            // DC_Out1
            // 
            DC_Out1.Location = new Point(12, 442);
            DC_Out1.Name = "DC_Out1";
            DC_Out1.Size = new Size(540, 44);
            DC_Out1.TabIndex = 6;
            // 
            // DC_Out2
            // 
            DC_Out2.Location = new Point(12, 488);
            DC_Out2.Name = "DC_Out2";
            DC_Out2.Size = new Size(540, 44);
            DC_Out2.TabIndex = 7;
            // 
            // BT_SaveDevice
            // 
            BT_SaveDevice.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            BT_SaveDevice.Location = new Point(12, 538);
            BT_SaveDevice.Name = "BT_SaveDevice";
            BT_SaveDevice.Size = new Size(200, 32);
            BT_SaveDevice.TabIndex = 8;
            BT_SaveDevice.Text = "出力先を保存";
            BT_SaveDevice.UseVisualStyleBackColor = true;
            BT_SaveDevice.Click += BT_SaveDevice_Click;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 582);
            Controls.Add(BT_SaveDevice);
            Controls.Add(DC_Out2);
            Controls.Add(DC_Out1);
            Controls.Add(label2);
            Controls.Add(LB_Junbi);
            Controls.Add(BT_EditJunbi);
            Controls.Add(PN_Buttons);
            Controls.Add(CB_Talker);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "Form1";
            Text = "HeartyTalker";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox CB_Talker;
        private FlowLayoutPanel PN_Buttons;
        private Button BT_EditJunbi;
        private ListBox LB_Junbi;
        private Label label2;
        private SetDeviceCtrl DC_Out1;
        private SetDeviceCtrl DC_Out2;
        private Button BT_SaveDevice;
    }
}
