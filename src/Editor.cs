/*
 * Loads the whole presets file into a multiline, non-wrapping text box when constructed, and on
 * Save writes the box back as it stands. A failed write shows the exception message and leaves the
 * dialog open, while Cancel or Esc close it without writing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
namespace FFEMME{
	/// <summary>
	/// Edits the presets file as text. Saving writes the file and closes with DialogResult.OK.
	/// </summary>
	public class Editor : Form{
		private string presetsFile;
		private TextBox txtPresets;
		private Button btnSave;
		private Button btnCancel;
		public Editor(string presetsFile):base(){
			InitializeComponent();
			this.presetsFile=presetsFile;
			txtPresets.Text=File.ReadAllText(presetsFile);
		}
		protected void OnBtnSaveClicked (object sender, EventArgs e){
			try{
				File.WriteAllText(presetsFile,txtPresets.Text);
				this.DialogResult=DialogResult.OK;
			}catch(Exception ex){
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void InitializeComponent(){
			this.txtPresets = new TextBox();
			this.btnSave = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// txtPresets
			this.txtPresets.AcceptsReturn = true;
			this.txtPresets.Location = new Point(12, 12);
			this.txtPresets.Multiline = true;
			this.txtPresets.Name = "txtPresets";
			this.txtPresets.ScrollBars = ScrollBars.Both;
			this.txtPresets.Size = new Size(460, 380);
			this.txtPresets.TabIndex = 0;
			this.txtPresets.WordWrap = false;
			// btnSave
			this.btnSave.Location = new Point(316, 404);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new EventHandler(this.OnBtnSaveClicked);
			// btnCancel
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(397, 404);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// Editor
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(484, 439);
			this.Controls.Add(this.txtPresets);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Editor";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit presets";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
