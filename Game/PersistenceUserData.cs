/*
 * Stores mail, notice and recent-server records for the player in a local SQLite database file
 * under the extended resource path. The first getInstance call builds the single instance. Its
 * constructor copies a bundled template database to disk when the file is missing, then opens one
 * connection that every method shares. Each method builds its SQL text with string.Format, passes
 * text values through escapeSql, and runs the result on that connection. Errors are caught and
 * logged, so reads fall back to an empty or partial list, zero or null, and writes return false
 * instead of throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;
using TaltaNex;
using TaltaNex.Database;

public class PersistenceUserData
{
	static private PersistenceUserData m_instance = null;
	
	JRDB_SQLiteConnection m_connection = null;
	
	PersistenceUserData()
	{
		// The path is fixed, so the bundled template is written only on a run where the file is
		// missing; later runs reuse the file and keep the rows already stored.
		string filePath = GlobalConfig.getInstance().getExtendResPath() + "player.db";
		
		if(!isFileExist(filePath))
		{
			//read from resources
			TextAsset t = Resources.Load("Raw/player") as TextAsset;
			Debug.Log("player db not exist ,create new");
			CreateFile(filePath, t.bytes);
		}

		// This one connection stays open for the whole life of the instance and is closed only in
		// the finalizer.
		m_connection = new JRDB_SQLiteConnection();
		m_connection.open(filePath, "DB_PASSWORD_PLACEHOLDER");
	}
	
	~PersistenceUserData()
	{
		if(m_connection != null)
		{
			m_connection.close();
			m_connection = null;
		}
	}
	private static bool isFileExist(string path)
	{
		FileInfo fi = new FileInfo(path);
		if(fi.Exists)
		{
			return true;	
		}
		return false;
	}
	private void CreateFile(string path,byte[] content)
    {
        FileInfo file = new FileInfo(path); 
        if (!Directory.Exists(file.DirectoryName))
        {
            Directory.CreateDirectory(file.DirectoryName);
        }
        FileStream fs = new FileStream(file.FullName, FileMode.Create);
        fs.Write(content, 0, content.Length);
        fs.Flush();
        fs.Close();
    }

	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. it's
	/// becomes it''s; null stays null, which string.Format writes as nothing.
	/// </summary>
	private static string escapeSql(object value)
	{
		if(value == null)
		{
			return null;
		}
		return value.ToString().Replace("'", "''");
	}
	
	static public PersistenceUserData getInstance()
	{
		if(m_instance == null)
		{
			m_instance = new PersistenceUserData ();
		}
		return m_instance;
	}
	
	/// <summary>
	/// Only drops the cached instance; the old connection closes when its finalizer runs, and the
	/// next getInstance opens a new connection on the same file.
	/// </summary>
	static public void destroy()
	{
		if(m_instance == null)
		{
			return;
		}
		Debug.Log("MailNoticeData destroy");
		m_instance = null;
	}
	
	//获取玩家邮件
	public List<user_mail> getMailListByPlayerId(int user_id)
	{
		SqliteDataReader reader = null;
		
		List<user_mail>  mailList = new List<user_mail>();
		
		try
		{	
			// Rows come back highest rowid first. The finally block closes the reader even when
			// mapping a row throws, and rows read before a failure stay in the returned list.
			string sql = string.Format("select * from user_mail where user_id={0} order by rowid desc",user_id);
			reader = m_connection.execQuery(sql);
			
			while(reader.Read())
			{
				user_mail mail = m_connection.getDataObject<user_mail>(reader);
				mailList.Add(mail);
			}
		}
		catch(Exception e)
		{
		    Debug.Log("getMailListByPlayerId "+user_id+" fail: " + e.Message);
		}
		finally
		{
			if(reader != null)
			{
				reader.Close();
			}
		}
		return mailList;
	}


	//删除玩家邮件
	public bool deleteExcessMailByPlayerId(int del_mailCount,int user_id)
	{
		try
		{	
			// Deletes the del_mailCount rows with the lowest rowid for this user: with rowids 3,
			// 5, 8 and 9 and a count of 2, rows 3 and 5 are removed.
			string sql = string.Format("delete from user_mail where rowid in(select m.rowid from user_mail m where m.user_id={1} order by m.rowid limit {0}) and  user_id={1}",del_mailCount,user_id);
			// Here and in the other write methods, true only means execDML did not throw, not that
			// any row changed.
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("deleteExcessMailByPlayerId" + " fail: " + e.Message);
		}
		return false;
	}
	//设置邮件已读
	public bool setMailRead(int mail_id)
	{
		try
		{	
			// Sets read to 1, while getUnreadMailCount counts rows whose read is 0.
			string sql = string.Format("update user_mail set read = {0} where mail_id={1}",1,mail_id);
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("setMailRead "+mail_id+" fail: " + e.Message);
		}
		return false;
	}
	//添加玩家邮件
	public bool addMail(user_mail mail)
	{
		try
		{
			// mail_id is not in the column list, so it is never taken from the passed object.
			string sql = string.Format("insert into user_mail (user_id,title,senderId,sendername,content,sendTime,read) values ({0},'{1}',{2},'{3}','{4}','{5}',{6})",mail.user_id,escapeSql(mail.title),mail.senderId,escapeSql(mail.sendername),escapeSql(mail.content),escapeSql(mail.sendTime),mail.read);
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log ("addMail fail: " + e.Message);
		}
		return false;
	}
	//删除玩家邮件
	public bool deleteMail(int mail_id)
	{
		try
		{	
			string sql = string.Format("delete from user_mail where mail_id={0}",mail_id);
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("deleteMail "+mail_id+" fail: " + e.Message);
		}
		return false;
	}
	//删除玩家邮件
	public bool deleteMailByPlayerId(int user_id)
	{
		try
		{	
			string sql = string.Format("delete from user_mail where user_id={0}",user_id);
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("deleteMailByPlayerId "+user_id+" fail: " + e.Message);
		}
		return false;
	}
	//获取未读邮件个数
	public int getUnreadMailCount(int user_id)
	{

		SqliteDataReader reader = null;
		try
		{
			// count(1) returns one row even when nothing matches, so the final 0 is reached only
			// after an exception.
			string sql = string.Format("select count(1) as unread_count from user_mail where user_id={0} and read={1}",user_id,0);
			reader = m_connection.execQuery(sql);
			if(reader.Read())
			{
				return reader.GetInt32(reader.GetOrdinal("unread_count"));
			}
		}
		catch(Exception e)
		{
		    Debug.Log("deleteMailByPlayerId "+user_id+" fail: " + e.Message);
		}
		finally
		{
			if(reader != null)
			{
				reader.Close();
			}
		}
		return 0;
	}
	//获取公告
	public List<notice> getNoticeList()
	{
		SqliteDataReader reader = null;
		
		List<notice>  noticeList = new List<notice>();
		
		try
		{	
			string sql = string.Format("select * from notice");
			reader = m_connection.execQuery(sql);
			
			while(reader.Read())
			{
				notice n = m_connection.getDataObject<notice>(reader);
				noticeList.Add(n);
			}
		}
		catch(Exception e)
		{
		    Debug.Log("getNoticeList fail: " + e.Message);
		}
		finally
		{
			if(reader != null)
			{
				reader.Close();
			}
		}
		return noticeList;
	}
	//添加公告
	public bool addNotice(notice notice)
	{
		try
		{
			string sql = string.Format("insert into notice (notice_id,content,popup,imageName,title,backgroundImgId) values ({0},'{1}',{2},'{3}','{4}','{5}')",notice.notice_id,escapeSql(notice.content),notice.popup,escapeSql(notice.imageName),escapeSql(notice.title),escapeSql(notice.backgroundImgId));
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log ("addNotice fail: " + e.Message);
		}
		return false;
	}
	//标记不需弹出
	public bool setNoticeNotPopup()
	{
		try
		{	
			// The where 1=1 clause matches every row, so every notice loses its popup flag.
			string sql = string.Format("update notice set popup = 0 where 1=1");
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("setNoticeNotPopup  fail: " + e.Message);
		}
		return false;
	}
	//删除公告
	public bool deleteNotice(int noticeId)
	{
		try
		{	
			string sql = string.Format("delete from notice where notice_id={0}",noticeId);
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("deleteNotice "+noticeId+" fail: " + e.Message);
		}
		return false;
	}
	//删除所有公告
	public bool deleteNotices()
	{
		try
		{	
			string sql = string.Format("delete from notice where 1=1");
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log("deleteNotices  fail: " + e.Message);
		}
		return false;
	}
	/// <summary>
	/// Works as an upsert keyed by third_part_id: the update text is built first and is replaced by
	/// an insert when no row exists yet.
	/// </summary>
	public bool setRecentServerByThirdPartId(user_server server)
	{ 
		try
		{
			string sql = string.Format("update user_server set zone_id = {0} where third_part_id = '{1}'",server.zone_id,escapeSql(server.third_part_id));
			// The lookup also returns null when its own query fails, so a failed lookup leads to
			// the insert path as well.
			if(getRecentServerByThirdPartId(server.third_part_id)==null)
			{
				sql = string.Format("insert into user_server (third_part_id,zone_id) values ('{0}',{1})",escapeSql(server.third_part_id),server.zone_id);
				
			}
			m_connection.execDML(sql);
			return true;
		}
		catch(Exception e)
		{
		    Debug.Log ("setUserServer fail: " + e.Message);
		}
		return false; 
	}
	public user_server getRecentServerByThirdPartId(string thirdPartId)
	{
		SqliteDataReader reader = null;
		user_server  server=null;
		
		try
		{	
			string sql = string.Format("select * from user_server where third_part_id='{0}'",escapeSql(thirdPartId));
			reader = m_connection.execQuery(sql);
			
			if(reader.Read())
			{
				server = m_connection.getDataObject<user_server>(reader);
			}
		}
		catch(Exception e)
		{
		    Debug.Log("getRecentServerByThirdPartId "+thirdPartId+" fail: " + e.Message);
		}
		finally
		{
			if(reader != null)
			{
				reader.Close();
			}
		}
		return server;
	} 
}
