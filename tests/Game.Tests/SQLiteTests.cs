/*
 * Tests JRDB_SQLiteConnection on password-protected files in fresh temporary folders: row counts
 * from execDML, reading rows into objects with getDataObject, and password checking. It also tests
 * JRPersistenceResourceData's resource store on three tables the test creates. That test points
 * JRUserSetConfig's extend resource path at the folder and destroys the store singleton before and
 * after, so the store opens the test file and later code gets the previous path back.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using TaltaNex.Database;
using TaltaNex.Resource;
using Xunit;

namespace Game.Tests
{
	public class SQLiteTests
	{
		/// <summary>
		/// Field names match the row table's columns, and getDataObject fills them from the
		/// reader's current row.
		/// </summary>
		public class Row
		{
			public int id;
			public float rate;
			public string name;
			public byte[] content;
		}

		static string TempFolder()
		{
			// A GUID per call keeps tests apart; the trailing slash lets callers append a file
			// name directly.
			string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(folder);
			return folder;
		}

		static byte[] Bytes(int length, int seed)
		{
			byte[] bytes = new byte[length];
			// A seeded Random gives the same bytes for a seed, so seeds 1 and 2 give two fixed
			// contents the store test tells apart.
			new Random(seed).NextBytes(bytes);
			return bytes;
		}

		[Fact]
		public void OpenExecDmlAndExecQuery()
		{
			string file = TempFolder() + "player.db";
			JRDB_SQLiteConnection db = new JRDB_SQLiteConnection();
			db.open(file, "DB_PASSWORD_PLACEHOLDER");
			// execDML returns the rows changed: 0 for create, 1 for each insert, 2 for the update
			// over both rows.
			Assert.Equal(0, db.execDML("create table row(id integer, rate real, name text, content blob)"));
			Assert.Equal(1, db.execDML("insert into row values(1, 0.5, 'one', x'00ff10')"));
			Assert.Equal(1, db.execDML("insert into row values(2, 2.25, 'two', zeroblob(25000))"));
			// rate doubles, so 0.5 becomes 1.0 and 2.25 becomes 4.5; row one then reads 1.0f.
			Assert.Equal(2, db.execDML("update row set rate = rate * 2"));

			SqliteDataReader reader = db.execQuery("select * from row order by id");
			Assert.True(reader.Read());
			Row one = db.getDataObject<Row>(reader);
			Assert.True(reader.Read());
			Row two = db.getDataObject<Row>(reader);
			Assert.False(reader.Read());
			reader.Close();
			db.close();

			Assert.Equal(1, one.id);
			Assert.Equal(1.0f, one.rate);
			Assert.Equal("one", one.name);
			Assert.Equal(new byte[] { 0, 255, 16 }, one.content);
			Assert.Equal("two", two.name);
			Assert.Equal(25000, two.content.Length);
			// Runs after close; Assert.Throws requires the thrown type to be exactly Exception.
			Assert.Throws<Exception>(() => db.execDML("delete from row"));
		}

		[Fact]
		public void FileOpensOnlyWithThePasswordItWasMadeWith()
		{
			string folder = TempFolder();
			JRDB_SQLiteConnection db = new JRDB_SQLiteConnection();
			db.open(folder + "base.db", "DATABASE_PASSWORD_PLACEHOLDER");
			db.execDML("create table t(a)");
			db.close();

			db.open(folder + "base.db", "DB_PASSWORD_PLACEHOLDER");
			// Open does not fail on a wrong or empty password; the failure shows at the first
			// query.
			Assert.ThrowsAny<Exception>(() => db.execQuery("select * from t"));
			db.close();
			db.open(folder + "base.db", "");
			Assert.ThrowsAny<Exception>(() => db.execQuery("select * from t"));
			db.close();
			db.open(folder + "base.db", "DATABASE_PASSWORD_PLACEHOLDER");
			// The creating password still reads the file, so the failures above came from the
			// password and not a damaged file.
			db.execQuery("select * from t").Close();
			db.close();
		}

		[Fact]
		public void ResourceStoreAddsReplacesAndServesByVersion()
		{
			string folder = TempFolder();
			JRDB_SQLiteConnection db = new JRDB_SQLiteConnection();
			db.open(folder + "resource.db", "<database-password>");
			// The store reads these tables; res_info starts at stage 0, version 3.
			db.execDML("create table res_data(res_content blob)");
			db.execDML("create table res_mapping(res_name text, res_size integer, res_rowid integer, res_ver integer)");
			db.execDML("create table res_info(res_stage integer, res_version integer)");
			db.execDML("insert into res_info values(0, 3)");
			db.close();

			string device = JRUserSetConfig.GetExtendResPath();
			JRUserSetConfig.SetExtendResPath(folder);
			JRPersistenceResourceData.destroy();
			JRPersistenceResourceData store = JRPersistenceResourceData.getInstance();
			try
			{
				byte[] first = Bytes(25000, 1), second = Bytes(300, 2);
				Assert.True(store.AddResource(new SDKResourceInfo { resName = "1203.png", resVersion = 4, resContent = first }, first.Length));
				Assert.True(store.AddResource(new SDKResourceInfo { resName = "base.db", resVersion = 4, resContent = second }, second.Length));
				Assert.Equal(2, store.getResourceCnt());
				Assert.Equal(first, store.getResourceByteFlow("1203.png").res_content);

				// Adding 1203.png again as version 6 replaces its content, and the count stays 2.
				Assert.True(store.AddResource(new SDKResourceInfo { resName = "1203.png", resVersion = 6, resContent = second }, second.Length));
				Assert.Equal(2, store.getResourceCnt());
				Assert.Equal(second, store.getResourceByteFlow("1203.png").res_content);

				// Asked for its stored version 6, the resource needs no update. Asked for 7, it
				// needs one but exists. An unknown name needs one and does not exist.
				SDKResourceInfo current = store.GetSDKResourceInfo("1203.png", 6);
				Assert.False(current.isNeedUpdate);
				Assert.Equal(second, current.resContent);
				SDKResourceInfo newer = store.GetSDKResourceInfo("1203.png", 7);
				Assert.True(newer.isNeedUpdate);
				Assert.True(newer.exist);
				SDKResourceInfo unknown = store.GetSDKResourceInfo("9999.png", 1);
				Assert.True(unknown.isNeedUpdate);
				Assert.False(unknown.exist);
				Assert.Null(store.getResourceByteFlow("9999.png"));

				// ChangeResourceInfo rewrites res_info's version, which reads back as 8.
				Assert.True(store.ChangeResourceInfo(8));
				Assert.Equal(8, store.getResourceInfo().res_version);
			}
			finally
			{
				JRPersistenceResourceData.destroy();
				JRUserSetConfig.SetExtendResPath(device);
			}
		}
	}
}
