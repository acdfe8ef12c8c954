/*
 * A base dialog form that keeps project folder paths in static state and builds options, a
 * property bag and a process manager when it is constructed. Property bag get and set events go
 * through the nested template manager, which hands each one to the templates whose category
 * matches. When ClientMoveable is set, a left-button drag on the form, or on any control passed to
 * MoveableControls, moves the whole form. Dispose releases the designer components and the
 * database's data panel, and CreateRoundRectagle clips the form to rounded corners.
 */
namespace PrivaRia.CDMenus.Forms
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.Serialization;
		
	[Serializable]
	public class CDMenu : System.Windows.Forms.Form , ISerializable
	{		
		
		public CDMenu()
		{
			// InitializeCDMenu runs second, and the Load handler wired here calls PropManager,
			// which only exists after InitializeCDMenu has run; Load fires later, when the form is
			// first shown.
			InitializeComponent();
			InitializeCDMenu();
		}
	
		/// <summary>
		/// Every CDMenu instance shares the one CDMenuInfo created here, which Info exposes.
		/// </summary>
		static CDMenu ()
		{
			fInfo = new CDMenuInfo();
		}
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only on an explicit Dispose. The DB reference is then cleared,
			// so DB returns null afterwards.
			if( disposing )
			{				
				if(components != null)
				{
					components.Dispose();
				}				
				if (fDB != null)
				{
					if (fDB.dataPanel!=null)
					{
						fDB.dataPanel.Dispose();
					}				
					fDB = null;
				}												
			}
			base.Dispose( disposing );
		}
		#endregion
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CDMenu));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(336, 278);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CDMenu";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDMenu";
			this.Load += new System.EventHandler(this.CDMenu_Load);
		}
		
		#region Организация версий
		protected int fMajorVersion =  1;
		protected int fMinorVersion = 0;

		public int MajorVersion
		{
			get { return fMajorVersion; }
		}
		public int MinorVersion
		{
			get { return fMinorVersion; }
		}
		public string CDInfoVersion
		{
			get
			{
				// With the field values 1 and 0 this gives "1.0".
				return Convert.ToString(MajorVersion) + "." + Convert.ToString(MinorVersion);
			}
		}
		static CDMenuInfo fInfo;
		public static CDMenuInfo Info
		{
			get { return fInfo; }
		}
		#endregion

		#region Options
		CDOptions fOptions;
		public CDOptions Options
		{
			get { return fOptions;}
		}
		
		#endregion

		#region Работа с проектом
        
		/// <summary>
		/// This folder is shared by all forms, and every folder property below is built by adding a
		/// backslash and a name to it. For example, a ProjectFolder of X gives X\Data\Bin for
		/// BinFolder.
		/// </summary>
		private static String fProjectFolder;
		public static String ProjectFolder
		{
			get {return fProjectFolder;}
			set {fProjectFolder = value;}
		}	
		public static String MyFilesFolder
		{
			get {return ProjectFolder + @"\My Files";}
		}
		public static String DataFolder
		{
			get {return ProjectFolder + @"\Data";}
		}
		public static String BinFolder
		{
			get {return DataFolder + @"\Bin";}
		}
		public static String CDMenuFolder
		{
			get {return DataFolder + @"\CDMenu";}
		}	
		public static String DBFolder
		{
			get {return DataFolder + @"\DB";}
		}									
		
        
        
        /// <summary>
        /// ProjectFolder must be set before this is called, since ToLower is called on it. A name
        /// equal to the folder, ignoring case, returns the folder itself; any other name is
        /// appended, so "a.txt" with a folder of X gives X\a.txt.
        /// </summary>
        public static String GetFullPath(String aFileName)
		{
			if (ProjectFolder.ToLower() == (aFileName.ToLower()))
			{
				return ProjectFolder; 				
			}
			return ProjectFolder + @"\" + aFileName;
            
		}
        /// <summary>
        /// The argument must be a path inside the project folder. Only the length of the folder
        /// plus one separator is removed, and the prefix itself is not compared. For example,
        /// X\Data\a.txt with a folder of X gives Data\a.txt.
        /// </summary>
        public static String GetRelativePath(String aFileName)
		{
            // The project folder itself maps to an empty relative path, whichever separators
            // either uses.
            if (ProjectFolder.Replace('\\', '/').ToLower() == (aFileName.Replace('\\', '/').ToLower()))
			{
				return "";				
			}
            string ProjectFolderExt = ProjectFolder + @"\";
            aFileName = aFileName.Remove(0, ProjectFolderExt.Length);
            return aFileName;
		}
		#endregion
		
		#region Работа со свойствами
		PropertyBag fPropertyBag;	
		PropertyTemplateManager fPropManager;
        public PropertyBag PropBag
        {
			get {return fPropertyBag;}
            set { fPropertyBag = value; }
        }

        public PropertyTemplateManager PropManager
		{
			get {return fPropManager;}
            set { fPropManager = value; }
		}
		
		/// <summary>
		/// Bag reads and writes are handed to the template manager, which picks templates by
		/// property category.
		/// </summary>
		private void propertysGetValue( object sender, PropertySpecEventArgs e)
		{
            PropManager.PropertysGetValue(e);
		}
		
		private void propertysSetValue( object sender, PropertySpecEventArgs e)
		{
            PropManager.PropertysSetValue(e);
		}
						
		/// <summary>
		/// Nothing is added to the serialization data here; derived forms can override this.
		/// </summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
		}
		#endregion

        #region Работа с приложениями
        public static int MaxAutorunParam
        {
            get { return 2; }
        }
       
        ProcessManager fProcessManager;
        public ProcessManager ProcessManager
        {
            get { return fProcessManager; }
            set { fProcessManager = value; }
        }
        #endregion

		#region Работа с классом

		/// <summary>
		/// Options must be created before the manager, because the manager's constructor registers
		/// a template built from this form's Options.
		/// </summary>
		private void InitializeCDMenu()
		{
			fOptions = new CDOptions();
			fPropManager = new PropertyTemplateManager(this);
			fPropertyBag = new PropertyBag();
			fPropertyBag.GetValue +=new PropertySpecEventHandler(propertysGetValue);
			fPropertyBag.SetValue +=new PropertySpecEventHandler(propertysSetValue);
            fProcessManager = new ProcessManager();
			// By default the form itself is the drag target; ControlMovable_MouseDown changes this
			// only for the length of one press.
			CtrlMove = this;
		}
			
		private void CDMenu_Load(object sender, EventArgs e)
		{
			// Template properties are added only at run time, so the designer does not fill the
			// bag.
			if (!DesignMode)
			{
				PropManager.AddPropertys();
			}
		}
		public  void StudioInitialization()
		{
			
		}

		public virtual void AutorunInitialization()
		{			

		}

		/// <summary>
		/// Nothing in this class assigns this field, so DB stays null unless a derived form sets
		/// it.
		/// </summary>
		protected PrivaRia.CDMenus.DB.DataBase fDB = null;
		
		public PrivaRia.CDMenus.DB.DataBase DB
		{
			get {return fDB;}
		}

		public virtual void InitializeDataBindings()
		{

		} 
		#endregion
        
		#region Перенос на панель другим контролом

		private bool fClientMoveable;

		public bool ClientMoveable
		{
			get {return fClientMoveable;}
			set {fClientMoveable = value;}
		}

		/// <summary>
		/// isMouseDown and mouseOffset are written on a press and read by each later move until the
		/// left button is released.
		/// </summary>
		bool isMouseDown = false;
		Point mouseOffset;
		Control CtrlMove;

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (ClientMoveable)
			{
				if (isMouseDown)
				{
					// The cursor's screen position plus the stored offset gives the form's new
					// top-left corner.
					Point mousePos = Control.MousePosition;
					mousePos.Offset(mouseOffset.X, mouseOffset.Y);
					base.FindForm().Location = mousePos;
				}
			}
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (ClientMoveable)
			{
				if (e.Button==System.Windows.Forms.MouseButtons.Left)
				{
					int mouseX = -e.X; 
					int mouseY = -e.Y;
					// The click point is negated and mapped from the form's screen space into the
					// grabbed control's client space; a press on the form itself grabs the form.
					// OnMouseMove adds this offset to the cursor's screen position, so the form
					// keeps the same spot under the cursor while dragging.
					mouseOffset = CtrlMove.PointToClient(base.PointToScreen(new Point(mouseX, mouseY)));
					isMouseDown = true;
				}
			}
		}
	
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (ClientMoveable)
			{
				if (e.Button==System.Windows.Forms.MouseButtons.Left)
				{
					isMouseDown = false;
				}
			}
		}

		/// <summary>
		/// Each control listed here forwards its mouse events to the form's overrides, so dragging
		/// that control moves the form. Passing the same control twice attaches its handlers twice.
		/// </summary>
		protected void MoveableControls(Control[] Ctrls)
		{
			foreach (Control aCrtl in Ctrls)
			{
				aCrtl.MouseMove += new MouseEventHandler(ControlMovable_MouseMove);
				aCrtl.MouseDown += new MouseEventHandler(ControlMovable_MouseDown);
				aCrtl.MouseUp += new MouseEventHandler(ControlMovable_MouseUp);

			}
		}

		private void ControlMovable_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}
	
		private void ControlMovable_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
				// This must be set before OnMouseDown runs, because the offset calculation reads
				// CtrlMove; the form is the grabbed control again for a press on the form itself.
				CtrlMove = (Control)sender;
				this.OnMouseDown(e);
				CtrlMove = this;
		}

		private void ControlMovable_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
				// Release is forwarded so that a drag that started on a child control also ends
				// there.
				this.OnMouseUp(e);
		}
		#endregion

		#region Внешний вид формы

		PropertyGrid fPropertyGrid = null;
		public PropertyGrid PropertyGrid 
		{
			get {return fPropertyGrid;}
			set {fPropertyGrid = value;}
		}
		
		BorderStyle borderStyle;
		public BorderStyle BorderStyle 
		{
			get {return borderStyle;}
			set {borderStyle = value;}
		}

		FormState formState;
		public FormState FormState
		{
			get {return formState;}
			// In IDE mode the window is always kept Normal. Otherwise only Maximized and Normal
			// change WindowState, and any other value is stored without touching the window.
			set 
			{
				formState = value;
				if (IDEMode)
				{
					this.WindowState = FormWindowState.Normal;
				}
				else
				{
					if (formState == PrivaRia.CDMenus.FormState.Maximized)
					{
						this.WindowState = FormWindowState.Maximized;
					}
					else if (formState == PrivaRia.CDMenus.FormState.Normal)
					{
						this.WindowState = FormWindowState.Normal;						
					}
				}
			}
		}
		
		bool ideMode = false;
		public bool IDEMode
		{
			get {return ideMode;}
			set {ideMode = value;}
		}

		/// <summary>
		/// Makes the form borderless and cuts it to a rectangle with rounded corners, cut again
		/// whenever the form is resized.
		/// </summary>
		protected void CreateRoundRectagle()
		{
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Resize += new EventHandler(RoundRectagle_Resize);
			RoundRectagle_Resize(this, EventArgs.Empty);
		}

		private void RoundRectagle_Resize(object sender, EventArgs e)
		{
			// A 40-pixel diameter gives 20-pixel corner radii. The four arcs go clockwise from the
			// top-left, starting at 180 degrees, and each resize builds a new Region from the
			// current client rectangle. For the default 336x278 client area, the top-right arc
			// starts at x 296.
			const int diameter = 40;
			Rectangle bounds = this.ClientRectangle;
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
			path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
			path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
			path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
			path.CloseFigure();
			this.Region = new Region(path);
		}
		#endregion

		/// <summary>
		/// Holds property templates in registration order and sends bag requests to the templates
		/// whose category matches. aCDMenu must not be null, because the constructor reads its
		/// Options.
		/// </summary>
		public class PropertyTemplateManager
		{			
			#region PropertyTemplateManager 
			private CDMenu cdMenu;
			public PropertyTemplateManager(CDMenu aCDMenu)
			{
				if (aCDMenu!= null)
				{
					cdMenu = aCDMenu;
				}
				fMetaData = new ArrayList();
				
				//Регистрация Template для свойств
				AddTemplates(new PrivaRia.CDMenus.PropertyTemplates.PropTemplateCDOptions(cdMenu.Options, "Options"));
			}

			private ArrayList fItems = new ArrayList();
			public ArrayList Items
			{
				get {return fItems;}
                set { fItems = value; }
			}
			private ArrayList fMetaData = new ArrayList();			
			public ArrayList MetaData
			{
				get {return fMetaData;}
			}
			public void AddTemplates(PrivaRia.CDMenus.PropertyTemplates.PropTemplate template)
			{
                
				fItems.Add(template);
			}
			public void AddPropertys()
			{
				foreach (PrivaRia.CDMenus.PropertyTemplates.PropTemplate item in fItems)
				{
					item.AddPropertys();
				}
			}
			public void PropertysGetValue( PropertySpecEventArgs e)
			{
				foreach (PrivaRia.CDMenus.PropertyTemplates.PropTemplate item in fItems)
				{
					// Every template whose category matches receives the call. With no match the
					// request is left unanswered.
					if (e.Property.Category == item.Category)
					{
                        item.PropertysGetValue(e);						
					}
				}
			}			
			public void PropertysSetValue( PropertySpecEventArgs e)
			{
				foreach (PrivaRia.CDMenus.PropertyTemplates.PropTemplate item in fItems)
				{
					if (e.Property.Category == item.Category)
					{
                        item.PropertysSetValue(e);
					}
				}
			}				
			/// <summary>
			/// MetaData is cleared and refilled by each template in registration order, then stored
			/// under the key "MetaData".
			/// </summary>
			public void Serialize(SerializationInfo info)
			{
				MetaData.Clear();

				foreach (PrivaRia.CDMenus.PropertyTemplates.PropTemplate item in fItems)
				{
					item.Serialize(info,MetaData);
				}
				info.AddValue("MetaData", MetaData);
			}
			
			public void Deserialize(SerializationInfo info)
			{
				// The metadata list is restored before any template runs, so each template's
				// Deserialize sees the full list that Serialize wrote.
				fMetaData = (ArrayList) info.GetValue("MetaData",typeof(ArrayList));

				foreach (PrivaRia.CDMenus.PropertyTemplates.PropTemplate item in fItems)
				{
					item.Deserialize(info, MetaData);
				}
			}
			#endregion
            
        }
		#region private
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

	}
}
