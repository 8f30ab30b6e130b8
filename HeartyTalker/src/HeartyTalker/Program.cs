/*
 * Runs the app as a single instance. A named mutex is taken without waiting, and a second launch
 * shows a message and returns. The first launch runs Form1 until it closes, then releases the
 * mutex it owns and closes the handle.
 */
using System;
using System.Windows.Forms;

namespace HeartyTalker {
	/// <summary>
	/// アプリケーションのメイン エントリ ポイントです。
	/// </summary>
	static class Program {
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() {
			//アプリケーション固有名
			string appName = "HeartyTalker";
			//Mutexオブジェクトを作成する
			System.Threading.Mutex mutex = new System.Threading.Mutex(false, appName);
			//ミューテックスの所有権を要求する
			bool hasMutex = false;
			try {
				try {
					hasMutex = mutex.WaitOne(0, false);
				} catch (System.Threading.AbandonedMutexException) {
					//別のアプリケーションが、ミューテックスを解放しないで終了した時
					hasMutex = true;
				}
				//ミューテックスを獲得できたか調べる
				if (hasMutex == false) {
					//獲得できなかった時は、すでに起動していると判断して終了
					MessageBox.Show("既に起動中です。");
					return;
				}

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new Form1());

			} finally {
				// Release only when owned, because releasing a mutex this thread does not own
				// throws.
				if (hasMutex) {
					//ミューテックスを解放する
					mutex.ReleaseMutex();
				}
				//Mutexを解放する
				mutex.Close();
			}
		}
	}
}
