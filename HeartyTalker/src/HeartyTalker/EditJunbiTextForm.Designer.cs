using System.Drawing;
using System.Windows.Forms;

namespace HeartyTalker
{
    partial class EditJunbiTextForm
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
            ED_Text = new TextBox();
            BT_OK = new Button();
            BT_Cancel = new Button();
            label1 = new Label();
            SuspendLayout();
            // 
            // ED_Text
            // 
            ED_Text.Font = new Font("MS UI Gothic", 14F, FontStyle.Regular, GraphicsUnit.Point, 128);
            ED_Text.Location = new Point(22, 39);
            ED_Text.Multiline = true;
            ED_Text.Name = "ED_Text";
            ED_Text.ScrollBars = ScrollBars.Vertical;
            ED_Text.Size = new Size(977, 348);
            ED_Text.TabIndex = 0;
            // 
            // BT_OK
            // 
            BT_OK.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            BT_OK.Location = new Point(93, 410);
            BT_OK.Margin = new Padding(5, 4, 5, 4);
            BT_OK.Name = "BT_OK";
            BT_OK.Size = new Size(170, 88);
            BT_OK.TabIndex = 5;
            BT_OK.Text = "登録";
            BT_OK.UseVisualStyleBackColor = true;
            BT_OK.Click += BT_OK_Click;
            // 
            // BT_Cancel
            // 
            BT_Cancel.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            BT_Cancel.Location = new Point(541, 410);
            BT_Cancel.Margin = new Padding(5, 4, 5, 4);
            BT_Cancel.Name = "BT_Cancel";
            BT_Cancel.Size = new Size(170, 88);
            BT_Cancel.TabIndex = 6;
            BT_Cancel.Text = "キャンセル";
            BT_Cancel.UseVisualStyleBackColor = true;
            BT_Cancel.Click += BT_Cancel_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.ForeColor = Color.Red;
            label1.Location = new Point(89, 9);
            label1.Name = "label1";
            label1.Size = new Size(326, 24);
            label1.TabIndex = 7;
            label1.Text = "空行があるとそこで分割されます。";
            // 
            // EditJunbiTextForm
            // 
            AutoScaleDimensions = new SizeF(10F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1025, 511);
            Controls.Add(label1);
            Controls.Add(BT_OK);
            Controls.Add(BT_Cancel);
            Controls.Add(ED_Text);
            Name = "EditJunbiTextForm";
            Text = "準備テキストの編集";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TextBox ED_Text;
        private Button BT_OK;
        private Button BT_Cancel;
        private Label label1;
    }
}
