using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using PrivaRia.CDMenus;
using PrivaRia.CDMenus.DB;
using PrivaRia.CDMenus.Forms;

/// <summary>
/// The menu player: Autorun.exe run from a project's Data\Bin, and its menus as the player joins
/// them.
/// </summary>
public class PlayerTests : IDisposable
{
	public PlayerTests()
	{
		Helpers.NewProject();
	}

	public void Dispose()
	{
		Helpers.DisposeAll();
	}

	/// <summary>
	/// Saves a new menu of the type, whose autorun action runs a script, with the binaries the
	/// studio copies; returns the script's marker file.
	/// </summary>
	private static string SaveProject(string menuType)
	{
		string marker = Helpers.Script("Setup\\autorun.sh");
		CDMenu menu = CDMenuFactory.CreateCDMenu(CDMenuFactory.GetCDMenu(menuType));
		menu.Options.Autorun[0] = "File";
		menu.Options.Autorun[1] = "Setup\\autorun.sh";
		if (menu.DB != null)
			menu.DB.CreateDB();
		CDMenuFactory.SerializeCDMenu(CDMenu.CDMenuFolder + "\\CDMenu.cdi");
		menu.Dispose();
		Helpers.CopyBinaries(menuType);
		return marker;
	}

	private static Process StartPlayer()
	{
		ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + CDMenu.BinFolder.Replace('\\', '/') + "/Autorun.exe\"");
		start.UseShellExecute = false;
		// Mono loads every registered menu type's field types, so the player also needs the
		// libraries of the types the studio copied none for; the README's start commands point
		// MONO_PATH at the output folder for that.
		start.EnvironmentVariables["MONO_PATH"] = Helpers.OutputFolder;
		return Process.Start(start);
	}

	/// <summary>
	/// Opens the saved menu the way Autorun.exe does, and shows it.
	/// </summary>
	private static CDMenu OpenAsPlayer()
	{
		CDMenu menu = CDMenuFactory.OpenCDMenu(CDMenu.CDMenuFolder + "\\CDMenu.cdi", true);
		menu.AutorunInitialization();
		if (menu.DB != null)
		{
			menu.DB.OpenDB();
			menu.InitializeDataBindings();
		}
		Helpers.Show(menu);
		return menu;
	}

	[Fact]
	public void ThePlayerStartsTheAutorunActionAndShowsTheMenu()
	{
		string marker = SaveProject("Simple");
		Process player = StartPlayer();
		try
		{
			Assert.True(Helpers.WaitFor(marker, 30));
			System.Threading.Thread.Sleep(1000);
			Assert.False(player.HasExited);
		}
		finally
		{
			if (!player.HasExited)
				player.Kill();
		}

		Helpers.NewProject();
		marker = SaveProject("Autorun");
		player = StartPlayer();
		Assert.True(player.WaitForExit(30000));
		Assert.True(File.Exists(marker));
	}

	[Fact]
	public void InstallStartsTheSelectedItemAndSearchSelectsTheFirstMatch()
	{
		SaveProject("Package Software");
		PackageDB db = new PackageDB();
		db.OpenDB();
		foreach (string title in new string[] {"Alpha", "Beta", "Bravo"})
		{
			DataRow row = db.actionsDT.NewRow();
			row["software_title"] = title;
			row["parameter1"] = "File";
			row["parameter2"] = "My Files\\" + title + "\\setup.sh";
			db.actionsDT.Rows.Add(row);
			Helpers.Script("My Files\\" + title + "\\setup.sh");
		}
		db.SaveDB();

		CDMenu menu = OpenAsPlayer();
		Helpers.Find(menu, "txtSearch").Text = "br";
		Assert.Equal("Bravo", ((ListBox)Helpers.Find(menu, "lbPackages")).Text);
		Helpers.Click(Helpers.Find(menu, "btnInstall"));
		Assert.True(Helpers.WaitFor(CDMenu.MyFilesFolder + "/Bravo/marker.txt", 30));
		Assert.False(File.Exists(CDMenu.MyFilesFolder + "/Alpha/marker.txt"));
	}

	[Fact]
	public void SingleAndProfessionalLinksStartTheirActionsAndThePictureCloses()
	{
		foreach (string menuType in new string[] {"Single", "Professional"})
		{
			Helpers.NewProject();
			CDMenu menu = CDMenuFactory.CreateCDMenu(CDMenuFactory.GetCDMenu(menuType));
			ActionParameters run = (ActionParameters)menu.GetType().GetProperty("actionInstall").GetValue(menu, null);
			ActionParameters task = (ActionParameters)menu.GetType().GetProperty("actionTask1").GetValue(menu, null);
			run[0] = task[0] = "File";
			run[1] = "Run\\run.sh";
			task[1] = "Task\\task.sh";
			string runMarker = Helpers.Script(run[1]);
			string taskMarker = Helpers.Script(task[1]);
			CDMenuFactory.SerializeCDMenu(CDMenu.CDMenuFolder + "\\CDMenu.cdi");
			menu.Dispose();

			menu = OpenAsPlayer();
			LinkLabel title = (LinkLabel)Helpers.Find(menu, "lblTitle");
			Helpers.Raise(title, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(title.Links[0]));
			Assert.True(Helpers.WaitFor(runMarker, 30));
			LinkLabel task1 = (LinkLabel)Helpers.Find(menu, "lblTask1");
			Helpers.Raise(task1, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(task1.Links[0]));
			Assert.True(Helpers.WaitFor(taskMarker, 30));

			// The window is dragged by its title, then by its own background.
			foreach (Control grabbed in new Control[] {title, menu})
			{
				Helpers.Raise(grabbed, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				Helpers.Raise(grabbed, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 6, 6, 0));
				Helpers.Raise(grabbed, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 6, 6, 0));
				Point offset = grabbed == menu ? new Point(5, 5) : new Point(title.Left + 5, title.Top + 5);
				Assert.Equal(new Point(Control.MousePosition.X - offset.X, Control.MousePosition.Y - offset.Y), menu.Location);
			}

			Helpers.Click(Helpers.Find(menu, "pictureBox1"));
			Assert.False(menu.Visible);
		}
	}
}
