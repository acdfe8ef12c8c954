/*
 * Loads the main form's options into the controls each time the dialog becomes visible, and writes
 * them back only when it closes with OK. The language list is rebuilt from the .txt files in the
 * Language folder, with each file name read as a culture name, and the entry matching the current
 * option is selected. On OK the projects folder must be non-empty; the options are then saved and
 * the main form is asked to create the folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace PrivaRia.Studio.OptionsDlg
{
	/// <summary>
	/// Edits the studio's options: the projects folder, the language (one of the files in the
	/// Language folder) and the update check at start. It shows the current values each time it
	/// opens; OK saves them and creates the projects folder, which may not be empty.
	/// </summary>
	public class OptionsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProjectsFolder;
		private System.Windows.Forms.TextBox txbProjectsFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.ComboBox cbLanguage;
		private System.Windows.Forms.CheckBox chbAutoUpdate;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public OptionsDialog()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProjectsFolder = new System.Windows.Forms.Label();
			this.txbProjectsFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.chbAutoUpdate = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProjectsFolder
			// 
			this.lblProjectsFolder.Location = new System.Drawing.Point(12, 15);
			this.lblProjectsFolder.Name = "lblProjectsFolder";
			this.lblProjectsFolder.Size = new System.Drawing.Size(96, 16);
			this.lblProjectsFolder.Text = "Projects folder:";
			// 
			// txbProjectsFolder
			// 
			this.txbProjectsFolder.Location = new System.Drawing.Point(110, 12);
			this.txbProjectsFolder.Name = "txbProjectsFolder";
			this.txbProjectsFolder.Size = new System.Drawing.Size(250, 20);
			this.txbProjectsFolder.TabIndex = 0;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(366, 11);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(27, 22);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblLanguage
			// 
			this.lblLanguage.Location = new System.Drawing.Point(12, 45);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(96, 16);
			this.lblLanguage.Text = "Language:";
			// 
			// cbLanguage
			// 
			this.cbLanguage.DisplayMember = "EnglishName";
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.Location = new System.Drawing.Point(110, 42);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(180, 21);
			this.cbLanguage.TabIndex = 2;
			// 
			// chbAutoUpdate
			// 
			this.chbAutoUpdate.Location = new System.Drawing.Point(110, 72);
			this.chbAutoUpdate.Name = "chbAutoUpdate";
			this.chbAutoUpdate.Size = new System.Drawing.Size(250, 20);
			this.chbAutoUpdate.TabIndex = 3;
			this.chbAutoUpdate.Text = "Look for a new version at start";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(237, 106);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(318, 106);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(405, 141);
			this.Controls.Add(this.lblProjectsFolder);
			this.Controls.Add(this.txbProjectsFolder);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblLanguage);
			this.Controls.Add(this.cbLanguage);
			this.Controls.Add(this.chbAutoUpdate);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OptionsDialog_Closing);
			this.VisibleChanged += new System.EventHandler(this.OptionsDialog_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Needs Var.MainForm to be set before the dialog is shown.
		/// </summary>
		private Options options
		{
			get { return Var.MainForm.options; }
		}

		private void OptionsDialog_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
				return;
			txbProjectsFolder.Text = options.ProjectsFolder;
			chbAutoUpdate.Checked = options.AutoUpdate;
			cbLanguage.Items.Clear();
			foreach (string file in Directory.GetFiles(Var.MainForm.Paths.LanguageFolder, "*.txt"))
			{
				// A file whose name is not a culture name makes the CultureInfo constructor throw,
				// while a file named fr.txt becomes the French culture.
				CultureInfo culture = new CultureInfo(Path.GetFileNameWithoutExtension(file));
				cbLanguage.Items.Add(culture);
				// If no file matches the stored two-letter code, nothing is selected, and OK then
				// leaves the language option unchanged.
				if (culture.TwoLetterISOLanguageName == options.CultureInfo)
					cbLanguage.SelectedItem = culture;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			folderDialog.SelectedPath = txbProjectsFolder.Text;
			if (folderDialog.ShowDialog(this) == DialogResult.OK)
				txbProjectsFolder.Text = folderDialog.SelectedPath;
		}

		private void OptionsDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK)
				return;
			if (txbProjectsFolder.Text == "")
			{
				MessageBox.Show(this, "The projects folder can not be empty.", "Options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}
			// Saving happens inside Closing and only after the empty check, so a refused or
			// cancelled close writes nothing.
			options.ProjectsFolder = txbProjectsFolder.Text;
			if (cbLanguage.SelectedItem != null)
				options.CultureInfo = ((CultureInfo)cbLanguage.SelectedItem).TwoLetterISOLanguageName;
			options.AutoUpdate = chbAutoUpdate.Checked;
			options.Save();
			Var.MainForm.CreateProjectsFolder();
		}
	}
}
