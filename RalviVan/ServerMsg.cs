/*
 * Gathers client details for a feedback service and packs feedback files into a zip. Static fields
 * hold the server address, client identity, OS name, MAC and device info; most are set once when
 * the type is first used, and the rest are set later by GetMAC and SetDEVInfo. Hardware and OS
 * data are read through WMI classes and properties named by the two enums. PackageManyZip zips
 * named streams, hands the zip back through a ref stream, writes a copy beside the executable and
 * returns that copy's file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace RalviVan
{
    class ServerMsg
    {
        public static string TEST_SECRET = "TEST_SECRET_PLACEHOLDER";// 测试服务器的secret
        public static string FORMAL_SECRET = "FORMAL_SECRET_PLACEHOLDER";// 正式服务器的secret
        public static string TEST_SERVER = "testapi.feedback.example";//测试服务器url
        public static string FORMAL_SERVER = "api.feedback.example"; //正式服务器url
        
        public static string SECRET = FORMAL_SECRET;//当前服务器的secret
        /// <summary>
        /// SERVER comes from the "server" app setting when that key exists, and otherwise falls
        /// back to FORMAL_SERVER; SECRET is set on its own, so that setting changes only SERVER.
        /// </summary>
        public static string SERVER = System.Configuration.ConfigurationManager.AppSettings["server"] ?? FORMAL_SERVER;//当前服务器的url

        public static int SOURCETYPE_WINDOWS = 3;//客户端类型：windows
        public static string SOURCEMODEL_WINDOWS = "Windows";//客户端型号：Windows
        public static string SESSIONID_WINDOWS = "";//会话ID
        public static int MSGTYPE_WINDOWS = 101;//信息类型：反馈
        public static int SECRETVERSION_WINDOWS = 1;  //客户端密钥版本
        /// <summary>
        /// Runs WMI while the type is first initialised; GetOS_Version catches its own errors, so a
        /// failure here gives "Windows 10" rather than a type-initialisation exception.
        /// </summary>
        public static string SOURCEOSSYSTEM_WINDOWS = GetOS_Version();//客户端系统标识
        /// <summary>
        /// Stays empty until GetMAC finds an active, non-loopback adapter.
        /// </summary>
        public static string MAC = "";//电脑MAC
        public static string SOURCEVERSION_WINDOWS = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();//客户端PC软件版本号
        /// <summary>
        /// Built by SetDEVInfo as five ';'-separated parts, uuid;sn;version;nettype; ostype=NN.
        /// </summary>
        public static string ENVINFO = "";//令牌绑定模式
        public static string DEVICEMODEL = "RalviVan";//设备型号
        public static string DEVICEVERSION = "";//设备版本号
        public static string DEVICESN = "";//设备SN
        public static string DEVICEUUID = "";//设备UUID
        //微软API KEY枚举
        public enum WindowsAPIKeys
        {
            /// <summary>
            /// Member names are used through ToString() as WMI property names, so renaming a member
            /// changes the property that is queried.
            /// </summary>
            Name,
            VideoProcessor,
            AdapterRAM,
            ScreenWidth,
            ScreenHeight,
            Version,
            Size,
            Capacity,
            NumberOfCores

        }//微软API枚举：对应于 KEY枚举
        /// <summary>
        /// Member names are passed through ToString() as WMI class names, so they must stay spelled
        /// as WMI classes.
        /// </summary>
        public enum WindowsAPIType
        {
            Win32_PhysicalMemory,
            Win32_Processor,
            win32_DiskDrive,
            Win32_ComputerSystemProduct,
            Win32_DesktopMonitor,
            Win32_VideoController,
            Win32_OperatingSystem
        }

        //获取硬件厂商可用API   win32_DiskDrive win32_PhysicalMemory  
        //Win32_Processor(处理器) Win32_DesktopMonitor(显示器) Win32_VideoController(显示控制器) 
        #region 获取硬件序列号
        //获取厂商ID,Win32_ComputerSystemProduct是厂商生产出的整个产品的ID
        public static string GetVersion()
        {
            // Returned when WMI fails, finds no instance or the Version property is null, because
            // ToString on null throws into the empty catch.
            string getVersion = "无";
            try
            {
                ManagementClass mClass = new ManagementClass(WindowsAPIType.Win32_ComputerSystemProduct.ToString());
                ManagementObjectCollection moc = mClass.GetInstances();
                // Only the first instance is read; the break stops at once.
                foreach (ManagementObject mo in moc)
                {
                    getVersion = mo[WindowsAPIKeys.Version.ToString()].ToString();
                    break;
                }
            }
            catch
            {
            }
            return getVersion;
        }


        /// <summary>
        /// Zips every stream under its file name and returns the saved zip's file name without its
        /// folder, or "" on any exception. revstream is assigned before the file is written, so a
        /// later failure can still leave the caller a zip stream while the method returns "". Each
        /// input stream is disposed by the using below.
        /// </summary>
        public static string PackageManyZip(Dictionary<string, Stream> streams, ref Stream revstream, bool delete)
        {        
            try
            {
                var buffer = new byte[6500];
                MemoryStream revStream = new MemoryStream();
                MemoryStream tempStream = new MemoryStream();
                using (var outputStream = new ZipOutputStream(tempStream))
                {
                    // Level 9 is SharpZipLib's highest compression.
                    outputStream.SetLevel(9);
                    foreach (KeyValuePair<string, Stream> item in streams)
                    {
                        string path = item.Key;
                        using (var stream = item.Value)
                        {
                            // Takes the text after the last backslash, for example "C:\logs\a.txt"
                            // gives k = 7 and "a.txt". With no backslash k is -1, so the whole key
                            // is used. A key that begins with its only backslash gives k = 0 and
                            // an empty entry name.
                            int k = path.LastIndexOf("\\");
                            string strzipfilename = "";
                            if (k != 0)
                            {
                                strzipfilename = path.Substring(k + 1, path.Length - k - 1);
                            }
                            outputStream.PutNextEntry(new ZipEntry( strzipfilename));
                            // Copies in 6500-byte chunks until Read returns 0.
                            while (true)
                            {
                                var len = stream.Read(buffer, 0, buffer.Length);
                                if (len > 0)
                                    outputStream.Write(buffer, 0, len);
                                else
                                    break;
                            }
                            outputStream.Flush();
                        }
                    }

                    // Finish writes the zip's central directory. The copy into revStream happens
                    // inside the using because disposing a SharpZipLib output stream also closes
                    // the stream it wraps by default.
                    outputStream.Finish();
                    tempStream.Position = 0;
                    tempStream.CopyTo(revStream, 5600);
                }
                revStream.Position = 0;

                revstream = revStream;//array is you need result   
                // Reads the whole zip into a byte array for the file copy, then rewinds so the
                // caller's stream starts at the beginning.
                byte[] revbuffer = new byte[revStream.Length];   
                revStream.Read(revbuffer, 0, revbuffer.Length);
                revStream.Position = 0;
                // The name carries the time only down to seconds, so two calls in the same second
                // give the same name, and FileMode.Create overwrites the earlier file.
                string filename = DateTime.Now.ToString("yyMMddHHmmss") + "反馈附件.zip";
                string strPath = Application.StartupPath + "\\" + filename;
                using (FileStream fsTest = new FileStream(strPath, FileMode.Create, FileAccess.Write))
                {
                    fsTest.Write(revbuffer, 0, revbuffer.Length);
                    fsTest.Close();
                }
                if (delete)
                {
                    // Deletes the source files when the dictionary keys are paths to existing
                    // files; keys that are not files are skipped.
                    foreach (KeyValuePair<string, Stream> item in streams)
                    {
                        string path = item.Key;
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }

                return filename;
            }
            catch (Exception)
            {
                return "";
            }
    
        }




        #region 获取系统信息
        //获取操作系统
        public static string GetOS_Version()
        {
            // Kept when WMI fails or returns no instance.
            string getOSVersion = "Windows 10";
            try
            {
                ManagementClass mClass = new ManagementClass(WindowsAPIType.Win32_OperatingSystem.ToString());
                ManagementObjectCollection moc = mClass.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // The WMI Name property has the form "caption|windows folder|boot partition".
                    // The first field is kept and "Microsoft" is removed, which leaves a leading
                    // space, for example " Windows 10 Pro".
                    getOSVersion = mo[WindowsAPIKeys.Name.ToString()].ToString().Split('|')[0].Replace("Microsoft", "");
                    break;
                }
            }
            catch
            {
            }

            return getOSVersion;
        }

        /// <summary>
        /// Returns colon-separated MACs of adapters that are up and not loopback. An exception
        /// anywhere, including one from an empty address, ends the loop and returns only the MACs
        /// gathered so far.
        /// </summary>
        public static IList<string> GetMacsByNetworkInterface()
        {
            var macs = new List<string>();
            try
            {
                var adapters = NetworkInterface.GetAllNetworkInterfaces();
                foreach (var adapter in adapters)
                {
                    var upAndRunning = adapter.OperationalStatus == OperationalStatus.Up;
                    var isLoopback = adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback;
                    if (upAndRunning && !isLoopback)
                    {
                        var macTemp = adapter.GetPhysicalAddress().ToString();
                        // Appends ':' after every two hex characters, so "001122AABBCC" becomes
                        // "00:11:22:AA:BB:CC:", and the next line drops the trailing colon. An
                        // empty address makes Remove(-1) throw into the catch.
                        string replaceString = Regex.Replace(macTemp, ".{2}", "$0:");
                        string mac = replaceString.Remove(replaceString.Length - 1);
                        macs.Add(mac);
                    }
                }
            }
            catch (Exception)
            {
            }
            return macs;
        }

        /// <summary>
        /// Stores the first MAC without colons, for example "001122AABBCC"; with no MAC found, MAC
        /// is left as it was.
        /// </summary>
        public static void GetMAC()
        {
            IList<string> macs = ServerMsg.GetMacsByNetworkInterface();
            if (macs.Count >0)
            {
                MAC = macs[0].Replace(":",""); 
            }
        }

        public static void SetDEVInfo(string devUUID, string devSN, string devVERSION, string devNETtype, string devModel)
        {
            if (!string.IsNullOrEmpty(ENVINFO))
            {
                // An ENVINFO as built below, five parts such as "u;s;v;n; ostype=64", keeps its
                // stored UUID when its first field is not empty.
                string[] temp1 = ENVINFO.Split(';');
                // Fields containing ';' change the part count, and then the stored UUID is not
                // kept.
                if (temp1.Length == 5)
                {
                    //保存是本设备传过来的UUID
                    if (temp1[0] != "")
                    {
                        devUUID = temp1[0];
                    }
                }
            }

            // Rebuilds ENVINFO with the kept or new UUID and the bit width from GetOSBit, for
            // example "u;s;v;n; ostype=64".
            ENVINFO = devUUID + ";" + devSN + ";" + devVERSION + ";" + devNETtype +"; ostype=" + ServerMsg.GetOSBit().ToString();
            ServerMsg.DEVICEMODEL = devModel;
            ServerMsg.DEVICEVERSION = devVERSION;
            ServerMsg.DEVICESN = devSN;
            // Holds the retained UUID when one was kept, not necessarily the devUUID passed in.
            ServerMsg.DEVICEUUID = devUUID;

        }

        #endregion

        public static int GetOSBit()
        {
            try
            {
                string temp = string.Empty;
                ConnectionOptions conn = new ConnectionOptions();
                ManagementScope myScope = new ManagementScope("\\\\localhost", conn);
                ObjectQuery myQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher query = new ManagementObjectSearcher(myScope, myQuery);
                var mo = query.Get();
                // With several processors the last AddressWidth wins.
                foreach (ManagementObject result in mo)
                {
                    temp = result["AddressWidth"].ToString();
                }
                // With no instances, temp stays empty and Int32.Parse throws, so the catch gives
                // 32.
                return Int32.Parse(temp);
            }
            catch (Exception)
            {
                return 32;
            }
        }

        #endregion
    }
}
