// Stand-in for the TD.SandBar library's bars: SandBarManager, ToolBarContainer, MenuBar and
// ToolBar, built on Windows Forms' MenuStrip and ToolStrip. Only the members this project uses;
// layout settings the designer code sets are stored only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	public class SandBarManager : Component
	{
		private Form fOwnerForm;

		public Form OwnerForm
		{
			get { return fOwnerForm; }
			set { fOwnerForm = value; }
		}
	}

	/// <summary>
	/// Docked host of the bars: it stacks them in the order they were added, each as wide as the
	/// container, and takes their height.
	/// </summary>
	public class ToolBarContainer : Panel
	{
		private SandBarManager fManager;
		private Guid fGuid;

		public SandBarManager Manager
		{
			get { return fManager; }
			set { fManager = value; }
		}

		public Guid Guid
		{
			get { return fGuid; }
			set { fGuid = value; }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int top = 0;
			foreach (Control bar in Controls)
			{
				bar.SetBounds(0, top, ClientSize.Width, bar.Height);
				top += bar.Height;
			}
			if (Height != top && top > 0)
				Height = top;
		}
	}

	public class MenuBar : MenuStrip
	{
		private ToolbarItemCollection fItems;
		private Guid fGuid;
		private bool fMovable;
		private Form fOwnerForm;

		public MenuBar()
		{
			Dock = DockStyle.None;
			fItems = new ToolbarItemCollection(base.Items);
		}

		public new ToolbarItemCollection Items
		{
			get { return fItems; }
		}

		public Guid Guid
		{
			get { return fGuid; }
			set { fGuid = value; }
		}

		public bool Movable
		{
			get { return fMovable; }
			set { fMovable = value; }
		}

		public Form OwnerForm
		{
			get { return fOwnerForm; }
			set { fOwnerForm = value; }
		}
	}

	public class ToolBar : ToolStrip
	{
		private ToolbarItemCollection fItems;
		private Guid fGuid;
		private bool fAddRemoveButtonsVisible;
		private bool fClosable;
		private int fDockLine;
		private bool fMovable;
		private bool fResizable;
		private bool fShowShortcutsInToolTips;
		private bool fTearable;

		public ToolBar()
		{
			Dock = DockStyle.None;
			GripStyle = ToolStripGripStyle.Hidden;
			fItems = new ToolbarItemCollection(base.Items);
		}

		public new ToolbarItemCollection Items
		{
			get { return fItems; }
		}

		public Guid Guid
		{
			get { return fGuid; }
			set { fGuid = value; }
		}

		public bool AddRemoveButtonsVisible
		{
			get { return fAddRemoveButtonsVisible; }
			set { fAddRemoveButtonsVisible = value; }
		}

		public bool Closable
		{
			get { return fClosable; }
			set { fClosable = value; }
		}

		public int DockLine
		{
			get { return fDockLine; }
			set { fDockLine = value; }
		}

		public bool Movable
		{
			get { return fMovable; }
			set { fMovable = value; }
		}

		public bool Resizable
		{
			get { return fResizable; }
			set { fResizable = value; }
		}

		public bool ShowShortcutsInToolTips
		{
			get { return fShowShortcutsInToolTips; }
			set { fShowShortcutsInToolTips = value; }
		}

		public bool Tearable
		{
			get { return fTearable; }
			set { fTearable = value; }
		}
	}
}
