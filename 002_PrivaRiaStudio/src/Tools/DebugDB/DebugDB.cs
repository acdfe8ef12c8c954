/*
 * Binds a grid that fills the window to the data set of the menu CDMenuFactory currently holds, so
 * a menu must be loaded before this form is built.
 */
using System;
using System.Windows.Forms;
using PrivaRia.CDMenus;

namespace PrivaRia.Studio.Tools.DebugDB
{
	/// <summary>
	/// Shows the open menu's database data set.
	/// </summary>
	public class DebugDB : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid;

		public DebugDB()
		{
			InitializeComponent();
			dataGrid.DataSource = CDMenuFactory.CDMenu.DB.DS;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataGrid = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.DataMember = "";
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.TabIndex = 0;
			// 
			// DebugDB
			// 
			this.ClientSize = new System.Drawing.Size(500, 300);
			this.Controls.Add(this.dataGrid);
			this.Name = "DebugDB";
			this.Text = "Debug DB";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
