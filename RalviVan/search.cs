/*
 * Reports whether DeviceInter finds a device and turns any exception into a logged false, so
 * polling callers such as DataInfoManager.GetDeviceLoginout keep running.
 */
using System;

namespace RalviVan
{
    /// <summary>
    /// @brief Search the device
    /// 
    /// @date   Created on:  2017-12-7
    /// </summary>
    public class search
    {

        public static bool SearchDevice()
        {
            try
            {
                bool ret = DataInfoManager.DeviceInter.FindDevice();
                return ret;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);

                // A false here makes GetDeviceLoginout poll again after hbSearchtime.
                return false;
            }


        }
    }
}
