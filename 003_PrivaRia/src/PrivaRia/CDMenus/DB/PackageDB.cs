using System;
using System.Data;

using Finisar.SQLite;


namespace PrivaRia.CDMenus.DB
{
	/// <summary>
	/// Database holding the package actions.
	/// </summary>
	public class PackageDB : DataBase
	{
		/// <summary>
		/// Creates the database object
		/// </summary>
		public PackageDB()
		{}

		/// <summary>
		/// The create string for this database's tables.
		/// </summary>
		private string SQLCreateString
		{
			get
			{
				// Creates the actions table and a title index in one batch, so this runs once on a
				// new file; running it on an existing database fails because the table already
				// exists.
				string aSQLCreateString =
					@"
					CREATE TABLE actions (
					id INTEGER PRIMARY KEY UNIQUE, 
					software_title VARCHAR NOT NULL DEFAULT 'title' , 
					parameter1 VARCHAR , 
					parameter2 VARCHAR , 
					parameter3 VARCHAR , 
					parameter4 VARCHAR , 
					parameter5 VARCHAR ,
					info VARCHAR);

					CREATE INDEX title_index ON actions (software_title);
				";

				return aSQLCreateString;
			}
		}

		/// <summary>
		/// Gets a reference to the dataTable containing the actions.
		/// </summary>
		public DataTable actionsDT
		{
			get
			{
				// Holds only after OpenDB has filled the data set and renamed its first table to
				// "actions".
				return DS.Tables["actions"];
			}
		}

