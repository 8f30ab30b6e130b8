/*
 * Checks CData's data-folder fallback and how GetDeviceNumber maps stored names to device indexes,
 * each test inside a TestEnv.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace HeartyTalker.Tests {
	public class CDataTests {
		[Fact]
		public void DataFolderIsDataFolderPathWhenItExistsElseDocumentsHeartyTalker() {
			using (TestEnv env = new TestEnv()) {
				Assert.Equal(env.DataFolder, CData.DataFolder);

				// Points DataFolderPath at a folder that does not exist, so Load must fall back to
				// Documents\HeartyTalker and create it.
				Registry.CurrentUser.CreateSubKey(@"Software\HeartyTalker").SetValue("DataFolderPath", env.DataFolder + "-gone");
				CData.Load();
				Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\HeartyTalker", CData.DataFolder);
				Assert.True(Directory.Exists(CData.DataFolder));
			}
		}

		[Fact]
		public void GetDeviceNumberFindsTheNamedDeviceAndElseTheDefault() {
			using (new TestEnv("スピーカー;ヘッドホン")) {
				CData.OutDeviceName[1] = "ヘッドホン";
				Assert.Equal(1, CData.GetDeviceNumber(1));
				CData.OutDeviceName[1] = "既定";
				// "既定" and a name with no matching device both give -1.
				Assert.Equal(-1, CData.GetDeviceNumber(1));
				CData.OutDeviceName[1] = "USBヘッドセット";
				Assert.Equal(-1, CData.GetDeviceNumber(1));
			}
		}
	}
}
