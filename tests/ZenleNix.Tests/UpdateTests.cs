using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZenleNix.Tests
{
    /// <summary>
    /// Help > Check for Updates loading device firmware, and the PC application update from the
    /// FTP server at start-up.
    /// </summary>
    public class UpdateTests
    {
        /// <summary>
        /// Shared by every test here. One test deletes it to check the path where no release
        /// exists.
        /// </summary>
        private static readonly string HexFile = Path.Combine(FormSession.DocumentsFolder, "Bootloading/FirmwareApplicationFiles/MibeNixFirmware101.hex");

        /// <summary>An Intel HEX release: 16-byte data records from 0x0000 up, then 0x1000 bytes on.</summary>
        private static byte[] WriteRelease()
        {
            // 1600 bytes, each (i * 7) cut to a byte, so byte 40 is 280 - 256 = 24.
            byte[] byteFirmware = Enumerable.Range(0, 1600).Select(i => (byte)(i * 7)).ToArray();
            StringBuilder hex = new StringBuilder();
            for (int intAddress = 0; intAddress < byteFirmware.Length; intAddress += 16)
            {
                // Each record is built from its length 16, the address's high and low bytes,
                // record type 0, and then its data. At intAddress 256 the two address bytes are 1
                // and 0.
                byte[] byteRecord = new byte[] { 16, (byte)(intAddress >> 8), (byte)intAddress, 0 }.Concat(byteFirmware.Skip(intAddress).Take(16)).ToArray();
                // The checksum makes all of a record's bytes sum to zero modulo 256. The first
                // record's bytes sum to 16 + 7 * (0 + ... + 15) = 856, and -856 as a byte is 0xA8.
                byte byteChecksum = (byte)(-byteRecord.Sum(b => b));
                hex.AppendLine(":" + string.Concat(byteRecord.Concat(new[] { byteChecksum }).Select(b => b.ToString("X2"))));
            }
            // The end-of-file record, of type 01.
            hex.AppendLine(":00000001FF");
            Directory.CreateDirectory(Path.GetDirectoryName(HexFile));
            File.WriteAllText(HexFile, hex.ToString());
            return byteFirmware;
        }

        /// <summary>The firmware check's result: the first such status after the click.</summary>
        private static string CheckForUpdates(FormSession session)
        {
            DeviceTests.WaitConnected(session);
            // The history length is read on the form's thread before the click, so only statuses
            // added after it are searched.
            int intSeen = session.OnUI(() => session.StatusHistory.Count);
            session.Click("checkForUpdatesToolStripMenuItem");
            string strResult = null;
            // The assignment inside the condition keeps the matched status so it can be returned.
            session.WaitUntil(() => (strResult = session.StatusHistory.Skip(intSeen).FirstOrDefault(s => s.StartsWith("DEVICE FIRMWARE") || s.StartsWith("FIRMWARE FILE"))) != null, 60, "the firmware check");
            return strResult;
        }

        [Fact]
        public void CheckForUpdatesLoadsTheReleasedFirmwareIntoAnOlderDevice()
        {
            string strState;
            byte[] byteFirmware = WriteRelease();
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            {
                using (FormSession session = new FormSession(true))
                {
                    // The sample device gets the release in two packets and ends up with version
                    // 101.
                    Assert.Equal("DEVICE FIRMWARE UPDATED TO VERSION 101", CheckForUpdates(session));

                    Assert.Contains("LOADING FIRMWARE 101: PACKET 2 OF 2", session.StatusHistory);
                    byte[] byteLoaded = File.ReadAllBytes(Path.Combine(strState, "firmware.bin"));
                    Assert.Equal(byteFirmware, byteLoaded.Take(1600));
                    // The first 1600 bytes match the release, and the next 448 are all 0xFF.
                    Assert.All(byteLoaded.Skip(1600).Take(448), b => Assert.Equal(0xFF, b));
                    // The rebooted device is found again with its new version.
                    session.WaitUntil(() => session.Get<ToolStripComboBox>("toolStripComboBoxDeviceInformation").Text == "Firmware Version Number: 101", 60, "the new version");
                    Assert.Equal("DEVICE FIRMWARE VERSION 101 IS UP TO DATE", CheckForUpdates(session));
                }
            }
        }

        [Fact]
        public void CheckForUpdatesSendsNothingToAnUpToDateDeviceOrWithoutTheRelease()
        {
            string strState;
            WriteRelease();
            // The device state's version.txt is set to 101, the release's own number.
            using (StandIn.Device(out strState, DeviceTests.NoFile, "version.txt", "101"))
            using (FormSession session = new FormSession(true))
            {
                // After a download, whose progress bar counted packets.
                LogbookTests.Download(session);
                int intSeen = session.OnUI(() => session.StatusHistory.Count);
                Assert.Equal("DEVICE FIRMWARE VERSION 101 IS UP TO DATE", CheckForUpdates(session));
                // Three seconds pass before the progress bar is read.
                System.Threading.Thread.Sleep(3000);
                // The result fills the bar; a failed Value would end the program outside the test host.
                Assert.Equal(100, session.OnUI(() => session.Get<ToolStripProgressBar>("toolStripProgressBarStatus").Value));
                Assert.False(session.Closed);
                // No device search appears in the statuses added since the download.
                Assert.DoesNotContain(session.OnUI(() => session.StatusHistory.Skip(intSeen).ToArray()), s => s.StartsWith("SEARCHING FOR MibeNix"));
            }
            // Without the hex file, a device keeping the sample's version 100 gets nothing: no
            // firmware.bin is written and version.txt is unchanged.
            File.Delete(HexFile);
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            using (FormSession session = new FormSession(true))
            {
                Assert.StartsWith("FIRMWARE FILE NOT FOUND: ", CheckForUpdates(session));
                Assert.False(File.Exists(Path.Combine(strState, "firmware.bin")));
                Assert.Equal("100", File.ReadAllText(Path.Combine(strState, "version.txt")).Trim());
            }
        }

        private static string UpdateServerFolder(string strVersion, byte[] bytePackage)
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "mibenix-updates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            // Line one holds the version and line two the package file name, each ending in a
            // newline.
            File.WriteAllText(Path.Combine(strFolder, "MibeNixVersion.txt"), strVersion + "\nMibeNixSetup-" + strVersion + ".msi\n");
            File.WriteAllBytes(Path.Combine(strFolder, "MibeNixSetup-" + strVersion + ".msi"), bytePackage);
            return strFolder;
        }

        [Fact]
        public void ANewerVersionOnTheServerIsDownloadedInstalledAndTheProgramCloses()
        {
            byte[] bytePackage = Enumerable.Range(0, 3000000).Select(i => (byte)(i % 251)).ToArray();
            string strPackage = Path.Combine(FormSession.DocumentsFolder, "TempMSIDownload/MibeNixSetup.msi");
            // A package left from an earlier run is removed first, so the File.Exists check below
            // shows this run's download.
            if (File.Exists(strPackage)) File.Delete(strPackage);
            using (StandIn.FtpServer(UpdateServerFolder("1.1.0.0", bytePackage)))
            using (FormSession session = new FormSession(false))
            {
                session.WaitUntilClosed();

                // The failure message carries the status history and the dialogs seen.
                Assert.True(File.Exists(strPackage), string.Join("/", session.StatusHistory) + " // " + string.Join("|", session.Dialogs));
                Assert.Equal(bytePackage, File.ReadAllBytes(strPackage));
                Assert.Contains("DOWNLOADING UPDATES (3000000 / 3000000 BYTES)", session.StatusHistory);
                Assert.Contains("DOWNLOADING APPLICATION UPDATES", session.StatusHistory);
                // The last status before the form closes reports the installer launch.
                Assert.Equal("LAUNCHING INSTALLATION UPDATE PROCESS", session.StatusHistory.Last());
            }
        }

        [Fact]
        public void WithTheSameVersionOrNoServerTheProgramStaysOpen()
        {
            using (FormSession session = new FormSession(false))
            {
                session.WaitUntil(() => session.Status.StartsWith("APPLICATION UPDATE SERVER UNAVAILABLE"), 30, "the update check");
                Assert.False(session.Closed);
            }
            using (StandIn.FtpServer(UpdateServerFolder("1.0.0.0", new byte[100])))
            using (FormSession session = new FormSession(false))
            {
                session.WaitUntil(() => session.Status == "APPLICATION VERSION 1.0.0.0 IS UP TO DATE", 30, "the update check");
                Assert.False(session.Closed);
            }
        }
    }
}
