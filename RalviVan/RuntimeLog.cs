/*
 * Writes timestamped log entries to a file in the program folder, one file per InitLog call,
 * passing each written line through StringEncode.AESEncrypt. WriteLine keeps an entry only if
 * logging is enabled and its type is in the filter list. It opens and closes the file around each
 * entry under a mutex, and after more than MaxLogLines entries it calls InitLog again to start a
 * new file. InitLog must run before anything is written, since it sets the path and fills the
 * filters, and each call starts a background thread that deletes old log files. Entries can also
 * be forwarded to a server regardless of the filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
namespace RalviVan
{
    public class RuntimeLog
    {

        /// <summary>
        /// Counts entries, not lines, so an Error or Exception entry with its call stack counts
        /// once.
        /// </summary>
        private static int MaxLogLines = 1000;
        private static int lognums = 0;
        /// <summary>
        /// Set to true here, so every line goes through StringEncode.AESEncrypt, and the plain-text
        /// branches in WriteLine run only if this is changed.
        /// </summary>
        private static bool Encode = true;
        public static void InitLog()
        {
            // When logging is disabled the path and filters stay unset, but the cleanup thread
            // still starts and returns at once because LogDirectory is unset.
            if (!m_bDisableLog)
            {
                LogDirectory = Application.StartupPath;
                // The name carries the start time to the second, so a rollover within the same
                // second reuses that file and appends to it.
                m_LogFilePath = Application.StartupPath + "\\HSlog_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".log";
                try
                {
                    if (!File.Exists(m_LogFilePath))
                    {
                        // Creates the empty file and closes it at once, since WriteLine reopens it
                        // for each entry.
                        FileStream fs = File.Create(m_LogFilePath);
                        fs.Close();
                    }
                    // This runs again on every rollover; the filters are set only while the list
                    // is empty, so a type that RemoveFilter took out stays out.
                    if (m_listLogFilter.Count == 0)
                    {
                        m_listLogFilter.Add(LogType.Exception);
                        m_listLogFilter.Add(LogType.Error);
                        m_listLogFilter.Add(LogType.Normal);
                    }

                }
                catch (Exception e)
                {

                    MessageBox.Show( e.Message+"日志异常");
                    // Shows the message and rethrows, so a failure during startup reaches Main,
                    // which calls InitLog outside its try.
                    throw e;
                }


            }


            // A new thread starts on every call, including each rollover from WriteLine.
            Thread deletelog = new Thread(deleteLog); //执行删除的线程
            deletelog.IsBackground = true;  //当主线程结束的时候，自动结束其创建的线程。
            deletelog.Start();

        }


        /// <summary>
        /// 定时删除日志
        /// </summary>
        public static void deleteLog()
        {


            // Any failure, such as a file that cannot be deleted, ends the scan silently.
            try
            {

                if (String.IsNullOrEmpty(LogDirectory))
                {
                    return;
                }
                String filedir = LogDirectory;
                if (Directory.Exists(filedir))
                {
                    DirectoryInfo dir = new DirectoryInfo(filedir);
                    FileInfo[] file = dir.GetFiles();

                    foreach (FileInfo file_inner in file)
                    {
                        // Every file in the startup folder whose name contains .log is checked,
                        // not only the files this class creates.
                        if (file_inner.Name.Contains(".log"))
                        {

                            string[] NameArray = file_inner.Name.Split('_');
                            DateTime dt1;
                            // Takes the date part. For HSlog_2020-01-02-10-11-12.log this is
                            // "2020-01-02". Names without such a date are left alone.
                            if (NameArray.Length == 2 && NameArray[1].Length >= 10 && DateTime.TryParse(NameArray[1].Substring(0, 10), out dt1))
                            {
                                DateTime dt2 = DateTime.Now;

                                TimeSpan ts1 = new TimeSpan(dt1.Ticks);
                                TimeSpan ts2 = new TimeSpan(dt2.Ticks);
                                // Duration makes the gap absolute, so a date in the future also
                                // counts as old. Days counts whole days: a file dated seven days
                                // and twenty hours back gives 7 and is kept, and one dated eight
                                // days back gives 8 and is deleted.
                                TimeSpan ts = ts2.Subtract(ts1).Duration();
                                int day = ts.Days;
                                if (day > 7)
                                {
                                    File.Delete(file_inner.FullName);
                                    // This WriteLine waits on the log mutex like any other writer.
                                    WriteLine(LogType.Normal, "删除log文件" + file_inner.FullName);


                                }
                            }

                        }
                    }
                }

            }
            catch (Exception)
            {
            }

        }



        /// <summary>
        /// 启动或关闭系统日志
        /// </summary>
        /// <param name="bEn">true为启动日志，false为关闭日志</param>
        public static void Enable(bool bEn = true)
        {
            // Only sets the flag that InitLog and WriteLine read. Calling Enable(false) after
            // InitLog stops writing but keeps the file.
            m_bDisableLog = !bEn;
        }

        /// <summary>
        /// 添加日志类型
        /// </summary>
        /// <param name="type">日志类型</param>
        public static void AddFilter(LogType type)
        {
            // Adding a type that is already present does nothing, so the list holds no duplicates.
            if (!m_listLogFilter.Contains(type))
            {
                m_listLogFilter.Add(type);
            }
        }

        /// <summary>
        /// 移除指定类型日志
        /// </summary>
        /// <param name="type">日志类型</param>
        public static void RemoveFilter(LogType type)
        {
            if (m_listLogFilter.Contains(type))
            {
                m_listLogFilter.Remove(type);
            }
        }

        /// <summary>
        /// 结束日志
        /// </summary>
        public static void Dispose()
        {
            // WriteLine closes its writer after every entry, so here this only closes a writer
            // that is already closed, if anything was written.
            if (m_streamLog != null)
            {
                m_streamLog.Close();
            }
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="strMsg">日志内容</param>
        public static void WriteLine(LogType type, string strMsg,bool sendserver = false,string systemodel = "business")
        {

            try
            {
                // The type name is taken from m_strMsgType by the enum value, so the two must stay
                // in the same order. For example, LogType.Normal is 2 and picks "Normal".
                string sTime = string.Concat("[ ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), " ", m_strMsgType[(int)type], " ] : ", strMsg);
                // Before InitLog the filter list is empty, so nothing is written.
                if (!m_bDisableLog && m_listLogFilter.Contains(type))
                {
                    // Serialises writers across threads, such as the cleanup thread and the UI
                    // thread.
                    m_mutexLog.WaitOne();
                    try
                    {
                        // A new writer in append mode is opened per entry, so the file is not held
                        // open between entries.
                        m_streamLog = new StreamWriter(m_LogFilePath, true);
                        if (Encode)
                        {
                            string sv = StringEncode.AESEncrypt(sTime);
                            m_streamLog.WriteLine(sv);
                        }
                        else { m_streamLog.WriteLine(sTime); }
                        if (LogType.Exception == type || LogType.Error == type)
                        {
                            StackTrace stackTrace = new StackTrace();
                            StackFrame[] listFrames = stackTrace.GetFrames();
                            string strInfo = string.Empty;
                            string vstr = StringEncode.AESEncrypt("\tCall Stark : ");
                            if (Encode)
                                m_streamLog.WriteLine(vstr);
                            else
                                m_streamLog.WriteLine("\tCall Stark : ");
                            // Starts at 1 to skip WriteLine's own frame and stops at the first
                            // frame whose IL offset is unknown (-1).
                            for (int i = 1; i < listFrames.Length; i++)
                            {
                                if (-1 == listFrames[i].GetILOffset())
                                {
                                    break;
                                }
                                strInfo += "\t\t" + listFrames[i].GetMethod().DeclaringType.FullName + "." + listFrames[i].GetMethod().Name + "()\r\n";
                            }
                            // The whole collected stack is encrypted as one string, not frame by
                            // frame.
                            string vstrinf = StringEncode.AESEncrypt(strInfo);
                            if (Encode)
                                m_streamLog.WriteLine(vstrinf);
                            else
                                m_streamLog.WriteLine(strInfo);
                        }


                        m_streamLog.Close();
                        lognums++;
                        // With MaxLogLines at 1000, the 1001st entry resets the counter, and later
                        // entries go to a new file.
                        if (lognums > MaxLogLines)
                        {
                            lognums = 0;
                            // Runs while this thread still holds m_mutexLog, so the new cleanup
                            // thread's own WriteLine waits until the release below.
                            RuntimeLog.InitLog();

                        }
                    }
                    catch
                    {
                    }
                    // Reached even when writing failed, because the inner catch swallows the
                    // error, so each WaitOne is matched by a release.
                    m_mutexLog.ReleaseMutex();
                }
            }
            catch (Exception)
            {
            }
            // Runs apart from file logging, so it also sends when logging is disabled or the type
            // is filtered out.
            if (sendserver == true)
            {
                String systemsinfo = "";
                // Error maps to "error", Exception to "warning" and Normal to "stat".
                if (type == LogType.Error)
                {
                    systemsinfo = "error";
                }
                else if (type == LogType.Exception)
                {
                    systemsinfo = "warning";
                }
                else systemsinfo = "stat";
                RequestManager.SendMSGTOServer("", systemsinfo, systemodel, 0, strMsg, false, null, null);
            }

        }

        /// <summary>
        /// The values index m_strMsgType, so new members need a matching name there.
        /// </summary>
        public enum LogType
        {
            Error,
            Exception,
            Normal
        }

        private static string LogDirectory;
        private static string m_LogFilePath = "";
        private static StreamWriter m_streamLog = null;
        private static bool m_bDisableLog = false;
        private static string[] m_strMsgType = new string[] { "Error", "Exception", "Normal" };
        private static List<LogType> m_listLogFilter = new List<LogType>();
        /// <summary>
        /// The mutex is unnamed, so it coordinates threads in this process only.
        /// </summary>
        private static Mutex m_mutexLog = new Mutex();
    }
}
