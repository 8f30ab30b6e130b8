// Stand-in for NAudio's WaveOut and AudioFileReader: the real WaveOut calls winmm.dll, which this
// machine lacks. The devices are the names in NAUDIO_DEVICES (';' between them, none when unset).
// Play lasts as long as the sound; when NAUDIO_OUT names a folder, each WaveOut writes what it
// played, volume applied, to waveout<DeviceNumber>.wav there. Reading the WAV is NAudio.Core's.
using System;
using System.IO;
using System.Threading;
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave {
	public struct WaveOutCapabilities {
		public string ProductName { get; internal set; }
	}

	public class AudioFileReader : WaveFileReader {
		public AudioFileReader(string fileName) : base(fileName) {
		}
	}

	public class WaveOut : IDisposable {
		private IWaveProvider source;
		private Timer playing;
		private SynchronizationContext context;

		private static string[] Devices {
			get {
				string names = Environment.GetEnvironmentVariable("NAUDIO_DEVICES");
				return string.IsNullOrEmpty(names) ? new string[0] : names.Split(';');
			}
		}

		public static int DeviceCount {
			get { return Devices.Length; }
		}

		public static WaveOutCapabilities GetCapabilities(int devNumber) {
			return new WaveOutCapabilities { ProductName = Devices[devNumber] };
		}

		/// <summary>
		/// -1 is the default device.
		/// </summary>
		public int DeviceNumber { get; set; } = -1;

		public float Volume { get; set; } = 1;

		/// <summary>
		/// Raised through the SynchronizationContext of the thread that called Play.
		/// </summary>
		public event EventHandler<StoppedEventArgs> PlaybackStopped;

		public void Init(IWaveProvider waveProvider) {
			source = waveProvider;
		}

		public void Play() {
			VolumeSampleProvider samples = new VolumeSampleProvider(source.ToSampleProvider());
			samples.Volume = Volume;
			WaveFormat format = samples.WaveFormat;
			string folder = Environment.GetEnvironmentVariable("NAUDIO_OUT");
			WaveFileWriter writer = null;
			if (!string.IsNullOrEmpty(folder)) {
				writer = new WaveFileWriter(Path.Combine(folder, "waveout" + DeviceNumber + ".wav"), new WaveFormat(format.SampleRate, 16, format.Channels));
			}
			long played = 0;
			float[] buffer = new float[format.SampleRate];
			int count;
			while ((count = samples.Read(buffer, 0, buffer.Length)) > 0) {
				played += count;
				if (writer != null) {
					writer.WriteSamples(buffer, 0, count);
				}
			}
			if (writer != null) {
				writer.Dispose();
			}

			context = SynchronizationContext.Current;
			long milliseconds = played * 1000 / format.SampleRate / format.Channels;
			playing = new Timer(state => Stop(), null, milliseconds, Timeout.Infinite);
		}

		public void Stop() {
			Timer timer = Interlocked.Exchange(ref playing, null);
			if (timer == null) {
				return;
			}
			timer.Dispose();
			if (context != null) {
				context.Post(state => RaisePlaybackStopped(), null);
			} else {
				RaisePlaybackStopped();
			}
		}

		public void Dispose() {
			Stop();
		}

		private void RaisePlaybackStopped() {
			PlaybackStopped?.Invoke(this, new StoppedEventArgs());
		}
	}
}
