// Replacement of the Mono.Data.Sqlite members the code calls, handed on to Microsoft.Data.Sqlite over SQLite3 Multiple Ciphers.
// SetPassword is applied: the key goes in as the connection's Password (PRAGMA key) before Open, so a file opens only
// with the password it was made with; a plain (unencrypted) file opened with a password fails, as does a wrong password.
using System;
using System.Data;
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
	public sealed class SqliteConnection : IDisposable
	{
		private const string URI_PREFIX = "URI=file:";
		private readonly Ms.SqliteConnectionStringBuilder m_Builder = new Ms.SqliteConnectionStringBuilder();
		private readonly Ms.SqliteConnection m_Connection;

		public SqliteConnection(string connectionString)
		{
			// Only a leading URI=file: is removed, and the rest is taken whole as the file path.
			// Mono.Data.Sqlite instead splits the string into semicolon-separated key=value pairs.
			// So here "URI=file:a.db;Version=3" names a file called "a.db;Version=3", and "Data
			// Source=a.db" names a file called by that whole text.
			m_Builder.DataSource = connectionString.StartsWith(URI_PREFIX) ? connectionString.Substring(URI_PREFIX.Length) : connectionString;
			m_Connection = new Ms.SqliteConnection(m_Builder.ToString());
		}

		public void SetPassword(string databasePassword)
		{
			m_Builder.Password = databasePassword;
			m_Connection.ConnectionString = m_Builder.ToString();
		}

		public void Open() { m_Connection.Open(); }
		public void Close() { m_Connection.Close(); }
		public void Dispose() { m_Connection.Dispose(); }
		public SqliteCommand CreateCommand() { return new SqliteCommand(m_Connection.CreateCommand()); }
		public SqliteTransaction BeginTransaction() { return new SqliteTransaction(m_Connection.BeginTransaction()); }
	}

	public sealed class SqliteTransaction : IDisposable
	{
		internal readonly Ms.SqliteTransaction m_Transaction;
		internal SqliteTransaction(Ms.SqliteTransaction transaction) { m_Transaction = transaction; }
		public void Commit() { m_Transaction.Commit(); }
		public void Rollback() { m_Transaction.Rollback(); }
		public void Dispose() { m_Transaction.Dispose(); }
	}

	public sealed class SqliteCommand : IDisposable
	{
		private readonly Ms.SqliteCommand m_Command;
		private SqliteTransaction m_Transaction;

		internal SqliteCommand(Ms.SqliteCommand command)
		{
			m_Command = command;
			Parameters = new SqliteParameterCollection(command.Parameters);
		}

		public string CommandText { get { return m_Command.CommandText; } set { m_Command.CommandText = value; } }
		public SqliteParameterCollection Parameters { get; private set; }
		public SqliteTransaction Transaction
		{
			get { return m_Transaction; }
			set { m_Transaction = value; m_Command.Transaction = value == null ? null : value.m_Transaction; }
		}

		public int ExecuteNonQuery() { return m_Command.ExecuteNonQuery(); }
		public object ExecuteScalar() { return m_Command.ExecuteScalar(); }
		public SqliteDataReader ExecuteReader() { return new SqliteDataReader(m_Command.ExecuteReader()); }
		public void Dispose() { m_Command.Dispose(); }
	}

	public sealed class SqliteParameterCollection
	{
		private readonly Ms.SqliteParameterCollection m_Parameters;
		internal SqliteParameterCollection(Ms.SqliteParameterCollection parameters) { m_Parameters = parameters; }

		// A name added again replaces the earlier parameter: each statement takes the value last added under its names.
		public SqliteParameter Add(string parameterName, DbType parameterType)
		{
			if (m_Parameters.Contains(parameterName))
			{
				m_Parameters.RemoveAt(parameterName);
			}
			Ms.SqliteParameter parameter = new Ms.SqliteParameter();
			parameter.ParameterName = parameterName;
			parameter.DbType = parameterType;
			m_Parameters.Add(parameter);
			return new SqliteParameter(parameter);
		}
	}

	public sealed class SqliteParameter
	{
		private readonly Ms.SqliteParameter m_Parameter;
		internal SqliteParameter(Ms.SqliteParameter parameter) { m_Parameter = parameter; }
		// a null value is bound as SQL NULL
		public object Value { get { return m_Parameter.Value; } set { m_Parameter.Value = value ?? DBNull.Value; } }
	}

	public sealed class SqliteDataReader : IDisposable
	{
		private readonly Ms.SqliteDataReader m_Reader;
		internal SqliteDataReader(Ms.SqliteDataReader reader) { m_Reader = reader; }

		public bool Read() { return m_Reader.Read(); }
		public void Close() { m_Reader.Close(); }
		public void Dispose() { m_Reader.Dispose(); }
		public int GetOrdinal(string name) { return m_Reader.GetOrdinal(name); }
		public int GetInt32(int i) { return m_Reader.GetInt32(i); }
		public float GetFloat(int i) { return m_Reader.GetFloat(i); }
		public string GetString(int i) { return m_Reader.GetString(i); }
		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return m_Reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
	}
}
