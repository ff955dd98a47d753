/*
 * These integration tests run Form1 with no user present. Each test builds sample LIB and save
 * files in its own temporary folder. It then reaches the form's private fields and handlers
 * through reflection and checks what the controls show or which bytes get written. Modal forms
 * that handlers open are closed by a timer that clicks their accept button. Parallel runs are
 * switched off for the assembly because the tests share Application.OpenForms and UI-thread
 * timers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvoNor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test makes the sample data of stubs/make_sample.py and drives Form1 through its handlers.
public class Form1Tests : IDisposable
{
	/// <summary>
	/// A GUID in "N" format gives each test instance its own folder, so no two tests read or
	/// overwrite each other's files; Dispose removes it.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "belvonor" + Guid.NewGuid().ToString("N"));
	readonly string lib;
	Form1 form = new Form1();
	/// <summary>
	/// Counts the modal forms the timer has closed, so a test can assert that a handler showed one.
	/// </summary>
	int modals;

	public Form1Tests()
	{
		string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/make_sample.py");
		// Blocks until the script ends so the files exist before the test body runs; both paths
		// are quoted so spaces in the temp path survive.
		Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + dir + "\"") { UseShellExecute = false }).WaitForExit();
		lib = Path.Combine(dir, "dat.lib");
	}

	public void Dispose()
	{
		form.Dispose();
		// The recursive delete also removes every copy the test saved into the folder.
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// Reads the field from whatever form is current; OpenLib replaces the form, so fetch fields
	/// again after it, and a misspelled name makes GetField return null and this call throw.
	/// </summary>
	T Get<T>(string name) => (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	string Text(string name) => Get<Control>(name).Text;
	void Set(string name, string text) => Get<Control>(name).Text = text;
	void Select(string name, int index) => Get<ComboBox>(name).SelectedIndex = index;
	void Id(string name, int value) => Get<NumericUpDown>(name).Value = value;
	/// <summary>
	/// Exceptions thrown inside the handler reach the caller wrapped in TargetInvocationException.
	/// </summary>
	object Call(string name, params object[] args) => typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

	// Runs an action as the user would, pressing OK in every dialog and message box it opens.
	void Answer(Action action)
	{
		// A Windows Forms timer ticks on the UI thread, and a modal form's own message loop keeps
		// pumping, so ticks arrive while the action is blocked showing it; they come every 100 ms.
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			// ToList takes a snapshot first, because clicking the accept button closes the form
			// and changes OpenForms during the loop.
			foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal && m.AcceptButton != null).ToList())
			{
				modals++;
				m.AcceptButton.PerformClick();
			}
		};
		timer.Start();
		// The finally block disposes the timer even when the action throws, so no tick reaches the
		// next test.
		try { action(); }
		finally { timer.Dispose(); }
	}

	/// <summary>
	/// Passes a null sender and empty args, matching the (object, EventArgs) signature of the
	/// handlers.
	/// </summary>
	void Click(string handler) => Answer(() => Call(handler, null, EventArgs.Empty));

	void OpenLib(string path)
	{
		// A fresh form means nothing loaded earlier carries over into the new load.
		form.Dispose();
		form = new Form1();
		Get<OpenFileDialog>("openFileDialog2").FileName = path;
		Click("button5_Click_1");
	}

	/// <summary>
	/// Reads a little-endian int at byte r*4 and adds 12; for example, bytes 64 00 00 00 at offset
	/// 224 give Res(file, 56) = 100 + 12 = 112, the base offset the tests use for entry 56.
	/// </summary>
	static int Res(byte[] file, int r) => BitConverter.ToInt32(file, r * 4) + 12;

	[Fact]
	public void OpenLib_ShowsRecordsOfEachPeriod()
	{
		OpenLib(lib);
		Assert.Equal(lib, Text("textBox1"));
		Assert.Equal(new[] { "1-Hero0", "City0", "Good0" }, new[] { Text("tbxHeroName"), Text("tbxCityName"), Text("tbxGoodName") });
		// Period index 2 shows names prefixed "3-", so the prefix is the index plus one.
		Select("cbxHeroPeriod", 2);
		Id("cbxHeroId", 5);
		Assert.Equal(new[] { "3-Hero5", "57", "冷静", "玄兵", "3-Hero36" },
			new[] { Text("tbxHeroName"), Text("tbxHeroForce"), Text("cbxHeroCharacter"), Text("cbxHeroArmsType"), Text("cbxHeroBelong") });
		Select("cbxCityPeriod", 1);
		Id("cbxCityId", 3);
		Assert.Equal(new[] { "City3", "1040", "52701" }, new[] { Text("tbxCityName"), Text("tbxCityMoney"), Text("tbxCityPopulation") });
		Select("cbxGoodPeriod", 3);
		Id("cbxGoodId", 4);
		Assert.Equal(new[] { "Good4", "4", "8", "City12" }, new[] { Text("tbxGoodName"), Text("tbxGoodAt"), Text("tbxGoodAppearYear"), Text("cbxGoodAppearCityId") });
	}

	[Fact]
	public void LibEdits_SavedAndReopened_NothingElseChanged()
	{
		OpenLib(lib);
		Select("cbxHeroPeriod", 1);
		Id("cbxHeroId", 7);
		Set("tbxHeroName", "Zhang");
		Set("tbxHeroForce", "99");
		Click("button1_Click");
		Select("cbxCityPeriod", 2);
		Id("cbxCityId", 4);
		Set("tbxCityName", "Yecheng");
		Set("tbxCityMoney", "65000");
		Click("button3_Click");
		Id("cbxGoodId", 2);
		Select("cbxGoodAppearCityId", 5);
		Set("tbxGoodAt", "77");
		Click("button4_Click_1");
		string saved = Path.Combine(dir, "saved.lib");
		Get<SaveFileDialog>("saveFileDialog1").FileName = saved;
		Click("button6_Click");

		byte[] a = File.ReadAllBytes(lib), b = File.ReadAllBytes(saved);
		Assert.Equal(a.Length, b.Length);
		Func<int, int, int, bool> inRecord = (i, start, len) => i >= start && i < start + len;
		foreach (int i in Enumerable.Range(0, a.Length).Where(i => a[i] != b[i]))
		{
			// This window holds the last two bytes (29 and 30) of each 31-byte record across 4×38
			// records starting at entry 56; they may change when a good moves between cities.
			bool cityGoods = i >= Res(a, 56) && i < Res(a, 56) + 4 * 38 * 31 && (i - Res(a, 56)) % 31 >= 29;
			// Every differing byte must fall in one of these windows; for example, Res(a,56)+80*31
			// is 31-byte record 80 from that base. The message names the byte so a stray write is
			// easy to locate.
			Assert.True(cityGoods || inRecord(i, Res(a, 60) + 207 * 15, 15) || inRecord(i, Res(a, 69) + 70, 10)
				|| inRecord(i, Res(a, 56) + 80 * 31, 31) || inRecord(i, Res(a, 57) + 40, 10) || inRecord(i, Res(a, 65) + 12, 6)
				|| inRecord(i, Res(a, 66) + 6, 3) || inRecord(i, Res(a, 67), 132), "byte " + i + " changed");
		}

		OpenLib(saved);
		Select("cbxHeroPeriod", 1);
		Id("cbxHeroId", 7);
		Assert.Equal(new[] { "Zhang", "99" }, new[] { Text("tbxHeroName"), Text("tbxHeroForce") });
		Select("cbxCityPeriod", 2);
		Id("cbxCityId", 4);
		Assert.Equal(new[] { "Yecheng", "65000" }, new[] { Text("tbxCityName"), Text("tbxCityMoney") });
		Id("cbxGoodId", 2);
		Assert.Equal(new[] { "Yecheng", "77" }, new[] { Text("cbxGoodAppearCityId"), Text("tbxGoodAt") });
		// good 2 moved from city 1 to city 4, where good 5 already was
		CITY[,] city = Get<CITY[,]>("city");
		Assert.Equal(0, city[0, 1].Tools);
		Assert.Equal(2, city[0, 4].Tools);
		// ToolQueue is an offset into entry 67, and the two bytes found there list goods 2 and 5.
		Assert.Equal(new byte[] { 2, 5 }, b.Skip(Res(b, 67) + city[0, 4].ToolQueue).Take(2).ToArray());
	}

	[Fact]
	public void Portraits_ExportedReplacedAndRefused()
	{
		OpenLib(lib);
		Select("cbxHeadPeriod", 1);
		Id("cbxHeadId", 3);
		string one = Path.Combine(dir, "one.bmp"), all = Path.Combine(dir, "all");
		Get<SaveFileDialog>("saveFileDialog2").FileName = one;
		Click("button11_Click");
		Directory.CreateDirectory(all);
		Get<FolderBrowserDialog>("folderBrowserDialog2").SelectedPath = all;
		Click("button13_Click");
		Assert.Equal(200, Directory.GetFiles(all, "1_*.bmp").Length);

		byte[] file = File.ReadAllBytes(lib);
		// Picture 3 starts after 6 leading bytes and three 72-byte blocks; 72 = 24×24 pixels at
		// one bit each.
		int start = Res(file, 48) + 6 + 3 * 72;
		// Rows are 3 bytes wide, most significant bit first; for x=10, y=2 this is byte 6+1=7 with
		// mask 0x80>>2=0x20.
		Func<byte[], int, int, int, bool> dark = (d, s, x, y) => (d[s + y * 3 + x / 8] & (0x80 >> (x % 8))) != 0;
		string edited = Path.Combine(dir, "edited.bmp");
		using (Bitmap exported = new Bitmap(one))
		using (Bitmap inverse = new Bitmap(24, 24))
		{
			for (int y = 0; y < 24; y++)
			{
				for (int x = 0; x < 24; x++)
				{
					// Each exported pixel must be dark exactly where the bit is set. The inverse
					// picture then flips every pixel, so a replacement that skips any bit is
					// caught.
					Assert.Equal(dark(file, start, x, y), exported.GetPixel(x, y).GetBrightness() < 0.5f);
					inverse.SetPixel(x, y, dark(file, start, x, y) ? Color.White : Color.Black);
				}
			}
			inverse.Save(edited, ImageFormat.Bmp);
		}
		Get<OpenFileDialog>("openFileDialog4").FileName = edited;
		Click("button10_Click");
		Click("button12_Click");
		byte[,] res = Get<byte[,]>("resByte");
		// Copies row 48 of the two-dimensional array: 6 leading bytes plus 200 pictures of 72
		// bytes.
		byte[] row = Enumerable.Range(0, 6 + 200 * 72).Select(i => res[48, i]).ToArray();
		for (int i = 0; i < 24 * 24; i++)
		{
			Assert.NotEqual(dark(file, start, i % 24, i / 24), dark(row, 6 + 3 * 72, i % 24, i / 24));
		}
		// Entry 49 keeps the file's byte, so the replace touched only entry 48.
		Assert.Equal(file[Res(file, 49) + 6 + 3 * 72], res[49, 6 + 3 * 72]);

		// a picture of another size is refused, and the JPG choice too
		string small = Path.Combine(dir, "small.bmp");
		// A 10×10 picture has the wrong size and is refused, so entry 48 keeps the inverted bytes.
		new Bitmap(10, 10).Save(small, ImageFormat.Bmp);
		Get<OpenFileDialog>("openFileDialog4").FileName = small;
		Click("button10_Click");
		Click("button12_Click");
		Assert.Equal(row[6 + 3 * 72], res[48, 6 + 3 * 72]);
		// Answer is used because checking JPG may open a modal form; afterwards the BMP choice is
		// back.
		Answer(() => Get<RadioButton>("radioButton2").Checked = true);
		Assert.True(Get<RadioButton>("radioButton1").Checked);
	}

	[Fact]
	public void SaveSlot_EditsWrittenToBothFilesAndSlotsSwitch()
	{
		OpenLib(lib);
		Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = dir;
		Click("button7_Click_1");
		Assert.Equal("1-Hero0", Text("tbxSaveHeroName"));
		Id("cbxSaveHeroId", 3);
		Set("tbxSaveHeroForce", "88");
		Click("button8_Click");
		Id("cbxSaveCityId", 37);
		Set("tbxSaveCityPopulation", "123456");
		Click("button9_Click");
		Click("button2_Click");
		// Offset 12 + 3×15 + 3 is byte 3 of hero record 3 in 15-byte records; it now holds 88.
		Assert.Equal(88, File.ReadAllBytes(Path.Combine(dir, "sango0.sav"))[12 + 3 * 15 + 3]);
		// 4775 + 37×31 + 17 − 3245 = 2694, where the second file stores city 37's population as a
		// 4-byte unsigned value.
		Assert.Equal(123456u, BitConverter.ToUInt32(File.ReadAllBytes(Path.Combine(dir, "sango1.sav")), 4775 + 37 * 31 + 17 - 3245));

		// Switching slots reloads the page; returning to slot 0 re-reads it and shows the saved
		// 88.
		Select("cbxSaveId", 2);
		Assert.Equal(new[] { "3-Hero0", "42" }, new[] { Text("tbxSaveHeroName"), Text("tbxSaveHeroForce") });
		Select("cbxSaveId", 0);
		Id("cbxSaveHeroId", 3);
		Assert.Equal("88", Text("tbxSaveHeroForce"));
	}

	[Fact]
	public void SaveFolder_RefusedWithoutLibOrSaves()
	{
		Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = dir;
		Click("button7_Click_1");
		// Without a LIB, choosing a folder shows exactly one modal form with an accept button.
		Assert.Equal(1, modals);
		OpenLib(lib);
		string empty = Directory.CreateDirectory(Path.Combine(dir, "empty")).FullName;
		Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = empty;
		Click("button7_Click_1");
		// A folder without saves leaves the path box empty and the save pages disabled.
		Assert.Equal("", Text("tbxSavPos"));
		Assert.False(Get<Control>("tbcSav").Enabled);

		// only slot 2 there: it is opened, and picking slot 1 creates no empty files
		foreach (string f in new[] { "sango2.sav", "sango3.sav" })
			File.Copy(Path.Combine(dir, f), Path.Combine(empty, f));
		// With only these two files present, the form opens slot two.
		Click("button7_Click_1");
		Assert.Equal(new[] { "存档二", "2-Hero0" }, new[] { Text("cbxSaveId"), Text("tbxSaveHeroName") });
		// Answer is used because picking slot one shows a modal form; the shown data stays slot
		// two's, and no file is created.
		Answer(() => Select("cbxSaveId", 0));
		Assert.False(File.Exists(Path.Combine(empty, "sango0.sav")));
		Assert.Equal("2-Hero0", Text("tbxSaveHeroName"));
	}

	[Fact]
	public void TabSwitch_ShowsNamesEditedOnAnotherPage()
	{
		OpenLib(lib);
		// the tab control raises SelectedIndexChanged once it has its window
		Assert.NotEqual(IntPtr.Zero, Get<TabControl>("tabControl1").Handle);
		Id("cbxGoodId", 1);
		Get<TabControl>("tabControl1").SelectedIndex = 1;
		Set("tbxCityName", "Luoyang");
		Id("cbxCityId", 1);
		Get<TabControl>("tabControl1").SelectedIndex = 2;
		// The name typed on the city page appears in the goods page's city list after switching
		// tabs.
		Assert.Equal("Luoyang", Text("cbxGoodAppearCityId"));
	}

	[Fact]
	public void Guards_NothingWrittenBackWhileLoading()
	{
		// no LIB yet: the period handlers do nothing
		Select("cbxHeroPeriod", 1);
		Select("cbxCityPeriod", 1);
		Select("cbxGoodPeriod", 1);
		OpenLib(lib);
		// Force 99 is typed but not saved; changing period must not write it back, so both periods
		// keep their sample values.
		Id("cbxHeroId", 5);
		Set("tbxHeroForce", "99");
		Select("cbxHeroPeriod", 1);
		Assert.Equal(56, Get<HERO[,]>("hero")[1, 5].Force);
		Assert.Equal(55, Get<HERO[,]>("hero")[0, 5].Force);
	}

	[Fact]
	public void CityFieldWithNonNumber_Throws()
	{
		OpenLib(lib);
		Set("tbxCityMoney", "abc");
		// "abc" cannot be parsed, and reflection wraps the resulting FormatException.
		Exception e = Assert.Throws<TargetInvocationException>(() => Click("button3_Click"));
		Assert.IsType<FormatException>(e.InnerException);
	}

	[Fact]
	public void Names_CutAtTenBytesAndShifted()
	{
		OpenLib(lib);
		Set("tbxHeroName", "ABCDEFGHIJKL");
		Click("button1_Click");
		Set("tbxCityName", "CD");
		Click("button3_Click");
		Set("tbxGoodName", "G");
		Click("button4_Click_1");
		byte[,] res = Get<byte[,]>("resByte");
		// Hero and city name bytes are stored plus 192 and good name bytes plus 195, modulo 256;
		// for example, 'A' is 65+192=257, which is stored as 1. Byte 10 keeps '1' rather than 'K',
		// so names stop at ten bytes, and short names are padded with the shifted zero.
		Assert.Equal(new[] { 'A' + 192, 'J' + 192, '1' + 192, 'C' + 192, 192, 'G' + 195, 195 }.Select(v => v % 256),
			new int[] { res[61, 0], res[61, 9], res[61, 10], res[57, 0], res[57, 2], res[72, 0], res[72, 1] });
		string saved = Path.Combine(dir, "saved.lib");
		// Calls MySave directly with a path, bypassing the save dialog.
		Call("MySave", saved);
		OpenLib(saved);
		Assert.Equal("ABCDEFGHIJ", Text("tbxHeroName"));
	}
}
