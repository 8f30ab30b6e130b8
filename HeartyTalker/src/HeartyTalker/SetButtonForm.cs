/*
 * Dialog that edits one button's display label and spoken text. The caller passes the current
 * values to the constructor, shows the dialog, and on DialogResult.OK reads RetLabel and RetTalk.
 * OK requires both fields to be filled, Clear returns both as empty strings after a yes/no
 * confirmation, and Cancel leaves them unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HeartyTalker {
	public class SetButtonForm : System.Windows.Forms.Form {
		public string RetLabel;
		public string RetTalk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox ED_Label;
		private System.Windows.Forms.TextBox ED_Talk;
		private System.Windows.Forms.Button BT_Cancel;
		private System.Windows.Forms.Button BT_OK;
		private System.Windows.Forms.Button BT_Clear;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public SetButtonForm(string lb, string tk) {
			InitializeComponent();
			ED_Label.Text = lb;
			ED_Talk.Text = tk;
		}



		private void BT_OK_Click(object sender, EventArgs e) {
			// With an empty field the dialog stays open, and no result is set.
			if (ED_Talk.Text == "" || ED_Label.Text == "") {
				MessageBox.Show("未入力があります。");
				return;
			}
			RetTalk = ED_Talk.Text;
			RetLabel = ED_Label.Text;
			DialogResult = System.Windows.Forms.DialogResult.OK;

			Close();

		}

		private void BT_Clear_Click(object sender, EventArgs e) {
			// This is the only path that closes with OK while returning empty values.
			if (MessageBox.Show("このボタンをクリアしていいですか？", "", MessageBoxButtons.YesNo) == DialogResult.Yes) {
				RetTalk = "";
				RetLabel = "";
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}


		private void BT_Cancel_Click(object sender, EventArgs e) {
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ED_Label = new System.Windows.Forms.TextBox();
			this.ED_Talk = new System.Windows.Forms.TextBox();
			this.BT_Cancel = new System.Windows.Forms.Button();
			this.BT_OK = new System.Windows.Forms.Button();
			this.BT_Clear = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 19);
			this.label1.TabIndex = 5;
			this.label1.Text = "表示用";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(12, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 19);
			this.label2.TabIndex = 6;
			this.label2.Text = "読み上げ用";
			// 
			// ED_Label
			// 
			this.ED_Label.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ED_Label.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.ED_Label.Location = new System.Drawing.Point(22, 40);
			this.ED_Label.Name = "ED_Label";
			this.ED_Label.Size = new System.Drawing.Size(197, 26);
			this.ED_Label.TabIndex = 0;
			// 
			// ED_Talk
			// 
			this.ED_Talk.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ED_Talk.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.ED_Talk.Location = new System.Drawing.Point(14, 121);
			this.ED_Talk.Multiline = true;
			this.ED_Talk.Name = "ED_Talk";
			this.ED_Talk.Size = new System.Drawing.Size(412, 102);
			this.ED_Talk.TabIndex = 1;
			// 
			// BT_Cancel
			// 
			this.BT_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.BT_Cancel.Location = new System.Drawing.Point(281, 271);
			this.BT_Cancel.Name = "BT_Cancel";
			this.BT_Cancel.Size = new System.Drawing.Size(102, 59);
			this.BT_Cancel.TabIndex = 3;
			this.BT_Cancel.Text = "キャンセル";
			this.BT_Cancel.UseVisualStyleBackColor = true;
			this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
			// 
			// BT_OK
			// 
			this.BT_OK.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.BT_OK.Location = new System.Drawing.Point(12, 271);
			this.BT_OK.Name = "BT_OK";
			this.BT_OK.Size = new System.Drawing.Size(102, 59);
			this.BT_OK.TabIndex = 2;
			this.BT_OK.Text = "登録";
			this.BT_OK.UseVisualStyleBackColor = true;
			this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
			// 
			// BT_Clear
			// 
			this.BT_Clear.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.BT_Clear.Location = new System.Drawing.Point(139, 289);
			this.BT_Clear.Name = "BT_Clear";
			this.BT_Clear.Size = new System.Drawing.Size(67, 41);
			this.BT_Clear.TabIndex = 4;
			this.BT_Clear.Text = "クリア";
			this.BT_Clear.UseVisualStyleBackColor = true;
			this.BT_Clear.Click += new System.EventHandler(this.BT_Clear_Click);
			// 
			// SetButtonForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(449, 342);
			this.Controls.Add(this.BT_Clear);
			this.Controls.Add(this.BT_OK);
			this.Controls.Add(this.BT_Cancel);
			this.Controls.Add(this.ED_Talk);
			this.Controls.Add(this.ED_Label);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetButtonForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SetButtonForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
