// Makes an encrypted database from its SQL text, as the code's SetPassword opens it:
//   dotnet run stubs/Mono.Data.Sqlite/makedb.cs -- FILE.sql FILE.db PASSWORD
#:package Microsoft.Data.Sqlite.Core@10.0.0
#:package SQLite3MC.PCLRaw.bundle@2.4.0
using System.IO;
using Microsoft.Data.Sqlite;

File.Delete(args[1]);
using (SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = args[1], Password = args[2], Pooling = false }.ToString()))
{
	connection.Open();
	SqliteCommand command = connection.CreateCommand();
	command.CommandText = File.ReadAllText(args[0]);
	command.ExecuteNonQuery();
}
