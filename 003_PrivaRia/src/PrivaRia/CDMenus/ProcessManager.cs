using System.Diagnostics;
using PrivaRia.CDMenus.Forms;

namespace PrivaRia.CDMenus
{
	/// <summary>
	/// Starts what an action names. Parameters[0] is the kind: "File" and "Folder" start the path
	/// in Parameters[1], taken relative to the project; "None" does nothing.
	/// </summary>
	public class ProcessManager
	{
		public ProcessManager()
		{
		}

		public static void Start(ActionParameters action)
		{
			switch (action[0])
			{
				case "File":
				case "Folder":
					Process.Start(CDMenu.GetFullPath(action[1]));
					break;
			}
		}
	}
}
