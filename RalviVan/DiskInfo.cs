using System;
using RalviVan.DataInter;

namespace RalviVan
{
    /// <summary>
    /// @brief Disk Type define
    ///        磁盘信息管理类
    /// 
    /// @date   Created on:  2017-12-7
    /// </summary>
    public class DiskInfo
    {
        /// <summary>
        /// Sectors per GB with 512-byte sectors: 2097152 * 512 = 1 GiB.
        /// </summary>
        public static int GBTosector = 2097152; /* 1GB of the sector number */
        public static int abyBufferLength = 64;

        /* @param [out]   devinfo   the device information
         * @return          ret     the function execution situation
         * @brief           Get devinfo (include device type and sn)
         */
        public static bool SearchDeviceInfo(ref DeviceInfo devinfo)
        {
            bool ret = false;

            try
            {
                byte[] databuff = DataInfoManager.DeviceInter.GetFirstDeviceInfo();

                // A buffer shorter than DeviceInfo makes obj null, and the cast below then throws
                // and is logged.
                object obj = DataInfoManager.BytesToStuct(databuff, typeof(DeviceInfo));

                devinfo = (DeviceInfo)obj;

                DataInfoManager.SetDeviceInfo(devinfo);
                ret = true;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }

            return ret;
        }

        /* @param [out]  total    the total disk volume
                         use      the use disk volume
         * @return         ret    the function execution situation
         * @brief          Get the use info and total info of the disk (Unit:GB)
         */
        public static bool GetPartInfo(ref double total, ref double use)
        {
            bool ret = true;

            try
            {
                string strSN = DataInfoManager.GetDeviceSN();

                if (string.IsNullOrEmpty(strSN))
                {
                    return false;
                }

                byte[] databuff = new byte[abyBufferLength];

                ret = DataInfoManager.DeviceInter.GetPartInfo(ref databuff, -1);
                if (!ret)
                {
                    return false;
                }

                object obj = DataInfoManager.BytesToStuct(databuff, typeof(DevPartInfo));

                DevPartInfo info = (DevPartInfo)obj;

                // Each size is a 64-bit sector count; for example 62914560 sectors / 2097152 =
                // 30.0 GB.
                long totalSectors = System.BitConverter.ToInt64(info.TotalSize, 0);
                total = (double)totalSectors / GBTosector;
                total = Math.Round(total, 1);

                long useSectors = System.BitConverter.ToInt64(info.UseSize, 0);
                use = (double)useSectors / GBTosector;
                use = Math.Round(use, 1);

                // The raw sector counts are stored, not the rounded GB values.
                Database.UpdateDeviceInfobyDeviceSN(strSN, "totalsize", totalSectors);
                Database.UpdateDeviceInfobyDeviceSN(strSN, "usingsize", useSectors);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);

                // Rethrown so the caller sees a failed disk access instead of getting stale sizes.
                throw ex; // 为了解决升级过程中访问硬盘失败引起的异常处理
            }

            return ret;
        }


    }
}
