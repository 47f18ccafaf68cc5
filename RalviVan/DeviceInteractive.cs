/*
 * Wraps the native T100_dll_code.dll device functions in instance methods that log through
 * RuntimeLog before and after each native call. FindDevice searches for the device and stores the
 * returned handle in a static field. Every other method passes that stored handle to the DLL, so
 * FindDevice must run first, and all instances share one handle. Query methods turn native results
 * into a bool, a byte array or a Status value. The encryption and password methods hand the
 * caller's buffer straight to the DLL and return its success flag. Some methods rethrow
 * exceptions, some log them and return a fallback, and the encryption and password methods let
 * them propagate unlogged.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalviVan.DataInter;

namespace RalviVan
{
    /// <summary>
    /// Only FindDevice writes the static m_DeviceHandle field. The other methods pass whatever is
    /// stored: -1 after a failed search, or 0 if no search has run yet.
    /// </summary>
    public class DeviceInteractive
    {
        /******************************Dll引用************************************/    
        static int m_DeviceHandle;     
        
        /// <summary>
        /// This import declares no CallingConvention, so it uses the default (Winapi). Every import
        /// below is declared Cdecl.
        /// </summary>
        [DllImport("T100_dll_code.dll", EntryPoint = "SearchDevice")]
        static extern int SearchDevice();

        /// <summary>
        /// Each import takes the handle as its first argument. Where a byte[] is passed, the DLL
        /// reads or fills the managed array without being told its length, so the array must
        /// already be as long as the DLL uses.
        /// </summary>
        [DllImport("T100_dll_code.dll", EntryPoint = "GetDeviceInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GetDeviceInfo(int iPhyDistNum, byte[] abyBuffer);

        [DllImport("T100_dll_code.dll", EntryPoint = "HeartBeat", CallingConvention = CallingConvention.Cdecl)]
        static extern bool HeartBeat(int iPhyDistNum);

        [DllImport("T100_dll_code.dll", EntryPoint = "ClearFirstUseFlag", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ClearFirstUseFlag(int iPhyDistNum);

        [DllImport("T100_dll_code.dll", EntryPoint = "ResetPhy", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ResetPhy(int iPhyDistNum);

        [DllImport("T100_dll_code.dll", EntryPoint = "SetClientOpenFlag", CallingConvention = CallingConvention.Cdecl)]
        static extern bool SetClientOpenFlag(int iPhyDistNum);

        [DllImport("T100_dll_code.dll", EntryPoint = "GetReadWriteStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GetReadWriteStatus(int iPhyDistNum, byte[] abyBuffer);

        [DllImport("T100_dll_code.dll", EntryPoint = "GetPartationInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GetPartationInfo(int iPhyDistNum, int iPartationNum, byte[] abyBuffer);

        /// <summary>
        /// These two return a raw int, which GetPartIsEncrypt and GetPartIsLock cast to Status.
        /// </summary>
        [DllImport("T100_dll_code.dll", EntryPoint = "GetEncryptStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetEncryptStatus(int iPhyDistNum, int iPartationNum);

        [DllImport("T100_dll_code.dll", EntryPoint = "GetLockStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetLockStatus(int iPhyDistNum, int iPartationNum);

        [DllImport("T100_dll_code.dll", EntryPoint = "OpenEncrypt", CallingConvention = CallingConvention.Cdecl)]
        static extern bool OpenEncrypt(int iPhyDistNum, int iPartationNum, byte[] abyBuffer);

        [DllImport("T100_dll_code.dll", EntryPoint = "CloseEncrypt", CallingConvention = CallingConvention.Cdecl)]
        static extern bool CloseEncrypt(int iPhyDistNum, int iPartationNum, byte[] abyBuffer);

        [DllImport("T100_dll_code.dll", EntryPoint = "DeEncrypt", CallingConvention = CallingConvention.Cdecl)]
        static extern bool DeEncrypt(int iPhyDistNum, int iPartationNum, byte[] abyBuffer);
        /// <summary>
        /// Sets the size of the buffers allocated by GetFirstDeviceInfo and GetPartationStatus. It
        /// is a per-instance field, so changing it affects only that instance, and GetPartInfo uses
        /// its own literal 64 regardless.
        /// </summary>
        public int abyBufferLength = 64;
        [DllImport("T100_dll_code.dll", EntryPoint = "CheckPassword", CallingConvention = CallingConvention.Cdecl)]
        static extern bool CheckPassword(int iPhyDistNum, int iPartationNum, byte[] abyBuffer);

        [DllImport("T100_dll_code.dll", EntryPoint = "ModifyPassword", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ModifyPassword(int iPhyDistNum, int iPartationNum, byte[] abyBuffer);

        /// <summary>
        /// 枚举设备
        /// </summary>
        /// <returns>返回是否成功获取设备句柄</returns>
        public bool FindDevice()
        {
            bool bFind = false;
           

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送获取句柄之前", false, "business");
            // The returned value is stored as the shared handle even when it is -1, so after a
            // failed search every later call reuses -1.
            m_DeviceHandle = SearchDevice();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "句柄返回值" + m_DeviceHandle.ToString(), false, "business");


            // Only a handle other than -1 counts as found. SetClientOpenFlag is then sent to the
            // device, and its result is not used when reporting success.
            if (m_DeviceHandle != -1)
            {
                SetClientOpenFlag(m_DeviceHandle);
                bFind = true;
            }
            return bFind;
        }

        /// <summary>
        /// 获取设备基本信息
        /// </summary>
        /// <returns>返回基本信息，共64个数组元素</returns>
        public byte[] GetFirstDeviceInfo()
        {
            // The buffer is returned whether or not GetDeviceInfo succeeds, since the success flag
            // is only logged. On failure the caller gets whatever the DLL left in the array, or
            // all zeros if nothing was written.
            byte[] abyBuffer = new byte[abyBufferLength];
            Array.Clear(abyBuffer, 0, abyBuffer.Length);
            bool sign = false;
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取pssd信息之前", false, "business");
                sign = GetDeviceInfo(m_DeviceHandle, abyBuffer);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取设备信息返回值" + sign.ToString(), false, "business");
            }
            catch (Exception e)
            {
                // Logs the declaring class, the method name and a line number taken from a
                // StackFrame built with file info. Without debug symbols that line number is 0.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                // Rethrown after logging, so the caller still sees the exception.
                throw e;
            }
            return abyBuffer;
        }

        /// <summary>
        /// 获取设备连接状态(即设备在线状态)
        /// </summary>
        /// <returns>返回设备连接状态</returns>
        public bool GetDeviceLinkState()
        {
            // Returns the HeartBeat result unchanged. An exception from the native call goes to
            // the caller without being logged.
            bool bFlag = false;
            try
            {
                int iPhyDistNum = m_DeviceHandle;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, iPhyDistNum.ToString() + "心跳1", false, "business");
                bFlag = HeartBeat(iPhyDistNum);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "心跳2", false, "business");
            }
            catch (Exception e)
            {
                throw e;
            }
            return bFlag;
        }

        /// <summary>
        /// 清除使用标志
        /// </summary>
        /// <returns>返回清除使用标志结果</returns>
        public bool ClearUseFlag()
        {
            // Sends the clear to the stored handle and returns the DLL flag. Exceptions are
            // rethrown unlogged.
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "清除使用标志之前", false, "business");
                bool bFlag = ClearFirstUseFlag(m_DeviceHandle);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "清除使用标志之后" + bFlag.ToString(), false, "business");
                return bFlag;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 切换分区
        /// </summary>
        /// <returns></returns>
        public bool ResetPhyInter()
        {
            bool bFlag = false;
            try
            {
                // Same shape as ClearUseFlag: the ResetPhy flag is returned, and exceptions go to
                // the caller.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送切换分区指令", false, "business");
                bFlag = ResetPhy(m_DeviceHandle);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送切换分区指令" + bFlag.ToString(), false, "business");
                return bFlag;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取分区信息
        /// </summary>
        /// <returns>返回是否正确获取分区信息</returns>
        public bool GetPartInfo(ref byte[] ar, int partIndex = -1)
        {
            bool bFlag = false;
            try
            {
                
                // Fixed at 64 bytes, independent of abyBufferLength.
                byte[] abyBuffer = new byte[64];
                Array.Clear(abyBuffer, 0, abyBuffer.Length);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分区之前", false, "business");
                // The default partIndex of -1 is passed to the DLL unchanged.
                bFlag = GetPartationInfo(m_DeviceHandle, partIndex, abyBuffer);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分区之后" + bFlag.ToString(), false, "business");
                // All 64 bytes are copied into ar even when bFlag is false, so ar must be non-null
                // and at least 64 long. Otherwise Array.Copy throws, the catch logs it, ar stays
                // unchanged, and the DLL flag already stored in bFlag is returned.
                Array.Copy(abyBuffer, 0, ar, 0, 64);
               

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                     System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
            // Nothing is rethrown here. If the native call itself throws, bFlag is still false and
            // false is returned.
            return bFlag;
        }

        /// <summary>
        /// 获取读写选择
        /// </summary>
        /// <returns>返回是否允许读写</returns>
        public bool GetPartationStatus()
        {
            byte[] abyBuffer = new byte[abyBufferLength];
            Array.Clear(abyBuffer, 0, abyBuffer.Length);
            bool bFlag = false;
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取读写状态之前", false, "business");
                bFlag = GetReadWriteStatus(m_DeviceHandle, abyBuffer);

                // The result is true only when the native call succeeds and the first byte is
                // non-zero. For example, success with abyBuffer[0] == 0 gives false, and a native
                // failure gives false whatever the buffer holds.
                if (bFlag)
                {
                    bFlag = abyBuffer[0] == 0 ? false : true;
                }

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取读写状态之后" + bFlag.ToString(), false, "business");
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                     System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                // Unlike GetPartInfo, this method rethrows after logging.
                throw e;
            }
            return bFlag;
        }

        /// <summary>
        /// 获取当前分区是否加密
        /// </summary>
        /// <param name="partIndex">分区号</param>
        /// <returns>返回分区加密状态，出错时返回Err</returns>
        public Status GetPartIsEncrypt(int partIndex)
        {
            int status = 0;
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分区加密状态之前", false, "business");
                status = GetEncryptStatus(m_DeviceHandle, partIndex);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分区加密状态之后" + status.ToString(), false, "business");
                // The cast accepts any int, so a value with no matching Status member is returned
                // as it is rather than mapped to Err.
                return (Status)status;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                // Any exception from the native call, such as the DLL or entry point not being
                // found, is logged and turned into Status.Err.
                return Status.Err;
            }
        }

        /// <summary>
        /// 获取当前分区解锁状态
        /// </summary>
        /// <param name="partIndex">分区号</param>
        /// <returns>返回当前分区解锁状态，出错时返回Err</returns>
        public Status GetPartIsLock(int partIndex)
        {
            int status = 0;
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分区解锁状态之前", false, "business");
                // Follows the same pattern as GetPartIsEncrypt: the raw int becomes a Status, and
                // an exception becomes Status.Err after logging.
                status = GetLockStatus(m_DeviceHandle, partIndex);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分区解锁状态之后" + status.ToString(), false, "business");
                return (Status)status;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                return Status.Err;
            }
        }

        /// <summary>
        /// 加密分区
        /// </summary>
        /// <param name="partIndex"></param>
        /// <param name="psw"></param>
        /// <returns>返回加密结果</returns>
        public bool StartEncrypt(int partIndex,byte[] psw)
        {
            bool bFlag = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开启加密之前", false, "business");
            {
                // There is no try/catch, so an exception from the DLL propagates and the second
                // log line is not written. The braces only form a block. psw goes to the DLL as it
                // is, so its content and length are up to the caller.
                bFlag = OpenEncrypt(m_DeviceHandle, partIndex, psw);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开启加密之后" + bFlag.ToString(), false, "business");
            return bFlag;
        }


        /// <summary>
        /// 关闭分区加密
        /// </summary>
        /// <param name="partIndex"></param>
        /// <param name="psw"></param>
        /// <returns>返回关闭加密结果</returns>
        public bool EndEncrypt(int partIndex, byte[] psw)
        {
            bool bFlag = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "关闭加密之前", false, "business");
            {
                // Same shape as StartEncrypt: the caller's psw is passed unchanged, and only the
                // DLL flag is returned.
                bFlag = CloseEncrypt(m_DeviceHandle, partIndex, psw);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "关闭加密之后" + bFlag.ToString(), false, "business");
            return bFlag;
        }


        /// <summary>
        /// 解密，解锁分区
        /// </summary>
        /// <returns>返回解锁结果</returns>
        public bool UnlockDevice(int partIndex, byte[] psw)
        {
            bool bFlag = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "解锁之前", false, "business");
            {
                // DeEncrypt gets the stored handle, the partition index and the caller's password
                // buffer, and its flag is the unlock result.
                bFlag = DeEncrypt(m_DeviceHandle, partIndex, psw);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "解锁之后" + bFlag.ToString(), false, "business");
            return bFlag;
        }

        //设置->密码验证
        /// <summary>
        /// 修改密码时，验证当前密码
        /// </summary>
        /// <returns>返回验证结果</returns>
        public bool PswVerify(int partIndex, byte[] psw)
        {
            bool bFlag = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "密码验证之前", false, "business");
            {
                // CheckPassword's flag is returned directly. A false result and a DLL failure look
                // the same to the caller.
                bFlag = CheckPassword(m_DeviceHandle, partIndex, psw);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "密码验证之后" + bFlag.ToString(), false, "business");
            return bFlag;
        }

        //设置->密码修改
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns>返回密码修改</returns>
        public bool PswChange(int partIndex, byte[] psw)
        {
            bool bFlag = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改密码之前", false, "business");
            {
                // The buffer passed to ModifyPassword is the caller's. How it holds the new
                // password, and any old one, depends on the DLL.
                bFlag = ModifyPassword(m_DeviceHandle, partIndex, psw);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改密码之后" + bFlag.ToString(), false, "business");
            return bFlag;
        }
    }
}
