/*
 * Tests the menu factory and its menu types by building menus, changing them, saving them to the
 * project's CDMenu.cdi and opening them again. Other tests check that property-bag rows drive the
 * menu's controls, how the action editor handles Browse and Cancel, and the window shape of two
 * types. The constructor starts a new project through Helpers.NewProject and Dispose calls
 * Helpers.DisposeAll, so each test gets a fresh project. Modal editors are driven by handing
 * Helpers.Answer the steps to run on the editor form before the call that opens it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Xunit;
using PrivaRia.CDMenus;
using PrivaRia.CDMenus.Forms;
using PrivaRia.CDMenus.TypeEditors;

/// <summary>
/// Menu types made by the factory, their property bags, and saving and opening them.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// Path every test saves to and opens from; it is built only after Helpers.NewProject has run,
	/// from CDMenu.CDMenuFolder.
	/// </summary>
	private string file;

	public MenuTests()
	{
		Helpers.NewProject();
		file = CDMenu.CDMenuFolder + "/CDMenu.cdi";
	}

	public void Dispose()
	{
		Helpers.DisposeAll();
	}

	/// <summary>
	/// Reflection lets one call read actionInstall or actionTask1 from a CDSingle or a
	/// CDProfessional held as a CDMenu; for a type without the named property GetProperty returns
	/// null and the call throws.
	/// </summary>
	private static ActionParameters Action(CDMenu menu, string name)
	{
		return (ActionParameters)menu.GetType().GetProperty(name).GetValue(menu, null);
	}

	[Fact]
	public void EachRegisteredTypeIsCreatedSavedAndOpenedWithItsSettings()
	{
		// Every pass saves to the same file and overwrites what the previous type wrote.
		foreach (string name in new string[] {"Autorun", "Simple", "Single", "Package Software", "Professional"})
		{
			// GetCDMenu turns the display name into a Type, and CreateCDMenu builds a menu of that
			// type.
			CDMenu menu = CDMenuFactory.CreateCDMenu(CDMenuFactory.GetCDMenu(name));
			menu.Options.Autorun[0] = "File";
			menu.Options.Autorun[1] = "Setup\\setup.exe";
			menu.Options.Icon = SystemIcons.Application;
			menu.Text = name + " CD";
			if (menu is CDSingle || menu is CDProfessional)
			{
				Action(menu, "actionInstall")[0] = "File";
				Action(menu, "actionInstall")[1] = "run.exe";
				Action(menu, "actionTask1")[0] = "Folder";
			}
			// SerializeCDMenu is given only a path and writes the factory's current menu, so it
			// must run before menu.Dispose.
			CDMenuFactory.SerializeCDMenu(file);
			menu.Dispose();

			CDMenu opened = CDMenuFactory.OpenCDMenu(file, true);
			Assert.Equal(menu.GetType(), opened.GetType());
			// CDMenuName is read after opening, so it reports the type name stored in the file.
			Assert.Equal(name, CDMenuFactory.CDMenuName);
			Assert.Equal("File", opened.Options.Autorun[0]);
			Assert.Equal("Setup\\setup.exe", opened.Options.Autorun[1]);
			// Icon instances are compared by size, since the opened icon is a different object
			// from SystemIcons.Application.
			Assert.Equal(SystemIcons.Application.Size, opened.Options.Icon.Size);
			// The Autorun type's window is the plain form: its text is no setting.
			if (name != "Autorun")
				Assert.Equal(name + " CD", opened.Text);
			if (opened is CDSingle || opened is CDProfessional)
			{
				Assert.Equal("run.exe", Action(opened, "actionInstall")[1]);
				Assert.Equal("Folder", Action(opened, "actionTask1")[0]);
			}
			opened.Dispose();
		}

		// A file that holds anything but a menu and the values it saves is not opened.
		using (Stream other = File.Create(file))
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(other, new Hashtable());
		// The file holds a serialized Hashtable and no menu, and opening it must fail with
		// SerializationException.
		Assert.Throws<System.Runtime.Serialization.SerializationException>(delegate { CDMenuFactory.OpenCDMenu(file, true); });
	}

	[Fact]
	public void ThePropertyBagChangesTheMenuAndTheChangesSurviveSaveAndOpen()
	{
		CDSingle menu = (CDSingle)CDMenuFactory.CreateCDMenu(typeof(CDSingle));
		Helpers.Show(menu);

		// The ArrayList keeps each category once, in the order the descriptors first show it, so
		// the assertion checks both which groups exist and their order.
		ArrayList categories = new ArrayList();
		foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(menu.PropBag))
			if (!categories.Contains(property.Category))
				categories.Add(property.Category);
		Assert.Equal(new string[] {"Options", "Form", "Gradient Panel", "Label Title", "Label Task 1", "Label Info", "Actions"}, categories.ToArray(typeof(string)));
		// The single menu turns the form's background image off.
		Assert.NotNull(Helpers.Property(menu, "Form", "Background Color"));
		// The Form group keeps its Background Color row, but the single menu has no Background
		// Image row.
		Assert.Null(Helpers.Property(menu, "Form", "Background Image"));

		// Helpers.Property finds a row by its category and display name; setting it through the
		// bag must change the control at once.
		Helpers.Property(menu, "Label Info", "Text").SetValue(menu.PropBag, "Welcome");
		Helpers.Property(menu, "Label Info", "Font Color").SetValue(menu.PropBag, Color.Red);
		Helpers.Property(menu, "Form", "Text").SetValue(menu.PropBag, "My CD");
		Assert.Equal("Welcome", Helpers.Find(menu, "lblInfo").Text);
		Assert.Equal(Color.Red, Helpers.Find(menu, "lblInfo").ForeColor);
		Assert.Equal("My CD", menu.Text);

		PropertyDescriptor run = Helpers.Property(menu, "Actions", "Run");
		// The answer is registered first because EditValue opens the editor and returns only after
		// OK or Cancel.
		Helpers.Answer(typeof(ActionEditor), delegate(Form editor)
		{
			((ComboBox)Helpers.Find(editor, "cbKind")).SelectedItem = "File";
			Helpers.Find(editor, "txbPath").Text = "Setup\\run.sh";
			((Button)Helpers.Find(editor, "btnOK")).PerformClick();
		});
		// EditValue gets a null context and provider and returns the edited value, which SetValue
		// stores back into the bag.
		object edited = ((UITypeEditor)run.GetEditor(typeof(UITypeEditor))).EditValue(null, null, run.GetValue(menu.PropBag));
		run.SetValue(menu.PropBag, edited);
		Assert.Equal("File", menu.actionInstall[0]);
		// The converter shows an action as its kind, a colon and its path.
		Assert.Equal("File: Setup\\run.sh", run.Converter.ConvertToString(run.GetValue(menu.PropBag)));

		CDMenuFactory.SerializeCDMenu(file);
		CDSingle opened = (CDSingle)CDMenuFactory.OpenCDMenu(file, true);
		Assert.Equal("Welcome", Helpers.Find(opened, "lblInfo").Text);
		Assert.Equal(Color.Red, Helpers.Find(opened, "lblInfo").ForeColor);
		Assert.Equal("My CD", opened.Text);
		Assert.Equal("Setup\\run.sh", opened.actionInstall[1]);
		menu.Dispose();
	}

	/// <summary>
	/// Each row the grid shows for a type's templates reaches its own control: every text and
	/// colour row keeps the value set through it, whatever other group has a row of its name.
	/// </summary>
	[Fact]
	public void EveryRowOfTheGridKeepsItsOwnValue()
	{
		// Each pass builds a fresh menu, so rows set for one type cannot carry into the next.
		foreach (string name in new string[] {"Simple", "Package Software", "Single", "Professional"})
		{
			CDMenu menu = CDMenuFactory.CreateCDMenu(CDMenuFactory.GetCDMenu(name));
			Helpers.Show(menu);
			Hashtable values = new Hashtable();
			foreach (PropertySpec spec in menu.PropBag.Properties)
			{
				PropertyDescriptor row = Helpers.Property(menu, spec.Category, spec.Name);
				// Every spec the bag holds must show up as a grid row under its own category and
				// name.
				Assert.True(row != null, name + ": " + spec.Category + ", " + spec.Name);
				// A string row gets its category's name and a colour row gets a red channel equal
				// to the number of rows stored so far; for example the third stored row gets
				// Color.FromArgb(255, 2, 0, 0), so no two colour rows share a value.
				object value = spec.Type == typeof(string) ? (object)spec.Category : Color.FromArgb(255, values.Count, 0, 0);
				if (spec.Type == typeof(string) || spec.Type == typeof(Color))
				{
					row.SetValue(menu.PropBag, value);
					// Only string and colour rows are written and remembered, keyed by their
					// descriptor.
					values[row] = value;
				}
			}
			// Values are read back only after every row has been written, so two rows bound to one
			// control would show the later value on the earlier row.
			foreach (PropertyDescriptor row in values.Keys)
				Assert.Equal(values[row], row.GetValue(menu.PropBag));
			// The Form group's Text row set the window text to its category name, and no later row
			// changed it.
			Assert.Equal("Form", menu.Text);
			menu.Dispose();
		}
	}

	/// <summary>
	/// Browse in the Action editor takes a file inside the project, or the project folder, as its
	/// relative path, and leaves the path as it was for a file outside.
	/// </summary>
	[Fact]
	public void BrowseTakesOnlyAPathInsideTheProject()
	{
		CDMenu menu = CDMenuFactory.CreateCDMenu(typeof(CDAutorun));
		Helpers.Show(menu);
		PropertyDescriptor autorun = Helpers.Property(menu, "Options", "Autorun");
		// The outside file sits in the folder that holds the project folder.
		string outside = Path.GetDirectoryName(CDMenu.ProjectFolder) + "/o.sh";
		File.WriteAllText(outside, "");
		File.WriteAllText(CDMenu.MyFilesFolder + "/in.sh", "");
		string[] paths = new string[3];
		Helpers.Answer(typeof(ActionEditor), delegate(Form editor)
		{
			ComboBox kind = (ComboBox)Helpers.Find(editor, "cbKind");
			kind.SelectedItem = "File";
			// Helpers.Choose sets up the answer for the dialog that Browse opens.
			Helpers.Choose(outside, 0);
			Helpers.Click(Helpers.Find(editor, "btnBrowse"));
			paths[0] = Helpers.Find(editor, "txbPath").Text;
			// The chosen path uses forward slashes, and the expected relative path below keeps
			// them.
			Helpers.Choose(CDMenu.MyFilesFolder.Replace('\\', '/') + "/in.sh", 0);
			Helpers.Click(Helpers.Find(editor, "btnBrowse"));
			paths[1] = Helpers.Find(editor, "txbPath").Text;
			// Switching the kind to Folder makes Browse pick a folder instead of a file.
			kind.SelectedItem = "Folder";
			Helpers.Choose(null, 0);
			Helpers.Click(Helpers.Find(editor, "btnBrowse"));
			paths[2] = Helpers.Find(editor, "txbPath").Text;
			((Button)Helpers.Find(editor, "btnCancel")).PerformClick();
		});
		object value = autorun.GetValue(menu.PropBag);
		((UITypeEditor)autorun.GetEditor(typeof(UITypeEditor))).EditValue(null, null, value);
		// The outside file leaves txbPath at its earlier empty text, and the folder answer also
		// yields an empty path.
		Assert.Equal(new string[] {"", "My Files/in.sh", ""}, paths);
	}

	[Fact]
	public void CancelledActionEditorKeepsTheActionAndTheGridShowsItsKind()
	{
		CDMenu menu = CDMenuFactory.CreateCDMenu(typeof(CDAutorun));
		Helpers.Show(menu);
		PropertyDescriptor autorun = Helpers.Property(menu, "Options", "Autorun");
		Helpers.Answer(typeof(ActionEditor), delegate(Form editor)
		{
			((ComboBox)Helpers.Find(editor, "cbKind")).SelectedItem = "File";
			((Button)Helpers.Find(editor, "btnCancel")).PerformClick();
		});
		// The Cancel answer picks File first, so the test also shows that a choice made before
		// Cancel is dropped.
		object value = autorun.GetValue(menu.PropBag);
		// Cancel returns the very instance that was passed in.
		Assert.Same(value, ((UITypeEditor)autorun.GetEditor(typeof(UITypeEditor))).EditValue(null, null, value));
		// A new menu's autorun action still has the kind None.
		Assert.Equal("None", autorun.Converter.ConvertToString(value));
		// The Info row's converter shows the type name even for a null value.
		Assert.Equal("Autorun", Helpers.Property(menu, "Options", "Info").Converter.ConvertToString(null));
	}

	[Fact]
	public void SingleAndProfessionalAreBorderlessRoundedWindows()
	{
		// Both types are checked on freshly created menus that are never shown.
		foreach (Type type in new Type[] {typeof(CDSingle), typeof(CDProfessional)})
		{
			CDMenu menu = CDMenuFactory.CreateCDMenu(type);
			Assert.Equal(FormBorderStyle.None, menu.FormBorderStyle);
			Graphics g = menu.CreateGraphics();
			// Region.IsVisible needs a Graphics from the form; the corner point (1, 1) is outside
			// the region while the middle of the top edge is inside, which shows that the corners
			// are cut away.
			Assert.False(menu.Region.IsVisible(1, 1, g));
			Assert.True(menu.Region.IsVisible(menu.ClientSize.Width / 2, 1, g));
			g.Dispose();
			menu.Dispose();
		}
	}
}
