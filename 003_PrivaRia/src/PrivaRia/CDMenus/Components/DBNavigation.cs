/*
 * A strip of seven clickable icons (add, remove, first, previous, next, last, wizard) for a host
 * form. InitializeComponent wires each icon's Click to a private handler, which re-raises a
 * matching public event. The sender and arguments are passed through unchanged, so subscribers
 * receive the clicked PictureBox rather than this control.
 */
namespace PrivaRia.CDMenus.Components
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class DBNavigation : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Created with the components container, so it is disposed together with that container.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Public, so host code can reach the icons directly. InitializeComponent places each 24 px
		/// icon 29 px apart, from AddCtrl at x=2 to WizardCtrl at x=176, ending at 200 inside the
		/// 202 px control.
		/// </summary>
		public System.Windows.Forms.PictureBox WizardCtrl;
		public System.Windows.Forms.PictureBox LastCtrl;
		public System.Windows.Forms.PictureBox NextCtrl;
		public System.Windows.Forms.PictureBox PreviousCtrl;
		public System.Windows.Forms.PictureBox FirstCtrl;
		public System.Windows.Forms.PictureBox DeleteCtrl;
		public System.Windows.Forms.PictureBox AddCtrl;
		/// <summary>
		/// Owns toolTip1 and is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raised only from AddCtrl_Click.
		/// </summary>
		[
			Category("Data"),
			Description("Occurs when the AddItem is clicked.")
		]
		public event System.EventHandler AddClick;

		[
			Category("Data"),
			Description("Occurs when the DeleteItem is clicked.")
		]
		public event System.EventHandler DeleteClick;

		[
			Category("Data"),
			Description("Occurs when the FirstItem is clicked.")
		]
		public event System.EventHandler FirstClick;

		[
			Category("Data"),
			Description("Occurs when the PreviousItem is clicked.")
		]
		public event System.EventHandler PreviousClick;

		[
			Category("Data"),
			Description("Occurs when the NextItem is clicked.")
		]
		public event System.EventHandler NextClick;

		[
			Category("Data"),
			Description("Occurs when the LastItem is clicked.")
		]
		public event System.EventHandler LastClick;

		[
			Category("Data"),
			Description("Occurs when the WizardItem is clicked.")
		]
		public event System.EventHandler WizardClick;

		public DBNavigation()
		{
			//Required for Windows.Forms Forms Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Releases the container only on explicit disposal, then lets the base class dispose the
		/// child icons.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DBNavigation));
			this.WizardCtrl = new System.Windows.Forms.PictureBox();
			this.LastCtrl = new System.Windows.Forms.PictureBox();
			this.NextCtrl = new System.Windows.Forms.PictureBox();
			this.PreviousCtrl = new System.Windows.Forms.PictureBox();
			this.FirstCtrl = new System.Windows.Forms.PictureBox();
			this.DeleteCtrl = new System.Windows.Forms.PictureBox();
			this.AddCtrl = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// WizardCtrl
			// 
			this.WizardCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.WizardCtrl.Image = ((System.Drawing.Image)(resources.GetObject("WizardCtrl.Image")));
			this.WizardCtrl.Location = new System.Drawing.Point(176, 3);
			this.WizardCtrl.Name = "WizardCtrl";
			this.WizardCtrl.Size = new System.Drawing.Size(24, 24);
			this.WizardCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.WizardCtrl.TabIndex = 24;
			this.WizardCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.WizardCtrl, "Wizard");
			this.WizardCtrl.Click += new System.EventHandler(this.WizardCtrl_Click);
			// 
			// LastCtrl
			// 
			this.LastCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LastCtrl.Image = ((System.Drawing.Image)(resources.GetObject("LastCtrl.Image")));
			this.LastCtrl.Location = new System.Drawing.Point(147, 3);
			this.LastCtrl.Name = "LastCtrl";
			this.LastCtrl.Size = new System.Drawing.Size(24, 24);
			this.LastCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.LastCtrl.TabIndex = 23;
			this.LastCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.LastCtrl, "Last");
			this.LastCtrl.Click += new System.EventHandler(this.LastCtrl_Click);
			// 
			// NextCtrl
			// 
			this.NextCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.NextCtrl.Image = ((System.Drawing.Image)(resources.GetObject("NextCtrl.Image")));
			this.NextCtrl.Location = new System.Drawing.Point(118, 3);
			this.NextCtrl.Name = "NextCtrl";
			this.NextCtrl.Size = new System.Drawing.Size(24, 24);
			this.NextCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.NextCtrl.TabIndex = 22;
			this.NextCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.NextCtrl, "Next");
			this.NextCtrl.Click += new System.EventHandler(this.NextCtrl_Click);
			// 
			// PreviousCtrl
			// 
			this.PreviousCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PreviousCtrl.Image = ((System.Drawing.Image)(resources.GetObject("PreviousCtrl.Image")));
			this.PreviousCtrl.Location = new System.Drawing.Point(89, 3);
			this.PreviousCtrl.Name = "PreviousCtrl";
			this.PreviousCtrl.Size = new System.Drawing.Size(24, 24);
			this.PreviousCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PreviousCtrl.TabIndex = 21;
			this.PreviousCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.PreviousCtrl, "Previous");
			this.PreviousCtrl.Click += new System.EventHandler(this.PreviousCtrl_Click);
			// 
			// FirstCtrl
			// 
			this.FirstCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FirstCtrl.Image = ((System.Drawing.Image)(resources.GetObject("FirstCtrl.Image")));
			this.FirstCtrl.Location = new System.Drawing.Point(60, 3);
			this.FirstCtrl.Name = "FirstCtrl";
			this.FirstCtrl.Size = new System.Drawing.Size(24, 24);
			this.FirstCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FirstCtrl.TabIndex = 20;
			this.FirstCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.FirstCtrl, "First");
			this.FirstCtrl.Click += new System.EventHandler(this.FirstCtrl_Click);
			// 
			// DeleteCtrl
			// 
			this.DeleteCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DeleteCtrl.Image = ((System.Drawing.Image)(resources.GetObject("DeleteCtrl.Image")));
			this.DeleteCtrl.Location = new System.Drawing.Point(31, 3);
			this.DeleteCtrl.Name = "DeleteCtrl";
			this.DeleteCtrl.Size = new System.Drawing.Size(24, 24);
			this.DeleteCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.DeleteCtrl.TabIndex = 19;
			this.DeleteCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.DeleteCtrl, "Remove");
			this.DeleteCtrl.Click += new System.EventHandler(this.DeleteCtrl_Click);
			// 
			// AddCtrl
			// 
			this.AddCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddCtrl.Image = ((System.Drawing.Image)(resources.GetObject("AddCtrl.Image")));
			this.AddCtrl.Location = new System.Drawing.Point(2, 3);
			this.AddCtrl.Name = "AddCtrl";
			this.AddCtrl.Size = new System.Drawing.Size(24, 24);
			this.AddCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.AddCtrl.TabIndex = 18;
			this.AddCtrl.TabStop = false;
			this.toolTip1.SetToolTip(this.AddCtrl, "Add");
			this.AddCtrl.Click += new System.EventHandler(this.AddCtrl_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// DBNavigation
			// 
			this.Controls.Add(this.WizardCtrl);
			this.Controls.Add(this.LastCtrl);
			this.Controls.Add(this.NextCtrl);
			this.Controls.Add(this.PreviousCtrl);
			this.Controls.Add(this.FirstCtrl);
			this.Controls.Add(this.DeleteCtrl);
			this.Controls.Add(this.AddCtrl);
			this.Name = "DBNavigation";
			this.Size = new System.Drawing.Size(202, 30);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// The null check matters because an event with no subscribers is null, and invoking it
		/// would throw NullReferenceException. Every handler below follows the same pattern.
		/// </summary>
		private void AddCtrl_Click(object sender, System.EventArgs e)
		{
			if (AddClick != null)
				AddClick(sender, e);
		}

		private void DeleteCtrl_Click(object sender, System.EventArgs e)
		{
			if (DeleteClick != null)
				DeleteClick(sender, e);
		}

		private void FirstCtrl_Click(object sender, System.EventArgs e)
		{
			if (FirstClick != null)
				FirstClick(sender, e);
		}

		private void PreviousCtrl_Click(object sender, System.EventArgs e)
		{
			if (PreviousClick != null)
				PreviousClick(sender, e);
		}

		private void NextCtrl_Click(object sender, System.EventArgs e)
		{
			if (NextClick != null)
				NextClick(sender, e);
		}

		private void LastCtrl_Click(object sender, System.EventArgs e)
		{
			if (LastClick != null)
				LastClick(sender, e);
		}

		/// <summary>
		/// Forwards the wizard icon's click; nothing happens when no host has subscribed.
		/// </summary>
		private void WizardCtrl_Click(object sender, System.EventArgs e)
		{
			if (WizardClick != null)
				WizardClick(sender, e);
		}

	}
}
