// Stand-in piece: Debian's espeak-ng, which speaks for the SAPI and System.Speech stand-ins
// (SpeechLib.SpVoice and System.Speech.Synthesis.SpeechSynthesizer in this folder).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Stubs {
	internal static class EspeakNg {
		private static List<string[]> voices;

		/// <summary>
		/// The installed voices, in espeak-ng's order: { VoiceName, File } (File is what -v takes).
		/// </summary>
		public static List<string[]> Voices {
			get {
				if (voices == null) {
					voices = new List<string[]>();
					string[] lines = Encoding.UTF8.GetString(Run("--voices", "")).Split('\n');
					// Columns: Pty, Language, Age/Gender, VoiceName, File, Other Languages.
					for (int i = 1; i < lines.Length; i++) {
						string[] col = lines[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
						if (col.Length >= 5) {
							voices.Add(new[] { col[3], col[4] });
						}
					}
				}
				return voices;
			}
		}

		/// <summary>
		/// Runs espeak-ng with the text on its standard input and returns what it wrote out.
		/// </summary>
		public static byte[] Run(string arguments, string text) {
			ProcessStartInfo si = new ProcessStartInfo("espeak-ng", arguments);
			si.UseShellExecute = false;
			si.RedirectStandardInput = true;
			si.RedirectStandardOutput = true;
			using (Process p = Process.Start(si))
			using (MemoryStream output = new MemoryStream()) {
				byte[] input = Encoding.UTF8.GetBytes(text);
				p.StandardInput.BaseStream.Write(input, 0, input.Length);
				p.StandardInput.Close();
				p.StandardOutput.BaseStream.CopyTo(output);
				p.WaitForExit();
				if (p.ExitCode != 0) {
					throw new InvalidOperationException("espeak-ng " + arguments + " exited with " + p.ExitCode);
				}
				return output.ToArray();
			}
		}
	}
}
