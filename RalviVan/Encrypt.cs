/*
 * Wraps the device's encryption, lock and password operations and returns their outcome as
 * booleans. Each password call copies the password's bytes into a zero-filled 64-byte buffer and
 * passes it, with a partition index, to DeviceInter. Any exception is logged and reported as
 * false. IsEncrypt and IsLock retry answers that are neither Yes nor No and share the static
 * failecount counter; IsEncrypt also records its answer in the database under the current serial
 * number.
 */
using System;
using System.Text;
using RalviVan.DataInter;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Timers;

namespace RalviVan
{
    public class Encrypt
    {
        /// <summary>
        /// Size of every password buffer sent to the device; a password that encodes to more than
        /// 64 bytes throws in the copy loop, and the caller gets false.
        /// </summary>
        public static int abyBufferLength = 64;

        /// <summary>
        /// IsEncrypt and IsLock give up once failecount exceeds this value; starting from 0, that
        /// allows four inconclusive answers in a row.
        /// </summary>
        public static int MaxFailCount = 3;

        /// <summary>
        /// Shared by IsEncrypt and IsLock and reset on each Yes, No or give-up. An exception leaves
        /// the counter where it was, so the next call of either method continues that count.
        /// </summary>
        public static int failecount = 0;

        /// <summary>
        /// Pause in milliseconds before each IsEncrypt retry; IsLock retries without a pause.
        /// </summary>
        public static int delaytime = 1000;

        /// <summary>
        /// Encrypt
        /// 
        /// 
        /// </summary>
        /// <param name="index">
        /// PR MA Length
        /// </param>
        /// <returns>
        /// True: Circuit Encrypted    False: Circuit Decrypted
        /// 
        /// </returns>
        public static bool IsEncrypt(int index = -1)
        {
            try
            {
                string strSN = DataInfoManager.GetDeviceSN();

                // GetDeviceSN returns a placeholder for an empty serial number, so this check
                // catches only a serial number that trims to empty; in that case nothing is
                // queried or stored.
                if (string.IsNullOrEmpty(strSN))
                {
                    return false;
                }

                Status ret = DataInfoManager.DeviceInter.GetPartIsEncrypt(index);
                if (ret == Status.Yes)
                {
                    failecount = 0;
                    // Stored as the text "true" or "false" for the current serial number.
                    Database.UpdateDeviceInfobyDeviceSN(strSN, "isEncrypt", "true");

                    return true;
                }
                else if (ret == Status.No)
                {
                    failecount = 0;
                    Database.UpdateDeviceInfobyDeviceSN(strSN, "isEncrypt", "false");
                    return false;
                }
                else
                {
                    // With four inconclusive answers in a row, failecount goes 1, 2 and 3 with a
                    // retry after each; the fourth (4 > 3) stores "false" and returns false, after
                    // about 4 s of sleeping in total.
                    Thread.Sleep(delaytime);
                    failecount++;
                    if (failecount > MaxFailCount)
                    {
                        Database.UpdateDeviceInfobyDeviceSN(strSN, "isEncrypt", "false");
                        failecount = 0;
                        return false;
                    }
                    // Each retry is a nested call; MaxFailCount bounds it, so starting from 0
                    // there are at most three nested calls.
                    return IsEncrypt(index);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);

                return false;

            }
        }

        /// <summary>
        /// Same retry rule as IsEncrypt, but with no sleep between queries and no database write;
        /// an inconclusive answer past the limit is returned as false.
        /// </summary>
        public static bool IsLock(int index = -1)
        {
            try
            {
                Status ret = DataInfoManager.DeviceInter.GetPartIsLock(index);
                if (ret == Status.Yes)
                {
                    failecount = 0;
                    return true;
                }
                else if (ret == Status.No)
                {
                    failecount = 0;
                    return false;
                }
                else
                {
                    failecount++;
                    if (failecount > MaxFailCount)
                    {
                        failecount = 0;
                        return false;
                    }
                    return IsLock(index);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Null or empty passwords return false without contacting the device.
        /// </summary>
        public static bool PasswordVerify(string strPassword, int index = -1)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(strPassword))
            {
                try
                {
                    byte[] psw = new byte[abyBufferLength];

                    // The encoded bytes fill the front of the zeroed buffer, so "abcd" becomes 4
                    // password bytes followed by 60 zero bytes.
                    byte[] byStart = System.Text.Encoding.Default.GetBytes(strPassword);
                    for (int i = 0; i < byStart.Length; i++)
                    {
                        psw[i] = byStart[i];
                    }

                    // True only when the device call returns true; an exception, including one
                    // from an over-long password, leaves false.
                    ret = DataInfoManager.DeviceInter.PswVerify(index, psw);
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }

            return ret;
        }



        /// <summary>
        /// Same buffer preparation as PasswordVerify, then passes the buffer to
        /// DeviceInter.StartEncrypt and returns its result unchanged.
        /// </summary>
        public static bool StartEncrypt(string strPassword, int index = -1)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(strPassword))
            {
                try
                {
                    byte[] psw = new byte[abyBufferLength];

                    byte[] byStart = System.Text.Encoding.Default.GetBytes(strPassword);
                    for (int i = 0; i < byStart.Length; i++)
                    {
                        psw[i] = byStart[i];
                    }

                    ret = DataInfoManager.DeviceInter.StartEncrypt(index, psw);

                    if (ret)
                    {
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same preparation, then passes the buffer to DeviceInter.EndEncrypt and returns its
        /// result unchanged.
        /// </summary>
        public static bool EndEncrypt(string strPassword, int index = -1)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(strPassword))
            {
                try
                {
                    byte[] psw = new byte[abyBufferLength];

                    byte[] byStart = System.Text.Encoding.Default.GetBytes(strPassword);
                    for (int i = 0; i < byStart.Length; i++)
                    {
                        psw[i] = byStart[i];
                    }

                    ret = DataInfoManager.DeviceInter.EndEncrypt(index, psw);

                    if (ret)
                    {
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same preparation, then passes the buffer to DeviceInter.UnlockDevice; only after a
        /// successful unlock does it also call ResetPhyInter.
        /// </summary>
        public static bool unlock(string strPassword, int index = -1)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(strPassword))
            {
                try
                {
                    byte[] psw = new byte[abyBufferLength];
                    // ascii码整形类似09--52； 一样
                    byte[] byStart = System.Text.Encoding.Default.GetBytes(strPassword);
                    for (int i = 0; i < byStart.Length; i++)
                    {
                        psw[i] = byStart[i];
                    }

                    ret = DataInfoManager.DeviceInter.UnlockDevice(index, psw);

                    if (ret)
                    {
                        // If ResetPhyInter throws, the catch logs it, and the method still returns
                        // the true already held in ret.
                        DataInfoManager.DeviceInter.ResetPhyInter();
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends a single password buffer, built the same way, through PswChange.
        /// </summary>
        public static bool changePsw(string strPassword, int index = -1)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(strPassword))
            {
                try
                {
                    byte[] psw = new byte[abyBufferLength];

                    byte[] byStart = System.Text.Encoding.Default.GetBytes(strPassword);
                    for (int i = 0; i < byStart.Length; i++)
                    {
                        psw[i] = byStart[i];
                    }
                    ret = DataInfoManager.DeviceInter.PswChange(index, psw);
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// Passes on the result of GetPartationStatus; an exception gives false, the same as a
        /// false status.
        /// </summary>
        public static bool GetRWStatus()
        {
            bool ret = false;

            try
            {
                ret = DataInfoManager.DeviceInter.GetPartationStatus();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }

            return ret;
        }
    }
}
