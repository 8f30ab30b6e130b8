using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HeartyTalker;
using Microsoft.Win32;
using Xunit;

// The program's settings are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HeartyTalker.Tests {
	/// <summary>
	/// A clean HKCU\Software\HeartyTalker with a new data folder, and a new folder where the audio
	/// stand-in writes what it played (NAUDIO_OUT).
	/// </summary>
	public class TestEnv : IDisposable {
		public readonly string DataFolder;
		public readonly string PlayedFolder;

		public TestEnv(string devices = "") {
			string root = Path.Combine(Path.GetTempPath(), "HeartyTalkerTest" + Guid.NewGuid().ToString("N"));
			DataFolder = Directory.CreateDirectory(Path.Combine(root, "data")).FullName;
			PlayedFolder = Directory.CreateDirectory(Path.Combine(root, "played")).FullName;
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\HeartyTalker", false);
			Registry.CurrentUser.CreateSubKey(@"Software\HeartyTalker").SetValue("DataFolderPath", DataFolder);
			Environment.SetEnvironmentVariable("NAUDIO_OUT", PlayedFolder);
			Environment.SetEnvironmentVariable("NAUDIO_DEVICES", devices);
			CData.Load();
			// As in the program, where Application.Run installs it.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		public string Played(int deviceNumber) {
			return Path.Combine(PlayedFolder, "waveout" + deviceNumber + ".wav");
		}

		public static void WaitSpoken(SpeakForm talker) {
			Stopwatch sw = Stopwatch.StartNew();
			while (talker.Speaking && sw.ElapsedMilliseconds < 20000) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.False(talker.Speaking);
		}

		/// <summary>
		/// Answers the next dialog of type T once it is shown.
		/// </summary>
		public static void Answer<T>(Action<T> answer) where T : Form {
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) => {
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dlg != null) {
					timer.Dispose();
					answer(dlg);
				}
			};
			timer.Start();
		}

		public static T Find<T>(Control parent, string name) where T : Control {
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Raises a protected On... event method, as a mouse would.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e) {
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		public void Dispose() {
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
				form.Dispose();
			}
		}
	}
}
