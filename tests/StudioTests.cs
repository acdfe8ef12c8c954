using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using PrivaRia.CDMenus;
using PrivaRia.CDMenus.Forms;
using PrivaRia.Studio;
using PrivaRia.Studio.OptionsDlg;
using PrivaRia.Studio.Tools.Translator;
using TD.SandBar;

/// <summary>
/// The studio's window, used through its menus and tool bar as a user does.
/// </summary>
public class StudioTests : IDisposable
{
	private MainForm main;

	public StudioTests()
	{
		string home = Path.Combine(Path.GetTempPath(), "studio-tests/" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(home);
		Environment.SetEnvironmentVariable("HOME", home);
		string options = new Paths().OptionsFile;
		if (File.Exists(options))
			File.Delete(options);
		main = Start();
		// Mono reads the home folder once, so each test gets its own projects folder this way.
		main.options.ProjectsFolder = home + "/Projects";
		main.CreateProjectsFolder();
	}

	public void Dispose()
	{
		Helpers.DisposeAll();
	}

	private static MainForm Start()
	{
		MainForm form = new MainForm();
		Helpers.Show(form);
		return form;
	}

	private ToolbarItemBase Bar(string name)
	{
		return (ToolbarItemBase)Helpers.Field(main, name);
	}

	private static ToolStripItem Shown(ToolbarItemBase item)
	{
		return (ToolStripItem)Helpers.Field(item, "fItem");
	}

	private void Click(string name)
	{
		Shown(Bar(name)).PerformClick();
	}

	private ToolbarItemBase Entry(string menu, string text)
	{
		foreach (ToolbarItemBase item in ((MenuItemBase)Bar(menu)).Items)
			if (item.Text == text)
				return item;
		return null;
	}

	private string Project(string name)
	{
		return main.options.ProjectsFolder + "/" + name;
	}

	/// <summary>
	/// Makes a project through File > New > type, named in the New dialog.
	/// </summary>
	private void New(string type, string name)
	{
		Helpers.Answer(typeof(NewDialog), delegate(Form dialog)
		{
			Helpers.Find(dialog, "txbName").Text = name;
			((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
		});
		Shown(Entry("menuItemNew", type)).PerformClick();
	}

	private PropertyDescriptorFinder Grid
	{
		get { return new PropertyDescriptorFinder(((PropertyGrid)Helpers.Field(main, "propertyGrid")).SelectedObject); }
	}

	[Fact]
	public void StartMakesItsOptionsAndProjectsFolderAndTheNextStartReadsThem()
	{
		Assert.True(File.Exists(main.Paths.OptionsFile));
		Assert.True(Directory.Exists(new Options().ProjectsFolder));
		Assert.Equal("File", Bar("menuItemFile").Text);
		Assert.Equal("Save and Run CD-Menu", Bar("menuItemRunCDMenu").Text);
		foreach (string type in new string[] {"Autorun", "Simple", "Single", "Package Software", "Professional"})
			Assert.NotNull(Entry("menuItemNew", type));

		string folder = main.options.ProjectsFolder + " 2";
		main.options.ProjectsFolder = folder;
		main.options.AutoUpdate = false;
		main.options.Save();
		Helpers.Dispose(main);
		main = Start();
		Assert.Equal(folder, main.options.ProjectsFolder);
		Assert.False(main.options.AutoUpdate);
		Assert.True(Directory.Exists(folder));
	}

	[Fact]
	public void NewMakesAProjectOfEachTypeAndRefusesNoName()
	{
		string refusal = null;
		int preselected = -1;
		bool stayed = false;
		Helpers.Answer(typeof(NewDialog), delegate(Form dialog)
		{
			ListView types = ((NewDialog)dialog).listView;
			preselected = types.SelectedItems.Count;
			Helpers.AnswerMessage(delegate(string text) { refusal = text; });
			types.FindItemWithText("Simple").Selected = true;
			((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
			stayed = dialog.Visible;
			Helpers.Find(dialog, "txbName").Text = "Simple";
			((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
		});
		((ToolStripSplitButton)Shown(Bar("BarItemNew"))).PerformButtonClick();
		Assert.Equal(0, preselected);
		Assert.Equal("Please enter a project name.", refusal);
		Assert.True(stayed);

		foreach (string type in new string[] {"Simple", "Autorun", "Single", "Package Software", "Professional"})
		{
			if (type != "Simple")
				New(type, type);
			string project = Project(type);
			foreach (string file in new string[] {"Autorun.exe", "autorun.inf", "Data/Read me.txt", "My Files/Read me.txt", "Data/CDMenu/CDMenu.cdi", "Data/Bin/Autorun.exe", "Data/Bin/CDMenus.dll", "Data/Bin/SQLite3.dll", "Data/Bin/sqlite.net.dll"})
				Assert.True(File.Exists(project + "/" + file), type + ": " + file);
			string[] libraries = CDMenuFactory.GetCDMenuInfo(type).Librarys;
			if (libraries != null)
				Assert.True(File.Exists(project + "/Data/Bin/" + libraries[0]));

			CDMenu menu = CDMenuFactory.CDMenu;
			Assert.Equal(type, CDMenuFactory.CDMenuName);
			Assert.Same(Helpers.Field(main, "MainPanel"), menu.Parent);
			Assert.Same(menu.PropBag, ((PropertyGrid)Helpers.Field(main, "propertyGrid")).SelectedObject);
			bool hasData = type == "Simple" || type == "Package Software";
			Assert.Equal(hasData, menu.DB != null && menu.DB.dataPanel.Parent == Helpers.Field(main, "DataManager"));
			Assert.Equal(!hasData, ((Label)Helpers.Field(main, "lblDBWarning")).Visible);
		}
	}

	[Fact]
	public void OpenBringsBackASavedProjectThroughTheDialogAndTheList()
	{
		New("Single", "First");
		CDMenuFactory.CDMenu.Text = "First CD";
		Click("menuItemSave");
		New("Professional", "Second");

		int listed = 0;
		Helpers.Answer(typeof(OpenDialog), delegate(Form dialog)
		{
			ListView projects = ((OpenDialog)dialog).listView;
			listed = projects.Items.Count;
			projects.FindItemWithText("First").Selected = true;
			((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
		});
		((ToolStripSplitButton)Shown(Bar("BarItemOpen"))).PerformButtonClick();
		Assert.Equal(2, listed);
		Assert.Equal("Single", CDMenuFactory.CDMenuName);
		Assert.Equal("First CD", CDMenuFactory.CDMenu.Text);

		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).ShowDropDown();
		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).HideDropDown();
		Assert.Equal(3, ((MenuItemBase)Bar("menuItemOpen")).Items.Count);
		Shown(Entry("menuItemOpen", "Second")).PerformClick();
		Assert.Equal("Professional", CDMenuFactory.CDMenuName);
	}

	[Fact]
	public void EditsShowInThePreviewAndSaveKeepsThem()
	{
		New("Simple", "Edits");
		CDMenu menu = CDMenuFactory.CDMenu;
		Grid.Find("Button Install", "Text").SetValue(menu.PropBag, "Setup");
		Grid.Find("Options", "CD Icon").SetValue(menu.PropBag, SystemIcons.Application);
		Assert.Equal("Setup", Helpers.Find(menu, "btnInstall").Text);

		Control panel = menu.DB.dataPanel;
		Helpers.Click(((PrivaRia.CDMenus.Components.DBNavigation)Helpers.Find(panel, "dbNavigation1")).AddCtrl);
		Helpers.Find(panel, "txbTitle").Text = "Reader";
		Helpers.Leave(Helpers.Find(panel, "txbTitle"));
		Assert.Equal("Reader", ((ListBox)Helpers.Find(menu, "lbSoftwares")).Text);
		Click("BarItemSave");
		Assert.Contains("ICON=Data\\CDMenu\\icon.ico", File.ReadAllText(Project("Edits") + "/autorun.inf"));

		Click("menuItemClose");
		Assert.Null(CDMenuFactory.CDMenu);
		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).ShowDropDown();
		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).HideDropDown();
		Shown(Entry("menuItemOpen", "Edits")).PerformClick();
		menu = CDMenuFactory.CDMenu;
		Assert.Equal("Setup", Helpers.Find(menu, "btnInstall").Text);
		Assert.NotNull(menu.Options.Icon);
		Assert.Equal("Reader", ((ListBox)Helpers.Find(menu, "lbSoftwares")).Text);
	}

	[Fact]
	public void SaveAndRunStartsThePlayerAndStopOrCloseEndsIt()
	{
		New("Simple", "Run");
		Process player = null;
		foreach (string stop in new string[] {"BarItemStopRunningCDMenu", "menuItemClose"})
		{
			bool running = false;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				player = (Process)Helpers.Field(main, "CDMenuProcess");
				if (player == null || !Bar("menuItemStopRunningCDMenu").Enabled)
					return;
				timer.Stop();
				System.Threading.Thread.Sleep(3000);
				running = !player.HasExited;
				Click(stop);
			};
			timer.Start();
			Click("menuItemRunCDMenu");
			Assert.True(running);
			Assert.True(player.HasExited);
			Assert.False(Bar("menuItemStopRunningCDMenu").Enabled);
		}
		Assert.Null(CDMenuFactory.CDMenu);
		Assert.False(Bar("menuItemRunCDMenu").Enabled);
	}

	[Fact]
	public void OptionsSaveANewProjectsFolderAndLanguageAndRelabelTheMenus()
	{
		string german = main.Paths.LanguageFolder + "/de.txt";
		File.WriteAllText(german, "File=Datei\n");
		try
		{
			string folder = main.options.ProjectsFolder + " elsewhere";
			string refusal = null;
			bool stayed = false;
			Helpers.Answer(typeof(OptionsDialog), delegate(Form dialog)
			{
				Helpers.Find(dialog, "txbProjectsFolder").Text = "";
				Helpers.AnswerMessage(delegate(string text) { refusal = text; });
				((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
				stayed = dialog.Visible;
				Helpers.Find(dialog, "txbProjectsFolder").Text = folder;
				ComboBox languages = (ComboBox)Helpers.Find(dialog, "cbLanguage");
				languages.SelectedIndex = languages.FindStringExact("German");
				((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
			});
			Click("menuItemOptions");
			Assert.Equal("The projects folder can not be empty.", refusal);
			Assert.True(stayed);
			Assert.Equal("Datei", Bar("menuItemFile").Text);
			Assert.Equal("Project", Bar("menuItemProject").Text);
			Assert.True(Directory.Exists(folder));

			Helpers.Dispose(main);
			main = Start();
			Assert.Equal(folder, main.options.ProjectsFolder);
			Assert.Equal("Datei", Bar("menuItemFile").Text);
		}
		finally
		{
			File.Delete(german);
		}
	}

	[Fact]
	public void TheTranslatorMakesALanguageThatOptionsOffers()
	{
		string italian = main.Paths.LanguageFolder + "/it.txt";
		try
		{
			Helpers.Answer(typeof(IntroForm), delegate(Form intro) { ((Button)Helpers.Find(intro, "btnOK")).PerformClick(); });
			Click("menuItemTranslator");
			Translator translator = null;
			foreach (Form form in Application.OpenForms)
				if (form is Translator)
					translator = (Translator)form;
			ComboBox languages = (ComboBox)Helpers.Find(translator, "cbLanguage");
			languages.SelectedIndex = languages.FindStringExact("Italian");
			ListView texts = (ListView)Helpers.Find(translator, "lvTexts");
			texts.FindItemWithText("File").Selected = true;
			Helpers.Find(translator, "txbTranslation").Text = "Archivio";
			((Button)Helpers.Find(translator, "btnSave")).PerformClick();
			translator.Close();
			Assert.True(File.Exists(italian));

			Helpers.Answer(typeof(OptionsDialog), delegate(Form dialog)
			{
				ComboBox offered = (ComboBox)Helpers.Find(dialog, "cbLanguage");
				offered.SelectedIndex = offered.FindStringExact("Italian");
				((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
			});
			Click("menuItemOptions");
			Assert.Equal("Archivio", Bar("menuItemFile").Text);
			Assert.Equal("Tools", Bar("menuItemTools").Text);
		}
		finally
		{
			File.Delete(italian);
		}
	}

	[Fact]
	public void AboutShowsTheVersionAndUpdateReportsWhatItFound()
	{
		string version = null;
		Helpers.Answer(typeof(About), delegate(Form about)
		{
			version = Helpers.Find(about, "lblVersion").Text;
			about.Close();
		});
		Click("menuItemAbout");
		Assert.Equal("Version 2.0.0.0", version);

		string report = null;
		Helpers.AnswerMessage(delegate(string text) { report = text; });
		Click("menuItemCheckUpdate");
		Assert.Equal("The update information could not be read.", report);
	}
}

/// <summary>
/// Finds a property of the object the studio's grid shows by its category and name.
/// </summary>
public class PropertyDescriptorFinder
{
	private object fShown;

	public PropertyDescriptorFinder(object shown)
	{
		fShown = shown;
	}

	public System.ComponentModel.PropertyDescriptor Find(string category, string name)
	{
		foreach (System.ComponentModel.PropertyDescriptor property in System.ComponentModel.TypeDescriptor.GetProperties(fShown))
			if (property.Category == category && property.Name == name)
				return property;
		return null;
	}
}
