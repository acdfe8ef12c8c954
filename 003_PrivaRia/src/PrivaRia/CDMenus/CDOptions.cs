/*
 * Holds a menu's autorun action and icon; Autorun starts as a new ActionParameters, while Icon
 * stays null until set.
 */
using System.Drawing;

namespace PrivaRia.CDMenus
{
	public class CDOptions
	{
		private ActionParameters fAutorun;
		private Icon fIcon;

		public CDOptions()
		{
			fAutorun = new ActionParameters();
		}

		public ActionParameters Autorun
		{
			get { return fAutorun;}
			set { fAutorun = value;}
		}

		public Icon Icon
		{
			get { return fIcon;}
			set { fIcon = value;}
		}
 
	}
}
