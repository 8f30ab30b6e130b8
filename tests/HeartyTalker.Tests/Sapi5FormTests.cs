/*
 * Calls Sapi5Form directly after CDefaultTalker.WriteTalkData. The tests expect a synthesized and
 * played result, false from Talk for only full stops or an uninstalled voice, and answers to
 * window message 1731, whose wParam 1 speaks, 3 reports speaking as 1 or 0, and 2 stops.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HeartyTalker.Tests {
	public class Sapi5FormTests {
		[Fact]
		public void WithSapi5ProgramOnAndNoHelperTheTextIsSynthesizedHereAndPlayed() {
			using (TestEnv env = new TestEnv()) {
				CData.UseSapi5Program = true;
				CData.TalkerName = "Japanese";
				Sapi5Form talker = new Sapi5Form();
				CDefaultTalker.WriteTalkData("おはようございます。");

				Assert.True(talker.Talk());
				TestEnv.WaitSpoken(talker);
				Assert.True(new FileInfo(CData.DataFolder + @"\speach.wav").Length > 2000);
				Assert.True(File.Exists(env.Played(-1)));
				// The test expects Talk.dat to be consumed once it has been spoken.
				Assert.False(File.Exists(CData.DataFolder + @"\Talk.dat"));
			}
		}

		[Fact]
		public void NothingIsPlayedForOnlyFullStopsOrAVoiceNotInstalled() {
			using (TestEnv env = new TestEnv()) {
				Sapi5Form talker = new Sapi5Form();
				CData.TalkerName = "Japanese";
				CDefaultTalker.WriteTalkData("。。 。");
				Assert.False(talker.Talk());

				CData.TalkerName = "Microsoft Haruka Desktop";
				CDefaultTalker.WriteTalkData("こんにちは");
				Assert.False(talker.Talk());
				Assert.False(File.Exists(env.Played(-1)));
			}
		}

		[Fact]
		public void Message1731SpeaksAnswersWhetherSpeakingAndStops() {
			using (new TestEnv()) {
				CData.TalkerName = "Japanese";
				Sapi5Form talker = new Sapi5Form();
				talker.Show();
				CDefaultTalker.WriteTalkData("本日はお集まりいただき、まことにありがとうございます。");

				Assert.Equal(IntPtr.Zero, Send(talker, 1));
				Assert.True(talker.Speaking);
				Assert.Equal((IntPtr)1, Send(talker, 3));
				Send(talker, 2);
				Assert.False(talker.Speaking);
				Assert.Equal(IntPtr.Zero, Send(talker, 3));
				// The test expects 1 back for wParam 30 as well.
				Assert.Equal((IntPtr)1, Send(talker, 30));
			}
		}

		private static IntPtr Send(Form talker, int wParam) {
			Message m = Message.Create(talker.Handle, 1731, (IntPtr)wParam, IntPtr.Zero);
			// The message goes straight to the window's OnMessage, so m.Result can be read as soon
			// as the call returns.
			talker.WindowTarget.OnMessage(ref m);
			return m.Result;
		}
	}
}
