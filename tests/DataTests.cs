using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Divelements.WizardFramework;
using PrivaRia.CDMenus;
using PrivaRia.CDMenus.Components;
using PrivaRia.CDMenus.DB;
using PrivaRia.CDMenus.Forms;
using PrivaRia.CDMenus.TypeEditors;
using PrivaRia.CDMenus.Wizards;

/// <summary>
/// A Simple menu's database and the data panel that edits it, joined as the studio joins them.
/// </summary>
public class DataTests : IDisposable
{
	private CDMenu menu;
	private Form studio;
	private DBNavigation navigation;
	private ListBox list;

	public DataTests()
	{
		Open(typeof(CDSimple), "lbSoftwares");
	}

	/// <summary>
	/// A new project with a menu of the type, its database and its data panel; listName names the
	/// menu's list.
	/// </summary>
	private void Open(Type type, string listName)
	{
		Helpers.NewProject();
		menu = CDMenuFactory.CreateCDMenu(type);
		menu.DB.CreateDB();
		menu.DB.OpenDB();
		menu.InitializeDataBindings();
		menu.DB.CreateDataPanel();
		studio = new Form();
		menu.DB.dataPanel.Parent = studio;
		Helpers.Show(menu);
		Helpers.Show(studio);
		navigation = (DBNavigation)Helpers.Find(menu.DB.dataPanel, "dbNavigation1");
		list = (ListBox)Helpers.Find(menu, listName);
	}

	public void Dispose()
	{
		Helpers.DisposeAll();
	}

	private DataTable Actions
	{
		get { return ((PackageDB)menu.DB).actionsDT; }
	}

	private void SetTitle(string title)
	{
		Control box = Helpers.Find(menu.DB.dataPanel, "txbTitle");
		box.Text = title;
		Helpers.Leave(box);
	}

	private static DataTable Reopen()
	{
		PackageDB db = new PackageDB();
		db.OpenDB();
		return db.actionsDT;
	}

	/// <summary>
	/// Runs the File Addition Wizard from the panel over folder, or, when folder is null, over the
	/// folder two levels above the last run's chosen with its "...", and returns the titles it
	/// added.
	/// </summary>
	private string RunWizard(string folder, bool subFolders, int extensions)
	{
		int before = Actions.Rows.Count;
		Helpers.Answer(typeof(FileAdditionWizard), delegate(Form form)
		{
			if (folder != null)
				Helpers.Find(form, "txbFolder").Text = folder;
			else
			{
				// Browse, and go up from the folder the chooser starts at, the last run's.
				Helpers.Choose(null, 2);
				Helpers.Click(Helpers.Find(form, "btnBrowse"));
			}
			((CheckBox)Helpers.Find(form, "chBSubFolder")).Checked = subFolders;
			((ComboBox)Helpers.Find(form, "cbExtensions")).SelectedIndex = extensions;
			Button next = (Button)Helpers.Field(Helpers.Find(form, "wizard"), "btnNext");
			for (int page = 0; page < 4; page++)
				next.PerformClick();
		});
		Helpers.Click(navigation.WizardCtrl);
		string titles = "";
		for (int i = before; i < Actions.Rows.Count; i++)
			titles += (titles == "" ? "" : " ") + Actions.Rows[i]["software_title"];
		return titles;
	}

	[Fact]
	public void PanelEditsChangeTheTableTheMenuFollowsAndSaveKeepsThem()
	{
		Helpers.Click(navigation.AddCtrl);
		SetTitle("Alpha");
		Helpers.Click(navigation.AddCtrl);
		SetTitle("Beta");
		Helpers.Click(navigation.AddCtrl);
		Assert.Equal(3, list.Items.Count);
		Assert.Equal("Beta", list.GetItemText(list.Items[1]));
		Assert.Equal(2, list.SelectedIndex);

		Helpers.Click(navigation.FirstCtrl);
		Assert.Equal(0, list.SelectedIndex);
		Assert.False(navigation.PreviousCtrl.Enabled);
		Helpers.Click(navigation.NextCtrl);
		Assert.Equal(1, list.SelectedIndex);
		Helpers.Click(navigation.LastCtrl);
		Helpers.Click(navigation.PreviousCtrl);
		Assert.Equal("Beta", Helpers.Find(menu, "lblTitle").Text);

		Helpers.Answer(typeof(ActionEditor), delegate(Form form)
		{
			((ComboBox)Helpers.Find(form, "cbKind")).SelectedItem = "File";
			Helpers.Find(form, "txbPath").Text = "My Files\\beta.sh";
			((Button)Helpers.Find(form, "btnOK")).PerformClick();
		});
		Helpers.Click(Helpers.Find(menu.DB.dataPanel, "btnAction"));

		Helpers.Click(navigation.LastCtrl);
		Helpers.Click(navigation.DeleteCtrl);
		Assert.Equal(2, list.Items.Count);

		string files = CDMenu.MyFilesFolder + "/Setup";
		Directory.CreateDirectory(files);
		File.WriteAllText(files + "/gamma.exe", "");
		Assert.Equal("gamma", RunWizard(files, false, 0));
		Assert.Equal(2, list.SelectedIndex);

		menu.DB.SaveDB();
		DataTable saved = Reopen();
		Assert.Equal(3, saved.Rows.Count);
		DataRow beta = saved.Select("software_title = 'Beta'")[0];
		Assert.Equal("File", beta["parameter1"]);
		Assert.Equal("My Files\\beta.sh", beta["parameter2"]);
		DataRow gamma = saved.Select("software_title = 'gamma'")[0];
		Assert.Equal("File", gamma["parameter1"]);
		Assert.Equal("My Files/Setup/gamma.exe", gamma["parameter2"]);
		Assert.Equal("None", saved.Select("software_title = 'Alpha'")[0]["parameter1"]);
	}

