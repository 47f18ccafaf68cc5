using System;
using System.Windows.Forms;
using RalviVan;

namespace ralvivanupdate
{
    static class Program
    {
        /// <summary>
        /// Started by RalviVan in its own folder once a new installer lies in update\.
        /// </summary>
        [STAThread]
        static void Main()
        {
            RuntimeLog.InitLog();
            LanguageResx.SetDefaultLanguage();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WelcomeFormtt());
        }
    }
}
