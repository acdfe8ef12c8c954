/*
 * Shows the product name and version read from the studio's own assembly in a fixed dialog, where
 * OK both accepts and cancels.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace PrivaRia.Studio
{
	/// <summary>
	/// Shows the studio's name and version.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;

		public About()
		{
			InitializeComponent();
			Assembly studio = typeof(About).Assembly;
			lblProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(studio, typeof(AssemblyProductAttribute))).Product;
			lblVersion.Text = "Version " + studio.GetName().Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblProduct.Location = new System.Drawing.Point(12, 16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(236, 24);
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 46);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(236, 16);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(173, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(260, 111);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
