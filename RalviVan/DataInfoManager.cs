/*
 * Keeps the application's shared device state in static members and ties the device layer, the
 * database and the UI together. SetDeviceInfo stores the connected device's info, trims it and
 * inserts a database row for a new serial number. GetDeviceSN, GetDeviceType and the guide flag
 * methods read that info back. Two background polling loops drive connection changes:
 * GetDeviceLoginout waits for a device and raises LoginIn, and GetDeviceLink checks the heartbeat
 * and raises LoginOut; each loop stops after it raises its event. Init must run first, because
 * SQLiteHelper places its database file in the m_strDataDirectory that Init sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using RalviVan.DataInter;
using System.IO;

namespace RalviVan
{
    /// <summary>
    /// @brief Save some business data
    /// 
    /// @date   Created on:  2017-12-6
    /// </summary>
    public class DataInfoManager
    {
        public static int total = 0;
        public static int use = 0;
        public static long lastexcptionspan = 0;
        /* no diskunlock && encrypt */
        public static bool isDisLock = false;
        /* diskunlock && diskoff  */
        public static bool isCloseEncrypt = false;
        
        /* Path of Data */
        public static string m_strDataDirectory;

        /* handle device information */
        private static DeviceInfo m_DeviceInfo = new DeviceInfo();

        public static bool m_bisPSWConfirm = false;

        /* the interface of calling dll device-operation  */
        public static DeviceInteractive DeviceInter = new DeviceInteractive();

        public static int abyBufferLength = 64;

        /// <summary>
        /// Last heartbeat thread started by Linkthread; each call replaces this reference and does
        /// not stop a thread that is already running.
        /// </summary>
        private static Thread m_Linkthread;

        /// <summary>
        /// Last search thread started by Loginoutthread, replaced the same way on each call.
        /// </summary>
        private static Thread m_Loginoutthread;

        /// heartbeat parameter
        /// Heart beat delay time
        private static int hbdelaytime = 2000;

        /// Heartbeat failed number of restrictions
        private static int hbfailtimes = 0; // 修改为断开就退出

        /// <summary>
        /// Interval in milliseconds between device searches in GetDeviceLoginout.
        /// </summary>
        private static int hbSearchtime = 2000;

        public delegate void PswConfirmEventHandle(object sender, EventArgs e);

        public delegate void changeHomebtnEventHandle(object sender, EventArgs e);

        public delegate void ModifyPartitionEventHandle(object sender, EventArgs e);

        public delegate void LoadingPanelEventHandle(object sender, EventArgs e);

        public delegate void changePageEventHandle(object sender, EventArgs e);

        // 设备断开连接触发事件
        public delegate void DeviceLoginOutEventHandle(object sender, EventArgs e);

        /// <summary>
        /// Raised at most once per GetDeviceLink run, when the link is lost; handlers run on that
        /// background thread, not on the UI thread.
        /// </summary>
        public static event DeviceLoginOutEventHandle LoginOut;

        // 设备连接触发事件
        public static event DeviceLoginOutEventHandle LoginIn;


        /// <summary>
        /// Copies the first Marshal.SizeOf(type) bytes into unmanaged memory and marshals them into
        /// a new object of that type; extra trailing bytes are ignored, so a 64-byte buffer and a
        /// 40-byte structure use only bytes 0 to 39.
        /// </summary>
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            // A buffer shorter than the structure returns null instead of reading past its end, so
            // callers must handle a null result.
            if (size > bytes.Length) return null;

            IntPtr structPtr = Marshal.AllocHGlobal(size);

            Marshal.Copy(bytes, 0, structPtr, size);

            object obj = Marshal.PtrToStructure(structPtr, type);

            Marshal.FreeHGlobal(structPtr);

            return obj;
        }

        /// <summary>
        /// Inverse of BytesToStuct: marshals structObj into a fresh unmanaged block and copies
        /// exactly Marshal.SizeOf bytes back out into a new array.
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);

            byte[] bytes = new byte[size];

            IntPtr structPtr = Marshal.AllocHGlobal(size);

            // The last argument is false because the block was just allocated and holds no earlier
            // structure whose references would need releasing.
            Marshal.StructureToPtr(structObj, structPtr, false);

            Marshal.Copy(structPtr, bytes, 0, size);

            Marshal.FreeHGlobal(structPtr);

            return bytes;
        }

        /// <summary>
        /// Sets the data directory to the executable's folder, then lets Database set itself up.
        /// </summary>
        public static void Init()
        {
            /* Init data directory */
            m_strDataDirectory = Application.StartupPath;

            if (!Directory.Exists(m_strDataDirectory))
            {
                Directory.CreateDirectory(m_strDataDirectory);
            }

            // A database setup failure is logged and swallowed, so startup goes on without an
            // initialised database.
            try
            {
                /* Init database */
                Database.DataInit();

            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }

        }

        /// <summary>
        /// Inserts a row only when the lookup by serial number finds none; for an existing row
        /// nothing is written, so a changed DeviceType is not stored.
        /// </summary>
        private static void SaveDeviceInfotodb(DeviceInfo devinfo)
        {
            List<string> ret = Database.QueryDeviceInfoTablebyDeviceSN(devinfo.DeviceSN);

            if (ret != null && ret.Count > 0)
            {
            }
            else
            {
                Database.InsertDeviceInfo(devinfo.DeviceSN, devinfo.DeviceType);
            }
        }

        /// <summary>
        /// The stored isIgnoreguide value must equal "True" exactly; "true", an empty value or a
        /// missing row all give false.
        /// </summary>
        public static bool isskipguide(string strSN)
        {
            bool ret = false;
            string skiprecord = Database.QueryDeviceInfoTablebyDeviceSN(strSN, "isIgnoreguide");
            if (skiprecord == "True")
                ret = true;
            else
                ret = false;
            return ret;
        }

        /// <summary>
        /// Writes to the row of the currently stored device; until SetDeviceInfo supplies a serial
        /// number, the call does nothing.
        /// </summary>
        public static void Setisskipguide(bool isguide)
        {
            string sn = m_DeviceInfo.DeviceSN;
            if (!string.IsNullOrEmpty(sn))
            {
                Database.UpdateDeviceInfobyDeviceSN(sn, "isIgnoreguide", isguide);
            }
        }

        /// 密码格式校验
        public static bool CheckPasswordFormat(string strPassword)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(strPassword))
            {
                // Accepts 4 to 12 ASCII letters or digits and nothing else: "ab12" passes, "ab1"
                // is too short and "ab_12" fails on the underscore.
                if (System.Text.RegularExpressions.Regex.IsMatch(strPassword, "^[A-Za-z0-9]{4,12}$"))
                {
                    ret = true;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Runs GetDeviceLink on a new background thread, so this thread does not keep the process
        /// alive; a failure to start it is logged, not thrown.
        /// </summary>
        public static void Linkthread()
        {
            try
            {
                m_Linkthread = new Thread(new ThreadStart(GetDeviceLink));

                m_Linkthread.IsBackground = true;

                m_Linkthread.Start();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for GetDeviceLoginout.
        /// </summary>
        public static void Loginoutthread()
        {
            try
            {
                m_Loginoutthread = new Thread(new ThreadStart(GetDeviceLoginout));

                m_Loginoutthread.IsBackground = true;

                m_Loginoutthread.Start();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
        }

        public static void GetDeviceLink()
        {
            // Counts consecutive failed checks and is reset by any good check.
            int timefail = 0;
            while (true)
            {
                try
                {
                    // Either flag counts as a good link without asking the device, because ||
                    // stops before GetDeviceLinkState is called.
                    if (isDisLock == true || isCloseEncrypt == true || DeviceInter.GetDeviceLinkState() == true)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "状态：连接良好", false, "business");
                        timefail = 0;
                    }
                    else
                    {
                        timefail++;

                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "断开了" + timefail, false, "business");

                        // hbfailtimes is 0, so the first failed check (timefail 1 > 0) raises
                        // LoginOut and ends the loop.
                        if (timefail > hbfailtimes)
                        {
                            // If a handler throws, the catch below logs it and break is skipped,
                            // so the loop keeps polling and can raise LoginOut again.
                            if (LoginOut != null) LoginOut(new object(), new EventArgs());

                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the state query is logged but is not counted as a failure.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取心跳异常", false, "business");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }

                // Waits hbdelaytime (2000 ms) before the next check, whether this one succeeded,
                // failed or threw.
                Thread.Sleep(hbdelaytime);
            }

        }

        /// <summary>
        /// Polls for a device every hbSearchtime ms until one is found, then raises LoginIn on this
        /// background thread and exits.
        /// </summary>
        public static void GetDeviceLoginout()
        {

            while (true)
            {
                try
                {
                    // SearchDevice already turns device errors into false; an exception that does
                    // reach the catch below, such as one from a LoginIn handler, skips the break,
                    // so polling goes on and LoginIn can fire again.
                    if (search.SearchDevice() == true)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "找到了",false,"business");

                        if (LoginIn != null) LoginIn(new object(), new EventArgs());

                        break;
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "没找到", false, "business");
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取心跳异常", false, "business");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
                Thread.Sleep(hbSearchtime);
            }
        }

        /// <summary>
        /// Builds a closed outline clockwise from the top-left corner: quarter arcs with a diameter
        /// of 2 × cornerRadius at the corners, joined by straight edges. For rect (0,0,100,50) and
        /// radius 10, the top-left arc sits in the square (0,0,20,20) and the bottom-right arc in
        /// (80,30,20,20).
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectanglePath(System.Drawing.Rectangle rect, int cornerRadius)
        {
            System.Drawing.Drawing2D.GraphicsPath roundedRect = new System.Drawing.Drawing2D.GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            // Closes the figure with a final edge back to the starting point of the first arc.
            roundedRect.CloseFigure();
            return roundedRect;
        }

        /// times param : -1 default first time
        ///
        /// check heartbeat
        /// 
        /// 
        public static void DeviceLinkState(int times)
        {
            // Any times below 2, including the default -1, skips the check and returns at once.
            if (times < 2)
                return;
            // Polls every 500 ms until the link is up. With times 4, failures 1 to 4 each sleep,
            // and the fifth failure throws with a message giving 2500 ms.
            int count = 0;
            try
            {
                while (true)
                {
                    bool ret = DeviceInter.GetDeviceLinkState();
                    if (ret)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "连接上了", false, "business");
                        break;
                    }
                    else
                    {
                        count++;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "没连接上啊", false, "business");
                        if (count > times)
                        {
                            throw new Exception("硬盘连接时间超过" + (count * 500).ToString() + "ms");
                        }
                        Thread.Sleep(500);
                    }

                }
            }
            catch (Exception ex)
            {
                // Rethrows, so the timeout or any device exception reaches the caller.
                throw ex;
            }
        }

        /// <summary>
        /// True only when the user's default UI language identifier is one of the two listed
        /// values; every other language returns false.
        /// </summary>
        public static bool isChinese()
        {
            int languageIndex = WinApi.GetUserDefaultUILanguage();

            if (languageIndex == 2052 || languageIndex == 1028)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr ptr);
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        [DllImport("user32.dll")]
        private static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// GetDeviceCaps index for horizontal pixels per logical inch.
        /// </summary>
        private const int LOGPIXELSX = 88;

        /// <summary>
        /// Reads the screen DPI through the desktop device context and releases that context before
        /// returning.
        /// </summary>
        public static int getDPI()
        {
            IntPtr desktop = GetDC(IntPtr.Zero);
            int dpi = GetDeviceCaps(desktop, LOGPIXELSX);
            ReleaseDC(IntPtr.Zero, desktop);
            return dpi;
        }

        /// <summary>
        /// An empty or null serial number becomes the placeholder "99999", so callers get an empty
        /// string back only when the stored value is all whitespace.
        /// </summary>
        public static string GetDeviceSN()
        {
            if (string.IsNullOrEmpty(m_DeviceInfo.DeviceSN))
            {
                return "99999"; // nil device
            }
            // 可能就是在设备插入过程状态中（快速SN变换状态）

            return m_DeviceInfo.DeviceSN.Trim();
        }

        /// <summary>
        /// Replaces the stored device info, trims its serial number and type, and then saves it.
        /// DiskInfo.SearchDeviceInfo feeds this method from the device buffer. A null SN or type
        /// throws at Trim after the stored info has already been replaced, and then nothing is
        /// saved.
        /// </summary>
        public static void SetDeviceInfo(DeviceInfo devinfo)
        {
            m_DeviceInfo = devinfo;

            m_DeviceInfo.DeviceSN = m_DeviceInfo.DeviceSN.Trim();
            m_DeviceInfo.DeviceType = m_DeviceInfo.DeviceType.Trim();
            // 存储
            SaveDeviceInfotodb(m_DeviceInfo);
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// A value of Documents\CyveFen\Config.INI as it stands there; "" when it is missing.
        /// </summary>
        public static string IniReadValue(string Section, string Key)
        {
            // The path is built on each call from the current user's Documents folder.
            string exepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\CyveFen\\Config.INI";
            System.Text.StringBuilder temp = new System.Text.StringBuilder(1024);
            // The buffer holds 1024 characters, so a longer value comes back cut to 1023. A
            // missing section, key or file yields the default "".
            GetPrivateProfileString(Section, Key, "", temp, 1024, exepath);
            return temp.ToString();
        }

        /// <summary>
        /// A value that UpdateClass.IniWriteValue stored AES-encoded, decoded again.
        /// </summary>
        public static string IniReadValueentry(string Section, string Key)
        {
            return StringEncode.AESDecrypt(IniReadValue(Section, Key), UpdateClass.AESKEY);
        }

        /// <summary>
        /// Unlike GetDeviceSN, no placeholder is used: the type is returned as stored, trimmed.
        /// </summary>
        public static string GetDeviceType()
        {
            return m_DeviceInfo.DeviceType.Trim();
        }

        /// <summary>
        /// Only the value 1 counts as first use; 0 or any other value returns false.
        /// </summary>
        public static bool GetIsFirstUse()
        {
            if (m_DeviceInfo.isFirstUse == 1)
            {
                return true;
            }
            return false;
        }
    }
}
