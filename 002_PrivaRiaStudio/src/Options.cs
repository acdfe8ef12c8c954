/*
 * Holds the user's projects folder, language code and auto-update flag, and stores them with
 * BinaryFormatter through ISerializable. Both constructors start from DefaultValues, so any value
 * that is not read from the file keeps its default. GetObjectData writes each value plus a
 * "MetaData" list of key names. The deserializing constructor reads back only the keys named in
 * that list. Save overwrites the options file with the serialized object.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using PrivaRia.Studio;

namespace PrivaRia.Studio
{
	[Serializable()]
	public class Options : ISerializable
	{
		//-------- Declarations --------
		string fProjectsFolder;
		string fCultureInfo;
		bool fAutoUpdate;

		/// <summary>
		/// Key names written beside the values; on load, the stored list replaces this one and
		/// decides which keys are read.
		/// </summary>
		ArrayList metaData = new ArrayList();

		//-------- Constructors --------
		public Options()
		{
			DefaultValues();
		}

		//-------- Public Properties --------
		public string ProjectsFolder
		{
			get {return fProjectsFolder;}
			set {fProjectsFolder = value;}
		}

		public string CultureInfo
		{
			get {return fCultureInfo;}
			set {fCultureInfo = value;}
		}

		public bool AutoUpdate
		{
			get {return fAutoUpdate;}
			set {fAutoUpdate = value;}
		}
		
		//-------- Metadata handling --------
		void PopulateMetaData()
		{
			metaData.Add("ProjectsFolder");
			metaData.Add("CultureInfo");
			metaData.Add("AutoUpdate");
			metaData.Add("Dotnetfx");
		}

		/// <summary>
		/// Chaining to this() sets the defaults first, so keys that are missing from the stored
		/// list keep them.
		/// </summary>
		public Options(SerializationInfo info, StreamingContext ctxt) : this() 
		{
			//Get the values from info and assign them to the appropriate properties
			try 
			{
				metaData = (ArrayList)info.GetValue("MetaData",metaData.GetType());
				if (metaData.Contains("ProjectsFolder"))
				{
					fProjectsFolder = info.GetString("ProjectsFolder");
				}
			
				if (metaData.Contains("CultureInfo"))
				{
					fCultureInfo = info.GetString("CultureInfo");
				}
					
				if (metaData.Contains("AutoUpdate"))
				{
					fAutoUpdate = info.GetBoolean("AutoUpdate");
				}

			}
			
			catch 
			{
				// Any read failure, including a missing "MetaData" entry, resets every setting,
				// even ones already read.
				System.Windows.Forms.MessageBox.Show("An error with the option file occured. All settings reset to default.");
				DefaultValues();
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			//You can use any custom name for your name-value pair.
			//But make sure you read the values with the same name.

			PopulateMetaData();

			info.AddValue("MetaData",metaData);
				info.AddValue("ProjectsFolder",fProjectsFolder);
				info.AddValue("CultureInfo",fCultureInfo);
				info.AddValue("AutoUpdate",fAutoUpdate);
		}

		//-------- Load/Save Options File --------
		public void Save()
		{
			System.IO.Stream str = null;
			
			try
			{ 
				// FileMode.Create truncates an existing file; the folder must already exist, which
				// Paths.CreateFolders ensures.
				str = File.Open(Var.MainForm.Paths.OptionsFile,FileMode.Create);
				BinaryFormatter bf1 = new BinaryFormatter();
				bf1.Serialize(str,this);
			}
			finally
			{	
				// Closing in finally releases the file even when Serialize throws; the exception
				// still reaches the caller.
				if (str != null)
				{
					str.Close();
				}
			}
		}

		public void DefaultValues()
		{
			fProjectsFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\CDInterface Studio Projects";
			// For a culture such as en-US this stores "en".
			fCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
			fAutoUpdate = true;
		}
	}
}
