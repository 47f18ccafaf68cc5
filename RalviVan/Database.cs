/*
 * Wraps one shared SQLiteHelper connection with table creation and simple read and write helpers
 * for three tables: basicinfotable for environment details, deviceinfo keyed by device serial, and
 * usinginfotable for the launch count and its last upload time. DataInit opens the connection if
 * it is closed and then DataBaseInit creates any missing table, so it has to run before the query
 * methods. Statements are built as strings. Values pass through EscapeSql inside single quotes,
 * while column names given as key are spliced in as they are. Query results come back as lists of
 * strings that the callers split on '|'.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace RalviVan
{
    /// <summary>
    /// 数据库相关
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// Every method shares this one static helper and its connection, so calls from the
        /// collection thread and any other thread go through the same instance.
        /// </summary>
        public static SQLiteHelper m_db = new SQLiteHelper();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each quote lets the value sit inside a single-quoted SQL literal: it's
            // becomes it''s. A null stays null and, when concatenated into a statement, becomes
            // the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 数据库初始化
        /// </summary>
        public static void DataInit()
        {
            try
            {
                // Connects only when the helper reports Closed, so calling DataInit again on an
                // open connection does not reconnect.
                if (Database.m_db.GetSQLiteConnectionRet() == ConnectionState.Closed)
                {
                    Database.m_db.connect();
                }

                // Runs even when the connection was already open, so it also restores tables
                // dropped after start-up.
                DataBaseInit();
            }
            catch (Exception ex)
            {
                // Errors from connecting or creating tables are logged and not rethrown, so
                // callers cannot tell whether the database is ready.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 数据库初始化
        /// 此处负责检查数据库表是否齐全，缺少时重新创建
        /// </summary>
        /// <returns></returns>
        public static void DataBaseInit()
        {
            try
            {
                // Each table is checked on its own, so one missing table is recreated without
                // touching the others.
                if (m_db.IsTableExist("deviceinfo") == false)
                {
                    CreateDeviceInfoTable();
                }
                if (m_db.IsTableExist("basicinfotable") == false)
                {
                    CreateBasicInfoTable();
                }
				if(m_db.IsTableExist("usinginfotable") == false)
				{
					CreateUsingInfoTable();
				}
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 创建基础信息数据库表 包括客户端osversion,version,language,安装目录及DPI信息
        /// </summary>
        /// <returns></returns>
        private static bool CreateBasicInfoTable()
        {
            // ossysterm is the primary key, so insert or replace keeps one row per OS string; a
            // new OS string adds a second row instead of replacing the first.
            string strDBCreate = "create table basicinfotable(ossysterm varchar(64) primary key ,version varchar(64),language varchar(64),setuppath varchar(256),DPI int)";
            return m_db.Execute(strDBCreate);
        }
        /// <summary>
        /// 获取数据库中保存的基础信息
        /// </summary>
        /// <returns></returns>
        public static List<string> GetBasicInfoFromDataBase()
        {
            string strQuery = "select * from basicinfotable;";
            // Returns every row; the caller in BuriedPoint compares only the first.
            List<string> strResult = m_db.ExecuteQueryAll(strQuery);
            return strResult;
        }
        /// <summary>
        /// 插入基础信息到数据库中
        /// </summary>
        public static void InsertBasicInfo(string ossysterm, string version, string language, string setuppath, int DPI)
        {
            string strSql = "";
            // The version may be empty, but an empty OS, language or path skips the write without
            // any message.
            if (string.IsNullOrEmpty(ossysterm) == false
                && string.IsNullOrEmpty(language) == false
                && string.IsNullOrEmpty(setuppath) == false)
            {
                // DPI is written as a quoted literal such as '96', which SQLite's integer affinity
                // on the INT column stores as a number.
                strSql = "insert or replace into basicinfotable (ossysterm ,version,language,setuppath,DPI) values('" + EscapeSql(ossysterm) + "','" + EscapeSql(version) + "','" + EscapeSql(language) + "','" + EscapeSql(setuppath) + "','" + DPI + "')";
                // The full statement is logged before it runs, so the log shows the values even if
                // execution fails.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
                m_db.Execute(strSql);
            }
        }
        /// <summary>
        /// 创建deviceinfo数据表用于存储特定设备SN对应的设备初始化信息
        /// 若设备将来应用广泛，采用SN到信息表允许存储较多信息，
        /// 设备的初始化信息扩充可作为deviceinfo的字段扩充，所以采用这种存储方式
        /// </summary>
        /// <returns></returns>
        private static bool CreateDeviceInfoTable()
        {
            // uploadtime is a text column, so readers parse it back into a number themselves.
            string strDBCreate = "create table deviceinfo(DeviceSN varchar(64) primary key NOT NULL,DeviceType varchar(64), totalsize INT ,usingsize INT , isEncrypt bool , isIgnoreguide bool, uploadtime varchar(64))";
            return m_db.Execute(strDBCreate);
        }
        /// <summary>
        /// /根据DeviceSN查询并返回信息
        /// 当数据库不存在时返回""
        /// </summary>
        /// <returns></returns>
        public static string QueryDeviceInfoTablebyDeviceSN(string strSN, string key)
        {
            // key is a column name spliced in unescaped, so callers pass a fixed name such as
            // "uploadtime"; the helper returns a single string.
            string strQuery = "select " + key + " from deviceinfo where DeviceSN  = '" + EscapeSql(strSN) + "'";
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strQuery, false, "business");
            return m_db.ExecuteQuery(strQuery);
        }
        /// <summary>
        /// /根据DeviceSN查询并返回信息列表
        /// </summary>
        /// <returns></returns>
        public static List<string> QueryDeviceInfoTablebyDeviceSN(string strSN)
        {
            string strQuery = "select * from deviceinfo where DeviceSN  = '" + EscapeSql(strSN) + "'";
            List<string> result = m_db.ExecuteQueryAll(strQuery);
            return result;
        }

        /// <summary>
        /// 插入数据至deviceinfo数据表
        /// </summary>
        /// <returns></returns>
        public static void InsertDeviceInfo(string DeviceSN, string DeviceType)
        {
            if (string.IsNullOrEmpty(DeviceSN) == false
                && string.IsNullOrEmpty(DeviceType) == false)
            {
                // Both arguments must be non-empty. Insert or replace on the DeviceSN key replaces
                // an existing row, which resets that serial's sizes, flags and uploadtime to null.
                string strSql = "insert or replace into deviceinfo (devicesn,devicetype) values('" + EscapeSql(DeviceSN) + "','" + EscapeSql(DeviceType) + "' )";
                m_db.Execute(strSql);
            }
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <returns></returns>
        public static void UpdateDeviceInfobyDeviceSN(string strSN, string key, string value)
        {
            try
            {
                // The value is quoted as text whatever the column's type.
                string strSql = "update deviceinfo set " + key + " = '" + EscapeSql(value) + "'" + "where devicesn = '" + EscapeSql(strSN) + "'";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
                m_db.Execute(strSql);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <returns></returns>
        public static void UpdateDeviceInfobyDeviceSN(string strSN, string key, long value)
        {
            try
            {
                // This overload writes the number unquoted, giving for example set totalsize =
                // 1024.
                string strSql = "update deviceinfo set " + key + " = " + value + " where devicesn = '" + EscapeSql(strSN) + "'";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
                m_db.Execute(strSql);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <returns></returns>
        public static void UpdateDeviceInfobyDeviceSN(string strSN, string key, bool value)
        {
            try
            {
                // bool's ToString gives True or False, and that word is spliced unquoted into the
                // statement.
                string strSql = "update deviceinfo set " + key + " = " + value + " where devicesn = '" + EscapeSql(strSN) + "'";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
                m_db.Execute(strSql);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }

        /// <summary>
        /// 创建usinginfotable表用于保存软件的打开使用情况
        /// </summary>
        /// <returns></returns>
        private static bool CreateUsingInfoTable()
        {
            // The table has no key column; the shown callers keep a single row by inserting only
            // when the table is empty.
            string strDBCreate = "create table usinginfotable(opentimes long,uploadtime varchar(64))";
            return m_db.Execute(strDBCreate);
        }
		        /// <summary>
        /// 插入软件的使用情况至usingtable数据表
        /// </summary>
        /// <returns></returns>
        public static bool InsertUsingInfoTable(string key, string value)
        {
				// Fills one named column of a new row; the other column stays null.
				string strSql = "insert into usinginfotable(" + key + ") values ('" + EscapeSql(value) +"')";
				return m_db.Execute(strSql);
        }

        public static List<string> QueryUsingInfoTable(string key)
        {
            // Returns one entry per row, holding only that column.
            string strQuery = "select " + key + " from usinginfotable";
            List<string> result = m_db.ExecuteQueryAll(strQuery);
            return result;
        }

        public static List<string> QueryUsingInfoTable()
        {
            string strQuery = "select * from usinginfotable";
            List<string> result = m_db.ExecuteQueryAll(strQuery);
            return result;
        }

        public static void UpdateUsingInfoTable(string key, string value)
        {
            // There is no where clause, so every row in the table receives the value; values are
            // stored as quoted text, even for opentimes.
            string strSql = "update usinginfotable set " + key + " = '" + EscapeSql(value) + "'";
            m_db.Execute(strSql);
        }
    }
}
