/*
 * Pins down the parsing rules behind the jobs: how presets.txt splits into records, how SkinReader
 * matches elements and resolves the image path, how applySkin copes with one bad value, and how
 * IniParser round-trips settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
namespace FFEMME.Tests{
	/// <summary>
	/// The rules that the jobs rest on: the presets file's records, the skin's elements and the INI file.
	/// </summary>
	public class RuleTests{
		[Fact]
		public void PresetsAreRecordsOfThreeLinesAndTheLastOfANameWins(){
			using(var g = new Gui().Seed()){
				// Blank lines between records are skipped; A, B and A are complete records and the
				// later A replaces the earlier, while the trailing C lacks its extension line and
				// never appears.
				File.WriteAllText(Path.Combine(g.Data, "presets.txt"), "A\n-a\nx\n\n\nB\n-b\ny\nA\n-a2\nz\nC\n-c\n");
				g.Start();
				var cmb = g.Get<ComboBox>("cmbPresets");
				Assert.Equal(new[]{ "A", "B" }, cmb.Items.Cast<string>());
				// A keeps its first place in the list but shows the later record's -a2 and z.
				Assert.Equal("-a2", g.Get<TextBox>("txtArguments").Text);
				Assert.Equal("z", g.Get<TextBox>("txtExt").Text);
				cmb.SelectedIndex = 1;
				Assert.Equal("-b", g.Get<TextBox>("txtArguments").Text);
				Assert.Equal("y", g.Get<TextBox>("txtExt").Text);
			}
		}
		[Fact]
		public void SkinElementsMatchWhateverTheirCaseAndTheImageIsFoundBesideTheSkin(){
			using(var g = new Gui()){
				string skin = Path.Combine(g.Dir, "skin.xml");
				// Mixed-case tags and a padded value must still match, and the relative image path
				// is joined to the skin's own folder.
				File.WriteAllText(skin, "<Skin><BACKGROUND-IMAGE> img/bg.png </BACKGROUND-IMAGE><Text-Color>#010203</Text-Color></Skin>");
				var sr = new SkinReader(skin);
				Assert.Equal(Path.Combine(g.Dir, "img/bg.png"), sr.backImage);
				Assert.Equal("#010203", sr.textColor);
				// An absent element reads as an empty string, while an absent font reads as null.
				Assert.Equal("", sr.backColor);
				Assert.Null(sr.Font);
				File.WriteAllText(skin, "<skin><background-image>/abs/bg.png</background-image></skin>");
				// An absolute image path is kept as written.
				Assert.Equal("/abs/bg.png", new SkinReader(skin).backImage);
				// A skin file that does not exist gives empty values instead of throwing.
				Assert.Equal("", new SkinReader(Path.Combine(g.Dir, "missing.xml")).buttonsColor);
			}
		}
		[Fact]
		public void ASkinValueThatFailsLeavesTheOthersApplied(){
			using(var g = new Gui().Seed()){
				g.Start();
				string skin = Path.Combine(g.Dir, "skin.xml");
				File.WriteAllText(skin, "<skin><background-image>missing.png</background-image><buttons-color>#405060</buttons-color></skin>");
				// Called by reflection: the missing image leaves no background, yet the buttons
				// colour is still applied and skinPath is still saved.
				g.Call("applySkin", skin);
				Assert.Null(g.Win.BackgroundImage);
				Assert.Equal(ColorTranslator.FromHtml("#405060"), g.Get<Button>("btnSave").BackColor);
				Assert.Contains("skinPath=" + skin, g.Cfg);
			}
		}
		[Fact]
		public void IniSettingsComeBackAfterSaving(){
			using(var g = new Gui()){
				string path = Path.Combine(g.Dir, "t.ini");
				// k=v=w splits at the first '=', so the value keeps the second; the spaces around
				// b's key and value are trimmed away.
				File.WriteAllText(path, "[a]\nk=v=w\n\n[b]\n k = x \n");
				var ini = new IniParser(path);
				Assert.Equal("v=w", ini.GetSetting("a", "k"));
				Assert.Equal("x", ini.GetSetting("b", "k"));
				Assert.Null(ini.GetSetting("a", "missing"));
				Assert.Null(ini.GetSetting("c", "k"));
				ini.AddSetting("a", "k", "new");
				// A null value is saved as n= with nothing after it and reads back as an empty
				// string.
				ini.AddSetting("c", "n", null);
				ini.SaveSettings();
				var again = new IniParser(path);
				Assert.Equal("new", again.GetSetting("a", "k"));
				Assert.Equal("x", again.GetSetting("b", "k"));
				Assert.Equal("", again.GetSetting("c", "n"));
			}
		}
	}
}
