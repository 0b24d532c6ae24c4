/*
 * Exercises each user-facing job of MainWindow by starting it through Gui, pressing its buttons
 * and menu items or calling its handlers by reflection, and answering the dialogs they open. Each
 * test then reads back the controls and the stored cfg.ini or presets.txt, checking both what is
 * shown and what is kept.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
namespace FFEMME.Tests{
	/// <summary>
	/// One test a job, each run through MainWindow's own controls and handlers.
	/// </summary>
	public class JobTests{
		static string[] Items(ListControl c){
			// The null-conditional gives null for anything that is not a ComboBox, and ?? then
			// falls back to casting to ListBox, so any other ListControl throws here.
			return ((System.Collections.IEnumerable)(c as ComboBox)?.Items ?? ((ListBox)c).Items).Cast<string>().ToArray();
		}
		[Fact]
		public void StartCopiesThePresetsAppliesTheDefaultSkinAndReadsCfg(){
			using(var g = new Gui()){
				string cfg = Path.Combine(g.Data, "cfg.ini");
				// cfg.ini is written without a skinPath, so the start-up itself has to add one.
				File.WriteAllText(cfg, "[appsettings]\nffmpeg=/usr/bin/ffmpeg\noutputDir=" + g.Dir + "\n");
				// The program's first start copies the shipped presets and remembers the default skin.
				string shipped = File.ReadAllText(Path.Combine(Gui.Bin, "presets.txt")), copied = Path.Combine(g.Data, "presets.txt");
				// Runs the built executable under mono as a separate process so that its start-up
				// work happens just as on a first launch.
				var p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Gui.Bin, "FFEMME.exe") + "\""){ UseShellExecute = false });
				try{
					// Waits up to 600 times 100 ms for the copied presets to match the shipped
					// file and for cfg.ini to name the default skin; the finally block kills the
					// child whether or not that happened.
					for(int i = 0; i < 600 && !(File.Exists(copied) && File.ReadAllText(copied) == shipped && g.Cfg.Contains("default-skin.xml")); i++){
						Thread.Sleep(100);
					}
				}finally{
					if(!p.HasExited) p.Kill();
				}
				Assert.Contains("skinPath=" + Path.Combine(Gui.Bin, "default-skin.xml"), g.Cfg);
				Assert.Equal(shipped, File.ReadAllText(copied));
				// A second, in-process start then reads the cfg.ini the child left behind.
				var win = g.Start();
				Assert.NotNull(win.Icon);
				// The default skin's background colour reaches the window, and its buttons colour
				// reaches btnAdd on the next line.
				Assert.Equal(ColorTranslator.FromHtml("#E0E0E0"), win.BackColor);
				Assert.Equal(ColorTranslator.FromHtml("#F5F5F5"), g.Get<Button>("btnAdd").BackColor);
				Assert.Equal(new[]{ "MP4 (H.264, AAC)", "WebM (VP9, Opus)", "MP3 (audio only)" }, Items(g.Get<ComboBox>("cmbPresets")));
				// The first preset is selected at start, so its arguments and extension already
				// fill the two boxes.
				Assert.Equal("-c:v libx264 -crf 23 -preset fast -c:a aac -b:a 128k", g.Get<TextBox>("txtArguments").Text);
				Assert.Equal("mp4", g.Get<TextBox>("txtExt").Text);
				Assert.Equal(g.Dir, g.Get<TextBox>("txtDir").Text);
			}
		}
		[Fact]
		public void AddFilesOffersTheirFolderAsOutputDirectory(){
			using(var g = new Gui().Seed()){
				g.Start();
				string dir = Directory.CreateDirectory(Path.Combine(g.Dir, "in")).FullName;
				string a = Path.Combine(dir, "a.mkv"), b = Path.Combine(g.Dir, "b.mkv");
				File.WriteAllText(a, "");
				// Pick(a) answers the Open file dialog, and Click("Yes") answers the question
				// offering a's folder as the output directory.
				var said = Gui.Answer(() => g.Get<Button>("btnAdd").PerformClick(), Gui.Pick(a), Gui.Click("Yes"));
				// The file dialog is recorded by its title and the question by its message text,
				// in the order they opened.
				Assert.Equal(new[]{ "Open", "Do you want set \"" + dir + "\" as output directory?" }, said);
				Assert.Equal(dir, g.Get<TextBox>("txtDir").Text);
				// Answering Yes also stores the folder in cfg.ini, not just in the text box.
				Assert.Contains("outputDir=" + dir, g.Cfg);
				// Dropped files are added too; answering No keeps the output directory.
				var list = g.Get<ListBox>("listStore");
				// Builds a drop carrying b as a file list, with every effect allowed and none
				// chosen yet.
				var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[]{ b }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				// DragEnter must accept a file drop by setting Effect to All.
				g.Call("listStore_DragEnter", list, drop);
				Assert.Equal(DragDropEffects.All, drop.Effect);
				// The drop asks the same question once; answering No adds b after a but leaves
				// txtDir at a's folder.
				said = Gui.Answer(() => g.Call("listStore_DragDrop", list, drop), Gui.Click("No"));
				Assert.Single(said);
				Assert.Equal(new[]{ a, b }, Items(list));
				Assert.Equal(dir, g.Get<TextBox>("txtDir").Text);
			}
		}
		[Fact]
		public void RemoveMovesTheSelectionToThePreviousFile(){
			using(var g = new Gui().Seed()){
				g.Start();
				var list = g.Get<ListBox>("listStore");
				list.Items.AddRange(new object[]{ "a", "b", "c" });
				// Removing index 2 of three items moves the selection to index 1, the item before
				// the removed one.
				list.SelectedIndex = 2;
				g.Get<Button>("btnRemove").PerformClick();
				Assert.Equal(new[]{ "a", "b" }, Items(list));
				Assert.Equal(1, list.SelectedIndex);
				// Removing the first file leaves nothing selected.
				list.SelectedIndex = 0;
				g.Get<Button>("btnRemove").PerformClick();
				Assert.Equal(new[]{ "b" }, Items(list));
				// Index 0 has no item before it, so SelectedIndex becomes -1.
				Assert.Equal(-1, list.SelectedIndex);
			}
		}
		[Fact]
		public void ChoosingAPresetFillsArgumentsAndExtension(){
			using(var g = new Gui().Seed()){
				g.Start();
				// Index 2 is the third shipped preset; setting it fires the selection handler that
				// fills both boxes.
				g.Get<ComboBox>("cmbPresets").SelectedIndex = 2;
				Assert.Equal("-vn -c:a libmp3lame -q:a 2", g.Get<TextBox>("txtArguments").Text);
				Assert.Equal("mp3", g.Get<TextBox>("txtExt").Text);
			}
		}
		[Fact]
		public void SaveThePresetAppendsItAndRefusesAnEmptyName(){
			using(var g = new Gui().Seed()){
				g.Start();
				string presets = Path.Combine(g.Data, "presets.txt");
				g.Get<TextBox>("txtArguments").Text = "-c copy";
				g.Get<TextBox>("txtExt").Text = "mkv";
				// The first answer types the name into the naming dialog's only text box and
				// confirms; the second dismisses the confirmation message.
				var said = Gui.Answer(() => g.Get<Button>("btnSave").PerformClick(), f => { Gui.Find<TextBox>(f).Text = "Copy"; Gui.Click("OK")(f); }, Gui.Click("OK"));
				Assert.Equal(new[]{ "Save the preset", "The preset is saved!" }, said);
				// A saved preset is appended as name, arguments and extension lines followed by a
				// blank line; line endings are normalised so the check holds with either \r\n or
				// \n.
				Assert.EndsWith("mp3\n\nCopy\n-c copy\nmkv\n\n", File.ReadAllText(presets).Replace("\r\n", "\n"));
				var cmb = g.Get<ComboBox>("cmbPresets");
				Assert.Equal(new[]{ "MP4 (H.264, AAC)", "WebM (VP9, Opus)", "MP3 (audio only)", "Copy" }, Items(cmb));
				string saved = File.ReadAllText(presets);
				// Confirming with the name box left empty must show a refusal, leave the file byte
				// for byte unchanged and add no item.
				said = Gui.Answer(() => g.Get<Button>("btnSave").PerformClick(), Gui.Click("OK"), Gui.Click("OK"));
				Assert.Equal(new[]{ "Save the preset", "The name is not valid!" }, said);
				Assert.Equal(saved, File.ReadAllText(presets));
				Assert.Equal(4, cmb.Items.Count);
				// An empty arguments box is saved as an empty field, and the records stay in step.
				g.Get<TextBox>("txtArguments").Text = "";
				g.Get<TextBox>("txtExt").Text = "mkv";
				Gui.Answer(() => g.Get<Button>("btnSave").PerformClick(), f => { Gui.Find<TextBox>(f).Text = "Remux"; Gui.Click("OK")(f); }, Gui.Click("OK"));
				// Index 4 is Remux, after Copy at index 3; reading back "" and mkv shows the empty
				// arguments line kept each field in its place.
				cmb.SelectedIndex = 4;
				Assert.Equal("Remux", cmb.SelectedItem);
				Assert.Equal("", g.Get<TextBox>("txtArguments").Text);
				Assert.Equal("mkv", g.Get<TextBox>("txtExt").Text);
			}
		}
		[Fact]
		public void EditPresetsSavesTheFileAndReloadsTheList(){
			using(var g = new Gui().Seed()){
				g.Start();
				string presets = Path.Combine(g.Data, "presets.txt");
				string shown = null;
				// The editor's text is captured for comparison with the shipped file, then
				// replaced with a single record and saved.
				Gui.Answer(() => g.Get<Button>("btnEdit").PerformClick(), f => {
					var t = Gui.Find<TextBox>(f);
					shown = t.Text;
					t.Text = "Copy\n-c copy\nmkv\n";
					Gui.Click("Save")(f);
				});
				// Line endings are normalised on both sides because the text box may hold \r\n
				// where the file has \n.
				Assert.Equal(File.ReadAllText(Path.Combine(Gui.Bin, "presets.txt")).Replace("\r\n", "\n"), shown.Replace("\r\n", "\n"));
				Assert.Equal("Copy\n-c copy\nmkv\n", File.ReadAllText(presets).Replace("\r\n", "\n"));
				// Saving reloads the list, which now holds only the new record, selected with its
				// arguments shown.
				Assert.Equal(new[]{ "Copy" }, Items(g.Get<ComboBox>("cmbPresets")));
				Assert.Equal("-c copy", g.Get<TextBox>("txtArguments").Text);
				// Cancel writes nothing.
				Gui.Answer(() => g.Get<Button>("btnEdit").PerformClick(), f => { Gui.Find<TextBox>(f).Text = "x"; Gui.Click("Cancel")(f); });
				Assert.Equal("Copy\n-c copy\nmkv\n", File.ReadAllText(presets).Replace("\r\n", "\n"));
			}
		}
		[Fact]
		public void ChosenOutputDirectoryIsKeptAfterARestart(){
			using(var g = new Gui().Seed()){
				g.Start();
				string dir = Directory.CreateDirectory(Path.Combine(g.Dir, "out")).FullName;
				// Pick answers the folder dialog by setting SelectedPath on the dialog reached
				// through its tree view.
				Gui.Answer(() => g.Get<Button>("btnBrowse").PerformClick(), Gui.Pick(dir));
				Assert.Equal(dir, g.Get<TextBox>("txtDir").Text);
				// Disposing and starting a fresh window shows the folder came back from cfg.ini,
				// not from the old controls.
				g.Win.Dispose();
				g.Start();
				Assert.Equal(dir, g.Get<TextBox>("txtDir").Text);
			}
		}
		[Fact]
		public void ChangeSkinAppliesAndRemembersIt(){
			using(var g = new Gui().Seed()){
				g.Start();
				string skin = Path.Combine(g.Dir, "my.xml");
				// A 4 by 4 PNG written beside the skin lets the relative background-image name
				// resolve to a real file.
				new Bitmap(4, 4).Save(Path.Combine(g.Dir, "bg.png"), ImageFormat.Png);
				// The skin sets all five elements, so each of the following assertions checks a
				// different one.
				File.WriteAllText(skin, "<skin><background-color>#102030</background-color><background-image>bg.png</background-image><buttons-color>#405060</buttons-color><text-color>#FFFFFF</text-color><font>Arial, 12pt</font></skin>");
				Gui.Answer(() => g.Menu("changeSkinToolStripMenuItem").PerformClick(), Gui.Pick(skin));
				Assert.Equal(ColorTranslator.FromHtml("#102030"), g.Win.BackColor);
				Assert.NotNull(g.Win.BackgroundImage);
				Assert.Equal(ColorTranslator.FromHtml("#405060"), g.Get<Button>("btnConvert").BackColor);
				Assert.Equal(ColorTranslator.FromHtml("#FFFFFF"), g.Win.ForeColor);
				// The font element "Arial, 12pt" sets the window font to 12 points.
				Assert.Equal(12, g.Win.Font.SizeInPoints);
				g.Win.Dispose();
				// After a restart the colour is still applied, which shows the skin path was
				// remembered in cfg.ini.
				g.Start();
				Assert.Equal(ColorTranslator.FromHtml("#102030"), g.Win.BackColor);
			}
		}
		[Fact]
		public void SelectedFfmpegPathIsRemembered(){
			using(var g = new Gui().Seed()){
				g.Start();
				string ffmpeg = Path.Combine(Directory.CreateDirectory(Path.Combine(g.Dir, "bin")).FullName, "ffmpeg.exe");
				File.WriteAllText(ffmpeg, "");
				Gui.Answer(() => g.Menu("selectFFMPEGPathToolStripMenuItem").PerformClick(), Gui.Pick(ffmpeg));
				// The trailing newline makes the check fail if anything follows the path on that
				// line.
				Assert.Contains("ffmpeg=" + ffmpeg + "\n", g.Cfg.Replace("\r\n", "\n"));
			}
		}
		[Fact]
		public void HelpDialogsAndClose(){
			using(var g = new Gui().Seed()){
				g.Start();
				// The About message box is recorded by its text, which must contain the version
				// string.
				var said = Gui.Answer(() => g.Menu("aboutFFEMEToolStripMenuItem").PerformClick(), Gui.Click("OK"));
				Assert.Contains("FFEMME version: 2.0", said.Single());
				Image photo = null;
				string author = null;
				Gui.Answer(() => g.Menu("aboutTheAuthorToolStripMenuItem").PerformClick(), f => {
					photo = Gui.Find<PictureBox>(f).Image;
					// Label texts are joined with spaces in the order the labels were added to the
					// form.
					author = string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text));
					Gui.Click("Close")(f);
				});
				Assert.NotNull(photo);
				Assert.Equal("John Doe john.doe@mail.example", author);
				// The close button must leave the main window no longer visible.
				g.Get<Button>("btnClose").PerformClick();
				Assert.False(g.Win.Visible);
				// Application.Exit leaves a quit message on this thread, which would end the next test's
				// first modal dialog at once; DoEvents takes it.
				Application.DoEvents();
			}
		}
	}
}
