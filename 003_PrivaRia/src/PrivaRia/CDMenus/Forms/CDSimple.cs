/*
 * Shows a list of software read from the "actions" table and lets the user install the selected
 * entry. InitializeDataBindings binds the list box and the two labels to that table. The Install
 * button reads the current row's five parameter columns into an ActionParameters and passes it to
 * ProcessManager.Start. A search box selects the first list item that starts with the typed text,
 * and a task item starts an action for the project folder. Editable form and control properties
 * are registered with PropManager, which also serializes and restores them.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using PrivaRia.CDMenus.DB;
using PrivaRia.CDMenus.PropertyTemplates;


namespace PrivaRia.CDMenus.Forms
{
	/// <summary>
	/// Summary description for CD_Simple.
	/// </summary>
	[Serializable()]
	public class CDSimple : CDMenu
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnInstall;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblinfo;
		private System.Windows.Forms.ListBox lbSoftwares;
		private XPExplorerBar.TaskPane ExplorerBar;
		private XPExplorerBar.Expando expandoList;
		private XPExplorerBar.Expando expandoTasks;
		private XPExplorerBar.TaskItem BrowseCDItem;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.PictureBox pictureBoxBackGround;

		/// <summary>
		/// Menu description, built once by the static constructor and shared by all instances
		/// through Info.
		/// </summary>
		private static CDMenuInfo fInfo;

		#region Design

		public CDSimple()
		{
			
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.fMajorVersion = 1;
			this.fMinorVersion = 0;
			this.fDB = new PackageDB();
			//
			//Setup the form
			//
			PropTemplateForm form = new PropTemplateForm(this, "Form");
			form.BackgroundImage = false;
			this.PropManager.AddTemplates( form );
			this.PropManager.AddTemplates(new PropTemplateLable(this.lblTitle, "Label Title"));
			this.PropManager.AddTemplates(new PropTemplateLable(this.lblinfo, "Label Info"));
			this.PropManager.AddTemplates(new PropTemplateButton(this.btnInstall, "Button Install"));
			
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

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CDSimple));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnInstall = new System.Windows.Forms.Button();
            this.lblinfo = new System.Windows.Forms.Label();
            this.ExplorerBar = new XPExplorerBar.TaskPane();
            this.expandoList = new XPExplorerBar.Expando();
            this.lbSoftwares = new System.Windows.Forms.ListBox();
            this.expandoTasks = new XPExplorerBar.Expando();
            this.BrowseCDItem = new XPExplorerBar.TaskItem();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.pictureBoxBackGround = new System.Windows.Forms.PictureBox();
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
            this.lblTitle.Font = new System.Drawing.Font("Bookman Old Style", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTitle.Location = new System.Drawing.Point(198, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(231, 43);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.SystemColors.Window;
            this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInstall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInstall.Location = new System.Drawing.Point(225, 254);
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
            this.lblinfo.Location = new System.Drawing.Point(208, 86);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(213, 144);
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
            this.ExplorerBar.Size = new System.Drawing.Size(188, 289);
            this.ExplorerBar.TabIndex = 4;
            this.ExplorerBar.Text = "taskPane1";
            // 
            // expandoList
            // 
            this.expandoList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.expandoList.Animate = true;
            this.expandoList.ExpandedHeight = 143;
            this.expandoList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.expandoList.Items.AddRange(new System.Windows.Forms.Control[] {
            this.lbSoftwares});
            this.expandoList.Location = new System.Drawing.Point(12, 12);
            this.expandoList.Name = "expandoList";
            this.expandoList.Size = new System.Drawing.Size(164, 143);
            this.expandoList.TabIndex = 0;
            this.expandoList.Text = "Softwares";
            // 
            // lbSoftwares
            // 
            this.lbSoftwares.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSoftwares.Location = new System.Drawing.Point(1, 23);
            this.lbSoftwares.Name = "lbSoftwares";
            this.lbSoftwares.Size = new System.Drawing.Size(162, 108);
            this.lbSoftwares.TabIndex = 1;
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
            this.expandoTasks.Location = new System.Drawing.Point(12, 167);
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
            this.lblSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.pictureBoxBackGround.Location = new System.Drawing.Point(188, 0);
            this.pictureBoxBackGround.Name = "pictureBoxBackGround";
            this.pictureBoxBackGround.Size = new System.Drawing.Size(252, 289);
            this.pictureBoxBackGround.TabIndex = 5;
            this.pictureBoxBackGround.TabStop = false;
            // 
            // CDSimple
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(440, 289);
            this.Controls.Add(this.ExplorerBar);
            this.Controls.Add(this.lblinfo);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pictureBoxBackGround);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CDSimple";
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

		public static CDMenuInfo Info
		{
			get{return fInfo;}
		}

		static CDSimple()
		{
			fInfo = new CDMenuInfo();
			fInfo.Name = "Simple";
			fInfo.Description = "A collection of softwares.";
			fInfo.Librarys = new string[1]{"XPExplorerBar.dll"};
			fInfo.Authors = new string[1]{"Alex Sample"};
		}

		#region Seriallization

		/// <summary>
		/// Chains to the parameterless constructor first, so the controls and templates exist
		/// before Deserialize applies the stored values to them.
		/// </summary>
		public CDSimple(SerializationInfo info, StreamingContext ctxt): this()
		{
			this.PropManager.Deserialize(info);
		}

		/// <summary>
		/// Only what PropManager writes is stored; the list contents come from the database table,
		/// not from serialization.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) 
		{  
			this.PropManager.Serialize(info);
		}

		#endregion
		
		public override void AutorunInitialization()
		{
            
		}

		public override void InitializeDataBindings()
		{
			DataTable dtActions = DB.DS.Tables["actions"];
			
			// The list and both labels bind to the same table through the form's BindingContext,
			// so they share one current position; selecting a list item changes the title and info
			// text.
			lbSoftwares.DataSource = dtActions;
			lbSoftwares.DisplayMember = "software_title";

			lblTitle.DataBindings.Add("text", dtActions, "software_title");
			lblinfo. DataBindings.Add("text", dtActions, "info");
		}

		private void btnInstall_Click(object sender, System.EventArgs e)
		{
			DataTable dtActions = DB.DS.Tables["actions"];
			
			// Guards against an empty table, where the binding has no current row to cast and
			// read.
			if( this.BindingContext[dtActions].Count > 0 )
			{

				ActionParameters actpar = new ActionParameters();
				// The binding's current row is the one selected in the list, so the five parameters
				// come from the selected program; the list leaves out deleted rows, Rows does not.
				int nCurRow = dtActions.Rows.IndexOf(((DataRowView)this.BindingContext[dtActions].Current).Row);
				actpar.Parameters[0] = dtActions.Rows[nCurRow]["parameter1"].ToString();
				actpar.Parameters[1] = dtActions.Rows[nCurRow]["parameter2"].ToString();
				actpar.Parameters[2] = dtActions.Rows[nCurRow]["parameter3"].ToString();
				actpar.Parameters[3] = dtActions.Rows[nCurRow]["parameter4"].ToString();
				actpar.Parameters[4] = dtActions.Rows[nCurRow]["parameter5"].ToString();
				ProcessManager.Start(actpar);
				
			}
		}

		private void BrowseCDItem_Click(object sender, System.EventArgs e)
		{
			ActionParameters ap = new ActionParameters();
			// The first parameter carries the literal Folder and the second the project folder
			// path; no table row is used, so this works even when the list is empty.
			ap.Parameters[0]="Folder";
			ap.Parameters[1]= CDMenu.ProjectFolder;
			ProcessManager.Start(ap);
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			// An empty search box leaves the current selection unchanged.
			if( txtSearch.Text != "" )
			{
				// FindString returns the index of the first item whose text starts with the search
				// text, ignoring case, or -1 when none does; in that case the selection is not
				// touched.
				int i = lbSoftwares.FindString( txtSearch.Text );
				if( 0 <= i && i <= lbSoftwares.Items.Count )
				{
					lbSoftwares.SelectedIndex = i;
				}
			}
		}

	}
}
