/*
 * Main window of an editor for CD-menu projects, each kept as a folder under the configurable
 * projects folder, with commands to create, open, save, close and run them. Main builds the form;
 * the constructor lays out the controls, then InitializeStudio loads or creates the options, makes
 * folders and dialogs, fills the New menu and applies the locale. The loaded menu lives in the
 * static CDMenuFactory.CDMenu and its folder in the static CDMenu.ProjectFolder; New and Open
 * close the current project first, set the folder, build or read the menu, and InitializeCDMenu
 * embeds it as a child form of MainPanel. UpdateStudio then enables or disables commands by
 * whether a menu is loaded, and Run saves, starts the project's Autorun.exe and pumps messages
 * until it exits.
 */
using System;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

using PrivaRia.CDMenus;
using PrivaRia.CDMenus.Forms;
using PrivaRia.Studio.Tools.DebugDB;
using PrivaRia.Studio.Tools.Translator;
using PrivaRia.Studio.OptionsDlg;

namespace PrivaRia.Studio {
	/// <summary>
	/// Both the designer-built controls and the studio commands sit in this form, which tracks one
	/// loaded menu through CDMenuFactory.CDMenu rather than a field of its own.
	/// </summary>
	public class MainForm : Form {
		private TD.SandBar.MenuBarItem menuItemDebug;
		private TD.SandBar.MenuButtonItem menuItemDebugDB;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		private TD.SandBar.MenuButtonItem menuItemNew;
		private TD.SandBar.SandBarManager BarManager;
		private TD.SandBar.MenuBar menuBar;
		private TD.SandBar.MenuButtonItem menuItemClose;
		private TD.SandBar.MenuButtonItem menuItemSave;
		private TD.SandBar.MenuButtonItem menuItemOpen;
		private TD.SandBar.MenuBarItem menuItemFile;
		private TD.SandBar.MenuBarItem menuItemProject;
		private TD.SandBar.MenuButtonItem menuItemRunCDMenu;
		private TD.SandBar.MenuButtonItem menuItemHelp;
		private TD.SandBar.MenuButtonItem menuItemAbout;
		private Panel MainPanel;
		private Panel panelBottom;
		private StatusBar statusBar1;
		private TD.SandBar.MenuButtonItem menuItemExit;
		/// <summary>
		/// Drop-down whose class entries PopulateNewMenu adds alongside those of menuItemNew, with
		/// separate item objects for each.
		/// </summary>
		private TD.SandBar.DropDownMenuItem BarItemNew;
		private TD.SandBar.ButtonItem BarItemSave;
		private TD.SandBar.ButtonItem BarItemClose;
		/// <summary>
		/// Its drop-down entries are rebuilt from the projects folder by PopulateOpenMenu before
		/// each popup.
		/// </summary>
		private TD.SandBar.DropDownMenuItem BarItemOpen;
		private TD.SandBar.ToolBar toolBarFile;
		private TD.SandBar.ButtonItem BarItemRunCDMenu;
		private TD.SandBar.ButtonItem BarItemProjectFolder;
		private TD.SandBar.MenuButtonItem menuItemOpenCDMenuFolder;
		private TD.SandBar.MenuBarItem menuItemTools;
		private TD.SandBar.MenuButtonItem menuItemOptions;
		private TD.SandBar.MenuButtonItem menuItemCheckUpdate;
		private TD.SandBar.MenuButtonItem menuButtonEnglish;
		private TD.SandBar.MenuButtonItem menuButtonGreek;
		private TD.SandBar.MenuButtonItem menuButtonItaly;
		private TD.SandBar.MenuBarItem menuItemHelpMain;
		private TD.SandBar.MenuButtonItem menuItemTranslator;
		private TD.SandBar.MenuButtonItem menuItemNewDialog;
		/// <summary>
		/// Placeholder child of menuItemOpen; PopulateOpenMenu clears menuItemOpen's items before
		/// the File menu first pops up, so this caption is replaced.
		/// </summary>
		private TD.SandBar.MenuButtonItem menuButtonItem1;
		private TD.SandBar.ButtonItem BarItemOptions;
		private TabControl tabsTools;
		/// <summary>
		/// Tab that receives the loaded menu's data panel in InitializeCDMenu, or shows
		/// lblDBWarning when the menu has no DB.
		/// </summary>
		private TabPage DataManager;
		private Label lblDBWarning;
		private TabPage CustomizeManager;
		/// <summary>
		/// Shows the loaded menu's PropBag; CloseCDMenu sets SelectedObject to null before the menu
		/// is disposed.
		/// </summary>
		private PropertyGrid propertyGrid;
		private Splitter splitter1;
		/// <summary>
		/// Enabled only by menuItemRunCDMenu_Activate while the Autorun process it started is still
		/// running.
		/// </summary>
		private TD.SandBar.ButtonItem BarItemStopRunningCDMenu;
		private TD.SandBar.MenuButtonItem menuItemStopRunningCDMenu;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Assigned in InitializeStudio before InitializeOptions, which reads OptionsFile through
		/// the Paths property.
		/// </summary>
		private Paths fPaths;
		public Paths Paths { get { return this.fPaths; } }
		private PrivaRia.Studio.OptionsDlg.OptionsDialog optionsDlg;
		private OpenDialog openDialog;
		private About about;
		private UpdateNotifyer updateNotifier;
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// Last Autorun process started by Run; null until the first run and left pointing at the
		/// exited process afterwards, so every check pairs it with HasExited.
		/// </summary>
		private Process CDMenuProcess;
		/// <summary>
		/// Filled by InitializeOptions, either read back from the options file or set to defaults,
		/// before anything else in InitializeStudio reads ProjectsFolder, CultureInfo or
		/// AutoUpdate.
		/// </summary>
		public Options options;
		/// <summary>
		/// Files copied from the executable's folder into each project's BinFolder on every new
		/// project and every save, overwriting copies already there.
		/// </summary>
		private string[] ProjectFiles = new string[] {"Autorun.exe", "CDMenus.dll", "SQLite3.dll", "sqlite.net.dll"};
		
		#region Initialization
	
		/// <summary>
		/// Created by the field initializer, so it exists before InitializeStudio attaches
		/// localeChanged and calls ChangeLocale.
		/// </summary>
		public Localization localization = new Localization();
		
