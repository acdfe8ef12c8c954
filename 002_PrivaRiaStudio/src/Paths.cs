/*
 * Builds per-user paths under the local application data folder and a language path under the
 * executable's folder. The paths are recomputed on every access. CreateFolders makes the CDI2
 * folder that holds the options file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using PrivaRia.Studio;

namespace PrivaRia.Studio
{
	public class Paths
	{
		public Paths()
		{
		}

		public string UserLocalFolder
		{
			get {return System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\CDInterface Studio";}
		}

		public string UserLocalFolderCDI2
		{
			get {return UserLocalFolder + "\\CDI2";}
		}

		public string OptionsFile
		{
			get {return UserLocalFolderCDI2 + "\\Options.dat";}
		}

		public string LanguageFolder
		{
			get {return Application.StartupPath + "\\Language";}
		}

		public void CreateFolders()
		{
			if(Directory.Exists(UserLocalFolderCDI2)==false)
			{
				// CreateDirectory also creates the missing parent "CDInterface Studio" folder.
				Directory.CreateDirectory(UserLocalFolderCDI2);						
			}		
		}
	}
}
