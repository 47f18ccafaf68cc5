/*
 * Checks for, downloads and launches a newer build of this Windows Forms program. A checker polls
 * the version record held in UpdateClass.m_NewversionInfo until it has a version, then keeps that
 * version and its bilingual description for the UI to read. A download runs on one background
 * thread that writes update\new.exe under the startup folder. It records progress in static fields
 * that other threads poll for a progress rate or clear to cancel. A downloaded file counts as
 * ready only when no download is running and its MD5 matches the record's, after which startUpdate
 * hands over to a separate updater executable and exits.
 */
using System;
using System.Runtime.InteropServices;
using System.Management;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Threading;

namespace RalviVan
{
    /// <summary>
    /// 暴露UI调用接口
    /// </summary>
    public class update
    {
        // -------------------------网络连接--------------------------------
        private const int INTERNET_CONNECTION_MODEM = 1;
        /// <summary>
        /// Bit flags returned by InternetGetConnectedState; isnet tests the modem bit before the
        /// LAN bit.
        /// </summary>
        private const int INTERNET_CONNECTION_LAN = 2;

        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// -------------------------终端升级--------------------------------
        private static string newestVersion = "";
        /// <summary>
        /// Last array built by GetUpdateNote, returned again when the chosen description is empty;
        /// null until one has been built.
        /// </summary>
        private static string[] updateTip = null;
        private static string descZH = "";
        private static string descEN = "";
        /// <summary>
        /// Milliseconds checkThread sleeps between polls of the version record.
        /// </summary>
        private static int delaytime = 1000;
        public static string GetCurrentVersion()
        {
            Version ver = new Version(Application.ProductVersion);
            //只有当前3个版本号 不做更改
            string major = ver.Major.ToString();
            string minor = ver.Minor.ToString();
            string build = ver.Build.ToString();
            return major + "." + minor + "." + build;
        }
        /// <summary>
        /// Returns true only when the server version is strictly newer on major, then minor, then
        /// build, and the revision is ignored. With product version 1.2.3, "1.3.0" gives true,
        /// "1.2.3" gives false, and "1.2" gives false because it has two parts. A non-numeric part
        /// makes int.Parse throw and a null argument throws on Split, and both are logged and give
        /// false.
        /// </summary>
        public static bool versioncompare(string newversion)
        {
            bool retflag = false;
            try
            {
                Version ver = new Version(Application.ProductVersion);
                int major = ver.Major;
                int minor = ver.Minor;
                int build = ver.Build;
                string[] newver = newversion.Split('.');
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "服务器版本号" + newversion, false, "business");
                if (newver.Length == 3)
                {
                    if (int.Parse(newver[0]) > major)
                    {
                        return true;
                    }
                    else if (int.Parse(newver[0]) == major)
                    {
                        if (int.Parse(newver[1]) > minor)
                        {
                            return true;
                        }
                        else if (int.Parse(newver[1]) == minor)
                        {
                            if (int.Parse(newver[2]) > build)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ec)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "服务器版本号异常" + ec.Message, false, "business");
            }
            return retflag;
        }
        //查询线程
        public static void checkThread()
        {
            // The request is made once, and the loop below only polls the shared record it fills
            // in rather than asking again.
            UpdateClass.GetNewversionMsg();
            while (true)
            {
                NewversionInfo newinfo = UpdateClass.m_NewversionInfo;
                // Keeps looping until a non-empty version appears, then stores it and the
                // descriptions and stops.
                if (newinfo != null && !string.IsNullOrEmpty(newinfo.m_Version))
                {
                    newestVersion = newinfo.m_Version;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "版本号" + newestVersion, false, "business");
                    try
                    {
                        string newdesc = newinfo.m_versionDesc;
                        // The description holds the Chinese text before the first '-' and the
                        // English text after it, and any text after a second '-' is dropped.
                        string[] str = newdesc.Split('-');
                        if (str != null && str.Length > 0)
                        {
                            // Removes each pair of backslashes from the Chinese text.
                            descZH = str[0].Replace("\\\\", "");
                            if (str.Length > 1)
                            {
                                // Replaces each pair of backslashes followed by '|' with a space
                                // in the English text.
                                descEN = str[1].Replace("\\\\|", " ");
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        
                    }
                    
                    break;
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "版本信息为空", false, "business");
                }
                Thread.Sleep(delaytime);
            }
        }
        /// <summary>
        /// Empty until checkThread has stored a server version.
        /// </summary>
        public static string GetNewestVersion()
        {
            return newestVersion;
        }
        /// <summary>
        /// 测试可连通网络
        /// </summary>
        /// <returns>true:连通 false:不连通</returns>
        /// 
        public static bool isPingNormal()
        {
            try
            {
                Ping pingSender = new Ping();
                // Pings the "pinghost" app setting, or baidu.com when that setting is absent, and
                // only on a successful reply goes on to ask Windows about the connection type.
                PingReply reply = pingSender.Send(System.Configuration.ConfigurationManager.AppSettings["pinghost"] ?? "baidu.com");
                if (reply.Status == IPStatus.Success)
                {
                    return isnet();
                }

                return false;
            }
            catch (System.Exception ex)
            {
                // Ping.Send throws rather than returning a status for failures such as an
                // unresolvable host, so those failures also end up as false here.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "测试网络连接出异常", false, "business");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
                return false;
            }
        }

