using System;
using System.Windows.Forms;

namespace vbAccelerator.Components.Shell
{
	/// <summary>
	/// Folder chooser; it shows Windows Forms' own folder dialog, starting at InitialPath, or at
	/// RootPath when InitialPath is empty. A folder outside RootPath is not taken: the dialog then
	/// ends as cancelled.
	/// </summary>
	public class FolderBrowser
	{
		private string fRootPath = "";
		private string fTitle = "";
		private string fInitialPath = "";
		private bool fNoNewFolderButton;
		private string fSelectedPath = "";

		public string RootPath
		{
			get { return fRootPath; }
			set { fRootPath = value; }
		}

		public string Title
		{
			get { return fTitle; }
			set { fTitle = value; }
		}

		public string InitialPath
		{
			get { return fInitialPath; }
			set { fInitialPath = value; }
		}

		public bool NoNewFolderButton
		{
			get { return fNoNewFolderButton; }
			set { fNoNewFolderButton = value; }
		}

		public string SelectedPath
		{
			get { return fSelectedPath; }
		}

		public DialogResult ShowDialog()
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = fTitle;
			dialog.ShowNewFolderButton = !fNoNewFolderButton;
			dialog.SelectedPath = fInitialPath != null && fInitialPath != "" ? fInitialPath : fRootPath;
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK && !IsWithin(dialog.SelectedPath, fRootPath))
				result = DialogResult.Cancel;
			if (result == DialogResult.OK)
				fSelectedPath = dialog.SelectedPath;
			return result;
		}

		/// <summary>
		/// Whether path is root or lies under it, whichever separators they use; case is ignored.
		/// </summary>
		public static bool IsWithin(string path, string root)
		{
			return (path.Replace('\\', '/') + "/").ToLower().StartsWith(root.Replace('\\', '/').TrimEnd('/').ToLower() + "/");
		}

		/// <summary>
		/// A shell item: its identifier list and its path.
		/// </summary>
		public class SafePidl
		{
			private IntPtr fPidl;
			private string fPath;

			public SafePidl(IntPtr pidl, string path)
			{
				fPidl = pidl;
				fPath = path;
			}

			public IntPtr Pidl
			{
				get { return fPidl; }
			}

			public string Path
			{
				get { return fPath; }
			}
		}
	}
}
