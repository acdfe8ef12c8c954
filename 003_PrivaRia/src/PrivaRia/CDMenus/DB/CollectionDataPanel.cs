/*
 * Builds an Explorer-style editing panel for a collection database inside the TaskPane inherited
 * from DataPanel, with one collapsible "Items" section holding a DBNavigation bar, a title box, an
 * action field and an info box. The parameterless constructor only creates and lays out the
 * controls, while the CollectionDataBase overload first chains to it and then stores the database
 * and runs InitializePanel. The navigation bar's seven click events, the text boxes' key and
 * validation events and the two "..." buttons are each wired to a handler method here. AddFile is
 * the public entry point for adding a titled file path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrivaRia.CDMenus.DB;
using PrivaRia.CDMenus.Wizards;
using XPExplorerBar;
using PrivaRia.CDMenus.Forms;
using Finisar.SQLite;

namespace PrivaRia.CDMenus.DB
{
	/// <summary>
	/// Summary description for CollectionDataPanel.
	/// </summary>
	public class CollectionDataPanel : DataPanel
	{
		#region Variables

		private System.Windows.Forms.GroupBox gbAction;
		private XPExplorerBar.XPTextBox txbAction;
		private System.Windows.Forms.Button btnAction;
		private XPExplorerBar.XPTextBox txbTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.GroupBox gbTasks;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.TextBox txbInfo;
		private System.Windows.Forms.Button btnInfo;
		private XPExplorerBar.Expando expItems;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Set only by the constructor that takes a CollectionDataBase, so it stays null when the
		/// panel is created through the parameterless constructor, as the designer does.
		/// </summary>
		private CollectionDataBase CollectionDataBase;
		private PrivaRia.CDMenus.Wizards.FileAdditionWizard wizard;
		private PrivaRia.CDMenus.Components.DBNavigation dbNavigation1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public System.Windows.Forms.Binding		BindTitle;
	
		#endregion

		#region Constructors

		public CollectionDataPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The this() chain runs InitializeComponent first, so every control exists before the
		/// database is stored and InitializePanel runs.
		/// </summary>
		public CollectionDataPanel(CollectionDataBase aCollectionDataBase):this()
		{
			CollectionDataBase	=	aCollectionDataBase;
			InitializePanel();
		}

		#endregion
	
		#region Finalizer
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call. components owns toolTip1, which
			// is created with this.components, so disposing the container also releases the
			// tooltip.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.expItems = new XPExplorerBar.Expando();
            this.gbAction = new System.Windows.Forms.GroupBox();
            this.btnAction = new System.Windows.Forms.Button();
            this.txbAction = new XPExplorerBar.XPTextBox();
            this.lblAction = new System.Windows.Forms.Label();
            this.txbTitle = new XPExplorerBar.XPTextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbTasks = new System.Windows.Forms.GroupBox();
            this.dbNavigation1 = new PrivaRia.CDMenus.Components.DBNavigation();
            this.txbInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnInfo = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Panel)).BeginInit();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expItems)).BeginInit();
            this.expItems.SuspendLayout();
            this.gbAction.SuspendLayout();
            this.gbTasks.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expItems});
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(245, 303);
            // 
            // expItems
            // 
            this.expItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.expItems.Animate = true;
            this.expItems.ExpandedHeight = 210;
            this.expItems.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.expItems.Items.AddRange(new System.Windows.Forms.Control[] {
            this.gbAction,
            this.txbTitle,
            this.lblTitle,
            this.gbTasks,
            this.txbInfo,
            this.lblInfo,
            this.btnInfo});
            this.expItems.Location = new System.Drawing.Point(12, 12);
            this.expItems.Name = "expItems";
            this.expItems.Size = new System.Drawing.Size(221, 210);
            this.expItems.TabIndex = 0;
            this.expItems.Text = "Items";
            // 
            // gbAction
            // 
            this.gbAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAction.Controls.Add(this.btnAction);
            this.gbAction.Controls.Add(this.txbAction);
            this.gbAction.Controls.Add(this.lblAction);
            this.gbAction.Location = new System.Drawing.Point(4, 115);
            this.gbAction.Name = "gbAction";
            this.gbAction.Size = new System.Drawing.Size(216, 52);
            this.gbAction.TabIndex = 3;
            this.gbAction.TabStop = false;
            this.gbAction.Text = "Action";
            // 
            // btnAction
            // 
            this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAction.Location = new System.Drawing.Point(180, 17);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(27, 23);
            this.btnAction.TabIndex = 5;
            this.btnAction.Text = "...";
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // txbAction
            // 
            this.txbAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txbAction.Location = new System.Drawing.Point(56, 18);
            this.txbAction.Name = "txbAction";
            this.txbAction.ReadOnly = true;
            this.txbAction.Size = new System.Drawing.Size(123, 21);
            this.txbAction.TabIndex = 3;
            this.txbAction.Text = "";
            // 
            // lblAction
            // 
            this.lblAction.Location = new System.Drawing.Point(9, 17);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(45, 23);
            this.lblAction.TabIndex = 7;
            // 
            // txbTitle
            // 
            this.txbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txbTitle.Enabled = false;
            this.txbTitle.Location = new System.Drawing.Point(2, 88);
            this.txbTitle.Name = "txbTitle";
            this.txbTitle.Size = new System.Drawing.Size(212, 21);
            this.txbTitle.TabIndex = 4;
            this.txbTitle.Text = "";
            this.txbTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbTitle_KeyDown);
            this.txbTitle.Validated += new System.EventHandler(this.txbTitle_Validated);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(4, 75);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(100, 15);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Title";
            // 
            // gbTasks
            // 
            this.gbTasks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTasks.Controls.Add(this.dbNavigation1);
            this.gbTasks.Location = new System.Drawing.Point(3, 23);
            this.gbTasks.Name = "gbTasks";
            this.gbTasks.Size = new System.Drawing.Size(215, 47);
            this.gbTasks.TabIndex = 6;
            this.gbTasks.TabStop = false;
            // 
            // dbNavigation1
            // 
            this.dbNavigation1.Location = new System.Drawing.Point(6, 10);
            this.dbNavigation1.Name = "dbNavigation1";
            this.dbNavigation1.Size = new System.Drawing.Size(202, 30);
            this.dbNavigation1.TabIndex = 0;
            this.dbNavigation1.PreviousClick += new System.EventHandler(this.PreviousItem_Click);
            this.dbNavigation1.NextClick += new System.EventHandler(this.NextItem_Click);
            this.dbNavigation1.AddClick += new System.EventHandler(this.AddItem_Click);
            this.dbNavigation1.FirstClick += new System.EventHandler(this.FirstItem_Click);
            this.dbNavigation1.DeleteClick += new System.EventHandler(this.DeleteItem_Click);
            this.dbNavigation1.WizardClick += new System.EventHandler(this.WizardItem_Click);
            this.dbNavigation1.LastClick += new System.EventHandler(this.LastItem_Click);
            // 
            // txbInfo
            // 
            this.txbInfo.AcceptsReturn = true;
            this.txbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txbInfo.Enabled = false;
            this.txbInfo.Location = new System.Drawing.Point(1, 185);
            this.txbInfo.Name = "txbInfo";
            this.txbInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txbInfo.Size = new System.Drawing.Size(183, 21);
            this.txbInfo.TabIndex = 7;
            this.txbInfo.Text = "";
            this.txbInfo.WordWrap = false;
            this.txbInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbInfo_KeyDown);
            this.txbInfo.Validated += new System.EventHandler(this.txbTitle_Validated);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(3, 171);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(44, 15);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "Info";
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInfo.Location = new System.Drawing.Point(187, 184);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(27, 23);
            this.btnInfo.TabIndex = 9;
            this.btnInfo.Text = "...";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // SimpleDataPanel
            // 
            this.Name = "SimpleDataPanel";
            this.Size = new System.Drawing.Size(245, 303);
            ((System.ComponentModel.ISupportInitialize)(this.Panel)).EndInit();
            this.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expItems)).EndInit();
            this.expItems.ResumeLayout(false);
            this.gbAction.ResumeLayout(false);
            this.gbTasks.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		#region Initialize

		private void InitializePanel()
		{
		}
	
		/// <summary>
		/// Refreshes the panel's state by passing on to UpdateNavigationControls, the part tied to
		/// the DBNavigation bar.
		/// </summary>
		private void UpdateControls()
		{
			UpdateNavigationControls();
		}

		private void UpdateNavigationControls()
		{
		}

		#endregion

		#region Event Handlers

		private void btnAction_Click(object sender, System.EventArgs e)
		{
		}

		private void AddItem_Click(object sender, System.EventArgs e)
		{
		}
	
		private void DeleteItem_Click(object sender, System.EventArgs e)
		{
		}

		private void txbTitle_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Handles Validated for both txbTitle and txbInfo, so sender is the only way to tell which
		/// box lost focus.
		/// </summary>
		private void txbTitle_Validated(object sender, System.EventArgs e)
		{
		}

		private void FirstItem_Click(object sender, System.EventArgs e)
		{
		}

		private void PreviousItem_Click(object sender, System.EventArgs e)
		{
		}

		private void NextItem_Click(object sender, System.EventArgs e)
		{
		}

		private void LastItem_Click(object sender, System.EventArgs e)
		{
		}

		private void Position_Changed(object sender, System.EventArgs e)
		{
		}

		private void Position_ChangedOfCDMenu(object sender, System.EventArgs e)
		{
		}

		private void txbInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void btnInfo_Click(object sender, System.EventArgs e)
		{
		}

		private void WizardItem_Click(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Interface Methods


        public void AddFile(string Title, string FilePath)
        {
        }

		#endregion
		}
}
