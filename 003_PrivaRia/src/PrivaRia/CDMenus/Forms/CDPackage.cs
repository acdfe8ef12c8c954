/*
 * Shows a package menu: a left task pane holds a package list, a serial box and a search box, and
 * the right side shows the chosen package's title and info above an Install button. The
 * constructor builds the controls, registers editable property templates and creates a PackageDB.
 * InitializeDataBindings ties the list and both labels to one "actions" table so that they follow
 * a single current row. Install and Browse CD each fill an ActionParameters and pass it to
 * ProcessManager.Start, and typing in the search box moves the list selection.
 */
using System;
using PrivaRia.CDMenus.DB;

namespace PrivaRia.CDMenus.Forms
{
	/// <summary>
	/// Summary description for Package.
	/// </summary>
	[Serializable()]
	public class CDPackage : CDMenu
	{
		private System.Windows.Forms.Button btnInstall;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblinfo;
		private XPExplorerBar.TaskPane ExplorerBar;
		private XPExplorerBar.Expando expandoList;
		private System.Windows.Forms.ListBox lbPackages;
		private XPExplorerBar.Expando expandoTasks;
		private XPExplorerBar.TaskItem BrowseCDItem;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label lblSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.PictureBox pictureBoxBackGround;
		private System.Windows.Forms.Label lbSerial;
		private System.Windows.Forms.TextBox txtSerial;
		private System.Windows.Forms.ListBox lbSoftwares;
		private System.Windows.Forms.Label lbSoft;
		private static CDMenuInfo fInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Constructors
		public CDPackage() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Sets the menu's version to 1.0 in fields inherited from CDMenu.
			fMajorVersion=1;
			fMinorVersion=0;
			// Templates are registered here for the form, the two labels and the Install button
			// only, and they must exist before the serialization constructor hands saved values to
			// PropManager.
			PropertyTemplates.PropTemplateForm form = new PrivaRia.CDMenus.PropertyTemplates.PropTemplateForm(this,"Form");
			form.BackgroundImage = false;
			PropManager.AddTemplates(form);
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateLable(lblTitle, "Label Title"));
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateLable(lblinfo, "Label Info"));
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateButton(btnInstall, "Button Install"));
			//Create the Database
			fDB = new PrivaRia.CDMenus.DB.PackageDB();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Fills the shared metadata once per type, before Info is first read, so the menu can be
		/// described without creating a form.
		/// </summary>
		static CDPackage()
		{
			fInfo = new CDMenuInfo();
			fInfo.Name = "Package Software";
			fInfo.Description = "A collection of software with interface custom designed by the user.";
			fInfo.Librarys = new string[]{"XPExplorerBar.dll"};
			fInfo.Authors = new string[]{"Alex Sample"};		
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CDPackage));
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnInstall = new System.Windows.Forms.Button();
			this.lblinfo = new System.Windows.Forms.Label();
			this.ExplorerBar = new XPExplorerBar.TaskPane();
			this.expandoList = new XPExplorerBar.Expando();
			this.lbSerial = new System.Windows.Forms.Label();
			this.txtSerial = new System.Windows.Forms.TextBox();
			this.lbPackages = new System.Windows.Forms.ListBox();
			this.expandoTasks = new XPExplorerBar.Expando();
			this.BrowseCDItem = new XPExplorerBar.TaskItem();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.lblSearch = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.pictureBoxBackGround = new System.Windows.Forms.PictureBox();
			this.lbSoftwares = new System.Windows.Forms.ListBox();
			this.lbSoft = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ExplorerBar)).BeginInit();
			this.ExplorerBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expandoList)).BeginInit();
			this.expandoList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expandoTasks)).BeginInit();
			this.expandoTasks.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Bookman Old Style", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblTitle.Location = new System.Drawing.Point(250, 14);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(231, 32);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnInstall
			// 
			this.btnInstall.BackColor = System.Drawing.SystemColors.Window;
			this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnInstall.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnInstall.Location = new System.Drawing.Point(285, 338);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new System.Drawing.Size(181, 23);
			this.btnInstall.TabIndex = 0;
			this.btnInstall.Text = "Install";
			this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
			// 
			// lblinfo
			// 
			this.lblinfo.BackColor = System.Drawing.Color.Transparent;
			this.lblinfo.ForeColor = System.Drawing.Color.LightSlateGray;
			this.lblinfo.Location = new System.Drawing.Point(208, 259);
			this.lblinfo.Name = "lblinfo";
			this.lblinfo.Size = new System.Drawing.Size(312, 55);
			this.lblinfo.TabIndex = 3;
			this.lblinfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ExplorerBar
			// 
			this.ExplorerBar.AutoScroll = true;
			this.ExplorerBar.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.ExplorerBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.ExplorerBar.Expandos.AddRange(new XPExplorerBar.Expando[] {
																			   this.expandoList,
																			   this.expandoTasks});
			this.ExplorerBar.Location = new System.Drawing.Point(0, 0);
			this.ExplorerBar.Name = "ExplorerBar";
			this.ExplorerBar.Size = new System.Drawing.Size(188, 378);
			this.ExplorerBar.TabIndex = 4;
			this.ExplorerBar.Text = "taskPane1";
			// 
			// expandoList
			// 
			this.expandoList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.expandoList.Animate = true;
			this.expandoList.ExpandedHeight = 229;
			this.expandoList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.expandoList.Items.AddRange(new System.Windows.Forms.Control[] {
																				   this.lbSerial,
																				   this.txtSerial,
																				   this.lbPackages});
			this.expandoList.Location = new System.Drawing.Point(12, 12);
			this.expandoList.Name = "expandoList";
			this.expandoList.Size = new System.Drawing.Size(164, 229);
			this.expandoList.TabIndex = 0;
			this.expandoList.Text = "Packages";
			// 
			// lbSerial
			// 
			this.lbSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbSerial.Location = new System.Drawing.Point(6, 177);
			this.lbSerial.Name = "lbSerial";
			this.lbSerial.Size = new System.Drawing.Size(94, 14);
			this.lbSerial.TabIndex = 8;
			this.lbSerial.Text = "Serial Number";
			// 
			// txtSerial
			// 
			this.txtSerial.Location = new System.Drawing.Point(6, 194);
			this.txtSerial.Name = "txtSerial";
			this.txtSerial.Size = new System.Drawing.Size(151, 21);
			this.txtSerial.TabIndex = 9;
			this.txtSerial.Text = "";
			// 
			// lbPackages
			// 
			this.lbPackages.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbPackages.Location = new System.Drawing.Point(1, 23);
			this.lbPackages.Name = "lbPackages";
			this.lbPackages.Size = new System.Drawing.Size(162, 147);
			this.lbPackages.TabIndex = 6;
			// 
			// expandoTasks
			// 
			this.expandoTasks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.expandoTasks.Animate = true;
			this.expandoTasks.ExpandedHeight = 110;
			this.expandoTasks.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.expandoTasks.Items.AddRange(new System.Windows.Forms.Control[] {
																					this.BrowseCDItem,
																					this.txtSearch,
																					this.lblSearch});
			this.expandoTasks.Location = new System.Drawing.Point(12, 253);
			this.expandoTasks.Name = "expandoTasks";
			this.expandoTasks.Size = new System.Drawing.Size(164, 110);
			this.expandoTasks.TabIndex = 1;
			this.expandoTasks.Text = "Tasks";
			// 
			// BrowseCDItem
			// 
			this.BrowseCDItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.BrowseCDItem.BackColor = System.Drawing.Color.Transparent;
			this.BrowseCDItem.Image = ((System.Drawing.Image)(resources.GetObject("BrowseCDItem.Image")));
			this.BrowseCDItem.Location = new System.Drawing.Point(18, 90);
			this.BrowseCDItem.Name = "BrowseCDItem";
			this.BrowseCDItem.Size = new System.Drawing.Size(121, 16);
			this.BrowseCDItem.TabIndex = 0;
			this.BrowseCDItem.Text = "Browse CD";
			this.BrowseCDItem.Click += new System.EventHandler(this.BrowseCDItem_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(6, 46);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(151, 21);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.Text = "";
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// lblSearch
			// 
			this.lblSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSearch.Location = new System.Drawing.Point(6, 29);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(100, 14);
			this.lblSearch.TabIndex = 2;
			this.lblSearch.Text = "Search";
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(0, 0);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.TabIndex = 0;
			// 
			// pictureBoxBackGround
			// 
			this.pictureBoxBackGround.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBoxBackGround.Location = new System.Drawing.Point(189, 0);
			this.pictureBoxBackGround.Name = "pictureBoxBackGround";
			this.pictureBoxBackGround.Size = new System.Drawing.Size(354, 378);
			this.pictureBoxBackGround.TabIndex = 5;
			this.pictureBoxBackGround.TabStop = false;
			// 
			// lbSoftwares
			// 
			this.lbSoftwares.Location = new System.Drawing.Point(241, 81);
			this.lbSoftwares.Name = "lbSoftwares";
			this.lbSoftwares.Size = new System.Drawing.Size(240, 160);
			this.lbSoftwares.TabIndex = 0;
			// 
			// lbSoft
			// 
			this.lbSoft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbSoft.Location = new System.Drawing.Point(245, 66);
			this.lbSoft.Name = "lbSoft";
			this.lbSoft.Size = new System.Drawing.Size(63, 14);
			this.lbSoft.TabIndex = 6;
			this.lbSoft.Text = "Softwares";
			// 
			// CDPackage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(543, 378);
			this.Controls.Add(this.lbSoft);
			this.Controls.Add(this.lbSoftwares);
			this.Controls.Add(this.ExplorerBar);
			this.Controls.Add(this.lblinfo);
			this.Controls.Add(this.btnInstall);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pictureBoxBackGround);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CDPackage";
			this.Text = "Simple";
			((System.ComponentModel.ISupportInitialize)(this.ExplorerBar)).EndInit();
			this.ExplorerBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expandoList)).EndInit();
			this.expandoList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expandoTasks)).EndInit();
			this.expandoTasks.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Properties
		public static CDMenuInfo Info
		{
			get { return fInfo; }
		}
		#endregion
		#region Implementation of ISerializable
		/// <summary>
		/// Chains to the parameterless constructor first, so the controls, templates and database
		/// exist before PropManager restores the saved property values into them.
		/// </summary>
		public CDPackage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : this()
		{
			PropManager.Deserialize(info);
		}
		
		/// <summary>
		/// Writes the template values through PropManager, which is the counterpart of the
		/// deserialization constructor above.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			PropManager.Serialize(info);
		}
		#endregion
		#region Overrided Methods
		public override void AutorunInitialization()
		{
            
		}
		#region Data Bindings

		/// <summary>
		/// The list box and both labels bind to the same DataTable instance, so they share one
		/// CurrencyManager in the form's BindingContext. Choosing a package in lbPackages moves
		/// that current row, and lblTitle and lblinfo then show its software_title and info.
		/// </summary>
		public override void InitializeDataBindings()
		{
			System.Data.DataTable table = this.DB.DS.Tables["actions"];
            
			this.lbPackages.DataSource = table;
			this.lbPackages.DisplayMember="software_title";
			this.lblTitle.DataBindings.Add("text",table,"software_title");
			this.lblinfo.DataBindings.Add("text",table,"info");
		}
		#endregion
        
		#endregion
		#region Events

		private void btnInstall_Click(object sender, System.EventArgs e)
		{
			// The selected row is the current row of the form's BindingContext for the table,
			// which the list box moves; the list leaves out deleted rows, Rows does not.
			System.Data.DataTable table = this.DB.DS.Tables["actions"];
			// An empty list makes the click do nothing, so Rows[i] is never indexed when there is
			// no row.
			if (this.BindingContext[table].Count>0)
			{
				ActionParameters parameters = new ActionParameters();
				int i=table.Rows.IndexOf(((System.Data.DataRowView)this.BindingContext[table].Current).Row);
				
				// Columns parameter1 to parameter5 fill slots 0 to 4 in order, and a DBNull cell
				// becomes an empty string through ToString.
				parameters.Parameters[0] = table.Rows[i]["parameter1"].ToString();
				parameters.Parameters[1] = table.Rows[i]["parameter2"].ToString();
				parameters.Parameters[2] = table.Rows[i]["parameter3"].ToString();
				parameters.Parameters[3] = table.Rows[i]["parameter4"].ToString();
				parameters.Parameters[4] = table.Rows[i]["parameter5"].ToString();
				

				ProcessManager.Start(parameters);
			}
		}

		private void BrowseCDItem_Click(object sender, System.EventArgs e)
		{
			// Only the first two slots are set: the literal "Folder" and ProjectFolder.
			ActionParameters parameters = new ActionParameters();
			parameters.Parameters[0] = "Folder";
			parameters.Parameters[1] = ProjectFolder;
			ProcessManager.Start(parameters);
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			// An empty search box leaves the current selection unchanged.
			if (this.txtSearch.Text!="")  
			{
				// FindString returns the first item whose display text starts with the typed text,
				// ignoring case, or -1 when none does. For example, "of" selects "Office Tools" if
				// that is the first such item, while "zzz" gives -1 and leaves the selection as it
				// was.
				int i = lbPackages.FindString(txtSearch.Text);
				if (0<=i && i<=lbPackages.Items.Count)
					this.lbPackages.SelectedIndex = i;
			}
		}
		#endregion
     }
}