		/// <summary>
		/// Creates the database.
		/// </summary>
		public override void CreateDB()
		{
			try
			{
				// The connection stays in a field because the insert, update and delete commands
				// built later are created from it.
				connection = new SQLiteConnection();
				connection.ConnectionString = ConnectionStringNew;
				connection.Open();
			
				command = connection.CreateCommand();
				command.CommandText = SQLCreateString;

				command.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
			finally
			{
				// Closing here does not undo the commands; the adapter reopens the connection
				// itself when SaveDB runs.
				connection.Close();
			}			
		}

		/// <summary>
		/// Opens the database.
		/// </summary>
		public override void OpenDB()
		{
			try
			{
				connection = new SQLiteConnection();
				connection.ConnectionString = ConnectionStringOpen;

				// Rows come back sorted by title, so a new row added to the table sits at the end
				// until the data is loaded again.
				selectStr = "select * from actions order by software_title;";
				dataAdapter = new SQLiteDataAdapter(selectStr, connection);

				// Finally fill the dataset.
				fDS = new DataSet();
				dataAdapter.Fill(fDS);
				// The adapter names the filled table "Table"; renaming it is what lets actionsDT
				// and SaveDB find it by "actions".
				fDS.Tables[0].TableName = "actions";

				// These need dataAdapter and connection, so they must run after both are set. Each
				// one replaces the shared command field.
				createInsertCommand();
				createUpdateCommand();
				createDeleteCommand();
			}
			catch (SQLiteException e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
			finally
			{
				connection.Close();
			}			
		}


		/// <summary>
		/// Saves the database.
		/// </summary>
		public override void SaveDB()
		{
			try
			{
				// Writes every added, changed and deleted row back through the commands built in
				// OpenDB; calling this before OpenDB leaves dataAdapter null. The data panel's
				// pending edit goes first.
				if (fDataPanel != null)
					((SimpleDataPanel)fDataPanel).EndEdit();
				dataAdapter.Update(DS, "actions");
			}
			catch (SQLiteException e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Creates the data panel for this database.
		/// </summary>
		public override void CreateDataPanel()
		{
			fDataPanel = new SimpleDataPanel(this);
		}

		/// <summary>
		/// Creates the insert command.
		/// </summary>
		private void createInsertCommand()
		{
			// The id column is left out so the INTEGER PRIMARY KEY gets its value from SQLite.
			InsertStr = " \r\n\t\t\t\tINSERT INTO actions\r\n\t\t\t\t(\r\n\t\t\t\t\tsoftware_title, \r\n\t\t\t\t\tparameter1, \r\n\t\t\t\t\tparameter2, \r\n\t\t\t\t\tparameter3, \r\n\t\t\t\t\tparameter4, \r\n\t\t\t\t\tparameter5,\r\n\t\t\t\t\tinfo\r\n\t\t\t\t)\r\n\t\t\t\tVALUES\r\n\t\t\t\t(\r\n\t\t\t\t\t@software_title, \r\n\t\t\t\t\t@parameter1, \r\n\t\t\t\t\t@parameter2, \r\n\t\t\t\t\t@parameter3, \r\n\t\t\t\t\t@parameter4, \r\n\t\t\t\t\t@parameter5,\r\n\t\t\t\t\t@info\r\n\t\t\t\t);\t\t\t\t\t\t\t\r\n\t\t\t";

			command = connection.CreateCommand();
			command.CommandText = InsertStr;
			dataAdapter.InsertCommand = command;
			
			command.Parameters.Add("@software_title", DbType.String, 80, "software_title");
			command.Parameters.Add("@parameter1", DbType.String, 15, "parameter1");
			command.Parameters.Add("@parameter2", DbType.String, 100, "parameter2");
			command.Parameters.Add("@parameter3", DbType.String, 100, "parameter3");
			command.Parameters.Add("@parameter4", DbType.String, 100, "parameter4");
			command.Parameters.Add("@parameter5", DbType.String, 100, "parameter5");
			command.Parameters.Add("@info", DbType.String, 500, "info");

			dataAdapter.RowUpdated += new SQLiteRowUpdatedEventHandler(dataAdapter_RowUpdated);
		}

		/// <summary>
		/// Reads the id SQLite gave an inserted row back into the row, so that a later update or
		/// delete of the row in the same session finds it.
		/// </summary>
		private void dataAdapter_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
		{
			if (e.StatementType == StatementType.Insert && e.Status == UpdateStatus.Continue)
			{
				SQLiteCommand idCommand = connection.CreateCommand();
				idCommand.CommandText = "SELECT last_insert_rowid();";
				e.Row["id"] = idCommand.ExecuteScalar();
			}
		}

		/// <summary>
		/// Creates the update command.
		/// </summary>
		private void createUpdateCommand()
		{
			UpdateStr = " \r\n\t\t\t\tUPDATE actions\r\n\t\t\t\tSET\r\n\t\t\t\t\tsoftware_title = @software_title, \r\n\t\t\t\t\tparameter1 = @parameter1, \r\n\t\t\t\t\tparameter2 = @parameter2, \r\n\t\t\t\t\tparameter3 = @parameter3, \r\n\t\t\t\t\tparameter4 = @parameter4, \r\n\t\t\t\t\tparameter5 = @parameter5,\r\n\t\t\t\t\tinfo = @info\r\n\t\t\t\tWHERE\r\n\t\t\t\t\tid = @id;\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t";

			command = connection.CreateCommand();
			command.CommandText = UpdateStr;
			dataAdapter.UpdateCommand = command;

			// The WHERE clause uses the id as it was loaded, so a row is still found even if its
			// id has changed in the data table.
			SQLiteParameter parm = command.Parameters.Add("@id", DbType.Int32, 4, "id");
			parm.SourceVersion = DataRowVersion.Original; 

			command.Parameters.Add("@software_title", DbType.String, 80, "software_title");
			command.Parameters.Add("@parameter1", DbType.String, 15, "parameter1");
			command.Parameters.Add("@parameter2", DbType.String, 100, "parameter2");
			command.Parameters.Add("@parameter3", DbType.String, 100, "parameter3");
			command.Parameters.Add("@parameter4", DbType.String, 100, "parameter4");
			command.Parameters.Add("@parameter5", DbType.String, 100, "parameter5");
			command.Parameters.Add("@info", DbType.String, 500, "info");
		}

		/// <summary>
		/// Creates the delete command.
		/// </summary>
		private void createDeleteCommand()
		{
			DeleteStr = " \r\n\t\t\t\tDELETE FROM actions\r\n\t\t\t\tWHERE\r\n\t\t\t\t\tid = @id;\t\t\t\t\t\t\t\r\n\t\t\t";

			command = connection.CreateCommand();
			command.CommandText = DeleteStr;
			dataAdapter.DeleteCommand = command;

			// Deleted rows keep only their original values, which the adapter reads for a deleted
			// row.
			command.Parameters.Add("@id", DbType.Int32, 4, "id");
		}
	}

}
