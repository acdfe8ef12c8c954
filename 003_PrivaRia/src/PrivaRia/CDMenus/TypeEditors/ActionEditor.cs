/*
 * Dialog that edits an ActionParameters object in place. The Action setter loads the kind and path
 * into the controls, and the kind list enables the path box and Browse only for File and Folder.
 * Browse fills in a project-relative path, and OK writes the kind and path back into the same
 * object. Action must be set before the dialog is shown, since OK writes into it.
 */
using System;
using System.Windows.Forms;
using PrivaRia.CDMenus.Forms;

namespace PrivaRia.CDMenus.TypeEditors
{
	/// <summary>
	/// Dialog that edits an action: its kind (None, File or Folder) and its path relative to the
	/// project. OK writes both into Action.
	/// </summary>
	public class ActionEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblKind;
		private System.Windows.Forms.ComboBox cbKind;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.TextBox txbPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// This is the caller's object itself, not a copy.
		/// </summary>
		private ActionParameters fAction;

		public ActionEditor()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblKind = new System.Windows.Forms.Label();
			this.cbKind = new System.Windows.Forms.ComboBox();
			this.lblPath = new System.Windows.Forms.Label();
			this.txbPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKind
			// 
			this.lblKind.Location = new System.Drawing.Point(12, 15);
			this.lblKind.Name = "lblKind";
			this.lblKind.Size = new System.Drawing.Size(50, 16);
			this.lblKind.Text = "Action:";
			// 
			// cbKind
			// 
			this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKind.Items.AddRange(new object[] {"None", "File", "Folder"});
			this.cbKind.Location = new System.Drawing.Point(68, 12);
			this.cbKind.Name = "cbKind";
			this.cbKind.Size = new System.Drawing.Size(120, 21);
			this.cbKind.TabIndex = 0;
			this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
			// 
			// lblPath
			// 
			this.lblPath.Location = new System.Drawing.Point(12, 45);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(50, 16);
			this.lblPath.Text = "Path:";
			// 
			// txbPath
			// 
			this.txbPath.Location = new System.Drawing.Point(68, 42);
			this.txbPath.Name = "txbPath";
			this.txbPath.Size = new System.Drawing.Size(230, 20);
			this.txbPath.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(304, 41);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(27, 22);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(175, 78);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(256, 78);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// ActionEditor
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(343, 113);
			this.Controls.Add(this.lblKind);
			this.Controls.Add(this.cbKind);
			this.Controls.Add(this.lblPath);
			this.Controls.Add(this.txbPath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActionEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Action";
			this.ResumeLayout(false);
		}
		#endregion

		public ActionParameters Action
		{
			get { return fAction; }
			// Setting SelectedIndex from its initial -1 raises SelectedIndexChanged, which sets
			// the enabled state of the path box and Browse.
			set
			{
				fAction = value;
				// An unknown kind shows as None.
				cbKind.SelectedIndex = Math.Max(0, cbKind.Items.IndexOf(value[0]));
				txbPath.Text = value[1];
			}
		}

		private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is None, from the item order given in InitializeComponent.
			txbPath.Enabled = cbKind.SelectedIndex != 0;
			btnBrowse.Enabled = cbKind.SelectedIndex != 0;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			string path = null;
			// Any kind other than Folder opens the file dialog. Under None, Browse is disabled.
			if (cbKind.Text == "Folder")
			{
				FolderBrowserDialog folderDialog = new FolderBrowserDialog();
				folderDialog.SelectedPath = CDMenu.ProjectFolder;
				if (folderDialog.ShowDialog(this) == DialogResult.OK)
					path = folderDialog.SelectedPath;
			}
			else
			{
				OpenFileDialog fileDialog = new OpenFileDialog();
				fileDialog.InitialDirectory = CDMenu.ProjectFolder;
				if (fileDialog.ShowDialog(this) == DialogResult.OK)
					path = fileDialog.FileName;
			}
			// A path outside the project has no relative path: the choice is not taken.
			if (path != null && vbAccelerator.Components.Shell.FolderBrowser.IsWithin(path, CDMenu.ProjectFolder))
				txbPath.Text = CDMenu.GetRelativePath(path);
		}

		/// <summary>
		/// This runs before the dialog closes with OK. The kind is stored as its list text, the
		/// same strings that ProcessManager and ActionParametersConverter compare. A path typed
		/// into the box by hand is taken as it is.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			fAction[0] = cbKind.Text;
			fAction[1] = txbPath.Text;
		}
	}
}
