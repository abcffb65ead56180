using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ZenleNix.Tests
{
    /// <summary>
    /// Starts one of the stand-ins from stubs/ as its README line says, and stops it again.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        public const string DevicePort = "/dev/ttyACM0";
        private readonly Process process;

        /// <summary>
        /// Both output streams are redirected and read asynchronously into empty handlers, which
        /// keeps the child from blocking on a full pipe. LD_PRELOAD is removed from the child's
        /// environment.
        /// </summary>
        private StandIn(string strProgram, string strArguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(strProgram, strArguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.EnvironmentVariables.Remove("LD_PRELOAD");
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { };
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        /// <summary>
        /// The device stand-in on /dev/ttyACM0, its state in a new folder: the sample device's
        /// files, less those named in strWithout, then the files given as name and contents.
        /// </summary>
        public static StandIn Device(out string strState, string[] strWithout, params string[] strFiles)
        {
            // Each device gets a fresh temp folder, returned through strState so tests can read
            // the files the device changes.
            strState = Path.Combine(Path.GetTempPath(), "mibenix-device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strState);
            foreach (string strSample in Directory.GetFiles(Path.Combine(ConsoleProgramTests.RepositoryFolder, "stubs/MibeNixDevice/sample")))
            {
                // A sample file is skipped when its exact file name is in strWithout.
                if (Array.IndexOf(strWithout, Path.GetFileName(strSample)) < 0) File.Copy(strSample, Path.Combine(strState, Path.GetFileName(strSample)));
            }
            // strFiles is read as name-and-content pairs, so it must hold an even count. Each
            // written file replaces any copied sample with the same name.
            for (int intFile = 0; intFile < strFiles.Length; intFile += 2)
            {
                File.WriteAllText(Path.Combine(strState, strFiles[intFile]), strFiles[intFile + 1]);
            }
            StandIn device = new StandIn("/bin/sh", Path.Combine(ConsoleProgramTests.RepositoryFolder, "stubs/MibeNixDevice/run-device.sh") + " " + strState + " " + DevicePort);
            WaitFor(() => File.Exists(DevicePort), "the device port");
            return device;
        }

        public static StandIn Geocoder(string strPlaces)
        {
            StandIn geocoder = new StandIn("/usr/bin/mono", Path.Combine(ConsoleProgramTests.RepositoryFolder, "stubs/Geocoder/bin/Debug/Geocoder.exe") + " 8091 " + strPlaces);
            WaitFor(() => Listening(8091), "the geocoder");
            return geocoder;
        }

        public static StandIn FtpServer(string strFolder)
        {
            StandIn server = new StandIn("/bin/sh", Path.Combine(ConsoleProgramTests.RepositoryFolder, "stubs/ftp/start-ftp.sh") + " " + strFolder + " 2121");
            WaitFor(() => Listening(2121), "the FTP server");
            return server;
        }

        private static bool Listening(int intPort)
        {
            try
            {
                // A connection that opens shows that the port is listening, and it is closed at
                // once.
                using (TcpClient client = new TcpClient("127.0.0.1", intPort)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Polls every 100 ms and fails the test through Assert once 30 seconds have passed.
        /// </summary>
        private static void WaitFor(Func<bool> condition, string strWhat)
        {
            DateTime timeout = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < timeout, "timed out starting " + strWhat);
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            // The process is waited on for up to 10 seconds, then half a second more passes either
            // way.
            if (!process.HasExited) process.Kill();
            process.WaitForExit(10000);
            Thread.Sleep(500);
        }
    }
}
