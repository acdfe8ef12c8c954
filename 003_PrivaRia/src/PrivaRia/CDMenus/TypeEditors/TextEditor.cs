/*
 * Resizable dialog for multi-line text. The caller reads and writes TxtBox directly and checks the
 * DialogResult. With no AcceptButton, Enter types line breaks.
 */
using System;
using System.Windows.Forms;

namespace PrivaRia.CDMenus.TypeEditors
{
	/// <summary>
	/// Dialog for editing a longer text in TxtBox.
	/// </summary>
	public class TextEditor : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox TxtBox;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public TextEditor()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.TxtBox = new System.Windows.Forms.TextBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// TxtBox
			// 
			this.TxtBox.AcceptsReturn = true;
			this.TxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TxtBox.Multiline = true;
			this.TxtBox.Name = "TxtBox";
			this.TxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.TxtBox.TabIndex = 0;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(344, 36);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(176, 7);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// TextEditor
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 236);
			this.Controls.Add(this.TxtBox);
			this.Controls.Add(this.panelButtons);
			this.MinimizeBox = false;
			this.Name = "TextEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
