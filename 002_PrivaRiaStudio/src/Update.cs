/*
 * PAD loads an XML document from a URL and reads a version string from a fixed node position.
 * InternetCS asks wininet whether the machine reports an internet connection.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace PrivaRia.Studio
{
	//Package Application Description
	public class PAD
	{
		string fURL;
		XmlDocument xmlDoc;
		XmlTextReader rd;

		//Constructor
		public PAD()
		{
			xmlDoc = new XmlDocument();
		}

		//Public Properties
		public string URL
		{
			get {return fURL;}
			set {fURL = value;}
		}

		public string Version
		{
			// Walks by position: the second top-level node, then its third child, then that node's
			// second child; Read must run first.
			get {return(xmlDoc.ChildNodes[1].ChildNodes[2].ChildNodes[1].InnerText);}
		}
		
		public void Read()
		{
			rd = new XmlTextReader(URL);
			// A null resolver stops external DTDs and entities from being fetched.
			rd.XmlResolver = null;
			try
			{
				xmlDoc.Load(rd);
			}
			finally
			{
				rd.Close();
			}
		}
	}

	public class InternetCS
	{
		//DLL call for connecte ? yes/no
		[DllImport("wininet.dll")]
		private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

		//PUBLIC
		public static bool IsConnectedToInternet()
		{
			int Desc;
			// The connection flags in Desc are discarded; only the boolean result is returned.
			return InternetGetConnectedState(out Desc,0);
		}
	}
}
