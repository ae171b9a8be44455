/*
 * Wraps one Mono.Data.Sqlite connection to a database file; open() must run before any other call
 * and close() releases it. execDML and execQuery each build a fresh command on the shared
 * connection, keep it in m_Command, and return either the affected-row count or a reader.
 * getDataObject copies the current row of such a reader into a new object by matching field names
 * to column names. Transactions and raw commands go straight back to the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;
using System.Text;
using UnityEngine;
using Mono.Data.Sqlite;

namespace TaltaNex.Database
{
    public class JRDB_SQLiteConnection
    {
        /// <summary>
        /// Set by open() and cleared by close(); execDML and execQuery throw while it is null.
        /// </summary>
        private SqliteConnection m_Connection;
        private SqliteCommand m_Command;
        private SqliteDataReader m_Reader;

        /// <summary>
        /// Builds a "URI=file:" connection string from szFile and sets the password only when it is
        /// non-empty. Any exception is logged and not rethrown, so callers see success only through
        /// the log and later calls.
        /// </summary>
        public void open(string szFile, string password)
        {
            try
            {
                string URI_DATA = "URI=file:" + szFile;
                m_Connection = new SqliteConnection(URI_DATA);
                if (password != null && password.Length > 0)
                {
                    m_Connection.SetPassword(password);
                }
                m_Connection.Open();
                Debug.Log("Connected to db "+szFile);
            }
            catch (Exception ex)
            {
                Debug.Log("Connected to db " + szFile+" fail:"+ ex.Message);
            }
        }

        /// <summary>
        /// Disposes the command and reader, closes the connection, then nulls all three. Each step
        /// checks for null first, so calling it before open() or a second time only logs again.
        /// </summary>
        public void close()
        {
            if(m_Command!=null)
            {
                m_Command.Dispose();
            }
            m_Command = null;
            if (m_Reader != null)
            {
                m_Reader.Dispose();
            }
            m_Reader = null;
            if (m_Connection != null)
            {
                m_Connection.Close();
            }
            m_Connection = null;
            Debug.Log("Disconnected from db.");
        }

        /// <summary>
        /// Runs a statement that returns no rows and returns the count that ExecuteNonQuery
        /// reports.
        /// </summary>
        public int execDML(string szSQL)
        {
            if (m_Connection == null)
            {
                throw new Exception("execDML "+szSQL + " fail:db not open or closed");
            }
            m_Command = m_Connection.CreateCommand();
            m_Command.CommandText = szSQL;
            return m_Command.ExecuteNonQuery();
        }

        /// <summary>
        /// The returned reader is not stored in m_Reader, so close() does not dispose it and the
        /// caller owns it.
        /// </summary>
        public SqliteDataReader execQuery(string szSQL)
        {
            if (m_Connection == null)
            {
                throw new Exception("execQuery " + szSQL + " fail:db not open or closed");
            }
            m_Command = m_Connection.CreateCommand();
            m_Command.CommandText = szSQL;
            return m_Command.ExecuteReader();
        }

        public SqliteTransaction beginTransaction()
        {
            return m_Connection.BeginTransaction();
        }

        public SqliteCommand createCommand()
        {
            return m_Connection.CreateCommand();
        }

        /// <summary>
        /// Fills a T from the row the reader is positioned on, matching public field names to
        /// column names. A missing column makes GetOrdinal throw, and that exception is logged and
        /// rethrown.
        /// </summary>
        public T getDataObject<T>(SqliteDataReader reader) where T : new()
        {
            // For a reference type, default(T) is null, so a new T is created. For a struct, obj
            // holds the boxed default, SetValue edits that box, and the final cast unboxes it.
            object obj = default(T);
            if (obj == null)
            {
                obj = new T();
            }
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                try
                {
                    // Only int, float, string and byte[] fields are filled; fields of any other
                    // type keep the values new T() gave them.
                    if (field.FieldType == typeof(int))
                    {
                        int val = reader.GetInt32(reader.GetOrdinal(field.Name));
                        field.SetValue(obj, val);
                    }
                    else
                    {
                        if (field.FieldType == typeof(float))
                        {
                            float val = reader.GetFloat(reader.GetOrdinal(field.Name));
                            field.SetValue(obj, val);
                        }
                        else
                        {
                            if (field.FieldType == typeof(string))
                            {
                                string val = reader.GetString(reader.GetOrdinal(field.Name));
                                field.SetValue(obj, val);
                            }
                            else
                            {
                                if (field.FieldType == typeof(byte[]))
                                {
                                    using (var stream = new MemoryStream())
                                    {
                                        // Reads the blob in 10 KiB chunks and advances idx by what
                                        // GetBytes returned. For example, a 25,000-byte blob
                                        // yields 10240, 10240 and 4520 bytes, then 0 ends the
                                        // loop.
                                        var buffer = new byte[10*1024];
                                        long idx = 0;
                                        long count = 0;
                                        while ((count = reader.GetBytes(reader.GetOrdinal(field.Name), idx, buffer, 0, buffer.Length)) > 0)
                                        {
                                            stream.Write(buffer, 0, (int)count);
                                            idx += count;
                                        }
                                        field.SetValue(obj, stream.ToArray());
                                        buffer = null;
                                    }
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    Debug.Log("read "+field.Name + " fail:"+ ex.Message);
                    throw ex;
                }
            }
            return (T)obj;
        }
    }


}
