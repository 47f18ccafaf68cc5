/*
 * Wraps one SQLite connection to the file data.hsdata in DataInfoManager.m_strDataDirectory. The
 * constructor makes sure the file exists and builds the connection without opening it, so callers
 * call connect() first. IsTableExist and Execute return false on a closed connection. The
 * reader-based queries fail inside their catch blocks, and ReadKeyExecute works regardless.
 * Results come back flattened into strings, and errors are logged rather than thrown, each method
 * signalling them in its own way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;


namespace RalviVan
{
    /// <summary>
    /// An advanced SQLite helper class.[SQLite 帮助类，提供通用的数据库访问] 
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// Created in the constructor; if construction fails it stays null, and connect() then
        /// catches the resulting exception and returns false.
        /// </summary>
        private SQLiteConnection conn;
        private string strConnect;                                              // 连接字符串

        private string strDBFilePath;
        /// <summary>
        /// SQLite DB Connection (创建数据库)
        /// </summary>
        public SQLiteHelper()
        {
            try
            {
                // If Init has not set the data directory, null plus the suffix leaves
                // "\data.hsdata", a path at the root of the current drive.
                string file = DataInfoManager.m_strDataDirectory;
                // 断开的时候判断目录，重新创建在文件打开。
                file += "\\data.hsdata";

                // OpenOrCreate creates an empty file when none exists; the stream is closed at
                // once because only the file's existence is needed here.
                FileStream fs = new FileStream(file, FileMode.OpenOrCreate);
                strDBFilePath = file;
                fs.Close();

                strConnect = "Data Source=" + strDBFilePath + ";Version=3;";
                if (conn == null)
                {
                    conn = new SQLiteConnection(strConnect);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// 打开数据库连接【如果数据库文件不存在，那么启用该连接，会自动创建一个数据库文件】
        /// </summary>
        public bool connect()
        {
            // Opening a connection that is already open throws, so a second connect() returns
            // false even though the connection is usable.
            bool isConnect = false;
            try
            {
                conn.Open();
                isConnect = true;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "##打开数据库连接：" + e.Message);
                isConnect = false;
            }
            return isConnect;
        }

        /// <summary>
        /// 是否连接成功
        /// </summary>
        public ConnectionState GetSQLiteConnectionRet()
        {
            // A null connection reports Closed instead of throwing.
            ConnectionState state = ConnectionState.Closed;
            try
            {
                if (conn == null)
                {
                    return state;
                }
                state = conn.State;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "DataBase connect Error : " + ex.Message);
            }
            return state;
        }

        /// <summary>
        /// 判断某表格是否存在
        /// </summary>
        /// <param name="strTableName">表名</param>
        public bool IsTableExist(string strTableName)
        {
            // A closed connection or a query error reports false, the same as a missing table.
            bool bExist = false;
            if (conn.State == ConnectionState.Open)
            {
                try
                {
                    // 2014-05-21
                    string sqlstr = "SELECT count(*) FROM sqlite_master WHERE type='table' AND name=@name;";
                    SQLiteCommand cmd = new SQLiteCommand(sqlstr, conn);
                    cmd.Parameters.AddWithValue("@name", strTableName ?? "");

                    cmd.ExecuteNonQuery();

                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                    {
                        bExist = false;
                    }
                    else
                    {
                        bExist = true;
                    }

                }
                catch (Exception ex)
                {
		    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                }
            }

            return bExist;
        }

        /// <summary>
        /// 执行一个sql语句
        /// </summary>
        /// <param name="sql">要执行的sql语句</param>
        public bool Execute(string sql)
        {
            // Without an open connection, sql is not run and the result is false; true means only
            // that the statement ran without an exception, not that any row changed.
            bool ret = false;
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            if (conn.State == ConnectionState.Open)
            {
                try
                {
                    ret = true;
                    cmd.ExecuteNonQuery();

                    return ret;
                }
                catch (Exception ex)
                {
                    ret = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }
            return ret;
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any quote inside it, so my"t becomes
            // "my""t"; null gives two quotes with nothing between them.
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Returns the first column of each row as text with a space appended, so a value of 5
        /// becomes "5 ". On error the rows read so far are kept, and the result is never null.
        /// </summary>
        public List<string> ReadExecute(string TableName)
        {
            List<string> list = new List<string>();

            string sql = "select * from " + QuoteIdentifier(TableName);

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            string s = "";
            try
            {
                SQLiteDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    s = reader[0] + " ";
                    list.Add(s);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
            }

            return list;
        }

        public string ReadKeyExecute(string TableName)
        {
            if (string.IsNullOrEmpty(TableName))
                return "";

            DataTable dt = new DataTable();

            string sql = "pragma table_info (" + QuoteIdentifier(TableName) + ")";

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            string s = "";
            // A single space is returned when the table has no primary key, does not exist or the
            // query fails; an empty name returns "" instead.
            string keycolname = " ";
            try
            {
                // Fill opens and closes a closed connection by itself, so this method works
                // without connect().
                SQLiteDataAdapter adp = new SQLiteDataAdapter(cmd);
                if (adp.Fill(dt) != 0)
                {
                    foreach (DataRow db in dt.Rows)
                    {
                        s = string.Format("{0}", db["pk"]);
                        if (s == "1")
                        {
                            keycolname = string.Format("{0}", db["name"]);
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
            }

            return keycolname;
        }

        /// <summary>
        /// 执行一个查询语句（全部查询信息）
        /// 调用该方法请注意10秒问题？
        /// </summary>
        /// <param name="strSql">要执行的查询语句</param>
        /// <returns>返回一个数据仓库租，租里面是数据库查询的数据</returns>
        public List<string> ExecuteQueryAll(string strSql)
        {
            // Each row becomes one string of its columns joined by '|', so (1, 'abc', NULL) gives
            // "1|abc|"; a value that itself contains '|' cannot be told apart afterwards.
            List<string> AllQueryRet = new List<string>();
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            string s = "";
            try
            {
                SQLiteDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    s = "";
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (i != 0)
                        {
                            s += "|";
                        }
                        s += reader[i];
                    }
                    /* 当全部检索完成后，将检索字符串加入返回队列 */
                    AllQueryRet.Add(s);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                // Unlike ReadExecute, a failure returns null and drops the rows already read, so
                // callers must check for null.
                return null;
            }

            return AllQueryRet;

        }

        /// <summary>
        /// 执行一个查询语句（仅返回第一行第一列的数据）
        /// 特别注意：该方法查询语句不要返回多个列和多行
        /// </summary>
        /// <param name="sql">要执行的查询语句</param>
        /// <returns>查询的第一行第一列的结果</returns>
        public string ExecuteQuery(string sql)
        {
            string temp = "";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            try
            {
                SQLiteDataReader reader = cmd.ExecuteReader();

                // Each Read overwrites temp, so with several rows the first column of the last row
                // is returned. No rows or a NULL give "", and an error returns whatever was read
                // before it.
                while (reader.Read())
                {
                    temp = reader[0] + "";
                }
                reader.Close();
                return temp;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                return temp;
            }
        }
    }
}
