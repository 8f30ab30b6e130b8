/*
 * Builds the main window. The constructor creates and shows the speaking window, fills the talker
 * list from talker.txt, creates the preset buttons, lists the prepared text and hands output slots
 * 0 and 1 to the two device controls. Speaking always writes Talk.dat first and then calls the
 * speaking window's Talk. Every edit of a talker, preset, prepared text or output goes into
 * CData's static fields and is saved at once, so those fields are the state all handlers share.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HeartyTalker
{
    /// <summary>
    /// メイン画面。喋る窓（Sapi5Form）を作り、プリセットボタン、準備テキスト、出力先をつなぐ。
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// 喋る窓。他のプログラムからもメッセージ1731で使われる。
        /// </summary>
        private Sapi5Form Talker;
        /// <summary>
        /// Sized from CData.ButtonCount. Each button's Tag holds its index, which the click
        /// handlers use to reach ButtonLabel and ButtonTalk.
        /// </summary>
        private Button[] PresetButtons = new Button[CData.ButtonCount];

        public Form1()
        {
            // Must run first, because the rest of the constructor fills controls that it creates.
            InitializeComponent();

            // 喋る窓を作ると、喋れる人が talker.txt に書かれる（名前ごとに空行付き）。
            Talker = new Sapi5Form();
            Talker.Show();
            // The file is read as UTF-16, and blank separator lines are skipped. ReadAllLines
            // throws if talker.txt is missing.
            foreach (string name in File.ReadAllLines(CData.DataFolder + @"\talker.txt", Encoding.Unicode))
            {
                if (name != "")
                {
                    CB_Talker.Items.Add(name);
                }
            }
            // Changing the selection raises CB_Talker_SelectedIndexChanged, which stores and saves
            // the name. A stored name that is not listed leaves SelectedIndex at -1, so the first
            // talker then replaces it in the registry.
            CB_Talker.SelectedItem = CData.TalkerName;
            if (CB_Talker.SelectedIndex < 0 && CB_Talker.Items.Count > 0)
            {
                CB_Talker.SelectedIndex = 0;
            }

            for (int ii = 0; ii < PresetButtons.Length; ii++)
            {
                Button bt = new Button();
                // The name BT_Preset plus the index is how the tests find each button.
                bt.Name = "BT_Preset" + ii;
                bt.Tag = ii;
                bt.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
                bt.Size = new Size(127, 50);
                bt.UseVisualStyleBackColor = true;
                bt.Click += PresetButton_Click;
                bt.MouseUp += PresetButton_MouseUp;
                PresetButtons[ii] = bt;
                PN_Buttons.Controls.Add(bt);
            }
            // Runs after all buttons exist, because ShowButtons writes a label into every array
            // slot.
            ShowButtons();
            ShowJunbiText();

            DC_Out1.SetData(0);
            DC_Out2.SetData(1);
        }

        /// <summary>
        /// Talk.dat を書いて喋る窓に喋らせる。
        /// </summary>
        private void Speak(string text)
        {
            // The order matters: Talk.dat must be written before Talk is asked to speak it.
            CDefaultTalker.WriteTalkData(text);
            Talker.Talk();
        }

        private void CB_Talker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With DropDownList style, Text is the selected item's name.
            CData.TalkerName = CB_Talker.Text;
            CData.Save();
        }

        private void ShowButtons()
        {
            for (int ii = 0; ii < PresetButtons.Length; ii++)
            {
                PresetButtons[ii].Text = CData.ButtonLabel[ii];
            }
        }

        private void PresetButton_Click(object sender, EventArgs e)
        {
            int no = (int)((Button)sender).Tag;
            // 読み上げ文の無いボタンは登録画面を開く。
            if (CData.ButtonTalk[no] == "")
            {
                EditButton(no);
                return;
            }
            // Reached only when the button has talk text.
            Speak(CData.ButtonTalk[no]);
        }

        private void PresetButton_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click always opens the editor, even when the button already has text.
            if (e.Button == MouseButtons.Right)
            {
                EditButton((int)((Button)sender).Tag);
            }
        }

        /// <summary>
        /// ボタンの登録。クリアされたら表示用も読み上げ用も空になる。
        /// </summary>
        private void EditButton(int no)
        {
            // The dialog starts with the current values. Anything but OK returns before CData is
            // touched or saved.
            using (SetButtonForm dlg = new SetButtonForm(CData.ButtonLabel[no], CData.ButtonTalk[no]))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                CData.ButtonLabel[no] = dlg.RetLabel;
                CData.ButtonTalk[no] = dlg.RetTalk;
            }
            CData.Save();
            ShowButtons();
        }

        private void BT_EditJunbi_Click(object sender, EventArgs e)
        {
            using (EditJunbiTextForm dlg = new EditJunbiTextForm(CData.JunbiText))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                CData.JunbiText = dlg.JunbiText;
            }
            CData.Save();
            ShowJunbiText();
        }

        /// <summary>
        /// 準備テキストを空行で分割して並べる。
        /// </summary>
        private void ShowJunbiText()
        {
            LB_Junbi.Items.Clear();
            // A separator is a line break, any whitespace including further line breaks, then a
            // line break. For example, "皆さん、\r\nおはようございます。\r\n\r\n \r\n\r\n本日の予定です。" splits into
            // two parts.
            foreach (string part in Regex.Split(CData.JunbiText, @"\r?\n\s*\n"))
            {
                // Line breaks inside a part are removed without a space, so the first part becomes
                // "皆さん、おはようございます。".
                string str = part.Replace("\r", "").Replace("\n", "").Trim();
                // Skips empty parts, such as the one left by trailing blank lines.
                if (str != "")
                {
                    LB_Junbi.Items.Add(str);
                }
            }
        }

        private void LB_Junbi_Click(object sender, EventArgs e)
        {
            // A click below the last item leaves SelectedIndex at -1, and nothing is spoken.
            if (LB_Junbi.SelectedIndex >= 0)
            {
                Speak((string)LB_Junbi.SelectedItem);
            }
        }

        private void BT_SaveDevice_Click(object sender, EventArgs e)
        {
            // Both controls' SaveData run before the single registry write by CData.Save.
            DC_Out1.SaveData();
            DC_Out2.SaveData();
            CData.Save();
        }
    }
}
