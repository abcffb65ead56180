/*
 * Handles the logbook form's settings list, profile-file loading, tab switching, manual address
 * assignment and form closing by reading and rewriting the shared grids LogbookDataGridView,
 * LogbookDefaultDataGridView, CoordinateDataGridView and CoordinateAssignerDataGridView. Checking
 * a settings item does one of two things: it filters the working grid down to business or private
 * trips and rebuilds its totals, or it clears a cost column. Unchecking an item either rebuilds
 * the working grid from the unfiltered default grid or copies one cost column back from it. The
 * text of lblLogbookDisplayType acts as shared state naming where the grid's data came from;
 * loading a profile file sets it, and the Google Maps tab reads it to decide whether maps can be
 * shown. The filter, restore and profile-load paths number row headers from 1, style the grid's
 * last row bold on light steel blue when a row exists, and report progress through the status
 * label and progress bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Xml.Linq;



namespace ZenleNix
{
    public partial class fclsFormMibeNixLogbook : Form
    {
        /// <summary>
        /// ItemCheck is raised before the item's state changes, so e.NewValue holds the state being
        /// applied. The action is picked by the list's SelectedIndex (0 business, 1 private, 2
        /// fuel/oil, 3 repairs/maintenance) rather than by e.Index, so it follows the highlighted
        /// item. Checking filters or clears; unchecking rebuilds or copies back from
        /// LogbookDefaultDataGridView.
        /// </summary>
        private void checkedListBoxSettings_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Captured before any removal; the filter branches use it to find and drop the grid's
            // last row, so that row is neither tested by the filter nor added into the sums.
            int iLogbookRowCount = LogbookDataGridView.Rows.Count;
            string strBPrivate = "";
            string strBWork = "";
            // Row header numbering starts at 1 for every rebuild done in this handler.
            int iRowSeq = 1;

            // Running sums over the kept rows. They start at zero on each event, so totals from an
            // earlier filter never carry over.
            double dTotalDistance = 0, dTotalPrivateKms = 0, dTotalBusinessKms = 0,
                dTotalFuelOilCosts = 0, dTotalReapairsMaintCosts = 0;

            string strTotalDescription = "TOTAL";
            // The opening, closing and travel-details columns stay empty in the totals array; only
            // the distance, km and cost columns receive sums.
            string strTotalOpeningKms = "";
            string strTotalClosingKms = "";
            string strTotalDistance = "";
            string strTotalPrivateKms = "";
            string strTotalBusinessKms = "";
            string strTotalBusinessTravelDetails = "";
            string strTotalFuelOilCosts = "";
            string strTotalReapairsMaintCosts = "";

            // Business group
            if (e.NewValue.ToString() == "Checked")
            {
                if (checkedListBoxSettings.SelectedIndex == 0)
                {
                    // The check must come first, because the next step removes the last row
                    // unconditionally and would fail on an empty grid.
                    if (iLogbookRowCount != 0)
                    {
                        toolStripLabelDeviceStatusDescription.Text = "DISPLAYING BUSINESS TRAVEL DETAILS ONLY. PLEASE WAIT.";
                        toolStripProgressBarStatus.Value = 0;

                        // Drops the last row so that the filter loop and the sums see only trip
                        // rows.
                        LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[iLogbookRowCount - 1]);
                        // A row is removed only when column 5's text is exactly "0.0", so a
                        // business value shown as "0" or "0.00" stays. Decrementing i after a
                        // removal re-tests the row that shifted into position i; without it, the
                        // row after each removed one would be skipped.
                        for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                        {
                            strBWork = LogbookDataGridView.Rows[i].Cells[5].Value.ToString();
                            if (strBWork == "0.0")
                            {
                                LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[i]);
                                i--;
                            }
                        }

                        for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                        {
                            // Both branches add the same sums. When a single trip remains, it is
                            // numbered 1 without advancing iRowSeq; otherwise each row takes the
                            // next number, so three kept rows read 1, 2, 3.
                            if (LogbookDataGridView.Rows.Count == 1)
                            {
                                dTotalDistance += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                dTotalPrivateKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                dTotalBusinessKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                dTotalFuelOilCosts += LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                dTotalReapairsMaintCosts += LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                LogbookDataGridView.Rows[i].HeaderCell.Value = iRowSeq.ToString();
                            }
                            else
                            {
                                dTotalDistance += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                dTotalPrivateKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                dTotalBusinessKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                dTotalFuelOilCosts += LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                dTotalReapairsMaintCosts += LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                LogbookDataGridView.Rows[i].HeaderCell.Value = iRowSeq.ToString();
                                iRowSeq++;
                            }
                        }

                        // Kilometre totals get one decimal and cost totals two, with group
                        // separators: 1234.56 km becomes "1,234.6" and costs of 1234.5 become
                        // "1,234.50". The separator characters follow the current culture.
                        strTotalDistance = dTotalDistance.ToString("#,0.0");
                        strTotalPrivateKms = dTotalPrivateKms.ToString("#,0.0");
                        strTotalBusinessKms = dTotalBusinessKms.ToString("#,0.0");
                        strTotalFuelOilCosts = dTotalFuelOilCosts.ToString("#,0.00");
                        strTotalReapairsMaintCosts = dTotalReapairsMaintCosts.ToString("#,0.00");

                        // The array order matches grid columns 0 to 8: description, opening,
                        // closing, distance, private, business, details, fuel/oil,
                        // repairs/maintenance.
                        string[] strTemp = new string[9]{strTotalDescription, strTotalOpeningKms, 
                        strTotalClosingKms, strTotalDistance, strTotalPrivateKms,
                        strTotalBusinessKms,strTotalBusinessTravelDetails,strTotalFuelOilCosts,
                        strTotalReapairsMaintCosts};
                        DisplayTotalLogbookResults(strTemp);
                        // Whatever row is last in the grid after DisplayTotalLogbookResults runs
                        // gets the bold black-on-light-steel-blue style.
                        int iRowCount = LogbookDataGridView.RowCount;
                        iRowCount--;
                        DataGridViewCellStyle MyRowStyle = new DataGridViewCellStyle();
                        MyRowStyle.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                        MyRowStyle.BackColor = Color.LightSteelBlue;
                        MyRowStyle.ForeColor = Color.Black;
                        LogbookDataGridView.Rows[iRowCount].DefaultCellStyle = MyRowStyle;
                        toolStripLabelDeviceStatusDescription.Text = "BUSINESS TRAVEL DETAILS DISPLAYED";
                        // Maximum is set before Value, so assigning 100 stays within the bar's
                        // range; a Value above Maximum would throw ArgumentOutOfRangeException.
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // Private group
                if (checkedListBoxSettings.SelectedIndex == 1)
                {
                    toolStripLabelDeviceStatusDescription.Text = "DISPLAYING PRIVATE TRAVEL DETAILS ONLY. PLEASE WAIT.";
                    toolStripProgressBarStatus.Value = 0;
                    if (iLogbookRowCount != 0)
                    {
                        LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[iLogbookRowCount - 1]);
                        // Removes rows whose private-km text is exactly "0.0". The i-- after each
                        // removal keeps the index on the row that moved up into the freed
                        // position.
                        for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                        {
                            strBPrivate = LogbookDataGridView.Rows[i].Cells[4].Value.ToString();
                            if (strBPrivate == "0.0")
                            {
                                LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[i]);
                                i--;
                            }
                        }

                        for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                        {
                            // As in the business branch, a lone remaining row is numbered 1 and
                            // every other case numbers the rows consecutively.
                            if (LogbookDataGridView.Rows.Count == 1)
                            {
                                dTotalDistance += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                dTotalPrivateKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                dTotalBusinessKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                dTotalFuelOilCosts += LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                dTotalReapairsMaintCosts += LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                
                                LogbookDataGridView.Rows[i].HeaderCell.Value = iRowSeq.ToString();
                            }
                            else
                            {
                                dTotalDistance += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[3].Value);
                                dTotalPrivateKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[4].Value);
                                dTotalBusinessKms += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[5].Value);
                                dTotalFuelOilCosts += LogbookDataGridView.Rows[i].Cells[7].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[7].Value);
                                dTotalReapairsMaintCosts += LogbookDataGridView.Rows[i].Cells[8].Value.ToString() == "" ? 0 : Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[8].Value);
                                
                                LogbookDataGridView.Rows[i].HeaderCell.Value = iRowSeq.ToString();
                                iRowSeq++;
                            }
                        }

                        // Uses the same formats as the business totals: one decimal for km and two
                        // for costs.
                        strTotalDistance = dTotalDistance.ToString("#,0.0");
                        strTotalPrivateKms = dTotalPrivateKms.ToString("#,0.0");
                        strTotalBusinessKms = dTotalBusinessKms.ToString("#,0.0");
                        strTotalFuelOilCosts = dTotalFuelOilCosts.ToString("#,0.00");
                        strTotalReapairsMaintCosts = dTotalReapairsMaintCosts.ToString("#,0.00");

                        string[] strTemp = new string[9]{strTotalDescription, strTotalOpeningKms, 
                        strTotalClosingKms, strTotalDistance, strTotalPrivateKms,
                        strTotalBusinessKms,strTotalBusinessTravelDetails,strTotalFuelOilCosts,
                        strTotalReapairsMaintCosts};

                        DisplayTotalLogbookResults(strTemp);
                        int iRowCount = LogbookDataGridView.RowCount;
                        iRowCount--;
                        DataGridViewCellStyle MyRowStyle = new DataGridViewCellStyle();
                        MyRowStyle.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                        MyRowStyle.BackColor = Color.LightSteelBlue;
                        MyRowStyle.ForeColor = Color.Black;
                        LogbookDataGridView.Rows[iRowCount].DefaultCellStyle = MyRowStyle;
                        toolStripLabelDeviceStatusDescription.Text = "PRIVATE TRAVEL DETAILS DISPLAYED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // Clear fuel/oil costs
                if (checkedListBoxSettings.SelectedIndex == 2)
                {
                    toolStripProgressBarStatus.Value = 0;
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        ClearActualFuelOilColumns();
                        toolStripLabelDeviceStatusDescription.Text = "ACTUAL FUEL AND OIL COSTS CLEARED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // Clear repairs/maintenance costs
                if (checkedListBoxSettings.SelectedIndex == 3)
                {
                    toolStripProgressBarStatus.Value = 0;
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        ClearActualRepairsMaintenanceColumns();
                        toolStripLabelDeviceStatusDescription.Text = "ACTUAL REPAIRS AND MAINTENANCE COSTS CLEARED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }

            // Unchecking undoes the matching check action. Indices 0 and 1 rebuild the whole grid,
            // while 2 and 3 copy a single cost column back.
            if (e.NewValue.ToString() == "Unchecked")
            {
                // Business group
                if (checkedListBoxSettings.SelectedIndex == 0)
                {
                    toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";
                    toolStripProgressBarStatus.Value = 0;
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        // One buffer is reused for every row. Rows.Add copies its values into new
                        // cells, so later overwrites of the buffer do not change rows already
                        // added.
                        string[] rowVal = new string[LogbookDataGridView.Columns.Count];
                        // Removes the filtered rows and any totals row before the rebuild.
                        LogbookDataGridView.Rows.Clear();
                        // Copies every row of LogbookDefaultDataGridView except its last, in order
                        // and as text. For example, a default grid with three rows yields two
                        // restored rows.
                        for (int z = 0; z < LogbookDefaultDataGridView.Rows.Count - 1; z++)
                        {
                            rowVal[0] = LogbookDefaultDataGridView.Rows[z].Cells[0].Value.ToString();
                            rowVal[1] = LogbookDefaultDataGridView.Rows[z].Cells[1].Value.ToString();
                            rowVal[2] = LogbookDefaultDataGridView.Rows[z].Cells[2].Value.ToString();
                            rowVal[3] = LogbookDefaultDataGridView.Rows[z].Cells[3].Value.ToString();
                            rowVal[4] = LogbookDefaultDataGridView.Rows[z].Cells[4].Value.ToString();
                            rowVal[5] = LogbookDefaultDataGridView.Rows[z].Cells[5].Value.ToString();
                            rowVal[6] = LogbookDefaultDataGridView.Rows[z].Cells[6].Value.ToString();
                            rowVal[7] = LogbookDefaultDataGridView.Rows[z].Cells[7].Value.ToString();
                            rowVal[8] = LogbookDefaultDataGridView.Rows[z].Cells[8].Value.ToString();
                            LogbookDataGridView.Rows.Add(rowVal);
                            // Column display order is reset to 0 through 8 on each pass, which
                            // undoes any column reordering in the working grid.
                            LogbookDataGridView.Columns[0].DisplayIndex = 0;
                            LogbookDataGridView.Columns[1].DisplayIndex = 1;
                            LogbookDataGridView.Columns[2].DisplayIndex = 2;
                            LogbookDataGridView.Columns[3].DisplayIndex = 3;
                            LogbookDataGridView.Columns[4].DisplayIndex = 4;
                            LogbookDataGridView.Columns[5].DisplayIndex = 5;
                            LogbookDataGridView.Columns[6].DisplayIndex = 6;
                            LogbookDataGridView.Columns[7].DisplayIndex = 7;
                            LogbookDataGridView.Columns[8].DisplayIndex = 8;

                            // Headers are renumbered from 1, because the earlier numbers were
                            // removed along with the rows by Clear.
                            LogbookDataGridView.Rows[z].HeaderCell.Value = iRowSeq.ToString();
                            iRowSeq++;
                        }
                        // The last restored row gets the same bold highlight that the filter
                        // branches give to their last row.
                        int iRowCount = LogbookDataGridView.RowCount;
                        iRowCount--;
                        DataGridViewCellStyle MyRowStyle = new DataGridViewCellStyle();
                        MyRowStyle.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                        MyRowStyle.BackColor = Color.LightSteelBlue;
                        MyRowStyle.ForeColor = Color.Black;
                        LogbookDataGridView.Rows[iRowCount].DefaultCellStyle = MyRowStyle;
                        toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // Private group
                if (checkedListBoxSettings.SelectedIndex == 1)
                {
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        toolStripLabelDeviceStatusDescription.Text = "RESTORING DEFAULT DETAILS. PLEASE WAIT.";
                        toolStripProgressBarStatus.Value = 0;
                        string[] rowVal = new string[LogbookDataGridView.Columns.Count];
                        LogbookDataGridView.Rows.Clear();
                        for (int z = 0; z < LogbookDefaultDataGridView.Rows.Count - 1; z++)
                        {
                            rowVal[0] = LogbookDefaultDataGridView.Rows[z].Cells[0].Value.ToString();
                            rowVal[1] = LogbookDefaultDataGridView.Rows[z].Cells[1].Value.ToString();
                            rowVal[2] = LogbookDefaultDataGridView.Rows[z].Cells[2].Value.ToString();
                            rowVal[3] = LogbookDefaultDataGridView.Rows[z].Cells[3].Value.ToString();
                            rowVal[4] = LogbookDefaultDataGridView.Rows[z].Cells[4].Value.ToString();
                            rowVal[5] = LogbookDefaultDataGridView.Rows[z].Cells[5].Value.ToString();
                            rowVal[6] = LogbookDefaultDataGridView.Rows[z].Cells[6].Value.ToString();
                            rowVal[7] = LogbookDefaultDataGridView.Rows[z].Cells[7].Value.ToString();
                            rowVal[8] = LogbookDefaultDataGridView.Rows[z].Cells[8].Value.ToString();
                            LogbookDataGridView.Rows.Add(rowVal);
                            LogbookDataGridView.Columns[0].DisplayIndex = 0;
                            LogbookDataGridView.Columns[1].DisplayIndex = 1;
                            LogbookDataGridView.Columns[2].DisplayIndex = 2;
                            LogbookDataGridView.Columns[3].DisplayIndex = 3;
                            LogbookDataGridView.Columns[4].DisplayIndex = 4;
                            LogbookDataGridView.Columns[5].DisplayIndex = 5;
                            LogbookDataGridView.Columns[6].DisplayIndex = 6;
                            LogbookDataGridView.Columns[7].DisplayIndex = 7;
                            LogbookDataGridView.Columns[8].DisplayIndex = 8;

                            LogbookDataGridView.Rows[z].HeaderCell.Value = iRowSeq.ToString();
                            iRowSeq++;
                        }
                        int iRowCount = LogbookDataGridView.RowCount;
                        iRowCount--;
                        DataGridViewCellStyle MyRowStyle = new DataGridViewCellStyle();
                        MyRowStyle.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                        MyRowStyle.BackColor = Color.LightSteelBlue;
                        MyRowStyle.ForeColor = Color.Black;
                        LogbookDataGridView.Rows[iRowCount].DefaultCellStyle = MyRowStyle;
                        toolStripLabelDeviceStatusDescription.Text = "DEFAULT DETAILS RESTORED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // Actual fuel/oil costs
                if (checkedListBoxSettings.SelectedIndex == 2)
                {
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        toolStripLabelDeviceStatusDescription.Text = "RESTORING ACTUAL FUEL AND OIL COSTS. PLEASE WAIT";
                        toolStripProgressBarStatus.Value = 0;
                        RestoreActualCostsColumn(7);
                        toolStripLabelDeviceStatusDescription.Text = "ACTUAL FUEL AND OIL COSTS RESTORED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                // Actual repairs/maintenance costs
                if (checkedListBoxSettings.SelectedIndex == 3)
                {
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        toolStripLabelDeviceStatusDescription.Text = "RESTORING ACTUAL REPAIRS AND MAINTENANCE COSTS. PLEASE WAIT";
                        toolStripProgressBarStatus.Value = 0;
                        RestoreActualCostsColumn(8);
                        toolStripLabelDeviceStatusDescription.Text = "ACTUAL REPAIRS AND MAINTENANCE COSTS RESTORED";
                        toolStripProgressBarStatus.Maximum = 100;
                        toolStripProgressBarStatus.Value = 100;
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }

        /// <summary>
        /// Puts one cost column (7 or 8) back: each shown trip row gets the cost of the unfiltered
        /// copy's row of the same trip (same date and opening km), so the grids need not line up
        /// while a filter is on, and the TOTAL row, the last shown row, gets the sum of the shown
        /// rows' costs.
        /// </summary>
        private void RestoreActualCostsColumn(int iCostColumn)
        {
            // Accumulates over the shown trip rows only.
            double dTotalCosts = 0;
            // Stops before the last shown row, because that row receives the sum instead of a
            // looked-up value.
            for (int i = 0; i < LogbookDataGridView.Rows.Count - 1; i++)
            {
                // Scans the default grid, except its last row, once for every shown row. When
                // several default rows share the same date and opening km, the last one scanned
                // wins.
                for (int z = 0; z < LogbookDefaultDataGridView.Rows.Count - 1; z++)
                {
                    if (LogbookDefaultDataGridView.Rows[z].Cells[0].Value.ToString() == LogbookDataGridView.Rows[i].Cells[0].Value.ToString() &&
                        LogbookDefaultDataGridView.Rows[z].Cells[1].Value.ToString() == LogbookDataGridView.Rows[i].Cells[1].Value.ToString())
                    {
                        LogbookDataGridView.Rows[i].Cells[iCostColumn].Value = LogbookDefaultDataGridView.Rows[z].Cells[iCostColumn].Value.ToString();
                    }
                }
                // A shown row with no match keeps its current value and is still counted. For
                // example, shown costs of 10.5 and 20 sum to 30.5, written as "30.50".
                dTotalCosts += Convert.ToDouble(LogbookDataGridView.Rows[i].Cells[iCostColumn].Value);
            }
            LogbookDataGridView.Rows[LogbookDataGridView.Rows.Count - 1].Cells[iCostColumn].Value = dTotalCosts.ToString("#,0.00");
        }

        /// <summary>
        /// toolStripComboBoxDifferentRegNr_SelectedIndexChanged event 
        /// Event to open and display a logbook file of the selected registration number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripComboBoxDifferentRegNr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo text is matched as a substring of the full paths of subdirectories under
            // strDevicePathDirectories[3].
            string strComboBox = toolStripComboBoxDifferentRegNr.Text;
            string strFileName = null;
            string strGetFilePath = null;
            string[] strRecord = null;
            string strRecord1 = "";
            int iRowCount = 0;
            int iNr = 1;
            string[] strSubDirs = Directory.GetDirectories(strDevicePathDirectories[3]);

            btnRestoreDefaults.Text = "Restore Default Data";
            // When several paths contain the text, the last one listed wins. When none does,
            // strGetFilePath stays null and is assigned as the dialog's initial folder anyway.
            for (int i = 0; i < strSubDirs.Length; i++)
            {
                if (strSubDirs[i].Contains(strComboBox))
                {
                    strGetFilePath = strSubDirs[i];
                }
            }

            // The grids are cleared before the dialog opens, so cancelling still leaves them
            // empty.
            ClearDataGridViews();
            openFileDialog1.InitialDirectory = strGetFilePath;
            openFileDialog1.Title = "Open a File to Restore";
            openFileDialog1.Filter = "Comma Seperated Files|*.csv";
            openFileDialog1.FilterIndex = 1;
            DialogResult dialogResult = openFileDialog1.ShowDialog();
            // Any result other than Cancel, such as OK, proceeds to load the chosen file.
            if (dialogResult != DialogResult.Cancel)
            {
                strFileName = openFileDialog1.FileName;
                StreamReader read = new StreamReader(strFileName);
                // ReadLine returns null at end of file. The inner check stops that null from being
                // split, and the loop condition then ends the loop.
                while (strRecord1 != null)
                {
                    strRecord1 = read.ReadLine();
                    if (strRecord1 != null)
                    {
                        // Fields are split at every comma. A line whose first field is the header
                        // text "Date (dd-mm-yyyy)" is skipped wherever it appears; every other
                        // line goes to PopulateRestoredDataInDataGridView, blank lines included as
                        // a single empty field.
                        strRecord = strRecord1.Split(new Char[] { Convert.ToChar(",") });
                        if (strRecord[0] != "Date (dd-mm-yyyy)")
                        {
                            PopulateRestoredDataInDataGridView(strRecord);
                        }
                    }
                }
                read.Close();
                // iRowCount and iNr advance together with i, so n loaded rows are numbered 1 to n.
                for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
                {
                    LogbookDataGridView.Rows[iRowCount].HeaderCell.Value = iNr.ToString();
                    iRowCount++;
                    iNr++;
                }

                // m is the index of the last row, or -1 when the file produced no rows; in that
                // case the empty-file message replaces the styling.
                int m = LogbookDataGridView.RowCount;
                m--;
                if (m >= 0)
                {
                    DataGridViewCellStyle MyRowStyle = new DataGridViewCellStyle();
                    MyRowStyle.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                    MyRowStyle.BackColor = Color.LightSteelBlue;
                    MyRowStyle.ForeColor = Color.Black;
                    LogbookDataGridView.Rows[m].DefaultCellStyle = MyRowStyle;
                    toolStripLabelDeviceStatusDescription.Text = "TRAVEL LOGBOOK FILE RESTORED SUCCESSFULLY";
                    toolStripProgressBarStatus.Maximum = 100;
                    toolStripProgressBarStatus.Value = 100;
                }
                else
                {
                    toolStripLabelDeviceStatusDescription.Text = "THE FILE IS EMPTY";
                    // The file name is shown between two apostrophes on each side.
                    MessageBox.Show("Restore file " + "\u0027\u0027" + strFileName + "\u0027\u0027" + " contains no logbook data to restore. The file is empty.", "Information Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // The display type is set and saved, and the filter controls are enabled, even
                // when the file was empty. The maps tab later matches this exact label text to
                // refuse maps for profile data.
                lblLogbookDisplayType.Text = "Contains ''Profile'' data";
                SaveLogbookDataType();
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
        }
        /// <summary>
        /// Closes the serial port as the form closes. A failure is shown to the user, but e.Cancel
        /// is left unset, so the form still closes.
        /// </summary>
        private void fclsFormMibeNixLogbook_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                serialPortMibeNix.Close();
            }
            catch (Exception ex)
            {
                toolStripLabelDeviceStatusDescription.Text = ex.Message;
                MessageBox.Show(toolStripLabelDeviceStatusDescription.Text +
                    " Device connection error. The application will now close.",
                    "Connection Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void serialPortMibeNix_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
        {
        }
        /// <summary>
        /// When a network connection is flagged, this shows the start and end locations of the
        /// current logbook row on the maps tab. When maps cannot be shown, it sends the user back
        /// to tabPage1.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The wait cursor is shown for the whole handler and is reset at the end, after the
            // catch.
            this.UseWaitCursor = true;
            try
            {
                string strSelectedTab = tabControl1.SelectedTab.Text.ToString();
                // The logbook grid's current row index selects a row of
                // CoordinateAssignerDataGridView, so the two grids must keep their rows in the
                // same order. With no current row this line throws NullReferenceException, which
                // is swallowed below.
                int iRowCount = LogbookDataGridView.CurrentRow.Index;  
                // Column 3 of the coordinate grid holds the trip's start and end coordinates
                // together with their names.
                int iColCount = 3; 
                int iIndex = iRowCount;
                string strFoundCoord = null;
                string[] strFoundCoordSplit = null;
                string[] strStartFoundCoordSplit = null;
                string[] strEndFoundCoordSplit = null;
                string strCoordValue = null;
                string strCoordName = null;
                // With a connection, the maps controls are enabled on every tab change, not only
                // when the maps tab is chosen.
                if (bNetworkConnection == true)
                {
                    toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION AVAILABLE";
                    gbGoogleMapsStartLocation.Enabled = true;
                    gbGoogleMapsEndLocation.Enabled = true;
                    webBrowserGoogleMapsStartLocation.Visible = true;
                    webBrowserGoogleMapsEndLocation.Visible = true;
                    // Here the maps tab is recognised by its caption, but in the offline branch by
                    // index 2, so renaming the tab and moving it affect the two paths differently.
                    if (strSelectedTab == "Google Maps Travel Details")
                    {
                        // Maps are drawn only when neither filter radio button is checked. The
                        // non-short-circuit & evaluates every operand, which changes nothing for
                        // these plain boolean reads.
                        if (lblLogbookDisplayType.Text == "Contains automated data" & !rbBusinessOnly.Checked &
                            !rbPrivateOnly.Checked)
                        {
                            // The value is expected as two halves joined by '&', each half written
                            // as coordinate;name. For "P;A&Q;B", the start search gets "P" and "A"
                            // and the end search gets "Q" and "B". A value lacking '&' or ';'
                            // makes the indexing throw IndexOutOfRangeException.
                            strFoundCoord = CoordinateAssignerDataGridView.Rows[iIndex].Cells[iColCount].Value.ToString();
                            strFoundCoordSplit = strFoundCoord.Split(new Char[] { '&' });
                            strStartFoundCoordSplit = strFoundCoordSplit[0].Split(new Char[] { ';' });
                            strEndFoundCoordSplit = strFoundCoordSplit[1].Split(new Char[] { ';' });
                            toolStripLabelDeviceStatusDescription.Text = "START LOCATION COORDINATE ADDRESS SEARCH";
                            strCoordValue = strStartFoundCoordSplit[0];
                            strCoordName = strStartFoundCoordSplit[1];
                            // The start location is searched before the end location, and the
                            // status text is updated before each search.
                            SearchStartCoordinateGoogleMaps(strCoordValue, strCoordName);
                            toolStripLabelDeviceStatusDescription.Text = "END LOCATION COORDINATE ADDRESS SEARCH";
                            strCoordValue = strEndFoundCoordSplit[0];
                            strCoordName = strEndFoundCoordSplit[1];
                            SearchEndCoordinateGoogleMaps(strCoordValue, strCoordName);
                        }
                        if (lblLogbookDisplayType.Text == "Contains automated data" & rbBusinessOnly.Checked &
                            !rbPrivateOnly.Checked)
                        {
                            // Assigning SelectedTab raises SelectedIndexChanged again, so this
                            // handler re-enters for tabPage1 before the assignment returns.
                            MessageBox.Show("The ''Google Maps'' control is unavailable. The ''Show Business Logs Only'' control is checked. Press the ''Restore Default Data'' button to activate the ''Google Maps'' control.", "Information Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            tabControl1.SelectedTab = tabPage1;
                        }
                        if (lblLogbookDisplayType.Text == "Contains automated data" & !rbBusinessOnly.Checked &
                            rbPrivateOnly.Checked)
                        {
                            MessageBox.Show("The ''Google Maps'' control is unavailable. The ''Show Private Logs Only'' control is checked. Press the ''Restore Default Data'' button to activate the ''Google Maps'' control.", "Information Message",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            tabControl1.SelectedTab = tabPage1;
                        }

                        // Downloaded data is handled exactly like automated data: it is mapped
                        // when unfiltered and refused when a filter radio button is checked.
                        if (lblLogbookDisplayType.Text == "Contains downloaded data" & !rbBusinessOnly.Checked &
                            !rbPrivateOnly.Checked)
                        {
                            strFoundCoord = CoordinateAssignerDataGridView.Rows[iIndex].Cells[iColCount].Value.ToString();
                            strFoundCoordSplit = strFoundCoord.Split(new Char[] { '&' });
                            strStartFoundCoordSplit = strFoundCoordSplit[0].Split(new Char[] { ';' });
                            strEndFoundCoordSplit = strFoundCoordSplit[1].Split(new Char[] { ';' });
                            toolStripLabelDeviceStatusDescription.Text = "START LOCATION COORDINATE ADDRESS SEARCH";
                            strCoordValue = strStartFoundCoordSplit[0];
                            strCoordName = strStartFoundCoordSplit[1];
                            SearchStartCoordinateGoogleMaps(strCoordValue, strCoordName);
                            toolStripLabelDeviceStatusDescription.Text = "END LOCATION COORDINATE ADDRESS SEARCH";
                            strCoordValue = strEndFoundCoordSplit[0];
                            strCoordName = strEndFoundCoordSplit[1];
                            SearchEndCoordinateGoogleMaps(strCoordValue, strCoordName);
                        }
                        if (lblLogbookDisplayType.Text == "Contains downloaded data" & rbBusinessOnly.Checked &
                            !rbPrivateOnly.Checked)
                        {
                            MessageBox.Show("The ''Google Maps'' control is unavailable. The ''Show Business Logs Only'' control is checked. Press the ''Restore Default Data'' button to activate the ''Google Maps'' control.", "Information Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            tabControl1.SelectedTab = tabPage1;
                        }
                        if (lblLogbookDisplayType.Text == "Contains downloaded data" & !rbBusinessOnly.Checked &
                            rbPrivateOnly.Checked)
                        {
                            MessageBox.Show("The ''Google Maps'' control is unavailable. The ''Show Private Logs Only'' control is checked. Press the ''Restore Default Data'' button to activate the ''Google Maps'' control.", "Information Message",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            tabControl1.SelectedTab = tabPage1;
                        }

                        // Restored files and profile files have no coordinate source for the maps,
                        // so both are refused and the user is returned to the first tab.
                        if (lblLogbookDisplayType.Text == "Contains restored data")
                        {
                            MessageBox.Show("The ''Google Maps'' control is unavailable. The seleceted location coordinates are unavailable for the ''File\\Restore...'' file.", "Information Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            tabControl1.SelectedTab = tabPage1;
                        }

                        if (lblLogbookDisplayType.Text == "Contains ''Profile'' data")
                        {
                            MessageBox.Show("The ''Google Maps'' control is unavailable. The seleceted location coordinates are unavailable for the ''File\\Select Profile\\Different Registration'' file.", "Information Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            tabControl1.SelectedTab = tabPage1;
                        }
                    }
                }
                else
                {
                    // Without a connection, the maps controls are disabled and hidden only when
                    // the tab at index 2 is selected.
                    if (tabControl1.SelectedIndex == 2)
                    {
                        toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION UNAVAILABLE";
                        gbGoogleMapsStartLocation.Enabled = false;
                        gbGoogleMapsEndLocation.Enabled = false;
                        webBrowserGoogleMapsStartLocation.Visible = false;
                        webBrowserGoogleMapsEndLocation.Visible = false;
                        MessageBox.Show("Internet network connection disconnected. The ''Google Maps'' control is unavailable without an internet connection.", "Information Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        tabControl1.SelectedTab = tabPage1;
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            this.UseWaitCursor = false;
        }


        /// <summary>
        /// btnAssignAddress_Click event
        /// Button event to assign a name/address to a coordinate manually
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAssignAddress_Click(object sender, EventArgs e)
        {
            // index walks the rows of CoordinateDataGridView and is never reset between
            // coordinates, so each search resumes where the previous one stopped.
            int index = 0;
            int iRowSeq = 1;
            string[] strCount = null;
            // Name and coordinate are read before the textbox is cleared, so the later replacement
            // still uses the entered name.
            string strName = tbLocationNameAddress.Text;
            string strCoord = comboBoxSelectCoordinate.Text;
            string[] strIn = new string[2] { strName, strCoord };


            int iRowCount = CoordinateAssignerDataGridView.Rows.Count;

            try
            {
                // A name and a coordinate are both required; otherwise only the message is shown.
                if (comboBoxSelectCoordinate.Text == "" || tbLocationNameAddress.Text == "")
                {
                    MessageBox.Show("Select a coordinate and enter a name and address first.", "Information Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (LogbookDataGridView.Rows.Count != 0)
                    {
                        tbLocationNameAddress.Text = "";
                        // The helper's result is read as a count in element 0, followed by that
                        // many values at positions 1 to n, each of which is compared with column 0
                        // of CoordinateDataGridView.
                        strCount = AssignNameAddressToCoordinatesManually(strIn);
                        // For a result of {"2","c1","c2"}, the first pass looks for c1 starting at
                        // row 0. If c1 is found at row 3, index stays 3 and the second pass looks
                        // for c2 from row 3 on, so c2 is found only if it sits at row 3 or later.
                        for (int z = 0; z < Convert.ToInt16(strCount[0]); z++)
                        {
                            for (int i = 0; i < CoordinateDataGridView.Rows.Count - 1; i++)
                            {
                                if (strCount[iRowSeq].Equals(CoordinateDataGridView.Rows[index].Cells[0].Value.ToString()))
                                {
                                    // The matched cell is replaced by the name, and the combo item
                                    // at the same position is swapped for the name. This relies on
                                    // the combo's items lining up one-to-one with the grid's rows.
                                    CoordinateDataGridView.Rows[index].Cells[0].Value = strName.ToString();
                                    comboBoxSelectCoordinate.Items.RemoveAt(index);
                                    comboBoxSelectCoordinate.Items.Insert(index, strName);
                                    break;
                                }
                                else
                                {
                                    index++;
                                }
                            }
                            iRowSeq++;
                        }
                        // The logbook is updated once, after all replacements have been made.
                        ManualLogbookUpdate();
                    }
                    else
                    {
                        MessageBox.Show("The logbook contains no downloaded data. Perform a logbook data download first.", "Information Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
