/*
 * Shows a single software entry on a gradient panel. Clicking the title link starts the install
 * action, clicking the second link starts a task action, and clicking the corner picture closes
 * the form. Both actions are ActionParameters objects created in the constructor. They are
 * registered as property templates together with the panel and labels, so PropManager serializes
 * and restores the action settings along with the look of the form. AutorunInitialization makes
 * the form and its panel and labels moveable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using SteepValley.Windows.Forms;
using PrivaRia.CDMenus.PropertyTemplates;
using System.Drawing.Drawing2D;

namespace PrivaRia.CDMenus.Forms
{
	/// <summary>
	/// Summary description for CD_SingleSoftware.
	/// </summary>
	[Serializable()]
	public class CDSingle : CDMenu
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblInfo;
		private SteepValley.Windows.Forms.XPGradientPanel xpGradientPanel;
		private System.Windows.Forms.LinkLabel lblTitle;
		private System.Windows.Forms.LinkLabel lblTask1;
		/// <summary>
		/// Shared menu description, filled once by the static constructor and read through Info.
		/// </summary>
		private static CDMenuInfo fInfo;

		#region actions
		/// <summary>
		/// Backing fields for the two actions; the link click handlers start whatever these fields
		/// hold at click time.
		/// </summary>
		protected ActionParameters factionInstall;
		protected ActionParameters factionTask1;
		#endregion

		#region Design
		public CDSingle()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.fMajorVersion = 1;
			this.fMinorVersion = 0;
			CreateRoundRectagle();

			#region actions
			//Setup the actions
			actionInstall = new ActionParameters();
			actionInstall.Name = "Run";
			actionTask1 = new ActionParameters();
			actionTask1.Name = "Task 1";
			#endregion

			//Setup the form
			PropTemplateForm form = new PropTemplateForm(this, "Form");
			form.BackgroundImage = false;
			this.PropManager.AddTemplates( form );
			this.PropManager.AddTemplates(new PropTemplateXPGradientPanel(this.xpGradientPanel, "Gradient Panel"));
			this.PropManager.AddTemplates(new PropTemplateLinkLable(this.lblTitle, "Label Title"));
			this.PropManager.AddTemplates(new PropTemplateLinkLable(this.lblTask1, "Label Task 1"));
			this.PropManager.AddTemplates(new PropTemplateLable(this.lblInfo, "Label Info"));
			// Both actions are filed under the same Actions category; their Name values, Run and
			// Task 1, tell them apart.
			this.PropManager.AddTemplates(new PropTemplateAction(actionInstall, "Actions"));
			this.PropManager.AddTemplates(new PropTemplateAction(actionTask1, "Actions"));
			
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

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CDSingle));
            this.xpGradientPanel = new SteepValley.Windows.Forms.XPGradientPanel();
            this.lblTask1 = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.xpGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // xpGradientPanel
            // 
            this.xpGradientPanel.Controls.Add(this.lblTask1);
            this.xpGradientPanel.Controls.Add(this.lblTitle);
            this.xpGradientPanel.Controls.Add(this.pictureBox1);
            this.xpGradientPanel.Controls.Add(this.lblInfo);
            this.xpGradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpGradientPanel.EndColor = System.Drawing.Color.White;
            this.xpGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.xpGradientPanel.Name = "xpGradientPanel";
            this.xpGradientPanel.Size = new System.Drawing.Size(344, 278);
            this.xpGradientPanel.StartColor = System.Drawing.Color.MediumBlue;
            this.xpGradientPanel.TabIndex = 3;
            this.xpGradientPanel.Watermark = ((System.Drawing.Image)(resources.GetObject("xpGradientPanel.Watermark")));
            // 
            // lblTask1
            // 
            this.lblTask1.ActiveLinkColor = System.Drawing.Color.LightCoral;
            this.lblTask1.BackColor = System.Drawing.Color.Transparent;
            this.lblTask1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTask1.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTask1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTask1.LinkColor = System.Drawing.Color.White;
            this.lblTask1.Location = new System.Drawing.Point(6, 250);
            this.lblTask1.Name = "lblTask1";
            this.lblTask1.Size = new System.Drawing.Size(328, 23);
            this.lblTask1.TabIndex = 8;
            this.lblTask1.TabStop = true;
            this.lblTask1.Text = "www.mysite.com";
            this.lblTask1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblTask1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Task1_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.ActiveLinkColor = System.Drawing.Color.LightCoral;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTitle.LinkColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(16, 43);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(312, 50);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.TabStop = true;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Run_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(314, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.PeachPuff;
            this.lblInfo.Location = new System.Drawing.Point(16, 120);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(312, 106);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "Some information.";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CDSingle
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(344, 278);
            this.Controls.Add(this.xpGradientPanel);
            this.KeyPreview = true;
            this.Name = "CDSingle";
            this.Text = "Single";
            this.xpGradientPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		public static CDMenuInfo Info
		{
			get{return fInfo;}
		}

		static CDSingle()
		{
			fInfo = new CDMenuInfo();
			fInfo.Name = "Single";
			fInfo.Description = "A single software.";
			fInfo.Authors = new string[1]{"Alex Sample"};
			fInfo.Librarys = new string[1]{"xpcommoncontrols.dll"};
		}
		#region Seriallization
			
		/// <summary>
		/// Calls the default constructor first, so the actions and templates exist before
		/// Deserialize fills them from the stored data.
		/// </summary>
		public CDSingle(SerializationInfo info, StreamingContext ctxt): this()
		{
			this.PropManager.Deserialize(info);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) 
		{  
			this.PropManager.Serialize(info);
		}

		#endregion

		#region actions
		public ActionParameters actionInstall
		{
			get{return factionInstall;}
			set{factionInstall = value;}
		}

		public ActionParameters actionTask1
		{
			get{return factionTask1;}
			set{factionTask1 = value;}
		}
		#endregion

		public override void AutorunInitialization()
		{
			ClientMoveable = true;
			// The close picture is not in this list, unlike the panel and the three labels.
			MoveableControls(new Control[4]{xpGradientPanel,lblTitle,lblTask1,lblInfo}); 
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Run_Click(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ProcessManager.Start(this.actionInstall);
		}

		private void Task1_Click(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ProcessManager.Start(this.actionTask1);
		}
	}
}
