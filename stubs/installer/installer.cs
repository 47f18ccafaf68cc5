// Stand-in for the RalviVan installer that the update server hands out as new.exe. Run with /S
// (silent) it writes its files into a folder (RalviVanSetup in the temporary folder) and records
// that folder as [Param] path in Documents\CyveFen\Config.INI, where ralvivanupdate reads it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace RalviVanSetup
{
    static class Installer
    {
        static int Main(string[] args)
        {
            if (Array.IndexOf(args, "/S") < 0)
            {
                Console.Error.WriteLine("usage: new.exe /S   (silent install)");
                return 1;
            }
            string version = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            string folder = Path.Combine(Path.GetTempPath(), "RalviVanSetup");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "RalviVan " + version + " installed by the installer stand-in." + Environment.NewLine);
            File.WriteAllText(Path.Combine(folder, "update.ini"), "[update]" + Environment.NewLine + "version=" + version + Environment.NewLine);
            string config = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CyveFen");
            Directory.CreateDirectory(config);
            WriteIniValue(Path.Combine(config, "Config.INI"), "Param", "path", folder);
            return 0;
        }

        /// <summary>
        /// Sets key=value in [section], keeping the rest of the file.
        /// </summary>
        static void WriteIniValue(string file, string section, string key, string value)
        {
            List<string> lines = new List<string>(File.Exists(file) ? File.ReadAllLines(file) : new string[0]);
            int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }
            int end = start + 1;
            while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
            {
                if (lines[end].Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    lines.RemoveAt(end);
                    continue;
                }
                end++;
            }
            lines.Insert(start + 1, key + "=" + value);
            File.WriteAllLines(file, lines);
        }
    }
}
