/*
 * Shows a menu for one package: a title link, a task link, an info label, a picture and a small
 * close picture over a background image. The constructor builds the controls, calls
 * CreateRoundRectagle and creates two ActionParameters named "Run" and "Task 1", which are
 * registered as property templates beside the three labels. Clicking the title starts the first
 * action and the task link starts the second, both through ProcessManager.Start, and the small
 * picture closes the form.
 */
using System;

namespace PrivaRia.CDMenus.Forms
{
	/// <summary>
	/// Summary description for Professional.
	/// </summary>
	[Serializable()]
	public class CDProfessional : CDMenu
	{
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.LinkLabel lblTask1;
		private System.Windows.Forms.LinkLabel lblTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblInfo;
		private static CDMenuInfo fInfo;
		protected ActionParameters factionInstall;
		protected ActionParameters factionTask1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Constructors
		public CDProfessional() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			fMajorVersion=1;
			fMinorVersion=0;
			CreateRoundRectagle();
			// Both actions are created before their templates are added, so each
			// PropTemplateAction receives a non-null object. Both templates are registered under
			// the same name, "Actions".
			actionInstall = new ActionParameters();
			actionInstall.Name = "Run";
			actionTask1 = new ActionParameters();
			actionTask1.Name = "Task 1";
			PropertyTemplates.PropTemplateForm form = new PrivaRia.CDMenus.PropertyTemplates.PropTemplateForm(this,"Form");
			form.BackgroundImage = false;
			PropManager.AddTemplates(form);
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateLinkLable(lblTitle, "Label Title"));
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateLinkLable(lblTask1, "Label Task 1"));
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateLable(lblInfo, "Label Info"));
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateAction(actionInstall, "Actions"));
			PropManager.AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateAction(actionTask1, "Actions"));
		}
		#endregion
		#region Methods
		/// <summary>
		/// Sets the type's shared metadata once, before Info is first read. No library list is
		/// assigned here.
		/// </summary>
		static CDProfessional()
		{
			fInfo = new CDMenuInfo();
			fInfo.Name = "Professional";
			fInfo.Description = "Professional look for distributing a software package.";
			fInfo.Authors = new string[]{"Chris Example"};	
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CDProfessional));
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblTask1 = new System.Windows.Forms.LinkLabel();
			this.lblTitle = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Location = new System.Drawing.Point(28, 75);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(200, 150);
			this.pictureBox2.TabIndex = 19;
			this.pictureBox2.TabStop = false;
			// 
			// lblTask1
			// 
			this.lblTask1.ActiveLinkColor = System.Drawing.Color.LightCoral;
			this.lblTask1.BackColor = System.Drawing.Color.Transparent;
			this.lblTask1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTask1.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTask1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblTask1.LinkColor = System.Drawing.Color.IndianRed;
			this.lblTask1.Location = new System.Drawing.Point(439, 414);
			this.lblTask1.Name = "lblTask1";
			this.lblTask1.Size = new System.Drawing.Size(162, 15);
			this.lblTask1.TabIndex = 18;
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
			this.lblTitle.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblTitle.LinkColor = System.Drawing.Color.Yellow;
			this.lblTitle.Location = new System.Drawing.Point(253, 15);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(312, 50);
			this.lblTitle.TabIndex = 17;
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
			this.pictureBox1.Location = new System.Drawing.Point(587, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.TabIndex = 16;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInfo.ForeColor = System.Drawing.Color.DimGray;
			this.lblInfo.Location = new System.Drawing.Point(28, 271);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(202, 97);
			this.lblInfo.TabIndex = 15;
			this.lblInfo.Text = "Some information.";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// CDProfessional
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(639, 438);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lblTask1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblInfo);
			this.KeyPreview = true;
			this.Name = "CDProfessional";
			this.Text = "Single";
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
		/// Runs this() first, so the two actions and all templates exist before the saved values
		/// are read into them.
		/// </summary>
		public CDProfessional(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : this()
		{
			PropManager.Deserialize(info);
		}
		
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			PropManager.Serialize(info);
		}
		#endregion
		#region Overrided Methods
		/// <summary>
		/// Turns on ClientMoveable and hands only the three labels to MoveableControls; the two
		/// pictures are not passed.
		/// </summary>
		public override void AutorunInitialization()
		{
			this.ClientMoveable = true;
			MoveableControls(new System.Windows.Forms.Control[] {lblTitle, lblTask1, lblInfo});
		}
		#endregion
		#region Properties

		/// <summary>
		/// The constructor assigns through this property, and the click handlers read it at click
		/// time, so an action assigned later is the one that gets started.
		/// </summary>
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
		#region Events
		/// <summary>
		/// Clicking the small picture closes the menu form.
		/// </summary>
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The title link starts actionInstall, the action named "Run".
		/// </summary>
		private void Run_Click(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ProcessManager.Start(actionInstall);
		}

		private void Task1_Click(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ProcessManager.Start(actionTask1);
		}
		#endregion
	}
}