	[Fact]
	public void AnItemSavedInTheSameSessionCanBeEditedDeletedAndSavedAgainUntilNoneIsLeft()
	{
		Helpers.Click(navigation.AddCtrl);
		Helpers.Click(navigation.AddCtrl);
		menu.DB.SaveDB();
		SetTitle("Edited");
		menu.DB.SaveDB();
		Helpers.Click(navigation.FirstCtrl);
		Helpers.Click(navigation.DeleteCtrl);
		menu.DB.SaveDB();

		DataTable saved = Reopen();
		Assert.Equal(1, saved.Rows.Count);
		Assert.Equal("Edited", saved.Rows[0]["software_title"]);

		// With every record deleted, the menu's list and the saved database hold none, and Add
		// starts a new one.
		Helpers.Click(navigation.DeleteCtrl);
		Assert.Empty(list.Items);
		menu.DB.SaveDB();
		Assert.Equal(0, Reopen().Rows.Count);
		Helpers.Click(navigation.AddCtrl);
		menu.DB.SaveDB();
		Assert.Equal(1, Reopen().Rows.Count);
	}

	/// <summary>
	/// After a saved record is deleted, Install in the Simple and the Package Software menu starts
	/// the action of the record selected in the list.
	/// </summary>
	[Fact]
	public void InstallAfterADeleteStartsTheSelectedRecord()
	{
		foreach (Type type in new Type[] {typeof(CDSimple), typeof(CDPackage)})
		{
			if (type == typeof(CDPackage))
				Open(type, "lbPackages");
			foreach (string title in new string[] {"Alpha", "Beta", "Gamma"})
			{
				DataRow row = Actions.NewRow();
				row["software_title"] = title;
				row["parameter1"] = "File";
				row["parameter2"] = "My Files\\" + title + "\\setup.sh";
				Actions.Rows.Add(row);
				Helpers.Script("My Files\\" + title + "\\setup.sh");
			}
			menu.DB.SaveDB();
			Helpers.Click(navigation.FirstCtrl);
			Helpers.Click(navigation.DeleteCtrl);
			list.SelectedIndex = 1;
			Helpers.Click(Helpers.Find(menu, "btnInstall"));
			Assert.True(Helpers.WaitFor(CDMenu.MyFilesFolder + "/Gamma/marker.txt", 30), type.Name);
			Assert.False(File.Exists(CDMenu.MyFilesFolder + "/Beta/marker.txt"));
		}
	}

	[Fact]
	public void TheWizardAddsTheChosenGroupWithOrWithoutSubFolders()
	{
		string folder = CDMenu.MyFilesFolder;
		Directory.CreateDirectory(folder + "/sub");
		foreach (string name in new string[] {"a.exe", "b.msi", "c.pdf", "d.chm", "e.txt", "sub/f.exe", "sub/g.pdf"})
			File.WriteAllText(folder + "/" + name, "");

		Assert.Equal("a b", RunWizard(folder, false, 0));
		Assert.Equal("f a", RunWizard(folder, true, 1));
		Assert.Equal("g c d", RunWizard(folder, true, 2));
		Assert.Equal(5, RunWizard(folder, false, 3).Split(' ').Length);

		// The folder above the project is not taken: the wizard stays on My Files.
		File.WriteAllText(Path.GetDirectoryName(CDMenu.ProjectFolder.Replace('\\', '/')) + "/outside.exe", "");
		Assert.Equal("f a", RunWizard(null, true, 1));
	}
}
