/*
 * A Windows Forms front end for ffmpeg that keeps a queue of input files and named presets, each
 * holding ffmpeg arguments and an output extension. On Convert, it writes a batch file with one
 * ffmpeg command per queued file and runs it through cmd. The output directory, skin path and
 * ffmpeg path are stored in cfg.ini through IniParser. Presets are kept in presets.txt. Both files
 * live in a per-user folder under the application data directory. The constructor reads stored
 * settings before applying the skin, and applySkin writes all settings back as its last step.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Text;
namespace FFEMME{
	public class MainWindow : Form{
		/// <summary>
		/// Per-user folder that holds cfg.ini, presets.txt and the tmp.bat produced by Convert.
		/// </summary>
		private string datapath;
		private string presetsFile;
		private string applicationPath;
		private string configPath;
		private string skinPath;
		/// <summary>
		/// Full path to ffmpeg.exe. While it is null or empty, Convert refuses to run and startup
		/// points the user to a download page.
		/// </summary>
		private string ffmpeg;
		/// <summary>
		/// Stays null when the config file can neither be found nor created. saveSettings then
		/// silently does nothing.
		/// </summary>
		private IniParser cfg;
		private System.ComponentModel.IContainer components;
		private ListBox listStore;
		private Button btnAdd;
		private Button btnRemove;
		private Label label1;
		private Label label2;
		private ComboBox cmbPresets;
		private TextBox txtArguments;
		private TextBox txtExt;
		private Label label3;
		private Button btnSave;
		private Button btnConvert;
		private Button btnClose;
		private Button btnEdit;
		private TextBox txtDir;
		private Button btnBrowse;
		private Label label4;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem changeSkinToolStripMenuItem;
		private ToolStripMenuItem downloadFFMPEGToolStripMenuItem;
		private ToolStripMenuItem selectFFMPEGPathToolStripMenuItem;
		private ToolStripMenuItem fFEMMEPageToolStripMenuItem;
		private ToolStripMenuItem aboutFFEMEToolStripMenuItem;
		private ToolStripMenuItem aboutTheAuthorToolStripMenuItem;
		/// <summary>
		/// Maps each preset name to its arguments and extension. The combo box items are filled
		/// from these keys, and later records with the same name replace earlier ones.
		/// </summary>
		private Dictionary<string,Pair> dictPresets = new Dictionary<string,Pair>();
		public MainWindow():base(){
			InitializeComponent();
			applicationPath=Path.GetDirectoryName(Application.ExecutablePath);
			datapath=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"FFEMME");
			if(!Directory.Exists(datapath)){
			try{Directory.CreateDirectory(datapath);}catch{}
			}
			// The stored values must be read before applySkin runs, because applySkin ends in
			// saveSettings, which writes the current fields back to the file.
			configPath=Path.Combine(datapath,"cfg.ini");
			if(File.Exists(configPath)){
				cfg=new IniParser(configPath);
				txtDir.Text=cfg.GetSetting("appsettings","outputDir");
				skinPath=cfg.GetSetting("appsettings","skinPath");
				ffmpeg=cfg.GetSetting("appsettings","ffmpeg");
			} else {
				try{
					// File.Create returns an open stream. Disposing it releases the handle right
					// away, so only an empty file is left behind.
					File.Create(configPath).Dispose();
					cfg=new IniParser(configPath);
				}catch{}
			}
			// Falls back to default-skin.xml beside the executable when no skin is stored or the
			// stored file has disappeared.
			if(String.IsNullOrEmpty(skinPath)||!File.Exists(skinPath)){
				skinPath=Path.Combine(applicationPath,"default-skin.xml");
			}
			applySkin(skinPath);
			// The Documents folder is only a display default. applySkin has already saved the
			// empty value, so the file keeps it until the next saveSettings call.
			if(txtDir.Text==""){
				txtDir.Text= Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			presetsFile=Path.Combine(datapath,"presets.txt");
			try{
				if(!Directory.Exists(datapath)) {
					Directory.CreateDirectory(datapath);}/*Folder Must Exist*/
			}catch{}
			loadPresets();
			if(String.IsNullOrEmpty(ffmpeg)){
				MessageBox.Show("Download a FFMPEG build, extract the contents of the zip file and then go to \"settings>Select FFMPEG path\" to select ffmpeg.exe");
				launch("https://ffmpeg.zeranoe.com/builds/");
			}
		}
		/// <summary>
		/// Write-only property that gives all seven buttons the same background color.
		/// </summary>
		public Color ButtonsColor{
			set {
				/*set color for each button*/
				btnAdd.BackColor = value;
				btnRemove.BackColor = value;
				btnClose.BackColor=value;
				btnBrowse.BackColor=value;
				btnConvert.BackColor=value;
				btnEdit.BackColor=value;
				btnSave.BackColor=value;
			}
		}
		/// <summary>
		/// Each skin property has its own try block, so a malformed color string skips only that
		/// property. An empty string keeps the current value. The chosen path is saved at the end,
		/// so it persists across runs.
		/// </summary>
		public void applySkin(string skinPath){
			this.skinPath=skinPath;
			SkinReader sr = new SkinReader(skinPath);
			try{
			if(sr.backColor!=""){
				this.BackColor = ColorTranslator.FromHtml(sr.backColor);
			}
			}catch{}
			/* Set back image .*/
			try{
			if(sr.backImage!=""){
				// The image that it replaces is disposed, which also releases its file.
				Image old=this.BackgroundImage;
				this.BackgroundImage = Image.FromFile(sr.backImage);
				if(old!=null){
					old.Dispose();
				}
			}
			}catch{}
			/* Set buttons color .*/
			try{
			if(sr.buttonsColor!=""){
				ButtonsColor = ColorTranslator.FromHtml(sr.buttonsColor);
			}
			}catch{}
			/* Set text color .*/
			try{
			if(sr.textColor!=""){
				this.ForeColor = ColorTranslator.FromHtml(sr.textColor);
			}
			}catch{}
			/* Set font.*/
			if(sr.Font!=null){
				this.Font = sr.Font;
			}
			/* Apply and save selected skin.*/
			saveSettings();
		}
		private void cmbClear(){
			cmbPresets.Items.Clear();
		}
		/// <summary>
		/// Process.Start with a URL opens it through the shell. Any failure is swallowed, so
		/// nothing is reported to the user.
		/// </summary>
		private void launch(string url){
			try{
				Process.Start(url);
			}catch{
			}
		}
		/// <summary>
		/// Ensures presets.txt exists, preferring a copy of the one beside the executable over a
		/// new empty file, and then parses it. It does not clear the combo box, so callers that
		/// reload must call cmbClear first.
		/// </summary>
		private void loadPresets(){
			dictPresets.Clear();
			try{
				if(!File.Exists(presetsFile)) {
					string s=Path.Combine(applicationPath,"presets.txt");
					bool copied=false;
					if(File.Exists(s)){
						try{
							File.Copy(s,presetsFile,true);
							copied=true;
						}catch{
							copied=false;
						}
					}
					if(!copied){
						File.Create(presetsFile).Close();
					}
				}
			}catch {}
			string currentName="";
			Pair currentPair = new Pair();
			int par=0;
			try{
				var file = new StreamReader(presetsFile);
				string line;
				// The presets file is read as records of three lines: name, arguments, extension.
				// Blank lines between records are skipped, so separators are optional; after a
				// name, a blank line is an empty arguments or extension field.
				// A trailing record with fewer than three lines is dropped.
				while((line = file.ReadLine()) != null) {
					// par is the field position within the current record (1 = name, 2 =
					// arguments, 3 = extension). Reaching 4 wraps back to a new name. A blank line
					// is counted only while par is 1 or 2. For example, "A","x","y","","B" stores
					// A as (x, y). The blank line is skipped because par is 3, and "B" then starts
					// a new record.
					if(line!=""||par==1||par==2){
						par+=1;
						if(par>3){
							par=1;
						}
						if(par==1){
							currentName=line;
						}else if(par==2){
							currentPair.arguments=line;
						}else{
							currentPair.extension=line;
							// Indexer assignment, so a duplicate name overwrites rather than
							// throwing.
							dictPresets[currentName]=currentPair;
							currentPair=new Pair();
						}
					}
				}
				file.Close();
				foreach(var key in dictPresets.Keys){
					cmbPresets.Items.Add(key);
				}
				// Setting SelectedIndex raises SelectedIndexChanged, which copies the first preset
				// into the argument and extension boxes.
				if(cmbPresets.Items.Count>0){
					cmbPresets.SelectedIndex=0;
				}
			}catch {
			}
		}
		/// <summary>
		/// Writes all three values every time, whichever one changed.
		/// </summary>
		private void saveSettings(){
			if(cfg!=null){
				cfg.AddSetting("appsettings","outputDir",txtDir.Text);
				cfg.AddSetting("appsettings","skinPath",skinPath);
				cfg.AddSetting("appsettings","ffmpeg",ffmpeg);
				cfg.SaveSettings();
			}
		}
		private void setOutputDir(string path){
			txtDir.Text = path;
			saveSettings();
		}
		/// <summary>
		/// Appends the paths in the order given. It then offers the folder of the last path as the
		/// output directory, but only when that folder differs from the current one.
		/// </summary>
		private void addFiles(string[] files){
			foreach(string f in files){
				listStore.Items.Add(f);
			}
			string s= Path.GetDirectoryName(files.Last());
			if(txtDir.Text != s){
				var res= MessageBox.Show(String.Format("Do you want set \"{0}\" as output directory?",s),"Set the output directory",MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if(res==DialogResult.Yes){
					setOutputDir(s);
				}
			}
		}
		protected void OnBtnAddClicked (object sender, EventArgs e){
			OpenFileDialog ofg = new OpenFileDialog();
			ofg.Filter = "All Files (*.*)|*.*";
			ofg.Multiselect = true;
			if(ofg.ShowDialog() == DialogResult.OK){
					addFiles(ofg.FileNames);
			}
		}
		/// <summary>
		/// After a removal, selection moves to the previous item. When index 0 is removed, the code
		/// sets no selection.
		/// </summary>
		protected void OnBtnRemoveClicked (object sender, EventArgs e){
			var i =listStore.SelectedIndex;
			if(i>=0){
				listStore.Items.RemoveAt(i);
				if(listStore.Items.Count>0){
					if(i>0){
						listStore.SelectedIndex=i-1;
					}
				}
			}
		}
		/// <summary>
		/// The preset list is reloaded whether or not the dialog was confirmed. Appending a name
		/// that already exists makes the new record win on the next load.
		/// </summary>
		protected void OnBtnSaveClicked (object sender, EventArgs e){
			var dlg = new SavePresetDlg();
			if(dlg.ShowDialog()==DialogResult.OK){
				//save the preset and update preset list
				string name = dlg.PresetName;
				if(name==""){
					MessageBox.Show("The name is not valid!","Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				bool result=true;
				try{
					using (StreamWriter sw = File.AppendText(presetsFile)){
						sw.WriteLine(name);
						sw.WriteLine(txtArguments.Text);
						sw.WriteLine(txtExt.Text);

						// This blank separator arrives when par is 3, so the loader skips it
						// instead of reading it as a field.
						sw.WriteLine("");
					}
				}catch{
					result=false;
				}
				if(result){
					MessageBox.Show("The preset is saved!","Info",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}else{
					MessageBox.Show("It's impossible to save the preset!","Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			cmbClear();
			loadPresets();//reload presets again
		}
		protected void OnBtnEditClicked (object sender, EventArgs e){
			// The editor receives the presets file path. The list is reloaded only when the editor
			// returns OK.
			Editor ed = new Editor(presetsFile);
			if(ed.ShowDialog()==DialogResult.OK){
				cmbClear();
				loadPresets();
			}
		}
		protected void OnBtnCloseClicked (object sender, EventArgs e){
			Application.Exit();
		}
		protected void OnBtnBrowseClicked (object sender, EventArgs e){
			var dlg = new FolderBrowserDialog ();
			if (dlg.ShowDialog () == DialogResult.OK) {
				setOutputDir(dlg.SelectedPath);
			}
		}
		protected void OnCmbPresetsChanged (object sender, EventArgs e){
			// The selected name always comes from dictPresets, because the combo box is filled
			// only from its keys. Nothing is selected while the list is cleared.
			if(cmbPresets.SelectedItem==null){
				return;
			}
			// The cast is valid because the combo box holds only the string keys added by
			// loadPresets.
			Pair p= dictPresets[(string)cmbPresets.SelectedItem];
			txtArguments.Text=p.arguments;
			txtExt.Text=p.extension;
		}
		protected void OnBtnConvertClicked (object sender, EventArgs e){
			if(String.IsNullOrEmpty(ffmpeg)){
				MessageBox.Show("You have to select the ffmpeg path! Go to \"settings>Select FFMPEG path\".");
				return;
			}
			try{
				ListBox.ObjectCollection files=listStore.Items;
				if(files.Count==0){
					MessageBox.Show("There are not files to convert!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				string batpath=datapath+Path.DirectorySeparatorChar+"tmp.bat";
				// Overwrites tmp.bat on each run. The file is written in code page 1252 and the
				// batch switches the console to 1252 with chcp, so cmd decodes file names with the
				// same code page they were written in.
				StreamWriter sw = new StreamWriter(batpath,false,Encoding.GetEncoding(1252));
				sw.WriteLine("@ECHO OFF");
				sw.WriteLine("chcp 1252");
				List<string> taken=new List<string>();
				foreach(string file in files){
					string fname=Path.GetFileNameWithoutExtension(file);
					// With an empty directory, the output name is a bare file name, relative to
					// the current working directory.
					string dir= (txtDir.Text!="")? txtDir.Text+Path.DirectorySeparatorChar : "";
					string ext=txtExt.Text;
					string outfile=dir+fname;
					StringBuilder nf = new StringBuilder(outfile+"."+ext);
					int i=0;
					// Probes for a free output name so no existing file is overwritten. For
					// example, if "clip.mp4" and "clip(1).mp4" already exist, the output is
					// "clip(2).mp4". Names given to earlier inputs of this queue count as taken
					// too, so two queued inputs with the same base name get different targets.
					while(File.Exists(nf.ToString())||taken.Contains(nf.ToString())){
						i+=1;
						nf.Clear();
						nf.Append(outfile+"("+i.ToString()+")."+ext);
					}
					taken.Add(nf.ToString());
					// A single % starts variable expansion in a batch file, so % is doubled in the
					// quoted paths. The argument text is inserted as typed. Example: with paths
					// C:\f\ffmpeg.exe and a.avi, arguments "-c:v libx264", extension mp4 and
					// directory D:\out, the line becomes "C:\f\ffmpeg.exe" -i "a.avi" -c:v libx264
					// "D:\out\a.mp4".
					string cmd="\""+ffmpeg.Replace("%","%%")+"\" -i \""+file.Replace("%","%%")+"\" "+txtArguments.Text+" \""+nf.ToString().Replace("%","%%")+"\"";
					// The command is echoed first so the console shows which file is being
					// processed.
					sw.WriteLine("echo "+cmd);
					sw.WriteLine(cmd);
				}
				// The final pause keeps the console window open so ffmpeg's output can be read.
				sw.WriteLine("pause");
				sw.Close();
				Process p = new Process();
				p.EnableRaisingEvents=false;
				p.StartInfo.FileName = "cmd";
				// /c makes cmd exit after the batch ends. The process is started without waiting,
				// so the form stays responsive while ffmpeg runs.
				p.StartInfo.Arguments = " /c \""+batpath+"\"";
				p.Start();
			}catch(Exception ex){
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void listStore_DragEnter(object sender, DragEventArgs e){
			// Only file drops are accepted. Any other dragged data shows the no-drop cursor.
			if (e.Data.GetDataPresent(DataFormats.FileDrop)){
				e.Effect = DragDropEffects.All;
			}else{
				e.Effect = DragDropEffects.None;
			}
		}
		private void listStore_DragDrop(object sender, DragEventArgs e){
			// FileDrop data is an array of full paths, which goes through the same path as the Add
			// dialog.
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			addFiles(files);
		}
		private void changeSkinToolStripMenuItem_Click(object sender, EventArgs e){
			OpenFileDialog ofg = new OpenFileDialog();
			ofg.Title="Select a skin file";
			ofg.Filter = "XML Files (*.xml)|*.xml";
			ofg.Multiselect = false;
			if(ofg.ShowDialog() == DialogResult.OK){
				applySkin(ofg.FileName);
			}
		}
		private void fFEMMEPageToolStripMenuItem_Click(object sender, EventArgs e){
			launch("https://www.ffemme.example/");
		}
		private void downloadFFMPEGToolStripMenuItem_Click(object sender, EventArgs e){
			launch("https://ffmpeg.zeranoe.com/builds/");
		}
		private void selectFFMPEGPathToolStripMenuItem_Click(object sender, EventArgs e){
			OpenFileDialog ofg = new OpenFileDialog();
			// The filter shows only files named exactly ffmpeg.exe.
			ofg.Filter = "ffmpeg.exe|ffmpeg.exe";
			ofg.Title="Select ffmpeg.exe";
			ofg.Multiselect = false;
			if(ofg.ShowDialog() == DialogResult.OK){
				ffmpeg=ofg.FileName;
				saveSettings();
			}
		}
		private void aboutFFEMEToolStripMenuItem_Click(object sender, EventArgs e){
			MessageBox.Show("FFEMME is a gui front-end for FFMPEG.\nFFEMME is licensed under the MIT License (MIT).\nFFEMME version: 2.0");
		}
		private void aboutTheAuthorToolStripMenuItem_Click(object sender, EventArgs e){
			var adlg=new AuthorDlg();
			adlg.ShowDialog();
		}
		/// <summary>
		/// Disposes the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing){
			if(disposing && components!=null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates, positions and wires every control and menu item. It must run first in the
		/// constructor, because the later steps read and write these controls.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.listStore = new ListBox();
			this.btnAdd = new Button();
			this.btnRemove = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this.cmbPresets = new ComboBox();
			this.txtArguments = new TextBox();
			this.txtExt = new TextBox();
			this.label3 = new Label();
			this.btnSave = new Button();
			this.btnConvert = new Button();
			this.btnClose = new Button();
			this.btnEdit = new Button();
			this.txtDir = new TextBox();
			this.btnBrowse = new Button();
			this.label4 = new Label();
			this.menuStrip1 = new MenuStrip();
			this.settingsToolStripMenuItem = new ToolStripMenuItem();
			this.changeSkinToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.downloadFFMPEGToolStripMenuItem = new ToolStripMenuItem();
			this.selectFFMPEGPathToolStripMenuItem = new ToolStripMenuItem();
			this.fFEMMEPageToolStripMenuItem = new ToolStripMenuItem();
			this.aboutFFEMEToolStripMenuItem = new ToolStripMenuItem();
			this.aboutTheAuthorToolStripMenuItem = new ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// listStore
			this.listStore.AllowDrop = true;
			this.listStore.FormattingEnabled = true;
			this.listStore.Location = new Point(24, 40);
			this.listStore.Name = "listStore";
			this.listStore.Size = new Size(452, 212);
			this.listStore.TabIndex = 0;
			this.listStore.DragDrop += new DragEventHandler(this.listStore_DragDrop);
			this.listStore.DragEnter += new DragEventHandler(this.listStore_DragEnter);
			// btnAdd
			this.btnAdd.Location = new Point(492, 46);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(100, 40);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new EventHandler(this.OnBtnAddClicked);
			// btnRemove
			this.btnRemove.Location = new Point(492, 108);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(100, 40);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new EventHandler(this.OnBtnRemoveClicked);
			// label1
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(215, 266);
			this.label1.Name = "label1";
			this.label1.Size = new Size(45, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Presets:";
			// label2
			this.label2.AutoSize = true;
			this.label2.BackColor = Color.Transparent;
			this.label2.Location = new Point(181, 320);
			this.label2.Name = "label2";
			this.label2.Size = new Size(105, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "FFMPEG arguments:";
			// cmbPresets
			this.cmbPresets.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPresets.FormattingEnabled = true;
			this.cmbPresets.Location = new Point(24, 282);
			this.cmbPresets.Name = "cmbPresets";
			this.cmbPresets.Size = new Size(461, 21);
			this.cmbPresets.TabIndex = 5;
			this.cmbPresets.SelectedIndexChanged += new EventHandler(this.OnCmbPresetsChanged);
			// txtArguments
			this.txtArguments.Location = new Point(24, 336);
			this.txtArguments.Name = "txtArguments";
			this.txtArguments.Size = new Size(461, 20);
			this.txtArguments.TabIndex = 6;
			// txtExt
			this.txtExt.Location = new Point(290, 372);
			this.txtExt.Name = "txtExt";
			this.txtExt.Size = new Size(195, 20);
			this.txtExt.TabIndex = 7;
			// label3
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.Transparent;
			this.label3.Location = new Point(172, 375);
			this.label3.Name = "label3";
			this.label3.Size = new Size(112, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Extension of new files:";
			// btnSave
			this.btnSave.Location = new Point(376, 408);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(109, 23);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save the preset";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.OnBtnSaveClicked);
			// btnConvert
			this.btnConvert.Location = new Point(24, 507);
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.Size = new Size(177, 23);
			this.btnConvert.TabIndex = 10;
			this.btnConvert.Text = "Convert videos";
			this.btnConvert.UseVisualStyleBackColor = true;
			this.btnConvert.Click += new EventHandler(this.OnBtnConvertClicked);
			// btnClose
			this.btnClose.BackColor = SystemColors.ControlLight;
			this.btnClose.Location = new Point(207, 507);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(177, 23);
			this.btnClose.TabIndex = 11;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new EventHandler(this.OnBtnCloseClicked);
			// btnEdit
			this.btnEdit.BackColor = SystemColors.ControlLight;
			this.btnEdit.Location = new Point(390, 507);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new Size(177, 23);
			this.btnEdit.TabIndex = 12;
			this.btnEdit.Text = "Edit presets";
			this.btnEdit.UseVisualStyleBackColor = false;
			this.btnEdit.Click += new EventHandler(this.OnBtnEditClicked);
			// txtDir
			this.txtDir.Location = new Point(24, 469);
			this.txtDir.Name = "txtDir";
			this.txtDir.ReadOnly = true;
			this.txtDir.Size = new Size(430, 20);
			this.txtDir.TabIndex = 13;
			// btnBrowse
			this.btnBrowse.Location = new Point(455, 468);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new Size(30, 21);
			this.btnBrowse.TabIndex = 14;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new EventHandler(this.OnBtnBrowseClicked);
			// label4
			this.label4.AutoSize = true;
			this.label4.BackColor = Color.Transparent;
			this.label4.Location = new Point(199, 453);
			this.label4.Name = "label4";
			this.label4.Size = new Size(85, 13);
			this.label4.TabIndex = 15;
			this.label4.Text = "Output directory:";
			// menuStrip1
			this.menuStrip1.Items.AddRange(new ToolStripItem[]{this.settingsToolStripMenuItem, this.helpToolStripMenuItem});
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(612, 24);
			this.menuStrip1.TabIndex = 16;
			this.menuStrip1.Text = "menuStrip1";
			// settingsToolStripMenuItem
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.changeSkinToolStripMenuItem, this.downloadFFMPEGToolStripMenuItem, this.selectFFMPEGPathToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new Size(58, 20);
			this.settingsToolStripMenuItem.Text = "Settings";
			// changeSkinToolStripMenuItem
			this.changeSkinToolStripMenuItem.Name = "changeSkinToolStripMenuItem";
			this.changeSkinToolStripMenuItem.Size = new Size(173, 22);
			this.changeSkinToolStripMenuItem.Text = "Change skin";
			this.changeSkinToolStripMenuItem.Click += new EventHandler(this.changeSkinToolStripMenuItem_Click);
			// helpToolStripMenuItem
			this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.fFEMMEPageToolStripMenuItem, this.aboutFFEMEToolStripMenuItem, this.aboutTheAuthorToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// downloadFFMPEGToolStripMenuItem
			this.downloadFFMPEGToolStripMenuItem.Name = "downloadFFMPEGToolStripMenuItem";
			this.downloadFFMPEGToolStripMenuItem.Size = new Size(173, 22);
			this.downloadFFMPEGToolStripMenuItem.Text = "Download FFMPEG";
			this.downloadFFMPEGToolStripMenuItem.Click += new EventHandler(this.downloadFFMPEGToolStripMenuItem_Click);
			// selectFFMPEGPathToolStripMenuItem
			this.selectFFMPEGPathToolStripMenuItem.Name = "selectFFMPEGPathToolStripMenuItem";
			this.selectFFMPEGPathToolStripMenuItem.Size = new Size(173, 22);
			this.selectFFMPEGPathToolStripMenuItem.Text = "Select FFMPEG path ";
			this.selectFFMPEGPathToolStripMenuItem.Click += new EventHandler(this.selectFFMPEGPathToolStripMenuItem_Click);
			// fFEMMEPageToolStripMenuItem
			this.fFEMMEPageToolStripMenuItem.Name = "fFEMMEPageToolStripMenuItem";
			this.fFEMMEPageToolStripMenuItem.Size = new Size(157, 22);
			this.fFEMMEPageToolStripMenuItem.Text = "FFEMME website";
			this.fFEMMEPageToolStripMenuItem.Click += new EventHandler(this.fFEMMEPageToolStripMenuItem_Click);
			// aboutFFEMEToolStripMenuItem
			this.aboutFFEMEToolStripMenuItem.Name = "aboutFFEMEToolStripMenuItem";
			this.aboutFFEMEToolStripMenuItem.Size = new Size(157, 22);
			this.aboutFFEMEToolStripMenuItem.Text = "About FFEME";
			this.aboutFFEMEToolStripMenuItem.Click += new EventHandler(this.aboutFFEMEToolStripMenuItem_Click);
			// aboutTheAuthorToolStripMenuItem
			this.aboutTheAuthorToolStripMenuItem.Name = "aboutTheAuthorToolStripMenuItem";
			this.aboutTheAuthorToolStripMenuItem.Size = new Size(157, 22);
			this.aboutTheAuthorToolStripMenuItem.Text = "About the author";
			this.aboutTheAuthorToolStripMenuItem.Click += new EventHandler(this.aboutTheAuthorToolStripMenuItem_Click);
			// MainWindow
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlLight;
			this.ClientSize = new Size(612, 538);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtDir);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnConvert);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtExt);
			this.Controls.Add(this.txtArguments);
			this.Controls.Add(this.cmbPresets);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.listStore);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainWindow";
			this.Text = "FFEMME  -  author of this software is John Doe (email : john.doe@mail.example)";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	/// <summary>
	/// Holds one preset's ffmpeg arguments and output extension. With the parameterless
	/// constructor, both fields stay null until they are assigned.
	/// </summary>
	public class Pair{
		public string arguments;
		public string extension;
		public Pair(){
		}
		public Pair(string arguments,string extension){
			this.arguments=arguments;
			this.extension=extension;
		}
	}
	static class Program{
		/// <summary>
		/// Windows Forms dialogs and drag-and-drop require the UI thread to be a single-threaded
		/// apartment.
		/// </summary>
		[STAThread]
		static void Main(){
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Runs the message loop until the main window closes or Application.Exit is called.
			Application.Run(new MainWindow());
		}
	}
}
