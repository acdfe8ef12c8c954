using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PrivaRia.CDMenus;
using PrivaRia.CDMenus.Forms;

/// <summary>
/// What the tests share: project folders laid out as the studio makes them, clicks, and answers
/// to the dialogs the code under test opens.
/// </summary>
public static class Helpers
{
	public delegate void FormAction(Form form);

	public static string OutputFolder
	{
		get { return AppDomain.CurrentDomain.BaseDirectory; }
	}

	/// <summary>
	/// A new project folder with the studio's sub-folders, set as CDMenu.ProjectFolder. It is in
	/// the home folder, as the studio's projects are, where Mono's folder dialog finds it, and
	/// joined to its parent with a backslash, as the studio joins it.
	/// </summary>
	public static string NewProject()
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "cdmenus-tests/" + Guid.NewGuid().ToString("N")) + "\\Demo";
		CDMenu.ProjectFolder = folder;
		foreach (string sub in new string[] {CDMenu.MyFilesFolder, CDMenu.BinFolder, CDMenu.CDMenuFolder, CDMenu.DBFolder})
			Directory.CreateDirectory(sub);
		return folder;
	}

	/// <summary>
	/// Copies what the studio copies into Data\Bin for a menu type: the player, the library, the
	/// SQLite files and the type's own libraries.
	/// </summary>
	public static void CopyBinaries(string menuType)
	{
		string[] libraries = CDMenuFactory.GetCDMenuInfo(menuType).Librarys;
		foreach (string name in new string[] {"Autorun.exe", "CDMenus.dll", "SQLite3.dll", "sqlite.net.dll"})
			File.Copy(Path.Combine(OutputFolder, name), CDMenu.BinFolder + "/" + name, true);
		if (libraries != null)
			foreach (string name in libraries)
				File.Copy(Path.Combine(OutputFolder, name), CDMenu.BinFolder + "/" + name, true);
	}

	/// <summary>
	/// Writes an executable shell script at a path relative to the project; when it runs it
	/// appends its first argument, or "ran", to marker.txt beside it.
	/// </summary>
	public static string Script(string relativePath)
	{
		string path = Path.Combine(CDMenu.ProjectFolder, relativePath).Replace('\\', '/');
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, "#!/bin/sh\necho ran >> \"$(dirname \"$0\")/marker.txt\"\n");
		Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
		return Path.Combine(Path.GetDirectoryName(path), "marker.txt");
	}

	public static bool WaitFor(string file, int seconds)
	{
		for (int i = 0; i < seconds * 10 && !File.Exists(file); i++)
			System.Threading.Thread.Sleep(100);
		return File.Exists(file);
	}

	/// <summary>
	/// Raises a control's event through its protected On... method, as a user's input does.
	/// </summary>
	public static void Raise(Control control, string method, EventArgs e)
	{
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {e.GetType()}, null).Invoke(control, new object[] {e});
	}

	public static void Key(Control control, Keys key)
	{
		Raise(control, "OnKeyDown", new KeyEventArgs(key));
	}

	/// <summary>
	/// Moves the focus off a control, which validates it.
	/// </summary>
	public static void Leave(Control control)
	{
		Raise(control, "OnValidating", new System.ComponentModel.CancelEventArgs());
		Raise(control, "OnValidated", EventArgs.Empty);
	}

	public static void Click(Control control)
	{
		Raise(control, "OnClick", EventArgs.Empty);
	}

	public static object Field(object owner, string name)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			if (field != null)
				return field.GetValue(owner);
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}

	/// <summary>
	/// The property of a menu's property bag that the row of the name under the category shows, as
	/// a property grid lists and finds it.
	/// </summary>
	public static System.ComponentModel.PropertyDescriptor Property(CDMenu menu, string category, string name)
	{
		PropertyGrid grid = new PropertyGrid();
		grid.SelectedObject = menu.PropBag;
		GridItem root = grid.SelectedGridItem;
		while (root.Parent != null)
			root = root.Parent;
		try
		{
			foreach (GridItem group in root.GridItems)
				if (group.Label == category)
					foreach (GridItem row in group.GridItems)
						if (row.Label == name)
							return row.PropertyDescriptor;
			return null;
		}
		finally
		{
			grid.Dispose();
		}
	}

	public static Control Find(Control parent, string name)
	{
		return parent.Controls.Find(name, true)[0];
	}

	/// <summary>
	/// The dialogs answered, latest first: the code under test leaves them to the finalizer.
	/// </summary>
	private static System.Collections.ArrayList answered = new System.Collections.ArrayList();

	/// <summary>
	/// Runs answer on the first visible form of formType that opens from now on, from the message
	/// loop the form's ShowDialog runs.
	/// </summary>
	public static void Answer(Type formType, FormAction answer)
	{
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (formType.IsInstanceOfType(form) && form.Visible)
				{
					timer.Stop();
					timer.Dispose();
					answered.Insert(0, form);
					answer(form);
					return;
				}
			}
		};
		timer.Start();
	}

	/// <summary>
	/// Answers the next message box: answer gets its text, and the box is closed after it.
	/// </summary>
	public static void AnswerMessage(MessageAction answer)
	{
		Answer(typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic), delegate(Form box)
		{
			answer((string)Field(box, "msgbox_text"));
			box.DialogResult = DialogResult.OK;
		});
	}

	/// <summary>
	/// Answers the next file or folder dialog: types the name into a file dialog's name box, or
	/// goes up by the levels from the folder a folder dialog shows, and clicks Open or OK.
	/// </summary>
	public static void Choose(string fileName, int levelsUp)
	{
		Answer(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), delegate(Form dialog)
		{
			foreach (Control control in dialog.Controls)
			{
				if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
					control.Text = fileName;
				if (control is TreeView)
					for (int i = 0; i < levelsUp; i++)
						((TreeView)control).SelectedNode = ((TreeView)control).SelectedNode.Parent;
			}
			foreach (Control control in dialog.Controls)
				if (control is Button && (control.Text == "Open" || control.Text == "OK"))
					((Button)control).PerformClick();
		});
	}

	public delegate void MessageAction(string text);

	/// <summary>
	/// Closes and disposes a window and the dialogs it owns. Mono's finalizer of an owned dialog
	/// lays out its owner, which fails once the owner is gone, so the dialogs go first.
	/// </summary>
	public static void Dispose(Form form)
	{
		foreach (Form owned in form.OwnedForms)
			Dispose(owned);
		form.Close();
		form.Dispose();
	}

	/// <summary>
	/// Ends a test: disposes every window still open, with its dialogs, and the factory's menu.
	/// </summary>
	public static void DisposeAll()
	{
		System.Collections.ArrayList open = new System.Collections.ArrayList(answered);
		open.AddRange(Application.OpenForms);
		answered.Clear();
		foreach (Form form in open)
			Dispose(form);
		if (CDMenuFactory.CDMenu != null)
			Dispose(CDMenuFactory.CDMenu);
		CDMenuFactory.CDMenu = null;
	}

	/// <summary>
	/// Shows a menu as the player does and lets its bindings and Load run.
	/// </summary>
	public static void Show(Form form)
	{
		form.Show();
		Application.DoEvents();
	}
}
