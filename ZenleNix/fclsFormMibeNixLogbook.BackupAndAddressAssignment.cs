using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace ZenleNix
{
    public partial class fclsFormMibeNixLogbook : Form
    {
        #region Classes and Methods

        public void ConfigureManualGUIUpdating()
        {
            // Allow manual update only
            gbManualUpdate.Enabled = true;
        }

        public void ConfigureAuotmatedGUIUpdating()
        {
        }

        public void ClearActualFuelOilColumns()
        {
            int RowIndex = 0; // set variable to zero

            //Set progress bar properties
            toolStripProgressBarStatus.Maximum = 100;
            toolStripProgressBarStatus.Value = 0;
            toolStripLabelDeviceStatusDescription.Text = "CLEARING ACTUAL FUEL AND OIL COSTS COLUMN.";

            // Clear actual fuel and oil costs column
            for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
            {
                // Clear cell 7: Actual Fuel And Oil Costs (R)
                LogbookDataGridView.Rows[RowIndex].Cells[7].Value = ""; RowIndex++; toolStripProgressBarStatus.Value = 50;
            }
            toolStripLabelDeviceStatusDescription.Text = "SARS ESTIMATED FUEL AND OIL COSTS COLUMN CLEARED.";
            toolStripProgressBarStatus.Value = 100; // status bar to 100 %
        }

        public void ClearActualRepairsMaintenanceColumns()
        {
            int RowIndex = 0; // set variable to zero

            //Set progress bar properties
            toolStripProgressBarStatus.Maximum = 100;
            toolStripProgressBarStatus.Value = 0;
            toolStripLabelDeviceStatusDescription.Text = "CLEARING ACTUAL REPAIRS AND MAINTENANCE COSTS COLUMN.";

            // Clear actual repairs and maintenance costs column
            for (int i = 0; i < LogbookDataGridView.Rows.Count; i++)
            {
                // Clear cell 8: Repairs And Maintenance Costs (R)
                LogbookDataGridView.Rows[RowIndex].Cells[8].Value = ""; RowIndex++; toolStripProgressBarStatus.Value = 50;
            }
            toolStripLabelDeviceStatusDescription.Text = "SARS ESTIMATED REPAIRS AND MAINTENANCE COSTS COLUMN CLEARED.";
            toolStripProgressBarStatus.Value = 100; // status bar to 100 %
        }

        public void CreateMainFolderDirectory()
        {
            // First create the OUTPUT folder where all logbooks are to be saved.
            string strLogbookOutputFolder = strDevicePathDirectories[3];
            DirectoryInfo directoryLogbookOutputInfo = new DirectoryInfo(strLogbookOutputFolder);
            if (!directoryLogbookOutputInfo.Exists) // create directory if it doesnt exist
            {
                directoryLogbookOutputInfo.Create();
            }
        }

        public string CreateSubFolderDirectory()
        {
            // Create subfolder directory in path INSTALLERS
            string strInstallersOutputFolder = strDevicePathDirectories[3];
            DirectoryInfo directoryInstallersOutputInfo = new DirectoryInfo(strInstallersOutputFolder);
            string strSubfolderDirectoryName = toolStripComboBoxInitialSetupInformation.Items[0].ToString();
            strSubfolderDirectoryName = strSubfolderDirectoryName.Substring(21, 8).TrimEnd('\0'); // Get Final String, less the zero bytes a registration under eight characters leaves in its field
            string removed;
            char RemoveChar = ' '; // remove space character
            // Remove the character
            while (strSubfolderDirectoryName.Contains(RemoveChar))
            {
                int position = strSubfolderDirectoryName.IndexOf(RemoveChar);
                removed = strSubfolderDirectoryName.Remove(position, 1);
                strSubfolderDirectoryName = removed;
                if (!strSubfolderDirectoryName.Contains(RemoveChar))
                {
                    break;
                }
            }
            DirectoryInfo directoryInstallerOutputSubFolder = directoryInstallersOutputInfo.CreateSubdirectory(strSubfolderDirectoryName);
            return directoryInstallerOutputSubFolder.ToString();
        }

        public string BackupMibeNixData(string strPathResult)
        {
            string row = null;
            string column = null;
            string columnHeaders = null;
            string removed = null;
            char RemoveChar = ',';
            int position = 0;
            string strRowCount = null;

            columnHeaders = LogbookDataGridView.Columns[0].HeaderText + "," +
                LogbookDataGridView.Columns[1].HeaderText + "," +
                LogbookDataGridView.Columns[2].HeaderText + "," +
                LogbookDataGridView.Columns[3].HeaderText + "," +
                LogbookDataGridView.Columns[4].HeaderText + "," +
                LogbookDataGridView.Columns[5].HeaderText + "," +
                LogbookDataGridView.Columns[6].HeaderText + "," +
                LogbookDataGridView.Columns[7].HeaderText + "," +
                LogbookDataGridView.Columns[8].HeaderText + ",";

            //Check if logbook file exists
            if (!File.Exists(strPathResult))
            {
                StreamWriter writer = File.CreateText(strPathResult);
                try
                {
                    writer.WriteLine(columnHeaders); //write first-line headers
                    foreach (DataGridViewRow Row in LogbookDataGridView.Rows)
                    {
                        row = string.Empty;
                        foreach (DataGridViewCell cell in Row.Cells)
                        {
                            if (cell.ColumnIndex == 9)
                            {
                                break;
                            }
                            column = Convert.ToString(cell.Value);
                            while (column.Contains(RemoveChar))
                            {
                                position = column.IndexOf(RemoveChar);
                                removed = column.Remove(position, 1);
                                column = removed;
                                if (!column.Contains(RemoveChar))
                                {
                                    break;
                                }
                            }
                            row = row + column + ",";
                        }
                        writer.WriteLine(row);
                    }
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Dispose();
                    }
                }

            }
            strRowCount = LogbookDataGridView.RowCount.ToString();
            return strRowCount;
        }

        public void PopulateRestoredDataInDataGridView(string[] strarrayDataArray)
        {
            // Set strings for column data to be updated. A backup line ends with a comma, so it
            // splits into one value more than the grid has columns; Mono, unlike .NET, does not
            // drop values past the last column.
            string[] col = strarrayDataArray.Take(LogbookDataGridView.ColumnCount).ToArray();

            // Update LogbookDataGridView to display data properly in columns *************************
            LogbookDataGridView.Rows.Add(col);
            // The settings list restores an unchecked item from this unfiltered copy.
            PopulateDefaultLoggedDataInDataGridView(col);
            LogbookDataGridView.Columns[0].DisplayIndex = 0; // Date
            LogbookDataGridView.Columns[1].DisplayIndex = 1; // Start Time
            LogbookDataGridView.Columns[2].DisplayIndex = 2; // End Time
            LogbookDataGridView.Columns[3].DisplayIndex = 3; // Kilometres
            LogbookDataGridView.Columns[4].DisplayIndex = 4; // Reg Nr
            LogbookDataGridView.Columns[5].DisplayIndex = 5; // Type
            LogbookDataGridView.Columns[6].DisplayIndex = 6; // Name & Address
            LogbookDataGridView.Columns[7].DisplayIndex = 7; // Actual Fuel And Oil Costs (R)
            LogbookDataGridView.Columns[8].DisplayIndex = 8; // Repairs And Maintenance Costs (R)
        }

        public string UpdateRegNrDatabaseFile(string strDisplayRegNr)
        {
            // Declare local constant and variables
            string path = null;
            string strFilename = "RegNrLookupTable.csv";
            char RemoveChar = ' ';
            string removed = null;
            int position = 0;
            string strDevicePath = strDevicePathDirectories[8];
            DirectoryInfo deviceDirectoryInfo = new DirectoryInfo(strDevicePath);
            bool Result = false;
            string[] lines = null;

            // Replace " " empty characters with ""
            if (strDisplayRegNr != null)
            {
                while (strDisplayRegNr.Contains(RemoveChar))
                {
                    position = strDisplayRegNr.IndexOf(RemoveChar);
                    removed = strDisplayRegNr.Remove(position, 1);
                    strDisplayRegNr = removed;
                    if (!strDisplayRegNr.Contains(RemoveChar))
                    {
                        break;
                    }
                }
                // make strDisplayRegNr to uppercase
                strDisplayRegNr = strDisplayRegNr.ToUpper();
            }

            if (!deviceDirectoryInfo.Exists)
            {
                deviceDirectoryInfo.Create();
                Thread.Sleep(500);
            }
            path = deviceDirectoryInfo.ToString() + "\\" + strFilename; // registration number lookup table file for the ComboBox

            // Check if the file already exists, if not create new file
            if (!File.Exists(path))
            {
                // Create StreamWriter to write the entire content to a new file.
                using (StreamWriter writer = File.CreateText(path))
                {
                    if (strDisplayRegNr != null)
                    {
                        writer.WriteLine(strDisplayRegNr);
                    }
                }
            }
            else
            {
                try
                {
                    // Open the file and read all lines from it and place it in a array
                    lines = File.ReadAllLines(path);

                    // Then add the new Reg Nr to the list
                    List<String> lst = new List<String>();
                    foreach (var item in lines)
                    {
                        if (strDisplayRegNr == item) { Result = true; }
                    }
                    if (Result == false && strDisplayRegNr != null) // add unique Reg Nr's only
                    {
                        lst.AddRange(lines);
                        lst.Insert(0, strDisplayRegNr);
                        // Put the lst into the array to be written to the file
                        File.WriteAllLines(path, lst.ToArray());
                    }

                    // Open the file and read all lines from it and place it in a array
                    lines = File.ReadAllLines(path);
                    // Update the ComboBox
                    toolStripComboBoxDifferentRegNr.Items.Clear();
                    for (int x = 0; x < lines.Length; x++)
                    {
                        if (lines[x] != "")
                        {
                            toolStripComboBoxDifferentRegNr.Items.Add(lines[x]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception: " + ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    //Set status label1 properties
                    toolStripLabelDeviceStatusDescription.Text = "UPDATING REGISTRATION NUMBER FILE.";
                }
            }
            return "";
        }
       
        public string[] AssignNameAddressToCoordinatesManually(string[] strarray)
        {
            // Declare string local varibles
            String strFix = "";
            String gpsParsing = "";
            String strSarsStartEndCoordinateAddress = "";
            // Declare local ints
            int param = 0;
            int intStartAdressCoordinates = 0;
            int intSarsStartEndCoordinateAddress = 0;
            int intSarsStartEndCoordinateAddressArrayCount1 = 1;
            int position = 0;
            char RemoveChar1 = ' ';
            char RemoveChar2 = '.';
            string RemoveChar3 = "'";
            char RemoveChar4 = ';';
            // string boundary of 12,000
            string[] strArray = new string[12000];
            bool condition = false;

            strFix = strarray[1];
            while (strFix.Contains(RemoveChar1))
            {
                position = strFix.IndexOf(RemoveChar1);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar1))
                {
                    break;
                }
            }

            // Remove all the '.' characters in a given index
            while (strFix.Contains(RemoveChar2))
            {
                position = strFix.IndexOf(RemoveChar2);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar2))
                {
                    break;
                }
            }
            // Remove all the apostrophe characters in a given index
            while (strFix.Contains(RemoveChar3))
            {
                position = strFix.IndexOf(RemoveChar3);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar3))
                {
                    break;
                }
            }
            // Remove all the semi-colon characters in a given index
            while (strFix.Contains(RemoveChar4))
            {
                position = strFix.IndexOf(RemoveChar4);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar4))
                {
                    break;
                }
            }
            // GPS header POS_array0, ..., POS_array9 contains GPS data bytes
            try
            {
                while (strStartEndCoordinateBuffer[intStartAdressCoordinates] != null)
                {
                    if (condition) { break; }
                    for (int i = 0; i < strFix.Length; i++)
                    {
                        POS_array[i] = Convert.ToByte(strFix[i]);
                    }
                    GPSReadGLL(); // read first strarray[0]
                    strSarsStartEndCoordinateAddress = strStartEndCoordinateBuffer[intSarsStartEndCoordinateAddress];
                    for (int j = 0; j < strSarsStartEndCoordinateAddress.Length; j++)
                    {
                        POS_array[j] = Convert.ToByte(strSarsStartEndCoordinateAddress[j]);
                    }
                    Returnvalue = GPSReadGLL(); // read second strarray[1]. GPS can only be calculated for two data-streams.
                    if (Returnvalue >= 0 && Returnvalue <= 200)
                    {
                        strArray[intSarsStartEndCoordinateAddressArrayCount1] = strSarsStartEndCoordinateAddress; // Write location name and address to array
                        intSarsStartEndCoordinateAddressArrayCount1++; // Write to next index element in array
                        param++; // incriment counter
                    }
                    intSarsStartEndCoordinateAddress++; // counter for element in strStartEndCoordinateBuffer[] array
                    intStartAdressCoordinates++;
                }
            }
            catch (OverflowException) // try to protect the data when an overflow occurs
            {
                MessageBox.Show("Error code 513: A data format exception occured in the Logbook Data Grid View.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                condition = true;
            }
            // return strArray
            strArray[0] = param.ToString();
            return strArray;
        }

        public void ManualLogbookUpdate()
        {
            // Gather all the values in the CoordinateDataGridView and sort in command string to send to device
            int index = 0;
            for (int LogbookRow = 0; LogbookRow < LogbookDataGridView.Rows.Count - 1; LogbookRow++)
            {
                LogbookDataGridView.Rows[LogbookRow].Cells[6].Value = CoordinateDataGridView.Rows[index].Cells[0].Value.ToString() + " to " + CoordinateDataGridView.Rows[index + 1].Cells[0].Value.ToString();
                index++; index++; // increment index twice
            }
        }

        public string[] AssignNameAddressToCoordinatesAutomatically(string[] strarray, ArrayList arrayStartEndCoordinateList)
        {
            // Declare string local varibles
            String strFix = strarray[0];
            String gpsParsing = "";
            String strSarsStartEndCoordinateAddress = "";
            // Declare local ints
            int param = 0;
            int counter1 = 0;
            int intSarsStartEndCoordinateAddress = 0;
            int intSarsStartEndCoordinateAddressArrayCount1 = 1;
            int position = 0;
            char RemoveChar1 = ' ';
            char RemoveChar2 = '.';
            string RemoveChar3 = "'";
            char RemoveChar4 = ';';
            // string boundary of 12,000
            string[] strArray = new string[12000];
            bool condition = false;
         
            strFix = strarray[0];
            // A temporary collection of data
            strarrayTempStartEndCoordinates = new String[arrayStartEndCoordinateList.Count];
            
            // Populate the arrayList object to string object which is acceptable to the function inputs of AssignNameAddressToCoordinatesAutomatically()
            for (int i = 0; i < arrayStartEndCoordinateList.Count; i++)
            {
                strarrayTempStartEndCoordinates[i] = arrayStartEndCoordinateList[i].ToString();
            }
            
            // Remove all the ' ' characters in a given index
            while (strFix.Contains(RemoveChar1))
            {
                position = strFix.IndexOf(RemoveChar1);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar1))
                {
                    break;
                }
            }

            // Remove all the '.' characters in a given index
            while (strFix.Contains(RemoveChar2))
            {
                position = strFix.IndexOf(RemoveChar2);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar2))
                {
                    break;
                }
            }
            // Remove all the apostrophe characters in a given index
            while (strFix.Contains(RemoveChar3))
            {
                position = strFix.IndexOf(RemoveChar3);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar3))
                {
                    break;
                }
            }
            // Remove all the semi-colon characters in a given index
            while (strFix.Contains(RemoveChar4))
            {
                position = strFix.IndexOf(RemoveChar4);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar4))
                {
                    break;
                }
            }
            // GPS header POS_array0, ..., POS_array9 contains GPS data bytes
            try
            {
                for (int i = 0; i < strarrayTempStartEndCoordinates.Length; i++)
                {
                    if (condition) { break; }
                    for (int j = 0; j < strFix.Length; j++)
                    {
                        POS_array[j] = Convert.ToByte(strFix[j]);
                    }
                    GPSReadGLL(); // read first strarray[0]
                    strSarsStartEndCoordinateAddress = strarrayTempStartEndCoordinates[intSarsStartEndCoordinateAddress];
                    for (int j = 0; j < strSarsStartEndCoordinateAddress.Length; j++)
                    {
                        POS_array[j] = Convert.ToByte(strSarsStartEndCoordinateAddress[j]);
                    }
                    Returnvalue = GPSReadGLL(); // read second strarray[1]. GPS can only be calculated for two data-streams.
                    if (Returnvalue >= 0 && Returnvalue <= 200)
                    {
                        strArray[intSarsStartEndCoordinateAddressArrayCount1] = strSarsStartEndCoordinateAddress; // Write location name and address to array
                        intSarsStartEndCoordinateAddressArrayCount1++; // Write to next index element in array
                        arrayStartEndCoordinateList.Remove(strSarsStartEndCoordinateAddress); // Remove starting index
                        param++; // incriment counter
                    }
                    intSarsStartEndCoordinateAddress++; // counter for element in strarrayTempStartEndCoordinates[] array
                    counter1++;
                }
            }
            catch (OverflowException) // try to protect the data when an overflow occurs
            {
                MessageBox.Show("Error code 513: A data format exception occured in the Logbook Data Grid View.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                condition = true;
            }
            // return strArray
            strArray[0] = param.ToString();
            return strArray;
        }

        public string[] AssignLookupTableNameAddressToCoordinatesAutomatically(string[] strarray, ArrayList arrayLookupTableStartEndCoordinateList)
        {
            // Declare string local varibles
            String strFix = strarray[0];
            String gpsParsing = "";
            String strSarsStartEndCoordinateAddress = "";
            // Declare local ints
            int param = 0;
            int counter1 = 0;
            int intSarsStartEndCoordinateAddress = 0;
            int intSarsStartEndCoordinateAddressArrayCount1 = 1;
            int position = 0;
            char RemoveChar1 = ' ';
            char RemoveChar2 = '.';
            string RemoveChar3 = "'";
            char RemoveChar4 = ';';
            // string boundary of 12,000
            string[] strArray = new string[12000];
            bool condition = false;

            strFix = strarray[0];
            // A temporary collection of data
            strarrayTempLookupTableStartEndCoordinates = new String[arrayLookupTableStartEndCoordinateList.Count];

            // Populate the arrayList object to string object which is acceptable to the function inputs of AssignLookupTableNameAddressToCoordinatesAutomatically()
            for (int i = 0; i < arrayLookupTableStartEndCoordinateList.Count; i++)
            {
                strarrayTempLookupTableStartEndCoordinates[i] = arrayLookupTableStartEndCoordinateList[i].ToString();
            }

            // Remove all the ' ' characters in a given index
            while (strFix.Contains(RemoveChar1))
            {
                position = strFix.IndexOf(RemoveChar1);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar1))
                {
                    break;
                }
            }

            // Remove all the '.' characters in a given index
            while (strFix.Contains(RemoveChar2))
            {
                position = strFix.IndexOf(RemoveChar2);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar2))
                {
                    break;
                }
            }
            // Remove all the apostrophe characters in a given index
            while (strFix.Contains(RemoveChar3))
            {
                position = strFix.IndexOf(RemoveChar3);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar3))
                {
                    break;
                }
            }
            // Remove all the semi-colon characters in a given index
            while (strFix.Contains(RemoveChar4))
            {
                position = strFix.IndexOf(RemoveChar4);
                gpsParsing = strFix.Remove(position, 1);
                strFix = gpsParsing;
                if (!strFix.Contains(RemoveChar4))
                {
                    break;
                }
            }
            // GPS header POS_array0, ..., POS_array9 contains GPS data bytes
            try
            {
                for (int i = 0; i < strarrayTempLookupTableStartEndCoordinates.Length; i++)
                {
                    if (condition) { break; }
                    for (int j = 0; j < strFix.Length; j++)
                    {
                        POS_array[j] = Convert.ToByte(strFix[j]);
                    }
                    GPSReadGLL(); // read first strarray[0]
                    strSarsStartEndCoordinateAddress = strarrayTempLookupTableStartEndCoordinates[intSarsStartEndCoordinateAddress];
                    for (int j = 0; j < strSarsStartEndCoordinateAddress.Length; j++)
                    {
                        POS_array[j] = Convert.ToByte(strSarsStartEndCoordinateAddress[j]);
                    }
                    Returnvalue = GPSReadGLL(); // read second strarray[1]. GPS can only be calculated for two data-streams.
                    if (Returnvalue >= 0 && Returnvalue <= 200)
                    {
                        strArray[intSarsStartEndCoordinateAddressArrayCount1] = strSarsStartEndCoordinateAddress; // Write location name and address to array
                        intSarsStartEndCoordinateAddressArrayCount1++; // Write to next index element in array
                        arrayLookupTableStartEndCoordinateList.Remove(strSarsStartEndCoordinateAddress); // Remove starting index
                        param++; // incriment counter
                    }
                    intSarsStartEndCoordinateAddress++; // counter for element in strarrayTempLookupTableStartEndCoordinates[] array
                    counter1++;
                }
            }
            catch (OverflowException) // try to protect the data when an overflow occurs
            {
                MessageBox.Show("Error code 513: A data format exception occured in the Logbook Data Grid View.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                condition = true;
            }
            // return strArray
            strArray[0] = param.ToString();
            return strArray;
        }

        public void AutomatedLogbookUpdate()
        {
            // Gather all the values in the CoordinateDataGridView and sort in command string to send to device
            int index = 0;
            for (int LogbookRow = 0; LogbookRow < LogbookDataGridView.Rows.Count - 1; LogbookRow++)
            {
                LogbookDataGridView.Rows[LogbookRow].Cells[6].Value = CoordinateDataGridView.Rows[index].Cells[0].Value.ToString() + " to " + CoordinateDataGridView.Rows[index + 1].Cells[0].Value.ToString();
                index++; index++; // increment index twice
            }
        }

        public uint GPSReadGLL()
        {
            // Declare GPS byte variables
            Byte param = 0;
            int intLL_int = 0;
            double dblLL_float = 0;
            double dblLL_decimal = 0;
            double dblAngularDistance = 0;
            double dblAngle = 0;
            uint intDistance = 0;

            Lat_old = Lat_new;
            Long_old = Long_new;

            // SARS coordinates parsing
            intLL_int = (POS_array[param] & 0x0f) * 10 + (POS_array[param + 1] & 0x0f);
            dblLL_float = (POS_array[param + 2] & 0x0f) * 10 + (POS_array[param + 3] & 0x0f);
            dblLL_float /= 60;
            dblLL_decimal = (POS_array[param + 4] & 0x0f) / 10.0;
            dblLL_decimal += (POS_array[param + 5] & 0x0f) / 100.0;
            dblLL_decimal += (POS_array[param + 6] & 0x0f) / 1000.0;
            dblLL_decimal += (POS_array[param + 7] & 0x0f) / 10000.0;
            dblLL_decimal += (POS_array[param + 8] & 0x0f) / 100000.0;
            dblLL_decimal *= 60;
            dblLL_decimal /= 3600;
            Lat_new = intLL_int + (float)dblLL_float + (float)dblLL_decimal;
            Lat_new /= (float)57.29578;

            param = 10;
            intLL_int = (POS_array[param] & 0x0f) * 100 + (POS_array[param + 1] & 0x0f) * 10 + (POS_array[param + 2] & 0x0f);
            dblLL_float = (POS_array[param + 3] & 0x0f) * 10 + (POS_array[param + 4] & 0x0f);
            dblLL_float /= 60;
            dblLL_decimal = (POS_array[param + 5] & 0x0f) / 10.0;
            dblLL_decimal += (POS_array[param + 6] & 0x0f) / 100.0;
            dblLL_decimal += (POS_array[param + 7] & 0x0f) / 1000.0;
            dblLL_decimal += (POS_array[param + 8] & 0x0f) / 10000.0;
            dblLL_decimal += (POS_array[param + 9] & 0x0f) / 100000.0;
            dblLL_decimal *= 60;
            dblLL_decimal /= 3600;
            Long_new = intLL_int + (float)dblLL_float + (float)dblLL_decimal;
            Long_new /= (float)57.29578;

            /*
                http://www.mathforum.org/library/drmath/view/51879.html

                theta = long2 - long1
                dist = acos(sin(lat1)*sin(lat2)+cos(lat1)*cos(lat2)*cos(theta))

                Let real number angularDistance = 
                   Arccos( ( Sin(Lat1) * Sin(Lat2) + Cos(Lat1) * Cos(Lat2) * Cos(Long1-Long2) ) )

                If the Earth is a perfect sphere, its radius is 
                about 6373 Kilometers, which multiplied by angularDistance gives a 
                distance in Kilometers.

                Distance = angularDistance * 6373000

                This fails if Lat1 = Lat2 and Long1 = Long2, because angularDistance 
                will equal zero. You might want to put in special code in this case to 
                produce Distance = 0. Or the arccosine could return a very small negative 
                number.
             */

            dblAngularDistance = Math.Sin(Lat_old) * Math.Sin(Lat_new) + Math.Cos(Lat_old) * Math.Cos(Lat_new) * Math.Cos(Long_old - Long_new);
            dblAngle = Math.Acos(dblAngularDistance);

            dblAngle *= 6373000;
            intDistance = (uint)dblAngle;
            return intDistance;
        }

        public void GetAndDisplayRights()
        {
            // Determin if the application is running with administrative rights
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            hasAdministrativeRight = principal.IsInRole(WindowsBuiltInRole.Administrator);
            lblRightsResult.Text = hasAdministrativeRight ? "Running with full rights" : "Running with limited rights";

            // Give indication that application is running with limited rights
            if (!hasAdministrativeRight)
            {
                SetUACShields();
                lblRightsResult.ForeColor = System.Drawing.Color.Red;
            }
            else // Give indication that application is running with full rights
            {
                lblRightsResult.ForeColor = System.Drawing.Color.Blue;
                btnElevate.Enabled = false;
                btnRunAppElevated.Enabled = false;
            }
        }

        public void SetUACShields()
        {
            // Set the buttons flat style so the shield can be seen
            btnElevate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            fclsFormMibeNixLogbook.SendMessage(btnElevate.Handle, BCM_SETSHIELD, 0, 1);

            btnRunAppElevated.FlatStyle = System.Windows.Forms.FlatStyle.System;
            fclsFormMibeNixLogbook.SendMessage(btnRunAppElevated.Handle, BCM_SETSHIELD, 0, 1);
        }

        public void RunElevated(string strFileName)
        {
            // Relaunch the application in elevated mode
            ProcessStartInfo startInfo = new ProcessStartInfo();
            
            startInfo.Verb = "runas";
            startInfo.FileName = strFileName;
            try
            {
                Process p = Process.Start(startInfo);
            }
                // User refused or cancelled the UAC window
            catch (Win32Exception)
            {
            }
        }

        public void AutoAdjustApplicationToPCScreenResolution()
        {
            // Declare local variables
            int width = 0;
            int width1 = 0;
            int width2 = 0;
            int width3 = 0;
            int width4 = 0;
            int height = 0;
            int height1 = 0;
            int height2 = 0;
            int height3 = 0;
            int height4 = 0;

            // Move the form to the upper left-hand corner of the screen and fill the working area, regardless of the resolution.
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = Screen.PrimaryScreen.WorkingArea.Size;

            //Main form
            width = this.Size.Width - 15;
            height = this.Size.Height - statusStripNetworkName.Size.Height - menuStripMainMenu.Size.Height - toolStripStatusToolBar.Size.Height - toolStrip1.Size.Height - tabControl1.ItemSize.Height - 20;
            tabControl1.Size = new System.Drawing.Size(width, height);
            width1 = this.Size.Width - 28;
            height1 = this.Size.Height - statusStripNetworkName.Size.Height - menuStripMainMenu.Size.Height - toolStripStatusToolBar.Size.Height - toolStrip1.Size.Height - tabControl1.ItemSize.Height - 56;
            this.gbMibeNixLogbook.Size = new System.Drawing.Size(width1, height1);

            width2 = this.Size.Width - 37;
            height2 = this.LogbookDataGridView.Size.Height;
            LogbookDataGridView.Size = new System.Drawing.Size(width2, height2);
            gbLogoSlogan.Location = new System.Drawing.Point((this.Size.Width / 2) - (gbLogoSlogan.Size.Width / 2), gbLogoSlogan.Location.Y);

            // Get & Save by Coordinates Start/End Destination
            width3 = (this.Size.Width / 2) - 15;
            height3 = this.Size.Height - statusStripNetworkName.Size.Height - menuStripMainMenu.Size.Height - toolStripStatusToolBar.Size.Height - toolStrip1.Size.Height - tabControl1.ItemSize.Height - 52;
            this.gbGoogleMapsStartLocation.Size = new System.Drawing.Size(width3, height3);

            width4 = (this.Size.Width / 2) - 15;
            height4 = this.Size.Height - statusStripNetworkName.Size.Height - menuStripMainMenu.Size.Height - toolStripStatusToolBar.Size.Height - toolStrip1.Size.Height - tabControl1.ItemSize.Height - 52;           
            this.gbGoogleMapsEndLocation.Size = new System.Drawing.Size(width4, height4);
            this.gbGoogleMapsEndLocation.Location = new System.Drawing.Point(this.Size.Width / 2 - 10, gbGoogleMapsEndLocation.Location.Y);
            gbEnterInitialSetupInfo.Location = new System.Drawing.Point((tabControl1.Size.Width / 2) - (gbEnterInitialSetupInfo.Size.Width / 2), (tabControl1.Size.Height / 2) - (gbEnterInitialSetupInfo.Size.Height / 2));
            gbEnterInitialSetupInfo.Visible = true;
        }

        #endregion
    }
}
