/*
 * Drives Form1 through its named controls. The tests cover preset speaking and editing, splitting
 * and speaking the prepared text, and how saved output settings affect the next speech. Dialog
 * answers are queued with TestEnv.Answer before the click that opens the dialog. Results are
 * checked through CData reread from the registry, speach.wav, and the files that TestEnv.Played
 * names per device number.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace HeartyTalker.Tests {
	public class Form1Tests {
		[Fact]
		public void PresetButtonSpeaksItsTextOnOutput0() {
			using (TestEnv env = new TestEnv()) {
				StorePreset(0, "挨拶", "こんにちは");
				Form1 form = Open();
				Button bt = TestEnv.Find<Button>(form, "BT_Preset0");
				Assert.Equal("挨拶", bt.Text);

				// Button 0 has talk text, so the click speaks instead of opening the editor.
				bt.PerformClick();
				TestEnv.WaitSpoken(Talker);
				Assert.True(new FileInfo(CData.DataFolder + @"\speach.wav").Length > 2000);
				// Output 1 is off until it is set.
				Assert.Equal(new[] { env.Played(-1) }, Directory.GetFiles(env.PlayedFolder));
			}
		}

		[Fact]
		public void PresetIsStoredAfterOkClearedAfterClearAndUnchangedAfterCancel() {
			using (new TestEnv()) {
				Form1 form = Open();
				Button bt = TestEnv.Find<Button>(form, "BT_Preset3");

				// A button with no text opens the dialog when clicked.
				TestEnv.Answer<SetButtonForm>(dlg => {
					// This answer is consumed by the bt.PerformClick below. The click opens the
					// dialog because ButtonTalk[3] is still empty.
					TestEnv.Find<TextBox>(dlg, "ED_Label").Text = "お礼";
					TestEnv.Find<TextBox>(dlg, "ED_Talk").Text = "ありがとうございます";
					TestEnv.Find<Button>(dlg, "BT_OK").PerformClick();
				});
				bt.PerformClick();
				Assert.Equal("お礼", bt.Text);

				TestEnv.Answer<SetButtonForm>(dlg => {
					TestEnv.Find<TextBox>(dlg, "ED_Label").Text = "別";
					TestEnv.Find<Button>(dlg, "BT_Cancel").PerformClick();
				});
				// A right click opens the editor even on a filled button. Cancel must leave the
				// label at お礼.
				RightClick(bt);
				Assert.Equal("お礼", bt.Text);
				// Rereading the registry shows that OK was saved and Cancel was not.
				CData.Load();
				Assert.Equal("お礼", CData.ButtonLabel[3]);
				Assert.Equal("ありがとうございます", CData.ButtonTalk[3]);

				// Clear asks in a MessageBox first; past it, the dialog answers OK with both empty.
				TestEnv.Answer<SetButtonForm>(dlg => {
					// Sets the results directly instead of going through the dialog's controls.
					dlg.RetLabel = "";
					dlg.RetTalk = "";
					dlg.DialogResult = DialogResult.OK;
				});
				RightClick(bt);
				Assert.Equal("", bt.Text);
				CData.Load();
				Assert.Equal("", CData.ButtonTalk[3]);
			}
		}

		[Fact]
		public void PreparedTextIsSplitAtBlankLinesAndAChosenPartIsSpoken() {
			using (TestEnv env = new TestEnv()) {
				Form1 form = Open();
				TestEnv.Answer<EditJunbiTextForm>(dlg => {
					// The whitespace-only line between separators counts as part of one blank gap.
					// The line break inside the first part is removed, giving exactly the two
					// expected items.
					TestEnv.Find<TextBox>(dlg, "ED_Text").Text = "皆さん、\r\nおはようございます。\r\n\r\n \r\n\r\n本日の予定です。\r\n";
					TestEnv.Find<Button>(dlg, "BT_OK").PerformClick();
				});
				TestEnv.Find<Button>(form, "BT_EditJunbi").PerformClick();
				ListBox parts = TestEnv.Find<ListBox>(form, "LB_Junbi");
				Assert.Equal(new[] { "皆さん、おはようございます。", "本日の予定です。" }, parts.Items.Cast<string>());

				// A cancelled edit must leave the two parts as they were.
				TestEnv.Answer<EditJunbiTextForm>(dlg => TestEnv.Find<Button>(dlg, "BT_Cancel").PerformClick());
				TestEnv.Find<Button>(form, "BT_EditJunbi").PerformClick();
				Assert.Equal(2, parts.Items.Count);

				parts.SelectedIndex = 1;
				// ListBox has no PerformClick, so OnClick is raised to reach LB_Junbi_Click.
				TestEnv.Raise(parts, "OnClick", EventArgs.Empty);
				TestEnv.WaitSpoken(Talker);
				Assert.True(File.Exists(env.Played(-1)));
			}
		}

		[Fact]
		public void SavedDeviceSettingsAreUsedByTheNextSpeech() {
			using (TestEnv env = new TestEnv("スピーカー;ヘッドホン")) {
				StorePreset(0, "挨拶", "こんにちは");
				Form1 form = Open();
				SetDeviceCtrl out2 = TestEnv.Find<SetDeviceCtrl>(form, "DC_Out2");
				// Turns on slot 1 at device index 1 with volume 50, while slot 0 stays on the
				// default device at 100.
				TestEnv.Find<CheckBox>(out2, "CB_Use").Checked = true;
				TestEnv.Find<ComboBox>(out2, "CB_DeviceName").SelectedItem = "ヘッドホン";
				TestEnv.Find<TrackBar>(out2, "TB_VolumeValue").Value = 50;
				TestEnv.Find<Button>(form, "BT_SaveDevice").PerformClick();
				CData.Load();
				Assert.True(CData.OutDeviceUse[1]);
				Assert.Equal("ヘッドホン", CData.OutDeviceName[1]);

				TestEnv.Find<Button>(form, "BT_Preset0").PerformClick();
				TestEnv.WaitSpoken(Talker);
				// Slot 0's name "既定" maps to device -1 and slot 1's ヘッドホン maps to 1. Volume 50
				// against 100 should give a peak ratio of about 0.5.
				Assert.InRange(Peak(env.Played(1)) / Peak(env.Played(-1)), 0.49, 0.51);
			}
		}

		private static Sapi5Form Talker {
			// Single requires exactly one open Sapi5Form, the one Form1's constructor creates.
			get { return Application.OpenForms.OfType<Sapi5Form>().Single(); }
		}

		private static Form1 Open() {
			Form1 form = new Form1();
			form.Show();
			// Selecting a talker raises Form1's change handler, which stores and saves TalkerName.
			TestEnv.Find<ComboBox>(form, "CB_Talker").SelectedItem = "Japanese";
			return form;
		}

		private static void StorePreset(int no, string label, string talk) {
			CData.ButtonLabel[no] = label;
			CData.ButtonTalk[no] = talk;
			CData.Save();
		}

		private static void RightClick(Control control) {
			// Raises MouseUp with the right button, which PresetButton_MouseUp turns into
			// EditButton.
			TestEnv.Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
		}

		private static float Peak(string wav) {
			using (WaveFileReader reader = new WaveFileReader(wav)) {
				ISampleProvider samples = reader.ToSampleProvider();
				// Reads the whole file in one pass and returns the largest absolute sample.
				float[] buffer = new float[reader.SampleCount];
				samples.Read(buffer, 0, buffer.Length);
				return buffer.Max(Math.Abs);
			}
		}
	}
}
