/*
 * Fixed-size modal dialog showing a zoomed photo and two labels; its single button answers both
 * Enter and Esc and closes it with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace FFEMME{
	/// <summary>
	/// Shows the author's photo, name and e-mail.
	/// </summary>
	public class AuthorDlg : Form{
		private PictureBox picAuthor;
		private Label lblName;
		private Label lblEmail;
		private Button btnClose;
		public AuthorDlg():base(){
			InitializeComponent();
		}
		private void InitializeComponent(){
			this.picAuthor = new PictureBox();
			this.lblName = new Label();
			this.lblEmail = new Label();
			this.btnClose = new Button();
			this.SuspendLayout();
			// picAuthor
			this.picAuthor.Image = Resource.miafoto;
			this.picAuthor.Location = new Point(12, 12);
			this.picAuthor.Name = "picAuthor";
			this.picAuthor.Size = new Size(96, 120);
			this.picAuthor.SizeMode = PictureBoxSizeMode.Zoom;
			// lblName
			this.lblName.AutoSize = true;
			this.lblName.Location = new Point(124, 40);
			this.lblName.Name = "lblName";
			this.lblName.Text = "John Doe";
			// lblEmail
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new Point(124, 64);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Text = "john.doe@mail.example";
			// btnClose
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(197, 109);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			// AuthorDlg
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(284, 144);
			this.Controls.Add(this.picAuthor);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuthorDlg";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About the author";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
