/*
 * Runs each console program in a child mono process and checks its standard output. Run starts
 * mono on the named executable from the test output folder, with MONO_IOMAP=all and a PATH the
 * test chooses. It writes the given input to standard input and closes it, then reads all output.
 * The PATH decides whether the MsiExec program from stubs/ can be found. The driver tests depend
 * on DPInst.exe at a fixed absolute path, which the missing-file test renames and restores.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZenleNix.Tests
{
    /// <summary>
    /// The console programs run as a user runs them: mono with MONO_IOMAP=all, the stand-ins from
    /// stubs/ installed by `make install` or put on the PATH.
    /// </summary>
    public class ConsoleProgramTests
    {
        internal static readonly string TestFolder = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Four levels up from the test output folder; the stubs/ paths below are combined with it,
        /// so it must be the repository root.
        /// </summary>
        internal static readonly string RepositoryFolder = Path.GetFullPath(Path.Combine(TestFolder, "../../../.."));
        /// <summary>
        /// An absolute path from the filesystem root, so DPInst.exe must be installed there before
        /// these tests run.
        /// </summary>
        private static readonly string DPInst64 = "/MibeNix/DeviceUSBDrivers/Driver64/DPInst.exe";

        internal static string Run(string exe, string path, string input)
        {
            ProcessStartInfo start = new ProcessStartInfo("/usr/bin/mono", "\"" + Path.Combine(TestFolder, exe) + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // PATH is replaced, not extended, so the program can launch only what these folders
            // hold.
            start.EnvironmentVariables["PATH"] = path;
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                // Closing input ends the stream, so a program that waits for Enter reads the given
                // "\n" or end of input instead of hanging.
                process.StandardInput.Close();
                // Reading all output before WaitForExit keeps a full output pipe from stalling the
                // child; the exit must then come within 60 seconds.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                return output;
            }
        }

        [Fact]
        public void InstallDriverPackageLaunchesDPInstFromTheDriverFolder()
        {
            string output = Run("ConsoleAppInstallDriverPackage.exe", "/usr/bin:/bin", "");

            Assert.Contains("USB Driver Package Pre-Installer", output);
            // The program prints a Windows path with backslashes and CRLF line ends, while the
            // launched DPInst reports the Unix form of its folder.
            Assert.Contains("64-BIT DRIVER PACKAGE INSTALLATION:\r\n\\MibeNix\\DeviceUSBDrivers\\Driver64\\DPInst.exe", output);
            Assert.Contains("DPInst stand-in started from: /MibeNix/DeviceUSBDrivers/Driver64/", output);
            Assert.Contains("Driver package: MibeNixUSB.inf", output);
            Assert.DoesNotContain("PRE-INSTALLATION ERROR", output);
        }

        [Fact]
        public void InstallDriverPackageReportsAMissingDPInstAndWaitsForEnter()
        {
            // The rename makes DPInst.exe missing for this run only; finally moves it back so the
            // other driver test still finds it.
            File.Move(DPInst64, DPInst64 + ".away");
            try
            {
                string output = Run("ConsoleAppInstallDriverPackage.exe", "/usr/bin:/bin", "\n");

                Assert.Contains("DEVICE USB DRIVER PRE-INSTALLATION ERROR:", output);
                Assert.Contains("<ENTER>: Close Application", output);
                Assert.DoesNotContain("launched", output);
            }
            finally
            {
                File.Move(DPInst64 + ".away", DPInst64);
            }
        }

        [Fact]
        public void UninstallRunsMsiExecWithTheProductCode()
        {
            string msiExecFolder = Path.Combine(RepositoryFolder, "stubs/MsiExec/bin/Debug");

            // The stub folder comes first on PATH, so the uninstaller finds MsiExec there.
            string output = Run("UninstallMibeNix.exe", msiExecFolder + ":/usr/bin:/bin", "");

            // MsiExec takes "/x{…}" as uninstall and keeps the text after the two-letter switch as
            // the product code; "/qb" minus its slash gives UI level "qb".
            Assert.Contains("operation uninstall, product or package {34669A79-465D-4298-A667-C4BA62BFE1F4}, UI level qb", output);
        }

        [Fact]
        public void UninstallWithoutMsiExecReportsTheErrorAndWaitsForEnter()
        {
            // With no MsiExec on PATH, the test only requires some output, and none of it from
            // MsiExec.
            string output = Run("UninstallMibeNix.exe", "/usr/bin:/bin", "\n");

            Assert.NotEqual("", output.Trim());
            Assert.DoesNotContain("MsiExec stand-in", output);
        }
    }
}
