/*
 * Finds the project folder from the executable's location, loads the CDMenu.cdi menu, starts its
 * autorun process, opens the menu's database if it has one, and shows the menu until it closes;
 * any exception is shown in an error box.
 */
namespace PrivaRia.Autorun {
	using System;
	using System.Windows.Forms;
	using System.IO;

	public class Autorun {
        public Autorun()
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                // Cuts as many trailing characters as BinFolder is long; a shorter path makes
                // Remove throw, which the catch reports.
                path = path.Remove(path.Length - PrivaRia.CDMenus.Forms.CDMenu.BinFolder.Length, PrivaRia.CDMenus.Forms.CDMenu.BinFolder.Length);
                PrivaRia.CDMenus.Forms.CDMenu.ProjectFolder = path;
                PrivaRia.CDMenus.CDMenuFactory.OpenCDMenu(PrivaRia.CDMenus.Forms.CDMenu.CDMenuFolder + "\\CDMenu.cdi", true);
                // A null menu ends the constructor, so Main exits without a window.
                if (PrivaRia.CDMenus.CDMenuFactory.CDMenu != null)
                {
                    PrivaRia.CDMenus.ProcessManager.Start(PrivaRia.CDMenus.CDMenuFactory.CDMenu.Options.Autorun);
                    AutorunInitialization();

                    PrivaRia.CDMenus.CDMenuFactory.CDMenu.AutorunInitialization();
                    if (PrivaRia.CDMenus.CDMenuFactory.CDMenu.DB != null)
                    {
                        PrivaRia.CDMenus.CDMenuFactory.CDMenu.DB.OpenDB();
                        // Bindings are initialized only after OpenDB succeeds.
                        PrivaRia.CDMenus.CDMenuFactory.CDMenu.InitializeDataBindings();
                    }

                    // Blocks until the menu form closes.
                    Application.Run(PrivaRia.CDMenus.CDMenuFactory.CDMenu);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs before the menu's own AutorunInitialization and does nothing.
        /// </summary>
        private void AutorunInitialization()
        {
        
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main() {
			Application.EnableVisualStyles();

            new Autorun();
		}
	}
}
