// Stand-in for the Finisar.SQLite ADO.NET provider: the members this project calls, handed on to
// Mono.Data.Sqlite. The provider's errors surface as SQLiteException.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
	public class SQLiteException : Exception
	{
		public SQLiteException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public class SQLiteConnection
	{
		private SqliteConnection fConnection = new SqliteConnection();

		internal SqliteConnection Connection
		{
			get { return fConnection; }
		}

		/// <summary>
		/// Backslashes in the Data Source become '/' before native SQLite sees the path.
		/// </summary>
		public string ConnectionString
		{
			get { return fConnection.ConnectionString; }
			set { fConnection.ConnectionString = value.Replace('\\', '/'); }
		}

		public void Open()
		{
			try
			{
				fConnection.Open();
			}
			catch (SqliteException e)
			{
				throw new SQLiteException(e.Message, e);
			}
		}

		public void Close()
		{
			fConnection.Close();
		}

		public SQLiteCommand CreateCommand()
		{
			return new SQLiteCommand(fConnection.CreateCommand());
		}
	}

	public class SQLiteCommand
	{
		private SqliteCommand fCommand;
		private SQLiteParameterCollection fParameters;

		internal SQLiteCommand(SqliteCommand command)
		{
			fCommand = command;
			fParameters = new SQLiteParameterCollection(command.Parameters);
		}

		internal SqliteCommand Command
		{
			get { return fCommand; }
		}

		public string CommandText
		{
			get { return fCommand.CommandText; }
			set { fCommand.CommandText = value; }
		}

		public SQLiteParameterCollection Parameters
		{
			get { return fParameters; }
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return fCommand.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new SQLiteException(e.Message, e);
			}
		}

		public object ExecuteScalar()
		{
			try
			{
				return fCommand.ExecuteScalar();
			}
			catch (SqliteException e)
			{
				throw new SQLiteException(e.Message, e);
			}
		}
	}

	public class SQLiteParameterCollection
	{
		private SqliteParameterCollection fParameters;

		internal SQLiteParameterCollection(SqliteParameterCollection parameters)
		{
			fParameters = parameters;
		}

		public SQLiteParameter Add(string parameterName, DbType dbType, int size, string sourceColumn)
		{
			return new SQLiteParameter(fParameters.Add(parameterName, dbType, size, sourceColumn));
		}
	}

	public class SQLiteParameter
	{
		private SqliteParameter fParameter;

		internal SQLiteParameter(SqliteParameter parameter)
		{
			fParameter = parameter;
		}

		public DataRowVersion SourceVersion
		{
			get { return fParameter.SourceVersion; }
			set { fParameter.SourceVersion = value; }
		}
	}

	public delegate void SQLiteRowUpdatedEventHandler(object sender, RowUpdatedEventArgs e);

	public class SQLiteDataAdapter
	{
		private SqliteDataAdapter fAdapter;
		private SQLiteCommand fInsertCommand;
		private SQLiteCommand fUpdateCommand;
		private SQLiteCommand fDeleteCommand;

		/// <summary>
		/// Raised after each row's command has run, while the connection is still open.
		/// </summary>
		public event SQLiteRowUpdatedEventHandler RowUpdated;

		public SQLiteDataAdapter(string selectCommandText, SQLiteConnection connection)
		{
			fAdapter = new SqliteDataAdapter(selectCommandText, connection.Connection);
			fAdapter.RowUpdated += new EventHandler<RowUpdatedEventArgs>(Adapter_RowUpdated);
		}

		private void Adapter_RowUpdated(object sender, RowUpdatedEventArgs e)
		{
			if (RowUpdated != null)
				RowUpdated(this, e);
		}

		public SQLiteCommand InsertCommand
		{
			get { return fInsertCommand; }
			// Setting null throws a NullReferenceException in this stub, because value.Command is
			// read with no check. An ADO.NET data adapter takes null and leaves that kind of
			// change without a command. The same holds for UpdateCommand and DeleteCommand.
			set { fInsertCommand = value; fAdapter.InsertCommand = value.Command; }
		}

		public SQLiteCommand UpdateCommand
		{
			get { return fUpdateCommand; }
			set { fUpdateCommand = value; fAdapter.UpdateCommand = value.Command; }
		}

		public SQLiteCommand DeleteCommand
		{
			get { return fDeleteCommand; }
			set { fDeleteCommand = value; fAdapter.DeleteCommand = value.Command; }
		}

		public int Fill(DataSet dataSet)
		{
			try
			{
				return fAdapter.Fill(dataSet);
			}
			catch (SqliteException e)
			{
				throw new SQLiteException(e.Message, e);
			}
		}

		public int Update(DataSet dataSet, string srcTable)
		{
			try
			{
				return fAdapter.Update(dataSet, srcTable);
			}
			catch (SqliteException e)
			{
				throw new SQLiteException(e.Message, e);
			}
		}
	}
}
