/*
 * Keeps a registry of five menu types keyed by the Name their static Info property reports, and
 * one shared current menu. The static constructor fills the registry, and GetCDMenu and
 * GetCDMenuInfo map names back to types and info. CreateCDMenu or OpenCDMenu must set the current
 * menu before CDMenuName or SerializeCDMenu read it. Opening a file limits type binding to the
 * registered menus and the saved value types.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using PrivaRia.CDMenus.Forms;

namespace PrivaRia.CDMenus
{
	public class CDMenuFactory
	{
		public static Hashtable cdMenusList;
		private static CDMenu fCDMenu;

		/// <summary>
		/// Hashtable.Add rejects duplicate keys, so two types reporting the same Info.Name make
		/// this initializer fail.
		/// </summary>
		static CDMenuFactory()
		{
			cdMenusList = new Hashtable();
			RegisterCDMenu();
		}

		public static CDMenu CDMenu
		{
			get { return fCDMenu;}
			set { fCDMenu = value;}
		}


		public static string CDMenuName
		{
			get 
			{
				Type tCDMenuType;
				System.Reflection.PropertyInfo pInfo;
				CDMenuInfo info;

				// Throws NullReferenceException until a menu has been created or opened.
				tCDMenuType = fCDMenu.GetType();
				pInfo = tCDMenuType.GetProperty("Info");
				info = (CDMenuInfo)pInfo.GetGetMethod().Invoke(fCDMenu,null);
				return info.Name;
			}

		}
		private static void RegisterCDMenu()
		{
			RegisterCDMenu(typeof(CDAutorun));
			RegisterCDMenu(typeof(CDSimple));
			RegisterCDMenu(typeof(CDSingle));
			RegisterCDMenu(typeof(CDPackage));
			RegisterCDMenu(typeof(CDProfessional));
		}

		private static void RegisterCDMenu(Type CDMenuType)
		{  
			System.Reflection.PropertyInfo pInfo = CDMenuType.GetProperty("Info");
			CDMenuInfo info = (CDMenuInfo)pInfo.GetGetMethod().Invoke(null,null);

			cdMenusList.Add(info.Name,CDMenuType);
		}


		public static CDMenu CreateCDMenu(Type cdMenuType)
		{        
			// Needs a public parameterless constructor, and the new instance becomes the current
			// menu.
			CDMenu = (CDMenu)Activator.CreateInstance(cdMenuType);
			return CDMenu;			
	
		}


		public static CDMenu OpenCDMenu(string aFileName, bool readOnly)
		{
			Stream aFile; 

			// Without the read-only flag, File.Open asks for read-write access and fails on a
			// read-only file.
			if (readOnly)
				aFile = File.Open(aFileName,FileMode.Open,FileAccess.Read); 
			else
				aFile = File.Open(aFileName,FileMode.Open); 

			BinaryFormatter binFormat = new BinaryFormatter();
			binFormat.Binder = new CDMenuBinder();
			try
			{
				// If this throws, the previous current menu is kept and the file is still closed.
				CDMenu = (CDMenu)binFormat.Deserialize(aFile);
			}
			finally
			{
				aFile.Close();
			}

			return CDMenu;			
		}

		/// <summary>
		/// The types a menu file may name besides the registered menus: the values their templates
		/// save.
		/// </summary>
		private static Type[] savedTypes = new Type[] {typeof(ArrayList), typeof(Color), typeof(Font), typeof(FontStyle),
			typeof(GraphicsUnit), typeof(Icon), typeof(Size), typeof(Bitmap), typeof(System.Drawing.Imaging.Metafile),
			typeof(System.Drawing.Drawing2D.LinearGradientMode)};

		/// <summary>
		/// Lets the formatter bind only a registered menu or a saved value's type, as it binds them
		/// without a binder; a menu file that names any other type is not opened.
		/// </summary>
		private class CDMenuBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// A match needs both the full type name and the simple assembly name, which is the
				// text before the first comma.
				ArrayList types = new ArrayList(cdMenusList.Values);
				types.AddRange(savedTypes);
				foreach (Type type in types)
					if (type.FullName == typeName && type.Assembly.GetName().Name == assemblyName.Split(',')[0])
						return null;
				throw new SerializationException("A menu file holds no " + typeName + ".");
			}
		}

		public static Type GetCDMenu(string strClass)
		{
			// The Hashtable indexer yields null for an unknown name, and GetCDMenuInfo(string)
			// then fails on that null type.
			return (Type)cdMenusList[strClass];
		}

		public static CDMenuInfo GetCDMenuInfo(string CDMenuName)
		{
		
			Type tCDMenuType = GetCDMenu(CDMenuName);
			System.Reflection.PropertyInfo pInfo = tCDMenuType.GetProperty("Info");
			CDMenuInfo info = (CDMenuInfo)pInfo.GetGetMethod().Invoke(null,null);
			
			return info;
		}

		public static CDMenuInfo GetCDMenuInfo(CDMenu CDMenuObj)
		{
		
			Type tCDMenuType = CDMenuObj.GetType();
			System.Reflection.PropertyInfo pInfo = tCDMenuType.GetProperty("Info");
			CDMenuInfo info = (CDMenuInfo)pInfo.GetGetMethod().Invoke(null,null);

			return info;
		}

		/// <summary>
		/// Serializa um CDMenu
		/// </summary>
		/// <param name="aFileName"></param>
		public static void SerializeCDMenu(string aFileName)
		{
			// Open the file and get a handle to it
			Stream aFile = null;
			try
			{
				// FileMode.Create overwrites any existing file.
				aFile = File.Open(aFileName,FileMode.Create); 
				BinaryFormatter binFormat = new BinaryFormatter();
				binFormat.Serialize(aFile,CDMenu);
			}
			finally
			{
				if (aFile != null)
					aFile.Close();
			}
		}        

	}
}
