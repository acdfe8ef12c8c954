/*
 * Serves as a base class for SQLite-backed stores, holding a connection, data adapter, command,
 * DataSet and four SQL statement strings for subclasses to fill. Its properties expose only the
 * panel and DataSet for reading, and build two connection strings for data.sqlitedb under
 * CDMenu.DBFolder, one for creating the file and one for opening it. CreateDB, OpenDB, SaveDB and
 * CreateDataPanel are virtual, and only OpenDB does anything here: it raises OpeningDB.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;

using Microsoft.Win32;

using Finisar.SQLite;
using PrivaRia.CDMenus.Forms;
using PrivaRia.CDMenus.DB;

namespace PrivaRia.CDMenus.DB
{
	/// <summary>
	/// Summary description for DataBase.
	/// </summary>
	/// 
	public class DataBase
	{
		#region Variables

		protected DataPanel						fDataPanel;
		protected Finisar.SQLite.SQLiteConnection connection;
		protected Finisar.SQLite.SQLiteDataAdapter dataAdapter;
		protected Finisar.SQLite.SQLiteCommand	command;
		protected DataSet						fDS;
		protected string						selectStr;
		protected string						UpdateStr;
		protected string						InsertStr;
		protected string						DeleteStr;

		#endregion

		#region Event

		/// <summary>
		/// Raised only from the base OpenDB, so an override that never calls base.OpenDB() never
		/// fires it.
		/// </summary>
		public event DBEvent OpeningDB;

		#endregion

		#region Constructors

		public DataBase()
		{
		}

		#endregion

		#region Properties

		public DataPanel	dataPanel 
		{
			get { return fDataPanel;}
		}

		public DataSet		DS
		{
			get { return fDS;}
		}

		/// <summary>
		/// New=True asks the SQLite provider to create the database file. The verbatim literal
		/// keeps its line breaks and tabs between the key/value pairs.
		/// </summary>
		protected string ConnectionStringNew
		{
			get
			{
				string datasource = CDMenu.DBFolder + @"\data.sqlitedb;";
				string globalconnection = "Data Source=" + datasource +
					@"Version=3; 
					New=True; 
					Compress=False;  
					UTF8Encoding=True; 
					Cache Size=2000;  
					Synchronous=Normal;  
					Compatibility=None;";
				return globalconnection;
			}
		}

		/// <summary>
		/// Matches ConnectionStringNew except for New=False, which opens an existing file. Here the
		/// semicolon after the path sits in the literal instead of in datasource, and both forms
		/// give the same "...\data.sqlitedb;Version=3;" start.
		/// </summary>
		protected string ConnectionStringOpen
		{
			get
			{
				string datasource = CDMenu.DBFolder + @"\data.sqlitedb";
				string globalconnection = "Data Source=" + datasource +
					@";Version=3; 
					New=False; 
					Compress=False;  
					UTF8Encoding=True; 
					Cache Size=2000;  
					Synchronous=Normal;  
					Compatibility=None;";
				return globalconnection;
			}
		}

		#endregion

		#region Interface methods

		public virtual void CreateDB()
		{
		}
	
		public virtual void OpenDB()
		{
			// The event field is null when no handler has subscribed, so invoking it unchecked
			// would throw NullReferenceException.
			if (OpeningDB != null)
				OpeningDB();
		}

		public virtual void SaveDB()
		{
		}

	
		public virtual void CreateDataPanel()
		{
		}

		#endregion
	}
}
