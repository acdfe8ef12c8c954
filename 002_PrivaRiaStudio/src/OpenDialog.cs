/*
 * Each time the dialog becomes visible, it fills a one-column list with the names of the
 * subfolders of the main form's projects folder. It keeps an Open close from finishing until a
 * project is selected, and the caller reads the choice from the public listView.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PrivaRia.Studio
{
	/// <summary>
	/// Lists the project folders in the projects folder, read again each time the dialog shows.
	/// OK needs a selected project.
	/// </summary>
	public class OpenDialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private MainForm fMainForm;

		public OpenDialog(MainForm mainForm)
		{
			fMainForm = mainForm;
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnName});
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(12, 12);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(316, 200);
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			this.columnName.Text = "Project";
			this.columnName.Width = 290;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(172, 224);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Open";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 224);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// OpenDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(340, 259);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Open CD-Menu";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OpenDialog_Closing);
			this.VisibleChanged += new System.EventHandler(this.OpenDialog_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion

		private void OpenDialog_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
				return;
			// Clearing first stops rows piling up when the same instance is shown again, and a
			// missing projects folder makes GetDirectories throw.
			listView.Items.Clear();
			foreach (string folder in Directory.GetDirectories(fMainForm.options.ProjectsFolder))
				listView.Items.Add(Path.GetFileName(folder));
		}

		private void OpenDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK && listView.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "Please select a project.", "Open CD-Menu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}
	}
}
