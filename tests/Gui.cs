using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace FFEMME.Tests{
	/// <summary>
	/// Points XDG_CONFIG_HOME and HOME at a temporary folder, starts MainWindow there and answers
	/// the modal dialogs that its handlers open.
	/// </summary>
	public class Gui : IDisposable{
		public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "ffemme-" + Guid.NewGuid().ToString("N"));
		public string Data { get { return Path.Combine(Dir, "FFEMME"); } }
		public MainWindow Win;
		public Gui(){
			Directory.CreateDirectory(Data);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
			Environment.SetEnvironmentVariable("HOME", Dir);
		}
		/// <summary>Seeds cfg.ini (with an ffmpeg, so no start-up message box) and the shipped presets.</summary>
		public Gui Seed(string ffmpeg = "/usr/bin/ffmpeg"){
			File.WriteAllText(Path.Combine(Data, "cfg.ini"), "[appsettings]\nffmpeg=" + ffmpeg + "\noutputDir=" + Dir + "\nskinPath=" + Path.Combine(Bin, "default-skin.xml") + "\n");
			File.Copy(Path.Combine(Bin, "presets.txt"), Path.Combine(Data, "presets.txt"));
			return this;
		}
		public MainWindow Start(){
			Win = new MainWindow();
			Win.Show();
			return Win;
		}
		public string Cfg { get { return File.ReadAllText(Path.Combine(Data, "cfg.ini")); } }
		public T Get<T>(string name) where T : Control { return (T)Win.Controls[name]; }
		public ToolStripMenuItem Menu(string name){
			return Win.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).OfType<ToolStripMenuItem>().First(m => m.Name == name);
		}
		public object Call(string method, params object[] args){
			return typeof(MainWindow).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Win, args);
		}
		public void Dispose(){
			if(Win != null) Win.Dispose();
			try{ Directory.Delete(Dir, true); }catch{}
		}
		static IEnumerable<Control> All(Control c){
			foreach(Control k in c.Controls){
				yield return k;
				foreach(var x in All(k)) yield return x;
			}
		}
		public static T Find<T>(Form f, Func<T, bool> which = null) where T : Control{
			return All(f).OfType<T>().First(which ?? (c => true));
		}
		/// <summary>
		/// Runs act. Each dialog that it opens is handed, in turn, to the next answer; one that no answer
		/// is left for is closed, so no test hangs. Gives what each dialog said (a message box's text,
		/// else the dialog's title).
		/// </summary>
		public static List<string> Answer(Action act, params Action<Form>[] answers){
			var left = new Queue<Action<Form>>(answers);
			var seen = new List<Form>();
			var said = new List<string>();
			var timer = new Timer{ Interval = 100 };
			timer.Tick += (s, e) => {
				foreach(Form f in Application.OpenForms.Cast<Form>().ToArray()){
					if(f is MainWindow || !f.Visible || seen.Contains(f)) continue;
					seen.Add(f);
					var text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					said.Add(text != null ? (string)text.GetValue(f) : f.Text);
					if(left.Count > 0) left.Dequeue()(f); else f.Close();
				}
			};
			timer.Start();
			try{ act(); }finally{ timer.Dispose(); }
			Assert.Empty(left);
			return said;
		}
		public static Action<Form> Click(string button){
			return f => Find<Button>(f, b => b.Text == button).PerformClick();
		}
		/// <summary>Answers a file or folder dialog with path, as a user who typed or chose it.</summary>
		public static Action<Form> Pick(string path){
			return f => {
				var tree = All(f).OfType<TreeView>().FirstOrDefault();
				if(tree != null){
					var dlg = (FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
					dlg.SelectedPath = path;
					Click("OK")(f);
				}else{
					Find<ComboBox>(f, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
					Click("Open")(f);
				}
			};
		}
	}
}
