/*
 * Runs as a hidden window that turns text read from Talk.dat in a data folder into a WAV file
 * using the Windows speech synthesizer. Window_Loaded hooks the window's message procedure, starts
 * a two-second timer and then hides the window. A window message 0x06c3 with wParam 1 runs Talk,
 * and with wParam 2 closes the window. On each tick the window closes if IsRunningTalker finds
 * that it can take the named mutex. The data folder is read from the current user's registry once,
 * cached in a static field, and falls back to a folder under My Documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using Windows.Media.SpeechSynthesis;
using Microsoft.Win32;

namespace WpfSpeechOnCoreWithUWPApi
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Null means the registry has not been read yet; an empty string means it holds no usable
        /// folder, so DataFolder falls back to My Documents.
        /// </summary>
        private static string CurrentDataFolder;
        private System.Windows.Threading.DispatcherTimer CheckTimer;

        /// <summary>
        /// 音声合成に使用するVoiceInformationをキャッシュする
        /// </summary>
        private readonly Dictionary<string, VoiceInformation[]> _voiceDic
            = new Dictionary<string, VoiceInformation[]>();

        private bool inited = false;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }


        /// <summary>
        /// ボタンをクリックしたときのイベント
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private async void ButtonDo_Click(object sender, RoutedEventArgs e)
        {
            // Talk is not awaited, so this handler returns at Talk's first await; Talk handles its
            // own exceptions.
            Talk();
        }

        public static string DefaultFolder
        {
            get
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\HeartyTalker";
            }
        }

        public static string DataFolder
        {
            get
            {
                // The registry is read on first access only; later calls reuse the cached result.
                if(CurrentDataFolder == null)
                {
                    LoadDataFolderFromReg();
                }
                if(CurrentDataFolder == "")
                {
                    return System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\HeartyTalker";
                }
                return CurrentDataFolder;
            }
        }

        public static void LoadDataFolderFromReg()
        {
            string regpath;
            RegistryKey key;

            regpath = "Software\\HeartyTalker";
            // CreateSubKey opens the key or creates it, so on a first run the read below simply
            // returns the default "".
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regpath);

            CurrentDataFolder = "";
            if(key == null)
            {
                return;
            }

            CurrentDataFolder = (string)(key.GetValue("DataFolderPath", ""));

            key.Close();

            // A stored path whose directory no longer exists is treated as unset, so DataFolder
            // falls back to the default.
            if (CurrentDataFolder != "")
            {
                if (!Directory.Exists(CurrentDataFolder))
                {
                    CurrentDataFolder = "";
                }
            }
            
        }


        async void Talk()
        {
            string stPath = DataFolder + @"\speach2.wav";
            try
            {
                StreamReader sr;
                sr = new StreamReader(DataFolder + @"\Talk.dat");
                int volume = 80;
                int speed = 50;
                string voice_name = "";
                string message = "";
                int no = 0;
                while (sr.Peek() > -1)
                {
                    if (no == 0)
                    {
                        voice_name = sr.ReadLine();
                    }
                    else if (no == 1)
                    {
                        string strValue = sr.ReadLine();
                        try
                        {
                            // Text that does not parse or overflows Int16 leaves the previous
                            // value, so "abc" keeps the default 50.
                            speed = Convert.ToInt16(strValue);
                        }
                        catch
                        {
                        }
                        // Speed has a floor of 50, the lowest SpeakingRate (0.5), but no ceiling.
                        if (speed < 50)
                        {
                            speed = 50;
                        }
                    }
                    else if (no == 2)
                    {
                        string strValue = sr.ReadLine();
                        try
                        {
                            volume = Convert.ToInt16(strValue);
                        }
                        catch
                        {
                        }
                        // Volume is clamped to 10 to 100, so "150" becomes 100 and gives
                        // AudioVolume 1.0.
                        if (volume < 10)
                        {
                            volume = 10;
                        }
                        else if (volume > 100)
                        {
                            volume = 100;
                        }
                    }
                    else
                    {
                        message = message + sr.ReadLine();
                    }
                    no = no + 1;
                }
                sr.Close();




                // A message made only of 。 and whitespace, such as "。。 ", ends Talk without
                // writing a file.
                if (message.Replace("。", "").Trim() == "")
                {
                    return;
                }

                var voices = SpeechSynthesizer.AllVoices;

                using var synth = new SpeechSynthesizer();

                // A voice matches when its DisplayName is a prefix of the requested name, so
                // "Voice A (extra)" matches "Voice A". The loop keeps going, so the last match in
                // AllVoices order wins. With no match, the synthesizer keeps its default voice.
                foreach (var voice1 in voices)
                {
                    // This check keeps Substring from throwing when the requested name is shorter
                    // than the display name.
                    if (voice_name.Length < voice1.DisplayName.Length)
                    {
                        continue;
                    }
                    var prefix = voice_name.Substring(0, voice1.DisplayName.Length);
                    if (voice1.DisplayName == prefix)
                    {
                        synth.Voice = voice1;
                    }
                }
                // Percent becomes a ratio, so a speed of 120 gives a SpeakingRate of 1.2.
                synth.Options.SpeakingRate = speed / 100.0;
                synth.Options.AudioVolume = volume / 100.0;
                using var stream = await synth.SynthesizeTextToStreamAsync(message);
                using var stream2 = stream.AsStreamForRead();

                // Audio is written to speach2.wav first, so speach.wav is only replaced after the
                // whole file has been written.
                var fileStream = System.IO.File.OpenWrite(stPath);
                stream2.CopyTo(fileStream);
                fileStream.Close();

                string str = DataFolder + @"\speach.wav";
                // File.Move with two arguments throws when the destination exists, so the old
                // speach.wav is deleted first.
                if (File.Exists(str))
                {
                    File.Delete(str);
                }
                File.Move(stPath, str);
                File.Delete(stPath);
            }
            catch
            {
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg,
                                       IntPtr wParam, IntPtr lParam,
                                       ref Boolean handled)
        {

            // Only this message id is acted on. handled is never set and Zero is returned, so WPF
            // goes on to process every message as usual.
            if (msg == 0x06c3)
            {
                if ((int)wParam == 1)
                {
                    Talk();
                }
                else if ((int)wParam == 2)
                {
                    Close();
                }
            }
            return IntPtr.Zero;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)

        {
            var helper = new WindowInteropHelper(this);
            var hs = HwndSource.FromHwnd(helper.Handle);
            // Hide does not destroy the HWND, so this hook keeps receiving messages while the
            // window is hidden.
            hs.AddHook(WndProc);


            CheckTimer = new System.Windows.Threading.DispatcherTimer();
            CheckTimer.Interval = new TimeSpan(0, 0, 2);
            CheckTimer.Tick += new EventHandler(CheckTimer_Tick);
            CheckTimer.Start();

            Hide();

        }


        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            // If the mutex can be taken, no other holder is running, so this helper window closes
            // itself.
            if (IsRunningTalker() == false)
            {
                Close();
            }
        }
        private static bool IsRunningTalker()
        {

            string mutexName = "HeartyTalker";
            // With false, the constructor opens or creates the named mutex without taking
            // ownership of it.
            Mutex mutex = new Mutex(false, mutexName);

            bool hasHandle = false;
            try
            {
                // A timeout of 0 tests once without blocking. An abandoned mutex passes ownership
                // to this thread, so it counts as acquired.
                hasHandle = mutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException)
            {
                hasHandle = true;
            }

            if (hasHandle == false)
            {
                //もともと起動していた
                mutex.Close();
                return true;
            }

            // Ownership is released at once, so this check never holds the mutex between ticks.
            if (hasHandle)
                mutex.ReleaseMutex();
            mutex.Close();
            return false;
        }
    }

    /// <summary>
    /// Base class for bindable objects: derived setters call SetProperty, which raises
    /// PropertyChanged with the caller's property name.
    /// </summary>
    public abstract class NotifyObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティの値をセットし、変更通知イベントを発行します。
        /// </summary>
        protected void SetProperty<T>(
            ref T property, T value,
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // An equal value raises no event, which avoids extra rebinding. object.Equals also
            // handles null on either side.
            if (!object.Equals(property, value))
            {
                property = value;
                this.RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// 変更通知イベントを発行します。
        /// </summary>
        protected virtual void RaisePropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // With no subscribers, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