		/// <summary>
		/// InitializeComponent must run first: InitializeStudio adds items to menuItemNew and
		/// BarItemNew and relabels controls that only exist after it.
		/// </summary>
		public MainForm () {
			// Required for Windows Form Designer support
			InitializeComponent ();
			InitializeStudio ();
			debugMenu ();
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing) 
				if (components != null) 
					components.Dispose ();
			base.Dispose (disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent () {
			// Reads the images and the window icon stored under the names passed to GetObject in
			// the form's resources.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (MainForm));
			this.BarManager = new TD.SandBar.SandBarManager();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar = new TD.SandBar.MenuBar();
			this.menuItemFile = new TD.SandBar.MenuBarItem();
			this.menuItemNew = new TD.SandBar.MenuButtonItem();
			this.menuItemNewDialog = new TD.SandBar.MenuButtonItem();
			this.menuItemOpen = new TD.SandBar.MenuButtonItem();
			this.menuButtonItem1 = new TD.SandBar.MenuButtonItem();
			this.menuItemSave = new TD.SandBar.MenuButtonItem();
			this.menuItemClose = new TD.SandBar.MenuButtonItem();
			this.menuItemExit = new TD.SandBar.MenuButtonItem();
			this.menuItemProject = new TD.SandBar.MenuBarItem();
			this.menuItemRunCDMenu = new TD.SandBar.MenuButtonItem();
			this.menuItemStopRunningCDMenu = new TD.SandBar.MenuButtonItem();
			this.menuItemOpenCDMenuFolder = new TD.SandBar.MenuButtonItem();
			this.menuItemTools = new TD.SandBar.MenuBarItem();
			this.menuItemOptions = new TD.SandBar.MenuButtonItem();
			this.menuItemTranslator = new TD.SandBar.MenuButtonItem();
			this.menuItemHelpMain = new TD.SandBar.MenuBarItem();
			this.menuItemHelp = new TD.SandBar.MenuButtonItem();
			this.menuItemAbout = new TD.SandBar.MenuButtonItem();
			this.menuItemCheckUpdate = new TD.SandBar.MenuButtonItem();
			this.toolBarFile = new TD.SandBar.ToolBar();
			this.BarItemNew = new TD.SandBar.DropDownMenuItem();
			this.BarItemOpen = new TD.SandBar.DropDownMenuItem();
			this.BarItemSave = new TD.SandBar.ButtonItem();
			this.BarItemClose = new TD.SandBar.ButtonItem();
			this.BarItemRunCDMenu = new TD.SandBar.ButtonItem();
			this.BarItemStopRunningCDMenu = new TD.SandBar.ButtonItem();
			this.BarItemProjectFolder = new TD.SandBar.ButtonItem();
			this.BarItemOptions = new TD.SandBar.ButtonItem();
			this.menuButtonEnglish = new TD.SandBar.MenuButtonItem();
			this.menuButtonGreek = new TD.SandBar.MenuButtonItem();
			this.menuButtonItaly = new TD.SandBar.MenuButtonItem();
			this.MainPanel = new System.Windows.Forms.Panel();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.tabsTools = new System.Windows.Forms.TabControl();
			this.DataManager = new System.Windows.Forms.TabPage();
			this.lblDBWarning = new System.Windows.Forms.Label();
			this.CustomizeManager = new System.Windows.Forms.TabPage();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			// Layout is suspended on each container while its many properties are set and resumed
			// at the end of the method, so the settings are not laid out one at a time.
			this.topSandBarDock.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.tabsTools.SuspendLayout();
			this.DataManager.SuspendLayout();
			this.CustomizeManager.SuspendLayout();
			this.SuspendLayout();
			// 
			// BarManager
			// 
			this.BarManager.OwnerForm = this;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.Add(this.menuBar);
			this.topSandBarDock.Controls.Add(this.toolBarFile);
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Guid = new Guid("a1310d2d-f43b-4a87-b792-05bb42edac7a");
			this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.topSandBarDock.Manager = this.BarManager;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(676, 56);
			this.topSandBarDock.TabIndex = 13;
			// 
			// menuBar
			// 
			this.menuBar.Guid = new Guid("fd4f1b52-dc76-48e3-aae1-177a22fb6727");
			// Order of the top-level menus as they appear on the bar.
			this.menuBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuItemFile,
				this.menuItemProject,
				this.menuItemTools,
				this.menuItemHelpMain});
			this.menuBar.Location = new System.Drawing.Point(2, 0);
			this.menuBar.Movable = false;
			this.menuBar.Name = "menuBar";
			this.menuBar.OwnerForm = this;
			this.menuBar.Size = new System.Drawing.Size(674, 24);
			this.menuBar.TabIndex = 0;
			this.menuBar.Text = "menuBar1";
			// 
			// menuItemFile
			// 
			this.menuItemFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuItemNew,
				this.menuItemOpen,
				this.menuItemSave,
				this.menuItemClose,
				this.menuItemExit});
			this.menuItemFile.Text = "&File";
			// Rebuilding the Open submenu every time the File menu opens lets it list project
			// folders created or removed since the last popup.
			this.menuItemFile.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuItemFile_BeforePopup);
			// 
			// menuItemNew
			// 
			this.menuItemNew.Image = (System.Drawing.Image) (resources.GetObject ("menuItemNew.Image"));
			// The fixed New dialog entry is the first child; PopulateNewMenu appends one entry per
			// menu class after it.
			this.menuItemNew.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuItemNewDialog});
			this.menuItemNew.Tag = "";
			this.menuItemNew.Text = "&New...";
			this.menuItemNew.Activate += new System.EventHandler(this.NewCDMenu);
			// 
			// menuItemNewDialog
			// 
			this.menuItemNewDialog.BeginGroup = true;
			this.menuItemNewDialog.Text = "New dialog...";
			// Goes through NewCDMenu_Activate, which passes an empty class name to NewCDMenu.
			this.menuItemNewDialog.Activate += new System.EventHandler(this.NewCDMenu_Activate);
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.IconSize = new System.Drawing.Size(24, 24);
			this.menuItemOpen.Image = (System.Drawing.Image) (resources.GetObject ("menuItemOpen.Image"));
			this.menuItemOpen.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuButtonItem1});
			this.menuItemOpen.Text = "&Open...";
			// 
			// menuButtonItem1
			// 
			this.menuButtonItem1.Text = "menuButtonItem1";
			// 
			// menuItemSave
			// 
			this.menuItemSave.Enabled = false;
			this.menuItemSave.Image = (System.Drawing.Image) (resources.GetObject ("menuItemSave.Image"));
			this.menuItemSave.Text = "&Save";
			this.menuItemSave.Activate += new System.EventHandler(this.SaveCDMenu);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Enabled = false;
			this.menuItemClose.Image = (System.Drawing.Image) (resources.GetObject ("menuItemClose.Image"));
			this.menuItemClose.Text = "&Close";
			this.menuItemClose.Activate += new System.EventHandler(this.CloseCDMenu);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Image = (System.Drawing.Image) (resources.GetObject ("menuItemExit.Image"));
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Activate += new System.EventHandler(this.menuItemExit_Activate);
			// 
			// menuItemProject
			// 
			this.menuItemProject.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuItemRunCDMenu,
				this.menuItemStopRunningCDMenu,
				this.menuItemOpenCDMenuFolder});
			this.menuItemProject.Text = "&Project";
			// 
			// menuItemRunCDMenu
			// 
			this.menuItemRunCDMenu.Enabled = false;
			this.menuItemRunCDMenu.Image = (System.Drawing.Image) (resources.GetObject ("menuItemRunCDMenu.Image"));
			this.menuItemRunCDMenu.Text = "Save && &Run CD-Menu";
			this.menuItemRunCDMenu.Activate += new System.EventHandler(this.menuItemRunCDMenu_Activate);
			// 
			// menuItemStopRunningCDMenu
			// 
			this.menuItemStopRunningCDMenu.Enabled = false;
			this.menuItemStopRunningCDMenu.Image = (System.Drawing.Image) (resources.GetObject ("menuItemStopRunningCDMenu.Image"));
			this.menuItemStopRunningCDMenu.Text = "Stop Running CDMenu";
			// Menu and toolbar Stop commands share one handler that only kills the running Autorun
			// process.
			this.menuItemStopRunningCDMenu.Activate += new System.EventHandler(this.BarItemStopCDMenu_Activate);
			// 
			// menuItemOpenCDMenuFolder
			// 
			this.menuItemOpenCDMenuFolder.Enabled = false;
			this.menuItemOpenCDMenuFolder.Image = (System.Drawing.Image) (resources.GetObject ("menuItemOpenCDMenuFolder.Image"));
			this.menuItemOpenCDMenuFolder.Text = "Open CD-Menu &folder";
			this.menuItemOpenCDMenuFolder.Activate += new System.EventHandler(this.menuItemOpenCDMenuFolder_Activate);
			// 
			// menuItemTools
			// 
			this.menuItemTools.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuItemOptions,
				this.menuItemTranslator});
			this.menuItemTools.Text = "&Tools";
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.Image = (System.Drawing.Image) (resources.GetObject ("menuItemOptions.Image"));
			this.menuItemOptions.Text = "&Options";
			this.menuItemOptions.Activate += new System.EventHandler(this.Options_Activate);
			// 
			// menuItemTranslator
			// 
			this.menuItemTranslator.Image = (System.Drawing.Image) (resources.GetObject ("menuItemTranslator.Image"));
			this.menuItemTranslator.Text = "Translator";
			this.menuItemTranslator.Activate += new System.EventHandler(this.menuItemTranslator_Activate);
			// 
			// menuItemHelpMain
			// 
			this.menuItemHelpMain.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.menuItemHelp,
				this.menuItemAbout,
				this.menuItemCheckUpdate});
			this.menuItemHelpMain.Text = "&Help";
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Image = (System.Drawing.Image) (resources.GetObject ("menuItemHelp.Image"));
			this.menuItemHelp.Text = "&Help";
			this.menuItemHelp.Activate += new System.EventHandler(this.menuItemHelp_Activate);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Image = (System.Drawing.Image) (resources.GetObject ("menuItemAbout.Image"));
			this.menuItemAbout.Text = "&About...";
			this.menuItemAbout.Activate += new System.EventHandler(this.menuItemAbout_Activate);
			// 
			// menuItemCheckUpdate
			// 
			this.menuItemCheckUpdate.Text = "Update";
			this.menuItemCheckUpdate.Activate += new System.EventHandler(this.menuItemCheckUpdate_Activate);
			// 
			// toolBarFile
			// 
			this.toolBarFile.AddRemoveButtonsVisible = false;
			this.toolBarFile.AllowMerge = true;
			this.toolBarFile.Closable = false;
			this.toolBarFile.DockLine = 1;
			this.toolBarFile.Guid = new Guid("27525b1c-e4f7-4c41-ba0c-1ae26198c0f8");
			this.toolBarFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {this.BarItemNew,
				this.BarItemOpen,
				this.BarItemSave,
				this.BarItemClose,
				this.BarItemRunCDMenu,
				this.BarItemStopRunningCDMenu,
				this.BarItemProjectFolder,
				this.BarItemOptions});
			this.toolBarFile.Location = new System.Drawing.Point(2, 24);
			this.toolBarFile.Movable = false;
			this.toolBarFile.Name = "toolBarFile";
			this.toolBarFile.Resizable = false;
			this.toolBarFile.ShowShortcutsInToolTips = true;
			this.toolBarFile.Size = new System.Drawing.Size(674, 32);
			this.toolBarFile.Stretch = true;
			this.toolBarFile.TabIndex = 1;
			this.toolBarFile.Tearable = false;
			this.toolBarFile.Text = "";
			// 
			// BarItemNew
			// 
			this.BarItemNew.Image = (System.Drawing.Image) (resources.GetObject ("BarItemNew.Image"));
			this.BarItemNew.ToolTipText = "Create new CD-Menu";
			// Clicking the button part opens the New dialog with an empty class name; the
			// drop-down part lists the classes.
			this.BarItemNew.Activate += new System.EventHandler(this.NewCDMenu_Activate);
			// 
			// BarItemOpen
			// 
			this.BarItemOpen.Image = (System.Drawing.Image) (resources.GetObject ("BarItemOpen.Image"));
			this.BarItemOpen.ToolTipText = "Open CD-Menu";
			this.BarItemOpen.Activate += new System.EventHandler(this.OpenCDMenu_Activate);
			// Shares the File menu's BeforePopup handler, so the toolbar drop-down also shows the
			// current list of project folders.
			this.BarItemOpen.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.menuItemFile_BeforePopup);
			// 
			// BarItemSave
			// 
			this.BarItemSave.Enabled = false;
			this.BarItemSave.Image = (System.Drawing.Image) (resources.GetObject ("BarItemSave.Image"));
			this.BarItemSave.ToolTipText = "Save";
			this.BarItemSave.Activate += new System.EventHandler(this.SaveCDMenu);
			// 
			// BarItemClose
			// 
			this.BarItemClose.Enabled = false;
			this.BarItemClose.Image = (System.Drawing.Image) (resources.GetObject ("BarItemClose.Image"));
			this.BarItemClose.ToolTipText = "Close CD-Menu";
			this.BarItemClose.Activate += new System.EventHandler(this.CloseCDMenu);
			// 
			// BarItemRunCDMenu
			// 
			this.BarItemRunCDMenu.BeginGroup = true;
			this.BarItemRunCDMenu.Enabled = false;
			this.BarItemRunCDMenu.Image = (System.Drawing.Image) (resources.GetObject ("BarItemRunCDMenu.Image"));
			this.BarItemRunCDMenu.ToolTipText = "Save and Run CD-Menu";
			this.BarItemRunCDMenu.Activate += new System.EventHandler(this.menuItemRunCDMenu_Activate);
			// 
			// BarItemStopRunningCDMenu
			// 
			this.BarItemStopRunningCDMenu.Enabled = false;
			this.BarItemStopRunningCDMenu.Image = (System.Drawing.Image) (resources.GetObject ("BarItemStopRunningCDMenu.Image"));
			this.BarItemStopRunningCDMenu.ToolTipText = "Stop running CD Menu";
			this.BarItemStopRunningCDMenu.Activate += new System.EventHandler(this.BarItemStopCDMenu_Activate);
			// 
			// BarItemProjectFolder
			// 
			this.BarItemProjectFolder.Enabled = false;
			this.BarItemProjectFolder.Image = (System.Drawing.Image) (resources.GetObject ("BarItemProjectFolder.Image"));
			this.BarItemProjectFolder.ToolTipText = "Open CD-Menu folder";
			this.BarItemProjectFolder.Activate += new System.EventHandler(this.menuItemOpenCDMenuFolder_Activate);
			// 
			// BarItemOptions
			// 
			this.BarItemOptions.BeginGroup = true;
			this.BarItemOptions.Image = (System.Drawing.Image) (resources.GetObject ("BarItemOptions.Image"));
			this.BarItemOptions.ToolTipText = "Options";
			this.BarItemOptions.Activate += new System.EventHandler(this.Options_Activate);
			// 
			// MainPanel
			// 
			this.MainPanel.AutoScroll = true;
			// Fills the space left by the docked bars and tab control and becomes the parent of
			// the embedded menu form; AutoScroll lets a menu larger than the panel be scrolled.
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 56);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(412, 282);
			this.MainPanel.TabIndex = 14;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.statusBar1);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 338);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(676, 24);
			this.panelBottom.TabIndex = 15;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 2);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(676, 22);
			this.statusBar1.TabIndex = 16;
			// 
			// tabsTools
			// 
			this.tabsTools.Controls.Add(this.DataManager);
			this.tabsTools.Controls.Add(this.CustomizeManager);
			// Tool tabs and the splitter both dock to the right, the splitter letting the user
			// resize the tabs against MainPanel.
			this.tabsTools.Dock = System.Windows.Forms.DockStyle.Right;
			this.tabsTools.HotTrack = true;
			this.tabsTools.Location = new System.Drawing.Point(412, 56);
			this.tabsTools.Multiline = true;
			this.tabsTools.Name = "tabsTools";
			this.tabsTools.SelectedIndex = 0;
			this.tabsTools.Size = new System.Drawing.Size(264, 282);
			this.tabsTools.TabIndex = 16;
			// 
			// DataManager
			// 
			this.DataManager.Controls.Add(this.lblDBWarning);
			this.DataManager.Location = new System.Drawing.Point(4, 22);
			this.DataManager.Name = "DataManager";
			this.DataManager.Size = new System.Drawing.Size(256, 256);
			this.DataManager.TabIndex = 0;
			this.DataManager.Text = "Data";
			// 
			// lblDBWarning
			// 
			this.lblDBWarning.Location = new System.Drawing.Point(61, 26);
			this.lblDBWarning.Name = "lblDBWarning";
			this.lblDBWarning.Size = new System.Drawing.Size(100, 37);
			this.lblDBWarning.TabIndex = 0;
			this.lblDBWarning.Text = "No database exist in this CD-Menu.";
			this.lblDBWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDBWarning.Visible = false;
			// 
			// CustomizeManager
			// 
			this.CustomizeManager.Controls.Add(this.propertyGrid);
			this.CustomizeManager.Location = new System.Drawing.Point(4, 22);
			this.CustomizeManager.Name = "CustomizeManager";
			this.CustomizeManager.Size = new System.Drawing.Size(256, 268);
			this.CustomizeManager.TabIndex = 1;
			this.CustomizeManager.Text = "Customize";
			this.CustomizeManager.Visible = false;
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(256, 268);
			this.propertyGrid.TabIndex = 2;
			this.propertyGrid.Text = "propertyGrid";
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(409, 56);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 282);
			this.splitter1.TabIndex = 18;
			this.splitter1.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(676, 362);
			// Add order sets the z-order that docked layout works through, which decides which
			// control claims its edge first and places the splitter between MainPanel and
			// tabsTools.
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.tabsTools);
			this.Controls.Add(this.topSandBarDock);
			this.Controls.Add(this.panelBottom);
			this.Icon = (System.Drawing.Icon) (resources.GetObject ("$this.Icon"));
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDI Studio";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			// Closing the main window runs CloseCDMenu, which kills a running Autorun process and
			// disposes the loaded menu.
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.topSandBarDock.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.tabsTools.ResumeLayout(false);
			this.DataManager.ResumeLayout(false);
			this.CustomizeManager.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#endregion
		

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			// Visual styles are enabled before the form and its controls are created.
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Call order matters: Var.MainForm is set first, fPaths before InitializeOptions reads the
		/// options path, options before CreateProjectsFolder and the locale use them, and the
		/// dialogs before any command can show them.
		/// </summary>
		private void InitializeStudio() {
			InitializeVar();
			fPaths = new Paths();
			fPaths.CreateFolders();
			InitializeOptions();
			CreateProjectsFolder();
			optionsDlg = new OptionsDialog ();
			openDialog = new OpenDialog(this);
			about = new About ();
			updateNotifier = new UpdateNotifyer();

			PopulateNewMenu();
			// The handler is attached before the first ChangeLocale so a LocaleChanged raised by
			// that call already relabels the controls.
			localization.LocaleChanged += new SimpleDelegate (this.localeChanged);
			localization.ChangeLocale (options.CultureInfo);	
			
			// Startup uses the silent check; the Update menu command uses CheckNewVersionLoud
			// instead.
			if(options.AutoUpdate)
				this.updateNotifier.CheckNewVersionSilent();
		}
		
		private void InitializeVar() {
			Var.MainForm = this;
		}
		
		/// <summary>
		/// An existing options file is read back with BinaryFormatter; the finally block closes the
		/// stream even when Deserialize or the cast throws, and the exception then reaches the
		/// constructor.
		/// </summary>
		private void InitializeOptions() {
			if(File.Exists(this.Paths.OptionsFile)) {
				Stream stream = File.Open(this.Paths.OptionsFile, FileMode.Open);
				BinaryFormatter formatter = new BinaryFormatter();
				try {
					options =  (Options)formatter.Deserialize(stream);
				}
				finally {
					stream.Close();
				}
			}
			else {
				// With no options file, defaults are set and options.Save() is called.
				options = new Options();
				options.DefaultValues();
				options.Save();
			}
		}

		/// <summary>
		/// Runs once at startup and never clears, so the New lists show the keys cdMenusList had at
		/// that moment.
		/// </summary>
		private void PopulateNewMenu() {
			TD.SandBar.MenuButtonItem subMnu;

			// Each key becomes two separate items with the same caption and handler, one under
			// menuItemNew and one under BarItemNew; NewCDMenu(object, EventArgs) later uses that
			// caption as the class name.
			foreach(string MenuClassName in CDMenuFactory.cdMenusList.Keys) {
				subMnu = new TD.SandBar.MenuButtonItem();
				subMnu.Text = MenuClassName;
				subMnu.Activate += new System.EventHandler(this.NewCDMenu );
				this.menuItemNew.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {subMnu});

				subMnu = new TD.SandBar.MenuButtonItem();
				subMnu.Text = MenuClassName;
				subMnu.Activate += new System.EventHandler(this.NewCDMenu );
				this.BarItemNew.Items.Add(subMnu);
			}

			// Example: keys A and B give menuItemNew the items [New dialog, A, B], and item 1 (A)
			// starts a group to separate the classes from the dialog entry; with no keys the count
			// stays 1 and no group is marked.
			if(this.menuItemNew.Items.Count > 1)
				this.menuItemNew.Items[1].BeginGroup = true;
		}

		/// <summary>
		/// Both Open lists are cleared and rebuilt on every popup, so they always mirror the
		/// subfolders of ProjectsFolder at that moment.
		/// </summary>
		private void PopulateOpenMenu() {
			this.menuItemOpen.Items.Clear();
			this.BarItemOpen.Items.Clear();

			// The localized Open entry goes only into menuItemOpen; the toolbar drop-down lists
			// project folders alone, its button already opening the dialog.
			TD.SandBar.MenuButtonItem subMnu = new TD.SandBar.MenuButtonItem();
			subMnu.Text = localization["Open"] + "...";
			subMnu.ImageIndex = 1;
			subMnu.Activate += new System.EventHandler(this.OpenCDMenu_Activate );
			this.menuItemOpen.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {subMnu});

			// Directory.GetDirectories throws if ProjectsFolder is missing; CreateProjectsFolder
			// creates it at startup. Example: ProjectsFolder C:\Projects with subfolder Demo gives
			// an item "Demo", which OpenCDMenu(object, EventArgs) turns back into
			// C:\Projects\Demo.
			foreach(string fullProjectFolder in Directory.GetDirectories(options.ProjectsFolder)) {
				subMnu = new TD.SandBar.MenuButtonItem();
				subMnu.Text = Path.GetFileName(fullProjectFolder);
				subMnu.Activate += new System.EventHandler(this.OpenCDMenu );
				this.menuItemOpen.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {subMnu});

				subMnu = new TD.SandBar.MenuButtonItem();
				subMnu.Text = Path.GetFileName(fullProjectFolder);
				subMnu.Activate += new System.EventHandler(this.OpenCDMenu );
				this.BarItemOpen.Items.Add(subMnu);
			}
			
			// As in PopulateNewMenu, item 1 starts a group only when at least one project folder
			// was listed.
			if(this.menuItemOpen.Items.Count > 1)
				this.menuItemOpen.Items[1].BeginGroup = true;
		}

		/// <summary>
		/// Shows the current project folder, empty after a close, and enables commands according to
		/// whether a menu is loaded.
		/// </summary>
		private void UpdateStudio() {
			this.statusBar1.Text = CDMenu.ProjectFolder;
			
			// With no menu, every project command including Stop is disabled and the DB warning
			// hidden.
			if(CDMenuFactory.CDMenu == null) {
				this.menuItemRunCDMenu.Enabled = false;
				this.menuItemSave.Enabled = false;
				this.menuItemClose.Enabled = false;
				this.menuItemOpenCDMenuFolder.Enabled= false;
				
				this.BarItemSave.Enabled = false;
				this.BarItemClose.Enabled = false;
				this.BarItemRunCDMenu.Enabled = false;
				this.BarItemStopRunningCDMenu.Enabled = false;
				this.menuItemStopRunningCDMenu.Enabled = false;
				this.BarItemProjectFolder.Enabled = false;
				this.lblDBWarning.Visible = false;
			}
			else {
				// The loaded branch leaves the Stop items as they are, since
				// menuItemRunCDMenu_Activate manages them.
				this.menuItemRunCDMenu.Enabled = true;
				this.menuItemSave.Enabled = true;
				this.menuItemClose.Enabled = true;
				this.menuItemOpenCDMenuFolder.Enabled= true;
				
				this.BarItemSave.Enabled = true;
				this.BarItemClose.Enabled = true;
				this.BarItemRunCDMenu.Enabled = true;
				this.BarItemProjectFolder.Enabled = true;
				// The warning is only ever shown here; the null branch hides it again, and
				// CloseCDMenu reaches that branch before any new menu loads.
				if(CDMenuFactory.CDMenu.DB == null) {
					this.lblDBWarning.Visible = true;
				}
			}
		}
		
		/// <summary>
		/// Asks for a class and project name and, on OK, creates and loads a new project; returns
		/// true only then, and the finally block restores the cursor even when a step throws.
		/// </summary>
		private bool NewCDMenu(string ClassName) {
			try {
				this.Cursor = Cursors.WaitCursor;
				
				NewDialog newDialog = new NewDialog(this);
				// The argument only presets the dialog; on OK the class is read back from the
				// dialog's selection.
				newDialog.CDMenu = ClassName;
	
				if(newDialog.ShowDialog() == DialogResult.OK) {
					// The current project is closed first, so a running Autorun process is killed
					// and the old menu disposed before the shared static state is reused.
					CloseCDMenu();
					// Assumes the dialog returns OK only with an item selected; with no selection
					// SelectedItems[0] throws.
					ClassName = newDialog.listView.SelectedItems[0].Text;
					// Example: ProjectsFolder C:\Projects and project name MyCD give the folder
					// C:\Projects\MyCD, which every CDMenu folder path is then read from.
					CDMenu.ProjectFolder = this.options.ProjectsFolder + '\\' + newDialog.ProjectName;
					// Folders are made before files are written or copied into them.
					// CreateProjectFiles runs while CDMenuFactory.CDMenu is still null, so this
					// first autorun.inf gets no ICON line.
					CreateProjectDirectorys();
					CreateProjectFiles();
					CopyProjectFiles(ClassName);
					CDMenuFactory.CreateCDMenu(CDMenuFactory.GetCDMenu(ClassName));
					// A fresh menu gets a new ActionParameters as its Autorun setting, and a fresh
					// database if it has one.
					CDMenuFactory.CDMenu.Options.Autorun = new CDMenus.ActionParameters();
					if(CDMenuFactory.CDMenu.DB != null) {
						CDMenuFactory.CDMenu.DB.CreateDB();
					}
					InitializeCDMenu();
					// Writes CDMenu.cdi, the file OpenCDMenu reads, so the new project can be
					// reopened straight away.
					SerializeCDMenu();
					UpdateStudio();
				return true;
				}
				return false;
			}
			finally {
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Closes the current project, points ProjectFolder at the chosen one and reads its
		/// CDMenu.cdi before embedding it.
		/// </summary>
		private void OpenCDMenu(string projectFolder) {
			CloseCDMenu();
			CDMenu.ProjectFolder = projectFolder;
			// CDMenuFolder is read only after ProjectFolder is set, so the path it gives is inside
			// the project just chosen.
			CDMenuFactory.OpenCDMenu(CDMenu.CDMenuFolder + "\\CDMenu.cdi", false);
			InitializeCDMenu();
			UpdateStudio();
		}

		/// <summary>
		/// With nothing loaded only the folder is cleared and the UI refreshed, so a second call
		/// does no harm.
		/// </summary>
		private void CloseCDMenu() {
			if(CDMenuFactory.CDMenu != null) {
				// Validate commits a pending edit in the focused control before the menu is
				// disposed.
				this.Validate();
				KillCDMenuProcess();
				// The grid is detached before Dispose so it no longer holds the disposed menu's
				// PropBag.
				propertyGrid.SelectedObject = null;
				CDMenuFactory.CDMenu.Dispose();
				CDMenuFactory.CDMenu = null;
			}
			CDMenu.ProjectFolder = "";
			UpdateStudio();
		}

		/// <summary>
		/// Callers reach this only with a menu loaded, since CDMenuFactory.CDMenu is dereferenced
		/// without a check.
		/// </summary>
		private void SaveCDMenu() {
			this.Validate();
			// CopyProjectFiles overwrites BinFolder\Autorun.exe, the file Run executes, so saving
			// waits until no launched process is still running.
			if(CDMenuProcess == null || ( CDMenuProcess != null && CDMenuProcess.HasExited)) {
				CreateProjectDirectorys();
				CreateProjectFiles();
				// The loaded class name picks which extra libraries are copied.
				CopyProjectFiles(CDMenuFactory.CDMenuName);
				SerializeCDMenu();
				if(CDMenuFactory.CDMenu.DB != null) {
					CDMenuFactory.CDMenu.DB.SaveDB();
				}
			}
			else {
				MessageBox.Show(this, "Please close the running cd-menu before save.", "CD-Menu running", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Closing the main window closes the project, which also kills a running Autorun process.
		/// </summary>
		private void MainForm_Closing (object sender, System.ComponentModel.CancelEventArgs e) {
					CloseCDMenu();
		}

		/// <summary>
		/// Builds one line per running process named Autorun with its handle value and shows the
		/// list in a message box.
		/// </summary>
		private void buttonItem1_Activate (object sender, EventArgs e) {
			string s = "";
			foreach (Process p in Process.GetProcesses()) {
				if(p.ProcessName == "Autorun") {
					s+=p.ProcessName +" : "+ Convert.ToString(p.Handle) +"\n";
				}
			}
			MessageBox.Show(s);
		}

		private void BarItemStopCDMenu_Activate(object sender, EventArgs e) {
			KillCDMenuProcess();
		}

		/// <summary>
		/// The Translator opens modeless, and only if the intro dialog returns OK.
		/// </summary>
		private void menuItemTranslator_Activate(object sender, EventArgs e) {
			IntroForm intro = new IntroForm();
			if(intro.ShowDialog(this) == DialogResult.OK) {
				Translator translator = new Translator();
				translator.Show();
			}
		}
		
		/// <summary>
		/// Relabels the fixed menu and toolbar items from localization keys; the Open submenu entry
		/// is localized in PopulateOpenMenu on each popup instead.
		/// </summary>
		private void localeChanged () {
			this.menuItemFile.Text = localization["File"];
			
			this.menuItemNew.Text = localization["New"];
			this.menuItemNewDialog.Text = localization["New"] + "...";
			this.menuItemOpen.Text = localization["Open"];
			this.menuItemSave.Text = localization["Save"];
			this.menuItemClose.Text = localization["Close"];
			this.menuItemExit.Text = localization["Exit"];
			
			this.menuItemProject.Text = localization["Project"];
			this.menuItemRunCDMenu.Text = localization["Save and Run CD-Menu"];
			this.menuItemOpenCDMenuFolder.Text = localization["Open CD-Menu folder"];
			
			this.menuItemTools.Text = localization["Tools"];
			this.menuItemOptions.Text = localization["Options"] + "...";
			this.menuItemTranslator.Text = localization["Translator"] + "...";
			
			this.menuItemHelpMain.Text = localization["Help"];
			this.menuItemHelp.Text = localization["Help"] + "...";
			this.menuItemAbout.Text = localization["About"] + "...";
			this.menuItemCheckUpdate.Text = localization["Update"] + "...";
			
			this.BarItemNew.ToolTipText = localization["New"];
			this.BarItemOpen.ToolTipText = localization["Open"];
			this.BarItemSave.ToolTipText = localization["Save"];
			this.BarItemClose.ToolTipText = localization["Close"];
			this.BarItemRunCDMenu.ToolTipText = localization["Save and Run CD-Menu"];
			this.BarItemProjectFolder.ToolTipText = localization["Open CD-Menu folder"];
			this.BarItemOptions.ToolTipText = localization["Options"];

			this.lblDBWarning.Text = localization["No database exists in this CD-Menu"];
			this.DataManager.Text = localization["Data"];
			this.CustomizeManager.Text = localization["Customize"];
		}
		
		/// <summary>
		/// The Open dialog is built once in InitializeStudio and reused; the chosen folder is
		/// ProjectsFolder plus the selected item's text, which must exist when OK is returned.
		/// </summary>
		private void OpenCDMenu_Activate(object sender, EventArgs e) {
			try {
				this.Cursor = Cursors.WaitCursor;
				if(openDialog.ShowDialog(this) == DialogResult.OK) {
					string projectFolder = this.options.ProjectsFolder + '\\' + this.openDialog.listView.SelectedItems[0].Text;
					OpenCDMenu(projectFolder);
				}
			}
			finally {
				this.Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// An empty class name leaves the class choice to the dialog.
		/// </summary>
		private void NewCDMenu_Activate(object sender, EventArgs e) {
			NewCDMenu("");
		}

		private void menuItemHelp_Activate(object sender, EventArgs e) {
			// The relative path is resolved against the process's current directory.
			Process.Start("Help\\CDI_Studio_2_User_Guide.chm");
		}
		
		private void menuItemCheckUpdate_Activate(object sender, EventArgs e) {
			this.updateNotifier.CheckNewVersionLoud();
		}

		/// <summary>
		/// The options dialog is reused; on OK only the locale is reapplied from the options here.
		/// </summary>
		private void Options_Activate(object sender, EventArgs e) {
			if(this.optionsDlg.ShowDialog() == DialogResult.OK) {
				localization.ChangeLocale(this.options.CultureInfo);
			}
		}

		/// <summary>
		/// Closes the project, killing any Autorun process, before asking the application to exit.
		/// </summary>
		private void menuItemExit_Activate(object sender, EventArgs e) {
			CloseCDMenu();
			Application.Exit();
		}

		private void menuItemAbout_Activate(object sender, EventArgs e) {
			about.ShowDialog();
		}

		/// <summary>
		/// Attached in InitializeCDMenu to the embedded menu form, so closing that form closes the
		/// project in the studio too.
		/// </summary>
		private void CDMenuForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			CloseCDMenu();
		}

		/// <summary>
		/// Shared by the File menu and the toolbar Open drop-down.
		/// </summary>
		private void menuItemFile_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e) {
			 PopulateOpenMenu();
		}

		private void menuItemRunCDMenu_Activate (object sender, EventArgs e) {
			if(CDMenuFactory.CDMenu != null) {
				// Runs only with a menu loaded and no earlier Autorun process still alive.
				if(CDMenuProcess == null || ( CDMenuProcess != null && CDMenuProcess.HasExited)) {
					// Saving first means the launched Autorun.exe reads the current state of the
					// project.
					SaveCDMenu();
					CDMenuProcess = Process.Start(CDMenu.BinFolder + "\\Autorun.exe");
					this.BarItemStopRunningCDMenu.Enabled = true;
					this.menuItemStopRunningCDMenu.Enabled = true;
					this.BarItemRunCDMenu.Enabled = false;
					this.menuItemRunCDMenu.Enabled = false;
					// Polls HasExited while pumping messages, so the window stays responsive and
					// Stop or Close can end the process, which ends the loop.
					while(!CDMenuProcess.HasExited) {
						System.Windows.Forms.Application.DoEvents();
					}
					this.BarItemStopRunningCDMenu.Enabled = false;
					this.menuItemStopRunningCDMenu.Enabled = false;
					// Run is re-enabled only if a menu is still loaded, since Close during the
					// wait sets CDMenuFactory.CDMenu to null.
					if(CDMenuFactory.CDMenu != null) {
						this.BarItemRunCDMenu.Enabled = true;
						this.menuItemRunCDMenu.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Kills only a process that exists and is still running; the field keeps its reference
		/// afterwards.
		/// </summary>
		private void KillCDMenuProcess() {
			if(CDMenuProcess != null && !this.CDMenuProcess.HasExited) {
				this.CDMenuProcess.Kill();
			}
		}

		/// <summary>
		/// Opens the project folder in the shell only when a menu is loaded and its folder is set.
		/// </summary>
		private void menuItemOpenCDMenuFolder_Activate(object sender, EventArgs e) {
			if(CDMenuFactory.CDMenu != null && CDMenu.ProjectFolder != "")
				Process.Start(CDMenu.ProjectFolder);
		}		

		/// <summary>
		/// Embeds the loaded menu in MainPanel and connects it to the grid, events and Data tab.
		/// </summary>
		private void InitializeCDMenu() {
			CDMenuFactory.CDMenu.IDEMode = true;
			CDMenuFactory.CDMenu.StudioInitialization();
			// A form must stop being top-level before it can be given a parent control.
			CDMenuFactory.CDMenu.TopLevel = false;
			CDMenuFactory.CDMenu.Location = new System.Drawing.Point(10, 10);
			CDMenuFactory.CDMenu.Parent = MainPanel;
			CDMenuFactory.CDMenu.PropertyGrid = this.propertyGrid;
			// These handlers keep the studio in step with the embedded form: resizing repaints
			// MainPanel, closing closes the project.
			CDMenuFactory.CDMenu.SizeChanged +=new EventHandler(CDMenuSizeChanged);
			CDMenuFactory.CDMenu.Closing += new System.ComponentModel.CancelEventHandler(CDMenuForm_Closing);
			// The database is opened before data bindings are set up and the data panel created,
			// and the panel then fills the Data tab.
			if(CDMenuFactory.CDMenu.DB != null) {
				CDMenuFactory.CDMenu.DB.OpenDB();
				CDMenuFactory.CDMenu.InitializeDataBindings();
				CDMenuFactory.CDMenu.DB.CreateDataPanel();
				CDMenuFactory.CDMenu.DB.dataPanel.Parent = this.DataManager;
				CDMenuFactory.CDMenu.DB.dataPanel.Dock = DockStyle.Fill;
			}
			CDMenuFactory.CDMenu.Show();
			// The grid edits the menu's PropBag.
			propertyGrid.SelectedObject = CDMenuFactory.CDMenu.PropBag;
		}
			
		/// <summary>
		/// Each folder is checked in turn and created only when missing, so the method can run on
		/// new and existing projects alike.
		/// </summary>
		private void CreateProjectDirectorys () {
			if(!Directory.Exists(CDMenu.ProjectFolder))
				Directory.CreateDirectory(CDMenu.ProjectFolder);

			if(!Directory.Exists(CDMenu.MyFilesFolder))
				Directory.CreateDirectory(CDMenu.MyFilesFolder);

			if(!Directory.Exists(CDMenu.DataFolder))
				Directory.CreateDirectory(CDMenu.DataFolder);

			if(!Directory.Exists(CDMenu.BinFolder))
				Directory.CreateDirectory(CDMenu.BinFolder);

			if(!Directory.Exists(CDMenu.CDMenuFolder))
				Directory.CreateDirectory(CDMenu.CDMenuFolder);
				
			if(!Directory.Exists(CDMenu.DBFolder))
				Directory.CreateDirectory(CDMenu.DBFolder);
		}

		/// <summary>
		/// Creates ProjectsFolder if missing and gives it a custom folder icon through desktop.ini.
		/// </summary>
		public void CreateProjectsFolder() {
			DirectoryInfo di = new DirectoryInfo(this.options.ProjectsFolder);
			if(!Directory.Exists(this.options.ProjectsFolder))
				di = Directory.CreateDirectory(this.options.ProjectsFolder);

			// Explorer reads desktop.ini only in folders marked System or ReadOnly, so the System
			// flag is added.
			di.Attributes = di.Attributes | FileAttributes.System;

			string desktop = this.options.ProjectsFolder + "\\desktop.ini";
			// desktop.ini is written only once, pointing at CDFolder.ICO in the startup folder;
			// the Hidden flag is added on every call.
			if(!File.Exists(desktop)) {
				StreamWriter sw = File.CreateText(desktop);
				sw.WriteLine("[.ShellClassInfo]");
				sw.WriteLine("IconFile=" + Application.StartupPath + "\\CDFolder.ICO");
				sw.WriteLine("IconIndex=0");
				sw.Close();
			}
			FileInfo fi = new FileInfo(this.options.ProjectsFolder + "\\desktop.ini" );
			fi.Attributes = fi.Attributes | FileAttributes.Hidden;
		}
		
		/// <summary>
		/// The two Read me files are written only when absent, while autorun.inf is recreated on
		/// every new and save.
		/// </summary>
		private void CreateProjectFiles () {
			string fileName = CDMenu.DataFolder + "/Read me.txt";
			if(!File.Exists(fileName)) {
				StreamWriter fileData = File.CreateText(fileName);
				fileData.WriteLine("");
				fileData.WriteLine("***** PLEASE DO NOT MODIFY THE CONTEND OF THIS FOLDER. *****");
				fileData.WriteLine("");
				fileData.WriteLine(" The content of this folder is autogenerated by ");
				fileData.WriteLine("             'CDInterface Studio'.");
				fileData.Close();
			}

			fileName = CDMenu.MyFilesFolder + "/Read me.txt";
			if(!File.Exists(fileName)) {
				StreamWriter fileData = File.CreateText(fileName);
				fileData.WriteLine("");
				fileData.WriteLine("***** PLEASE PLACE ALL YOUR FILES IN THIS FOLDER. *****");
				fileData.WriteLine("");
				fileData.WriteLine(" This folder is autogenerated by 'CDInterface Studio'");
				fileData.WriteLine("             for your personal use.");
				fileData.Close();
			}

			fileName = CDMenu.ProjectFolder + "/autorun.inf";
			StreamWriter sw = File.CreateText(fileName);
			sw.WriteLine("[autorun]");
			// Autorun.exe here is the project-root copy that CopyProjectFiles makes from
			// Autorun32.exe.
			sw.WriteLine("OPEN=Autorun.exe");
			// An ICON line is written only when a loaded menu has an icon; the icon is saved into
			// CDMenuFolder and the path written relative to the project.
			if(CDMenuFactory.CDMenu != null && CDMenuFactory.CDMenu.Options.Icon != null) {
				Stream icon = new FileStream(CDMenu.CDMenuFolder+"\\icon.ico", FileMode.Create);
				CDMenuFactory.CDMenu.Options.Icon.Save(icon);
				icon.Close();
				sw.WriteLine("ICON=" + CDMenu.GetRelativePath(CDMenu.CDMenuFolder)+"\\icon.ico");
			}
			sw.Close();
		}

		/// <summary>
		/// File.Copy throws if a source file is missing beside the executable; each copy overwrites
		/// the destination.
		/// </summary>
		private void CopyProjectFiles(string CDMenuName) {
			foreach(string fileName in ProjectFiles) {
				File.Copy(Path.GetDirectoryName(Application.ExecutablePath) + '\\' + fileName, CDMenu.BinFolder + '\\' + fileName, true);
			}

			// Libraries come from the class's info and are copied only when that list is not null.
			if(CDMenuFactory.GetCDMenuInfo(CDMenuName).Librarys != null)
				foreach(string fileName in CDMenuFactory.GetCDMenuInfo(CDMenuName).Librarys) {
					File.Copy(Path.GetDirectoryName(Application.ExecutablePath) + '\\' + fileName, CDMenu.BinFolder + '\\' + fileName, true);
				}

			// Autorun32.exe is copied to the project root under the name autorun.inf opens.
			File.Copy(Path.GetDirectoryName(Application.ExecutablePath) + "\\Autorun32.exe", CDMenu.ProjectFolder + "\\Autorun.exe", true);

		}

		/// <summary>
		/// Same path OpenCDMenu reads when reopening a project.
		/// </summary>
		private void SerializeCDMenu() {
			CDMenuFactory.SerializeCDMenu(CDMenu.CDMenuFolder + "\\CDMenu.cdi");
		}

		/// <summary>
		/// Repaints MainPanel and gives the embedded menu focus whenever it resizes.
		/// </summary>
		private void CDMenuSizeChanged(object sender, System.EventArgs e) {
			if(CDMenuFactory.CDMenu != null) {
				MainPanel.Refresh();
				this.ActiveControl = CDMenuFactory.CDMenu;
			}
		}

		/// <summary>
		/// The sender must be a MenuButtonItem; for items made by PopulateNewMenu its caption is
		/// the class key from cdMenusList.
		/// </summary>
		private void NewCDMenu(object sender, System.EventArgs e) {
			string className = ((TD.SandBar.MenuButtonItem)sender).Text; 
			NewCDMenu(className);
		}

		/// <summary>
		/// The caption is the project folder name listed by PopulateOpenMenu, joined back onto
		/// ProjectsFolder.
		/// </summary>
		private void OpenCDMenu(object sender, System.EventArgs e) {
			TD.SandBar.MenuButtonItem mnuItem = (TD.SandBar.MenuButtonItem)sender;
			string projectFolder = this.options.ProjectsFolder + '\\' + mnuItem.Text;
			OpenCDMenu(projectFolder);
		}

		private void Select_MenuItemOpen(object sender, System.EventArgs e) {
			PopulateOpenMenu();
		}

		private void CloseCDMenu(object sender, System.EventArgs e) {
			CloseCDMenu();
		}

		private void SaveCDMenu(object sender, System.EventArgs e) {
			SaveCDMenu();
		}
		
		private void debugMenu () {
		}

		/// <summary>
		/// Shows the database debug dialog modally.
		/// </summary>
		private void menuItemDebugDB_Activate(object sender, System.EventArgs e) {
			DebugDB debug = new DebugDB();
			debug.ShowDialog(this);
		}

		/// <summary>
		/// The file dialog's result is not read; the locale is switched to "es" afterwards either
		/// way.
		/// </summary>
		private void buttonItem1_Activate_1(object sender, EventArgs e) {
			this.openFileDialog1.ShowDialog();
			localization.ChangeLocale("es");
		}
	}
}
