/*
 * Lazily created singleton over a second password-opened SQLite file, sdk_resource.db, with the
 * same table layout as resource.db and only read access here. Unlike
 * JRPersistenceResourceData.GetSDKResourceInfo, the version check here compares against the
 * file-wide res_info version rather than each resource's res_ver, and a miss returns null instead
 * of a flagged object.
 */
using System;
using System.Text;
using Mono.Data.Sqlite;
using System.Data;
using UnityEngine;
using TaltaNex.Database;

namespace TaltaNex.Resource
{
	public class PersistenceSDKResourceData
	{
		/// <summary>
		/// destroy only clears this reference, and the connection closes when the finalizer of the
		/// dropped instance runs.
		/// </summary>
		private static PersistenceSDKResourceData m_instance;
		private JRDB_SQLiteConnection m_connection;
		
		private PersistenceSDKResourceData()
		{
			// The file name is appended straight onto the path, so the base path must end with a
			// separator.
			string path = JRUserSetConfig.GetExtendResPath() + "sdk_resource.db";
			m_connection = new JRDB_SQLiteConnection();
			m_connection.open(path,"<database-password>");
		}
		
		~PersistenceSDKResourceData()
		{
			if (m_connection != null)
			{
				m_connection.close();
				m_connection = null;
			}
		}
		
		public static PersistenceSDKResourceData getInstance()
		{
			if (m_instance == null)
			{
				m_instance = new PersistenceSDKResourceData();
			}
			return m_instance;
		}
		
		public static void destroy()
		{
			if (m_instance == null)
			{
				return;
			}
			
			Debug.Log("BaseSDKResourceData destroy");
			
			m_instance = null;
		}

		/// <summary>
		/// Returns the first res_info row, or null when the table is empty or the query fails.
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
		
		public SDKResourceInfo GetSDKResourceInfo(string resName, int resVer)
		{
			SqliteDataReader reader = null;
			SDKResourceInfo info = new SDKResourceInfo();
			res_info resourceInfo = this.getResourceInfo();
			// With no res_info row the lookup is skipped and null is returned.
			if (resourceInfo == null)
			{
				return null;
			}
			if (resourceInfo != null)
			{
				// The requested version must not exceed this database-wide version. Example: with
				// a cached version of 4, requests for 1 to 4 load content and a request for 5
				// returns null.
				int cachedResVer = resourceInfo.res_version;
				try{   
					// All mapping columns are selected along with the blob, so res_size is
					// available for sizing the read buffer.
					string sql = "select t2.*,t1.res_content from res_data t1,res_mapping t2 where t1.rowid = t2.res_rowid and t2.res_name = :a";
					
					SqliteCommand command = m_connection.createCommand();
					command.CommandText = sql;
					command.Parameters.Add("a",DbType.String).Value = resName;
					reader = command.ExecuteReader();
					
					if (reader.Read())
					{
						if (resVer <= cachedResVer)
						{
							int len = reader.GetInt32(reader.GetOrdinal("res_size"));
							info.resContent = new byte[len];

							long bytes;
							long fieldOffset = 0;
							using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
							{
								// Same chunked copy as the other store: each read uses a buffer
								// the length of res_size, and reading continues at the growing
								// offset until GetBytes returns 0.
								while ((bytes = reader.GetBytes(reader.GetOrdinal("res_content"), fieldOffset, info.resContent, 0, info.resContent.Length)) > 0)
								{
									stream.Write(info.resContent, 0, (int)bytes);
									fieldOffset += bytes;
								}
								info.resContent = stream.ToArray();
							}

							info.resName = resName;
							// The caller's requested version is stored, not the cached one.
							info.resVersion = resVer;
						}
						else
						{
							return null;
						}
					}
					else
					{
						return null;
					}
				}catch (Exception e)
				{
					// After an exception, the partly filled object is returned rather than null.
					Debug.Log("GetSDKResourceInfo " + resName + "," + resVer + " fail: " + e.Message);
				}
				finally{
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
			
			return info;
		}
	}
}
