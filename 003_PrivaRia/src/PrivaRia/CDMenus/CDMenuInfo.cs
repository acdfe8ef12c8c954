/*
 * Describes one menu type and is returned by that type's static Info property. The factory keys
 * its registry by Name, so Name must differ between registered types.
 */
namespace PrivaRia.CDMenus
{
	public class CDMenuInfo
	{
		private string fName;
		private string fDescription;
		private string[] fAuthors;
		private string[] fLibrarys;

		public CDMenuInfo()
		{
		}

		public string Name
		{
			get { return fName;}
			set { fName = value;}
		}

		public string Description
		{
			get { return fDescription;}
			set { fDescription = value;}
		}

		public string[] Authors
		{
			get { return fAuthors;}
			set { fAuthors = value;}
		}

		public string[] Librarys
		{
			get { return fLibrarys;}
			set { fLibrarys = value;}
		}
	}
}
