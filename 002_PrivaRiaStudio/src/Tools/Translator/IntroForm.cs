/*
 * Shows a fixed explanation of the translator with OK and Cancel buttons, whose DialogResult tells
 * the caller whether to go on.
 */
using System;
using System.Windows.Forms;

namespace PrivaRia.Studio.Tools.Translator
{
	/// <summary>
	/// Tells what the translator does before it opens; OK goes on.
	/// </summary>
	public class IntroForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblIntro;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public IntroForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblIntro = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(12, 12);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(336, 84);
			this.lblIntro.Text = "The translator puts the studio's captions into another language. Choose the language, " +
				"write the translation of each English text and save: the language can then be chosen in " +
				"Tools > Options. Send mails the translation to us, so that others can use it too.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(192, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// IntroForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 139);
			this.Controls.Add(this.lblIntro);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IntroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Translator";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
