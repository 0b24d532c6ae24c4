/*
 * One-box naming dialog: Enter confirms with OK, Esc cancels, and PresetName returns the typed
 * text as it stands, untrimmed and unchecked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace FFEMME{
	/// <summary>
	/// Asks the name of a new preset.
	/// </summary>
	public class SavePresetDlg : Form{
		private Label label1;
		private TextBox txtName;
		private Button btnOK;
		private Button btnCancel;
		public SavePresetDlg():base(){
			InitializeComponent();
		}
		public string PresetName{
			get {
				return txtName.Text;
			}
		}
		private void InitializeComponent(){
			this.label1 = new Label();
			this.txtName = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Name of the preset:";
			// txtName
			this.txtName.Location = new Point(12, 35);
			this.txtName.Name = "txtName";
			this.txtName.Size = new Size(290, 20);
			this.txtName.TabIndex = 0;
			// btnOK
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(146, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// btnCancel
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(227, 68);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// SavePresetDlg
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(314, 103);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SavePresetDlg";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Save the preset";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
