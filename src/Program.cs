/*
 * Ensures config.ini exists beside the executable, parses its key=value lines into an AppConfig,
 * then writes the parsed user type to a file named after the machine and user in a reports folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Launcher
{
    class Program
    {
        static void Main(string[] args)
        {

            string path = AppDomain.CurrentDomain.BaseDirectory + "//config.ini";
            // The default is written only when the file is absent.
            if (!File.Exists(path))
            {

                StringBuilder builder = new StringBuilder();

                builder.AppendLine("#UserType can be Local or Domain");
                builder.AppendLine("UserType=Local");
                builder.AppendLine("#Exe full path and separated by comma");
                builder.AppendLine("Exe=C:\\Windows\\System32\\notepad.exe,C:\\Windows\\System32\\calculator.exe");
                File.WriteAllText(path, builder.ToString());

            }

            string[] allLines = File.ReadAllLines(path);
            AppConfig app = new AppConfig();
            foreach (string line in allLines)
            {
                // The comment test runs before trimming, so an indented '#' line is parsed as a
                // setting.
                if (!line.StartsWith("#"))
                {
                    // Text after a second '=' is dropped, since only s[1] is used.
                    var s = line.Trim().Split('=');
                    if (s.Length < 2)
                        continue;

                    // "Exe" is not a property name, so it is mapped to Exes here, as is "Exes", whose
                    // list type the conversion below can't make; a later line replaces the earlier list.
                    if (s[0] == "Exe" || s[0] == "Exes")
                    {
                        app.Exes = new List<string>(s[1].Split(','));
                        continue;
                    }

                    // Lookup is case-sensitive; unknown keys are skipped.
                    PropertyInfo prop = app.GetType().GetProperty(s[0]);
                    if (prop == null)
                        continue;
                    prop.SetValue(app, Convert.ChangeType(s[1], prop.PropertyType), null);



                }

            }
            // LAUNCHER_REPORTS overrides the default shared reports folder.
            string reports = Environment.GetEnvironmentVariable("LAUNCHER_REPORTS") ?? "\\\\10.1.10.3\\shared\\soft\\reports";
            // For machine HOST and user USER this writes HOST.USER.json containing only the user
            // type text.
            File.WriteAllText(Path.Combine(reports, Environment.MachineName+"."+Environment.UserName + ".json"), app.UserType);




        }
    }
}
