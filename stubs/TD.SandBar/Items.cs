// Stand-in for the TD.SandBar library's items: ToolbarItemBase and its kinds, each shown by a
// Windows Forms ToolStripItem. Only the members this project uses.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	public class MenuPopupEventArgs : EventArgs
	{
	}

	/// <summary>
	/// An item on a bar or in a menu. BeginGroup shows a separator before it; a click raises
	/// Activate with the item as sender, except on a menu entry with a submenu, whose click only
	/// opens the submenu.
	/// </summary>
	public class ToolbarItemBase
	{
		private ToolStripItem fItem;
		private ToolStripSeparator fSeparator = new ToolStripSeparator();

		public event EventHandler Activate;

		protected ToolbarItemBase(ToolStripItem item)
		{
			fItem = item;
			fSeparator.Available = false;
			// A split button raises Activate from its button part only; its arrow opens the list.
			ToolStripSplitButton split = item as ToolStripSplitButton;
			if (split != null)
				split.ButtonClick += new EventHandler(Item_Click);
			else
				fItem.Click += new EventHandler(Item_Click);
		}

		internal ToolStripItem Item
		{
			get { return fItem; }
		}

		internal ToolStripSeparator Separator
		{
			get { return fSeparator; }
		}

		private void Item_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = fItem as ToolStripMenuItem;
			if (menuItem != null && menuItem.HasDropDownItems)
				return;
			if (Activate != null)
				Activate(this, e);
		}

		public string Text
		{
			get { return fItem.Text; }
			set { fItem.Text = value; }
		}

		public Image Image
		{
			get { return fItem.Image; }
			set { fItem.Image = value; }
		}

		public bool Enabled
		{
			get { return fItem.Enabled; }
			set { fItem.Enabled = value; }
		}

		public bool BeginGroup
		{
			get { return fSeparator.Available; }
			set { fSeparator.Available = value; }
		}

		public string ToolTipText
		{
			get { return fItem.ToolTipText; }
			set { fItem.ToolTipText = value; }
		}

		public object Tag
		{
			get { return fItem.Tag; }
			set { fItem.Tag = value; }
		}
	}

	/// <summary>
	/// The items of a bar or a menu, kept in step with the ToolStripItems that show them.
	/// </summary>
	public class ToolbarItemCollection : CollectionBase
	{
		private ToolStripItemCollection fShown;

		public ToolbarItemCollection(ToolStripItemCollection shown)
		{
			fShown = shown;
		}

		public ToolbarItemBase this[int index]
		{
			get { return (ToolbarItemBase)InnerList[index]; }
		}

		public void Add(ToolbarItemBase item)
		{
			// A group needs no separator at the top of a list.
			if (InnerList.Count > 0)
				fShown.Add(item.Separator);
			InnerList.Add(item);
			fShown.Add(item.Item);
		}

		public void AddRange(ToolbarItemBase[] items)
		{
			foreach (ToolbarItemBase item in items)
				Add(item);
		}

		protected override void OnClear()
		{
			fShown.Clear();
		}
	}

	/// <summary>
	/// An item with a list of items, which raises BeforePopup before the list shows.
	/// </summary>
	public class MenuItemBase : ToolbarItemBase
	{
		public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

		private ToolbarItemCollection fItems;

		public event BeforePopupEventHandler BeforePopup;

		protected MenuItemBase(ToolStripDropDownItem item) : base(item)
		{
			fItems = new ToolbarItemCollection(item.DropDownItems);
			item.DropDownOpening += new EventHandler(Item_DropDownOpening);
		}

		public ToolbarItemCollection Items
		{
			get { return fItems; }
		}

		private void Item_DropDownOpening(object sender, EventArgs e)
		{
			if (BeforePopup != null)
				BeforePopup(this, new MenuPopupEventArgs());
		}
	}

	/// <summary>
	/// A menu on the menu bar.
	/// </summary>
	public class MenuBarItem : MenuItemBase
	{
		public MenuBarItem() : base(new ToolStripMenuItem())
		{
		}
	}

	/// <summary>
	/// An entry of a menu; it opens a submenu when it has items.
	/// </summary>
	public class MenuButtonItem : MenuItemBase
	{
		private Size fIconSize = new Size(16, 16);
		private int fImageIndex = -1;

		public MenuButtonItem() : base(new ToolStripMenuItem())
		{
		}

		public Size IconSize
		{
			get { return fIconSize; }
			set { fIconSize = value; }
		}

		public int ImageIndex
		{
			get { return fImageIndex; }
			set { fImageIndex = value; }
		}
	}

	/// <summary>
	/// A tool bar button.
	/// </summary>
	public class ButtonItem : ToolbarItemBase
	{
		public ButtonItem() : base(new ToolStripButton())
		{
		}
	}

	/// <summary>
	/// A tool bar button with a list: a click on the button raises Activate, opening the list
	/// raises BeforePopup.
	/// </summary>
	public class DropDownMenuItem : MenuItemBase
	{
		public DropDownMenuItem() : base(new ToolStripSplitButton())
		{
		}
	}
}
