/*
 * Collects usage telemetry on a background thread. It increments a launch counter, then records
 * the environment (OS, client version, language, start-up path, DPI), a device's last upload time
 * and the launch count into the local SQLite tables held by Database. Each step compares fresh
 * values or timestamps with what the tables already hold, and writes or logs only when something
 * changed or enough time has passed: one week for the device record, one day for the launch count.
 * The steps run in a fixed order, so the launch count logged later already includes the current
 * start. Each step catches and logs its own exceptions, so one failure does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// 埋点类
    /// 此类用于采集并记录用户使用软件的各种环境数据
    /// 包括系统版本，软件版本，磁盘状态等很多信息
    /// </summary>
    public class BuriedPoint
    {
        /// <summary>
        /// 埋点方法向外部公开接口
        /// </summary>
        public static void uploadBuriedPointInfo()
        {
            // 开启新线程用于采集并记录埋点信息
            System.Threading.Thread collectThread = new System.Threading.Thread(buriedpointThread);

            // Marking the thread as background lets the process exit without waiting for
            // collection to finish; this must be set before Start.
            collectThread.IsBackground = true;

            // Returns at once; the caller never learns whether collection succeeded, since
            // failures are only written to the log.
            collectThread.Start();
        }

        /// <summary>
        /// 埋点线程函数
        /// 在该函数中调用各个埋点函数
        /// </summary>
        private static void buriedpointThread()
        {
            // 更新客户端打开次数信息
            updateOpentimesInfo();
            // 上传基本信息
            uploadbasicinfo();
            // 上传磁盘状态信息
            uploadPSSDInfo();
            // 上传客户端使用情况（打开次数）
            uploadUsinginfo();
        }
        /// <summary>
        /// 上传基本信息
        /// 基本信息包括操作系统信息，客户端版本信息，DPI信息，客户端路径信息，语言信息等
        /// 如果基本信息与数据库对应的信息不符合时，更新数据库并写日志
        /// </summary>
        private static void uploadbasicinfo()
        {
            // The thread method has no handler of its own, and an exception escaping a thread's
            // method ends the whole process in .NET, so every failure here must be caught locally.
            try
            {
                string osVersion = WinApi.GetOSVersion();
                LanguageResx.Language setLanguage = LanguageResx.GetLanguage();
                string language = setLanguage.ToString();
                string appPath = System.Windows.Forms.Application.StartupPath;
                String clientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // DPI is compared through its decimal string, because the stored field comes back
                // as text.
                int dpi = DataInfoManager.getDPI();
                /* 从数据库中取数据，如果数据和客户机上的各种值都一样则无需上传，否则需要上传并更新数据库信息 */
                List<String> basicInfo = Database.GetBasicInfoFromDataBase();
                // Defaults to true, so an empty table, an unreadable row or any mismatch leads to
                // a write.
                bool needUpdateBasicInfo = true;
                // basicInfo中会保存所有上传过的基本信息，目前只会上传并保存一份信息最新的值，
                // 所以在查询数据库时应该判断一下表有几组数据，以后如果做版本升级的决策分析应根据所有的数据进行分析
                if (basicInfo != null && basicInfo.Count > 0)
                {
                    // The row is expected as five '|'-separated fields in column order ossysterm,
                    // version, language, setuppath, DPI; a value that itself contains '|' yields
                    // more than five fields and forces a rewrite.
                    string[] sArray = basicInfo[0].Split('|');

                    if (sArray != null && sArray.Length == 5)
                    {
                        string tmpossys = sArray[0];
                        string tmpclientversion = sArray[1];
                        string tmplanguage = sArray[2];
                        string tmpappPath = sArray[3];
                        string tmpdpi = sArray[4];

                        // All five fields must match exactly, and only the first stored row is
                        // compared; for example, the same OS and version but a start-up path in a
                        // different folder makes this false, and the row is written again.
                        if ((osVersion == tmpossys)
                            && (clientVersion == tmpclientversion)
                            && (language == tmplanguage)
                            && (appPath == tmpappPath)
                            && (tmpdpi == dpi.ToString()))
                        {
                            // 若出现数据与基本信息与客户机上的一样时说明无需在做上传处理
                            needUpdateBasicInfo = false;
                        }
                    }
                }

                // The log line below is written even when InsertBasicInfo skips the write because
                // the OS, language or path is empty.
                if (needUpdateBasicInfo)
                {
                    // 向数据库更新基本信息
                    Database.InsertBasicInfo(osVersion, clientVersion, language, appPath, dpi);
                    // 在此处写日志用于验证埋点数据
                    string str = "基本信息 ossysterm :" + osVersion + "; " +
                                "clientversion :" + clientVersion + ";" +
                                "language:" + language + "; " +
                                "appPath:" + appPath + "; " +
                                "dip:" + dpi.ToString();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, str, true, "business");
                }
            }
            catch (System.Exception ex)
            {
                // Logs the class and method names plus a source position taken from a frame built
                // inside this handler, so it points at the catch rather than the throwing call;
                // without debug symbols that position is 0.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 上传磁盘信息，该信息包括设备序列号，总体容量，剩余空间，是否加密，是否跳过引导等信息
        /// 磁盘信息先查询数据库中上次记录的时间，距今不足一周则无需重复处理，否则需要更新信息
        /// </summary>
        private static void uploadPSSDInfo()
        {
            try
            {
                // Without a device serial there is no row to key on, so the whole device step is
                // skipped.
                String devicesn = DataInfoManager.GetDeviceSN();
                if (string.IsNullOrEmpty(devicesn))
                {
                    return;
                }
            // Gets the stored uploadtime text for this serial, or an empty string when there is no
            // such row or value, which is treated as never uploaded.
            string strUploadTime = Database.QueryDeviceInfoTablebyDeviceSN(devicesn, "uploadtime");
                
            Boolean needUpdateDeviceInfo = true;
                if (!string.IsNullOrEmpty(strUploadTime))
                {
                    // Both timestamps are parsed as int; a non-numeric stored value throws and is
                    // logged by the catch below with nothing updated. 604800 is 7 × 86400 seconds;
                    // for example, now 2,000,000 and last 1,500,000 gives 500,000, under a week,
                    // so nothing is written.
                    int currentTime = int.Parse(WinApi.GetTimeStamp());
                    int lastuploadtime = int.Parse(strUploadTime);
                    if (currentTime - lastuploadtime < 604800) // 一周
                    {
                        needUpdateDeviceInfo = false;
                    }
                }
                if (needUpdateDeviceInfo)
                {
                    // Only a serial already present in deviceinfo gets its uploadtime refreshed;
                    // for an unknown serial this list is empty and the table is left untouched.
                    List<string> deviceInfos = Database.QueryDeviceInfoTablebyDeviceSN(devicesn);
                    if (deviceInfos != null && deviceInfos.Count > 0)
                    {
                        // Index 0 holds DeviceSN, so the wanted columns start at 1; a row with
                        // fewer than six fields makes the indexing below throw, which the catch
                        // logs.
                        string[] infos = deviceInfos[0].Split('|');
                        if (infos != null)
                        {
                            string deviceSN = devicesn;
                            string deviceType = string.IsNullOrEmpty(infos[1]) ? "" : infos[1];
                            // Sizes fall back to "0" and the flags to empty text, so the log line
                            // stays readable for a partly filled row.
                            string totalsize = string.IsNullOrEmpty(infos[2]) ? "0" : infos[2];
                            string usingsize = string.IsNullOrEmpty(infos[3]) ? "0" : infos[3];
                            string isencrypt = string.IsNullOrEmpty(infos[4]) ? "" : infos[4];
                            string isignoreguide = string.IsNullOrEmpty(infos[5]) ? "" : infos[5];

                            // Stamping uploadtime starts the next one-week window; the timestamp
                            // is read again for the log, so the two values can differ if a second
                            // boundary passes in between.
                            Database.UpdateDeviceInfobyDeviceSN(deviceSN, "uploadtime", WinApi.GetTimeStamp());

                            // 在此处写日志用于验证埋点数据
                            string str = "磁盘信息：" +
                                        " devicesn：" + deviceSN + "," +
                                        "deviceType:" + deviceType + "," +
                                        "totalsize:" + totalsize + "," +
                                        "usesize:" + usingsize + "," +
                                        "isencrypt:" + isencrypt + "," +
                                        "isignoreguide:" + isignoreguide + "," +
                                        "uploadtime:" + WinApi.GetTimeStamp();

                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, str, true, "business");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 客户端使用信息
        /// 暂时就是客户端打开次数信息
        /// </summary>
        public static void uploadUsinginfo()
        {
            try
            {
                // Unlike the device step, an empty serial does not stop this step; it only changes
                // the wording of the log line.
                String devicesn = DataInfoManager.GetDeviceSN();
                // 打开次数验证，一天内最多只记录一次该信息。
                // 查询数据库里记录的上次上传打开次数的时间
                // 打开情况信息采集的时间QueryUsingInfoTable返回定时的秒数，数据库中保存为字符串类型但需要转换为int型使用，未来若存储类型变化这里需要同步修改库的查出来的数据转换逻辑
                List<String> uploadTimeInfo = Database.QueryUsingInfoTable("uploadtime");
                // Defaults to true, so a missing row or unreadable uploadtime leads to logging.
                bool needUploadOpenTimes = true;
                if (uploadTimeInfo != null && uploadTimeInfo.Count > 0)
                {
                    string[] strtime = uploadTimeInfo[0].Split('|');
                    // Each row holds only the uploadtime column, so exactly one field is expected;
                    // an empty value counts as 0, which makes the gap far larger than a day and
                    // forces logging.
                    if (strtime != null && strtime.Length == 1)
                    {
                        // 86400 seconds is one day; for example, now 200,000 and last 150,000
                        // gives 50,000, so nothing is logged, while last 100,000 gives 100,000 and
                        // the count is logged.
                        int currentTime = int.Parse(WinApi.GetTimeStamp());
                        int lastuploadtime = string.IsNullOrEmpty(strtime[0]) ? 0 : int.Parse(strtime[0]);
                        // 两次上传时间间隔小于一天是无需重复上传使用信息
                        if (currentTime - lastuploadtime < 86400)
                        {
                            needUploadOpenTimes = false;
                        }
                    }
                }
                // 记录打开次数
                if (needUploadOpenTimes)
                {
                    string key = "opentimes";
                    // The whole-table query only checks that a row exists; the count itself is
                    // read by the keyed query below.
                    List<String> openTimesInfo = Database.QueryUsingInfoTable();
                    if (openTimesInfo != null && openTimesInfo.Count > 0)
                    {
                        List<String> openTimesInfotemp = Database.QueryUsingInfoTable(key);
                        if (openTimesInfotemp != null && openTimesInfotemp.Count > 0)
                        {
                            string[] strOpenTimes = openTimesInfotemp[0].Split('|');
                            if (strOpenTimes != null && strOpenTimes.Length == 1)
                            {
                                // updateOpentimesInfo runs earlier on the same thread, so this
                                // count already includes the current launch.
                                int opentimes = string.IsNullOrEmpty(strOpenTimes[0]) ? 0 : int.Parse(strOpenTimes[0]);
                                string str = "";
                                // 区分有无设备时记录的内容
                                if (string.IsNullOrEmpty(devicesn))
                                {
                                    // 无设备则认为用户直接打开软件
                                    str = "无设备直接打开软件 打开次数 Opentimes:" + opentimes.ToString();
                                }
                                else
                                {
                                    // 有设备则直接为打开次数
                                    str = "设备序列号 DeviceSN" + devicesn + " 打开次数 Opentimes:" + opentimes.ToString();
                                }
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, str, true, "business");
                                // Stamping uploadtime only after the log line is written means a
                                // failure in between keeps the old time, and the next start tries
                                // again.
                                Database.UpdateUsingInfoTable("uploadtime", WinApi.GetTimeStamp());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// 客户端启动时需要更新在数据库里客户端打开次数信息
        /// </summary>
        public static void updateOpentimesInfo()
        {
            try
            {
                string key = "opentimes";
                // An empty table gets a fresh row with opentimes 1; otherwise the existing value
                // is incremented.
                List<String> opentimesInfo = Database.QueryUsingInfoTable();
                if (opentimesInfo != null && opentimesInfo.Count > 0)
                {
            List<String> opentimesInfotemp = Database.QueryUsingInfoTable(key);
            if (opentimesInfotemp != null && opentimesInfotemp.Count > 0)
            {
                // Each keyed row is one field; an empty value counts as 0, so a stored "4" becomes
                // "5" and an empty one becomes "1".
                string[] strOpenTimes = opentimesInfotemp[0].Split('|');
                if (strOpenTimes != null && strOpenTimes.Length == 1)
                {
                    int opentimes = string.IsNullOrEmpty(strOpenTimes[0]) ? 0 : int.Parse(strOpenTimes[0]);
                    opentimes++;
                    // UpdateUsingInfoTable has no row filter, so the new count is written to every
                    // row of the table.
                    Database.UpdateUsingInfoTable(key, opentimes.ToString());
                }
            }
            else
            {
                Database.UpdateUsingInfoTable(key, "1");
            }
                }
                else
                {
                    // InsertUsingInfoTable fills only opentimes; uploadtime stays empty until
                    // uploadUsinginfo first stamps it.
                    Database.InsertUsingInfoTable(key, "1");
                }
            }
            catch (System.Exception ex)
            {
                // A non-numeric stored count makes int.Parse throw; the count then stays unchanged
                // for this launch and the error is logged.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
                                                    "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + 
                                                    " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }
    }
}
