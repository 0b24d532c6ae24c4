/*
 * Drives the Convert button end to end against the stub ffmpeg and ffprobe, then checks the two
 * refusals that stop a conversion before any batch file exists. Run starts a tool, drains its
 * standard output and returns that output only on a zero exit code, so null means the tool failed
 * and the polling loop can use null as "not ready yet".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
namespace FFEMME.Tests{
	/// <summary>
	/// "Convert videos" through tmp.bat, run by the stubs as the README starts them (stubs/ first on PATH).
	/// </summary>
	public class ConvertTests{
		/// <summary>
		/// Climbs four folders up from the test binaries to reach the stubs folder.
		/// </summary>
		static readonly string Stubs = Path.GetFullPath(Path.Combine(Gui.Bin, "../../../../stubs"));
		static string Run(string exe, string args){
			var p = Process.Start(new ProcessStartInfo(exe, args){ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			// Standard output is read to its end before WaitForExit, so the child is not left
			// blocked on a full output pipe.
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return p.ExitCode == 0 ? output : null;
		}
		[Fact]
		public void ConvertVideosWritesEachInputIntoTheOutputFolder(){
			// Putting the stubs folder ahead of the existing PATH makes the bare name ffmpeg
			// resolve to the stub.
			Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			using(var g = new Gui().Seed(Path.Combine(Stubs, "ffmpeg.exe"))){
				string dir = Directory.CreateDirectory(Path.Combine(g.Dir, "in")).FullName;
				string outDir = Directory.CreateDirectory(Path.Combine(g.Dir, "out")).FullName;
				// The second clip's name mixes a non-ASCII letter with a percent sign, which the
				// batch file has to write doubled as %%.
				string a = Path.Combine(dir, "a.mkv"), b = Path.Combine(dir, "é%b.mkv");
				foreach(var clip in new[]{ a, b }){
					Assert.NotNull(Run("ffmpeg", "-v error -f lavfi -i testsrc=duration=1:size=160x120:rate=10 -f lavfi -i sine=duration=1 -shortest \"" + clip + "\""));
				}
				// The name that is taken already makes the first output a(1).mp4, and another a.mkv
				// queued after it gets a(2).mp4.
				File.WriteAllText(Path.Combine(outDir, "a.mp4"), "");
				string a2 = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "more")).FullName, "a.mkv");
				File.Copy(a, a2);
				g.Start();
				g.Get<ListBox>("listStore").Items.AddRange(new object[]{ a, b, a2 });
				g.Get<TextBox>("txtDir").Text = outDir;
				g.Get<Button>("btnConvert").PerformClick();
				Func<string, string> streams = name => Run("ffprobe", "-v error -show_entries stream=codec_type -of csv=p=0 \"" + Path.Combine(outDir, name) + "\"");
				string probe = null;
				// Polls every 100 ms for at most 600 tries, about a minute; a(2).mp4 is probed
				// only once a(1).mp4 and é%b.mp4 both probe successfully.
				for(int i = 0; i < 600 && probe == null; i++){
					Thread.Sleep(100);
					probe = streams("a(1).mp4") == null || streams("é%b.mp4") == null ? null : streams("a(2).mp4");
				}
				// With csv output and p=0, ffprobe prints one codec type per line, so one video
				// and one audio stream give exactly two lines.
				Assert.Equal("video\naudio\n", probe);
				// The batch file is read as Windows-1252 so that é is compared as the single
				// character written there.
				string bat = File.ReadAllText(Path.Combine(g.Data, "tmp.bat"), Encoding.GetEncoding(1252));
				// The expected line joins the folder and the name with a forward slash and doubles
				// the percent sign.
				Assert.Contains("\"" + dir + "/é%%b.mkv\"", bat);
			}
		}
		[Fact]
		public void ConvertAnswersWithoutAnFfmpegPathOrFiles(){
			// An empty ffmpeg value makes Start show a message box of its own, which is answered
			// before Convert is clicked.
			using(var g = new Gui().Seed("")){
				Gui.Answer(() => g.Start(), Gui.Click("OK"));
				var said = Gui.Answer(() => g.Get<Button>("btnConvert").PerformClick(), Gui.Click("OK"));
				Assert.Equal(new[]{ "You have to select the ffmpeg path! Go to \"settings>Select FFMPEG path\"." }, said);
			}
			// With ffmpeg configured but an empty list, Convert has to refuse and leave no tmp.bat
			// behind.
			using(var g = new Gui().Seed()){
				g.Start();
				var said = Gui.Answer(() => g.Get<Button>("btnConvert").PerformClick(), Gui.Click("OK"));
				Assert.Equal(new[]{ "There are not files to convert!" }, said);
				Assert.False(File.Exists(Path.Combine(g.Data, "tmp.bat")));
			}
		}
	}
}
