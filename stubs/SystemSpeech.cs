// Stand-in for System.Speech, which Mono lacks: SpeechSynthesizer speaks with Debian's espeak-ng
// and writes the WAV itself (NAudio.Core) in the format asked for. Only the members that
// Sapi5Form calls.
using System.IO;
using System.Speech.AudioFormat;
using System.Text;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Stubs;

namespace System.Speech.AudioFormat {
	/// <summary>
	/// Only Sixteen and Mono exist here. System.Speech also has Eight bits and Stereo channels.
	/// </summary>
	public enum AudioBitsPerSample {
		Sixteen = 16,
	}

	public enum AudioChannel {
		Mono = 1,
	}

	public class SpeechAudioFormatInfo {
		public SpeechAudioFormatInfo(int samplesPerSecond, AudioBitsPerSample bitsPerSample, AudioChannel channel) {
			SamplesPerSecond = samplesPerSecond;
			BitsPerSample = (int)bitsPerSample;
			ChannelCount = (int)channel;
		}

		public int SamplesPerSecond { get; private set; }
		public int BitsPerSample { get; private set; }
		public int ChannelCount { get; private set; }
	}
}

namespace System.Speech.Synthesis {
	public class PromptBuilder {
		internal readonly StringBuilder Text = new StringBuilder();

		public void AppendText(string textToSpeak) {
			Text.Append(textToSpeak);
		}
	}

	public class SpeechSynthesizer : IDisposable {
		private string voiceFile;
		private string outputPath;
		private SpeechAudioFormatInfo outputFormat;

		/// <summary>
		/// 0 to 100, as espeak-ng's amplitude (100 is normal).
		/// </summary>
		public int Volume { get; set; } = 100;

		/// <summary>
		/// -10 to 10, 0 normal; 10 speaks about three times as fast, -10 a third as fast.
		/// </summary>
		public int Rate { get; set; }

		public void SelectVoice(string name) {
			foreach (string[] voice in EspeakNg.Voices) {
				if (voice[0] == name) {
					voiceFile = voice[1];
					return;
				}
			}
			throw new ArgumentException("The voice is not installed: " + name, "name");
		}

		public void SetOutputToWaveFile(string path, SpeechAudioFormatInfo formatInfo) {
			outputPath = path;
			outputFormat = formatInfo;
		}

		public void Speak(PromptBuilder promptBuilder) {
			int wordsPerMinute = (int)(175 * Math.Pow(3, Rate / 10.0));
			string arguments = "--stdin --stdout -a " + Volume + " -s " + wordsPerMinute;
			if (voiceFile != null) {
				arguments += " -v " + voiceFile;
			}
			byte[] wav = EspeakNg.Run(arguments, promptBuilder.Text.ToString());

			WaveFormat format = new WaveFormat(outputFormat.SamplesPerSecond, outputFormat.BitsPerSample, outputFormat.ChannelCount);
			using (WaveFileReader reader = new WaveFileReader(new MemoryStream(wav)))
			using (WaveFileWriter writer = new WaveFileWriter(outputPath, format)) {
				ISampleProvider samples = new WdlResamplingSampleProvider(reader.ToSampleProvider(), format.SampleRate);
				float[] buffer = new float[format.SampleRate];
				int count;
				while ((count = samples.Read(buffer, 0, buffer.Length)) > 0) {
					writer.WriteSamples(buffer, 0, count);
				}
			}
		}

		/// <summary>
		/// This Dispose releases nothing, unlike System.Speech's SpeechSynthesizer, which frees its
		/// voice and output resources.
		/// </summary>
		public void Dispose() {
		}
	}
}
