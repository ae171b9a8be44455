/*
 * Lazily created singleton over a SQLite file, resource.db, opened with a password. res_mapping
 * links each res_name to a res_data rowid and stores res_size and res_ver for it. res_data holds
 * the content blobs, and res_info holds a stage and version row. Reads log their errors and return
 * null, 0 or a flagged object instead of throwing. AddResource inserts or updates a mapping row
 * and its blob inside one transaction.
 */
using UnityEngine;
using System;
using Mono.Data.Sqlite;
using System.Data;
using TaltaNex.Database;

namespace TaltaNex.Resource
{
	/// <summary>
	/// Target that getDataObject fills from a joined res_data row, so that getResourceByteFlow can
	/// return the blob.
	/// </summary>
	public class res_data
	{
		public byte[] res_content;
	}
	
	/// <summary>
	/// The first res_info row: an update stage and a resource version, read by getResourceInfo.
	/// </summary>
	public class res_info
	{
		public int res_stage;

		public int res_version;
	}
	
	public class JRPersistenceResourceData
	{
		/// <summary>
		/// Created on the first getInstance call. destroy only drops this reference, so the
		/// connection is closed only when the finalizer runs after the garbage collector reclaims
		/// the old instance.
		/// </summary>
		private static JRPersistenceResourceData m_instance;
		private JRDB_SQLiteConnection m_connection;
		
		private JRPersistenceResourceData()
		{
			// The file name is appended straight onto the path, so GetExtendResPath must already
			// end with a directory separator.
			string path = JRUserSetConfig.GetExtendResPath() + "resource.db";
			Debug.Log("@@@@" + path);
			m_connection = new JRDB_SQLiteConnection();
			m_connection.open(path,"<database-password>");
		}
		
		~JRPersistenceResourceData()
		{
			if (m_connection != null)
			{
				m_connection.close();
				m_connection = null;
			}
		}
		
		public static JRPersistenceResourceData getInstance()
		{
			if (m_instance == null)
			{
				m_instance = new JRPersistenceResourceData();
			}
			return m_instance;
		}
		
		public static void destroy()
		{
			if (m_instance == null)
			{
				return;
			}
			
			Debug.Log("JRPersistenceResourceData destroy");
			
			m_instance = null;
		}

		/// <summary>
		/// Joins res_mapping to res_data on rowid to find the blob stored under the given name.
		/// Returns null when no mapping matches or when the query throws.
		/// </summary>
		public res_data getResourceByteFlow(string resourceName)
		{
			res_data resource = null;
			SqliteCommand command = m_connection.createCommand();
			SqliteDataReader reader = null;
			try{
				command.CommandText =  "select t2.res_size,t1.* from res_data t1,res_mapping t2 where t1.rowid = t2.res_rowid and t2.res_name = :a";
				command.Parameters.Add("a",DbType.String).Value = resourceName;
				reader = command.ExecuteReader();

				if (reader.Read())
				{
					resource = m_connection.getDataObject<res_data>(reader);
				}
			}catch (Exception e)
			{
				Debug.Log(e.StackTrace);
				Debug.Log("getResourceByteFlow " + resourceName + " fail: " + e.Message);
			}
			finally{
				if (reader != null)
				{
					reader.Close();
				}
			}
			
			return resource;
		}
		
		/// <summary>
		/// Counts the rows in res_data. The return inside try still runs finally, so the reader is
		/// closed, and any failure yields 0.
		/// </summary>
		public int getResourceCnt()
		{	
			SqliteDataReader reader = null;
			SqliteCommand command = m_connection.createCommand();
			try{	
				command.CommandText =  "select count(1) as resource_cnt from res_data";
				reader = command.ExecuteReader();
				
				if (reader.Read())
				{
					return reader.GetInt32(reader.GetOrdinal("resource_cnt"));
				}
			}catch (Exception e)
			{
				Debug.Log("getResourceCnt  fail: " + e.Message);
			}
			finally{
				if (reader != null)
				{
					reader.Close();
				}
			}
			
			return 0;
		}

