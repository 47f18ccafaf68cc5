/*
 * Starts the WinForms application as a single instance, using a named mutex to tell the first
 * launch from later ones. The first launch sets up logging, the language and global exception
 * handlers, then runs DorderixMainForm. A later launch finds the running process started from the
 * same executable and brings its window forward. Both exception handlers write crash reports
 * through RuntimeLog with server reporting turned on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Runtime.InteropServices;
namespace RalviVan
{
    static class Program
    {
        public static Mutex Run;
        
        [DllImport("user32.dll")]
        public static extern bool SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>   
        [STAThread]
        static void Main()
        {
            // Logging is enabled before InitLog, because InitLog sets the log path only when
            // logging is not disabled.
            RuntimeLog.Enable();
            RuntimeLog.InitLog();
            LanguageResx.SetDefaultLanguage();
                try
            {
                bool createdNew = false;
                // The named mutex is shared across processes through the product name. createdNew
                // is true only for the first instance.
                Run = new Mutex(true, Application.ProductName, out createdNew);

                if (createdNew)
                {

                    // The mutex is released but not disposed, so its name stays in use while this
                    // process runs, and a second launch gets createdNew false.
                    Run.ReleaseMutex();

                    Application.ThreadException += new ThreadExceptionEventHandler(ReportError);//主窗体线程异常处理
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);//非主窗体线程异常现场的处理

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new DorderixMainForm());
                  
                }
                else
                {
                    // If no matching process is found, RunningInstance returns null and reading
                    // MainWindowHandle throws, which the catch below logs.
                    System.Diagnostics.Process current = RunningInstance();
                    SwitchToThisWindow(current.MainWindowHandle, true);
                }

          
        }
            catch (System.Exception ex)
            {
                // Only exceptions raised inside the try are logged here. The three setup calls
                // above it are not covered.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, ex.Message);
            }
}



        public static System.Diagnostics.Process RunningInstance()
        {
            System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
            // Candidates are processes with the same process name as this one.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(current.ProcessName);

            foreach (System.Diagnostics.Process process in processes)
            {

                if (process.Id != current.Id)//排除当前运行的程序
                {
                 
                    // The other process must run from this program's own path, compared without
                    // case as Windows compares paths.
                    if (string.Equals(System.Reflection.Assembly.GetExecutingAssembly().Location.Replace("/", "\\"), process.MainModule.FileName, StringComparison.OrdinalIgnoreCase))

                        return process;
                }
            }
            // Returns null when no other process runs from this executable's path.
            return null;
        }




        /// <summary>
        ///窗体线程异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void ReportError(Object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                // WinApi.GetTimeStamp returns a string that is parsed as a number. A parse failure
                // ends in the empty catch.
                Int64 thistime = Int64.Parse(WinApi.GetTimeStamp());
                // Throttles reports: an exception is logged only when more than 300 timestamp
                // units have passed since the last logged one. For example, with the last report
                // at 1000, one at 1200 is dropped and one at 1301 is logged.
                if ((thistime - DataInfoManager.lastexcptionspan) > 300)
                {
                    String strmsg = e.Exception.ToString();
                    // Exceptions whose text mentions Graphics.FromHdc or GDI+ are dropped without
                    // updating the last time, so they do not hold back the next report.
                    if (strmsg.Contains("System.Drawing.Graphics.FromHdc"))
                        return;

                    if (strmsg.Contains("GDI+"))
                        return;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "崩溃错误"+strmsg ,true ,"exception");
                    DataInfoManager.lastexcptionspan = thistime;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 非窗体线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // If ExceptionObject is not an Exception, this cast throws and the catch shows the
                // message box.
                Exception error = (Exception)e.ExceptionObject;
                string str = "非窗体线程异常 : \n\n";
                string strmsg = str + error.Message + Environment.NewLine + error.StackTrace;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "崩溃错误" + strmsg, true, "exception");
            }
            catch
            {
                // Shown when building or writing the report fails. The handler itself does not end
                // the process.
                MessageBox.Show("不可恢复的非Windows窗体线程异常，应用程序将退出！");
               

            }
        }


    }
}
