/*
 * These are event handlers for the logbook form. One starts the automated logbook update through
 * ChooseThreads. Others relaunch the program through RunElevated, fill the initial-setup text
 * boxes with fixed sample values, and mirror the two cost check boxes onto items 2 and 3 of the
 * settings list. The business and private filter handlers share LogbookDataGridView and one of
 * four comma-separated string arrays, which they pick by the text of lblLogbookDisplayType.
 * Checking a filter removes the last grid row and drops rows whose kilometre cell reads "0.0". It
 * then renumbers the row headers and appends a recomputed totals row through
 * DisplayTotalLogbookResults. Unchecking a filter clears the grid and rebuilds it from the chosen
 * array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZenleNix
{
    public partial class fclsFormMibeNixLogbook : Form
    {
        #region AUTOMATED LOGBOOK DATA METHODS

        /// <summary>
        /// Starts the automated update only when the grid already holds rows. An empty grid ends
        /// with a message and the button caption set back to "Update Logbook". The actual work is
        /// chosen by passing ThreadProcessParameters.DownloadPCTimeAndUpdateButtonClick, cast to a
        /// byte, to ChooseThreads.
        /// </summary>
        private void btnAuotmatedUpdate_Click(object sender, EventArgs e)
        {
            // Both captions are set before the row check runs, so "Updating..." is shown even when
            // the grid turns out to be empty; the else branch changes it back.
            btnRestoreDefaults.Text = "Restore Default Data";
            btnAuotmatedUpdate.Text = "Updating...";
            try
            {
                // Rows.Count here includes any totals row, so a grid holding only a totals row
                // still counts as having data.
                if (LogbookDataGridView.Rows.Count != 0)
                {
                    //STEP1: Disable form buttons
                    DisableMibeNixFormControls();
                    // On this path the handler itself neither re-enables the controls nor clears
                    // the wait cursor; both stay set after it returns.
                    this.UseWaitCursor = true;
                    toolStripLabelDeviceStatusDescription.Text = "UPDATING LOGBOOK. ";
                    ChooseThreads((byte)ThreadProcessParameters.DownloadPCTimeAndUpdateButtonClick);
                }
                else
                {
                    // The message box is modal, so the controls are re-enabled and the caption
                    // reset only after the user dismisses it.
                    MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    EnableMibeNixFormControls();
                    btnAuotmatedUpdate.Text = "Update Logbook";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown to the user and swallowed. The
                // caption set at the top is not reset here.
                MessageBox.Show(ex.Message, "Automated Logbook Update Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }        

        #endregion


        #region RUN APPLICATION ELEVATED
        //This will force the program to have elevated Administrator access level !
        private void btnElevate_Click(object sender, EventArgs e)
        {            
            // Close() does not end this handler, so the RunElevated call below still runs with the
            // full path of the running executable.
            Close();
            RunElevated(System.Windows.Forms.Application.ExecutablePath);   //This command "force elevation of access rights" on this application.            
        }

        private void btnRunAppElevated_Click(object sender, EventArgs e)
        {
            // Unlike btnElevate_Click, this passes a bare file name and does not close the form,
            // so the current instance keeps running alongside whatever RunElevated starts.
            RunElevated("ZenleNix.exe");
        }
        #endregion

        private void btnWriteInitialSetupData_Click(object sender, EventArgs e)
        {
            // Only the five text boxes are written here; nothing is saved or validated, and any
            // text already in them is overwritten.
            txtbInitialSetupRegNr.Text = "ABC 123 XY";
            txtbInitialSetupOdoReading.Text = "164000";
            txtbInitialSetupDate.Text = "2011/11/25";            
            txtbInitialSetupMakeType.Text = "Toyota Tazz 1300. Year Model: 2002.";
            txtbInitialSetupValue.Text = "36000";
        }

        /// <summary>
        /// Unchecks both filter buttons; their handlers rebuild the full logbook.
        /// </summary>
        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            // Each assignment raises CheckedChanged only when it changes the value, so a filter
            // that is already unchecked triggers no rebuild.
            rbBusinessOnly.Checked = false;
            rbPrivateOnly.Checked = false;
        }

        /// <summary>
        /// The fuel/oil and repairs/maintenance check boxes clear and restore their cost columns
        /// through items 2 and 3 of the settings list.
        /// </summary>
        private void cbFO_CheckedChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex first raises the list's SelectedIndexChanged before the
            // ItemCheck raised by SetItemChecked on the next line. Item 2 must exist, or both
            // calls throw ArgumentOutOfRangeException.
            checkedListBoxSettings.SelectedIndex = 2;
            checkedListBoxSettings.SetItemChecked(2, cbFO.Checked);
        }

        private void cbRM_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as cbFO_CheckedChanged, applied to item 3 and driven by cbRM's state.
            checkedListBoxSettings.SelectedIndex = 3;
            checkedListBoxSettings.SetItemChecked(3, cbRM.Checked);
        }

        /// <summary>
        /// Runs on both check and uncheck. Checked means filter to business travel and append fresh
        /// totals. Unchecked means rebuild the whole grid from the source array that matches
        /// lblLogbookDisplayType. An empty grid takes neither path.
        /// </summary>
        private void rbBusinessOnly_CheckedChanged(object sender, EventArgs e)
        {
            // The count is taken before any rows are removed; rc - 1 is therefore the last row,
            // which is taken to be the totals row.
            int rc = LogbookDataGridView.Rows.Count;            
            string business = "";
            // Row header numbers restart at 1 on every call. The filtered view and the rebuilt
            // view are both numbered from 1.
            int sequence = 1;
            double sumDistanceKM = 0;
            double sumPrivateKms = 0;
            double sumBusinessKms = 0;
            double sumFuelOilCosts = 0;
            double sumRepairsMaintenanceCosts = 0;

            // These nine strings become the totals row in column order 0 to 8: "TOTAL", two
            // blanks, the three kilometre sums, a blank, and the two cost sums.
            string strSequence = "TOTAL";
            string strNA = "";
            string strEmptyField = "";
            string strSumDistanceKM = "";
            string strSumPrivateKms = "";
            string strSumBusinessKms = "";
            string strEmpty1 = "";
            string strSumFuelOilCosts = "";
            string strSumRepairsMaintenanceCosts = "";
            // The restore button's caption is reset on every call, whichever branch runs next.
            btnRestoreDefaults.Text = "Restore Default Data";
            try
            {
                // When rc is 0, the else branch at the end shows a message only if the filter was
                // just checked.
                if (rc != 0)
                {
                    // Checked state is read after the change, so true means the user has just
                    // turned the business filter on.
                    if (rbBusinessOnly.Checked == true)
                    {
                        this.UseWaitCursor = true;
                        toolStripLabelDeviceStatusDescription.Text = "DISPLAYING BUSINESS TRAVEL DETAILS ONLY. PLEASE WAIT.";
                        rbBusinessOnly.ForeColor = System.Drawing.Color.Red;                        
                        // The progress bar is set to 0 here and to 100 when the filter finishes;
                        // there are no steps in between.
                        toolStripProgressBarStatus.Value = 0;
                        
                        //Remove last row - which contains the TOTAL...row
                        LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[rc - 1]);

                        //Remove all rows that contain field == ZERO (that are blank or lnull)
                        for (int n = 0; n < LogbookDataGridView.Rows.Count; n++)
                        {
                            // The business filter reads column 5, which is also summed below as
                            // the business kilometres. Value.ToString() throws if the cell holds null, and
                            // the catch below rethrows it.
                            business = LogbookDataGridView.Rows[n].Cells[5].Value.ToString();

                            // Only the exact text "0.0" counts as zero, so "0" or "0.00" keeps the
                            // row. After a removal, n is stepped back so that the row which moved
                            // into slot n is tested too. For column-5 values
                            // "12.0","0.0","0.0","5.5": n=0 is kept, n=1 is removed and retested,
                            // the second "0.0" is removed, then "5.5" at n=1 is kept.
                            if (business == "0.0")
                            {
                                LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[n]);
                                n--;
                            }
                        }

                        // The loop sums every remaining row and writes its header number. Column 3
                        // is added into sumDistanceKM, 4 into sumPrivateKms, 5 into
                        // sumBusinessKms, 7 into sumFuelOilCosts and 8 into
                        // sumRepairsMaintenanceCosts.
                        for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                        {                            
                            // When only one row is left, an empty cost cell counts as zero as
                            // below. The row also gets header "1" without
                            // sequence being advanced, which is harmless because no further rows
                            // follow.
                            if (LogbookDataGridView.Rows.Count == 1)
                            {
                                sumDistanceKM += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                sumPrivateKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                sumBusinessKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                sumFuelOilCosts += LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "" ? 0 : System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                sumRepairsMaintenanceCosts += LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "" ? 0 : System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                            }
                            else
                            {
                                sumDistanceKM += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                sumPrivateKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                sumBusinessKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                // An empty cost cell counts as zero here, so rows with no
                                // costs still add their distance. Converting ""
                                // directly would throw a FormatException.
                                if (LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "")
                                {
                                    sumFuelOilCosts += 0;
                                }
                                else
                                {
                                    sumFuelOilCosts += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                }
                                if (LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "")
                                {
                                    sumRepairsMaintenanceCosts += 0;
                                }
                                else
                                {
                                    sumRepairsMaintenanceCosts += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);                                
                                }
                                // Headers follow the surviving row order. Three rows left after
                                // filtering are numbered "1", "2", "3".
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }
                        }

                        // Totals keep one decimal with thousands grouping, using the current
                        // culture's separators; for example 12345.67 becomes "12,345.7" under an
                        // English culture. The cost totals below use two decimals.
                        strSumDistanceKM = sumDistanceKM.ToString("#,0.0");
                        strSumPrivateKms = sumPrivateKms.ToString("#,0.0");
                        strSumBusinessKms = sumBusinessKms.ToString("#,0.0");
                        // A zero cost sum is shown as a blank cell instead of "0.00", matching
                        // rows that have no costs.
                        if (sumFuelOilCosts == 0)
                        {
                            // The comparison is exact on the double sum, so costs that cancel out,
                            // such as 10 and -10, also give a blank cell.
                            strSumFuelOilCosts = "";
                        }
                        else
                        {
                            // Two decimals with grouping; 1234.5 becomes "1,234.50" under an
                            // English culture.
                            strSumFuelOilCosts = sumFuelOilCosts.ToString("#,0.00");
                        }

                        if (sumRepairsMaintenanceCosts == 0)
                        {
                            strSumRepairsMaintenanceCosts = "";
                        }
                        else
                        {
                            strSumRepairsMaintenanceCosts = sumRepairsMaintenanceCosts.ToString("#,0.00");
                        }                        

                        // The order must match the grid's column order, since each string fills
                        // the cell at the same index.
                        String[] logbookResultsTotal = { strSequence, strNA, strEmptyField, strSumDistanceKM, strSumPrivateKms, strSumBusinessKms, strEmpty1, strSumFuelOilCosts, strSumRepairsMaintenanceCosts };
                        // After this call the last grid row is the one styled as totals below. The
                        // filter relies on that row being last the next time it is checked.
                        this.DisplayTotalLogbookResults(logbookResultsTotal); //THIS METHOD WAS ADDED AFTER CALCN OF TOTALS DISPLAYED.

                        // RowCount - 1 is the index of the row styled as totals.
                        int idx = LogbookDataGridView.RowCount;
                        idx = idx - 1;
                        // A fresh style object gives the totals row a bold copy of the grid font
                        // plus its own colours, and changes no other row.
                        DataGridViewCellStyle style = new DataGridViewCellStyle();
                        style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                        style.BackColor = Color.LightSteelBlue;
                        style.ForeColor = Color.Black;
                        LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                        toolStripLabelDeviceStatusDescription.Text = "BUSINESS TRAVEL DETAILS DISPLAYED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                        this.UseWaitCursor = false;
                        // The coordinates tab page is hidden while a filtered view is shown.
                        tabPageStartEndCoordinatesGoogleMaps.Hide();
                    }
                    else
                    {
                        // Only one of the four label texts can match, so at most one of the
                        // separate if blocks below rebuilds the grid. Any other label text leaves
                        // the grid as it is, though the caption has already been reset.
                        if (lblLogbookDisplayType.Text == "Contains downloaded data")  //IF statement in "rbBusinessOnly_CheckedChanged"
                        {
                            this.UseWaitCursor = true;
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbBusinessOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            // Clearing first removes the filtered rows and their totals row, so
                            // the rebuild starts from an empty grid.
                            LogbookDataGridView.Rows.Clear();                            
                            for (int i = 0; i < strarrayDownloadDataType.Length; i++)
                            {
                                var strarr = new string[LogbookDataGridView.Columns.Count];
                                // Split breaks the line at every comma. A line "a,b,c" gives three
                                // cells, so a field that itself contains a comma would shift every
                                // later cell one column to the right.
                                strarr = strarrayDownloadDataType[i].Split(',');
                                // The string array is passed as the params object[] of Rows.Add,
                                // and each field fills one cell in column-index order.
                                LogbookDataGridView.Rows.Add(strarr);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0;  LogbookDataGridView.Columns[1].DisplayIndex = 1;  LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3;  LogbookDataGridView.Columns[4].DisplayIndex = 4;  LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6;  LogbookDataGridView.Columns[7].DisplayIndex = 7;  LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                // Each rebuilt row is numbered from 1 upward in array order, the
                                // last row included.
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            // The last array entry becomes the bold totals-styled row. The array
                            // must hold at least one line, since Rows[idx] is read after the loop.
                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                            this.UseWaitCursor = false;
                        }

                        // The same rebuild as the downloaded-data block, fed from
                        // strarrayRestoredDataType instead.
                        if (lblLogbookDisplayType.Text == "Contains restored data")
                        {
                            this.UseWaitCursor = true;
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbBusinessOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            LogbookDataGridView.Rows.Clear();

                            for (int i = 0; i < strarrayRestoredDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayRestoredDataType[i].Split(',');
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                            this.UseWaitCursor = false;
                        }

                        // The label text compared here contains doubled single quotes around
                        // Profile, and it must match lblLogbookDisplayType character for
                        // character.
                        if (lblLogbookDisplayType.Text == "Contains ''Profile'' data")
                        {
                            this.UseWaitCursor = true;
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbBusinessOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            LogbookDataGridView.Rows.Clear();

                            // Rows come from strarrayProfileDataType; in every other way this
                            // block matches the one above.
                            for (int i = 0; i < strarrayProfileDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayProfileDataType[i].Split(',');
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                            this.UseWaitCursor = false;
                        }

                        if (lblLogbookDisplayType.Text == "Contains automated data")
                        {
                            this.UseWaitCursor = true;
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbBusinessOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            LogbookDataGridView.Rows.Clear();

                            // Rows come from strarrayAutomatedDataType; the grid is rebuilt and
                            // styled exactly as in the other three blocks.
                            for (int i = 0; i < strarrayAutomatedDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayAutomatedDataType[i].Split(',');
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                            this.UseWaitCursor = false;
                        }
                    }
                }
                else
                {
                    // Setting Checked to false re-enters this handler with an empty grid and the
                    // filter unchecked. That nested call shows no message and only clears the wait
                    // cursor.
                    if (rbBusinessOnly.Checked == true)
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        rbBusinessOnly.Checked = false;
                    }
                    // Reached on both the checked and unchecked empty-grid paths.
                    this.UseWaitCursor = false;
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged with its original stack trace, so failures
                // such as a null cell or an unparsable number reach whatever raised the event.
                throw;
            }
        }

        /// <summary>
        /// Mirrors rbBusinessOnly_CheckedChanged but filters on column 4, the private kilometres.
        /// It leaves the wait cursor and the coordinates tab page unchanged.
        /// </summary>
        private void rbPrivateOnly_CheckedChanged(object sender, EventArgs e)
        {
            int rc = LogbookDataGridView.Rows.Count;            
            string privateKms = "";
            int sequence = 1;
            double sumDistanceKM = 0;
            double sumPrivateKms = 0;
            double sumBusinessKms = 0;
            double sumFuelOilCosts = 0;
            double sumRepairsMaintenanceCosts = 0;
            string strSequence = "TOTAL";
            string strNA = "";
            string strEmptyField = "";
            string strSumDistanceKM = "";
            string strSumPrivateKms = "";
            string strSumBusinessKms = "";
            string strEmpty1 = "";
            
            string strSumFuelOilCosts = "";
            string strSumRepairsMaintenanceCosts = "";
            btnRestoreDefaults.Text = "Restore Default Data";
            try
            {
                if (rc != 0)
                {
                    // True means the private filter has just been turned on; false leads to the
                    // rebuild from the source array chosen by lblLogbookDisplayType.
                    if (rbPrivateOnly.Checked == true)
                    {
                        toolStripLabelDeviceStatusDescription.Text = "DISPLAYING PRIVATE TRAVEL DETAILS ONLY. PLEASE WAIT.";                        
                        rbPrivateOnly.ForeColor = System.Drawing.Color.Red;
                        toolStripProgressBarStatus.Value = 0;
                        
                        //Remove last row - which contains the TOTAL...row
                        LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[rc - 1]);

                        //Remove all rows that contain field == ZERO (that are blank or lnull)
                        for (int n = 0; n < LogbookDataGridView.Rows.Count; n++)
                        {
                            // Column 4 is both the filter key here and the value added into
                            // sumPrivateKms below.
                            privateKms = LogbookDataGridView.Rows[n].Cells[4].Value.ToString();

                            // Only the exact text "0.0" drops a row. The step back of n makes sure
                            // the row that moved into slot n is tested as well.
                            if (privateKms == "0.0")
                            {
                                LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[n]);
                                n--;
                            }
                        }

                        // The sums and header numbers are worked out exactly as in the business
                        // filter, over the rows that survived the private-kilometre test.
                        for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                        {
                            // The same single-row path as the business filter: an empty cost
                            // cell counts as zero.
                            if (LogbookDataGridView.Rows.Count == 1)
                            {          
                                sumDistanceKM += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                sumPrivateKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                sumBusinessKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                sumFuelOilCosts += LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "" ? 0 : System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                sumRepairsMaintenanceCosts += LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "" ? 0 : System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                            }
                            else
                            {
                                sumDistanceKM += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                sumPrivateKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                sumBusinessKms += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                if (LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "")
                                {
                                    sumFuelOilCosts += 0;
                                }
                                else
                                {
                                    sumFuelOilCosts += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                }
                                if (LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "")
                                {
                                    sumRepairsMaintenanceCosts += 0;
                                }
                                else
                                {
                                    sumRepairsMaintenanceCosts += System.Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                }
                                // Header numbers run from 1 over the surviving rows; sequence ends
                                // one past the last number given.
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }
                        }

                        // One decimal with grouping, in the current culture's separators, the same
                        // as the business totals.
                        strSumDistanceKM = sumDistanceKM.ToString("#,0.0");
                        strSumPrivateKms = sumPrivateKms.ToString("#,0.0");
                        strSumBusinessKms = sumBusinessKms.ToString("#,0.0");
                        if (sumFuelOilCosts == 0)
                        {
                            strSumFuelOilCosts = "";
                        }
                        else
                        {
                            strSumFuelOilCosts = sumFuelOilCosts.ToString("#,0.00");
                        }

                        if (sumRepairsMaintenanceCosts == 0)
                        {
                            strSumRepairsMaintenanceCosts = "";
                        }
                        else
                        {
                            strSumRepairsMaintenanceCosts = sumRepairsMaintenanceCosts.ToString("#,0.00");
                        }                        

                        String[] logbookResultsTotal = { strSequence, strNA, strEmptyField, strSumDistanceKM, strSumPrivateKms, strSumBusinessKms, strEmpty1, strSumFuelOilCosts, strSumRepairsMaintenanceCosts };
                        // The nine strings fill columns 0 to 8 of the totals row, with "TOTAL" in
                        // column 0.
                        this.DisplayTotalLogbookResults(logbookResultsTotal); //THIS METHOD WAS ADDED AFTER CALCN OF TOTALS DISPLAYED.

                        // The row at RowCount - 1 after the totals call gets the bold, light-blue
                        // totals style.
                        int idx = LogbookDataGridView.RowCount;
                        idx = idx - 1;
                        DataGridViewCellStyle style = new DataGridViewCellStyle();
                        style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                        style.BackColor = Color.LightSteelBlue;
                        style.ForeColor = Color.Black;
                        LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                        // The status label reports completion and the progress bar jumps straight
                        // to full.
                        toolStripLabelDeviceStatusDescription.Text = "PRIVATE TRAVEL DETAILS DISPLAYED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        // Restores the full grid when the private filter is turned off; only the
                        // block whose label text matches runs.
                        if (lblLogbookDisplayType.Text == "Contains downloaded data")  //IF statement in "rbPrivateOnly_CheckedChanged"
                        {
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbPrivateOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            // Clearing drops the filtered rows and their totals row before the
                            // source lines are added back.
                            LogbookDataGridView.Rows.Clear();

                            for (int i = 0; i < strarrayDownloadDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayDownloadDataType[i].Split(',');
                                // Each comma-separated line becomes one row, with its fields
                                // filling the cells in column order.
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            // The last line of strarrayDownloadDataType becomes the styled totals
                            // row, so that array must not be empty.
                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                        }


                        // The same rebuild, fed from strarrayRestoredDataType.
                        if (lblLogbookDisplayType.Text == "Contains restored data")
                        {
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbPrivateOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            LogbookDataGridView.Rows.Clear();

                            for (int i = 0; i < strarrayRestoredDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayRestoredDataType[i].Split(',');
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                        }


                        // The same rebuild, fed from strarrayProfileDataType; the label text must
                        // match exactly, doubled quotes included.
                        if (lblLogbookDisplayType.Text == "Contains ''Profile'' data")
                        {
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                            
                            rbPrivateOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            LogbookDataGridView.Rows.Clear();

                            for (int i = 0; i < strarrayProfileDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayProfileDataType[i].Split(',');
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                        }

                        // The same rebuild, fed from strarrayAutomatedDataType.
                        if (lblLogbookDisplayType.Text == "Contains automated data")
                        {
                            toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";                           
                            rbPrivateOnly.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                            toolStripProgressBarStatus.Value = 0;
                            LogbookDataGridView.Rows.Clear();
                            for (int i = 0; i < strarrayAutomatedDataType.Length; i++)
                            {
                                var strReadfromFile = new string[LogbookDataGridView.Columns.Count];
                                strReadfromFile = strarrayAutomatedDataType[i].Split(',');
                                LogbookDataGridView.Rows.Add(strReadfromFile);

                                //Display Logbook Datagridview columns in their correct order.
                                LogbookDataGridView.Columns[0].DisplayIndex = 0; LogbookDataGridView.Columns[1].DisplayIndex = 1; LogbookDataGridView.Columns[2].DisplayIndex = 2;
                                LogbookDataGridView.Columns[3].DisplayIndex = 3; LogbookDataGridView.Columns[4].DisplayIndex = 4; LogbookDataGridView.Columns[5].DisplayIndex = 5;
                                LogbookDataGridView.Columns[6].DisplayIndex = 6; LogbookDataGridView.Columns[7].DisplayIndex = 7; LogbookDataGridView.Columns[8].DisplayIndex = 8;
                                LogbookDataGridView.Rows[i].HeaderCell.Value = sequence.ToString();
                                sequence++;
                            }

                            int idx = LogbookDataGridView.RowCount;
                            idx = idx - 1;
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                            style.BackColor = Color.LightSteelBlue;
                            style.ForeColor = Color.Black;
                            LogbookDataGridView.Rows[idx].DefaultCellStyle = style;

                            toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                            toolStripProgressBarStatus.Maximum = 100;
                            toolStripProgressBarStatus.Value = 100;
                        }
                    }
                }
                else
                {                    
                    // Unchecking the button re-enters this handler with the filter off and an
                    // empty grid, so it neither shows a message nor changes the grid.
                    if (rbPrivateOnly.Checked == true)
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        rbPrivateOnly.Checked = false;
                    }
                }
            }
            catch (Exception)
            {
                // As in the business handler, the exception is rethrown unchanged to the code that
                // raised the event.
                throw;
            }
        }

    }
}
