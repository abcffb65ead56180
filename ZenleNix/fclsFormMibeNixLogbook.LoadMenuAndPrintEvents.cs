using System;
using System.IO;
using System.IO.Ports;
using System.Configuration.Install;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Diagnostics;

using System.Threading;					// Allow the program to take advantage of thread methods.
using Microsoft.Win32;					// This allow the programs register editor capabilities.

namespace ZenleNix
{
    // ##################################################################################################
    // Define the fclsFormMibeNixLogbook class inherating from the forms class: System.Windows.Form
    // ##################################################################################################
    public partial class fclsFormMibeNixLogbook : System.Windows.Forms.Form
    {
        #region Logbook data type

        /// <summary>
        /// Copies the rows shown in LogbookDataGridView into the string array that matches the
        /// exact text of lblLogbookDisplayType, so that view can be rebuilt later. Each row becomes
        /// cells 0 to 8 joined by commas. The label text must match one of the case strings
        /// exactly, or nothing is saved.
        /// </summary>
        public void SaveLogbookDataType()
        {
            // Retrieve the data type displayed in the lblLogbookDisplayType.Text label.
            string strLogbooksDisplayed = lblLogbookDisplayType.Text;

            // Define local variables.
            int intIndexPos = 0;
            // Used only in the automated-data case, to hold cell 6 after one comma has been taken
            // out.
            string strRemovedChar = null;

            // Save the data according to the data type currently displayed in the LogbookDataGridView table.
            switch (strLogbooksDisplayed)
            {
                // For the no-data view, the array is sized to the row count but no entries are
                // filled, so every entry stays null.
                case "Contains no data":
                    strarrayNoDataType = new string[LogbookDataGridView.Rows.Count];
                    for (int intSaveLoop1 = 0; intSaveLoop1 < LogbookDataGridView.Rows.Count; intSaveLoop1++)
                    {
                    }
                    break;
                case "Contains downloaded data":
                    strarrayDownloadDataType = new string[LogbookDataGridView.Rows.Count];
                    for (int intSaveLoop2 = 0; intSaveLoop2 < LogbookDataGridView.Rows.Count; intSaveLoop2++)
                    {
                        // Every row must have at least nine cells and a non-null Value in cells 0
                        // to 8, because Value.ToString() is called on each one.
                        string strRowContents2 = LogbookDataGridView.Rows[intSaveLoop2].Cells[0].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[1].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[2].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[3].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[4].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[5].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[6].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[7].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop2].Cells[8].Value.ToString();
                        // Entry i always holds grid row i, so the array lines up with the grid
                        // order at the time of saving.
                        strarrayDownloadDataType[intSaveLoop2] = strRowContents2;
                    }
                    break;
                case "Contains restored data":
                    // Restored data is saved right after a file restore, so this array mirrors the
                    // file rows that were just loaded.
                    strarrayRestoredDataType = new string[LogbookDataGridView.Rows.Count];
                    for (int intSaveLoop3 = 0; intSaveLoop3 < LogbookDataGridView.Rows.Count; intSaveLoop3++)
                    {
                        string strRowContents3 = LogbookDataGridView.Rows[intSaveLoop3].Cells[0].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[1].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[2].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[3].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[4].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[5].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[6].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[7].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop3].Cells[8].Value.ToString();
                        strarrayRestoredDataType[intSaveLoop3] = strRowContents3;
                    }
                    break;
                // The doubled single quotes are part of the label text and have to be matched
                // character for character.
                case "Contains ''Profile'' data":
                    strarrayProfileDataType = new string[LogbookDataGridView.Rows.Count];
                    for (int intSaveLoop4 = 0; intSaveLoop4 < LogbookDataGridView.Rows.Count; intSaveLoop4++)
                    {
                        string strRowContents4 = LogbookDataGridView.Rows[intSaveLoop4].Cells[0].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[1].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[2].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[3].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[4].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[5].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[6].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[7].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop4].Cells[8].Value.ToString();
                        strarrayProfileDataType[intSaveLoop4] = strRowContents4;
                    }
                    break;
                // Only automated data has its commas taken out of cell 6, so that the joined row
                // still splits back into exactly nine fields.
                case "Contains automated data":
                    strarrayAutomatedDataType = new string[LogbookDataGridView.Rows.Count];
                    for (int intSaveLoop5 = 0; intSaveLoop5 < LogbookDataGridView.Rows.Count; intSaveLoop5++)
                    {
                        // Loop this piece of code till the remaining cell[6] string does not contain any more chars.
                        while (LogbookDataGridView.Rows[intSaveLoop5].Cells[6].Value.ToString().Contains(','))
                        {
                            // Locate the next char contained in the cell[6] string.
                            intIndexPos = LogbookDataGridView.Rows[intSaveLoop5].Cells[6].Value.ToString().IndexOf(',');

                            // Remove it from the cell[6] string.
                            strRemovedChar = LogbookDataGridView.Rows[intSaveLoop5].Cells[6].Value.ToString().Remove(intIndexPos, 1);

                            // The cleaned value is written back into the grid itself, so the
                            // displayed cell 6 loses its commas too. For example, "1,250" becomes
                            // "1250".
                            LogbookDataGridView.Rows[intSaveLoop5].Cells[6].Value = strRemovedChar;

                            // End the loop if the remaining cell[6] string does not contain any more chars.
                            if (!LogbookDataGridView.Rows[intSaveLoop5].Cells[6].Value.ToString().Contains(',')) break;
                        }

                        // Cell 6 holds no commas at this point, so this row always has exactly
                        // eight separators.
                        string strRowContents5 = LogbookDataGridView.Rows[intSaveLoop5].Cells[0].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[1].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[2].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[3].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[4].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[5].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[6].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[7].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop5].Cells[8].Value.ToString();
                        strarrayAutomatedDataType[intSaveLoop5] = strRowContents5;
                    }
                    break;
                // Manual rows are saved unchanged; any comma inside a cell becomes an extra field
                // in the saved string.
                case "Contains manual data":
                    strarrayManualDataType = new string[LogbookDataGridView.Rows.Count];
                    for (int intSaveLoop6 = 0; intSaveLoop6 < LogbookDataGridView.Rows.Count; intSaveLoop6++)
                    {
                        string strRowContents6 = LogbookDataGridView.Rows[intSaveLoop6].Cells[0].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[1].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[2].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[3].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[4].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[5].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[6].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[7].Value.ToString()
                            + "," + LogbookDataGridView.Rows[intSaveLoop6].Cells[8].Value.ToString();
                        strarrayManualDataType[intSaveLoop6] = strRowContents6;
                    }
                    break;
                // Any other label text leaves all six arrays as they were.
                default:
                    break;
            }
        }
        #endregion

        #region Check Network Connection Availability
        // ##################################################################################################
        // Network connection availability handlers.
        // ##################################################################################################
        public bool IsNetworkConnectionAvailable()
        {
            // This quick check runs first, so the adapters are only listed when Windows reports at
            // least one usable network.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

                // We are online. Query the interfaces for the (type) network connection availability.
                foreach (NetworkInterface adapter in nics)
                {
                    // Tunnel and loopback adapters are skipped because they can be up without any
                    // real outside connection.
                    if ((adapter.OperationalStatus == OperationalStatus.Up) && (adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel) && (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                    {
                        // The IPv4 statistics are used as proof of traffic; an adapter that is up
                        // but has never exchanged bytes does not count.
                        IPv4InterfaceStatistics adapterStatistics = adapter.GetIPv4Statistics();

                        // Both directions must show traffic. A send-only or receive-only adapter
                        // is not treated as connected.
                        if ((adapterStatistics.BytesReceived > 0) && (adapterStatistics.BytesSent > 0))
                        {
                            // Found an active interface with an active network connection.
                            strNetworkDescription = adapter.Description.ToString();
                            // The description and name are only set when a match is found; when
                            // none is found, they keep their previous values.
                            strNetworkName = adapter.Name.ToString();

                            // The first matching adapter wins, so the stored name and description
                            // describe that adapter only.
                            return true;
                        }
                    }
                }
            }

            // Network connection is not available.
            return false;
        }

        // Returns the network connection availability.
        public bool bIsAvailable
        {
            // This returns the stored field bisAvailable; IsNetworkConnectionAvailable above does
            // not assign it.
            get { return bisAvailable; }
        }
        #endregion

        #region Form MibeNixLogbook Controls
        // ##################################################################################################
        // Load the setup files, check the network availability and configure the interface according to
        // whether the user confirms that the MibeNix is connected.
        // ##################################################################################################
        private void fclsFormMibeNixLogbook_Load(object sender, EventArgs e)
        {
            //###################################################
            // Autoadjust the application interface to the PC
            // screen resolution.
            //###################################################
            AutoAdjustApplicationToPCScreenResolution();

            //#################################################################################################
            // Set the cursor to working, disable the check for updates until the comms thread established
            // the required connection to the PC. This will make it possible to compare the max release
            // firmware and the current PC downloaded firmware version with the firmware version stored on the
            // device.
            //#################################################################################################
            this.UseWaitCursor = true;
            // Kept disabled so that no update check can run before the device firmware version has
            // been read into the device information combo box.
            checkForUpdatesToolStripMenuItem.Enabled = false;

            //######################################################
            //	1. Fill the string arrays and ini files from the
            //	   iniFileConfiguration class.
            //######################################################
            string striniDeviceFirmwarePath = "DeviceFirmwareVersionsSetup.ini";
            // These are only file names; SearchDeviceiniFile below works out the full path of
            // each.
            string striniSARSParametersPath = "DeviceSARSParametersSetup.ini";

            //##################################################################################
            // Initiate the construction of the MibeNix data user directories and setup files.
            //##################################################################################
            iniFileConfiguration iniFile = new iniFileConfiguration("");
            // The returned array holds the user folders by index: [10] is shown in the label, [4]
            // is the backup folder and [1] is the user manual path.
            strDevicePathDirectories = iniFile.SetupFilesFolders(strDevicePathDirectories);

            // Needs strDevicePathDirectories to have at least 11 entries.
            lblMyDocumentsPathResult.Text = strDevicePathDirectories[10];

            //##################################################################
            // Retrieve the firmware version properties of the ini file of the
            // device.
            //##################################################################
            iniFileConfiguration iniFirmwareVersionFile = new iniFileConfiguration(striniDeviceFirmwarePath);
            // striniFilePath is shared and reused for the SARS file below, so it holds the SARS
            // path once loading is done.
            striniFilePath = iniFirmwareVersionFile.SearchDeviceiniFile();

            strTotaliniPaths = iniFirmwareVersionFile.GetDeviceiniFileProperties(striniFilePath);

            // The first null entry ends the copy. strDeviceFirmwareVersions must be at least as
            // long as the number of entries before that null.
            for (int intLoop11 = 0; intLoop11 < strTotaliniPaths.Length; intLoop11++)
            {
                // Stop when all the strings are processed.
                if (strTotaliniPaths[intLoop11] == null) break;

                // Index 0 is later read as the highest released firmware version and index 1 as
                // the version downloaded to the PC.
                strDeviceFirmwareVersions[intLoop11] = strTotaliniPaths[intLoop11];
            }

            //##################################################################
            // Retrieve the sars parameter properties of the ini file of the
            // device.
            //##################################################################
            iniFileConfiguration iniSARSparametersFile = new iniFileConfiguration(striniSARSParametersPath);
            // This is the same search as for the firmware file, only for the SARS parameters file
            // name.
            striniFilePath = iniSARSparametersFile.SearchDeviceiniFile();

            strTotaliniPaths = iniSARSparametersFile.GetDeviceiniFileProperties(striniFilePath);

            for (int intLoop21 = 0; intLoop21 < strTotaliniPaths.Length; intLoop21++)
            {
                // Stop when all the strings are processed.
                if (strTotaliniPaths[intLoop21] == null) break;

                // The same null-terminated copy as above; strDeviceSARSParameters must be big
                // enough to hold every non-null entry.
                strDeviceSARSParameters[intLoop21] = strTotaliniPaths[intLoop21];
            }

            strDeviceConfigurationSettings = new iniFileConfiguration("DeviceConfiguration.ini").GetDeviceiniFileProperties(strDevicePathDirectories[0]);

            //################################################
            //	2. Check the internet availability
            //	   connection
            //################################################
            ReportAvailability();
            // The subscription comes after the first report, so later changes are pushed through
            // DoAvailabilityChanged while the current state is already shown.
            NetworkStatus.AvailabilityChanged += new NetworkStatusChangedHandler(DoAvailabilityChanged);

            //################################################
            //	3. Search for an TheMibeNixLogbook device.
            //	   and setup the interface.
            //################################################
            if (MessageBox.Show("Is the MibeNix connected?", "Question Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                // Yes is the default button, so pressing Enter treats the device as connected.
                ConfigureGUIDeviceConnected();
            }
            else
            {
                // When no device is connected, the interface is set up offline and the stored
                // registration number is still written to the database file.
                ConfigureGUIDeviceDisconnected();
                UpdateRegNrDatabaseFile(strDisplayRegNr);

                // The PC application update starts in the disconnected case; the other branch
                // starts no thread here.
                ChooseThreads((byte)ThreadProcessParameters.FTP_PCApplicationUpdate);
            }

            //###################################
            //	4. Setup the tables.
            //###################################
            SetupLogbookDataGridView();
            // The tables are set up last, after the connected or disconnected interface has been
            // chosen.
            SetupCoorninateAssignerDataGridView();
        }
        #endregion

        #region Download

        //#############################################################
        // Configure the MibeNix device to initiate the download
        // of the complete travel logbook.
        //#############################################################
        private void btnDownloadData_Click(object sender, EventArgs e)
        {
            // The wait cursor is not cleared here; the download thread started below has to clear
            // it.
            this.UseWaitCursor = true;

            // Set the initial restore defaults button text
            //###################################################################
            btnRestoreDefaults.Text = "Restore Default Data";

            // Disable all other MibeNix controls.
            //###################################################################
            DisableMibeNixFormControls();
            // The button text shows progress while every control, including this button, is
            // disabled.
            btnDownloadData.Text = "Downloading...";

            // Clear the display tables.
            //###################################################################
            ClearDataGridViews();

            //###################################################################
            // Establish the connection to the MibeNix serial port & download
            // the complete travel logbook.
            //###################################################################
            ChooseThreads((byte)ThreadProcessParameters.DownloadLoggedData);
        }

        #endregion

        /// <summary>
        /// Left empty; clicking this menu item does nothing.
        /// </summary>
        private void differentRegistrationToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #region Format Travel Logbook
        // ##################################################################################################
        // Format the device travel logbook.
        // ##################################################################################################
        private void formatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set before the confirmation dialog. Only the cancel branch clears it; on confirm,
            // the thread work has to clear it.
            this.UseWaitCursor = true;

            try
            {
                // No is the default button, so pressing Enter cancels the format.
                if (MessageBox.Show("Formatting the device will delete all logged data. Ensure that a data backup and/or a pinted hardcopy of the data is generated before formatting."
                    , "Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    DisableMibeNixFormControls();

                    // The format thread runs the format; the device status worker is started next
                    // only if it is not already running, since RunWorkerAsync throws while it is
                    // busy.
                    ChooseThreads((byte)ThreadProcessParameters.FormatDevice);

                    if (!bwDeviceStatus.IsBusy) bwDeviceStatus.RunWorkerAsync();

                    // The download is disabled again after the threads start, so a download cannot
                    // begin while formatting.
                    btnDownloadData.Enabled = false;
                }
                else
                {
                    toolStripLabelDeviceStatusDescription.Text = "DEVICE FORMAT CANCELED";
                    // On cancel, nothing has started, so the cursor is restored here.
                    this.UseWaitCursor = false;
                }
            }
            catch (Exception)
            {
                // If no device is connected, close the software so that a "different" device not connected to the pc can be chanced on.
                Close();
            }
        }
        #endregion

        #region Print Preview Travel Logbook
        // ##################################################################################################
        // Print preview the device logbook.
        // ##################################################################################################
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK PRINT PREVIEW";

            // The preview uses a fixed header text, unlike printing, which inserts the entered
            // name and the registration number.
            strPrintHeader = "TRAVEL LOGBOOK REPORT Name Surname Auto Registration: ";

            // print pre-view the travel logbook.
            LogbookDataGridView.ColumnCount = 9;

            // Create the dialog and associate it with the document.
            PrintPreviewDialog printPreviewDlg = new PrintPreviewDialog();
            // The same printDocument1 is used for preview and for printing, so BeginPrint resets
            // its page state for each run.
            printPreviewDlg.Document = printDocument1;

            // Landscape is set before showing the dialog, so the preview pages are laid out in
            // landscape.
            printDocument1.DefaultPageSettings.Landscape = true;

            printPreviewDlg.ShowDialog();
        }
        #endregion

        #region Print Travel Logbook
        // ##################################################################################################
        // Print the device logbook.
        // ##################################################################################################
        private void printTravelLogbookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cleared at the end of the method on every path, including when no name was entered.
            this.UseWaitCursor = true;

            // Define local variables.
            DialogResult result = System.Windows.Forms.DialogResult.None;

            // Check that the name and surname is entered before printing.
            if (toolStripTextBoxNameSurname.Text == "")
            {
                // Printing is blocked until a name is entered, because the name goes into every
                // page header.
                toolStripLabelDeviceStatusDescription.Text = "NAME AND SURNAME NOT ENTERED";

                // Notify the user that they must first enter the name and surname.
                MessageBox.Show("Enter your name and surname before printing."
                    , "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The registration number is taken as 8 characters starting at position 21 of the
                // first setup item, so that item must be at least 29 characters long. Without a
                // device there is no setup item, and the header names no registration.
                strPrintHeader = "TRAVEL LOGBOOK REPORT " + toolStripTextBoxNameSurname.Text
                    + " Auto Registration: " + (toolStripComboBoxInitialSetupInformation.Items.Count == 0 ? "" : toolStripComboBoxInitialSetupInformation.Items[0].ToString().Substring(21, 8));

                // print the travel logbook.
                LogbookDataGridView.ColumnCount = 9;

                // Allows the user to select a printer and print document.
                PrintDialog printDlg = new PrintDialog();

                // Associate the document with its dialog box.
                printDlg.Document = printDocument1;
                // This sets up the extended dialog look on printDlg.
                printDlg.UseEXDialog = true;

                // If the result is OK then print the document.
                result = printDialog1.ShowDialog();

                // Any result other than OK or Cancel leaves the status label as it was.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // This name is what the print queue shows for the job.
                    printDocument1.DocumentName = "MibeNix Logbook Page Print";
                    // Landscape is set on every print, because the nine columns are scaled across
                    // the page width.
                    printDocument1.DefaultPageSettings.Landscape = true;
                    // Print raises BeginPrint and then PrintPage once for each page until
                    // HasMorePages is false.
                    printDocument1.Print();
                    toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK DOCUMENT PRINTED";
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK DOCUMENT PRINTING CANCELED";
                }
            }

            this.UseWaitCursor = false;
        }
        #endregion

        #region Backup Travel Logbook
        // ##################################################################################################
        // Backup the travel logbook and save it to the users hard drive.
        // ##################################################################################################
        private void backupDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Define local variables.
            string strIsSuccess = null;
            // Holds the full path chosen in the save dialog.
            string strSaveFilePath = "";
            string strSaveFilePathTemp = null;
            string strDateTimeDeviceSaved = null;
            // '/' and ':' are taken out of the current date and time so the text can be used as a
            // file name, because Windows does not allow those characters in file names.
            char chrCharRemover1 = '/';
            // The ':' separators come from the time part of the date string.
            char chrCharRemover2 = ':';

            //###############################################################################
            // Set the cursor to working until the backup is completed.
            //###############################################################################
            this.UseWaitCursor = true;

            // Select the directory from which you would like the data to be saved to.
            saveFileDialog1.InitialDirectory = strDevicePathDirectories[4];		// Set the db path file directory to: \\My Documents\MibeNix Backup Data.
            // The title shows the default name format that the loops below produce.
            saveFileDialog1.Title = "Save Logbook File. Default File Name Format: yyyymmdd hhmmss AM/PM.csv.";
            saveFileDialog1.Filter = "Comma Seperated Files|*.csv";
            saveFileDialog1.FilterIndex = 1;

            // First convert the device datetime object to a string in order to execute the Contains method function
            // which is only executable on a char and not a datetime object type.
            strDateTimeDeviceSaved = Convert.ToString(System.DateTime.Now);

            // Solve the device date and time string problem by running a loop which removes all the "/" and ":" chars
            // This will then solve the bug problem which occured when trying to save the file datetime range with ":"
            // and "/" which is not allowed.
            while (strDateTimeDeviceSaved.Contains(chrCharRemover1))
            {
                // One '/' is removed per pass until none are left. For example, "2012/03/05
                // 02:07:09 PM" becomes "20120305 02:07:09 PM". The date order and the AM/PM part
                // follow the PC's culture settings.
                int intFindPos1 = strDateTimeDeviceSaved.IndexOf(chrCharRemover1);
                strSaveFilePathTemp = strDateTimeDeviceSaved.Remove(intFindPos1, 1);
                strDateTimeDeviceSaved = strSaveFilePathTemp;
                if (!strDateTimeDeviceSaved.Contains(chrCharRemover1)) break;
                // Keep looping until the "/" chars are removed.
            }

            while (strDateTimeDeviceSaved.Contains(chrCharRemover2))
            {
                // The same loop for ':'. Continuing the example above, "20120305 02:07:09 PM"
                // becomes "20120305 020709 PM".
                int intFindPos2 = strDateTimeDeviceSaved.IndexOf(chrCharRemover2);
                strSaveFilePathTemp = strDateTimeDeviceSaved.Remove(intFindPos2, 1);
                strDateTimeDeviceSaved = strSaveFilePathTemp;
                if (!strDateTimeDeviceSaved.Contains(chrCharRemover2)) break;
                // Keep looping until the ":" chars are removed.
            }

            // Set the format of the file saved to a .csv file.
            saveFileDialog1.FileName = strDateTimeDeviceSaved + ".csv";

            // When the save file button is pressed and the cancel button in the save dialog box has not been pressed, then invoke the save file path dialog box.
            if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                // The initial directory is read here but not used afterwards.
                string strCancelState = saveFileDialog1.InitialDirectory;

                // Define a variable that stores the full file directory path and file name.
                strSaveFilePath = saveFileDialog1.FileName.ToString();

                // Call the backup function which writes all the logged data to a file.
                strIsSuccess = BackupMibeNixData(strSaveFilePath);

                // A result of "0" from BackupMibeNixData means the file was written with no
                // logbook rows, and the user is told the file is empty.
                if (strIsSuccess == "0")
                {
                    toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK FILE BACKUP SAVED SUCCESSFULLY";
                    MessageBox.Show("Backup file ''" + strSaveFilePath + "'' contains no logbook backup data. The file is empty."
                        , "Information Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    // The bar is filled in both branches, because the write finished in both
                    // cases.
                    toolStripProgressBarStatus.Maximum = 100;
                    toolStripProgressBarStatus.Value = 100;
                }
                else
                {
                    // Any result other than "0" is treated as a backup with data.
                    toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK FILE BACKUP SAVED SUCCESSFULLY";
                    toolStripProgressBarStatus.Maximum = 100;
                    toolStripProgressBarStatus.Value = 100;
                }
            }
            else
            {
                toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK FILE BACKUP CANCELED";
            }

            this.UseWaitCursor = false;
        }
        #endregion

        #region Restore Travel Logbook
        // ##################################################################################################
        // Restore the travel logbook from a file on the users hard drive.
        // ##################################################################################################
        private void restoreDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //###############################################################################
            // Set the cursor to working temporarailty until a file has been restored.
            //###############################################################################
            this.UseWaitCursor = true;

            // Set the initial restore defaults button text
            //###################################################################
            btnRestoreDefaults.Text = "Restore Default Data";
            // The grids are cleared before the file dialog opens, so cancelling the dialog still
            // leaves the tables empty.
            ClearDataGridViews();

            //###############################################################################################
            // Open the directory dialog to from which the data must be restored and retrieve the file path.
            //###############################################################################################
            string strSelectedFilePath = null;
            // Holds the comma-separated fields of the current line; a field containing a comma is
            // split into two.
            string[] strColumnPropties = null;
            // Starts as "" rather than null so the read loop runs at least once.
            string strFileContents = "";
            int intInsertPos = 0;
            // Row numbers start at 1 for the row headers.
            int intRowCounter = 1;

            // Select the directory from which you would like the data to be restored.
            openFileDialog1.InitialDirectory = strDevicePathDirectories[4];		// Set the db path file directory to: \\My Documents\MibeNix Backup Data.
            // Starts in the same backup folder that the backup dialog uses, index [4].
            openFileDialog1.Title = "Select a File to Restore";
            openFileDialog1.Filter = "Comma Seperated Files|*.csv";
            openFileDialog1.FilterIndex = 1;

            // Any result other than Cancel counts as a file being chosen.
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                // Retrieve the file path directory.
                strSelectedFilePath = openFileDialog1.FileName;

                //############################################################
                // Start of file processing
                //############################################################
                StreamReader streamReader = new StreamReader(strSelectedFilePath);
                // ReadLine returns null at the end of the file, and that null ends the loop.
                while (strFileContents != null)
                {
                    strFileContents = streamReader.ReadLine();

                    // Exit the loop if the file is empty
                    if (strFileContents != null)
                    {
                        // parse the data from the line by commas.
                        strColumnPropties = strFileContents.Split(Convert.ToChar(","));

                        // Write the Nr; date; time; etc. properties of the line to the exisiting LogbookDataGridView columns.
                        if (strColumnPropties[0] != "Date (dd-mm-yyyy)")
                        {
                            // The header line, whose first field is "Date (dd-mm-yyyy)", is
                            // skipped, so a backup written with headers restores without a header
                            // row in the data.
                            PopulateRestoredDataInDataGridView(strColumnPropties);
                        }
                    }
                }

                // The reader is only closed on this normal path; an exception while reading leaves
                // the file open until the reader is collected.
                streamReader.Close();

                // Numbers the row headers 1 to N. intInsertPos and intRowCounter always differ by
                // 1 here.
                for (int intLoop61 = 0; intLoop61 < LogbookDataGridView.Rows.Count; intLoop61++)
                {
                    // intInsertPos is reused below, after this loop, to find the last row.
                    LogbookDataGridView.Rows[intInsertPos].HeaderCell.Value = intRowCounter.ToString();
                    intInsertPos++;
                    intRowCounter++;
                }

                // Check/confirm that the file restore is not an empty file.
                intInsertPos = LogbookDataGridView.RowCount;
                // This is the index of the last row, so an empty grid gives -1 and takes the
                // empty-file branch.
                intInsertPos = intInsertPos - 1;

                if (intInsertPos >= 0)
                {
                    // The last restored row is highlighted so the end of the logbook stands out.
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    // Regular has the value zero in FontStyle, so OR-ing it in leaves the style as
                    // Bold.
                    style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold | FontStyle.Regular | FontStyle.Regular);
                    style.BackColor = Color.LightSteelBlue;
                    style.ForeColor = Color.Black;
                    // Only the last row gets this style; the other rows keep the grid's default
                    // style.
                    LogbookDataGridView.Rows[intInsertPos].DefaultCellStyle = style;

                    // The progress bar is filled here only for a non-empty restore.
                    toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK FILE RESTORED SUCCESSFULLY";
                    toolStripProgressBarStatus.Maximum = 100;
                    toolStripProgressBarStatus.Value = 100;
                }
                else
                {
                    toolStripLabelDeviceStatusDescription.Text = "THE FILE IS EMPTY";
                    MessageBox.Show("Restore file ''" + strSelectedFilePath + "'' contains no logbook data to restore. The file is empty."
                        , "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The label has to be set before SaveLogbookDataType, which picks the array to
                // fill from this exact text.
                lblLogbookDisplayType.Text = "Contains restored data";
                // The rows are saved as they are now in the grid, including the case with no rows.
                SaveLogbookDataType();

                // The business/private filters and the default-restore button are enabled only
                // after a file has been restored.
                rbBusinessOnly.Enabled = true;
                rbPrivateOnly.Enabled = true;
                cbFO.Enabled = true;
                cbRM.Enabled = true;
                btnRestoreDefaults.Enabled = true;
            }
            else
            {
                toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK FILE RESTORE CANCELED";
            }

            this.UseWaitCursor = false;
        }
        #endregion

        #region Exit Application
        // ##################################################################################################
        // Close/Exit the application.
        // ##################################################################################################
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When clicked exit button, exit application.
            Close();
        }
        #endregion

        #region Open User Manual Directory
        // ##################################################################################################
        // Open the MibeNix user manual directory.
        // ##################################################################################################
        #region Documentation

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about form is modal, so the cursor is reset only after it closes.
            this.UseWaitCursor = true;

            // Index 0 is the highest released firmware version and index 1 is the version
            // downloaded to the PC, as read from the firmware ini file at load.
            string strDeviceFWMaxReleaseVersion = strDeviceFirmwareVersions[0];
            string strDeviceFWCurrentPCVersion = strDeviceFirmwareVersions[1];

            // The about form shows both firmware versions.
            fclsFormAbout about = new fclsFormAbout(strDeviceFWMaxReleaseVersion, strDeviceFWCurrentPCVersion);
            about.ShowDialog();

            this.UseWaitCursor = false;
        }

        #endregion

        #region Check For Updates

        /// <summary>
        /// Checks whether newer device firmware is available over a local TCP/IP connection, and
        /// starts the update thread when the versions match.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //#################################################################
            // Create the UDP firmware string
            //#################################################################
            string[] strarrayUDPfirmwareStatus = new string[1000];
            // Item 1 of the device information combo box must exist. Loading waits until that item
            // is filled before enabling this menu item.
            string strDeviceFirmwareCurrentVersion = toolStripComboBoxDeviceInformation.Items[1].ToString();
            StringBuilder sbRetrieveFirmwareVersion = new StringBuilder();

            // Convert the raw data string to a fixed length precision string.
            strDeviceFirmwareCurrentVersion = strDeviceFirmwareCurrentVersion.Substring(25, 3);

            // Part 1: DDDdd where DDD = 3 integers used to specify the new version to be uploaded.
            //         The integers must match that produced by MibeNix_InterRevision PC compile DDDdd string.
            // Part 2: dd = 2 decimal equivalent symbols.
            strarrayUDPfirmwareStatus[0] = strDeviceFirmwareCurrentVersion;
            // Slot 1 holds a fixed value; the other entries up to 1000 stay null.
            strarrayUDPfirmwareStatus[1] = "30C";

            toolStripLabelDeviceStatusDescription.Text = "CHECKING FOR DEVICE FIRMWARE UPDATES";

            // Any exception from the TCP/IP steps is caught and ignored, so a failed connection
            // shows no message.
            try
            {
                // Open the TCP/IP server connection to listen for an incomming message.
                TCP_IP_Protocol tcpip_Server = new TCP_IP_Protocol();
                // The server runs on its own thread so it can listen while this thread opens the
                // client connection.
                Thread tcpipserverThread = new Thread(new ThreadStart(tcpip_Server.Server));
                // The server thread is started before the pause, so it has time to open its port
                // before the client connects.
                tcpipserverThread.Start();

                // Temporarily pause this thread to allow the server to "open" on the alloted port.
                Thread.Sleep(500);

                // Open the client connection.
                tcpip_Server.Client();

                // Walks through the status array; the comparison below always uses slot 0, not the
                // current item.
                foreach (string strFWStatus in strarrayUDPfirmwareStatus)		// test the strFWStatus with that of the max release version string contained on the device.
                {
                    // Slot 0 was set from this same string above, so the match succeeds and the
                    // break ends the loop on the first pass.
                    if (strDeviceFirmwareCurrentVersion == strarrayUDPfirmwareStatus[0])
                    {
                        // Clear the file buffer
                        byteReceiveBuffer = new byte[525000];

                        // Load blank data into the array
                        for (int i = 0; i < byteReceiveBuffer.Length; i++)
                        {
                            // Every byte is set to 0xFF before the firmware data is loaded into
                            // the buffer.
                            byteReceiveBuffer[i] = 0xFF;
                        }

                        // The bootload thread runs the firmware transfer into byteReceiveBuffer.
                        ChooseThreads((byte)ThreadProcessParameters.BootloadDevice);
                        break;
                    }
                    else
                    {
                        // Shown once for each pass through the loop where the versions do not
                        // match.
                        MessageBox.Show("The device firmware is up to date."
                            , "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Opens the user manual at strDevicePathDirectories[1] with the program Windows has set
        /// for that file or folder.
        /// </summary>
        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Index 1 of the directories set up at load holds the manual path.
            string spFileDirectory = strDevicePathDirectories[1];

            this.UseWaitCursor = true;

            // Create a process to execute the pdf documentation pdf file.
            try
            {
                // start the PDF viewer
                Process.Start(spFileDirectory);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Win32Exception is raised when the path cannot be opened; the message shows the
                // path so the user can check it.
                MessageBox.Show(ex.Message + ". Ensure that the following file directory exists: " + spFileDirectory
                    , "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after both the success path and the error path.
            this.UseWaitCursor = false;
        }
        #endregion

        #region Initial Setup Information
        // ##################################################################################################
        // Initial device setup.
        // ##################################################################################################
        private void btnInitialSetupSave_Click(object sender, EventArgs e)
        {
            // Define local variables.
            string strMonth = null;
            // Slashes are removed from the date before it is sent to the device.
            char chrSplitter = '/';

            // The status text is set before the combo boxes are cleared; the thread work refills
            // them.
            toolStripLabelDeviceStatusDescription.Text = "SAVING INITIAL SETUP INFORMATION. PLEASE WAIT...";

            lblISIConfiguredMessage.Text = "MibeNix Initial Setup Information is performed.";

            // Clear the Combo Boxes.
            toolStripComboBoxInitialSetupInformation.Items.Clear();
            // Clearing the device information box also clears item 1, which the update check
            // reads.
            toolStripComboBoxDeviceInformation.Items.Clear();

            try
            {
                // Set inside the try so that the Close in the catch ends the form even if setting
                // the cursor fails.
                this.UseWaitCursor = true;

                //##############################################################
                // Retrieve the values entered into the initial setup textboxes.
                //##############################################################
                strRegNr = txtbInitialSetupRegNr.Text;
                // The odometer reading and the value are passed on as text, without being
                // converted to numbers here.
                strOdoReading = txtbInitialSetupOdoReading.Text;
                strDate = txtbInitialSetupDate.Text;
                strVehicleMakeType = txtbInitialSetupMakeType.Text;
                strVehicleValue = txtbInitialSetupValue.Text;

                //##############################################################
                // Format the Date string by removing the "/" values.
                //##############################################################
                while (strDate.Contains(chrSplitter))
                {
                    // One '/' is removed per pass. For example, "05/03/2012" becomes "05032012".
                    int intFindPos = strDate.IndexOf(chrSplitter);
                    strMonth = strDate.Remove(intFindPos, 1);
                    strDate = strMonth;
                    if (!strDate.Contains(chrSplitter)) break;
                }

                //##############################################################
                // Save the initial setup information to the device flash.
                //##############################################################
                byteInitialSetupCmdResult = StoreInitialSetupInformationCommand(strRegNr, strOdoReading, strDate, strVehicleMakeType, strVehicleValue);
                // The built command is kept in byteSendInitialSetupCmd for the thread started next
                // to send.
                byteSendInitialSetupCmd = byteInitialSetupCmdResult;
                // 60 marks that the command has been built; the rest of the bar is left to the
                // send thread.
                toolStripProgressBarStatus.Maximum = 100;
                toolStripProgressBarStatus.Value = 60;

                // The initial setup thread sends the initial setup command to the device flash.
                ChooseThreads((byte)ThreadProcessParameters.InitialSetupInformation);
            }
            catch (Exception)
            {
                // If no device is connected, close the software so that a "different" device not connected to the pc can be chanced on.
                Close();
            }
        }

        private void btnInitialSetupCancel_Click(object sender, EventArgs e)
        {
            // Cancelling the initial setup closes the whole form.
            Close();
        }

        private void txtbInitialSetupValue_TextChanged(object sender, EventArgs e)
        {
            // Save is enabled only once the value field changes, which is normally the last field
            // to be filled in.
            btnInitialSetupSave.Enabled = true;
        }
        #endregion

        #region Serial Port

        // Store the travel logbook data sent back from the device as a byte array in the received buffer arrays.
        //*******************************************************
        //	NOTE: No Thread invocations due to bg worker
        //	classes being used.
        //*******************************************************
        private void serialPortMibeNix_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // A reply that arrives over several events is read on where the event before ended.
            // At most 1031 bytes are read per reply; byteReceiveBuffer must be at least that long.
            int intReadBufferSize = 1031;

            // Only IOException is caught; any other exception is raised on the serial port's event
            // thread.
            try
            {
                // Needed to stabalize the communication between the device and the PC.
                Thread.Sleep(200);

                // Read returns when some bytes are available, so fewer than 1031 bytes may be
                // copied; the count it returns moves the offset on.
                intReadBufferCounter += serialPortMibeNix.Read(byteReceiveBuffer, intReadBufferCounter, intReadBufferSize - intReadBufferCounter);	// Read data to an external byte array storage file.

                // This blocks the serial event thread for 500 ms after each read, so further
                // events are delayed.
                Thread.Sleep(500);
            }
            catch (System.IO.IOException) { }
        }
        #endregion

        #region Restart Search Thread Timer
        // ##################################################################################################
        // Restart the search thread if the initial device connection fails and the user confirmed that the
        // device is connected.
        // ##################################################################################################
        private void timerRestartSearchThread_Tick(object sender, EventArgs e)
        {
            // The connect thread restarts the device search.
            ChooseThreads((byte)ThreadProcessParameters.ConnectDeviceCOMPort);
            // The timer is turned off after a single tick, so each enable gives only one retry.
            timerRestartSearchThread.Enabled = false;
        }
        #endregion

        #region Print Travel Logbook Document
        // ##################################################################################################
        // Print/preview the device logbook.
        // ##################################################################################################
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resets all page state before each job, so a preview followed by a print both start
            // at row 0 with a fresh header.
            try
            {
                // Start at the beginning of the first page.
                strFormat = new System.Drawing.StringFormat();
                // Text is left-aligned and vertically centered in each cell, and long text is cut
                // off with an ellipsis.
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;
                strFormat.Trimming = StringTrimming.EllipsisCharacter;

                // The column positions are rebuilt on the first page of each job; clearing them
                // stops a second job from appending to the old lists.
                arrColumnLefts.Clear();
                arrColumnWidths.Clear();
                iCellHeight = 0;
                // iRow is the next grid row to print and carries over from one page to the next.
                iRow = 0;
                bFirstPage = true;
                // Both flags start true, so the first page measures the columns and draws the
                // header.
                bNewPage = true;

                // Calculate the total width of the table.
                iTotalWidth = 0;
                foreach (DataGridViewColumn dgvGridCol in LogbookDataGridView.Columns)
                {
                    // The total grid width is used to scale each column to the printable page
                    // width.
                    iTotalWidth += dgvGridCol.Width;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints one page. It starts at iRow and leaves iRow at the first row that did not fit, so
        /// the next call continues from there.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Set the left margin.
                int iLeftMargin = e.MarginBounds.Left;

                // Set the top margin.
                int iTopMargin = e.MarginBounds.Top;

                // Whether more pages have to printed or not.
                bool bMorePagesToPrint = false;
                // Each column's printed width is worked out only on the first page and then reused
                // from arrColumnWidths on later pages.
                int iTmpWidth = 0;

                // For the first page to print, set the cell width and header height.
                if (bFirstPage)
                {
                    foreach (DataGridViewColumn gridCol in LogbookDataGridView.Columns)
                    {
                        // Calculate width of column based upon the specific width in the datagridview * (usable page width or printable page width) / (Total width of columns to be printed).
                        iTmpWidth = (int)(System.Math.Floor((double)((double)gridCol.Width /
                                       (double)iTotalWidth * (double)iTotalWidth *
                                       ((double)e.MarginBounds.Width / (double)iTotalWidth))));

                        // Calculate the required height of the column header based upon the column header text.
                        iHeaderHeight = (int)(e.Graphics.MeasureString(gridCol.HeaderText,
                                        gridCol.InheritedStyle.Font, iTmpWidth).Height) + 11;

                        // Save width and height of headers.
                        arrColumnLefts.Add(iLeftMargin);
                        // The left positions and widths are stored in column order; iCount indexes
                        // them the same way when drawing.
                        arrColumnWidths.Add(iTmpWidth);
                        iLeftMargin += iTmpWidth;
                    }
                }

                // Loop till all the grid rows are added to the printing.
                while (iRow <= LogbookDataGridView.Rows.Count - 1)
                {
                    // Rows are printed in grid order, so any sorting done on screen is printed as
                    // well.
                    DataGridViewRow gridrw = LogbookDataGridView.Rows[iRow];

                    // Set the cell height to the row height + 5.
                    iCellHeight = gridrw.Height + 5;
                    // iCount indexes the stored column positions and is reset for the header and
                    // again for the cells.
                    int iCount = 0;

                    // Check the row height with current top margin to calculate if a new page is required or not.
                    if (iTopMargin + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        // bNewPage makes the next call draw the header and column headings before
                        // the carried-over row.
                        bNewPage = true;
                        bFirstPage = false;

                        // Print a new page when true.
                        bMorePagesToPrint = true;
                        // iRow is not incremented, so the same row is printed first on the next
                        // page.
                        break;
                    }
                    else
                    {
                        // The header is drawn at the top of every page, not only on the first one.
                        if (bNewPage)
                        {
                            // Start a new page.
                            e.Graphics.DrawString(strPrintHeader, new Font(LogbookDataGridView.Font, FontStyle.Bold), Brushes.Black,
                                                    e.MarginBounds.Left, (e.MarginBounds.Top -
                                                    e.Graphics.MeasureString(strPrintHeader, new Font(LogbookDataGridView.Font,
                                                    FontStyle.Bold), e.MarginBounds.Width).Height - 13));

                            // Print the current date time.
                            String strDate = System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToShortTimeString();

                            // The date is right-aligned by moving it left by its measured width,
                            // on the same line as the title, 13 px above the margin.
                            e.Graphics.DrawString(strDate, new Font(LogbookDataGridView.Font, FontStyle.Bold), Brushes.Black,
                                                    e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(strDate,
                                                    new Font(LogbookDataGridView.Font, FontStyle.Bold), e.MarginBounds.Width).Width),
                                                    e.MarginBounds.Top - e.Graphics.MeasureString(strPrintHeader, new Font(new Font(LogbookDataGridView.Font,
                                                    FontStyle.Bold), FontStyle.Bold), e.MarginBounds.Width).Height - 13);

                            // Draw the col. headings for the new page.
                            iTopMargin = e.MarginBounds.Top;

                            // The column headings are drawn as gray boxes with a black border,
                            // using the widths stored on the first page.
                            foreach (DataGridViewColumn gridCol in LogbookDataGridView.Columns)
                            {
                                e.Graphics.FillRectangle(new SolidBrush(Color.LightGray),
                                    new Rectangle((int)arrColumnLefts[iCount], iTopMargin,
                                    (int)arrColumnWidths[iCount], iHeaderHeight));

                                e.Graphics.DrawRectangle(Pens.Black,
                                    new Rectangle((int)arrColumnLefts[iCount], iTopMargin,
                                    (int)arrColumnWidths[iCount], iHeaderHeight));

                                e.Graphics.DrawString(gridCol.HeaderText, gridCol.InheritedStyle.Font,
                                    new SolidBrush(gridCol.InheritedStyle.ForeColor),
                                    new RectangleF((int)arrColumnLefts[iCount], iTopMargin,
                                    (int)arrColumnWidths[iCount], iHeaderHeight), strFormat);

                                iCount++;
                            }
                            // Cleared so that the headings are drawn once per page only.
                            bNewPage = false;
                            // The rows start below the headings.
                            iTopMargin += iHeaderHeight;
                        }

                        // Resets the column index so that the cells use the same positions as the
                        // headings.
                        iCount = 0;

                        // Draw the cells start at +top margin.
                        foreach (DataGridViewCell Cel in gridrw.Cells)
                        {
                            // An empty cell still gets its border, so the table grid stays
                            // complete.
                            if (Cel.Value != null)
                            {
                                e.Graphics.DrawString(Cel.Value.ToString(), Cel.InheritedStyle.Font,
                                            new SolidBrush(Cel.InheritedStyle.ForeColor),
                                            new RectangleF((int)arrColumnLefts[iCount], (float)iTopMargin,
                                            (int)arrColumnWidths[iCount], (float)iCellHeight), strFormat);
                            }

                            // Create the cell borders surronding the cell.
                            e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount],
                                    iTopMargin, (int)arrColumnWidths[iCount], iCellHeight));

                            iCount++;
                        }

                        // Moves on to the next row only after the current row has been fully
                        // drawn.
                        iRow++;

                        // Increment the top margin.
                        iTopMargin += iCellHeight;
                    }
                }

                // The rows run out without a page break, so HasMorePages is false and the print
                // job ends.
                if (bMorePagesToPrint)
                    e.HasMorePages = true;
                else
                    e.HasMorePages = false;
            }
            catch (Exception exc)
            {
                // An error is shown and this page stops. HasMorePages keeps its default value, so
                // no further page is requested.
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
