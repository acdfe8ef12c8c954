/*
 * Lists each registered menu type with its description, so that the user can pick one and name a
 * new project. The caller can preselect a type through CDMenu, read the typed name through
 * ProjectName, and read the chosen row from the public listView. The Closing handler keeps an OK
 * close open until a type is selected and a name is typed.
 */
using System;
using System.Windows.Forms;
using PrivaRia.CDMenus;

namespace PrivaRia.Studio
{
	/// <summary>
	/// Asks for a new project's menu type and name. The type named by CDMenu is selected when the
	/// dialog opens; OK needs a type and a name.
	/// </summary>
	public class NewDialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnDescription;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txbName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private string fCDMenu;

		public NewDialog(MainForm mainForm)
		{
			InitializeComponent();
			// The list sorts ascending, so rows appear by name whatever order the registry's keys
			// come in.
			foreach (string name in CDMenuFactory.cdMenusList.Keys)
			{
				ListViewItem item = listView.Items.Add(name);
				item.SubItems.Add(CDMenuFactory.GetCDMenuInfo(name).Description);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnDescription = new System.Windows.Forms.ColumnHeader();
			this.lblName = new System.Windows.Forms.Label();
			this.txbName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnName, this.columnDescription});
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(12, 12);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(456, 160);
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			this.columnName.Text = "Menu type";
			this.columnName.Width = 120;
			// 
			// columnDescription
			// 
			this.columnDescription.Text = "Description";
			this.columnDescription.Width = 330;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 186);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(90, 16);
			this.lblName.Text = "Project name:";
			// 
			// txbName
			// 
			this.txbName.Location = new System.Drawing.Point(104, 183);
			this.txbName.Name = "txbName";
			this.txbName.Size = new System.Drawing.Size(364, 20);
			this.txbName.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(312, 218);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(393, 218);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// NewDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 253);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txbName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New CD-Menu";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.NewDialog_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The registered name of the menu type to select.
		/// </summary>
		public string CDMenu
		{
			// Returns the last value set, not the row the user has since selected.
			get { return fCDMenu; }
			set
			{
				fCDMenu = value;
				// Matching is exact and case-sensitive, so a name with no row leaves nothing
				// selected.
				foreach (ListViewItem item in listView.Items)
					item.Selected = item.Text == value;
			}
		}

		public string ProjectName
		{
			get { return txbName.Text; }
		}

		private void NewDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel and the close box skip the checks, and setting e.Cancel keeps the dialog open
			// with the user's input intact.
			if (this.DialogResult != DialogResult.OK)
				return;
			if (listView.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "Please select a CD-Menu type.", "New CD-Menu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			else if (txbName.Text == "")
			{
				// A name made only of spaces passes this check.
				MessageBox.Show(this, "Please enter a project name.", "New CD-Menu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}
	}
}
