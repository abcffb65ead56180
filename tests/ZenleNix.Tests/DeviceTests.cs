/*
 * Starts the logbook form against a device program on /dev/ttyACM0, answering "Yes" to the
 * connection question, and checks what the form shows and what reaches the device. StandIn.Device
 * hands back the device's state folder, and the tests read setup.bin and led.txt there to see what
 * the form sent. Sessions nested inside one device block share that state, so a later program run
 * reads back what an earlier one wrote. Helpers read the setup combo box on the UI thread and wait
 * for the connection message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenleNix.Tests
{
    /// <summary>
    /// ZenleNix started with "Yes" against the device stand-in on /dev/ttyACM0.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Passed when the device is started without naming any files.
        /// </summary>
        internal static readonly string[] NoFile = new string[0];

        internal static string[] SetupItems(FormSession session)
        {
            ToolStripComboBox setup = session.Get<ToolStripComboBox>("toolStripComboBoxInitialSetupInformation");
            // Trailing NULs are trimmed because the device keeps setup fields NUL-padded to fixed
            // widths, as the setup.bin layout checked below shows.
            return session.OnUI(() => setup.Items.Cast<object>().Select(item => item.ToString().TrimEnd('\0')).ToArray());
        }

        internal static void WaitConnected(FormSession session)
        {
            // StatusHistory rather than Status, because the status text may move past the
            // connection message between two polls 200 ms apart.
            session.WaitUntil(() => session.StatusHistory.Contains("DEVICE CONNECTION SUCCESSFUL."), 60, "the device");
        }

        [Fact]
        public void ConnectShowsTheDevicesSetupInformationMemoryAndLEDLevels()
        {
            string strState;
            // The device sends its ping reply in two parts, a second apart.
            using (StandIn.Device(out strState, NoFile, "split.txt", "1000"))
            using (FormSession session = new FormSession(true))
            {
                WaitConnected(session);

                Assert.Equal(new[] { "Registration Number: CA123-456", "Odometer Reading: 045230", "Date: 2014/03/01",
                    "Vehicle Make and Type: Toyota Corolla 1.6 Professional", "Vehicle Value: 0185000" }, SetupItems(session));
                ToolStripComboBox device = session.Get<ToolStripComboBox>("toolStripComboBoxDeviceInformation");
                Assert.Equal(new[] { "Port Connection: /dev/ttyACM0", "Firmware Version Number: 100", "Serial Number: MN00000001", "Total Logs Taken: 7" },
                    session.OnUI(() => device.Items.Cast<object>().Select(item => item.ToString()).ToArray()));
                Assert.Equal("0.1 %", session.OnUI(() => session.Get<Label>("lblMemoryPercentage").Text));
                Assert.Equal(5, session.OnUI(() => session.Get<TrackBar>("trackBarLEDDayTimeBrightness").Value));
                Assert.Equal(2, session.OnUI(() => session.Get<TrackBar>("trackBarLEDNightTimeBrightness").Value));
                Assert.Equal("tabPage1", session.OnUI(() => session.Get<TabControl>("tabControl1").SelectedTab.Name));
                Assert.True(session.OnUI(() => session.Get<Button>("btnDownloadData").Enabled));
                // The backup folder takes the first eight characters of the registration:
                // "CA123-456" gives "CA123-45".
                Assert.True(Directory.Exists(Path.Combine(FormSession.DocumentsFolder, "LogbookBackupData/CA123-45")));
            }
        }

        [Fact]
        public void SearchGoesOnUntilTheDeviceIsStarted()
        {
            string strState;
            using (FormSession session = new FormSession(true))
            {
                // The form is started before any device exists, so it must still be searching when
                // the device appears.
                session.WaitUntil(() => session.Status.StartsWith("SEARCHING FOR MibeNix"), 30, "the search");
                using (StandIn.Device(out strState, NoFile))
                {
                    WaitConnected(session);
                    Assert.Equal("Registration Number: CA123-456", SetupItems(session)[0]);
                }
            }
        }

        [Fact]
        public void InitialSetupIsFilteredSavedOnTheDeviceAndShownOnTheLogbookTab()
        {
            string strState;
            // With setup.bin named, the device starts in the state where the form asks for initial
            // setup, as both sessions below wait for.
            using (StandIn.Device(out strState, new[] { "setup.bin" }))
            {
                using (FormSession session = new FormSession(true))
                {
                    session.WaitUntil(() => session.StatusHistory.Contains("ENTER INITIAL SETUP INFORMATION."), 60, "the setup tab");
                    // Queued with BeginInvoke, so the test thread does not block on a click that
                    // closes the form; it then waits for the close.
                    session.Form.BeginInvoke(new Action(() => session.Get<Button>("btnInitialSetupCancel").PerformClick()));
                    session.WaitUntilClosed();
                }
                using (FormSession session = new FormSession(true))
                {
                    session.WaitUntil(() => session.StatusHistory.Contains("ENTER INITIAL SETUP INFORMATION."), 60, "the setup tab");
                    Assert.Equal("tabPage2", session.OnUI(() => session.Get<TabControl>("tabControl1").SelectedTab.Name));
                    // Each entry is a handler name and a key joined by ':'; the last character is
                    // the key, e.g. "txtbInitialSetupValue_KeyPress: " sends a space.
                    foreach (string strRefused in new[] { "txtbInitialSetupRegNr_KeyPress:-", "txtbInitialSetupOdoReading_KeyPress:A", "txtbInitialSetupDate_KeyPress:.",
                        "txtbInitialSetupMakeType_KeyPress:@", "txtbInitialSetupValue_KeyPress: " })
                    {
                        KeyPressEventArgs key = new KeyPressEventArgs(strRefused[strRefused.Length - 1]);
                        session.Raise(strRefused.Split(':')[0], key);
                        // Handled set to true means the field refused the key.
                        Assert.True(key.Handled, strRefused);
                    }
                    KeyPressEventArgs digit = new KeyPressEventArgs('7');
                    session.Raise("txtbInitialSetupOdoReading_KeyPress", digit);
                    // A digit in the odometer field is let through.
                    Assert.False(digit.Handled);

                    session.Click("btnWriteInitialSetupData");
                    session.Click("btnInitialSetupSave");

                    session.WaitUntil(() => SetupItems(session).Length == 5, 60, "the stored setup");
                    Assert.Equal("Registration Number: ABC123XY", SetupItems(session)[0]);
                    Assert.Equal("Date: 2011/11/25", SetupItems(session)[2]);
                    Assert.Contains("INITIAL SETUP INFORMATION SAVED", session.StatusHistory);
                    // On the device the registration is stored with spaces, while the form shows
                    // it without them.
                    Assert.Equal("ABC 123 XY", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(strState, "setup.bin")), 0, 10));
                    Assert.Equal("tabPage1", session.OnUI(() => session.Get<TabControl>("tabControl1").SelectedTab.Name));

                    // A second, shorter setup in the same run sends only what was typed, and its registration
                    // of under eight characters gets its folder.
                    string strShortRegistrationFolder = Path.Combine(FormSession.DocumentsFolder, "LogbookBackupData/XY12");
                    // Removed first, so its existence afterwards proves this run created it; the
                    // delete is not recursive.
                    if (Directory.Exists(strShortRegistrationFolder)) Directory.Delete(strShortRegistrationFolder);
                    // The rule is set before the click because the warning is modal and is
                    // answered only by the session's dialog timer.
                    session.Answer("Clearing the device will delete", "OK");
                    session.Click("clearInitialSetupInfoMenuItem");
                    session.OnUI(() =>
                    {
                        session.Get<TextBox>("txtbInitialSetupRegNr").Text = "XY12";
                        session.Get<TextBox>("txtbInitialSetupOdoReading").Text = "500";
                        session.Get<TextBox>("txtbInitialSetupDate").Text = "2026/12/14";
                        session.Get<TextBox>("txtbInitialSetupMakeType").Text = "Audi A3";
                        session.Get<TextBox>("txtbInitialSetupValue").Text = "95000";
                    });
                    session.Click("btnInitialSetupSave");

                    session.WaitUntil(() => SetupItems(session).Length == 5, 60, "the second setup");
                    Assert.Equal("Registration Number: XY12", SetupItems(session)[0]);
                    Assert.True(Directory.Exists(strShortRegistrationFolder));
                    // Fixed widths of 10, 6, 8, 50 and 7 bytes, 81 in all, NUL-padded; the date is
                    // stored without slashes, "2026/12/14" becomes "20261214".
                    Assert.Equal("XY12".PadRight(10, '\0') + "500".PadRight(6, '\0') + "20261214" + "Audi A3".PadRight(50, '\0') + "95000".PadRight(7, '\0'),
                        System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(strState, "setup.bin"))));
                }
            }
        }

        [Fact]
        public void ClearInitialSetupInformationErasesTheDevicesSetupAfterTheWarning()
        {
            string strState;
            using (StandIn.Device(out strState, NoFile))
            using (FormSession session = new FormSession(true))
            {
                WaitConnected(session);
                // Kept to show that a canceled clear leaves the device's bytes as they were.
                byte[] byteStored = File.ReadAllBytes(Path.Combine(strState, "setup.bin"));

                session.Answer("Clearing the device will delete", "Cancel");
                session.Click("clearInitialSetupInfoMenuItem");
                Assert.Equal("CLEAR INITIAL SETUP INFORMATION DATA CANCELED", session.Status);
                Assert.Equal(byteStored, File.ReadAllBytes(Path.Combine(strState, "setup.bin")));

                session.Answer("Clearing the device will delete", "OK");
                session.Click("clearInitialSetupInfoMenuItem");

                Assert.Equal("INITIAL SETUP INFORMATION CLEARED", session.Status);
                // A cleared setup area holds 255 in every byte.
                Assert.All(File.ReadAllBytes(Path.Combine(strState, "setup.bin")), b => Assert.Equal(255, b));
                Assert.Equal("tabPage2", session.OnUI(() => session.Get<TabControl>("tabControl1").SelectedTab.Name));
                // The form empties its setup list and moves to the setup tab.
                Assert.Equal("Registration Number: ", SetupItems(session)[0]);
            }
            // A device that refuses the clear twice keeps its setup, and the user is told.
            using (StandIn.Device(out strState, NoFile, "refuse.txt", "6"))
            using (FormSession session = new FormSession(true))
            {
                WaitConnected(session);
                session.Answer("Clearing the device will delete", "OK");
                session.Click("clearInitialSetupInfoMenuItem");

                Assert.Equal("INITIAL SETUP INFORMATION DATA CLEAR UNSUCCESSFUL", session.Status);
                // A failed clear must still turn the wait cursor off.
                Assert.False(session.OnUI(() => session.Form.UseWaitCursor));
                Assert.Equal("Registration Number: CA123-456", SetupItems(session)[0]);
            }
        }

        [Fact]
        public void LEDTrackBarsSetTheDevicesLevelsThatANewStartReadsBack()
        {
            string strState;
            using (StandIn.Device(out strState, NoFile))
            {
                using (FormSession session = new FormSession(true))
                {
                    WaitConnected(session);
                    // Setting the value on the UI thread fires the form's own handler, which sends
                    // the level to the device.
                    session.OnUI(() => session.Get<TrackBar>("trackBarLEDDayTimeBrightness").Value = 8);
                    session.OnUI(() => session.Get<TrackBar>("trackBarLEDNightTimeBrightness").Value = 3);
                    // led.txt is polled for up to ten seconds, because the level reaches the
                    // device after the value change returns.
                    session.WaitUntil(() => File.ReadAllText(Path.Combine(strState, "led.txt")).Contains("day 12799"), 10, "the daytime level");
                    session.WaitUntil(() => File.ReadAllText(Path.Combine(strState, "led.txt")).Contains("night 4799"), 10, "the nighttime level");
                }
                // A new program run against the same device must read the stored levels back into
                // the track bars.
                using (FormSession session = new FormSession(true))
                {
                    WaitConnected(session);
                    Assert.Equal(8, session.OnUI(() => session.Get<TrackBar>("trackBarLEDDayTimeBrightness").Value));
                    Assert.Equal(3, session.OnUI(() => session.Get<TrackBar>("trackBarLEDNightTimeBrightness").Value));
                }
            }
        }
    }
}
