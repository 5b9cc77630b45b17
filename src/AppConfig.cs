/*
 * Holds settings parsed from config.ini: a user type and program paths.
 */
using System.Collections.Generic;

namespace Launcher
{
    public class AppConfig
    {
        public string UserType { get; set; }

        public List<string> Exes { get; set; }
    }
}
