/*
 * Runs the form's background work with the device over the serial port, and applies the results to
 * the form. ChooseThreads starts each job on its own background thread. Every exchange goes
 * through SendToDevice, which writes a command into the shared byteReceiveBuffer and then polls it
 * for the reply. The three Verify…CRC methods check the three 135-byte sections of the 405-byte
 * ping reply. The handler methods then fill the grids, labels and status bar. The parts depend on
 * each other in order. The ping sets intAmountOfLogsTakenResult and the display strings. The
 * download and DLDataHandler use those values, and DLDataHandler fills the coordinate arrays that
 * ReverseGeoAddress later reads by row.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Configuration.Install;

namespace ZenleNix
{
	public partial class fclsFormMibeNixLogbook : System.Windows.Forms.Form
	{
        //PROCEDURE TO HANDLE LOGGED DATA RECEPTION.
        public void DLDataHandler(bool bNACKValue, byte[] byteReceiveBufferValue, string strReceiveBufferConcatenatedStringValue, string[] strCommandErrorCodeBuffer) 
        {            
            // The opening kms start from the odometer text read out of the ping's setup section.
            // At the end of every pass they are replaced by that row's closing kms, so row n + 1
            // opens exactly where row n closed.
            string strOpeningkmsValue = strDisplayOdoReading;
            string strVehicleValue = strDisplayVehicleValue;
            string strStartEndDescription = "Start & End";
            int intCommandErrorCodeCounter = 0;
            // The three coordinate counters each move forward by two per log: the start
            // coordinate, then the end coordinate. This keeps index 2 * row for the start and 2 *
            // row + 1 for the end in every format.
            int intRawCoordinateCounter = 0;
            int intReverseGeoCoordinateCounter = 0;
            int intGoogleMapsCoordinateCounter = 0;
            // The header index is zero-based and the shown number is one-based, so grid row 0 is
            // labelled "1".
            int intRowHeaderIndex = 0;
            int intRowHeaderNumber = 1;
            // The totals row reuses the nine-column layout of a data row. "TOTAL" goes in the date
            // column, and this empty text goes in the columns that have no sum.
            string strTotalNotation = "TOTAL";
            string strTotalUnusedField = "";

            //reset logbook totals.
            dblGTotalTotalkms = 0;
            // The totals are fields that grow with += for every row below. Zeroing them first
            // keeps a repeated download from adding onto the sums of the last one.
            dblGTotalPrivatekms = 0;
            dblGTotalBusinesskms = 0;
            dblGTotalFuelOilCost = 0;
            dblGTotalRepairsMaintenanceCost = 0;

            //get amount of logs and size the coordinate arrays.
            string strAmountOfLogs = intAmountOfLogsTakenResult.ToString();
            // The log count from the ping goes through Int16. A count above 32767 makes
            // Convert.ToInt16 throw OverflowException.
            int intAmountOfLogs = System.Convert.ToInt16(strAmountOfLogs);
            // Each array holds two slots per log, start and end, so 5 logs give 10 slots. These
            // fields are read later by ReverseGeoAddress at index 2 * row + end.
            strTotalRawCoordinates = new string[intAmountOfLogs * 2];
            strTotalReverseGeoCoordinates = new string[intAmountOfLogs * 2];
            strTotalGoogleMapsCoordinates = new string[intAmountOfLogs * 2];

            //clear old data in comboBox
            comboBoxSelectCoordinate.Items.Clear();
            //receive logged data from device.
            if (bNACKValue == true)
            {
                // bNACKValue is true on success: DownloadLoggedData passes true only when every
                // packet arrived without a NACK.
                toolStripLabelDeviceStatusDescription.Text = "WRITING DATA TO LOGBOOK";
                
                //cycle through every new amount of logs taken received from the device.
                for (int intcount = 0; intcount <= intAmountOfLogs - 1; intcount++)
                {                    
                    //extract data that makes up a single entry in the logbook grid.
                    String strDate  = strReceiveBufferConcatenatedStringValue.Substring(0,6);                    
                    // Every record is 60 characters: date 6, private kms 6, business kms 6, start
                    // coordinate 21, end coordinate 21 (6+6+6+21+21 = 60). This matches the 60
                    // bytes per log used in DownloadLoggedData and GetUnitInformationFromPing.
                    String strPrivateKMs = strReceiveBufferConcatenatedStringValue.Substring(6,6); 
                    String strBusinessKMs = strReceiveBufferConcatenatedStringValue.Substring(12,6);
                    String strStartCoordinate = strReceiveBufferConcatenatedStringValue.Substring(18,21); 
                    String strEndCoordinate = strReceiveBufferConcatenatedStringValue.Substring(39,21);                   
                    // Removing the record just read lets the next pass read again from position 0.
                    // The loop needs at least 60 * logs characters; with fewer, Substring throws
                    // ArgumentOutOfRangeException.
                    strReceiveBufferConcatenatedStringValue = strReceiveBufferConcatenatedStringValue.Remove(0, 60);
                    // Only the first two elements of the returned array are used, as the start and
                    // end coordinate text for this row.
                    string[] strStartEndCoordinateArray = ModifyCoordinatesFormat(strStartCoordinate, strEndCoordinate);                        
                    // This "start to end" text becomes column 6 of the logbook row. The removal
                    // loop below tests that column, and RGAddressHandler later overwrites it with
                    // addresses.
                    string strTravelDetails = strStartEndCoordinateArray[0] + " to " + strStartEndCoordinateArray[1];   

                    //write all coordinates to combobox                    
                    WriteAllCoordinatesToComboBox(strStartEndCoordinateArray);
                                        
                    //configure start date variable.
                    strDate = strDate.Insert(2, "-");                    
                    // The six date digits gain separators and a century. For "123456":
                    // Insert(2,"-") gives "12-3456", Insert(5,"-") gives "12-34-56", and
                    // Insert(6,"20") gives "12-34-2056".
                    strDate = strDate.Insert(5, "-");
                    strDate = strDate.Insert(6, "20");                    
                    
                    //convert and devide the logbook kms that was sent in tenths back to the actual value. use convert parser to convert to decimal.
                    string strConvertedPrivateKMs = DevidePrivateKMSByTen(strPrivateKMs);                       
                    string strConvertedBusinessKMs = DevideBusinessKMSByTen(strBusinessKMs);
                                                              
                    //read with decimal, since odometer value will contain integers.
                    double dblOpeningkmsValue = System.Convert.ToDouble(strOpeningkmsValue);
                    double dblPrivatekilometersValue = System.Convert.ToDouble(strConvertedPrivateKMs);
                    double dblBusinesskilometersValue = System.Convert.ToDouble(strConvertedBusinessKMs);

                    //calculate and convert the closing kms value.
                    double dblClosingkmsValue = CalculateClosingkms(dblOpeningkmsValue, dblPrivatekilometersValue, dblBusinesskilometersValue);                    
                    string strConvertedClosingkmsValue = System.Convert.ToString(dblClosingkmsValue);                   
                    
                    //calculate total kms.
                    double dblTotalkmsValue = CalculateTotalkms();                     
                    // CalculateTotalkms takes no arguments, so its result comes from state it
                    // reads itself. The "#,0.0" format gives one decimal with grouping, so 1234.56
                    // becomes "1,234.6".
                    string strConvertedTotalkmsValue = dblTotalkmsValue.ToString("#,0.0");
                    
                    //convert the closing kms value.
                    strConvertedClosingkmsValue = dblClosingkmsValue.ToString("#,0.0");

                    //parse the vehicle value to display as a double                     
                    double dblVehicleValue = System.Convert.ToDouble(strVehicleValue);                    
                    
                    //calculate fuel/oil cost.
                    double dblFuelOilCostValue = CalculateFuelOilCost(dblVehicleValue, dblTotalkmsValue);                    
                    string strConvertedFuelOilCostValue = System.Convert.ToString(dblFuelOilCostValue);                    
                    // Per-row costs use "#0.00", with no group separator (1234.5 becomes
                    // "1234.50"), while the totals further down use "#,0.00".
                    strConvertedFuelOilCostValue = dblFuelOilCostValue.ToString("#0.00");                    
                    
                    //calculate repairs/maintenance cost.
                    double dblRepairsMaintenanceCostValue = CalculateRepairsMaintenanceCost(dblVehicleValue, dblTotalkmsValue);                    
                    string strConvertedRepairsMaintenanceCostValue = System.Convert.ToString(dblRepairsMaintenanceCostValue);                   
                    strConvertedRepairsMaintenanceCostValue = dblRepairsMaintenanceCostValue.ToString("#0.00");
                                       
                    //write values to string array.
                    string[] strLogbookDataFormattedValues = { strDate, strOpeningkmsValue, strConvertedClosingkmsValue, strConvertedTotalkmsValue, strConvertedPrivateKMs, strConvertedBusinessKMs, strTravelDetails, strConvertedFuelOilCostValue, strConvertedRepairsMaintenanceCostValue };

                    //convert coordinates to reverse geo and google maps format.
                    string[] strarrayReverseGeoStartCoordinate = ReverseGeoStartCoordinateConvert(strStartEndCoordinateArray);
                    // Each reverse-geo coordinate is joined as "latitude;longitude". LookupAddress
                    // later turns the ';' into ',' for the request. Start and end are then joined
                    // with '&' for the coordinate grid.
                    string strReverseGeoStartCoordinate = strarrayReverseGeoStartCoordinate[0] + ";" + strarrayReverseGeoStartCoordinate[1];
                    string[] strarrayReverseGeoEndCoordinate = ReverseGeoEndCoordinateConvert(strStartEndCoordinateArray);
                    string strReverseGeoEndCoordinate = strarrayReverseGeoEndCoordinate[0] + ";" + strarrayReverseGeoEndCoordinate[1];
                    string strReverseGeoStartEndCoordinates = strReverseGeoStartCoordinate + "&" + strReverseGeoEndCoordinate;
                    // The Google Maps text prefixes the two parts with "S " and "E ". Remove(2, 1)
                    // then drops the first character of the latitude text: with a latitude text of
                    // -26.1 the result starts "S 26.1".
                    string strGoogleMapsStartCoordinate = "S " + strarrayReverseGeoStartCoordinate[0] + ";E " + strarrayReverseGeoStartCoordinate[1];
                    strGoogleMapsStartCoordinate = strGoogleMapsStartCoordinate.Remove(2, 1);
                    string strGoogleMapsEndCoordinate = "S " + strarrayReverseGeoEndCoordinate[0] + ";E " + strarrayReverseGeoEndCoordinate[1];
                    strGoogleMapsEndCoordinate = strGoogleMapsEndCoordinate.Remove(2, 1);
                    string strGoogleMapsStartEndCoordinates = strGoogleMapsStartCoordinate + "&" + strGoogleMapsEndCoordinate;

                    //store the coordinates in every format.
                    strTotalRawCoordinates[intRawCoordinateCounter] = strStartEndCoordinateArray[0];
                    intRawCoordinateCounter++;
                    strTotalRawCoordinates[intRawCoordinateCounter] = strStartEndCoordinateArray[1];
                    intRawCoordinateCounter++;
                    strTotalReverseGeoCoordinates[intReverseGeoCoordinateCounter] = strReverseGeoStartCoordinate;
                    intReverseGeoCoordinateCounter++;
                    strTotalReverseGeoCoordinates[intReverseGeoCoordinateCounter] = strReverseGeoEndCoordinate;
                    intReverseGeoCoordinateCounter++;
                    strTotalGoogleMapsCoordinates[intGoogleMapsCoordinateCounter] = strGoogleMapsStartCoordinate;
                    intGoogleMapsCoordinateCounter++;
                    strTotalGoogleMapsCoordinates[intGoogleMapsCoordinateCounter] = strGoogleMapsEndCoordinate;
                    intGoogleMapsCoordinateCounter++;

                    // This row fills the coordinate grid's columns: 0 travel details, 1
                    // description, 2 reverse-geo pair, 3 Google Maps pair. The copy loops below
                    // read columns 0, 2 and 3 back.
                    string[] strStartEndCoordinateValues = { strTravelDetails, strStartEndDescription, strReverseGeoStartEndCoordinates, strGoogleMapsStartEndCoordinates };

                    //write the entry to the logbook and coordinate grids.
                    PopulateLoggedDataInDataGridView(strLogbookDataFormattedValues);
                    // The default grid gets the same row as the logbook grid. The two stay aligned
                    // row for row, which the removal loop needs because it removes by the same
                    // index from both.
                    PopulateDefaultLoggedDataInDataGridView(strLogbookDataFormattedValues);
                    // One coordinate-grid row is added per log, the same as in the logbook grid.
                    PopulateStartEndCoordinatesInDataGridView(strStartEndCoordinateValues);

                    //buffer the start and end coordinates.
                    if (strStartCoordinate != null && strEndCoordinate != null)
                    {
                        // The raw 21-character coordinates are stored from the field
                        // intCoordinateCounter onward, start then end. A later loop copies this
                        // buffer into CoordinateDataGridView up to its first null entry.
                        strStartEndCoordinateBuffer[intCoordinateCounter] = strStartCoordinate;
                        intCoordinateCounter++;
                        strStartEndCoordinateBuffer[intCoordinateCounter] = strEndCoordinate;
                        intCoordinateCounter++;
                    }

                    //number the row header.
                    LogbookDataGridView.Rows[intRowHeaderIndex].HeaderCell.Value = intRowHeaderNumber.ToString();
                    intRowHeaderIndex++;
                    intRowHeaderNumber++;

                    //add the entry to the logbook totals.
                    double dblRowTotalkms = System.Convert.ToDouble(strLogbookDataFormattedValues[3]);
                    double dblRowPrivatekms = System.Convert.ToDouble(strLogbookDataFormattedValues[4]);
                    double dblRowBusinesskms = System.Convert.ToDouble(strLogbookDataFormattedValues[5]);
                    double dblRowFuelOilCost = System.Convert.ToDouble(strLogbookDataFormattedValues[7]);
                    double dblRowRepairsMaintenanceCost = System.Convert.ToDouble(strLogbookDataFormattedValues[8]);
                    // The sums cover every downloaded row and are finished before the removal loop
                    // below runs.
                    dblGTotalTotalkms += dblRowTotalkms;
                    dblGTotalPrivatekms += dblRowPrivatekms;
                    dblGTotalBusinesskms += dblRowBusinesskms;
                    dblGTotalFuelOilCost += dblRowFuelOilCost;
                    dblGTotalRepairsMaintenanceCost += dblRowRepairsMaintenanceCost;

                    //the closing kms become the opening kms of the next entry.
                    strOpeningkmsValue = strConvertedClosingkmsValue;
                }            
                
                //load strings back into correct format.
                for (int arraycount = 0; arraycount < CoordinateAssignerDataGridView.Rows.Count - 1; arraycount++)
                {
                    // Each loop stops one short of Rows.Count, leaving the grid's last row out.
                    // Each target array must have at least Rows.Count - 1 slots.
                    strarrayStartEndCoordinatesCorrectFormat[arraycount] = CoordinateAssignerDataGridView.Rows[arraycount].Cells[0].Value.ToString();                    
                }

                for (int arraycount = 0; arraycount < CoordinateAssignerDataGridView.Rows.Count - 1; arraycount++)
                {
                    strarrayStartEndCoordinateReverseGeoFormat[arraycount] = CoordinateAssignerDataGridView.Rows[arraycount].Cells[2].Value.ToString();
                }

                for (int arraycount = 0; arraycount < CoordinateAssignerDataGridView.Rows.Count - 1; arraycount++)
                {
                    strarrayStartEndCoordinateGoogleAddressFormat[arraycount] = CoordinateAssignerDataGridView.Rows[arraycount].Cells[3].Value.ToString();
                }

                //write any odd count start end coordinate buffer values to the coordinate dropdown.
                for (int intenum = 0; intenum < strStartEndCoordinateBuffer.Length; intenum++)
                {
                   // Copying stops at the first null, so only a run of filled entries starting at
                   // index 0 reaches the grid. Each coordinate becomes a row of its own.
                   if (strStartEndCoordinateBuffer[intenum] == null)
                    {
                        break;
                    }
                    CoordinateDataGridView.Rows.Add(strStartEndCoordinateBuffer[intenum]);    
                }
                
                //remove the rows whose travel details hold no coordinates from the logbookdatagridview
                //and from its unfiltered copy, which the download filled row for row.
                for (int deletecount = 0; deletecount < LogbookDataGridView.Rows.Count; deletecount++)
                {
                    // A row stays only if its travel details, column 6, contain an "S". Every
                    // other row is removed from both grids.
                    string strCoordinateResult = LogbookDataGridView.Rows[deletecount].Cells[6].Value.ToString();
                    if (!strCoordinateResult.Contains("S"))
                    {
                        // Both grids lose the row at the same index so they stay aligned. Stepping
                        // deletecount back re-checks the row that slid into this index: if rows 2
                        // and 3 both fail, removing 2 moves the old row 3 to 2, and 2 is tested
                        // again.
                        LogbookDataGridView.Rows.Remove(LogbookDataGridView.Rows[deletecount]);
                        LogbookDefaultDataGridView.Rows.RemoveAt(deletecount);
                        deletecount--;
                    }
                    
                }
                
                //write downloaded logbook data to labels populated in gbLoggedDataReceived display.                
                string strTotalkms = dblGTotalTotalkms.ToString("#,0.0");
                // Kms totals use one grouped decimal and costs use two, so 12345.678 becomes
                // "12,345.68".
                string strTotalPrivateKms = dblGTotalPrivatekms.ToString("#,0.0");                
                string strTotalBusinessKms = dblGTotalBusinesskms.ToString("#,0.0");                
                string strTotalFuelOilCost = dblGTotalFuelOilCost.ToString("#,0.00");                
                string strTotalRepairsMaintenanceCost = dblGTotalRepairsMaintenanceCost.ToString("#,0.00");

                //populate array with total logbook data.
                string[] strLogbookDataTotalStringArray = { strTotalNotation, strTotalUnusedField, strTotalUnusedField, strTotalkms, strTotalPrivateKms, strTotalBusinessKms, strTotalUnusedField, strTotalFuelOilCost, strTotalRepairsMaintenanceCost };
                                
                //write total logbook data to datagridview.                
                DisplayTotalLogbookResults(strLogbookDataTotalStringArray);
                // The same totals array goes to both grids, each through its own display method.
                DisplayDefaultTotalLogbookResults(strLogbookDataTotalStringArray);

                //get row count.
                int intLogbookDataGridViewEndCount = LogbookDataGridView.RowCount;

                //get last row in grid and print the total in bold and change the color.
                intLogbookDataGridViewEndCount--;

                // RowCount - 1 is the grid's last row, which this block styles bold on light steel
                // blue. With 4 data rows plus the total, RowCount is 5 and index 4 is styled.
                DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                dataGridViewCellStyle.Font = new Font(LogbookDataGridView.Font, FontStyle.Bold);
                dataGridViewCellStyle.BackColor = Color.LightSteelBlue;               
                dataGridViewCellStyle.ForeColor = Color.Black;
                LogbookDataGridView.Rows[intLogbookDataGridViewEndCount].DefaultCellStyle = dataGridViewCellStyle;
                
                //check if an error code has been displayed during serial communication and display result.

                while (strCommandErrorCodeBuffer != null)
                {
                    // The walk ends at the first null entry. DownloadLoggedData sizes this buffer
                    // as packets + 1, so its last slot stays null and stops the loop. A null
                    // buffer skips the loop altogether.
                    if (strCommandErrorCodeBuffer[intCommandErrorCodeCounter] == null)
                    {
                        break;
                    }

                    // Entries are the status texts from VerifyReqDataCRC. Those starting "Failed"
                    // raise a message.
                    if (strCommandErrorCodeBuffer[intCommandErrorCodeCounter].Substring(0,6) == "Failed")
                    {
                        // The shown code is the buffer index, which is the packet number counted
                        // from 0.
                        MessageBox.Show("ERROR CODE " + intCommandErrorCodeCounter + " OCCURED DURING SERIAL COMMUNICATION.","Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    intCommandErrorCodeCounter = intCommandErrorCodeCounter + 1;
                }

                //save the error code string to file.
                SaveCommandErrorCodeDescriptionsToFile(strCommandErrorCodeBuffer);

                //if network connection exists, save coordinate data to the reverseGeoAddr[] buffer
                //so autoupdate can occur with the newly downloaded rows. otherwise do not store into the buffer.
                if (bNetworkConnection == true)
                {
                    //clear reversegeo array
                    for (int clearcount = 0; clearcount < strarrayReverseGeoCoordinates.Length; clearcount++)
                    {
                        // Both branches refill the reverse-geo array the same way: clear every
                        // slot, then copy the combo box. The combo box was cleared at the start
                        // and filled during the loop by WriteAllCoordinatesToComboBox.
                        strarrayReverseGeoCoordinates[clearcount] = null;
                    }
                    //get combobox count = reverse geo rows count
                    intReverseGeoCoordinateCount = comboBoxSelectCoordinate.Items.Count;

                    //add items from combobox to reversegeo array.
                    for (int reversegeocount = 0; reversegeocount < intReverseGeoCoordinateCount; reversegeocount++)
                    {
                        // The count is then halved because each row contributes a start and an end
                        // item. 6 items give 3 rows, and integer division turns 7 into 3.
                        strarrayReverseGeoCoordinates[reversegeocount] = comboBoxSelectCoordinate.Items[reversegeocount].ToString();                        
                    }

                    //devide by 2, since 2 coordinates exist for each row
                    intReverseGeoCoordinateCount = intReverseGeoCoordinateCount / 2;

                    //update logbook, since the driver will be back online at the end of every trip.
                    EnableMibeNixFormControls();
                    // Online, automated updating is offered: the manual-update group is disabled
                    // and the control options are enabled.
                    toolStripLabelDeviceStatusDescription.Text = "DEVICE DOWNLOAD COMPLETE. AUTOMATED LOGBOOK UPDATING ENABLED";
                    btnDownloadData.Text = "Download MibeNix Data";
                    gbManualUpdate.Enabled = false;
                    gbControlOptions.Enabled = true;
                }
                else
                {
                    // Offline, the reverse-geo array is filled in the same way, so a later
                    // automated update can still use it.
                    for (int clearcount = 0; clearcount < strarrayReverseGeoCoordinates.Length; clearcount++)
                    {
                        strarrayReverseGeoCoordinates[clearcount] = null;
                    }
                    //get combobox count = reverse geo rows count
                    intReverseGeoCoordinateCount = comboBoxSelectCoordinate.Items.Count;

                    //add items from combobox to reversegeo array.
                    for (int reversegeocount = 0; reversegeocount < intReverseGeoCoordinateCount; reversegeocount++)
                    {
                        strarrayReverseGeoCoordinates[reversegeocount] = comboBoxSelectCoordinate.Items[reversegeocount].ToString();
                    }

                    //devide by 2, since 2 coordinates exist for each row
                    intReverseGeoCoordinateCount = intReverseGeoCoordinateCount / 2;

                    EnableMibeNixFormControls();
                    // The progress bar is set to its full 100 to show the finished download.
                    toolStripProgressBarStatus.Maximum = 100;
                    toolStripProgressBarStatus.Value = 100;
                    toolStripLabelDeviceStatusDescription.Text = "DEVICE DOWNLOAD COMPLETE. MANUAL LOGBOOK UPDATING ENABLED.";
                    btnDownloadData.Text = "Download MibeNix Data";

                    //disable privBus button, fuel and repair/maintenance buttons, because automatic logging is not being used here. user needs to choose method when using manual logging.
                    rbBusinessOnly.Enabled = false;
                    rbPrivateOnly.Enabled = false;
                    cbFO.Enabled = false;
                    cbRM.Enabled = false;
                    btnRestoreDefaults.Enabled = false;
                    gbManualUpdate.Enabled = true;
                    gbControlOptions.Enabled = false;

                }
                
                // The wait cursor is cleared here and at the end of the failure path below.
                this.UseWaitCursor = false;

                lblLogbookDisplayType.Text = "Contains downloaded data";

                SaveLogbookDataType();

            }
            else
            {
                // Failure path: the controls come back and the status names a CRC or NACK error.
                this.UseWaitCursor = false;
                EnableMibeNixFormControls();
                btnDownloadData.Text = "Download MibeNix Data";
                toolStripLabelDeviceStatusDescription.Text = "MibeNix LOGGED DATA REQUEST CRC / NACK ERROR.";
                // DownloadLoggedData passes a null string only when the NACK came before any
                // packet arrived. Only that case is reported as empty device memory.
                if (strReceiveBufferConcatenatedStringValue == null)
                {
                    toolStripLabelDeviceStatusDescription.Text = "MibeNix CONTAINS NO LOGGED DATA IN MEMORY.";
                    MessageBox.Show("MibeNix contains no logged data in memory. Device is formatted / no digital logging is performed yet.","Information Message",MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }

        //PROCEDURE TO HANDLE DEVICE FORMAT.
        public void FDeviceHandler(bool bFormatResult)
        {
            //check format state.
            if (bFormatResult == true)
            {
                // Only a successful format re-enables the controls. On failure the status text and
                // the cursor change.
                toolStripLabelDeviceStatusDescription.Text = "MibeNix FORMATTED. FULL MEMORY CAPACITY REGAINED.";
                EnableMibeNixFormControls();
                this.UseWaitCursor = false;
            }
            else
            {
                toolStripLabelDeviceStatusDescription.Text = "MibeNix FORMAT ERROR.";
                this.UseWaitCursor = false;
            }
        }

        //PROCEDURE TO HANDLE REBOOT.
        public void BDeviceHandler()
        {
            // The device reboots after a load; a new search refills the combo boxes, as after an
            // initial setup save, with its new version.
            toolStripComboBoxInitialSetupInformation.Items.Clear();
            // Both combo boxes are cleared before the new search starts so its results don't add
            // to the old entries.
            toolStripComboBoxDeviceInformation.Items.Clear();
            // ChooseThreads stores the new search thread in ConnectDeviceCOMPortThread, which
            // RestartSearchThread aborts if no device answers.
            ChooseThreads((byte)ThreadProcessParameters.ConnectDeviceCOMPort);
        }
       
        //PROCEDURE TO HANDLE ADDRESS AUTOMATED UPDATE.
        public void RGAddressHandler(string strLogbookDataGridRowResult, int intMonitorRows)
        {
            // A row index equal to Rows.Count makes the Rows indexer throw
            // ArgumentOutOfRangeException, which the handler below catches. The intRows + 1 that
            // ReverseGeoAddress sends with "Address Search Complete" is such an index: 4 grid rows
            // give intRows 3, rows 0 to 2 are updated, and then index 4 arrives.
            try
            {
                //write found address to logbook.
                LogbookDataGridView.Rows[intMonitorRows].Cells[6].Value = strLogbookDataGridRowResult;

                //enable group box.
                gbMibeNixLogbook.Enabled = true;

                // Count - 2 is the last row ReverseGeoAddress walks (rows 0 to Count - 2), so the
                // finishing steps also run when that row's address arrives. With Count 4 this is
                // row 2.
                if (intMonitorRows == LogbookDataGridView.Rows.Count - 2)
                {
                    EnableMibeNixFormControls();
                    toolStripLabelDeviceStatusDescription.Text = "LOGBOOK ADDRESS UPDATE COMPLETE.";
                    btnAuotmatedUpdate.Text = "Update Logbook";
                    this.UseWaitCursor = false;
                    toolStripLabelGeoProgress.Text = "";
                    lblLogbookDisplayType.Text = "Contains automated data";
                    SaveLogbookDataType();

                    //enable non network functionality.
                    rbBusinessOnly.Enabled = true;
                    rbPrivateOnly.Enabled = true;
                    cbFO.Enabled = true;
                    cbRM.Enabled = true;
                    btnRestoreDefaults.Enabled = true;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Only the completion marker is handled. An out-of-range index carrying other text
                // is ignored.
                if (strLogbookDataGridRowResult == "Address Search Complete")
                {
                    // The last row, which ReverseGeoAddress never addresses, has its
                    // travel-details cell emptied. The same finishing steps as above then run.
                    int intLogbookDataGridViewEndCount = LogbookDataGridView.Rows.Count;
                    LogbookDataGridView.Rows[intLogbookDataGridViewEndCount - 1].Cells[6].Value = "";
                    EnableMibeNixFormControls();
                    toolStripLabelDeviceStatusDescription.Text = "LOGBOOK ADDRESS UPDATE COMPLETE.";
                    btnAuotmatedUpdate.Text = "Update Logbook";
                    this.UseWaitCursor = false;
                    toolStripLabelGeoProgress.Text = "";
                    lblLogbookDisplayType.Text = "Contains automated data";
                    SaveLogbookDataType();

                    //enable non network functionality.
                    rbBusinessOnly.Enabled = true;
                    rbPrivateOnly.Enabled = true;
                    cbFO.Enabled = true;
                    cbRM.Enabled = true;
                    btnRestoreDefaults.Enabled = true;
                }
            }
        }


        //PROCEDURE TO HANDLE PROGRESS UDPATES.
        public void PDownloadHandler(int intCountPackets, decimal decPacketDownloadAmount)
        {
            // Maximum comes from the decimal packet total, and Value is the packet count reported
            // by DownloadLoggedData. That count runs from 1 up to the same total, so Value stays
            // within Maximum.
            this.UseWaitCursor = false;
            //update progress of download.
            toolStripProgressBarStatus.Maximum = System.Convert.ToInt16(decPacketDownloadAmount);
            // The status reads, for example, "PROCEDURE 2 OF 3" after the second of three packets.
            toolStripProgressBarStatus.Value = intCountPackets;
            toolStripLabelDeviceStatusDescription.Text = "DOWNLOADING DATA. PROCEDURE " + intCountPackets + " OF " + decPacketDownloadAmount + " EXECUTED. ";
            this.UseWaitCursor = true;
        }

        //PROCEDURE TO HANDLE NETWORK AVAILIBLILITY.
        public void NAvailibilityHandler(int intProgressValue, string strNetworkAvailable)
        {
            // Only these two exact texts change the display. Any other string leaves the network
            // status as it was.
            if (strNetworkAvailable == "NETWORK AVAILABLE")
            {
                toolStripStatusLabelNetworkStatus.ForeColor = Color.DarkSeaGreen;
                toolStripStatusLabelNetworkStatusFeedback.ForeColor = Color.DarkSeaGreen;
                toolStripStatusLabelNetworkStatusFeedback.Text = strNetworkAvailable;
                toolStripProgressBarNetworkStatus.Maximum = 100;
                toolStripProgressBarNetworkStatus.Value = intProgressValue;
            }

            if (strNetworkAvailable == "NETWORK NOT AVAILABLE")
            {
                toolStripStatusLabelNetworkStatus.ForeColor = Color.Red;
                toolStripStatusLabelNetworkStatusFeedback.ForeColor = Color.Red;
                toolStripStatusLabelNetworkStatusFeedback.Text = strNetworkAvailable;
                toolStripProgressBarNetworkStatus.Maximum = 100;
                toolStripProgressBarNetworkStatus.Value = intProgressValue;
            }
            
        }

        //PROCEDURE TO CONFIGURE THE GUI THAT INDICATES A DEVICE CONNECT.
        public void ConfigureGUIDeviceConnected()
        {
            // On connect, the menus and group boxes are enabled and the helper grids are hidden.
            checkForUpdatesToolStripMenuItem.Enabled = true;
            clearInitialSetupInfoMenuItem.Enabled = true;
            formatToolStripMenuItem.Enabled = true;
            backupDataToolStripMenuItem.Enabled = true;
            selectProfileToolStripMenuItem.Enabled = true;
            gbGoogleMapsStartLocation.Enabled = true;
            gbGoogleMapsEndLocation.Enabled = true;
            gbEnterInitialSetupInfo.Enabled = true; 
            gbManualUpdate.Enabled = true;
            gbControlOptions.Enabled = true;
            gbLEDSettings.Enabled = true;
            gbDeviceMemory.Enabled = true;
            CoordinateAssignerDataGridView.Visible = false;
            CoordinateDataGridView.Visible = false;

           //spawn another thread to ensure GUI load speed is increased when connected.
            ChooseThreads((byte)ThreadProcessParameters.ConnectDeviceCOMPort);

           // Right after the device search thread starts, save and download are disabled along
           // with the form controls.
           btnInitialSetupSave.Enabled = false;
           btnDownloadData.Enabled = false;
           DisableMibeNixFormControls();
        }

        //PROCEDURE TO CONFIGURE THE GUI THAT INDICATES A DEVICE DISCONNECT.
        public void ConfigureGUIDeviceDisconnected()
        {
            // On disconnect, the menus and group boxes are disabled, the helper grids are hidden,
            // and the status and setup message are reset.
            checkForUpdatesToolStripMenuItem.Enabled = false;
            clearInitialSetupInfoMenuItem.Enabled = false;
            formatToolStripMenuItem.Enabled = false;
            backupDataToolStripMenuItem.Enabled = false;
            gbGoogleMapsStartLocation.Enabled = false;
            gbGoogleMapsEndLocation.Enabled = false;
            gbEnterInitialSetupInfo.Enabled = false;
            gbManualUpdate.Enabled = false;
            gbControlOptions.Enabled = false;
            gbLEDSettings.Enabled = false;
            gbDeviceMemory.Enabled = false;
            CoordinateAssignerDataGridView.Visible = false;
            CoordinateDataGridView.Visible = false;
            toolStripLabelDeviceStatusDescription.Text = "MibeNix IS DISCONNECTED.";
            this.UseWaitCursor = false;
            btnDownloadData.Enabled = false;
            lblISIConfiguredMessage.Text = "";

        }
        
        //PROCEDURE TO UPDATE THE STATUS BAR FEEDBACK.
        public void UpdateDeviceStatusFeedback(String strFeedbackMessage, int intProgressValue, String strBusinessTravelDetails)
        {
          
            //determine what the message relates to and display the text.

                if (strBusinessTravelDetails == "Device Connect")
                {
                    // "Device Connect" is the general channel: the text is shown and the bar is
                    // set on a 0 to 100 scale.
                    toolStripLabelDeviceStatusDescription.Text = strFeedbackMessage;
                    toolStripProgressBarStatus.Maximum = 100;
                    toolStripProgressBarStatus.Value = intProgressValue;
                }

                if (strBusinessTravelDetails == "Address lookup failed")
                {
                    toolStripLabelDeviceStatusDescription.Text = strFeedbackMessage;
                    // The strip is refreshed so the failure text paints before the 500 ms sleep.
                    // That sleep blocks the form's thread, since this method is reached through
                    // Invoke.
                    toolStripLabelDeviceStatusDescription.Owner.Refresh();
                    System.Threading.Thread.Sleep(500);
                    // LookupAddress passes its try index 0 to 2, so a failed first try shows
                    // "ADDRESS LOOKUP RETRY 1 OF 3".
                    toolStripLabelDeviceStatusDescription.Text = "ADDRESS LOOKUP RETRY " + (intProgressValue + 1) + " OF 3";
                    toolStripProgressBarStatus.Value = intProgressValue;
                }

                // The message has the form "ReverseGeoAddressResult&text", and only the part after
                // the first '&' is shown. The third argument carries the trip total as text.
                if (strFeedbackMessage.StartsWith("ReverseGeoAddressResult"))
                {

                    string[] strFormatResultValue = strFeedbackMessage.Split('&');
                    toolStripLabelDeviceStatusDescription.Text = strFormatResultValue[1];
                    toolStripLabelGeoProgress.Text = intProgressValue + " UPDATES OF " + strBusinessTravelDetails + " COMPLETE";
                    toolStripProgressBarStatus.Value = intProgressValue;
                    // Value is set before Maximum. For trip 1 of 3, Value becomes 1 and then
                    // Maximum becomes 3. The total goes through Int16.
                    toolStripProgressBarStatus.Maximum = System.Convert.ToInt16(strBusinessTravelDetails);
                }
                

                //show application update download progress.
                if (strFeedbackMessage == "FTPFeedback")
                {
                    // The update stages 25, 50, 75 and 100 each set the bar and a stage text. Any
                    // other value only changes the label colour.
                    toolStripLabelDeviceStatusDescription.ForeColor = Color.WhiteSmoke;

                    switch (intProgressValue)
                    {
                        case 25:
                            toolStripProgressBarStatus.Value = intProgressValue;
                            toolStripLabelDeviceStatusDescription.Text = "CONNECTING";
                            break;
                        case 50:
                            toolStripProgressBarStatus.Value = intProgressValue;
                            toolStripLabelDeviceStatusDescription.Text = "DOWNLOADING APPLICATION UPDATES";
                            break;
                        case 75:
                            toolStripProgressBarStatus.Value = intProgressValue;
                            toolStripLabelDeviceStatusDescription.Text = "DOWNLOAD COMPLETE";
                            break;
                        case 100:
                            toolStripProgressBarStatus.Value = intProgressValue;
                            toolStripLabelDeviceStatusDescription.Text = "LAUNCHING INSTALLATION UPDATE PROCESS";
                            break;
                    }
                }
        }

        //PROCEDURE TO EXIT APPLICATION.
        public void ExitApplication ()
        {
            // Closing the form ends the application's run. The worker threads are background
            // threads and do not keep the process alive.
            this.Close();
        }


        //PROCEDURE TO RESTART SEARCH FOR COM THREAD WHEN ENTERING CANCEL LOGIN DETAILS.
        /// <summary>
        /// Starts the worker thread of the chosen ThreadProcessParameters process.
        /// </summary>
        public void ChooseThreads(byte byteThreadProcess)
        {
            // The byte is cast back to ThreadProcessParameters. Each case keeps the started Thread
            // in its own field, replacing any earlier one. Any other value starts nothing.
            switch ((ThreadProcessParameters)byteThreadProcess)
            {
                case ThreadProcessParameters.ConnectDeviceCOMPort:
                    ConnectDeviceCOMPortThread = StartThread(ConnectDeviceCOMPort);
                    break;
                case ThreadProcessParameters.InitialSetupInformation:
                    InitialSetupInformationThread = StartThread(SendInitialSetupInformation);
                    break;
                case ThreadProcessParameters.DownloadLoggedData:
                    DownloadLoggedDataThread = StartThread(DownloadLoggedData);
                    break;
                // This process value starts the reverse-geo address lookup thread.
                case ThreadProcessParameters.DownloadPCTimeAndUpdateButtonClick:
                    ReverseGeoAddressThread = StartThread(ReverseGeoAddress);
                    break;
                case ThreadProcessParameters.FormatDevice:
                    FormatDeviceThread = StartThread(FormatDevice);
                    break;
                case ThreadProcessParameters.BootloadDevice:
                    BootloadDeviceThread = StartThread(BootloadDevice);
                    break;
                case ThreadProcessParameters.MonitorFTPDownload:
                    MonitorFTPDownloadThread = StartThread(MonitorFTPDownload);
                    break;
                case ThreadProcessParameters.FTP_PCApplicationUpdate:
                    FTP_PCApplicationUpdateThread = StartThread(FTP_PCApplicationUpdate);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every worker goes through this helper, so each is a background thread. Such threads do
        /// not keep the process alive once the form closes.
        /// </summary>
        private static Thread StartThread(ThreadStart work)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Mono never raises SerialPort.DataReceived on Linux, so there a reader started when the
        /// port opens calls the same handler whenever bytes are waiting: on a thread of its own, as
        /// .NET raises the event for each arrival, once the bytes before are read.
        /// </summary>
        public void OpenSerialPort(string strPortNameValue)
        {
            // An open port is closed first because SerialPort rejects a PortName change while
            // open.
            if (serialPortMibeNix.IsOpen) serialPortMibeNix.Close();
            serialPortMibeNix.PortName = strPortNameValue;
            serialPortMibeNix.Open();
            // Mono is detected by its runtime type. A reader is started only when none is alive,
            // so reopening the port for the next candidate reuses the running reader.
            if (Type.GetType("Mono.Runtime") != null && (threadMonoSerialReader == null || !threadMonoSerialReader.IsAlive))
            {
                threadMonoSerialReader = StartThread(() =>
                {
                    try
                    {
                        // The reader polls the shared port field and ends once that port is
                        // closed. Any exception ends it without a report.
                        while (serialPortMibeNix.IsOpen)
                        {
                            if (serialPortMibeNix.BytesToRead > 0)
                            {
                                // The handler runs on a new thread, so a slow read does not stop
                                // the polling. The 20 ms wait until the bytes are drained lets one
                                // handler thread deal with each burst.
                                StartThread(() =>
                                {
                                    // The handler gets null event arguments. An
                                    // InvalidOperationException, for example from a port that
                                    // closed in between, is swallowed.
                                    try { serialPortMibeNix_DataReceived(serialPortMibeNix, null); }
                                    catch (InvalidOperationException) { }
                                });
                                while (serialPortMibeNix.IsOpen && serialPortMibeNix.BytesToRead > 0) Thread.Sleep(20);
                            }
                            Thread.Sleep(20);
                        }
                    }
                    catch (Exception) { }
                });
            }
        }
        /// <summary>
        /// The Mono reader thread, checked for IsAlive so that at most one reader runs at a time.
        /// </summary>
        private Thread threadMonoSerialReader;

        /// <summary>
        /// THREAD 1: pings each serial port in turn; the first one whose three reply CRCs pass is
        /// the device. Without one, the search starts again a second later.
        /// </summary>
        public void ConnectDeviceCOMPort()
        {
            // This runs on a worker thread, so every status change goes through Invoke onto the
            // form's thread.
            this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { "SEARCHING FOR MibeNix", 0, "Device Connect" });
            strPortNames = System.IO.Ports.SerialPort.GetPortNames();
            intNrofPorts = strPortNames.Length;
            bPingResult = false;
            // The loop stops at the first port whose ping passes. The for increment still runs,
            // leaving intPortNamesIndex one past that port while strPortName keeps its name.
            for (intPortNamesIndex = 0; intPortNamesIndex < intNrofPorts && !bPingResult; intPortNamesIndex++)
            {
                strPortName = strPortNames[intPortNamesIndex];
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback),
                    new object[] { "SEARCHING FOR MibeNix ON " + strPortName, (intPortNamesIndex + 1) * 100 / intNrofPorts, "Device Connect" });
                try
                {
                    // The 405-byte ping reply is three 135-byte sections, ping, setup and unit,
                    // with CRCs at 132–133, 267–268 and 402–403, and 3 at byte 404. && stops at
                    // the first failing check, so the CRCs are checked only on a whole reply.
                    OpenSerialPort(strPortName);
                    // Only a whole 405-byte ping reply counts; the CRCs of a NACK's zeros pass.
                    bPingResult = SendToDevice(byteSendPingCmd, 405) && byteReceiveBuffer[404] == 3 && VerifyPingCRC().StartsWith("Passed") && VerifySetupInfoCRC().StartsWith("Passed") && VerifyUnitInfoCRC().StartsWith("Passed");
                    // A port that fails is closed before the next is tried. The catch below also
                    // closes it on any exception, such as a port already in use.
                    if (!bPingResult) serialPortMibeNix.Close();
                }
                catch (Exception)
                {
                    if (serialPortMibeNix.IsOpen) serialPortMibeNix.Close();
                }
            }

            if (bPingResult)
            {
                bDeviceNotConnected = false;
                // The order matters: the setup fields are read first, then the log count is
                // zeroed, because GetUnitInformationFromPing adds its estimate onto
                // intAmountOfLogsTakenResult.
                GetInitialSetupInformationFromPing();
                intAmountOfLogsTakenResult = 0;
                GetUnitInformationFromPing();
                // Setup bytes that all read 255 were never stored, or were cleared.
                bInitialSetupInfoResult = false;
                // Bytes 139 to 219 are the 81 setup bytes that GetInitialSetupInformationFromPing
                // splits into registration, odometer, date, make and value. One byte other than
                // 255 is enough to mark the setup as stored.
                for (int intCount = 139; intCount <= 219; intCount++)
                {
                    if (byteReceiveBuffer[intCount] != 255) bInitialSetupInfoResult = true;
                }
                ConnectDeviceCOMPortComplete(strPortName, byteReceiveBuffer, bDeviceNotConnected, strDisplayRegNr, strDisplayOdoReading,
                    strDisplayDate, strDisplayVehicleMakeType, strDisplayVehicleValue, strSWVersionNr, strSerialNr, dblTotalMemoryUsageUsed,
                    dblTotalMemoryCapacity, dblPacketSize, dblTotalkiloBytes, dblTotalMemoryPercentageUsed, dblTotalMemoryUsageLeft,
                    dblTotalkiloBytesUsed, dblTotalkiloBytesLeft, intAmountOfLogsTakenResult, bInitialSetupInfoResult);
            }
            else
            {
                // Without a device, RestartSearchThread runs on the form's thread. It aborts this
                // search thread and arms the restart timer.
                bDeviceNotConnected = true;
                this.Invoke(new RestartThreadHandler(RestartSearchThread));
            }
        }

        /// <summary>
        /// THREAD 2: sends the initial setup command, retrying once without an ACK, then pings to
        /// confirm that the device stored what was sent.
        /// </summary>
        public void SendInitialSetupInformation()
        {
            try
            {
                // The CRC routine runs before the send; the loop below then makes up to two tries.
                VerifyInitialSetupInfoCRC();
                bInitialSetupInformationACK = false;
                bInitialSetupInformationConfirmData = false;
                // SendToDevice also returns true on a NACK. Byte 1 tells them apart: 4 is the ACK,
                // 5 the NACK.
                for (int intTry = 0; intTry < 2 && !bInitialSetupInformationACK; intTry++)
                {
                    bInitialSetupInformationACK = SendToDevice(byteSendInitialSetupCmd, 135) && byteReceiveBuffer[1] == 4;
                }
                if (bInitialSetupInformationACK)
                {
                    // The ping is re-read to confirm the write: the setup CRC must pass, and the
                    // stored bytes must match the command.
                    SendToDevice(byteSendPingCmd, 405);
                    bInitialSetupInformationConfirmData = VerifySetupInfoCRC().StartsWith("Passed");
                    for (int intCount = 4; intCount <= 84; intCount++)
                    {
                        // Command bytes 4 to 84 are compared with ping bytes 139 to 219, an offset
                        // of 135. Command byte 4 pairs with reply byte 139, and any mismatch
                        // clears the confirmation.
                        if (byteReceiveBuffer[intCount + 135] != byteSendInitialSetupCmd[intCount]) bInitialSetupInformationConfirmData = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception counts as both not acknowledged and not confirmed. The result is
                // reported in every case.
                bInitialSetupInformationACK = false;
                bInitialSetupInformationConfirmData = false;
            }
            InitialSetupInformationComplete(bInitialSetupInformationACK, bInitialSetupInformationConfirmData);
        }

        /// <summary>
        /// Sends a command and waits up to five seconds for the reader to fill byteReceiveBuffer
        /// with the whole reply of that length, which ends with 3, or with a 135-byte NACK.
        /// </summary>
        public bool SendToDevice(byte[] byteCommand, int intReplyLength)
        {
            // The buffer is zeroed so that a 3 left at the checked index by an earlier reply can't
            // count as this one. The read counter is reset before the command goes out.
            Array.Clear(byteReceiveBuffer, 0, byteReceiveBuffer.Length);
            intReadBufferCounter = 0;
            serialPortMibeNix.Write(byteCommand, 0, byteCommand.Length);
            // 50 checks 100 ms apart give the five-second limit.
            for (int intWait = 0; intWait < 50; intWait++)
            {
                Thread.Sleep(100);
                // && binds tighter than ||. The reply is done when its last expected byte is 3, or
                // on a NACK shape: byte 1 is 5 and byte 134 is 3. Callers read byte 1 to tell an
                // ACK from a NACK, since both return true.
                if (byteReceiveBuffer[intReplyLength - 1] == 3 || byteReceiveBuffer[1] == 5 && byteReceiveBuffer[134] == 3) return true;
            }
            return false;
        }

        /// <summary>
        /// THREAD 3: requests the logged data and ACKs packet after packet until the
        /// ceiling(60 * logs / 1024) packets that hold every record are in.
        /// </summary>
        public void DownloadLoggedData()
        {
            // The packet count is the ceiling of the bytes over 1024. For 35 logs, 60 * 35 = 2100
            // bytes, and (2100 + 1023) / 1024 = 3 packets.
            int intPackets = (60 * intAmountOfLogsTakenResult + 1023) / 1024;
            // One extra slot stays null. That null ends DLDataHandler's walk over the CRC results.
            string[] strCommandErrorCodeBuffer = new string[intPackets + 1];
            byte[] byteSendReqDataCmd = CommandFrame(7);
            decPacketDownloadAmount = intPackets;
            strReceiveBufferConcatenatedString = "";
            try
            {
                // Every data packet reply is 1031 bytes and must end with 3 at index 1030. A
                // missing or short reply counts as a NACK.
                bNACK = !SendToDevice(byteSendReqDataCmd, 1031) || byteReceiveBuffer[1030] != 3;
                for (intCountPackets = 0; !bNACK && intCountPackets < intPackets; )
                {
                    // The CRC result is stored at the packet's index, the number DLDataHandler
                    // shows in its error message.
                    strCommandErrorCodeBuffer[intCountPackets] = VerifyReqDataCRC();
                    // The 1024 data bytes start at offset 4 and are appended as ASCII. The last
                    // packet can carry more than the 60 * logs bytes, but DLDataHandler reads only
                    // that many records.
                    strReceiveBufferConcatenatedString += System.Text.Encoding.ASCII.GetString(byteReceiveBuffer, 4, 1024);
                    intCountPackets++;
                    PacketDownloadComplete(intCountPackets, decPacketDownloadAmount);
                    if (intCountPackets < intPackets)
                    {
                        // The ACK frame's CRC is computed over 131 bytes from a zero seed and
                        // stored high byte first in bytes 132 and 133. The next packet is then
                        // requested.
                        ushort crcACK = CalculateCRC(131, 0);
                        byteSendACKCmd[132] = (byte)(crcACK >> 8);
                        byteSendACKCmd[133] = (byte)crcACK;
                        bNACK = !SendToDevice(byteSendACKCmd, 1031) || byteReceiveBuffer[1030] != 3;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a port closed mid-transfer, turns the download into a
                // NACK.
                bNACK = true;
            }
            // On a NACK, the data goes on only if at least one packet had arrived; otherwise null
            // is passed.
            if (bNACK)
            {
                // A NACK to the request itself means the memory holds no logged data.
                DownloadLoggedDataComplete(false, byteReceiveBuffer, intCountPackets == 0 ? null : strReceiveBufferConcatenatedString, null);
            }
            else
            {
                DownloadLoggedDataComplete(true, byteReceiveBuffer, strReceiveBufferConcatenatedString, strCommandErrorCodeBuffer);
            }
        }

        /// <summary>
        /// THREAD 5: formats the logbook memory; the result is handed on once bwDeviceStatus has
        /// shown its progress.
        /// </summary>
        public void FormatDevice()
        {
            try
            {
                // The format counts as done only on an ACK, byte 1 equal to 4.
                bFormatResult = SendToDevice(CommandFrame(9), 135) && byteReceiveBuffer[1] == 4;
            }
            catch (Exception)
            {
                bFormatResult = false;
            }
            while (bwDeviceStatus.IsBusy) Thread.Sleep(100);
            // The result is passed on only after bwDeviceStatus stops being busy, polled every 100
            // ms.
            FormatDeviceComplete(bFormatResult);
        }

        /// <summary>
        /// THREAD 4: looks up the start and end address of every logbook row with the reverse
        /// geocoding service; a coordinate within 200 m of one already looked up takes its address.
        /// </summary>
        public void ReverseGeoAddress()
        {
            // Found addresses are kept under their coordinate text with everything but letters and
            // digits removed. Nearby coordinates can then reuse an address without a new lookup.
            Dictionary<string, string> dictionaryAddresses = new Dictionary<string, string>();
            // The row count is read through Invoke because the grid belongs to the form's thread.
            // Minus one leaves the last row out.
            int intRows = (int)Invoke(new Func<int>(() => LogbookDataGridView.Rows.Count)) - 1;
            for (int intRow = 0; intRow < intRows; intRow++)
            {
                string[] strarrayAddresses = new string[2];
                for (int intEnd = 0; intEnd < 2; intEnd++)
                {
                    // The start of row r is raw coordinate 2r and its end is 2r + 1, so the end of
                    // row 1 is index 3.
                    string strCoordinate = strTotalRawCoordinates[2 * intRow + intEnd];
                    // A result whose first element isn't "0" is taken as a match, with its second
                    // element used as the dictionary key of the match.
                    string[] strNearby = AssignNameAddressToCoordinatesAutomatically(new string[] { strCoordinate }, new System.Collections.ArrayList(dictionaryAddresses.Keys));
                    if (strNearby[0] != "0")
                    {
                        strarrayAddresses[intEnd] = dictionaryAddresses[strNearby[1]];
                        continue;
                    }
                    // The lookup uses the "latitude;longitude" pair stored at the same index as
                    // the raw coordinate.
                    strarrayAddresses[intEnd] = LookupAddress(strTotalReverseGeoCoordinates[2 * intRow + intEnd]);
                    if (strarrayAddresses[intEnd] != null)
                    {
                        // Only successful lookups are cached. A failed coordinate is tried again
                        // when it or a nearby one comes up later.
                        dictionaryAddresses[new string(strCoordinate.Where(char.IsLetterOrDigit).ToArray())] = strarrayAddresses[intEnd];
                    }
                    else
                    {
                        // When every try fails, the raw coordinate text stands in the row instead
                        // of an address.
                        strarrayAddresses[intEnd] = strCoordinate;
                    }
                }
                // The third argument is the total trip count as text, which
                // UpdateDeviceStatusFeedback uses as the progress bar's maximum.
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback),
                    new object[] { "ReverseGeoAddressResult&ADDRESSES FOUND FOR TRIP " + (intRow + 1), intRow + 1, intRows.ToString() });
                // The row's addresses are handed on as "start to end", with the row index.
                ReverseGeoAddressComplete(strarrayAddresses[0] + " to " + strarrayAddresses[1], intRow);
            }
            // intRows + 1 is one past the grid's last row, so this final call carries only the
            // completion marker.
            ReverseGeoAddressComplete("Address Search Complete", intRows + 1);
        }

        /// <summary>
        /// Asks the reverse geocoding service of DeviceConfiguration.ini for the address of a
        /// "latitude;longitude" coordinate, up to three times; null when every try fails.
        /// </summary>
        public string LookupAddress(string strReverseGeoCoordinate)
        {
            // The base URL is setting 0. The stored ';' becomes ',', so the query reads
            // latlng=latitude,longitude.
            string strRequest = strDeviceConfigurationSettings[0] + "?latlng=" + strReverseGeoCoordinate.Replace(';', ',') + "&sensor=false";
            for (int intTry = 0; intTry < 3; intTry++)
            {
                try
                {
                    using (System.Net.WebClient webClient = new System.Net.WebClient())
                    {
                        // The reply is parsed as XML. Only a status of "OK" yields the
                        // formatted_address of the first result element.
                        System.Xml.Linq.XElement xmlResponse = System.Xml.Linq.XElement.Parse(webClient.DownloadString(strRequest));
                        if ((string)xmlResponse.Element("status") == "OK")
                        {
                            return (string)xmlResponse.Element("result").Element("formatted_address");
                        }
                    }
                }
                catch (Exception) { }
                // After each failed try, whether an exception or a non-OK status, the failure and
                // try index are shown before the next try.
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback),
                    new object[] { "ADDRESS LOOKUP FAILED: " + strReverseGeoCoordinate, intTry, "Address lookup failed" });
            }
            // Null tells ReverseGeoAddress to show the raw coordinate instead.
            return null;
        }

        /// <summary>
        /// THREAD 6: loads the highest released firmware into a device that has an older version:
        /// the Intel HEX file of that release is laid into the 0xFF image that byteReceiveBuffer
        /// holds, and the image goes out in 1024-byte packets between the start and end commands.
        /// </summary>
        public void BootloadDevice()
        {
            // The current buffer is taken over as the firmware image. The reply buffer gets a
            // fresh 1031-byte array, so device replies don't overwrite the image.
            byte[] byteFirmwareImage = byteReceiveBuffer;
            byteReceiveBuffer = new byte[1031];
            strBootloadVersionDevice = strSWVersionNr;
            // Entry 0 of the firmware version list is taken as the release to load.
            strLatestBootloadVersion = strDeviceFirmwareVersions[0];
            strBootloadHexFilePath = strDevicePathDirectories[6] + "\\MibeNixFirmware" + strLatestBootloadVersion + ".hex";
            string strFeedback;
            int intImageLength = 0;
            bool bLoaded = false;
            try
            {
                // Both versions are three characters, the first three of the unit information and
                // the three sent in the start command. An ordinal compare of equal-length digit
                // text orders them numerically: "105" is below "110", so the device is updated.
                if (string.CompareOrdinal(strBootloadVersionDevice, strLatestBootloadVersion) >= 0)
                {
                    strFeedback = "DEVICE FIRMWARE VERSION " + strBootloadVersionDevice + " IS UP TO DATE";
                }
                else if (!System.IO.File.Exists(strBootloadHexFilePath))
                {
                    strFeedback = "FIRMWARE FILE NOT FOUND: " + strBootloadHexFilePath;
                }
                else
                {
                    // Intel HEX: data records (type 0) at their address within the extended linear
                    // (type 4) or segment (type 2) base, up to the end of file record (type 1).
                    int intBaseAddress = 0;
                    foreach (string strRecord in System.IO.File.ReadAllLines(strBootloadHexFilePath))
                    {
                        // Lines without the ':' record mark are skipped.
                        if (!strRecord.StartsWith(":")) continue;
                        // The hex pairs after ':' become bytes: count, address high, address low,
                        // type, then data. For ":10010000…" that is 16 data bytes at 0x0100 of
                        // type 0.
                        byte[] byteRecord = new byte[(strRecord.Length - 1) / 2];
                        for (int intIndex = 0; intIndex < byteRecord.Length; intIndex++)
                        {
                            byteRecord[intIndex] = Convert.ToByte(strRecord.Substring(1 + 2 * intIndex, 2), 16);
                        }
                        // The address is the current base plus the 16-bit record offset.
                        int intAddress = intBaseAddress + (byteRecord[1] << 8) + byteRecord[2];
                        if (byteRecord[3] == 0)
                        {
                            Array.Copy(byteRecord, 4, byteFirmwareImage, intAddress, byteRecord[0]);
                            // The image length is the highest end written. 16 bytes at 0x0100 make
                            // it at least 0x0110, which is 272.
                            intImageLength = Math.Max(intImageLength, intAddress + byteRecord[0]);
                        }
                        if (byteRecord[3] == 1) break;
                        // A type 2 record sets a segment base of value << 4 (0x1000 gives
                        // 0x10000). A type 4 record sets the upper 16 bits (0x0001 gives 0x10000).
                        // Either applies to the records after it.
                        if (byteRecord[3] == 2) intBaseAddress = ((byteRecord[4] << 8) + byteRecord[5]) << 4;
                        if (byteRecord[3] == 4) intBaseAddress = ((byteRecord[4] << 8) + byteRecord[5]) << 16;
                    }

                    byte[] byteStartCmd = CommandFrame(14);
                    // Three ASCII characters of the version go into bytes 4 to 6 of the start
                    // command before its CRC over 131 bytes is set.
                    System.Text.Encoding.ASCII.GetBytes(strLatestBootloadVersion, 0, 3, byteStartCmd, 4);
                    SetFrameCRC(byteStartCmd, 131);
                    bLoaded = SendToDevice(byteStartCmd, 135) && byteReceiveBuffer[1] == 4;
                    // Packets are the ceiling of the image length over 1024, so a length of 3000
                    // gives 3 packets.
                    int intPackets = (intImageLength + 1023) / 1024;
                    // Packets are numbered from 1, and sending stops at the first one not
                    // acknowledged.
                    for (int intPacket = 1; bLoaded && intPacket <= intPackets; intPacket++)
                    {
                        byte[] bytePacket = new byte[1031];
                        // Packet layout: byte 0 is 15, bytes 2 and 3 are the packet number high
                        // byte first, bytes 4 to 1027 are image data, then the CRC over 1027
                        // bytes, and byte 1030 is 3.
                        bytePacket[0] = 15;
                        bytePacket[2] = (byte)(intPacket >> 8);
                        bytePacket[3] = (byte)intPacket;
                        // The copy needs the image to hold intPackets * 1024 bytes. Otherwise
                        // Array.Copy throws, and the catch below reports the failure.
                        Array.Copy(byteFirmwareImage, (intPacket - 1) * 1024, bytePacket, 4, 1024);
                        SetFrameCRC(bytePacket, 1027);
                        bytePacket[1030] = 3;
                        bLoaded = SendToDevice(bytePacket, 135) && byteReceiveBuffer[1] == 4;
                        // Progress per packet: packet 2 of 3 shows 66.
                        this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback),
                            new object[] { "LOADING FIRMWARE " + strLatestBootloadVersion + ": PACKET " + intPacket + " OF " + intPackets, intPacket * 100 / intPackets, "Device Connect" });
                    }
                    // The end command goes out only when every packet was acknowledged, and it
                    // needs its own ACK.
                    bLoaded = bLoaded && SendToDevice(CommandFrame(16), 135) && byteReceiveBuffer[1] == 4;
                    strFeedback = bLoaded ? "DEVICE FIRMWARE UPDATED TO VERSION " + strLatestBootloadVersion : "DEVICE FIRMWARE UPDATE FAILED";
                }
            }
            catch (Exception ex)
            {
                strFeedback = "DEVICE FIRMWARE UPDATE FAILED: " + ex.Message;
                bLoaded = false;
            }
            // The outcome is always shown at 100 on the "Device Connect" channel.
            this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { strFeedback, 100, "Device Connect" });
            // Only a load the device acknowledged reboots it.
            if (bLoaded) BootloadDeviceComplete();
        }

        /// <summary>
        /// THREAD 8: compares this program's version with the one named by the version file on
        /// the update FTP server (its version, then its package) and downloads a newer package to
        /// Documents\MibeNix\TempMSIDownload, then starts ConsoleAppMSIUpdates to install it.
        /// </summary>
        public void FTP_PCApplicationUpdate()
        {
            string strFeedback;
            try
            {
                // Setting 1 is the server's base address; file names are appended to it directly.
                string strServer = strDeviceConfigurationSettings[1];
                strCurrentPCAppVersionResult = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { "FTPFeedback", 25, "" });
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    // The version file's non-empty lines give the version first and the package
                    // file name second.
                    string[] strVersionFile = webClient.DownloadString(strServer + "MibeNixVersion.txt").Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    strLatestFTP_PCAppVersionResult = strVersionFile[0].Trim();
                    strLatestFTP_msiFilename = strVersionFile[1].Trim();
                }
                // System.Version compares part by part as numbers, so "1.10" is newer than "1.9".
                // An equal or lower server version counts as up to date.
                if (new Version(strLatestFTP_PCAppVersionResult) <= new Version(strCurrentPCAppVersionResult))
                {
                    strFeedback = "APPLICATION VERSION " + strCurrentPCAppVersionResult + " IS UP TO DATE";
                }
                else
                {
                    // The package size is asked for first. MonitorFTPDownload compares the growing
                    // file against this size to know when the download ends.
                    System.Net.FtpWebRequest ftpSizeRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(strServer + strLatestFTP_msiFilename);
                    ftpSizeRequest.Method = System.Net.WebRequestMethods.Ftp.GetFileSize;
                    using (System.Net.WebResponse ftpSizeResponse = ftpSizeRequest.GetResponse())
                    {
                        lFTPAppUpdateFileSize = ftpSizeResponse.ContentLength;
                    }
                    strGetTempMSI_FileDirectory = strDevicePathDirectories[10] + "\\MibeNix\\TempMSIDownload\\MibeNixSetup.msi";
                    // Backslashes become '/' before the directory is taken, since '/' is a
                    // separator on both Windows and Mono. CreateDirectory makes any missing
                    // levels.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strGetTempMSI_FileDirectory.Replace('\\', '/')));
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { "FTPFeedback", 50, "" });

                    System.Net.FtpWebRequest ftpRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(strServer + strLatestFTP_msiFilename);
                    ftpRequest.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                    using (System.Net.WebResponse ftpResponse = ftpRequest.GetResponse())
                    using (System.IO.Stream ftpStream = ftpResponse.GetResponseStream())
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(strGetTempMSI_FileDirectory, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                    {
                        // The monitor starts after FileMode.Create has made the file, so it can
                        // read the file's length from the first poll.
                        ChooseThreads((byte)ThreadProcessParameters.MonitorFTPDownload);
                        ftpStream.CopyTo(fileStream);
                    }
                    // Join waits until the monitor has seen the full size before stages 75 and 100
                    // are reported.
                    MonitorFTPDownloadThread.Join();
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { "FTPFeedback", 75, "" });
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { "FTPFeedback", 100, "" });
                    // The installer path comes from the configuration file path with its file name
                    // replaced.
                    System.Diagnostics.Process.Start(strDevicePathDirectories[0].Replace("DeviceConfiguration.ini", "ConsoleAppMSIUpdates.exe"));
                    // Return skips the closing feedback below, which is only for the up-to-date
                    // and failure cases.
                    FTP_PCApplicationUpdateComplete();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether download, parse or version, is reported as the server being
                // unavailable, with the exception's message.
                strFeedback = "APPLICATION UPDATE SERVER UNAVAILABLE: " + ex.Message;
            }
            this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { strFeedback, 100, "Device Connect" });
        }

        /// <summary>
        /// THREAD 7: reports the bytes of the update package downloaded so far, until all are in.
        /// </summary>
        public void MonitorFTPDownload()
        {
            do
            {
                Thread.Sleep(100);
                // Every 100 ms the file's length is read and reported. The loop ends once it
                // reaches the size from the server.
                lFTPAppUpdateFileMonitorSize = new System.IO.FileInfo(strGetTempMSI_FileDirectory.Replace('\\', '/')).Length;
                MonitorFTPDownloadComplete(lFTPAppUpdateFileMonitorSize);
            }
            while (lFTPAppUpdateFileMonitorSize < lFTPAppUpdateFileSize);
        }

        /// <summary>
        /// Reports the initial setup result; a stored setup is read back by a new search, which
        /// fills the combo boxes and the logbook tab.
        /// </summary>
        public void ISInformationHandler(bool bInitialSetupInformationACKValue, bool bInitialSetupInformationConfirmDataValue)
        {
            this.UseWaitCursor = false;
            // The setup counts as saved only when it was both acknowledged and read back the same.
            // A new device search then shows the stored values.
            if (bInitialSetupInformationACKValue && bInitialSetupInformationConfirmDataValue)
            {
                toolStripLabelDeviceStatusDescription.Text = "INITIAL SETUP INFORMATION SAVED";
                toolStripProgressBarStatus.Value = 100;
                ChooseThreads((byte)ThreadProcessParameters.ConnectDeviceCOMPort);
            }
            else
            {
                // On failure, the save button comes back for another try.
                toolStripLabelDeviceStatusDescription.Text = "INITIAL SETUP INFORMATION NOT SAVED. PRESS SAVE TO TRY AGAIN.";
                lblISIConfiguredMessage.Text = "";
                btnInitialSetupSave.Enabled = true;
            }
        }

        public void RestartSearchThread()
        {
            // This runs through Invoke from the search thread itself, so the thread being aborted
            // is the one that asked.
            ConnectDeviceCOMPortThread.Abort();
            // A 1000 ms interval gives the one-second pause before the timer restarts the search.
            timerRestartSearchThread.Interval = 1000;
            timerRestartSearchThread.Enabled = true;
        }
         
        //FUNCTION TO VERIFY CRCS FROM DEVICE.
        public String VerifyPingCRC()
        {
            string strCRCVerificationStatus = "";
            UInt16 u16CalulatedCRC;
            UInt16 u16CRCReadValue = 0;
            UInt16 u16bytenr = 131;
            UInt16 u16prevCRC = 0;
            
            // The stored CRC sits in bytes 132 and 133, high byte first: bytes 0x12 and 0x34 read
            // as 0x1234.
            byteCRCPingValue1 = byteReceiveBuffer[132];
            byteCRCPingValue2 = byteReceiveBuffer[133];

            for (int intcount = 0; intcount < byteCRCBufferPing.Length; intcount++)
            {
                // Reply bytes from index 1 onward are copied into the ping CRC buffer, which
                // CalculatePingCRC reads.
                byteCRCBufferPing[intcount] = byteReceiveBuffer[(intcount + 1)];
            }
            
            u16CalulatedCRC = CalculatePingCRC(u16bytenr, u16prevCRC);
            // The CRC is computed over 131 bytes from a zero seed and compared with the stored
            // value. Any difference gives the "Failed" text.
            u16CRCReadValue = byteCRCPingValue1;
            u16CRCReadValue = (UInt16)(u16CRCReadValue << 8);
            u16CRCReadValue += byteCRCPingValue2;
            
            if (u16CalulatedCRC == u16CRCReadValue)
            {
                strCRCVerificationStatus = "Passed: Ping CRC";
            }
            else
            {
                strCRCVerificationStatus = "Failed: Ping CRC";
            }

            return strCRCVerificationStatus;
        }

        //FUNCTION TO VERIFY CRCS FROM DEVICE.
        public String VerifySetupInfoCRC()
        {
            string strCRCVerificationStatus = "";
            UInt16 u16CalulatedCRC;
            UInt16 u16CRCReadValue = 0;
            UInt16 u16bytenr = 131;
            UInt16 u16prevCRC = 0;

            // The setup section's CRC is at 267–268 and covers the bytes copied from index 136.
            byteCRCSetupInfoValue1 = byteReceiveBuffer[267];
            byteCRCSetupInfoValue2 = byteReceiveBuffer[268];
            
            for (int intcount = 0; intcount < byteCRCBufferSetupInfo.Length; intcount++)
            {
                byteCRCBufferSetupInfo[intcount] = byteReceiveBuffer[(intcount + 136)];
            }
                      
            u16CalulatedCRC = CalculateSetupInfoCRC(u16bytenr, u16prevCRC);
            u16CRCReadValue = byteCRCSetupInfoValue1;
            u16CRCReadValue = (UInt16)(u16CRCReadValue << 8);
            u16CRCReadValue += byteCRCSetupInfoValue2;
            
            if (u16CalulatedCRC == u16CRCReadValue)
            {
                strCRCVerificationStatus = "Passed: Setup Info CRC";
            }
            else
            {
                strCRCVerificationStatus = "Failed: Setup Info CRC";
            }

            return strCRCVerificationStatus;
        }

        //FUNCTION TO VERIFY CRCS FROM DEVICE.
        public String VerifyUnitInfoCRC()
        {
            string strCRCVerificationStatus = "";
            UInt16 u16CalulatedCRC;
            UInt16 u16CRCReadValue = 0;
            UInt16 u16bytenr = 131;
            UInt16 u16prevCRC = 0;

            // The unit section's CRC is at 402–403 and covers the bytes copied from index 271.
            byteCRCUnitInfoValue1 = byteReceiveBuffer[402];
            byteCRCUnitInfoValue2 = byteReceiveBuffer[403];

            for (int intcount = 0; intcount < byteCRCBufferUnitInfo.Length; intcount++)
            {
                byteCRCBufferUnitInfo[intcount] = byteReceiveBuffer[(intcount + 271)];
            }

            u16CalulatedCRC = CalculateUnitInfoCRC(u16bytenr, u16prevCRC);
            u16CRCReadValue = byteCRCUnitInfoValue1;
            u16CRCReadValue = (UInt16)(u16CRCReadValue << 8);
            u16CRCReadValue += byteCRCUnitInfoValue2;
            
            if (u16CalulatedCRC == u16CRCReadValue)
            {
                strCRCVerificationStatus = "Passed: Unit Info CRC";
            }
            else
            {
                strCRCVerificationStatus = "Failed: Unit Info CRC";
            }

            return strCRCVerificationStatus;
        }

        //FUNTION TO CALCULATE PING CRC.
        public ushort CalculatePingCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            // Bitwise CRC with polynomial 0x1021. Up to four message bytes are first packed into
            // the 32-bit crc_in, and the bits then pass through it into the 16-bit remainder
            // crc_out, starting from prev_crc.
            int crc_initial_bits = 4;
            byte bytenr = 0;
            byte initial_count = 0;
            byte bitnrin = 0;
            byte crc_out_bit = 0;
            ushort i = 0;
            // One loop pass per message bit: 131 bytes give 1048 passes.
            int bits_read = Number_of_bytes * 8;
            ushort crc_out = prev_crc;
            ushort crc_poly = 0x1021;
            UInt32 crc_in = 0;

            // concatenate the first "initial_count" bytes into the initial bit buffer
            do
            {
                crc_in <<= 8;
                crc_in += byteCRCBufferPing[bytenr++];
                Number_of_bytes--;
                initial_count++;
            } while (Number_of_bytes != 0 && initial_count < crc_initial_bits);

            // if reached end of message with lass than the "initial_count" bytes, shift appropriately
            if (initial_count < crc_initial_bits)
            {
                // With fewer than four bytes, the loaded bytes are shifted to the top of crc_in so
                // the first message bit is at bit 31.
                for (i = 0; i < (crc_initial_bits - initial_count); i++)
                {
                    crc_in <<= 8;
                }
            }

            // main calculation loop
            for (i = 0; i < bits_read; i++)
            {
                // take the crc out bit
                if ((crc_out & 0x8000) != 0)
                {
                    // The remainder's top bit is saved before the shift pushes it out. It decides
                    // the XOR with the polynomial below.
                    crc_out_bit = 1;
                }
                else
                {
                    crc_out_bit = 0;
                };

                // shift crc remainder to the left
                crc_out <<= 1;

                // insert next input bit into the remainder
                if ((crc_in & 0x80000000) != 0)
                {
                    // The next message bit comes from the top of crc_in into bit 0 of the
                    // remainder.
                    crc_out |= 0x0001;
                }
                crc_in <<= 1;
                // read a new byte, which slides up by one bit
                bitnrin++;
                // After 8 shifts the low byte of crc_in is empty and takes the next byte. With 131
                // bytes, 4 are preloaded and 127 refills follow, and the last 32 passes drain
                // crc_in.
                if (bitnrin == 8 && Number_of_bytes != 0)
                {
                    crc_in += byteCRCBufferPing[bytenr++];
                    Number_of_bytes--;
                    bitnrin = 0;
                }

                // join the two
                if (crc_out_bit == 1)
                {
                    // A 1 pushed out of the remainder means it is reduced by XOR with the
                    // polynomial.
                    crc_out ^= crc_poly;
                }

                crc_out_bit = 0;
            }
            return crc_out;
        }

        //FUNTION TO CALCULATE SETUP INFO CRC.
        public ushort CalculateSetupInfoCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            // The same algorithm as CalculatePingCRC, run over byteCRCBufferSetupInfo.
            int crc_initial_bits = 4;
            byte bytenr = 0;
            byte initial_count = 0;
            byte bitnrin = 0;
            byte crc_out_bit = 0;
            ushort i = 0;
            int bits_read = Number_of_bytes * 8;
            ushort crc_out = prev_crc;
            ushort crc_poly = 0x1021;
            UInt32 crc_in = 0;

            // concatenate the first "initial_count" bytes into the initial bit buffer
            do
            {
                crc_in <<= 8;
                crc_in += byteCRCBufferSetupInfo[bytenr++];
                Number_of_bytes--;
                initial_count++;
            } while (Number_of_bytes != 0 && initial_count < crc_initial_bits);

            // if reached end of message with lass than the "initial_count" bytes, shift appropriately
            if (initial_count < crc_initial_bits)
            {
                for (i = 0; i < (crc_initial_bits - initial_count); i++)
                {
                    crc_in <<= 8;
                }
            }

            // main calculation loop
            for (i = 0; i < bits_read; i++)
            {
                // take the crc out bit
                if ((crc_out & 0x8000) != 0)
                {
                    crc_out_bit = 1;
                }
                else
                {
                    crc_out_bit = 0;
                };

                // shift crc remainder to the left
                crc_out <<= 1;

                // insert next input bit into the remainder
                if ((crc_in & 0x80000000) != 0)
                {
                    crc_out |= 0x0001;
                }
                crc_in <<= 1;
                // read a new byte, which slides up by one bit
                bitnrin++;
                if (bitnrin == 8 && Number_of_bytes != 0)
                {
                    crc_in += byteCRCBufferSetupInfo[bytenr++];
                    Number_of_bytes--;
                    bitnrin = 0;
                }

                // join the two
                if (crc_out_bit == 1)
                {
                    crc_out ^= crc_poly;
                }

                crc_out_bit = 0;
            }
            return crc_out;
        }

        //FUNTION TO CALCULATE UNIT INFO CRC.
        public ushort CalculateUnitInfoCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            // The same algorithm as CalculatePingCRC, run over byteCRCBufferUnitInfo.
            int crc_initial_bits = 4;
            byte bytenr = 0;
            byte initial_count = 0;
            byte bitnrin = 0;
            byte crc_out_bit = 0;
            ushort i = 0;
            int bits_read = Number_of_bytes * 8;
            ushort crc_out = prev_crc;
            ushort crc_poly = 0x1021;
            UInt32 crc_in = 0;

            // concatenate the first "initial_count" bytes into the initial bit buffer
            do
            {
                crc_in <<= 8;
                crc_in += byteCRCBufferUnitInfo[bytenr++];
                Number_of_bytes--;
                initial_count++;
            } while (Number_of_bytes != 0 && initial_count < crc_initial_bits);

            // if reached end of message with lass than the "initial_count" bytes, shift appropriately
            if (initial_count < crc_initial_bits)
            {
                for (i = 0; i < (crc_initial_bits - initial_count); i++)
                {
                    crc_in <<= 8;
                }
            }

            // main calculation loop
            for (i = 0; i < bits_read; i++)
            {
                // take the crc out bit
                if ((crc_out & 0x8000) != 0)
                {
                    crc_out_bit = 1;
                }
                else
                {
                    crc_out_bit = 0;
                };

                // shift crc remainder to the left
                crc_out <<= 1;

                // insert next input bit into the remainder
                if ((crc_in & 0x80000000) != 0)
                {
                    crc_out |= 0x0001;
                }
                crc_in <<= 1;
                // read a new byte, which slides up by one bit
                bitnrin++;
                if (bitnrin == 8 && Number_of_bytes != 0)
                {
                    crc_in += byteCRCBufferUnitInfo[bytenr++];
                    Number_of_bytes--;
                    bitnrin = 0;
                }

                // join the two
                if (crc_out_bit == 1)
                {
                    crc_out ^= crc_poly;
                }

                crc_out_bit = 0;
            }
            return crc_out;
        }
        
        //FUNCTION TO GET INITIAL SETUP INFORMATION FROM DEVICE FOLLOWING A SEARCH FOR DEVICE.
        public void GetInitialSetupInformationFromPing()
        {
            // Setup section offsets: registration at 139 (10 bytes), odometer at 149 (6), date at
            // 155 (8), make/type at 163 (50), value at 213 (7). Together they span bytes 139 to
            // 219.
            byte[] byteDisplayRegNr = new byte[10];
            byte[] byteDisplayOdoReading = new byte[6];
            byte[] byteDisplayDate = new byte[8];
            byte[] byteDisplayVehicleMakeType = new byte[50];
            byte[] byteDisplayVehicleValue = new byte[7];

            byte byteFirst = 0;
            byte byteSecond = 0;
            byte byteThird = 0;
            byte byteFourth = 0;
            byte byteFifth = 0;

            //get reg number
            for (int intcount = 0; intcount <= 9; intcount ++)
            {
                byteFirst = byteReceiveBuffer[intcount + 139];
                byteDisplayRegNr[intcount] = byteFirst;
            }

            //get odo reading
            for (int intcount = 0; intcount <= 5; intcount ++)
            {
                byteSecond = byteReceiveBuffer[intcount + 149];
                byteDisplayOdoReading[intcount] = byteSecond;
            }
            
            //get date
            for (int intcount = 0; intcount <= 7; intcount ++)
            {
                byteThird = byteReceiveBuffer[intcount + 155];
                byteDisplayDate[intcount] = byteThird;
            }

            //get VehicleMakeType
            for (int intcount = 0; intcount <= 49; intcount++)
            {
                byteFourth = byteReceiveBuffer[intcount + 163];
                byteDisplayVehicleMakeType[intcount] = byteFourth;
            }

            //get vehicle value
            for (int intcount = 0; intcount <= 6; intcount++)
            {
                byteFifth = byteReceiveBuffer[intcount + 213];
                byteDisplayVehicleValue[intcount] = byteFifth;
            }

            strDisplayRegNr = System.Text.Encoding.UTF8.GetString(byteDisplayRegNr, 0, byteDisplayRegNr.Length);
            strDisplayOdoReading = System.Text.Encoding.UTF8.GetString(byteDisplayOdoReading, 0, byteDisplayOdoReading.Length);
            strDisplayDate = System.Text.Encoding.UTF8.GetString(byteDisplayDate, 0, byteDisplayDate.Length);
            // The 8 date characters gain two slashes: "12345678" becomes "1234/5678", then
            // "1234/56/78".
            strDisplayDate = strDisplayDate.Insert(4, "/");
            strDisplayDate = strDisplayDate.Insert(7, "/");
            strDisplayVehicleMakeType = System.Text.Encoding.UTF8.GetString(byteDisplayVehicleMakeType, 0, byteDisplayVehicleMakeType.Length);
            strDisplayVehicleValue = System.Text.Encoding.UTF8.GetString(byteDisplayVehicleValue, 0, byteDisplayVehicleValue.Length);
        
        }

        //FUNCTION TO GET UNIT INFORMATION FROM DEVICE FOLLOWING A SEARCH FOR DEVICE.
        public void GetUnitInformationFromPing()
        {
            double dblBytesPerLog = 60;
            double dblPackets = 0;
            byte byteFirst = 0;
            string strSWVersionNrAndSerialNrString;
            byte byteHighest = 0;
            byte byteHighMid = 0;
            byte byteLowMid = 0;
            byte byteLowest = 0;

            uint uintHighest = 0;
            uint uintHighMid = 0;
            uint uintLowMid = 0;
            uint uintLowest = 0;

            // The capacity is fixed at 524288 bytes, which is 512 kilobytes of 1024 bytes.
            dblTotalMemoryCapacity = 524288; //bytes
            dblPacketSize = 1024.0;
            dblTotalkiloBytes = dblTotalMemoryCapacity / 1024; //kbytes.        
            
            //read unit specification data.
            for (int intCount = 274; intCount < 291; intCount++)
            {
                // Bytes 274 to 290 (17 bytes) go into byteUnitInformation. Its last four are the
                // used-memory bytes read next.
                byteFirst = byteReceiveBuffer[intCount];
                byteUnitInformation[intCount - 274] = byteFirst;
            }

            //convert total memory used into dblTotalMemoryUsageUsed
            byteHighest = byteReceiveBuffer[287];
            // Bytes 287 to 290 form a big-endian 32-bit count of bytes used: 00 00 0B B8 gives
            // 3000.
            byteHighMid = byteReceiveBuffer[288];
            byteLowMid = byteReceiveBuffer[289];
            byteLowest = byteReceiveBuffer[290];            

            uintHighest = byteHighest;
            uintHighest <<= 24;
            
            uintHighMid = byteHighMid;
            uintHighMid <<= 16;
            
            uintLowMid = byteLowMid;
            uintLowMid <<= 8;

            uintLowest = byteLowest;
            
            // The log estimate divides the bytes used by 60. Convert.ToInt16 rounds half to even,
            // and 1 is added onto the field zeroed by ConnectDeviceCOMPort. 3000 gives 50 + 1 =
            // 51, and 3030 (50.5) gives 50 + 1 = 51.
            dblTotalMemoryUsageUsed = uintHighest + uintHighMid + uintLowMid + uintLowest;
                        
            //dividing by 60 to estimate the amount of logs taken.
            dblPackets = dblTotalMemoryUsageUsed / dblBytesPerLog;

            //convert from double dblPacket to int result for the progress bar estimate.
            intAmountOfLogsTakenResult = intAmountOfLogsTakenResult + System.Convert.ToInt16(dblPackets) + 1;

            // For 3000 bytes used: 521288 bytes left, about 2.93 KB used, and about 0.57 percent
            // of capacity.
            dblTotalMemoryUsageLeft = dblTotalMemoryCapacity - dblTotalMemoryUsageUsed;
            dblTotalkiloBytesUsed = dblTotalMemoryUsageUsed / dblPacketSize;
            dblTotalkiloBytesLeft = dblTotalMemoryUsageLeft / dblPacketSize;
            dblTotalMemoryPercentageUsed = (dblTotalMemoryUsageUsed / dblTotalMemoryCapacity) * 100;

            //read unit information and separate fields into appropriate variables.
            strSWVersionNrAndSerialNrString = System.Text.Encoding.UTF8.GetString(byteUnitInformation, 0, byteUnitInformation.Length);            
            // The first three characters are the software version, which BootloadDevice compares
            // and sends. The next ten are the serial number. The remaining four bytes are the
            // used-memory count.
            strSWVersionNr = strSWVersionNrAndSerialNrString.Substring(0, 3);
            strSerialNr = strSWVersionNrAndSerialNrString.Substring(3, 10);

        }

	}

}
