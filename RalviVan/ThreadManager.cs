/*
 * Runs queued upload requests on one background thread. Callers enqueue UploadParameterType
 * objects with AddServeceRequest, and ServerMsgstart must be called for anything to be sent. The
 * worker polls the shared static queue every 100 ms, posts each request through
 * HttpUploadClient.Execute and logs the send and the reply. It puts a request back when Execute
 * returns null, up to three times, and passes non-empty replies to ParseManager.ParseServerinfo.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Windows.Forms;
namespace RalviVan
{
    class ThreadManager
    {
        #region 线程组
            //与服务器通信线程
            static Mutex m_MutexServercmdQue = new Mutex();
            static Mutex m_MutexServercmdQueRet = new Mutex();
            static ConcurrentQueue<UploadParameterType> m_queServerMsgCmd = new ConcurrentQueue<UploadParameterType>();

        #endregion
 
        #region 线程相关操作

            static bool m_bThrForceStop = false;
            /// <summary>
            /// Set while a worker loop runs, so a second started thread waits for the first loop to
            /// end before running its own.
            /// </summary>
            static bool m_bWorkServerThreadRunning = false;


            #region KOR 线程 
                //向队列添加服务器请求
                public static bool AddServeceRequest(UploadParameterType cmd)
                {
                    // Enqueue and dequeue both take m_MutexServercmdQue, so a request and its
                    // requeue are serialised with the worker.
                    m_MutexServercmdQue.WaitOne(); 
                    m_queServerMsgCmd.Enqueue(cmd);
                    m_MutexServercmdQue.ReleaseMutex();
                    // Returns true on every call.
                    return true;
                }

                //KOR 线程
                public static void ServerMsgstart()
                {
                    Thread workThread = new Thread(new ThreadStart(WorkServerThread));
                    // As a background thread it does not keep the process alive at exit.
                    workThread.IsBackground = true;
                    workThread.Start();
                }

                //与服务器通信
                static void WorkServerThread()
                {
                    m_bThrForceStop = false;
                    while (m_bWorkServerThreadRunning)
                    {
                        System.Threading.Thread.Sleep(100);
                    }

                    m_bWorkServerThreadRunning = true;
                    while (!m_bThrForceStop)
                    {
                        // Count is read outside the mutex. TryDequeue can still leave cmd null,
                        // and the null check below covers that.
                        if (m_queServerMsgCmd.Count >0)
                        {
                            m_MutexServercmdQue.WaitOne();
                            UploadParameterType cmd = null;
                            m_queServerMsgCmd.TryDequeue(out cmd);
                            m_MutexServercmdQue.ReleaseMutex();
                            string strret ="";
                            if (cmd != null)
                            {
                                // A request with no post parameters is not sent. strret stays "",
                                // so it is neither retried nor parsed and is dropped.
                                if (cmd.PostParameters.Count > 0)
                                {
                                    try
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送服务器 " + cmd.Url.ToString(), false, "business");
                                        strret = HttpUploadClient.Execute(cmd);
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "服务器返回 " + strret, false, "business");
                                    }
                                    catch (Exception ex)
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Post: " + ex.Message, false, "business");
                                    }
                                }

                                // strret becomes null only when Execute returns null. An exception
                                // leaves it "", so a failed post is not retried. Starting at
                                // nRetry 0, requeues happen at 0, 1 and 2, which allows four
                                // attempts in all.
                                if (strret == null && cmd.nRetry < 3)
                                {
                                    m_MutexServercmdQue.WaitOne();
                                    m_queServerMsgCmd.Enqueue(cmd);
                                    m_MutexServercmdQue.ReleaseMutex();
                                    // The counter changes on the object already in the queue,
                                    // since UploadParameterType is a class.
                                    cmd.nRetry = cmd.nRetry + 1;
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "nRetry: " + strret, false, "business");
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(strret))
                                    {
                                        SERVER_ERR_CODE errCode = ParseManager.ParseServerinfo(strret);
                                    }
                                }
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                        System.Threading.Thread.Sleep(100);    
                    }
                    m_bWorkServerThreadRunning = false;
                }
            #endregion 
        #endregion
    }
}   
