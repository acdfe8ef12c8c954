/*
 * Keeps groups, collections and softwares in a SQLite database, using the connection, command,
 * adapter and dataset fields it shares with DataBase. CreateDB runs the schema script on a new
 * database. OpenDB loads all three tables into a typed CollectionDS in one batch and builds the
 * insert command, so it has to run before SaveDB, which uses the adapter it set up. SQLite errors
 * are shown in a message box instead of being thrown.
 */
namespace PrivaRia.CDMenus.DB
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Finisar.SQLite;

	public class CollectionDataBase: DataBase
	{
		private PrivaRia.CDMenus.DB.CollectionDB.CollectionDS collectionDS;
			
		public CollectionDataBase()
		{
		}

		/// <summary>
		/// Joins three CREATE TABLE statements, each followed by an index on its title column, into
		/// one script so that a single ExecuteNonQuery builds the whole schema; groupID and
		/// idCollection link the tables as plain integer columns.
		/// </summary>
		private string SQLCreateString
		{
			get
			{
				string f = @"
					CREATE TABLE groups(
					id INTEGER PRIMARY KEY AUTOINCREMENT UNIQUE, 
					name VARCHAR NOT NULL DEFAULT 'MyGroup');

					CREATE INDEX groupsTitle_index ON groups (name);
				";

				string g = @"
					CREATE TABLE collections(
					id INTEGER PRIMARY KEY AUTOINCREMENT UNIQUE,
					groupID INTEGER, 
					collection_title VARCHAR NOT NULL DEFAULT 'MyCollection' , 
					info VARCHAR);

					CREATE INDEX collectionsTitle_index ON collections (collection_title);
				";

				string h = @"
					CREATE TABLE softwares(
					id INTEGER PRIMARY KEY AUTOINCREMENT UNIQUE,
					idCollection INTEGER, 
					software_title VARCHAR NOT NULL DEFAULT 'MySoftware' , 
					parameter1 VARCHAR , 
					parameter2 VARCHAR , 
					parameter3 VARCHAR , 
					parameter4 VARCHAR , 
					parameter5 VARCHAR);

					CREATE INDEX SoftwaresTitle_index ON softwares (software_title);
				   ";

				string j = f + g + h;
				return j;
			}
		}

		public override void CreateDB()
		{
			try
			{
				connection = new SQLiteConnection();
				connection.ConnectionString = ConnectionStringNew;
				connection.Open();
				command = connection.CreateCommand();
				command.CommandText = SQLCreateString;
				command.ExecuteNonQuery();

			}
			catch (SQLiteException sqlExcept)
			{
				MessageBox.Show(sqlExcept.Message);
			}
			finally
			{
				// The finally block closes the connection whether the script succeeded or the
				// error went to the message box.
				connection.Close();
			}

		}

		public override void OpenDB()
		{
			try
			{
				connection = new SQLiteConnection();
				connection.ConnectionString = ConnectionStringOpen;

				selectStr = @"select * from groups order by name;
								select * from collections order by collection_title;
								select * from softwares order by software_title;";

				dataAdapter = new SQLiteDataAdapter(selectStr, connection);
				fDS = new DataSet();
				collectionDS = new PrivaRia.CDMenus.DB.CollectionDB.CollectionDS();

				// The mappings come before the fill, so the three result sets load into the typed
				// groups, collections and softwares tables, which SaveDB then updates.
				dataAdapter.TableMappings.Add("Table", "groups");
				dataAdapter.TableMappings.Add("Table1", "collections");
				dataAdapter.TableMappings.Add("Table2", "softwares");
				// The adapter names the result sets Table, Table1 and Table2 in the order the
				// three selects run.
				dataAdapter.Fill(collectionDS);
				fDS = collectionDS;
				createInsertCommand();
				
			}
			catch (SQLiteException sqlExcept)
			{
				MessageBox.Show(sqlExcept.Message);
			}
			finally
			{
				connection.Close();
			}
		}

		public override void SaveDB()
		{
			try
			{
				// Update sends the changed rows of the groups table through the adapter, and
				// inserted rows use the command from createInsertCommand.
				dataAdapter.Update(DS, "groups");
			}
			catch (SQLiteException sqlExcept)
			{

				MessageBox.Show(sqlExcept.Message);
			}
		}

		public override void CreateDataPanel()
		{
			fDataPanel = new CollectionDataPanel(this);
		}

		private void createInsertCommand()
		{
			// The trailing SELECT reads back the row with id equal to last_insert_rowid(), so the
			// adapter can copy the stored id into the inserted DataRow.
			InsertStr = @" 
				INSERT INTO groups
				(
					id,
					name
				)
				VALUES
				(	
					@id,
					@name
				);
				SELECT id FROM groups WHERE(id=last_insert_rowid());		
			";

			command = connection.CreateCommand();
			command.CommandText = InsertStr;
			dataAdapter.InsertCommand = command;

			// @id takes the Current version of the row's id column, with 4 bytes as the size of an
			// Int32.
			SQLiteParameter prmId = command.Parameters.Add("@id", DbType.Int32, 4, "id");
			prmId.SourceVersion = DataRowVersion.Current;
			command.Parameters.Add("@name", DbType.AnsiString, 80, "name");
		}

	}
}