		/// <summary>
		/// Only the first row is read. Returns null when the table is empty or the query fails.
		/// </summary>
		public res_info getResourceInfo()
		{	
			SqliteDataReader reader = null;
			res_info info = null;
			SqliteCommand command = m_connection.createCommand();
			try{
				command.CommandText =  "select * from res_info";
				reader = command.ExecuteReader();

				if (reader.Read())
				{
					info = m_connection.getDataObject<res_info>(reader);
				}
			}catch (Exception e)
			{
				Debug.Log("getResourceInfo  fail: " + e.Message);
			}
			finally{
				if (reader != null)
				{
					reader.Close();
				}
			}
			
			return info;
		}
		
		/// <summary>
		/// Upserts one resource by name. With an existing mapping row, the size and version are
		/// updated and the blob at that rowid is overwritten. Otherwise a new blob is inserted and
		/// a mapping row points at it. Example: a new name gets blob rowid 7 and mapping (name,
		/// size, 7, version), and a later call with the same name rewrites the blob at rowid 7.
		/// </summary>
		public bool AddResource(SDKResourceInfo info, int size)
		{	
			SqliteCommand command = m_connection.createCommand();
			// The transaction is opened before try, so the catch can roll back every statement. A
			// failure after the blob insert therefore leaves no orphan blob, and the method
			// returns false.
			SqliteTransaction trans = m_connection.beginTransaction();
			command.Transaction = trans;
			SqliteDataReader reader = null;
			try{ 
				command.CommandText =  "select * from res_mapping where  res_name = :a";
				
				command.Parameters.Add("a",DbType.String).Value = info.resName;
				
				reader = command.ExecuteReader();
				
				if (reader.Read())
				{//如果存在，先更新再修改
					// res_rowid is read now because the reader is closed right after, before the
					// same command is reused for the updates.
					int resRowId = reader.GetInt32(reader.GetOrdinal("res_rowid"));
					reader.Close();
					
					command.CommandText = "update res_mapping set res_size = :a,res_ver=:b where res_name=:c";
					command.Parameters.Add("a",DbType.Int32).Value = size;
					command.Parameters.Add("b",DbType.Int32).Value = info.resVersion;
					command.Parameters.Add("c",DbType.String).Value = info.resName;
					command.ExecuteNonQuery();
					
					command.CommandText = "update res_data set res_content = :a where rowid = :b";
					command.Parameters.Add("a",DbType.Binary).Value = info.resContent;
					command.Parameters.Add("b",DbType.Int32).Value = resRowId;
					command.ExecuteNonQuery();
					
					trans.Commit();
					
					return true;
				}
				else
				{//不存在则添加
					reader.Close();
					command.CommandText =  "select count(1) as resource_cnt from res_data";
					reader = command.ExecuteReader();
					if (!reader.Read())
					{
						throw new Exception();
					}
					else
					{
						reader.GetInt32(reader.GetOrdinal("resource_cnt"));
					}

					reader.Close();
					command.CommandText =  "INSERT INTO res_data(res_content) VALUES(:a)";
					command.Parameters.Add("a",DbType.Binary).Value = info.resContent;
					
					if (Convert.ToInt32(command.ExecuteScalar()) < 0)
					{
						throw new Exception("Insert Error");
					}
					
					// Returns the rowid SQLite gave the blob just inserted on this connection,
					// which the mapping row then stores as res_rowid.
					command.CommandText = "select last_insert_rowid()";
					reader = command.ExecuteReader();
					if (!reader.Read())
					{
						throw new Exception();
					}
					int realRowId = reader.GetInt32(0);
					reader.Close();
					command.CommandText = "INSERT INTO res_mapping(res_name,res_size,res_rowid,res_ver) VALUES(:a,:b,:c,:d)";
					command.Parameters.Add("a",DbType.String).Value = info.resName;
					command.Parameters.Add("b",DbType.String).Value = size;
					command.Parameters.Add("c",DbType.Int32).Value = realRowId;
					command.Parameters.Add("d",DbType.String).Value = info.resVersion;
					command.ExecuteNonQuery();
					
					
					trans.Commit();
					
					return true;
				}
			}catch (Exception e)
			{
				Debug.LogError("AddResource: "+ info.resName +",error:" +e.Message);
				trans.Rollback();
				return false;
			}
			finally{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}
		
		/// <summary>
		/// The update has no WHERE clause, so it changes every res_info row. It returns true even
		/// when the table is empty and nothing is changed.
		/// </summary>
		public bool ChangeResourceInfo(int version, int stage)
		{
			SqliteCommand command = m_connection.createCommand();
			try{ 
				command.CommandText = "update res_info set res_stage = :a,res_version=:b";
				command.Parameters.Add("a",DbType.Int32).Value = stage;
				command.Parameters.Add("b",DbType.Int32).Value = version;
				command.ExecuteNonQuery();
				
				return true;
			}catch (Exception e)
			{
				Debug.Log("ChangeResourceInfo " + version + "," + stage + " fail: " + e.Message);
			}

			return false;
		}
		
		/// <summary>
		/// Same as the overload above, but only the version changes and the stage is kept.
		/// </summary>
		public bool ChangeResourceInfo(int version)
		{
			SqliteCommand command = m_connection.createCommand();
			try{ 
				command.CommandText = "update res_info set res_version=:a";
				command.Parameters.Add("a",DbType.Int32).Value = version;
				command.ExecuteNonQuery();
				
				return true;
			}catch (Exception e)
			{
				Debug.Log("ChangeResourceInfo " + version + " fail: " + e.Message);
			}
			
			return false;
		}
		
		/// <summary>
		/// Always returns an object. When the stored res_ver is at least the requested version, the
		/// blob is loaded. When a stored row is older, exist and isNeedUpdate are set true. When no
		/// row is found, exist is false and isNeedUpdate true. Example: stored version 5 with a
		/// request for 3 loads the content, while a request for 6 flags an update.
		/// </summary>
		public SDKResourceInfo GetSDKResourceInfo(string resName, int resVer)
		{
			SqliteDataReader reader = null;
			SqliteCommand command = m_connection.createCommand();
			SDKResourceInfo info = new SDKResourceInfo();
			info.isNeedUpdate = false;
			try{   
				string sql = "select t2.*,t1.* from res_data t1,res_mapping t2 where t1.rowid = t2.res_rowid and t2.res_name =:a";
				
				command.CommandText = sql;
				command.Parameters.Add("a",DbType.String).Value = resName;

				reader = command.ExecuteReader();

				if (reader.Read())
				{
					int recResVer = reader.GetInt32(reader.GetOrdinal("res_ver"));
					if (resVer <= recResVer)
					{
						int len = reader.GetInt32(reader.GetOrdinal("res_size"));
						info.resContent = new byte[len];

						long bytes;
						long fieldOffset = 0;
						using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
						{
							// Reads the blob in chunks the size of res_size and appends each chunk
							// until GetBytes returns 0. Example: a 10-byte blob with res_size 4
							// reads 4, 4 and 2 bytes, and the stream ends with 10 bytes. With
							// res_size 0, the content comes back empty.
							while ((bytes = reader.GetBytes(reader.GetOrdinal("res_content"), fieldOffset, info.resContent, 0, info.resContent.Length)) > 0)
							{
								stream.Write(info.resContent, 0, (int)bytes);
								fieldOffset += bytes;
							}
							info.resContent = stream.ToArray();
						}

						info.resName = resName;
						// The requested version is recorded, not the stored res_ver.
						info.resVersion = resVer;
					}
					else
					{
						info.exist = true;
						info.isNeedUpdate = true;						
					}
				}
				else
				{
					info.exist = false;
					info.isNeedUpdate = true;
				}
			}catch (Exception e)
			{
				// After an error, the object still has isNeedUpdate false and whatever fields were
				// set before the failure.
				Debug.Log("GetSDKResourceInfo " + resName + "," + resVer + " fail: " + e.Message);
			}
			finally{
				if (reader != null)
				{
					reader.Close();
				}
			}
			
			return info;
		}
	}
}
