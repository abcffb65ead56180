using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenleNix.Tests
{
    /// <summary>
    /// Downloading, formatting and addressing the logbook of the device stand-in's sample trips.
    /// </summary>
    public class LogbookTests
    {
        /// <summary>
        /// The first row as the grid shows it after a download, with fields joined by '|'. The
        /// odometer keeps its thousands separator, and the detail field keeps the degree-and-minute
        /// coordinate form.
        /// </summary>
        private const string FirstTrip = "03-03-2014|045230|45,233.2|3.2|0.0|3.2|33 55.13166' S;018 25.39800' E to 33 54.22200' S;018 25.25400' E|2.61|1.34";

        /// <summary>
        /// Returns only once the display-type label reports downloaded data, not when the click
        /// returns, so callers can read the rows straight away.
        /// </summary>
        internal static void Download(FormSession session)
        {
            DeviceTests.WaitConnected(session);
            session.Click("btnDownloadData");
            session.WaitUntil(() => session.Get<Label>("lblLogbookDisplayType").Text == "Contains downloaded data", 60, "the download");
        }

        [Fact]
        public void DownloadFillsTheLogbookWithCostsAndTotalsAndBackupKeepsIt()
        {
            string strState;
            // One second is taken off the start so that a file written within the same second
            // still passes the LastWriteTime >= started filters below.
            DateTime started = DateTime.Now.AddSeconds(-1);
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            using (FormSession session = new FormSession(true))
            {
                Download(session);

                string[] strRows = session.LogbookRows;
                // Seven rows: the sample's trips, then the TOTAL row at index 6.
                Assert.Equal(7, strRows.Length);
                Assert.Equal(FirstTrip, strRows[0]);
                // In the second row, fields 1 and 2 differ by 45,240.0 - 45,233.2 = 6.8, which is
                // the value in field 3. Field 3 is also the sum of fields 4 and 5: 6.8 + 0.0.
                Assert.StartsWith("03-03-2014|45,233.2|45,240.0|6.8|6.8|0.0|", strRows[1]);
                // The TOTAL row's field 3 is the sum of the two fields after it, 42.6 + 56.5 =
                // 99.1, just as the first trip's is 0.0 + 3.2 = 3.2. Fields 1, 2 and 6 stay empty.
                Assert.Equal("TOTAL|||99.1|42.6|56.5||80.77|41.62", strRows[6]);
                // The coordinate list holds 14 entries. The grid's row count is taken less one and
                // must give the same 14.
                Assert.Equal(14, session.OnUI(() => session.Get<ComboBox>("comboBoxSelectCoordinate").Items.Count));
                Assert.Equal(14, session.OnUI(() => session.Get<DataGridView>("CoordinateDataGridView").Rows.Count - 1));
                Assert.Contains("DOWNLOADING DATA. PROCEDURE 1 OF 1 EXECUTED. ", session.StatusHistory);
                // Single needs exactly one error-code log written since the start, so none or two
                // fails the test. That log must report the first packet's CRC as passed.
                string strErrorCodes = new DirectoryInfo(Path.Combine(FormSession.DocumentsFolder, "CommandErrorCodeDescriptions")).GetFiles("ErrorCodes*.csv")
                    .Where(f => f.LastWriteTime >= started).Single().FullName;
                Assert.Contains("Passed: Packet 1 CRC", File.ReadAllText(strErrorCodes));

                // The backup's save dialog is answered with Save. The backup then appears as one
                // new .csv in LogbookBackupData, found by the same time filter.
                session.Answer("Save Logbook File", "Save");
                session.Click("backupDataToolStripMenuItem");
                Assert.Equal("TRAVEL LOGBOOK FILE BACKUP SAVED SUCCESSFULLY", session.Status);
                string strBackup = new DirectoryInfo(Path.Combine(FormSession.DocumentsFolder, "LogbookBackupData")).GetFiles("*.csv")
                    .Where(f => f.LastWriteTime >= started).Single().FullName;
                WithoutDeviceTests.Restore(session, strBackup);
                // The restored rows equal the downloaded ones with every comma removed, so
                // 45,233.2 comes back as 45233.2. The backup is then deleted from the shared
                // backup folder.
                Assert.Equal(strRows.Select(r => r.Replace(",", "")), session.LogbookRows);
                File.Delete(strBackup);
            }
        }

        [Fact]
        public void DownloadOfAnEmptyMemorySaysItHoldsNoData()
        {
            string strState;
            // The sample's logbook.txt is left out of the device state, so the device has no
            // logged trips to send.
            using (StandIn.Device(out strState, new[] { "logbook.txt" }))
            using (FormSession session = new FormSession(true))
            {
                DeviceTests.WaitConnected(session);
                // The OK answer for the no-data message is queued ahead of the click. WaitUntil
                // then finds that message among the dialogs.
                session.Answer("contains no logged data", "OK");

                session.Click("btnDownloadData");

                session.WaitUntil(() => session.Dialogs.Any(d => d.Contains("MibeNix contains no logged data in memory")), 30, "the message");
                Assert.Equal("MibeNix CONTAINS NO LOGGED DATA IN MEMORY.", session.Status);
                // After the empty download, the download button and the File menu are enabled
                // again, and the button shows its normal caption.
                Assert.True(session.OnUI(() => session.Get<Button>("btnDownloadData").Enabled && session.Get<ToolStripMenuItem>("fileToolStripMenuItem").Enabled));
                Assert.Equal("Download MibeNix Data", session.OnUI(() => session.Get<Button>("btnDownloadData").Text));
            }
        }

        [Fact]
        public void FormatEmptiesTheDevicesMemoryAfterTheWarning()
        {
            string strState;
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            using (FormSession session = new FormSession(true))
            {
                DeviceTests.WaitConnected(session);
                // No is answered first. The status reports the cancel, and logbook.txt still holds
                // the first trip's date stamp.
                session.Answer("Formatting the device will delete all logged data", "No");
                session.Click("formatToolStripMenuItem");
                Assert.Equal("DEVICE FORMAT CANCELED", session.Status);
                Assert.Contains("030314", File.ReadAllText(Path.Combine(strState, "logbook.txt")));

                session.Answer("Formatting the device will delete all logged data", "Yes");
                session.Click("formatToolStripMenuItem");

                // On timeout, the failure message carries the whole status history joined by '/',
                // showing how far the format got.
                session.WaitUntil(() => session.Status == "MibeNix FORMATTED. FULL MEMORY CAPACITY REGAINED.", 60, "the format " + string.Join("/", session.StatusHistory));
                // Once the format completes, the date stamp is gone from logbook.txt, and a fresh
                // download reports an empty memory.
                Assert.DoesNotContain("030314", File.ReadAllText(Path.Combine(strState, "logbook.txt")));
                session.Answer("contains no logged data", "OK");
                session.Click("btnDownloadData");
                session.WaitUntil(() => session.Status == "MibeNix CONTAINS NO LOGGED DATA IN MEMORY.", 30, "the empty download");
            }
        }

        [Fact]
        public void AssigningANameToACoordinateShowsItInEveryTripThere()
        {
            string strState;
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            using (FormSession session = new FormSession(true))
            {
                Download(session);
                // With no coordinate chosen and no name typed, the handler only shows the prompt.
                session.Answer("Select a coordinate and enter a name and address first", "OK");
                session.Raise("btnAssignAddress_Click", EventArgs.Empty);
                Assert.Contains(session.Dialogs, d => d.Contains("Select a coordinate and enter a name and address first"));

                session.OnUI(() =>
                {
                    ComboBox coordinates = session.Get<ComboBox>("comboBoxSelectCoordinate");
                    // Index 0 is the coordinate where the first and third trips start, so both
                    // pick up the name.
                    coordinates.SelectedIndex = 0;
                    session.Get<TextBox>("tbLocationNameAddress").Text = "Home";
                });
                session.Raise("btnAssignAddress_Click", EventArgs.Empty);

                // Field 6 is the trip detail. A named coordinate shows its name. Any other
                // coordinate is written as its digits and hemisphere letters, so 33 54.22200'
                // S;018 25.25400' E becomes 335422200S0182525400E.
                string[] strDetails = session.LogbookRows.Select(r => r.Split('|')[6]).ToArray();
                Assert.Equal("Home to 335422200S0182525400E", strDetails[0]);
                // The second trip has no end at the named coordinate, yet it also shows both ends
                // in the compact form.
                Assert.Equal("335422200S0182525400E to 335776800S0182418600E", strDetails[1]);
                Assert.Equal("Home to 335616000S0185165400E", strDetails[2]);
            }
        }

        [Fact]
        public void UpdateLogbookLooksUpEveryTripsAddressesAndGoesOnPastAFailedLookup()
        {
            string strState;
            // A uniquely named copy of the repository's places list, less every line naming one
            // town, so the lookup fails for a trip there.
            string strPlaces = Path.Combine(Path.GetTempPath(), "places-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(strPlaces, File.ReadAllLines(Path.Combine(ConsoleProgramTests.RepositoryFolder, "stubs/Geocoder/places.txt")).Where(l => !l.Contains("Paarl")));
            // The profile backup is made before the session starts, so the session lists it for
            // the profile step below.
            WithoutDeviceTests.MakeProfile();
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            using (StandIn.Geocoder(strPlaces))
            using (FormSession session = new FormSession(true))
            {
                DeviceTests.WaitConnected(session);
                // Before any download, the update only shows the no-data message.
                session.Answer("The logbook contains no downloaded data", "OK");
                session.Click("btnAuotmatedUpdate");
                Assert.Contains(session.Dialogs, d => d.Contains("The logbook contains no downloaded data"));
                Download(session);
                string[] strDownloaded = session.LogbookRows;

                // Trips at indexes 0 and 3 get addresses at both ends. The trip at index 5 keeps
                // its degree-and-minute coordinates once the retries reach 3 of 3, yet the update
                // still completes. The TOTAL row's detail stays blank.
                UpdateLogbook(session);
                string[] strDetails = session.LogbookRows.Select(r => r.Split('|')[6]).ToArray();
                Assert.Equal("12 Long Street Cape Town 8001 South Africa to V&A Waterfront Breakwater Boulevard Cape Town 8001 South Africa", strDetails[0]);
                Assert.Equal("Church Street Stellenbosch 7600 South Africa to Ryneveld Street Stellenbosch 7600 South Africa", strDetails[3]);
                Assert.Equal("33 44.05800' S;018 57.73200' E to 33 45.67800' S;018 57.52200' E", strDetails[5]);
                Assert.Equal("", strDetails[6]);
                Assert.Contains("ADDRESS LOOKUP RETRY 3 OF 3", session.StatusHistory);
                Assert.Contains("ADDRESSES FOUND FOR TRIP 6", session.StatusHistory);
                Assert.Equal("LOGBOOK ADDRESS UPDATE COMPLETE.", session.Status);

                // A filter's restore brings back the downloaded trips only, without the blank record.
                CheckedListBox settings = session.Get<CheckedListBox>("checkedListBoxSettings");
                // Checking and then unchecking the first settings entry puts back the rows exactly
                // as downloaded, before the address lookup.
                session.OnUI(() => { settings.SelectedIndex = 0; settings.SetItemChecked(0, true); });
                session.OnUI(() => settings.SetItemChecked(0, false));
                Assert.Equal("DEFAULT DETAILS RESTORED", session.Status);
                Assert.Equal(strDownloaded, session.LogbookRows);

                // The update leaves the status bar's range at its trip count; a restore, a profile,
                // a format and a setup save each set it back to 0..100 for their own progress.
                ToolStripProgressBar progress = session.Get<ToolStripProgressBar>("toolStripProgressBarStatus");
                // A restore run after an update gives the backup's three trips plus TOTAL, with a
                // short place description as the first detail.
                UpdateLogbook(session);
                WithoutDeviceTests.Restore(session, WithoutDeviceTests.Backup);
                Assert.Equal("TRAVEL LOGBOOK FILE RESTORED SUCCESSFULLY", session.Status);
                Assert.StartsWith("03-03-2014|45230|45233.2|3.2|0.0|3.2|Long Street to Waterfront|", session.LogbookRows[0]);
                Assert.Equal(4, session.LogbookRows.Length);
                Assert.Equal(100, session.OnUI(() => progress.Value));

                // The profile is a copy of the same backup, so it shows the same four rows.
                UpdateLogbook(session);
                WithoutDeviceTests.SelectProfile(session);
                Assert.Equal("Contains ''Profile'' data", session.OnUI(() => session.Get<Label>("lblLogbookDisplayType").Text));
                Assert.Equal(4, session.LogbookRows.Length);
                Assert.Equal(100, session.OnUI(() => progress.Value));

                UpdateLogbook(session);
                session.Answer("Formatting the device will delete all logged data", "Yes");
                session.Click("formatToolStripMenuItem");
                session.WaitUntil(() => session.Status == "MibeNix FORMATTED. FULL MEMORY CAPACITY REGAINED.", 60, "the format");

                UpdateLogbook(session);
                // After an update, the setup is cleared, written and saved. The setup list then
                // holds five items, with the registration first.
                session.Answer("Clearing the device will delete", "OK");
                session.Click("clearInitialSetupInfoMenuItem");
                session.Click("btnWriteInitialSetupData");
                session.Click("btnInitialSetupSave");
                session.WaitUntil(() => DeviceTests.SetupItems(session).Length == 5, 60, "the stored setup");
                Assert.Equal("Registration Number: ABC123XY", DeviceTests.SetupItems(session)[0]);
            }
            File.Delete(strPlaces);
        }

        /// <summary>
        /// Blocks on the form's ReverseGeoAddressThread for up to 120000 ms and fails if the thread
        /// has not ended. Only then is the label checked.
        /// </summary>
        private static void UpdateLogbook(FormSession session)
        {
            session.Click("btnAuotmatedUpdate");
            Assert.True(session.Get<System.Threading.Thread>("ReverseGeoAddressThread").Join(120000), "the address update");
            Assert.Equal("Contains automated data", session.OnUI(() => session.Get<Label>("lblLogbookDisplayType").Text));
        }

        [Fact]
        public void GoogleMapsTabNavigatesToTheSelectedTripUnlessAFilterIsOn()
        {
            string strState;
            using (StandIn.Device(out strState, DeviceTests.NoFile))
            using (FormSession session = new FormSession(true))
            {
                Download(session);
                TabControl tabs = session.Get<TabControl>("tabControl1");
                // Making the second grid row's first cell current selects the second trip for the
                // maps tab.
                session.OnUI(() => session.Get<DataGridView>("LogbookDataGridView").CurrentCell = session.Get<DataGridView>("LogbookDataGridView").Rows[1].Cells[0]);

                // Switching to tab 2 searches the selected trip's start and then its end
                // coordinate, and the tab stays selected.
                session.OnUI(() => tabs.SelectedIndex = 2);

                Assert.Contains("START LOCATION COORDINATE ADDRESS SEARCH", session.StatusHistory);
                Assert.Equal("END LOCATION COORDINATE ADDRESS SEARCH", session.Status);
                Assert.Equal(2, session.OnUI(() => tabs.SelectedIndex));

                session.OnUI(() => tabs.SelectedIndex = 0);
                // With the business-only filter on, moving to tab 2 brings up the filter message,
                // and the tab control is set back to tab 0.
                session.Click("rbBusinessOnly");
                session.Answer("The ''Google Maps'' control is unavailable", "OK");
                session.OnUI(() => tabs.SelectedIndex = 2);
                Assert.Contains(session.Dialogs, d => d.Contains("The ''Show Business Logs Only'' control is checked"));
                Assert.Equal(0, session.OnUI(() => tabs.SelectedIndex));
            }
        }
    }
}
