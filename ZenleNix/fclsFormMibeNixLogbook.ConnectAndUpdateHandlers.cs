/*
 * Handles results reported back to the logbook form: the outcome of a device connection, progress
 * of an application-update download, and the end of that update. When initial setup is reported as
 * done, CDCOMPortHandler cleans up the registration number, fills two toolstrip combo boxes,
 * stores the number, sets the memory bar and label, loads the day and night PWM values into
 * trackbars, enables the form and last calls ChooseThreads with the application-update selector.
 * Otherwise it opens the setup tab. An ArgumentOutOfRangeException in that work closes the form,
 * as FTP_PCAUpdateHandler does, while MFTPDownloadHandler only rewrites the status label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace ZenleNix
{
    //DECLARE THE FCLSFORMMIBENIXLOGBOOK FORM CLASS.

    /// <summary>
    /// 7/12/2015 DECLARE THE FCLSFORMMIBENIXLOGBOOK CLASS.
    /// </summary>
    public partial class fclsFormMibeNixLogbook : Form
    {
        //CREATE THE PUBLIC CDCOMPORTHANDLER METHOD.
        /// <summary>
        /// 7/12/2015 CHANGED FROM PUBLIC VOID CDCOMPORTHANDLER TO PUBLIC.
        /// THIS METHOD WILL HANDLE THE MIBENIX DEVICE CONNECTION RESULT.
        /// THIS METHOD WILL DISPLAY THE INITIAL SETUP INFORMATION, DEVICE INFORMATION AND MEMORY USAGE.
        /// </summary>
        public void CDCOMPortHandler(string strPortNameResult,
            byte[] byteReceiveBufferResult, bool bDeviceNotConnected,
            string strDisplayRegNr, string strDisplayOdoReading,
            string strDisplayDate, string strDisplayVehicleMakeType,
            string strDisplayVehicleValue, string strSWVersionNr,
            string strSerialNr, double dblTotalMemoryUsageUsed,
            double dblTotalMemoryCapacity, double dblPacketSize,
            double dblTotalkiloBytes, double dblTotalMemoryPercentageUsed,
            double dblTotalMemoryUsageLeft, double dblTotalkiloBytesUsed,
            double dblTotalkiloBytesLeft, int intAmountOfLogsTakenResult,
            bool bInitialSetupInfoResult)
        {
            //DECLARE AND INITIALIZE LOCAL VARIABLES.
            byte byteReceiveDayTimePWM = 0;
            // Both PWM locals start at zero and are overwritten only in the setup-done branch; the
            // other branch never reads them.
            byte byteReceiveNightTimePWM = 0;

            // Only ArgumentOutOfRangeException is caught. In this block it can come from the
            // ProgressBar.Value and TrackBar.Value setters when a value lies outside the control's
            // Minimum to Maximum range, or from indexing Items[0] or Items[1] on a combo box that
            // holds too few entries. Any other exception type passes on to the caller.
            try
            {
                //INITIAL SETUP INFORMATION TEST.
                if (bInitialSetupInfoResult)
                {
                    // the character to remove.
                    char charToRemove = ' ';

                    // Holds the shortened copy after each removal, because string.Remove returns a
                    // new string and leaves the original unchanged.
                    string removed = null;
                    // Inside the loop IndexOf always finds a match, since Contains has just
                    // returned true, so index is never -1 when it reaches Remove.
                    int index = 0;

                    // while the full list contains the current character.
                    while (strDisplayRegNr.Contains(charToRemove))
                    {
                        // get the index in the list of the current character.
                        index = strDisplayRegNr.IndexOf(charToRemove);

                        // remove the character from the list. 
                        removed = strDisplayRegNr.Remove(index, 1);
                        // Reassigning is what makes the loop progress; without it the same string
                        // would still contain the space and the while condition would never turn
                        // false. Only the plain space character is removed, so tabs or other
                        // whitespace remain.
                        strDisplayRegNr = removed;

                        // if the full list no longer contains the character, then break out of the while loop.
                        if (!(strDisplayRegNr.Contains(charToRemove)))
                            break;
                    }
                    // Worked example: "ab 12 cd" loses the space at index 2 to become "ab12 cd",
                    // then the one at index 4 to become "ab12cd", and ToUpper gives "AB12CD". This
                    // cleaned value is what the combo box and the database update both receive.
                    strDisplayRegNr = strDisplayRegNr.ToUpper();

                    //ADD INITIAL SETUP INFORMATION TO TOOLSTRIP COMBO BOX & CREATE DEFAULT TEXT INITIAL SETUP INFORMATION.
                    toolStripComboBoxInitialSetupInformation.Items.Add("Registration Number: " + strDisplayRegNr);
                    toolStripComboBoxInitialSetupInformation.Items.Add("Odometer Reading: " + strDisplayOdoReading);
                    toolStripComboBoxInitialSetupInformation.Items.Add("Date: " + strDisplayDate);
                    toolStripComboBoxInitialSetupInformation.Items.Add("Vehicle Make and Type: " + strDisplayVehicleMakeType);
                    toolStripComboBoxInitialSetupInformation.Items.Add("Vehicle Value: " + strDisplayVehicleValue);
                    // Items.Add appends without clearing the list. So Items[0] is the
                    // registration-number entry only when the box was empty before these five
                    // Adds; a repeat call leaves the earlier entries first and adds a second set
                    // after them.
                    toolStripComboBoxInitialSetupInformation.Text = toolStripComboBoxInitialSetupInformation.Items[0].ToString();

                    //ADD DEVICE INFORMATION TO TOOLSTRIP COMBO BOX & CREATE DEFAULT TEXT DEVICE INFORMATION.
                    toolStripComboBoxDeviceInformation.Items.Add("Port Connection: " + strPortNameResult);
                    toolStripComboBoxDeviceInformation.Items.Add("Firmware Version Number: " + strSWVersionNr);
                    toolStripComboBoxDeviceInformation.Items.Add("Serial Number: " + strSerialNr);
                    toolStripComboBoxDeviceInformation.Items.Add("Total Logs Taken: " + intAmountOfLogsTakenResult);
                    // Index 1 picks the second entry added above, so the box shows the firmware
                    // version line rather than the port line, again provided the box held no
                    // entries before this call.
                    toolStripComboBoxDeviceInformation.Text = toolStripComboBoxDeviceInformation.Items[1].ToString();

                    //UPDATE DATABASE FILE WITH REGISTRATION NUMBER INFORMATION.
                    UpdateRegNrDatabaseFile(strDisplayRegNr);
                    // Runs after the registration number has been passed to
                    // UpdateRegNrDatabaseFile. If a later step throws and the form closes, both of
                    // these calls have already taken effect.
                    CreateSubFolderDirectory();

                    //CONVERT PERCENTAGE USED TO LESSER VALUE <= 100% THAN INT TO BE USED FOR THE PROGRESSBAR.
                    lblMemoryPercentage.Text = dblTotalMemoryPercentageUsed.ToString("#0.0") + " %";
                    // The label keeps one decimal place while the bar gets a whole number, e.g.
                    // 42.7 shows "42.7 %" and sets the bar to 42; a whole number such as 50.0 sets it here.
                    progressBarMemoryUsage.Value = (int)Math.Min(dblTotalMemoryPercentageUsed, 100);
                    // Each band below covers the open interval between two consecutive whole
                    // percentages. Up to the band ending at 99, each writes the same value the
                    // truncating cast just produced, e.g. 0.6 gives 0 both ways. Because both
                    // comparisons are strict, a value landing exactly on a whole number matches no
                    // band and keeps the cast's result.
                    if ((dblTotalMemoryPercentageUsed > 0) && (dblTotalMemoryPercentageUsed < 1))
                    {
                        // Example: 0.4 shows "0.4 %" on the label while the bar stays at 0, so a
                        // nearly empty memory shows no bar at all.
                        progressBarMemoryUsage.Value = 0;
                    }
                    // Example: 1.4 falls in this band, so the bar is 1 and the label reads "1.4
                    // %".
                    if ((dblTotalMemoryPercentageUsed > 1) && (dblTotalMemoryPercentageUsed < 2))
                    {
                        progressBarMemoryUsage.Value = 1;
                    }
                    if ((dblTotalMemoryPercentageUsed > 2) && (dblTotalMemoryPercentageUsed < 3))
                    {
                        progressBarMemoryUsage.Value = 2;
                    }
                    if ((dblTotalMemoryPercentageUsed > 3) && (dblTotalMemoryPercentageUsed < 4))
                    {
                        progressBarMemoryUsage.Value = 3;
                    }
                    if ((dblTotalMemoryPercentageUsed > 4) && (dblTotalMemoryPercentageUsed < 5))
                    {
                        progressBarMemoryUsage.Value = 4;
                    }
                    if ((dblTotalMemoryPercentageUsed > 5) && (dblTotalMemoryPercentageUsed < 6))
                    {
                        progressBarMemoryUsage.Value = 5;
                    }
                    if ((dblTotalMemoryPercentageUsed > 6) && (dblTotalMemoryPercentageUsed < 7))
                    {
                        progressBarMemoryUsage.Value = 6;
                    }
                    if ((dblTotalMemoryPercentageUsed > 7) && (dblTotalMemoryPercentageUsed < 8))
                    {
                        progressBarMemoryUsage.Value = 7;
                    }
                    if ((dblTotalMemoryPercentageUsed > 8) && (dblTotalMemoryPercentageUsed < 9))
                    {
                        progressBarMemoryUsage.Value = 8;
                    }
                    if ((dblTotalMemoryPercentageUsed > 9) && (dblTotalMemoryPercentageUsed < 10))
                    {
                        progressBarMemoryUsage.Value = 9;
                    }
                    if ((dblTotalMemoryPercentageUsed > 10) && (dblTotalMemoryPercentageUsed < 11))
                    {
                        progressBarMemoryUsage.Value = 10;
                    }
                    if ((dblTotalMemoryPercentageUsed > 11) && (dblTotalMemoryPercentageUsed < 12))
                    {
                        progressBarMemoryUsage.Value = 11;
                    }
                    if ((dblTotalMemoryPercentageUsed > 12) && (dblTotalMemoryPercentageUsed < 13))
                    {
                        progressBarMemoryUsage.Value = 12;
                    }
                    if ((dblTotalMemoryPercentageUsed > 13) && (dblTotalMemoryPercentageUsed < 14))
                    {
                        progressBarMemoryUsage.Value = 13;
                    }
                    if ((dblTotalMemoryPercentageUsed > 14) && (dblTotalMemoryPercentageUsed < 15))
                    {
                        progressBarMemoryUsage.Value = 14;
                    }
                    if ((dblTotalMemoryPercentageUsed > 15) && (dblTotalMemoryPercentageUsed < 16))
                    {
                        progressBarMemoryUsage.Value = 15;
                    }
                    if ((dblTotalMemoryPercentageUsed > 16) && (dblTotalMemoryPercentageUsed < 17))
                    {
                        progressBarMemoryUsage.Value = 16;
                    }
                    if ((dblTotalMemoryPercentageUsed > 17) && (dblTotalMemoryPercentageUsed < 18))
                    {
                        progressBarMemoryUsage.Value = 17;
                    }
                    if ((dblTotalMemoryPercentageUsed > 18) && (dblTotalMemoryPercentageUsed < 19))
                    {
                        progressBarMemoryUsage.Value = 18;
                    }
                    if ((dblTotalMemoryPercentageUsed > 19) && (dblTotalMemoryPercentageUsed < 20))
                    {
                        progressBarMemoryUsage.Value = 19;
                    }
                    if ((dblTotalMemoryPercentageUsed > 20) && (dblTotalMemoryPercentageUsed < 21))
                    {
                        progressBarMemoryUsage.Value = 20;
                    }
                    if ((dblTotalMemoryPercentageUsed > 21) && (dblTotalMemoryPercentageUsed < 22))
                    {
                        progressBarMemoryUsage.Value = 21;
                    }
                    if ((dblTotalMemoryPercentageUsed > 22) && (dblTotalMemoryPercentageUsed < 23))
                    {
                        progressBarMemoryUsage.Value = 22;
                    }
                    if ((dblTotalMemoryPercentageUsed > 23) && (dblTotalMemoryPercentageUsed < 24))
                    {
                        progressBarMemoryUsage.Value = 23;
                    }
                    if ((dblTotalMemoryPercentageUsed > 24) && (dblTotalMemoryPercentageUsed < 25))
                    {
                        progressBarMemoryUsage.Value = 24;
                    }
                    if ((dblTotalMemoryPercentageUsed > 25) && (dblTotalMemoryPercentageUsed < 26))
                    {
                        progressBarMemoryUsage.Value = 25;
                    }
                    if ((dblTotalMemoryPercentageUsed > 26) && (dblTotalMemoryPercentageUsed < 27))
                    {
                        progressBarMemoryUsage.Value = 26;
                    }
                    if ((dblTotalMemoryPercentageUsed > 27) && (dblTotalMemoryPercentageUsed < 28))
                    {
                        progressBarMemoryUsage.Value = 27;
                    }
                    if ((dblTotalMemoryPercentageUsed > 28) && (dblTotalMemoryPercentageUsed < 29))
                    {
                        progressBarMemoryUsage.Value = 28;
                    }
                    if ((dblTotalMemoryPercentageUsed > 29) && (dblTotalMemoryPercentageUsed < 30))
                    {
                        progressBarMemoryUsage.Value = 29;
                    }
                    if ((dblTotalMemoryPercentageUsed > 30) && (dblTotalMemoryPercentageUsed < 31))
                    {
                        progressBarMemoryUsage.Value = 30;
                    }
                    if ((dblTotalMemoryPercentageUsed > 31) && (dblTotalMemoryPercentageUsed < 32))
                    {
                        progressBarMemoryUsage.Value = 31;
                    }
                    if ((dblTotalMemoryPercentageUsed > 32) && (dblTotalMemoryPercentageUsed < 33))
                    {
                        progressBarMemoryUsage.Value = 32;
                    }
                    if ((dblTotalMemoryPercentageUsed > 33) && (dblTotalMemoryPercentageUsed < 34))
                    {
                        progressBarMemoryUsage.Value = 33;
                    }
                    if ((dblTotalMemoryPercentageUsed > 34) && (dblTotalMemoryPercentageUsed < 35))
                    {
                        progressBarMemoryUsage.Value = 34;
                    }
                    if ((dblTotalMemoryPercentageUsed > 35) && (dblTotalMemoryPercentageUsed < 36))
                    {
                        progressBarMemoryUsage.Value = 35;
                    }
                    if ((dblTotalMemoryPercentageUsed > 36) && (dblTotalMemoryPercentageUsed < 37))
                    {
                        progressBarMemoryUsage.Value = 36;
                    }
                    if ((dblTotalMemoryPercentageUsed > 37) && (dblTotalMemoryPercentageUsed < 38))
                    {
                        progressBarMemoryUsage.Value = 37;
                    }
                    if ((dblTotalMemoryPercentageUsed > 38) && (dblTotalMemoryPercentageUsed < 39))
                    {
                        progressBarMemoryUsage.Value = 38;
                    }
                    if ((dblTotalMemoryPercentageUsed > 39) && (dblTotalMemoryPercentageUsed < 40))
                    {
                        progressBarMemoryUsage.Value = 39;
                    }
                    if ((dblTotalMemoryPercentageUsed > 40) && (dblTotalMemoryPercentageUsed < 41))
                    {
                        progressBarMemoryUsage.Value = 40;
                    }
                    if ((dblTotalMemoryPercentageUsed > 41) && (dblTotalMemoryPercentageUsed < 42))
                    {
                        progressBarMemoryUsage.Value = 41;
                    }
                    if ((dblTotalMemoryPercentageUsed > 42) && (dblTotalMemoryPercentageUsed < 43))
                    {
                        progressBarMemoryUsage.Value = 42;
                    }
                    if ((dblTotalMemoryPercentageUsed > 43) && (dblTotalMemoryPercentageUsed < 44))
                    {
                        progressBarMemoryUsage.Value = 43;
                    }
                    if ((dblTotalMemoryPercentageUsed > 44) && (dblTotalMemoryPercentageUsed < 45))
                    {
                        progressBarMemoryUsage.Value = 44;
                    }
                    if ((dblTotalMemoryPercentageUsed > 45) && (dblTotalMemoryPercentageUsed < 46))
                    {
                        progressBarMemoryUsage.Value = 45;
                    }
                    if ((dblTotalMemoryPercentageUsed > 46) && (dblTotalMemoryPercentageUsed < 47))
                    {
                        progressBarMemoryUsage.Value = 46;
                    }
                    if ((dblTotalMemoryPercentageUsed > 47) && (dblTotalMemoryPercentageUsed < 48))
                    {
                        progressBarMemoryUsage.Value = 47;
                    }
                    if ((dblTotalMemoryPercentageUsed > 48) && (dblTotalMemoryPercentageUsed < 49))
                    {
                        progressBarMemoryUsage.Value = 48;
                    }
                    if ((dblTotalMemoryPercentageUsed > 49) && (dblTotalMemoryPercentageUsed < 50))
                    {
                        progressBarMemoryUsage.Value = 49;
                    }
                    // Example: 50.3 passes the cast as 50 and this band writes 50 again, with the
                    // label reading "50.3 %".
                    if ((dblTotalMemoryPercentageUsed > 50) && (dblTotalMemoryPercentageUsed < 51))
                    {
                        progressBarMemoryUsage.Value = 50;
                    }
                    if ((dblTotalMemoryPercentageUsed > 51) && (dblTotalMemoryPercentageUsed < 52))
                    {
                        progressBarMemoryUsage.Value = 51;
                    }
                    if ((dblTotalMemoryPercentageUsed > 52) && (dblTotalMemoryPercentageUsed < 53))
                    {
                        progressBarMemoryUsage.Value = 52;
                    }
                    if ((dblTotalMemoryPercentageUsed > 53) && (dblTotalMemoryPercentageUsed < 54))
                    {
                        progressBarMemoryUsage.Value = 53;
                    }
                    if ((dblTotalMemoryPercentageUsed > 54) && (dblTotalMemoryPercentageUsed < 55))
                    {
                        progressBarMemoryUsage.Value = 54;
                    }
                    if ((dblTotalMemoryPercentageUsed > 55) && (dblTotalMemoryPercentageUsed < 56))
                    {
                        progressBarMemoryUsage.Value = 55;
                    }
                    if ((dblTotalMemoryPercentageUsed > 56) && (dblTotalMemoryPercentageUsed < 57))
                    {
                        progressBarMemoryUsage.Value = 56;
                    }
                    if ((dblTotalMemoryPercentageUsed > 57) && (dblTotalMemoryPercentageUsed < 58))
                    {
                        progressBarMemoryUsage.Value = 57;
                    }
                    if ((dblTotalMemoryPercentageUsed > 58) && (dblTotalMemoryPercentageUsed < 59))
                    {
                        progressBarMemoryUsage.Value = 58;
                    }
                    if ((dblTotalMemoryPercentageUsed > 59) && (dblTotalMemoryPercentageUsed < 60))
                    {
                        progressBarMemoryUsage.Value = 59;
                    }
                    if ((dblTotalMemoryPercentageUsed > 60) && (dblTotalMemoryPercentageUsed < 61))
                    {
                        progressBarMemoryUsage.Value = 60;
                    }
                    if ((dblTotalMemoryPercentageUsed > 61) && (dblTotalMemoryPercentageUsed < 62))
                    {
                        progressBarMemoryUsage.Value = 61;
                    }
                    if ((dblTotalMemoryPercentageUsed > 62) && (dblTotalMemoryPercentageUsed < 63))
                    {
                        progressBarMemoryUsage.Value = 62;
                    }
                    if ((dblTotalMemoryPercentageUsed > 63) && (dblTotalMemoryPercentageUsed < 64))
                    {
                        progressBarMemoryUsage.Value = 63;
                    }
                    if ((dblTotalMemoryPercentageUsed > 64) && (dblTotalMemoryPercentageUsed < 65))
                    {
                        progressBarMemoryUsage.Value = 64;
                    }
                    if ((dblTotalMemoryPercentageUsed > 65) && (dblTotalMemoryPercentageUsed < 66))
                    {
                        progressBarMemoryUsage.Value = 65;
                    }
                    if ((dblTotalMemoryPercentageUsed > 66) && (dblTotalMemoryPercentageUsed < 67))
                    {
                        progressBarMemoryUsage.Value = 66;
                    }
                    if ((dblTotalMemoryPercentageUsed > 67) && (dblTotalMemoryPercentageUsed < 68))
                    {
                        progressBarMemoryUsage.Value = 67;
                    }
                    if ((dblTotalMemoryPercentageUsed > 68) && (dblTotalMemoryPercentageUsed < 69))
                    {
                        progressBarMemoryUsage.Value = 68;
                    }
                    if ((dblTotalMemoryPercentageUsed > 69) && (dblTotalMemoryPercentageUsed < 70))
                    {
                        progressBarMemoryUsage.Value = 69;
                    }
                    if ((dblTotalMemoryPercentageUsed > 70) && (dblTotalMemoryPercentageUsed < 71))
                    {
                        progressBarMemoryUsage.Value = 70;
                    }
                    if ((dblTotalMemoryPercentageUsed > 71) && (dblTotalMemoryPercentageUsed < 72))
                    {
                        progressBarMemoryUsage.Value = 71;
                    }
                    if ((dblTotalMemoryPercentageUsed > 72) && (dblTotalMemoryPercentageUsed < 73))
                    {
                        progressBarMemoryUsage.Value = 72;
                    }
                    if ((dblTotalMemoryPercentageUsed > 73) && (dblTotalMemoryPercentageUsed < 74))
                    {
                        progressBarMemoryUsage.Value = 73;
                    }
                    if ((dblTotalMemoryPercentageUsed > 74) && (dblTotalMemoryPercentageUsed < 75))
                    {
                        progressBarMemoryUsage.Value = 74;
                    }
                    if ((dblTotalMemoryPercentageUsed > 75) && (dblTotalMemoryPercentageUsed < 76))
                    {
                        progressBarMemoryUsage.Value = 75;
                    }
                    if ((dblTotalMemoryPercentageUsed > 76) && (dblTotalMemoryPercentageUsed < 77))
                    {
                        progressBarMemoryUsage.Value = 76;
                    }
                    if ((dblTotalMemoryPercentageUsed > 77) && (dblTotalMemoryPercentageUsed < 78))
                    {
                        progressBarMemoryUsage.Value = 77;
                    }
                    if ((dblTotalMemoryPercentageUsed > 78) && (dblTotalMemoryPercentageUsed < 79))
                    {
                        progressBarMemoryUsage.Value = 78;
                    }
                    if ((dblTotalMemoryPercentageUsed > 79) && (dblTotalMemoryPercentageUsed < 80))
                    {
                        progressBarMemoryUsage.Value = 79;
                    }
                    if ((dblTotalMemoryPercentageUsed > 80) && (dblTotalMemoryPercentageUsed < 81))
                    {
                        progressBarMemoryUsage.Value = 80;
                    }
                    if ((dblTotalMemoryPercentageUsed > 81) && (dblTotalMemoryPercentageUsed < 82))
                    {
                        progressBarMemoryUsage.Value = 81;
                    }
                    if ((dblTotalMemoryPercentageUsed > 82) && (dblTotalMemoryPercentageUsed < 83))
                    {
                        progressBarMemoryUsage.Value = 82;
                    }
                    if ((dblTotalMemoryPercentageUsed > 83) && (dblTotalMemoryPercentageUsed < 84))
                    {
                        progressBarMemoryUsage.Value = 83;
                    }
                    if ((dblTotalMemoryPercentageUsed > 84) && (dblTotalMemoryPercentageUsed < 85))
                    {
                        progressBarMemoryUsage.Value = 84;
                    }
                    if ((dblTotalMemoryPercentageUsed > 85) && (dblTotalMemoryPercentageUsed < 86))
                    {
                        progressBarMemoryUsage.Value = 85;
                    }
                    if ((dblTotalMemoryPercentageUsed > 86) && (dblTotalMemoryPercentageUsed < 87))
                    {
                        progressBarMemoryUsage.Value = 86;
                    }
                    if ((dblTotalMemoryPercentageUsed > 87) && (dblTotalMemoryPercentageUsed < 88))
                    {
                        progressBarMemoryUsage.Value = 87;
                    }
                    if ((dblTotalMemoryPercentageUsed > 88) && (dblTotalMemoryPercentageUsed < 89))
                    {
                        progressBarMemoryUsage.Value = 88;
                    }
                    if ((dblTotalMemoryPercentageUsed > 89) && (dblTotalMemoryPercentageUsed < 90))
                    {
                        progressBarMemoryUsage.Value = 89;
                    }
                    if ((dblTotalMemoryPercentageUsed > 90) && (dblTotalMemoryPercentageUsed < 91))
                    {
                        progressBarMemoryUsage.Value = 90;
                    }
                    if ((dblTotalMemoryPercentageUsed > 91) && (dblTotalMemoryPercentageUsed < 92))
                    {
                        progressBarMemoryUsage.Value = 91;
                    }
                    if ((dblTotalMemoryPercentageUsed > 92) && (dblTotalMemoryPercentageUsed < 93))
                    {
                        progressBarMemoryUsage.Value = 92;
                    }
                    if ((dblTotalMemoryPercentageUsed > 93) && (dblTotalMemoryPercentageUsed < 94))
                    {
                        progressBarMemoryUsage.Value = 93;
                    }
                    if ((dblTotalMemoryPercentageUsed > 94) && (dblTotalMemoryPercentageUsed < 95))
                    {
                        progressBarMemoryUsage.Value = 94;
                    }
                    if ((dblTotalMemoryPercentageUsed > 95) && (dblTotalMemoryPercentageUsed < 96))
                    {
                        progressBarMemoryUsage.Value = 95;
                    }
                    if ((dblTotalMemoryPercentageUsed > 96) && (dblTotalMemoryPercentageUsed < 97))
                    {
                        progressBarMemoryUsage.Value = 96;
                    }
                    if ((dblTotalMemoryPercentageUsed > 97) && (dblTotalMemoryPercentageUsed < 98))
                    {
                        progressBarMemoryUsage.Value = 97;
                    }
                    if ((dblTotalMemoryPercentageUsed > 98) && (dblTotalMemoryPercentageUsed < 99))
                    {
                        progressBarMemoryUsage.Value = 98;
                    }
                    // This is the only band whose value differs from truncation. Values of 100 or
                    // more skip every band and keep the cast's result, which Math.Min caps at 100,
                    // e.g. 130.0 gives a full bar while the label still shows "130.0 %".
                    if ((dblTotalMemoryPercentageUsed > 99) && (dblTotalMemoryPercentageUsed < 100))
                    {
                        // Example: 99.4 first becomes 99 through the cast and is then raised to
                        // 100 here, so the bar reads full while the label shows "99.4 %".
                        progressBarMemoryUsage.Value = 100;
                    }

                    //SHOW LOGBOOK TAB PAGE.
                    ShowLogbookTabPage();

                    //GET THE CURRENT DAY TIME PWM VALUE IN THE MIBENIX DEVICE WITH THE GIVEN COMMAND & SET THE DAY TIME BRIGHTNESS TRACKBAR VALUE.
                    byteReceiveDayTimePWM = GetDayTimePWMValue();
                    // Convert.ToInt16 widens the byte, and dividing by 10 is integer division, so
                    // the PWM value maps to a tenth-step position: 75 gives 7 and 100 gives 10. A
                    // byte can reach 255, which gives 25; a result above the trackbar's Maximum
                    // makes the setter throw, and the catch below closes the form.
                    trackBarLEDDayTimeBrightness.Value = Convert.ToInt16(byteReceiveDayTimePWM) / 10;
                    // The value is read back from the trackbar after it is set. Only the
                    // full-brightness position writes the feedback label here, and every other
                    // position leaves the label's text as it was.
                    if (trackBarLEDDayTimeBrightness.Value == 10)
                    {
                        lblLEDDayTimeBrightnessFeedback.Text = "100%";
                    }

                    //GET THE CURRENT NIGHT TIME PWM VALUE IN THE MIBENIX DEVICE WITH THE GIVEN COMMAND & SET THE NIGHT TIME BRIGHTNESS TRACKBAR VALUE.
                    byteReceiveNightTimePWM = GetNightTimePWMValue();
                    // Uses the same mapping as the day-time trackbar: the night PWM byte divided
                    // by 10 with integer division, e.g. 40 gives 4. A result outside the
                    // trackbar's range throws and ends in Close.
                    trackBarLEDNightTimeBrightness.Value = Convert.ToInt16(byteReceiveNightTimePWM) / 10;
                    // As for the day trackbar, only position 10 updates the feedback text in this
                    // method.
                    if (trackBarLEDNightTimeBrightness.Value == 10)
                    {
                        lblLEDNightTimeBrightnessFeedback.Text = "100%";
                    }

                    //ENABLE HIDE OR UNHIDE CONTROLS.
                    //SETUP INTERNET/NETWORK CONNECTION ACCESS.
                    SetupMibeNixFormNetworkConnectionSettings(bNetworkConnection);

                    //REMOVE BUSY CURSOR.
                    this.UseWaitCursor = false;

                    //ENABLE CONTROLS ON THE FORM.
                    EnableMibeNixFormControls();

                    //DISPLAY RESULT.
                    toolStripLabelDeviceStatusDescription.Text = "DEVICE CONNECTION SUCCESSFUL.";
                    // Resets the logbook display caption for a freshly connected device. This runs
                    // only after the earlier steps have completed without an exception.
                    lblLogbookDisplayType.Text = "Contains no data";
                    // Keeps the manual update group disabled even though EnableMibeNixFormControls
                    // has just run, so this line has to stay after that call to take effect.
                    gbManualUpdate.Enabled = false;
                    // This message is set only in the setup-done branch. The other branch blanks
                    // it, so the label tells the user which path the last connection took.
                    lblISIConfiguredMessage.Text = "MibeNix Initial Setup Information is performed.";

                    // Called last in the branch, so the status text and enabled controls are
                    // already in place when it runs. If anything above throws
                    // ArgumentOutOfRangeException, this call is skipped and the form closes
                    // instead. The enum member is cast to byte to match the argument ChooseThreads
                    // takes.
                    ChooseThreads((byte)ThreadProcessParameters.FTP_PCApplicationUpdate);
                    
                }//END OF INITIAL SETUP INFORMATION TEST.
                else
                {
                    //DISPLAY RESULT.
                    toolStripLabelDeviceStatusDescription.Text = "ENTER INITIAL SETUP INFORMATION.";
                    // The setup-not-done path fills neither combo box, leaves the memory bar and
                    // trackbars untouched and does not call ChooseThreads. It only switches to the
                    // setup tab and applies the network settings with the class's
                    // bNetworkConnection value.
                    ShowInitialSetupInformationTabPage();

                    //ENABLE HIDE OR UNHIDE CONTROLS.
                    //SETUP INTERNET/NETWORK CONNECTION ACCESS.
                    SetupMibeNixFormNetworkConnectionSettings(bNetworkConnection);
                    // Clears any "performed" message left from an earlier successful connection.
                    lblISIConfiguredMessage.Text = "";

                }//END OF PRE INITIAL SETUP INFORMATION TEST.
            }//END OF TRY BLOCK.
            //HANDLE CDCPORT EXCEPTION.
            catch (ArgumentOutOfRangeException)
            {
                // Closes the whole form on any range error caught from the try block. Work done
                // before the throw is not undone, e.g. if the progress bar setter throws,
                // UpdateRegNrDatabaseFile has already received the registration number and both
                // combo boxes are already filled.
                Close();
            }
        }//END OF PUBLIC VOID CDCOMPORTHANDLER METHOD.

        //CREATE THE PUBLIC FTP_PCAUPDATEHANDLER METHOD.
        /// <summary>
        /// 7/12/2015 CHANGED FROM PUBLIC VOID FTP_PCAUPDATEHANDLER TO PUBLIC.
        /// THIS METHOD WILL HANDLE FTP APPLICATION UPDATE COMPLETION.
        /// THIS METHOD WILL CLOSE THE CURRENT FORM.
        /// </summary>
        public void FTP_PCAUpdateHandler()
        {
            // Closing the form is the whole response to the update finishing; no status text is
            // written first.
            Close();
        }//END OF PUBLIC VOID FTP_PCAUPDATEHANDLER METHOD.

        //CREATE THE PUBLIC MFTPDOWNLOADHANDLER METHOD.
        /// <summary>
        /// 7/12/2015 CHANGED FROM PUBLIC VOID MFTPDOWNLOADHANDLER TO PUBLIC.
        /// THIS METHOD WILL DISPLAY THE FTP APPLICATION UPDATE DOWNLOAD PROGRESS ON THE MAIN FORM.
        /// </summary>
        public void MFTPDownloadHandler(long lFTPAppUpdateFileMonitorSize)
        {
            //UPDATE LABEL TEXT AND COLOR.
            toolStripLabelDeviceStatusDescription.ForeColor = Color.White;
            // Shows the bytes received so far, taken from the argument, against the total held in
            // the class field lFTPAppUpdateFileSize. Example: arguments of 2048 with a field value
            // of 10240 show "DOWNLOADING UPDATES (2048 / 10240 BYTES)". The colour is set again on
            // every call, so it stays white even if another handler has changed it in between.
            toolStripLabelDeviceStatusDescription.Text = "DOWNLOADING UPDATES" + " (" + lFTPAppUpdateFileMonitorSize + " / " + lFTPAppUpdateFileSize + " BYTES)";
        }//END OF PUBLIC VOID MFTPDOWNLOADHANDLER METHOD.

    }//END OF PARTIAL PUBLIC CLASS FCLSFORMMIBENIXLOGBOOK DECLARATION.
}//END OF NAMESPACE ZENLENIX.
