/*
 * The tests run the launcher's entry point in-process against a config.ini beside the test
 * assembly, and read the report it writes into a temporary directory named through
 * LAUNCHER_REPORTS. Run resets the config, starts the program and returns the report for the
 * current machine and user.
 */
using System;
using System.IO;
using Xunit;

namespace Launcher.Tests
{
    // One class: every test shares config.ini beside the test assembly.
    public class ProgramTests
    {
        string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty reports
        /// directory.
        /// </summary>
        string reports = Directory.CreateTempSubdirectory().FullName;

        string Run(string configText)
        {
            // The config is deleted first so that a null configText means the program starts with
            // no config file.
            File.Delete(config);
            if (configText != null)
                File.WriteAllText(config, configText);
            Environment.SetEnvironmentVariable("LAUNCHER_REPORTS", reports);
            // The entry point is static, so the target is null; it gets an empty args array.
            typeof(AppConfig).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return File.ReadAllText(Path.Combine(reports, Environment.MachineName + "." + Environment.UserName + ".json"));
        }

        [Fact]
        public void FirstRunWritesDefaultConfigAndReportsLocal()
        {
            Assert.Equal("Local", Run(null));
            // With no config present, the run is expected to write a four-line default file.
            Assert.Equal(4, File.ReadAllLines(config).Length);
        }

        [Fact]
        public void ConfigSkipsCommentsBareAndUnknownLinesAndSetsUserType()
        {
            Assert.Equal("Domain", Run("#UserType=Local\nno equals sign\nUnknown=1\nExe=/bin/a,/bin/b\nUserType=Domain\n"));
        }

        [Fact]
        public void ReportIsEmptyWithoutUserTypeLine()
        {
            Assert.Equal("", Run("Exe=/bin/a\n"));
        }
    }
}
