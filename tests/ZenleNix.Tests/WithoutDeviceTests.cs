/*
 * Covers the form started without a device. The tests check the start-up folders and settings,
 * restoring backups, opening a registration's profile, the filters and cost settings, printing,
 * the About and manual dialogs, restarting the program, and Exit. Restore, MakeProfile and
 * SelectProfile are shared with the logbook tests. Restore and SelectProfile set the open dialog's
 * file name and queue its answer before the action that opens it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZenleNix.Tests
{
    /// <summary>
    /// ZenleNix started with "No" to "Is the MibeNix connected?", its program folder installed by
    /// `make install`.
    /// </summary>
    public class WithoutDeviceTests
    {
        /// <summary>
        /// The test data backup. Restored, it gives three trips and a TOTAL row.
        /// </summary>
        internal static readonly string Backup = Path.Combine(ConsoleProgramTests.TestFolder, "data/backup.csv");
        private static readonly string BackupFolder = Path.Combine(FormSession.DocumentsFolder, "LogbookBackupData");

        /// <summary>
        /// The FileName is set on the form's thread and the Open answer is queued before the click,
        /// so the restore reads strFile.
        /// </summary>
        internal static void Restore(FormSession session, string strFile)
        {
            session.OnUI(() => session.Get<OpenFileDialog>("openFileDialog1").FileName = strFile);
            session.Answer("Select a File to Restore", "Open");
            session.Click("restoreDataToolStripMenuItem");
        }

        [Fact]
        public void StartSetsUpTheUserFoldersSettingsAndDisconnectedState()
        {
            // One second is taken off the start so that a settings file written within the same
            // second passes the time check.
            DateTime started = DateTime.Now.AddSeconds(-1);
            using (FormSession session = new FormSession(false))
            {
                // Each of the six user folders must exist under the documents folder once the form
                // is up.
                foreach (string strFolder in new[] { "AddressLookupDatabase", "RegNrLookupDatabase", "LogbookBackupData", "Bootloading/DeviceRawData", "Bootloading/FirmwareApplicationFiles", "CommandErrorCodeDescriptions" })
                {
                    Assert.True(Directory.Exists(Path.Combine(FormSession.DocumentsFolder, strFolder)), strFolder);
                }
                // Mono keeps the machine's isolated storage here.
                Assert.Contains(Directory.GetFiles("/usr/share/.isolated-storage", "DevicePathDirectoriesSetup.ini", SearchOption.AllDirectories),
                    f => File.GetLastWriteTime(f) >= started && File.ReadAllText(f).Contains("BackupMainFolderDirectory="));
                // The first two firmware version entries both read 101, the same number the About
                // dialog reports.
                Assert.Equal(new[] { "101", "101" }, session.Get<string[]>("strDeviceFirmwareVersions").Take(2));
                string[] strSARS = session.Get<string[]>("strDeviceSARSParameters");
                Assert.Equal("0", strSARS[0]);
                Assert.Equal("161.0", strSARS[79]);
                Assert.Contains("NETWORK", session.OnUI(() => session.Get<ToolStripStatusLabel>("toolStripStatusLabelNetworkStatusFeedback").Text));
                // Without a device, the form takes the primary screen's working area size, and the
                // download and format controls stay disabled.
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Size, session.OnUI(() => session.Form.Size));
                Assert.False(session.OnUI(() => session.Get<Button>("btnDownloadData").Enabled));
                Assert.False(session.OnUI(() => session.Get<ToolStripMenuItem>("formatToolStripMenuItem").Enabled));
                Assert.Equal("Running with full rights", session.OnUI(() => session.Get<Label>("lblRightsResult").Text));
            }
        }

        [Fact]
        public void RestoreFillsTheLogbookAndAnEmptyFileSaysSo()
        {
            using (FormSession session = new FormSession(false))
            {
                Restore(session, Backup);

                string[] strRows = session.LogbookRows;
                // The backup's three trips plus TOTAL. Field 2 of the first row holds 45233.2 with
                // no comma.
                Assert.Equal(4, strRows.Length);
                Assert.StartsWith("03-03-2014|45230|45233.2|3.2|0.0|3.2|Long Street to Waterfront|2.61|1.34", strRows[0]);
                Assert.StartsWith("TOTAL|", strRows[3]);
                Assert.Equal("TRAVEL LOGBOOK FILE RESTORED SUCCESSFULLY", session.Status);
                Assert.Equal("Contains restored data", session.OnUI(() => session.Get<Label>("lblLogbookDisplayType").Text));

                // An empty backup leaves the grid with no rows, sets its own status and shows a
                // dialog saying there is nothing to restore.
                Restore(session, Path.Combine(ConsoleProgramTests.TestFolder, "data/empty.csv"));

                Assert.Empty(session.LogbookRows);
                Assert.Equal("THE FILE IS EMPTY", session.Status);
                Assert.Contains(session.Dialogs, d => d.Contains("contains no logbook data to restore"));
            }
        }

        /// <summary>
        /// A backup of registration TESTPROFILE in that registration's folder, listed for the
        /// sessions started after it.
        /// </summary>
        internal static string MakeProfile()
        {
            // File.Copy overwrites, so repeated runs reuse the same folder. The lookup table is
            // rewritten with TESTPROFILE as its only line.
            string strRegistrationFolder = Path.Combine(BackupFolder, "TESTPROFILE");
            Directory.CreateDirectory(strRegistrationFolder);
            File.Copy(Backup, Path.Combine(strRegistrationFolder, "profile.csv"), true);
            Directory.CreateDirectory(Path.Combine(FormSession.DocumentsFolder, "RegNrLookupDatabase"));
            File.WriteAllLines(Path.Combine(FormSession.DocumentsFolder, "RegNrLookupDatabase/RegNrLookupTable.csv"), new[] { "TESTPROFILE" });
            return strRegistrationFolder;
        }

        internal static void SelectProfile(FormSession session)
        {
            // The file name and the Open answer are set before the registration is chosen, because
            // choosing it opens the dialog.
            session.OnUI(() => session.Get<OpenFileDialog>("openFileDialog1").FileName = "profile.csv");
            session.Answer("Open a File to Restore", "Open");
            session.OnUI(() => session.Get<ToolStripComboBox>("toolStripComboBoxDifferentRegNr").SelectedItem = "TESTPROFILE");
        }

        [Fact]
        public void DifferentRegistrationOpensAFileOfThatRegistrationsFolder()
        {
            string strRegistrationFolder = MakeProfile();
            using (FormSession session = new FormSession(false))
            {
                SelectProfile(session);

                // The dialog starts in the registration's folder. Backslashes are turned into
                // slashes before comparing.
                Assert.Equal(strRegistrationFolder, session.OnUI(() => session.Get<OpenFileDialog>("openFileDialog1").InitialDirectory).Replace('\\', '/'));
                Assert.Equal(4, session.LogbookRows.Length);
                Assert.Equal("Contains ''Profile'' data", session.OnUI(() => session.Get<Label>("lblLogbookDisplayType").Text));
            }
        }

        [Fact]
        public void FiltersAndSettingsListWorkOnRestoredDataAndEachUncheckRestores()
        {
            using (FormSession session = new FormSession(false))
            {
                Restore(session, Backup);
                string[] strAll = session.LogbookRows;

                // Business-only leaves two trips and TOTAL, whose field 3 then reads 55.6.
                session.Click("rbBusinessOnly");
                Assert.Equal(new[] { "03-03-2014", "04-03-2014", "TOTAL" }, session.LogbookRows.Select(r => r.Split('|')[0]));
                Assert.StartsWith("TOTAL|||55.6|", session.LogbookRows[2]);
                // A cleared cost comes back on the shown trips, with their TOTAL.
                string[] strBusiness = session.LogbookRows;
                // Clicking cbFO twice clears the fuel and oil costs and brings them back, leaving
                // the filtered rows unchanged.
                session.Click("cbFO");
                session.Click("cbFO");
                Assert.Equal(strBusiness, session.LogbookRows);
                // Restore defaults brings back all four rows after either filter.
                session.Click("btnRestoreDefaults");
                Assert.Equal(strAll, session.LogbookRows);

                session.Click("rbPrivateOnly");
                Assert.Equal(new[] { "03-03-2014", "TOTAL" }, session.LogbookRows.Select(r => r.Split('|')[0]));
                session.Click("btnRestoreDefaults");
                Assert.Equal(strAll, session.LogbookRows);

                CheckedListBox settings = session.Get<CheckedListBox>("checkedListBoxSettings");
                // Checking the first settings entry drops one row, leaving three. Unchecking it
                // brings all four back.
                session.OnUI(() => { settings.SelectedIndex = 0; settings.SetItemChecked(0, true); });
                Assert.Equal(3, session.LogbookRows.Length);
                session.OnUI(() => settings.SetItemChecked(0, false));
                Assert.Equal(4, session.LogbookRows.Length);

                session.Click("cbFO");
                // After one cbFO click, the three trip rows have an empty field 7, and the status
                // reports the clear.
                Assert.All(session.LogbookRows.Take(3), r => Assert.Equal("", r.Split('|')[7]));
                Assert.Equal("ACTUAL FUEL AND OIL COSTS CLEARED", session.Status);
                // The trips a filter leaves, one or more, have no fuel and oil cost to add.
                session.Click("rbPrivateOnly");
                Assert.Equal(new[] { "03-03-2014", "TOTAL" }, session.LogbookRows.Select(r => r.Split('|')[0]));
                // The filter is undone and cbFO is clicked again, which brings back every row with
                // its costs.
                session.Click("btnRestoreDefaults");
                session.Click("cbFO");
                Assert.Equal(strAll, session.LogbookRows);
                session.Click("cbFO");
                // Costs are cleared again and the settings entry is checked and unchecked. The
                // next cbFO click still restores all rows.
                session.OnUI(() => { settings.SelectedIndex = 0; settings.SetItemChecked(0, true); });
                Assert.Equal(3, session.LogbookRows.Length);
                session.OnUI(() => settings.SetItemChecked(0, false));
                session.Click("cbFO");
                Assert.Equal(strAll, session.LogbookRows);

                // cbRM works the same way on field 8: one click empties it on the trips, and a
                // second click restores it.
                session.Click("cbRM");
                Assert.All(session.LogbookRows.Take(3), r => Assert.Equal("", r.Split('|')[8]));
                session.Click("cbRM");
                Assert.Equal(strAll, session.LogbookRows);
            }
        }

        [Fact]
        public void PrintPreviewAndPrintTheLogbookWithTheEnteredName()
        {
            using (FormSession session = new FormSession(false))
            {
                Restore(session, Backup);
                // With no name entered, printing stops at a status message.
                session.Answer("Enter your name and surname", "OK");
                session.Click("printTravelLogbookToolStripMenuItem");
                Assert.Equal("NAME AND SURNAME NOT ENTERED", session.Status);

                string strPDFFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
                // The PDF folder's file count before printing. A missing folder counts as zero.
                int intPDFs = Directory.Exists(strPDFFolder) ? Directory.GetFiles(strPDFFolder).Length : 0;
                session.OnUI(() => session.Get<ToolStripTextBox>("toolStripTextBoxNameSurname").Text = "Jane Doe");
                session.Answer("Print: ", "OK");
                session.Click("printTravelLogbookToolStripMenuItem");
                Assert.Equal("TRAVEL LOGBOOK DOCUMENT PRINTED", session.Status);
                // The header starts with the report title, followed by the entered name.
                Assert.StartsWith("TRAVEL LOGBOOK REPORT Jane Doe", session.Get<string>("strPrintHeader"));
                DateTime timeout = DateTime.Now.AddSeconds(30);
                while ((Directory.Exists(strPDFFolder) ? Directory.GetFiles(strPDFFolder).Length : 0) == intPDFs && DateTime.Now < timeout) Thread.Sleep(500);
                // Files are counted every half second for up to 30 seconds until there is one more
                // than before.
                Assert.True(Directory.Exists(strPDFFolder) && Directory.GetFiles(strPDFFolder).Length > intPDFs, "the PDF printer wrote the logbook: " + string.Join(" | ", session.Dialogs));

                // Mono's preview keeps its own print controller on the document, so it comes last.
                session.Click("printPreviewToolStripMenuItem");
                // iRow must reach at least 4, the number of restored rows.
                Assert.True(session.Get<int>("iRow") >= 4, "the preview laid out every row: " + session.Get<int>("iRow") + string.Join(" | ", session.Dialogs));
            }
        }

        [Fact]
        public void AboutShowsBothFirmwareVersionsAndTheManualReportsItCannotOpen()
        {
            using (FormSession session = new FormSession(false))
            {
                // The About dialog names both firmware versions. The manual item shows a dialog
                // naming UserManual.pdf.
                session.Answer("About", "OK");
                session.Click("aboutToolStripMenuItem");
                Assert.Contains(session.Dialogs, d => d.Contains("Highest released firmware version: 101") && d.Contains("PC firmware version: 101"));

                session.Answer("Ensure that the following file directory exists", "OK");
                session.Click("userManualToolStripMenuItem");
                Assert.Contains(session.Dialogs, d => d.Contains("UserManual.pdf"));
            }
        }

        [Fact]
        public void RunAppElevatedStartsTheProgramAgain()
        {
            using (FormSession session = new FormSession(false))
            {
                // Lists the IDs of processes whose /proc command line contains the program's
                // executable name. A process that ends or cannot be read during the check counts
                // as not matching.
                Func<int[]> programs = () => Process.GetProcesses().Where(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("ZenleNix.exe"); } catch (Exception) { return false; } }).Select(p => p.Id).ToArray();
                int[] before = programs();

                session.Raise("btnRunAppElevated_Click", EventArgs.Empty);

                // IDs present after the call but not before are the new program instances, and
                // each is killed.
                int[] started = programs().Except(before).ToArray();
                Assert.NotEmpty(started);
                foreach (int intId in started) Process.GetProcessById(intId).Kill();
            }
        }

        [Fact]
        public void ExitClosesTheProgram()
        {
            using (FormSession session = new FormSession(false))
            {
                // BeginInvoke posts the menu click to the form's thread without waiting for it to
                // return. WaitUntilClosed then waits for the form to close.
                session.Form.BeginInvoke(new Action(() => session.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick()));
                session.WaitUntilClosed();
            }
        }
    }
}
