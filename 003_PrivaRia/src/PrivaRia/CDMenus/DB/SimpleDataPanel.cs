/*
 * Edits the rows of PackageDB's actions table through Windows Forms data binding. Two binding
 * managers track the same table: this panel's BindingContext and the one owned by
 * CDMenuFactory.CDMenu. The two Position handlers copy each move to the other manager, so both
 * always show the same row. Navigation, Add, Wizard and the Enter key all call EndEdit first, so
 * pending typing is committed before the current row changes. Rows added here stay in the
 * DataTable until PackageDB.SaveDB calls EndEdit and writes them through its adapter.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using PrivaRia.CDMenus;
using PrivaRia.CDMenus.Forms;
using PrivaRia.CDMenus.Wizards;
using PrivaRia.CDMenus.TypeEditors;
using PrivaRia.CDMenus.Components;

namespace PrivaRia.CDMenus.DB
{
	/// <summary>
	/// Data panel for editing the entries of a PackageDB.
	/// </summary>
	public class SimpleDataPanel : DataPanel
	{
		// UI controls...
		#region UI controls...

	    #region Private Member Variables

        private GroupBox gbAction;
        private XPExplorerBar.XPTextBox txbAction;
        private Button btnAction;
        private XPExplorerBar.XPTextBox txbTitle;
        private Label lblTitle;
        private Label lblAction;
        private GroupBox gbTasks;
        private Label lblInfo;
        private TextBox txbInfo;
        private Button btnInfo;
        private XPExplorerBar.Expando expItems;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Raises the First, Previous, Next, Last, Add, Delete and Wizard events, and exposes the
        /// controls that UpdateControls and UpdateNavigationControls enable or disable.
        /// </summary>
        private DBNavigation dbNavigation1;

	    #endregion
	    #endregion

	    /// <summary>
	    /// Every binding, count and position in the panel refers to this database's actions table.
	    /// Only the one-argument constructor sets it.
	    /// </summary>
	    private PackageDB simpleDB;
	    /// <summary>
	    /// Created once in InitializePanel and reused on every Wizard click; its AddingFile event
	    /// feeds AddFile.
	    /// </summary>
	    private FileAdditionWizard wizard;

        public Binding BindTitle;

        /// <summary>
        /// Builds the controls only; without a PackageDB, no binding or handler is set up.
        /// </summary>
        public SimpleDataPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates a new simple panel. Takes a PackageDB as parameter.
		/// </summary>
		/// <param name="aSimpleDB">The PackageDB.</param>
		public SimpleDataPanel(PackageDB aSimpleDB) : this()
		{
			simpleDB = aSimpleDB;
            
			// Must run after simpleDB is set, because every binding reads simpleDB.actionsDT,
			// which needs the table that OpenDB names "actions".
			InitializePanel();	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Component designer generated code

	    /// <summary>
	    /// This method is required for Windows Forms designer support.
	    /// Do not change the method contents inside the source code editor. The Forms designer might
	    /// not be able to load this method if it was changed manually.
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
            this.expItems.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.gbAction.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.btnAction.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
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
            this.txbAction.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.txbTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.gbTasks.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.txbInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.btnInfo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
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

	    #region Private member functions.

        #region Panel functions

		/// <summary>
		/// Initializes the panel controls.
		/// </summary>
		private void InitializePanel()
		{
			// Each BindingContext holds its own manager for the table, so the panel and the CDMenu
			// each have a current row. These two handlers keep the two in step.
			this.BindingContext[simpleDB.actionsDT].PositionChanged += new EventHandler(this.Position_Changed);
			CDMenuFactory.CDMenu.BindingContext[simpleDB.actionsDT].PositionChanged += new EventHandler(this.Position_ChangedOfCDMenu);

			// Only software_title, parameter1, parameter2 and info are bound. Parameters 3 to 5
			// are reached only through the raw row in btnAction_Click.
			txbTitle.DataBindings.Add("Text", simpleDB.actionsDT, "software_title");
			lblAction.DataBindings.Add("Text", simpleDB.actionsDT, "parameter1");
			txbAction.DataBindings.Add("Text", simpleDB.actionsDT, "parameter2");
			txbInfo.DataBindings.Add("Text", simpleDB.actionsDT, "info");

			wizard = new FileAdditionWizard();
			// The Add button and the wizard both create rows through AddFile, so new rows always
			// go to the end of the table.
			wizard.AddingFile += new AddFileDelegate(AddFile);

			UpdateControls();
		}
		
		/// <summary>
		/// Updates the enabled property of the various controls
		/// </summary>
		private void UpdateControls()
		{
			// A count of zero means there is no current row, and btnAction_Click reads the current
			// row, so the editing controls and Delete are switched off.
			if(this.BindingContext[simpleDB.actionsDT].Count == 0)
			{
				txbTitle.Enabled = false;
				txbInfo.Enabled = false;
				btnAction.Enabled = false;
				btnInfo.Enabled = false;
				dbNavigation1.DeleteCtrl.Enabled = false;
			}
			else
			{
				txbTitle.Enabled = true;
				txbInfo.Enabled = true;
				btnAction.Enabled = true;
				btnInfo.Enabled = true;
				dbNavigation1.DeleteCtrl.Enabled = true;
			}

			UpdateNavigationControls();
		}


		/// <summary>
		/// Updates the enabled property of the navigation controls
		/// </summary>
		private void UpdateNavigationControls()
		{
			// With zero or one row there is nowhere to move. With five rows: position 0 enables
			// only Next and Last, position 4 enables only First and Previous, and position 2
			// enables all four.
			if(this.BindingContext[simpleDB.actionsDT].Count <= 1) 
			{
				dbNavigation1.FirstCtrl.Enabled = false;
				dbNavigation1.PreviousCtrl.Enabled = false;
				dbNavigation1.NextCtrl.Enabled = false;
				dbNavigation1.LastCtrl.Enabled = false;
				
				return;
			}

			if (this.BindingContext[simpleDB.actionsDT].Position == 0) 
			{
				dbNavigation1.FirstCtrl.Enabled = false;
				dbNavigation1.PreviousCtrl.Enabled = false;
				dbNavigation1.NextCtrl.Enabled = true;
				dbNavigation1.LastCtrl.Enabled = true;

				return;
			}

			if ( this.BindingContext[simpleDB.actionsDT].Position == this.BindingContext[simpleDB.actionsDT].Count - 1) 
			{
				dbNavigation1.FirstCtrl.Enabled = true;
				dbNavigation1.PreviousCtrl.Enabled = true;
				dbNavigation1.NextCtrl.Enabled = false;
				dbNavigation1.LastCtrl.Enabled = false;

				return;
			}

			dbNavigation1.FirstCtrl.Enabled = true;
			dbNavigation1.PreviousCtrl.Enabled = true;
			dbNavigation1.NextCtrl.Enabled = true;
			dbNavigation1.LastCtrl.Enabled = true;
		}

        #endregion

        #region Event functions

		/// <summary>
		/// Invoked when the action-button is pressed.
		/// </summary>
		private void btnAction_Click(object sender, EventArgs e)
		{
			// Current is a DataRowView; its Row exposes all five parameter columns, including the
			// three that are not bound.
			DataRow row = ((DataRowView)this.BindingContext[simpleDB.actionsDT].Current).Row;
			ActionEditor actionEditor = new ActionEditor();

			ActionParameters actMenuParams = new ActionParameters();
			// ToString turns a DBNull column into an empty string, so the editor never receives
			// null.
			actMenuParams[0] = row["parameter1"].ToString();
			actMenuParams[1] = row["parameter2"].ToString();
			actMenuParams[2] = row["parameter3"].ToString();
			actMenuParams[3] = row["parameter4"].ToString();
			actMenuParams[4] = row["parameter5"].ToString();
			actionEditor.Action = actMenuParams;

			if (actionEditor.ShowDialog() == DialogResult.OK)
			{
				// These writes go straight into the row; EndEdit then commits them and makes both
				// views re-read lblAction and txbAction.
				row["parameter1"] = actionEditor.Action[0];
				row["parameter2"] = actionEditor.Action[1];
				row["parameter3"] = actionEditor.Action[2];
				row["parameter4"] = actionEditor.Action[3];
				row["parameter5"] = actionEditor.Action[4];
				EndEdit();
			}
			// Runs whether or not the dialog returned OK.
			actionEditor.Dispose();
		}

		/// <summary>
		/// Inoked when the Add button is pressed.
		/// </summary>
		private void AddItem_Click(object sender, EventArgs e)
		{
			// Commits the current row before the position jumps to the new one.
			EndEdit();
			// "title" matches the column default, and the empty path makes parameter1 "None".
			AddFile("title", "");
			// The new row is the last entry in the table's unsorted view, so Count - 1 selects it.
			// Setting Position also fires Position_Changed.
			this.BindingContext[simpleDB.actionsDT].Position = this.BindingContext[simpleDB.actionsDT].Count-1;

			UpdateControls();
		}
		
		/// <summary>
		/// Invoked when the Delete button is pressed.
		/// </summary>
		private void DeleteItem_Click(object sender, EventArgs e)
		{
			// Deletes the row at the current position. SaveDB later sends the DELETE, which
			// matches on the row's original id.
			if(this.BindingContext[simpleDB.actionsDT].Count > 0)
				this.BindingContext[simpleDB.actionsDT].RemoveAt(this.BindingContext[simpleDB.actionsDT].Position);

			// The count may now be zero, which disables editing and Delete.
			UpdateControls();
		}

		/// <summary>
		/// The text key action of the txbTitle.
		/// </summary>
		private void txbTitle_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Enter commits the edit, and the selection lets the user type over the title right
				// away.
				if(e.KeyCode == Keys.Enter)
				{
					EndEdit();
					// Leaves the key unhandled, so the text box still receives Enter.
					e.Handled = false;

					txbTitle.Select( 0, txbTitle.Text.Length );
				}
				else if (e.KeyCode == Keys.Escape)
				{
					// Escape puts back the bound value as it was before the edit began.
					this.BindingContext[simpleDB.actionsDT].CancelCurrentEdit();
					// Marks the key as handled, so Escape goes no further after the cancel.
					e.Handled = true;

					txbTitle.Select(0, txbTitle.Text.Length);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Ends the edit when txbTitle is validated.
		/// </summary>
		private void txbTitle_Validated(object sender, EventArgs e)
		{
			try
			{
				// Also wired to txbInfo.Validated, so leaving either box commits the row.
				this.BindingContext[simpleDB.actionsDT].EndCurrentEdit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#region Navigation events
		/// <summary>
		/// Invoked when the FirstEntry button is pressed.
		/// </summary>
		private void FirstItem_Click(object sender, EventArgs e)
		{
			EndEdit();
			this.BindingContext[simpleDB.actionsDT].Position = 0;
		}

		/// <summary>
		/// Invoked when the PrevEntry button is pressed.
		/// </summary>
		private void PreviousItem_Click(object sender, EventArgs e)
		{
			EndEdit();
			// At the ends, UpdateNavigationControls disables these buttons, so the position is not
			// moved past the first or last row.
			this.BindingContext[simpleDB.actionsDT].Position--;
		}

		/// <summary>
		/// Invoked when the NextEntry button is pressed.
		/// </summary>
		private void NextItem_Click(object sender, EventArgs e)
		{
			EndEdit();
			this.BindingContext[simpleDB.actionsDT].Position++;
		}

		/// <summary>
		/// Invoked when the LastEntry button is pressed.
		/// </summary>
		private void LastItem_Click(object sender, EventArgs e)
		{
			EndEdit();
			this.BindingContext[simpleDB.actionsDT].Position = this.BindingContext[simpleDB.actionsDT].Count - 1;
		}
		#endregion
		#region Position changed functions

		/// <summary>
		/// Invoked when the position has been changed.
		/// </summary>
		private void Position_Changed (object sender, EventArgs e)
		{
			// This fires Position_ChangedOfCDMenu, which finds the two positions equal, skips
			// EndEdit and sets the panel's position to the value it already has.
			CDMenuFactory.CDMenu.BindingContext[simpleDB.actionsDT].Position = this.BindingContext[simpleDB.actionsDT].Position;
			// Moving never changes the row count, so only the navigation buttons need refreshing.
			UpdateNavigationControls();
		}

		/// <summary>
		/// Invoked when the CDMenu's position has been changed.
		/// </summary>
		private void Position_ChangedOfCDMenu(object sender, EventArgs e)
		{
			// With no row left, the panel's own list takes the delete; a Position set would end
			// an edit at a position that no longer exists.
			if (this.BindingContext[simpleDB.actionsDT].Count == 0)
				return;
			// A move in the preview's list ends the edit of the row the panel still shows.
			if (this.BindingContext[simpleDB.actionsDT].Position != CDMenuFactory.CDMenu.BindingContext[simpleDB.actionsDT].Position)
				EndEdit();
			this.BindingContext[simpleDB.actionsDT].Position = CDMenuFactory.CDMenu.BindingContext[simpleDB.actionsDT].Position;
		}		
		#endregion

		#region Info text handling
		/// <summary>
		/// The text key action of the txbInfo.
		/// </summary>
		private void txbInfo_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Enter)
				{
					EndEdit();
					e.Handled = false;
					
					txbInfo.SelectAll();
				}
				else if (e.KeyCode == Keys.Escape)
				{
					this.BindingContext[simpleDB.actionsDT].CancelCurrentEdit();
					e.Handled = true;

					txbInfo.Select(0, txbInfo.Text.Length);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Invoked information button is pressed.
		/// </summary>
		private void btnInfo_Click(object sender, EventArgs e)
		{
			TextEditor aTextEditor = new TextEditor();
			// The editor starts from the box's text, which may include typing that has not been
			// committed.
			aTextEditor.TxtBox.Text = txbInfo.Text;
			
			if(aTextEditor.ShowDialog() == DialogResult.OK)
			{
				// Writing to the text box alone does not reach the row; EndEdit pushes the new text
				// into the info column.
				txbInfo.Text = aTextEditor.TxtBox.Text;

				// Also refreshes both views after the new text reaches the row.
				EndEdit();
			}
			aTextEditor.Dispose();
		}
		#endregion

		/// <summary>
		/// Invoked when the Wizard button is pressed.
		/// </summary>
		private void WizardItem_Click(object sender, EventArgs e)
		{
			// Commits the current row before the wizard adds rows of its own.
			EndEdit();
			if(wizard.ShowDialog(this) == DialogResult.OK)
			{
				// Rows added through AddFile land at the end, so this selects the last one. If the
				// wizard added no rows, it selects the last existing row instead.
				this.BindingContext[simpleDB.actionsDT].Position = this.BindingContext[simpleDB.actionsDT].Count-1;
				UpdateControls();
			}
		}

		/// <summary>
		/// Ends the edit of the current row, if there is one, with what the Title and Info boxes
		/// show. Mono's EndCurrentEdit does not read bound controls, so their bindings write them
		/// first.
		/// </summary>
		public void EndEdit()
		{
			// A position of -1 or an empty table means there is no row to write into.
			if (this.BindingContext[simpleDB.actionsDT].Position < 0 || this.BindingContext[simpleDB.actionsDT].Count == 0)
				return;
			// Only these two boxes are editable. The action controls are changed through the row
			// itself in btnAction_Click.
			txbTitle.DataBindings["Text"].WriteValue();
			txbInfo.DataBindings["Text"].WriteValue();
			this.BindingContext[simpleDB.actionsDT].EndCurrentEdit();
			// Nor do Mono's binding managers show a changed row again: the panel's and the
			// preview's bindings read it.
			foreach (BindingManagerBase manager in new BindingManagerBase[] {this.BindingContext[simpleDB.actionsDT], CDMenuFactory.CDMenu.BindingContext[simpleDB.actionsDT]})
				foreach (Binding binding in manager.Bindings)
					binding.ReadValue();
		}

		/// <summary>
		/// Called by the Add button with ("title", "") and by the wizard's AddingFile event with a
		/// title and a file path.
		/// </summary>
		public void AddFile(string Title, string FilePath)
		{
			// NewRow fills in the column defaults; id stays empty until SaveDB inserts the row and
			// PackageDB's RowUpdated handler stores last_insert_rowid in it.
			DataRow newRow = simpleDB.actionsDT.NewRow();
			newRow["software_title"] = Title;

			// AddFile("title", "") gives parameter1 "None" and leaves parameter2 null. Any other
			// path gives "File", plus whatever CDMenu.GetRelativePath returns for that path.
			if(FilePath == "")
				newRow["parameter1"] = "None";
			else
			{
				newRow["parameter1"] = "File";
				newRow["parameter2"] = CDMenu.GetRelativePath( FilePath );
			}

			// The row joins the table as Added, both binding managers see it, and SaveDB's INSERT
			// command writes it later.
			simpleDB.actionsDT.Rows.Add(newRow);
		}

        #endregion
        #endregion
	}
}