        /// <summary>
        /// Returns true only when Windows reports a connection and its flags include the modem or
        /// LAN bit. Flags of 3 log the modem case, because that bit is tested first, and flags
        /// without either bit give false even though the call succeeded.
        /// </summary>
        public static bool isnet()
        {
            int i = 0;
            if (!InternetGetConnectedState(ref i, 0))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "LocalConnectionStatus--未连网!", false, "business");
                return false;
            }
            else
            {
                if ((i & INTERNET_CONNECTION_MODEM) != 0)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "LocalConnectionStatus--采用调制解调器上网。", false, "business");
                    return true;
                }
                else if ((i & INTERNET_CONNECTION_LAN) != 0)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "LocalConnectionStatus--采用网卡上网。", false, "business");
                    return true;
                }

                else return false;
            }
        }
        /// <summary>
        /// 更新日志提示
        /// </summary>
        /// <returns></returns>
        public static string[] GetUpdateNote()
        {
            // The chosen language decides which stored description is split into lines for
            // display.
            if (DataInfoManager.isChinese())
            {
                if (!string.IsNullOrEmpty(descZH))
                {
                    updateTip = descZH.Split('n');
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(descEN))
                {
                    // Splits the English text at each two backslashes followed by 'n'.
                    updateTip = descEN.Split(new string[] { "\\\\n" }, StringSplitOptions.None);
                }
            }
            return updateTip;
        }
        /// <summary>
        /// 取消更新
        /// </summary>
        public static void canceDownload()
        {
            // Only sets flags; the running download notices the cancel at its next loop check,
            // which can be up to one blocked read later.
            UpdateClass.downCancel();
        }

        /// <summary>
        /// 本地存在最新版本
        /// </summary>
        /// <returns></returns>
        public static bool LocalisNewest()
        {
            return UpdateClass.Isnewproexist();
        }

        public static void startdownload()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始下载222", false, "business");
            UpdateClass.downupdatetask();
        }
        /// <summary>
        /// The rate is a percentage of firmwareSize. For example, 524288 bytes written of 1048576
        /// gives 524288*100/1048576 = 50. The return value is false once a download has failed.
        /// </summary>
        public static bool GetDownloadRate(ref int rate)
        {
            long length = 0;
            bool downres = UpdateClass.Gettranlen(ref length);
            double filesum = UpdateClass.m_NewversionInfo.firmwareSize;
            rate = (int)(length * 100 / (filesum));
            return downres;
        }

        /// <summary>
        /// Starts ralvivanupdate.exe from the startup folder without a window and then exits this
        /// program. If Start throws, the error is logged and the program keeps running.
        /// </summary>
        public static void startUpdate()
        {
            try
            {
                string curpath = Application.StartupPath;
                System.Diagnostics.Process processFile = new System.Diagnostics.Process();
                processFile.StartInfo.FileName =System.IO.Path.Combine(curpath, "ralvivanupdate.exe");
                processFile.StartInfo.UseShellExecute = false;
                processFile.StartInfo.CreateNoWindow = true;
                processFile.StartInfo.WorkingDirectory = curpath;
                processFile.Start();

                Application.Exit();

                
            }
            catch (System.Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
        }
    }
    //更新数据协议
    public class NewversionInfo
    {
       public string m_Version;
       public string m_versionDesc;
       public string m_Downurl;
       public string m_MD5;
       /// <summary>
       /// Byte count the download loop stops at and the progress rate divides by.
       /// </summary>
       public double firmwareSize;
    }
    /// <summary>
    /// 下载数据类
    /// </summary>
    class UpdateClass
    {
        /// <summary>
        /// Bytes written to new.exe by the current download, reset to 0 when it starts or is
        /// cancelled.
        /// </summary>
        public static long translen = 0;

        public static bool downfinsh = false;
        public static bool isdowning = false;
        /// <summary>
        /// Checked by the download loop on each pass; a read failure also sets it so the loop ends.
        /// </summary>
        public static bool canceldown = false;
        /// <summary>
        /// Set back to false by any failed request or read, and reported through Gettranlen.
        /// </summary>
        public static bool downloadstatus = true;
        /// <summary>
        /// Guards isdowning when it is set at the start of a download and read in Isnewproexist.
        /// </summary>
        private static Mutex m_Mutexdownupdate = new Mutex();
        // Held by a download for its whole run, so one started after a cancel waits until the
        // cancelled one has stopped writing.
        private static object m_downloadLock = new object();
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public static NewversionInfo m_NewversionInfo = new NewversionInfo();
        /// <summary>
        /// 检测服务器是否有最新版本
        /// </summary>
        /// <returns></returns>
        public static void GetNewversionMsg()
        {
            RequestManager.GetNewVersionMsg();
        }

        /// <summary>
        /// Runs on the thread started by downupdatetask. It deletes any previous new.exe and
        /// streams the URL into a new one in reads of up to 1 MB. It stops when the written count
        /// reaches firmwareSize, or when a cancel or read error ends the loop. Whatever the
        /// outcome, it clears isdowning and sets downfinsh at the end.
        /// </summary>
        public static void downloadNewEXE()
        {
            Monitor.Enter(m_downloadLock);
            try
            {
                downfinsh = false;
                if (!string.IsNullOrEmpty(m_NewversionInfo.m_Downurl))
                {
                    string dwnpath = Application.StartupPath + "\\update";
                    if (!System.IO.Directory.Exists(dwnpath))
                    {
                        System.IO.Directory.CreateDirectory(dwnpath);
                    }
                    // Reads can return fewer bytes than this; for a 2.5 MB file the loop runs
                    // until translen reaches 2621440, however many reads that takes.
                    int decode_size = 1048576; // 1Mb
                    m_Mutexdownupdate.WaitOne();
                    isdowning = true;
                    m_Mutexdownupdate.ReleaseMutex();
                    translen = 0;
                    string str = m_NewversionInfo.m_Downurl;
                    string path = Application.StartupPath + "\\update\\new.exe";
                    // Cleared here so a cancel aimed at an earlier download does not stop this
                    // one.
                    canceldown = false;

                    if (System.IO.File.Exists(path))
                    {
                        try
                        {
                            System.IO.File.Delete(path);//删除
                        }
                        catch { }

                    }
                    System.IO.FileStream fs = System.IO.File.OpenWrite(path);
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(str);
                    req.Timeout = 3000;
                    try
                    {
                        // The first read happens before the loop, so its bytes count toward
                        // translen even if a cancel is already pending.
                        System.IO.Stream sm = req.GetResponse().GetResponseStream();

                        Byte[] b = new Byte[decode_size];
                        int reallysize = 0;

                        reallysize = sm.Read(b, 0, decode_size);
                        fs.Write(b, 0, reallysize);
                        translen += reallysize;
                        downloadstatus = true;
                        // Later blocking reads give up after 5 seconds; the exception then ends
                        // the loop through the catch below.
                        sm.ReadTimeout = 5000;
                        while (translen < m_NewversionInfo.firmwareSize && !canceldown)
                        {
                            try
                            {
                                reallysize = 0;
                                reallysize = sm.Read(b, 0, decode_size);//阻塞
                                if (reallysize == 0)
                                {
                                    // The server ended the file before its advertised size.
                                    throw new System.IO.EndOfStreamException();
                                }
                                fs.Write(b, 0, reallysize);
                                translen += reallysize;
                                System.Threading.Thread.Sleep(1);
                            }
                            catch (System.Exception ex)
                            {
                                canceldown = true;
                                downloadstatus = false;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下载失败" + ex.ToString(), false, "business");
                            }

                        }
                        // A cancelled or failed download reports 0 bytes so the UI's rate drops
                        // back to zero.
                        if (canceldown)
                        {
                            translen = 0;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下载完成" + translen.ToString(), false, "business");
                        fs.Close();
                        sm.Close();
                        canceldown = false;
                    }
                    catch (System.Net.WebException)//下载网络错误
                    {
                        downloadstatus = false;
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }
            catch (System.Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                downloadstatus = false;
            }

            m_Mutexdownupdate.WaitOne();
            isdowning = false;
            m_Mutexdownupdate.ReleaseMutex();
            downfinsh = true;
            Monitor.Exit(m_downloadLock);
        }
        /// <summary>
        /// 获取文件的md5值
        /// </summary>
        /// <param name="fileName">文件的路径和名称</param>
        /// <returns>读取到的MD5值，若获取失败则返回空字符</returns>
        public static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                // Returns 32 lowercase hex characters. The comparisons with m_MD5 use ==, so the
                // stored hash must also be lowercase to match.
                System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        //查询线程
        public static void downloadthread()
        {
            // Returns early when the server version equals this build's version string or when an
            // existing new.exe already matches the server MD5. Otherwise it deletes the stale file
            // and starts a download.
            GetNewversionMsg();
            bool retflag=false;
            string content = ServerMsg.SOURCEVERSION_WINDOWS;
            if (m_NewversionInfo != null && !string.IsNullOrEmpty(m_NewversionInfo.m_Version) && m_NewversionInfo.m_Version == content)
            { 
                return;
            }
            string file1 = Application.StartupPath + "\\update\\new.exe";
            
            if (m_NewversionInfo != null && !string.IsNullOrEmpty(m_NewversionInfo.m_MD5) && System.IO.File.Exists(file1))
            { 
                string md5 = GetMD5HashFromFile(file1);
                if (md5 == m_NewversionInfo.m_MD5)
                {
                    return;
                }
                  
                try
                {
                    System.IO.File.Delete(file1);//删除
                     
                }
                catch { 
                }
                retflag=true;
            }
            else
            {
                retflag=true;
            }
            if (retflag == true)
            {
                downupdatetask();
             }
             
              
        }
        /// <summary>
        /// 进行软件下载
        /// </summary>
        public static void downupdatetask() 
        {
            // The flag is tested and set under the mutex before the thread starts, so a second
            // call made before the thread runs does not start a second download.
            m_Mutexdownupdate.WaitOne();
            if (!isdowning)
            {
                isdowning = true;
                downloadstatus = true;
                Thread downloadthread = new Thread(new ThreadStart(downloadNewEXE));
                // A background thread does not keep the process alive, so exiting mid-download
                // stops it.
                downloadthread.IsBackground = true;
                downloadthread.Start();
            }
            m_Mutexdownupdate.ReleaseMutex();
            
        }

        /// <summary>
        /// A file still being written is never hashed, so a partial download cannot count as ready.
        /// Any exception gives false.
        /// </summary>
        public static bool Isnewproexist()
        {
            bool retval = false;
            try
            {
                string file1 = Application.StartupPath + "\\update\\new.exe";
                m_Mutexdownupdate.WaitOne();
                bool isndown = isdowning;
                m_Mutexdownupdate.ReleaseMutex();
                if (System.IO.File.Exists(file1) && !isndown)
                {
                    string md5 = GetMD5HashFromFile(file1);
                    if (md5 == m_NewversionInfo.m_MD5)
                    {
                        retval = true;
                    }
                }
                
            }
            catch {
            }
            return retval;
        }

        /// <summary>
        /// 取消下载
        /// </summary>
        public static void downCancel()
        {
            canceldown = true;
            isdowning = false;
            translen = 0;
        }

        /// <summary>
        /// Hands back the current byte count and whether the download is still free of errors.
        /// </summary>
        public static bool Gettranlen(ref long tansLength)
        {
            tansLength = translen;
            return downloadstatus;
        }

        public static void IniWriteValue(string Section, string Key, string Value)
        {
            try
            {
                // The file sits in a CyveFen folder under the user's Documents folder, and the
                // folder is created on first use.
                string curpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\CyveFen";
                if (!System.IO.Directory.Exists(curpath))
                {
                    System.IO.Directory.CreateDirectory(curpath);
                }
                string exepath = curpath + "\\Config.INI";
                // Only the value is encrypted with AESKEY; the section and key names are written
                // as plain text, and any error is swallowed.
                string strvalue = StringEncode.AESEncrypt(Value, AESKEY);
                WritePrivateProfileString(Section, Key, strvalue, exepath);
            }
            catch { }
        }
        public static string AESKEY = "YOUR_AES_KEY_16B";
    }
}
