/*
 * Drives the studio's MainForm through its menus, tool bar and dialogs as a user would. The tests
 * cover creating, opening, editing, saving, running and closing projects, the options and
 * language, the translator, About, the update check, sending translations and the help file. The
 * constructor writes an options file with a fresh projects folder and the update check off before
 * MainForm is built, so the form starts with them. Tool bar items are private fields of MainForm
 * read through Helpers.Field, and a click goes to the ToolStripItem each one holds in its fItem
 * field. Dialogs and message boxes are answered by handing callbacks to Helpers.Answer and
 * Helpers.AnswerMessage before the click that opens them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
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
	/// <summary>
	/// Tests that restart the studio replace this field, and the helpers below always read the
	/// current window from it.
	/// </summary>
	private MainForm main;

	/// <summary>
	/// Starts the studio with options of the test's own: a new projects folder, and no update
	/// check at start.
	/// </summary>
	public StudioTests()
	{
		Options options = new Options();
		// A new GUID-named folder per test keeps each test's projects apart from the others.
		options.ProjectsFolder = Path.Combine(Path.GetTempPath(), "studio-tests/" + Guid.NewGuid().ToString("N"));
		options.AutoUpdate = false;
		// The folders are made before File.Open, which cannot create a missing folder.
		new Paths().CreateFolders();
		Stream file = File.Open(new Paths().OptionsFile, FileMode.Create);
		new BinaryFormatter().Serialize(file, options);
		// The stream is closed before Start so the options file is complete when MainForm reads
		// it.
		file.Close();
		main = Start();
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
		// Returns MainForm's private field of that name.
		return (ToolbarItemBase)Helpers.Field(main, name);
	}

	private static ToolStripItem Shown(ToolbarItemBase item)
	{
		// The ToolStripItem that is actually shown and can be clicked.
		return (ToolStripItem)Helpers.Field(item, "fItem");
	}

	private void Click(string name)
	{
		Shown(Bar(name)).PerformClick();
	}

	/// <summary>
	/// Searches only the direct entries of the named menu and returns the first whose Text matches,
	/// or null if none does.
	/// </summary>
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
		// Fills in the name and clicks OK while the dialog is open, so the type's entry click
		// below returns with the project made.
		Helpers.Answer(typeof(NewDialog), delegate(Form dialog)
		{
			Helpers.Find(dialog, "txbName").Text = name;
			((Button)Helpers.Find(dialog, "btnOK")).PerformClick();
		});
		Shown(Entry("menuItemNew", type)).PerformClick();
	}

	/// <summary>
	/// Tools > Translator, past its introduction; returns the translator's window.
	/// </summary>
	private Translator OpenTranslator()
	{
		// The click returns nothing, so the translator window is found among the open forms; null
		// if it did not open.
		Helpers.Answer(typeof(IntroForm), delegate(Form intro) { ((Button)Helpers.Find(intro, "btnOK")).PerformClick(); });
		Click("menuItemTranslator");
		foreach (Form form in Application.OpenForms)
			if (form is Translator)
				return (Translator)form;
		return null;
	}

	/// <summary>
	/// Opens the translator on language and types translation for the text "File".
	/// </summary>
	private Translator Translate(string language, string translation)
	{
		Translator translator = OpenTranslator();
		ComboBox languages = (ComboBox)Helpers.Find(translator, "cbLanguage");
		// FindStringExact returns -1 for a missing language, which leaves nothing selected.
		languages.SelectedIndex = languages.FindStringExact(language);
		((ListView)Helpers.Find(translator, "lvTexts")).FindItemWithText("File").Selected = true;
		Helpers.Find(translator, "txbTranslation").Text = translation;
		return translator;
	}

	[Fact]
	public void StartMakesItsOptionsAndProjectsFolderAndTheNextStartReadsThem()
	{
		// The window is closed and the options file deleted so that the next start behaves like a
		// first start.
		Helpers.Dispose(main);
		File.Delete(new Paths().OptionsFile);
		string report = null;
		Helpers.AnswerMessage(delegate(string text) { report = text; });
		main = Start();
		// By default the studio looks for a new version at start, and the stand-in has one.
		Assert.Equal("A new version, 2.1.0, is available.", report);
		Assert.True(File.Exists(main.Paths.OptionsFile));
		// new Options() gives the default projects folder, which the start must have made.
		Assert.True(Directory.Exists(new Options().ProjectsFolder));
		Assert.Equal("File", Bar("menuItemFile").Text);
		Assert.Equal("Save and Run CD-Menu", Bar("menuItemRunCDMenu").Text);
		foreach (string type in new string[] {"Autorun", "Simple", "Single", "Package Software", "Professional"})
			Assert.NotNull(Entry("menuItemNew", type));

		// A changed folder and update setting are saved, then a restart must read both and create
		// the folder.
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
			// Counts the list's selected types when the dialog opens; the test expects none.
			preselected = types.SelectedItems.Count;
			Helpers.AnswerMessage(delegate(string text) { refusal = text; });
			// OK with a type chosen but no name must show the refusal and leave the dialog open;
			// the second OK then makes the project.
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

		// Simple was already made through the tool bar above, so only the other types go through
		// New.
		foreach (string type in new string[] {"Simple", "Autorun", "Single", "Package Software", "Professional"})
		{
			if (type != "Simple")
				New(type, type);
			string project = Project(type);
			// Files every project gets, whatever its type.
			foreach (string file in new string[] {"Autorun.exe", "autorun.inf", "Data/Read me.txt", "My Files/Read me.txt", "Data/CDMenu/CDMenu.cdi", "Data/Bin/Autorun.exe", "Data/Bin/CDMenus.dll", "Data/Bin/SQLite3.dll", "Data/Bin/sqlite.net.dll"})
				Assert.True(File.Exists(project + "/" + file), type + ": " + file);
			// A null Librarys means the type needs no extra library; otherwise only the first one
			// is checked.
			string[] libraries = CDMenuFactory.GetCDMenuInfo(type).Librarys;
			if (libraries != null)
				Assert.True(File.Exists(project + "/Data/Bin/" + libraries[0]));

			// The new project becomes the factory's current menu, placed in MainPanel with its bag
			// shown in the property grid.
			CDMenu menu = CDMenuFactory.CDMenu;
			Assert.Equal(type, CDMenuFactory.CDMenuName);
			Assert.Same(Helpers.Field(main, "MainPanel"), menu.Parent);
			Assert.Same(menu.PropBag, ((PropertyGrid)Helpers.Field(main, "propertyGrid")).SelectedObject);
			// Only Simple and Package Software have a database; the others show the database
			// warning instead of a data panel.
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
		// Both saved projects are listed in the Open dialog.
		Assert.Equal(2, listed);
		Assert.Equal("Single", CDMenuFactory.CDMenuName);
		Assert.Equal("First CD", CDMenuFactory.CDMenu.Text);

		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).ShowDropDown();
		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).HideDropDown();
		// Opening and closing the File menu's drop-down fills the Open submenu, which then has
		// three entries, one of them Second.
		Assert.Equal(3, ((MenuItemBase)Bar("menuItemOpen")).Items.Count);
		Shown(Entry("menuItemOpen", "Second")).PerformClick();
		Assert.Equal("Professional", CDMenuFactory.CDMenuName);
	}

	[Fact]
	public void EditsShowInThePreviewAndSaveKeepsThem()
	{
		New("Simple", "Edits");
		CDMenu menu = CDMenuFactory.CDMenu;
		Helpers.Property(menu, "Button Install", "Text").SetValue(menu.PropBag, "Setup");
		Helpers.Property(menu, "Options", "CD Icon").SetValue(menu.PropBag, SystemIcons.Application);
		Assert.Equal("Setup", Helpers.Find(menu, "btnInstall").Text);
		// The install button's text changes the preview only, not the window title.
		Assert.NotEqual("Setup", menu.Text);

		Control panel = menu.DB.dataPanel;
		// AddCtrl adds a record, and the typed title reaches it when the text box loses focus.
		Helpers.Click(((PrivaRia.CDMenus.Components.DBNavigation)Helpers.Find(panel, "dbNavigation1")).AddCtrl);
		Helpers.Find(panel, "txbTitle").Text = "Reader";
		Helpers.Leave(Helpers.Find(panel, "txbTitle"));
		Assert.Equal("Reader", ((ListBox)Helpers.Find(menu, "lbSoftwares")).Text);
		Click("BarItemSave");
		// Saving with an icon set writes an ICON line pointing at icon.ico into autorun.inf.
		Assert.Contains("ICON=Data\\CDMenu\\icon.ico", File.ReadAllText(Project("Edits") + "/autorun.inf"));

		Click("menuItemClose");
		// Close leaves the factory with no current menu.
		Assert.Null(CDMenuFactory.CDMenu);
		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).ShowDropDown();
		((ToolStripDropDownItem)Shown(Bar("menuItemFile"))).HideDropDown();
		Shown(Entry("menuItemOpen", "Edits")).PerformClick();
		menu = CDMenuFactory.CDMenu;
		Assert.Equal("Setup", Helpers.Find(menu, "btnInstall").Text);
		Assert.Equal("Setup", Helpers.Property(menu, "Button Install", "Text").GetValue(menu.PropBag));
		Assert.NotNull(menu.Options.Icon);
		Assert.Equal("Reader", ((ListBox)Helpers.Find(menu, "lbSoftwares")).Text);
	}

	/// <summary>
	/// In the Data tab, what the user types reaches the row when Enter ends it, when the user
	/// moves to another record, and at File > Save, as do the Info editor's text and an action
	/// chosen with "..."; the preview and the panel show them, and Escape puts the title back.
	/// </summary>
	[Fact]
	public void DataTabEditsReachThePreviewAndTheSavedDatabase()
	{
		New("Simple", "Typed");
		CDMenu menu = CDMenuFactory.CDMenu;
		Control panel = menu.DB.dataPanel;
		PrivaRia.CDMenus.Components.DBNavigation navigation = (PrivaRia.CDMenus.Components.DBNavigation)Helpers.Find(panel, "dbNavigation1");
		Control title = Helpers.Find(panel, "txbTitle");
		Helpers.Click(navigation.AddCtrl);
		// Two records are added, then the first is selected.
		Helpers.Click(navigation.AddCtrl);
		Helpers.Click(navigation.FirstCtrl);
		title.Text = "First Typed";
		Helpers.Key(title, Keys.Enter);
		Assert.Equal("First Typed", Helpers.Find(menu, "lblTitle").Text);
		// Moves to the second record, which the editors below change.
		Helpers.Click(navigation.NextCtrl);

		Helpers.Answer(typeof(PrivaRia.CDMenus.TypeEditors.TextEditor), delegate(Form editor)
		{
			((PrivaRia.CDMenus.TypeEditors.TextEditor)editor).TxtBox.Text = "Info From Editor";
			((Button)Helpers.Find(editor, "btnOK")).PerformClick();
		});
		// The Info button opens the TextEditor answered above; its text reaches the preview.
		Helpers.Click(Helpers.Find(panel, "btnInfo"));
		Assert.Equal("Info From Editor", Helpers.Find(menu, "lblinfo").Text);
		Helpers.Answer(typeof(PrivaRia.CDMenus.TypeEditors.ActionEditor), delegate(Form editor)
		{
			((ComboBox)Helpers.Find(editor, "cbKind")).SelectedItem = "Folder";
			((Button)Helpers.Find(editor, "btnOK")).PerformClick();
		});
		// The action chosen with the editor shows its kind in the panel.
		Helpers.Click(Helpers.Find(panel, "btnAction"));
		Assert.Equal("Folder", Helpers.Find(panel, "lblAction").Text);
		title.Text = "Escaped";
		Helpers.Key(title, Keys.Escape);
		// Escape brings back the record's stored title, which for the second added record is still
		// its default "title".
		Assert.Equal("title", title.Text);
		title.Text = "Moved Typed";
		Helpers.Click(navigation.FirstCtrl);
		Helpers.Click(navigation.NextCtrl);
		// Moving to another record and back keeps what was typed before the move.
		Assert.Equal("Moved Typed", title.Text);
		title.Text = "Saved Typed";
		// The last typed title is not ended by Enter or a move; File > Save must still store it.
		Click("menuItemSave");

		// A new PackageDB reads the project's database as it was saved.
		PrivaRia.CDMenus.DB.PackageDB saved = new PrivaRia.CDMenus.DB.PackageDB();
		saved.OpenDB();
		string rows = "";
		foreach (System.Data.DataRow row in saved.actionsDT.Rows)
			rows += row["id"] + "|" + row["software_title"] + "|" + row["info"] + "|" + row["parameter1"] + "\n";
		// The first record has only its title; the second has the title, the Info text and the
		// Folder kind.
		Assert.Equal("1|First Typed||None\n2|Saved Typed|Info From Editor|Folder\n", rows);
	}

	[Fact]
	public void SaveAndRunStartsThePlayerAndStopOrCloseEndsIt()
	{
		New("Simple", "Run");
		Process player = null;
		// The player is stopped first by the tool bar's Stop, then by File > Close.
		foreach (string stop in new string[] {"BarItemStopRunningCDMenu", "menuItemClose"})
		{
			bool running = false;
			// The run click does not return while the player runs, so the checks happen in a Tick
			// handler. It waits until MainForm holds the process and Stop is enabled, gives the
			// player three seconds, records whether it is still running, then clicks the stop
			// item.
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
		// After Close there is no current menu and Run is disabled.
		Assert.Null(CDMenuFactory.CDMenu);
		Assert.False(Bar("menuItemRunCDMenu").Enabled);
	}

	[Fact]
	public void OptionsSaveANewProjectsFolderAndLanguageAndRelabelTheMenus()
	{
		string german = main.Paths.LanguageFolder + "/de.txt";
		// The language file translates only the text "File".
		File.WriteAllText(german, "File=Datei\n");
		try
		{
			string folder = main.options.ProjectsFolder + " elsewhere";
			string refusal = null;
			bool stayed = false;
			Helpers.Answer(typeof(OptionsDialog), delegate(Form dialog)
			{
				// An empty projects folder is refused and the dialog stays open; the second OK
				// then saves the folder and German.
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
			// A text missing from the language file keeps its English label.
			Assert.Equal("Project", Bar("menuItemProject").Text);
			Assert.True(Directory.Exists(folder));

			Helpers.Dispose(main);
			// After a restart the saved folder and language are still in force.
			main = Start();
			Assert.Equal(folder, main.options.ProjectsFolder);
			Assert.Equal("Datei", Bar("menuItemFile").Text);
		}
		finally
		{
			// The language file is removed even when an assertion fails, so it is not offered to
			// other tests.
			File.Delete(german);
		}
	}

	[Fact]
	public void TheTranslatorMakesALanguageThatOptionsOffers()
	{
		string italian = main.Paths.LanguageFolder + "/it.txt";
		try
		{
			Translator translator = Translate("Italian", "Archivio");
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
			// Tools has no Italian text and stays in English.
			Assert.Equal("Tools", Bar("menuItemTools").Text);
		}
		finally
		{
			File.Delete(italian);
		}
	}

	/// <summary>
	/// Each language the translator lists has a file of its own: what is saved for one entry
	/// shows under no other.
	/// </summary>
	[Fact]
	public void EachLanguageTheTranslatorListsHasItsOwnFile()
	{
		// The language files present at the start; only files added after it are deleted in the
		// finally block.
		string[] shipped = Directory.GetFiles(main.Paths.LanguageFolder);
		try
		{
			Translator translator = OpenTranslator();
			ComboBox languages = (ComboBox)Helpers.Find(translator, "cbLanguage");
			ListView texts = (ListView)Helpers.Find(translator, "lvTexts");
			// Each listed language must show an empty translation for "File" before its own is
			// saved, so two entries sharing one file would show the earlier entry's text.
			for (int i = 0; i < languages.Items.Count; i++)
			{
				languages.SelectedIndex = i;
				ListViewItem file = texts.FindItemWithText("File");
				Assert.True(file.SubItems[1].Text == "", languages.Text + " shows " + file.SubItems[1].Text);
				file.Selected = true;
				Helpers.Find(translator, "txbTranslation").Text = languages.Text;
				((Button)Helpers.Find(translator, "btnSave")).PerformClick();
			}
			translator.Close();
		}
		finally
		{
			foreach (string file in Directory.GetFiles(main.Paths.LanguageFolder))
				if (Array.IndexOf(shipped, file) < 0)
					File.Delete(file);
		}
	}

	[Fact]
	public void AboutShowsTheVersion()
	{
		string version = null;
		Helpers.Answer(typeof(About), delegate(Form about)
		{
			version = Helpers.Find(about, "lblVersion").Text;
			about.Close();
		});
		Click("menuItemAbout");
		Assert.Equal("Version 2.0.0.0", version);
	}

	/// <summary>
	/// Help > Update with the stand-in's PAD file, then with PadUrl set in the studio's config to
	/// a PAD file of the studio's own version, and to none.
	/// </summary>
	[Fact]
	public void UpdateReportsANewerVersionUpToDateOrAnUnreadableFile()
	{
		// The studio reads its config from the file beside its assembly, and the shipped text is
		// written back in the finally block.
		string config = typeof(MainForm).Assembly.Location + ".config";
		string shipped = File.ReadAllText(config);
		string pad = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
		// A copy of the PAD file with the newer version replaced by the studio's own, which should
		// report up to date.
		File.WriteAllText(pad, File.ReadAllText(Helpers.OutputFolder + "../stubs/update/pad.xml").Replace("2.1.0", "2.0.0.0"));
		string[] reports = new string[3];
		try
		{
			for (int i = 0; i < 3; i++)
			{
				// The first pass uses the shipped config, the second points it at the local copy,
				// and the third at a file that does not exist.
				if (i > 0)
					File.WriteAllText(config, shipped.Replace("http://127.0.0.1:8087/pad.xml", i == 1 ? pad : pad + ".missing"));
				// Each message callback writes to its own fixed slot of reports.
				int index = i;
				Helpers.AnswerMessage(delegate(string text) { reports[index] = text; });
				Click("menuItemCheckUpdate");
			}
		}
		finally
		{
			File.WriteAllText(config, shipped);
		}
		Assert.Equal(new string[] {"A new version, 2.1.0, is available.", "CDI Studio is up to date.", "The update information could not be read."}, reports);
	}

	[Fact]
	public void SendMailsTheTranslationToTheStandInAndRefusesNoNameOrFrom()
	{
		string french = main.Paths.LanguageFolder + "/fr.txt";
		string config = typeof(MainForm).Assembly.Location + ".config";
		string shipped = File.ReadAllText(config);
		try
		{
			Translator translator = Translate("French", "Fichier");

			string[] refusals = new string[2];
			string failure = null;
			bool stayed = false;
			Helpers.Answer(typeof(Postman), delegate(Form postman)
			{
				// Send is tried with no name, then with no sender, then with an unreachable mail
				// server, and finally with the shipped config.
				Button send = (Button)Helpers.Find(postman, "btnSend");
				Helpers.AnswerMessage(delegate(string text) { refusals[0] = text; });
				send.PerformClick();
				Helpers.Find(postman, "txtBName").Text = "Ann";
				Helpers.AnswerMessage(delegate(string text) { refusals[1] = text; });
				send.PerformClick();
				stayed = postman.Visible;
				Helpers.Find(postman, "txtbFrom").Text = "ann@example.org";
				// A mail server out of reach is reported, and the dialog stays open to send again.
				File.WriteAllText(config, shipped.Replace("value=\"127.0.0.1\"", "value=\"nosuchhost.invalid\""));
				Helpers.AnswerMessage(delegate(string text) { failure = text; });
				send.PerformClick();
				stayed = stayed && postman.Visible;
				File.WriteAllText(config, shipped);
				send.PerformClick();
			});
			// Mail files written from a second before this time on count as the one this test
			// sent.
			DateTime sent = DateTime.Now;
			((Button)Helpers.Find(translator, "btnSend")).PerformClick();
			Assert.Equal(new string[] {"'Name' can NOT be empty.", "'From' can NOT be empty."}, refusals);
			Assert.StartsWith("The translation could not be sent", failure);
			Assert.True(stayed);

			string mail = null;
			// Keeps the last matching file in the order GetFiles returns them.
			foreach (string file in Directory.GetFiles("/tmp/cdi-mail", "*.eml"))
				if (File.GetLastWriteTime(file) >= sent.AddSeconds(-1))
					mail = File.ReadAllText(file);
			Assert.Contains("Subject: CDI Translation: French", mail);
			Assert.Contains("filename=\"fr.txt\"", mail);
			// Line breaks are removed from the mail because the attachment's Base64 may be wrapped
			// across lines.
			Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(french)), mail.Replace("\r\n", ""));
		}
		finally
		{
			File.WriteAllText(config, shipped);
			File.Delete(french);
		}
	}

	[Fact]
	public void TheHelpFileIsInPlaceWithItsPages()
	{
		// Lists the compiled help file's contents from the studio's start folder; the output must
		// name each page below.
		ProcessStartInfo start = new ProcessStartInfo("chmls", "list Help/CDI_Studio_2_User_Guide.chm");
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		start.WorkingDirectory = Application.StartupPath;
		Process chmls = Process.Start(start);
		string pages = chmls.StandardOutput.ReadToEnd();
		chmls.WaitForExit();
		foreach (string page in new string[] {"/index.html", "/projects.html", "/tools.html"})
			Assert.Contains(page, pages);
	}
}
