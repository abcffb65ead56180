using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO.Ports;
using System.Threading;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Configuration.Install;

namespace ZenleNix
{
    public partial class fclsFormMibeNixLogbook : Form
    {
        /// <summary>
        /// This method is used to convert the unsigned 64 bit, lattitude and longitude to standard
        /// decimal degrees used by Google Maps
        /// </summary>
        public void ConvertLatLongToDecimalDegrees()
        {
            byte index = 0;
            int intDegree;
            double minDouble;
            double secDouble;
            
            //update new value to old value
            Lat_old = Lat_new;
            Long_old = Long_new;

            // Each position byte is an ASCII digit, and masking with 0x0F keeps its value ('3'
            // 0x33 gives 3). Bytes 0-1 are the latitude degrees, 2-3 its whole minutes, and 4-8
            // five digits of fractional minutes.
            intDegree = ((POS_array[index] & 0x0F) * 10) + (POS_array[index + 1] & 0x0F);
            minDouble = (POS_array[index + 2] & 0x0F) * 10 + (POS_array[index + 3] & 0x0F);
            minDouble /= 60;
            secDouble = (POS_array[index + 4] & 0x0F) / 10d;
            secDouble += (POS_array[index + 5] & 0x0F) / 100d;
            secDouble += (POS_array[index + 6] & 0x0F) / 1000d;
            secDouble += (POS_array[index + 7] & 0x0F) / 10000d;
            secDouble += (POS_array[index + 8] & 0x0F) / 100000d;
            // Multiplying by 60 and dividing by 3600 turns fractional minutes into degrees (the
            // same as dividing by 60). Example: digits "334512345" give 33 + 45/60 + 0.12345/60 =
            // 33.7520575.
            secDouble *= 60;
            secDouble /= 3600;
            // The result is stored as float, so only about seven significant digits survive (for
            // example 33.75206).
            Lat_new = intDegree + (float)minDouble + (float)secDouble;

            // The longitude starts at byte 10 and has three degree digits (10-12), then minutes
            // (13-14) and five fractional-minute digits (15-19). POS_array must hold at least 20
            // digit bytes.
            index = 10;
            intDegree = ((POS_array[index] & 0x0F) * 100) + ((POS_array[index + 1] & 0x0F) * 10) + (POS_array[index + 2] & 0x0F);
            minDouble = (POS_array[index + 3] & 0x0F) * 10 + (POS_array[index + 4] & 0x0F);
            minDouble /= 60;
            secDouble = (POS_array[index + 5] & 0x0F) / 10d;
            secDouble += (POS_array[index + 6] & 0x0F) / 100d;
            secDouble += (POS_array[index + 7] & 0x0F) / 1000d;
            secDouble += (POS_array[index + 8] & 0x0F) / 10000d;
            secDouble += (POS_array[index + 9] & 0x0F) / 100000d;

            secDouble *= 60;
            secDouble /= 3600;
            Long_new = intDegree + (float)minDouble + (float)secDouble;

            return;
        }

        /// <summary>
        /// This method is used to display the starting location with the Google Maps service
        /// </summary>
        public string SearchStartCoordinateGoogleMaps(string strLatitude, string strLongitude)
        {
            string strMethodResultCode = "Passed";

            // If either coordinate is empty the method returns "Failed" and no page is loaded.
            if (strLatitude == string.Empty || strLongitude == string.Empty)
            {
                
                strMethodResultCode = "Failed";
            }
            //  Valid Maps Parameters: q=xx.xxxx,xx.xxxx   (lattitude and longitude)
            //                         z=xx.xxxxxx         (zoom)
            //                         t=m or t=k          (map or aerial)

            if (strMethodResultCode == "Passed")
            {
                try
                {
                    StringBuilder strMapUriBuilder = new StringBuilder();
                    strMapUriBuilder.Append("http://maps.google.com/maps?q=");
                    // %2C is the URL-encoded comma that separates latitude and longitude in the q
                    // parameter.
                    if (strLatitude != String.Empty) strMapUriBuilder.Append(strLatitude + "%2C");
                    if (strLongitude != String.Empty) strMapUriBuilder.Append(strLongitude);
                    webBrowserGoogleMapsStartLocation.Navigate(strMapUriBuilder.ToString());
                }
                catch (Exception exception)
                {
                    // A navigation error is shown to the user, but the method still returns
                    // "Passed".
                    MessageBox.Show(exception.Message.ToString(), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                strMethodResultCode = "Failed";
            }

            return strMethodResultCode;
        }

        /// <summary>
        /// This method is used to display the ending location with the Google Maps service
        /// </summary>
        public string SearchEndCoordinateGoogleMaps(string strLatitude, string strLongitude)
        {
            string strMethodResultCode = "Passed";

            // If either coordinate is empty the method returns "Failed" and no page is loaded.
            if (strLatitude == string.Empty || strLongitude == string.Empty)
            {
                
                strMethodResultCode = "Failed";
            }
            //  Valid Maps Parameters: q=xx.xxxx,xx.xxxx   (lattitude and longitude)
            //                         z=xx.xxxxxx         (zoom)
            //                         t=m or t=k          (map or aerial)

            if (strMethodResultCode == "Passed")
            {
                try
                {
                    StringBuilder strMapUriBuilder = new StringBuilder();
                    strMapUriBuilder.Append("http://maps.google.com/maps?q=");
                    if (strLatitude != String.Empty) strMapUriBuilder.Append(strLatitude + "%2C");
                    if (strLongitude != String.Empty) strMapUriBuilder.Append(strLongitude);
                    webBrowserGoogleMapsEndLocation.Navigate(strMapUriBuilder.ToString());
                }
                catch (Exception exception)
                {
                    // A navigation error is shown to the user, but the method still returns
                    // "Passed".
                    MessageBox.Show(exception.Message.ToString(), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                strMethodResultCode = "Failed";
            }

            return strMethodResultCode;
        }
      
        /// <summary>
        /// This method is used to get the start geo information
        /// </summary>
        public string[] GetStartGeoLookupInformation(string[] strarrayStartEndCoordinatesResult)
        {
            string strGPSCoordinates = "";
            string strGPSCoordinates1 = "";
            string strLat = "";
            string strLongitude = "";
            string strLatResult = "";

            string[] strarrayGPSResults = new string[2];

            int index = 0;
            char charSpace = Convert.ToChar(" ");
            char charPeriod = Convert.ToChar(".");
            string strMinutes = "'";
            char charMinutes = Convert.ToChar(strMinutes);
            char charSemicolon = Convert.ToChar(";");

            if (bNetworkConnection == true)
            {
                toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION AVAILABLE.";
                gbGoogleMapsStartLocation.Enabled = true;
                gbGoogleMapsEndLocation.Enabled = true;
                webBrowserGoogleMapsStartLocation.Visible = true;
                webBrowserGoogleMapsEndLocation.Visible = true;

                // Only entry 0 of the input array is read.
                strGPSCoordinates = strarrayStartEndCoordinatesResult[0];
                strGPSCoordinates1 = strGPSCoordinates;
                // Spaces, periods, apostrophes and semicolons are removed so that only digit
                // characters remain. Their positions must then match the fixed offsets that
                // ConvertLatLongToDecimalDegrees reads.
                while (strGPSCoordinates1.Contains(charSpace))
                {
                    index = strGPSCoordinates1.IndexOf(charSpace);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }
                while (strGPSCoordinates1.Contains(charPeriod))
                {
                    index = strGPSCoordinates1.IndexOf(charPeriod);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }
                while (strGPSCoordinates1.Contains(charMinutes))
                {
                    index = strGPSCoordinates1.IndexOf(charMinutes);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }
                while (strGPSCoordinates1.Contains(charSemicolon))
                {
                    index = strGPSCoordinates1.IndexOf(charSemicolon);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }


                // Each remaining character is stored as its character code. The conversion masks
                // these codes down to digit values. Any character above 255 makes Convert.ToByte
                // throw OverflowException, which this method does not catch.
                for (int i = 0; i < strGPSCoordinates1.Length; i++)
                {
                    POS_array[i] = Convert.ToByte(strGPSCoordinates1[i]);
                }

                ConvertLatLongToDecimalDegrees();

                strLat = Convert.ToString(Lat_new);
                // The latitude is always given a leading minus sign, and the longitude never is.
                // The sign does not come from the device data.
                strLat = strLat.Insert(0, "-");
                strLongitude = Convert.ToString(Long_new);
                strarrayGPSResults[0] = strLat;
                strarrayGPSResults[1] = strLongitude;

            }
            else
            {
                toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION UNAVAILABLE.";
                gbGoogleMapsStartLocation.Enabled = false;
                gbGoogleMapsEndLocation.Enabled = false;
                webBrowserGoogleMapsStartLocation.Visible = false;
                webBrowserGoogleMapsEndLocation.Visible = false;
            }

            // With no network the array is returned with both entries null, and POS_array and
            // Lat_new/Long_new are left unchanged.
            return strarrayGPSResults;
        }

        /// <summary>
        /// This method is used to get the end geo information
        /// </summary>
        public string[] GetEndGeoLookupInformation(string[] strarrayStartEndCoordinatesResult)
        {
            string strGPSCoordinates = "";
            string strGPSCoordinates1 = "";
            string strLat = "";
            string strLongitude = "";
            string strLatResult = "";

            string[] strarrayGPSResults = new string[2];

            int index = 0;
            char charSpace = Convert.ToChar(" ");
            char charPeriod = Convert.ToChar(".");
            string strMinutes = "'";
            char charMinutes = Convert.ToChar(strMinutes);
            char charSemicolon = Convert.ToChar(";");

            if (bNetworkConnection == true)
            {
                toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION AVAILABLE.";
                gbGoogleMapsStartLocation.Enabled = true;
                gbGoogleMapsEndLocation.Enabled = true;
                webBrowserGoogleMapsStartLocation.Visible = true;
                webBrowserGoogleMapsEndLocation.Visible = true;

                strGPSCoordinates = strarrayStartEndCoordinatesResult[1];
                strGPSCoordinates1 = strGPSCoordinates;
                while (strGPSCoordinates1.Contains(charSpace))
                {
                    index = strGPSCoordinates1.IndexOf(charSpace);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }
                while (strGPSCoordinates1.Contains(charPeriod))
                {
                    index = strGPSCoordinates1.IndexOf(charPeriod);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }
                while (strGPSCoordinates1.Contains(charMinutes))
                {
                    index = strGPSCoordinates1.IndexOf(charMinutes);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }
                while (strGPSCoordinates1.Contains(charSemicolon))
                {
                    index = strGPSCoordinates1.IndexOf(charSemicolon);
                    strLatResult = strGPSCoordinates1.Remove(index, 1);
                    strGPSCoordinates1 = strLatResult;
                }


                for (int i = 0; i < strGPSCoordinates1.Length; i++)
                {
                    POS_array[i] = Convert.ToByte(strGPSCoordinates1[i]);
                }

                ConvertLatLongToDecimalDegrees();

                strLat = Convert.ToString(Lat_new);
                strLat = strLat.Insert(0, "-");
                strLongitude = Convert.ToString(Long_new);
                strarrayGPSResults[0] = strLat;
                strarrayGPSResults[1] = strLongitude;

            }
            else
            {
                toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION UNAVAILABLE.";
                gbGoogleMapsStartLocation.Enabled = false;
                gbGoogleMapsEndLocation.Enabled = false;
                webBrowserGoogleMapsStartLocation.Visible = false;
                webBrowserGoogleMapsEndLocation.Visible = false;
            }

            return strarrayGPSResults;
        }


        /// <summary>
        /// This method is used to get the start geo information
        /// </summary>
        public string[] ReverseGeoStartCoordinateConvert(string[] strarrayStartEndCoordinatesResult)
        {
            string strGPSCoordinates = "";
            string strGPSCoordinates1 = "";
            string strLat = "";
            string strLongitude = "";
            string strLatResult = "";

            string[] strarrayGPSResults = new string[2];

            int index = 0;
            char charSpace = Convert.ToChar(" ");
            char charPeriod = Convert.ToChar(".");
            string strMinutes = "'";
            char charMinutes = Convert.ToChar(strMinutes);
            char charSemicolon = Convert.ToChar(";");

            try
            {
                if(bNetworkConnection == true)
                {
                    toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION AVAILABLE.";
                    gbGoogleMapsStartLocation.Enabled = true;
                    gbGoogleMapsEndLocation.Enabled = true;
                    webBrowserGoogleMapsStartLocation.Visible = true;
                    webBrowserGoogleMapsEndLocation.Visible = true;

                    // Only entry 0 (the start coordinate) is read. The end variant reads entry 1.
                    strGPSCoordinates = strarrayStartEndCoordinatesResult[0];
                    strGPSCoordinates1 = strGPSCoordinates;
                    while (strGPSCoordinates1.Contains(charSpace))
                    {
                        index = strGPSCoordinates1.IndexOf(charSpace);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }
                    while (strGPSCoordinates1.Contains(charPeriod))
                    {
                        index = strGPSCoordinates1.IndexOf(charPeriod);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }
                    while (strGPSCoordinates1.Contains(charMinutes))
                    {
                        index = strGPSCoordinates1.IndexOf(charMinutes);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }
                    while (strGPSCoordinates1.Contains(charSemicolon))
                    {
                        index = strGPSCoordinates1.IndexOf(charSemicolon);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }


                    // A character above 255 throws OverflowException. The catch below reports it,
                    // and the returned entries stay null.
                    for (int i = 0; i < strGPSCoordinates1.Length; i++)
                    {
                        POS_array[i] = Convert.ToByte(strGPSCoordinates1[i]);
                    }

                    ConvertLatLongToDecimalDegrees();

                    strLat = Convert.ToString(Lat_new);
                    strLat = strLat.Insert(0, "-");
                    strLongitude = Convert.ToString(Long_new);
                    strarrayGPSResults[0] = strLat;
                    strarrayGPSResults[1] = strLongitude;

                }
                else
                {
                    toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION UNAVAILABLE.";
                    gbGoogleMapsStartLocation.Enabled = false;
                    gbGoogleMapsEndLocation.Enabled = false;
                    webBrowserGoogleMapsStartLocation.Visible = false;
                    webBrowserGoogleMapsEndLocation.Visible = false;
                }
            }
            catch (OverflowException oe)
            {
                toolStripLabelDeviceStatusDescription.Text = "Invalid Coordinate...????????????????????? " + oe.Message;
            }

            return strarrayGPSResults;
        }

        /// <summary>
        /// This method is used to get the end geo information
        /// </summary>
        public string[] ReverseGeoEndCoordinateConvert(string[] strarrayStartEndCoordinatesResult)
        {
            string strGPSCoordinates = "";
            string strGPSCoordinates1 = "";
            string strLat = "";
            string strLongitude = "";
            string strLatResult = "";

            string[] strarrayGPSResults = new string[2];

            int index = 0;
            char charSpace = Convert.ToChar(" ");
            char charPeriod = Convert.ToChar(".");
            string strMinutes = "'";
            char charMinutes = Convert.ToChar(strMinutes);
            char charSemicolon = Convert.ToChar(";");

            try
            {
                if(bNetworkConnection == true)
                {
                    toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION AVAILABLE.";
                    gbGoogleMapsStartLocation.Enabled = true;
                    gbGoogleMapsEndLocation.Enabled = true;
                    webBrowserGoogleMapsStartLocation.Visible = true;
                    webBrowserGoogleMapsEndLocation.Visible = true;

                    // Entry 1 of the input array holds the end coordinate.
                    strGPSCoordinates = strarrayStartEndCoordinatesResult[1];
                    strGPSCoordinates1 = strGPSCoordinates;
                    while (strGPSCoordinates1.Contains(charSpace))
                    {
                        index = strGPSCoordinates1.IndexOf(charSpace);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }
                    while (strGPSCoordinates1.Contains(charPeriod))
                    {
                        index = strGPSCoordinates1.IndexOf(charPeriod);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }
                    while (strGPSCoordinates1.Contains(charMinutes))
                    {
                        index = strGPSCoordinates1.IndexOf(charMinutes);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }
                    while (strGPSCoordinates1.Contains(charSemicolon))
                    {
                        index = strGPSCoordinates1.IndexOf(charSemicolon);
                        strLatResult = strGPSCoordinates1.Remove(index, 1);
                        strGPSCoordinates1 = strLatResult;
                    }


                    // A character above 255 throws OverflowException. The catch below reports it,
                    // and the returned entries stay null.
                    for (int i = 0; i < strGPSCoordinates1.Length; i++)
                    {
                        POS_array[i] = Convert.ToByte(strGPSCoordinates1[i]);
                    }

                    ConvertLatLongToDecimalDegrees();

                    strLat = Convert.ToString(Lat_new);
                    strLat = strLat.Insert(0, "-");
                    strLongitude = Convert.ToString(Long_new);
                    strarrayGPSResults[0] = strLat;
                    strarrayGPSResults[1] = strLongitude;

                }
                else
                {
                    toolStripLabelDeviceStatusDescription.Text = "INTERNET NETWORK CONNECTION UNAVAILABLE.";
                    gbGoogleMapsStartLocation.Enabled = false;
                    gbGoogleMapsEndLocation.Enabled = false;
                    webBrowserGoogleMapsStartLocation.Visible = false;
                    webBrowserGoogleMapsEndLocation.Visible = false;
                }
            }
            catch (OverflowException oe)
            {
                toolStripLabelDeviceStatusDescription.Text = "Invalid Coordinate...????????????????????? " + oe.Message;
            }

            return strarrayGPSResults;
        }
   
        /// <summary>
        /// This method abstracts the DataGridView setup procedure
        /// </summary>
        public void SetupCoorninateAssignerDataGridView()
        {
            CoordinateAssignerDataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
            CoordinateAssignerDataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            CoordinateAssignerDataGridView.ColumnHeadersDefaultCellStyle.Font = new Font(CoordinateAssignerDataGridView.Font, FontStyle.Bold);

            CoordinateAssignerDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            CoordinateAssignerDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            CoordinateAssignerDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            CoordinateAssignerDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CoordinateAssignerDataGridView.MultiSelect = true;

            CoordinateAssignerDataGridView.DefaultCellStyle.Font = new Font(CoordinateAssignerDataGridView.Font, FontStyle.Regular);
            CoordinateAssignerDataGridView.DefaultCellStyle.ForeColor = Color.Black;
            CoordinateAssignerDataGridView.BackgroundColor = Color.Black;
        }

        /// <summary>
        /// This method will verify the calcudated CRC to LED daytime value, and assist in insuring that the application is using
        /// a correct calculated result, and verifies that the MibeNix unit has successfuly set daytime LED brightness.
        /// </summary>
        public ushort VerifyDayTimeLEDBrightnessCRC()
        {
            // This is a double purpose method that is used to calculate the CRC and generate result.
            ushort crcResult;
            ushort numofbytes = 131;
            ushort prevcrc = 0x00;
            ushort par;
            ushort par1;

            // Command byte 0 is left out of the CRC, so the buffer gets command bytes 1 onward.
            // The number copied comes from byteCRCBufferInitialSetupInfo.Length, not from the 131
            // bytes the CRC reads, so both buffers and the command must be sized to match.
            for (int i = 0; i < byteCRCBufferInitialSetupInfo.Length; i++)
            {
                byteCRCBufferDaytimeLED[i] = byteSendLEDDayTimeBrightnessCmd[i + 1];
            }

            // The CRC covers 131 bytes (command bytes 1-131), starting from 0.
            crcResult = CalculateDayTimeLEDBrightnessCRC(numofbytes, prevcrc);
            par = crcResult;
            par >>= 8;
            byteCRCLEDDayTimeBrightnessValue1 = (byte)par;
            par1 = crcResult;
            // The shifts on a ushort are done as int and cut back to 16 bits on assignment. This
            // leaves only the low byte: 0xABCD becomes 0xCD00, then 0x00CD.
            par1 <<= 8;
            par1 >>= 8;
            byteCRCLEDDayTimeBrightnessValue2 = (byte)par1;
            // The CRC goes into the last two command bytes, high byte first. The command must be
            // 134 bytes long, and this must run before the command is sent.
            byteSendLEDDayTimeBrightnessCmd[132] = byteCRCLEDDayTimeBrightnessValue1;
            byteSendLEDDayTimeBrightnessCmd[133] = byteCRCLEDDayTimeBrightnessValue2;

            return crcResult;
        }

        /// <summary>
        /// This method is used to calculate the day time LED brightness CRC value.  Please see documentation for method explanation.
        /// </summary>
        public ushort CalculateDayTimeLEDBrightnessCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            ushort i;
            byte j = 0;
            byte queuecounter = 0;
            byte carry = 0;
            byte counter = 0;
            // For 131 bytes this gives 1048 bits, which fits the ushort loop counter. The byte
            // index j limits the input to 255 bytes.
            int numofbits = (Number_of_bytes * 8);// Convert number of bytes to number of bits.
            ushort CRC_acc = prev_crc;
            ushort GENERATOR = 0x1021; // on the AVR, this was 0x8050 or x^15 + x^4 + 1, we're making 0x1021 to represent X^16 + x^12 + x^5 + 1, and we're ignoring the x^16, so this becomes 0x1021
            uint queue = 0;

            // This will Q up the bytes we need, the first in is the MSByte which should be shifted to the left most
            // parts of the queue. A queue size of 4 is used, and the loop will repeat up to 4 times until the queue
            // is full, or there is no more data left to be read. Data will always be read from queue[0] position.

            do
            {
                // The queue is preloaded with up to four bytes, most significant first. The
                // do-while always reads at least one byte, so Number_of_bytes must be at least 1.
                queue <<= 8;
                queue = queue + byteCRCBufferDaytimeLED[j++];
                Number_of_bytes--;
                queuecounter++;
            } while (((Number_of_bytes != 0) && (queuecounter < 4)));

            // If we fall out of the do while because there is no more data left to read in but, queuecounter is
            // not filled up yet, we shift by 8 bits because the whole queue will be off by one byte.
            if (queuecounter < 4)
            {
                //This loop shifts data over one byte
                for (i = 0; i < (4 - queuecounter); i++) queue <<= 8;
            }


            // The computation loop essentially does a normal 32 bit arithmetic division on the queue.
            // The data is fed into the queue one byte at a time, but the exact same algorithm is followed as in the
            // traditional "long-hand" division algorithm. Each bit is checked to see if it is a 1, if that bit is
            // a 1, then the CRC polynomial is "divided" or XOR'ed with the queue. If the current bit is a 0, the
            // next bit is operated on in the same way. Since the queue can't handle an infinite number of bits, the
            // carry is used to check if the division has been completed which is identical however in the traditional
            // "long-hand" division.

            for (i = 0; i < numofbits; i++)
            {
                // Only the bit shifted out of CRC_acc decides whether the generator is XORed in.
                // Data bits enter at the bottom, so the final 16 data bits are shifted in but not
                // divided through.
                if ((CRC_acc & 0x8000) != 0) carry = 1; // Save msb state of the CRC_acc
                else carry = 0;
                CRC_acc <<= 1; // Shift crc left once per bit read from data
                if ((queue & 0x80000000) != 0) CRC_acc |= 1; // we shift out an MSb from Queue then check and shift this in as the LSb of the CRC
                queue <<= 1; // queue is shifted left once, essentially reading in the next bit.
                counter++;
                // After eight shifts the low byte of the queue is empty, so the next data byte is
                // added into it. Once the input runs out, zeros are shifted in instead.
                if ((counter == 8) && (Number_of_bytes != 0)) // queue has been shifted 8 times, so a byte is read in from the data.
                {
                    queue = queue + byteCRCBufferDaytimeLED[j++];
                    Number_of_bytes--;
                    counter = 0;
                }
                if (carry == 1) CRC_acc = (ushort)(CRC_acc ^ GENERATOR); // CRC_acc is XOR'ed with CRC Polynomial conditionally
                carry = 0;
            }

            return (CRC_acc);
        }

        /// <summary>
        /// This method will verify the calcudated CRC to LED nighttime value, and assist in insuring that the application is using
        /// a correct calculated result, and verifies that the MibeNix unit has successfuly set nighttime LED brightness.
        /// </summary>
        public ushort VerifyNightTimeLEDBrightnessCRC()
        {
            // This is a double purpose method that is used to calculate the CRC and generate result.
            ushort crcResult;
            // This is the same layout as the daytime command: bytes 1-131 are covered, and the CRC
            // is written into bytes 132-133.
            ushort numofbytes = 131;
            ushort prevcrc = 0x00;
            ushort par;
            ushort par1;

            // The number of bytes copied comes from byteCRCBufferInitialSetupInfo.Length, so the
            // nighttime buffer and command must be at least that long plus one.
            for (int i = 0; i < byteCRCBufferInitialSetupInfo.Length; i++)
            {
                byteCRCBufferNighttimeLED[i] = byteSendLEDNightTimeBrightnessCmd[i + 1];
            }

            crcResult = CalculateNightTimeLEDBrightnessCRC(numofbytes, prevcrc);
            par = crcResult;
            par >>= 8;
            byteCRCLEDNightTimeBrightnessValue1 = (byte)par;
            par1 = crcResult;
            // The low byte is isolated by truncation to 16 bits: 0xABCD gives 0x00CD.
            par1 <<= 8;
            par1 >>= 8;
            byteCRCLEDNightTimeBrightnessValue2 = (byte)par1;
            byteSendLEDNightTimeBrightnessCmd[132] = byteCRCLEDNightTimeBrightnessValue1;
            byteSendLEDNightTimeBrightnessCmd[133] = byteCRCLEDNightTimeBrightnessValue2;

            return crcResult;
        }

        /// <summary>
        /// This method is used to calculate the night time LED brightness CRC value.  Please see documentation for method explanation.
        /// </summary>
        public ushort CalculateNightTimeLEDBrightnessCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            ushort i;
            byte j = 0;
            byte queuecounter = 0;
            byte carry = 0;
            byte counter = 0;
            // For 131 bytes this gives 1048 bits. The byte index j limits the input to 255 bytes.
            int numofbits = (Number_of_bytes * 8);// Convert number of bytes to number of bits.
            ushort CRC_acc = prev_crc;
            ushort GENERATOR = 0x1021; // on the AVR, this was 0x8050 or x^15 + x^4 + 1, we're making 0x1021 to represent X^16 + x^12 + x^5 + 1, and we're ignoring the x^16, so this becomes 0x1021
            uint queue = 0;

            // This will Q up the bytes we need, the first in is the MSByte which should be shifted to the left most
            // parts of the queue. A queue size of 4 is used, and the loop will repeat up to 4 times until the queue
            // is full, or there is no more data left to be read. Data will always be read from queue[0] position.

            do
            {
                // Up to four bytes are preloaded, most significant first. At least one byte is
                // always read, so Number_of_bytes must be at least 1.
                queue <<= 8;
                queue = queue + byteCRCBufferNighttimeLED[j++];
                Number_of_bytes--;
                queuecounter++;
            } while (((Number_of_bytes != 0) && (queuecounter < 4)));

            // If we fall out of the do while because there is no more data left to read in but, queuecounter is
            // not filled up yet, we shift by 8 bits because the whole queue will be off by one byte.
            if (queuecounter < 4)
            {
                //This loop shifts data over one byte
                for (i = 0; i < (4 - queuecounter); i++) queue <<= 8;
            }


            // The computation loop essentially does a normal 32 bit arithmetic division on the queue.
            // The data is fed into the queue one byte at a time, but the exact same algorithm is followed as in the
            // traditional "long-hand" division algorithm. Each bit is checked to see if it is a 1, if that bit is
            // a 1, then the CRC polynomial is "divided" or XOR'ed with the queue. If the current bit is a 0, the
            // next bit is operated on in the same way. Since the queue can't handle an infinite number of bits, the
            // carry is used to check if the division has been completed which is identical however in the traditional
            // "long-hand" division.

            for (i = 0; i < numofbits; i++)
            {
                if ((CRC_acc & 0x8000) != 0) carry = 1; // Save msb state of the CRC_acc
                else carry = 0;
                CRC_acc <<= 1; // Shift crc left once per bit read from data
                if ((queue & 0x80000000) != 0) CRC_acc |= 1; // we shift out an MSb from Queue then check and shift this in as the LSb of the CRC
                queue <<= 1; // queue is shifted left once, essentially reading in the next bit.
                counter++;
                // A new byte is loaded into the emptied low byte every eight shifts, until the
                // input is used up.
                if ((counter == 8) && (Number_of_bytes != 0)) // queue has been shifted 8 times, so a byte is read in from the data.
                {
                    queue = queue + byteCRCBufferNighttimeLED[j++];
                    Number_of_bytes--;
                    counter = 0;
                }
                if (carry == 1) CRC_acc = (ushort)(CRC_acc ^ GENERATOR); // CRC_acc is XOR'ed with CRC Polynomial conditionally
                carry = 0;
            }

            return (CRC_acc);
        }

        /// <summary>
        /// This method is used to get the current daytime LED PWM setting.
        /// </summary>
        public byte GetDayTimePWMValue()
        {
            int cmd_index = 0;
            int intLegend = 0;
            string strLegend = "";
            byte ReadChar1 = 0;
            byte ReadChar2 = 0;
            ushort temp_var = 0;
            double temp_double;
            byte PWMValue = 0;
          
            // This stamps the CRC into bytes 132-133 of the request, so it must run before the
            // write. It shares byteCRCBufferDaytimeLED and the daytime CRC byte fields with the
            // brightness-setting CRC.
            VerifyDayTimePWMCRC();

            try
            {
                intReadBufferCounter = 0;
                serialPortMibeNix.Write(byteSendDayTimeEEPROMCmd, cmd_index, byteSendDayTimeEEPROMCmd.Length);
                // The reply is read from byteReceiveBuffer after a fixed 500 ms wait. Nothing here
                // checks that new bytes have arrived, so a late reply leaves the old buffer
                // contents in place.
                Thread.Sleep(500);
                // A value of 5 in reply byte 1 marks a failed read. The method then returns 0.
                if (byteReceiveBuffer[1] == 5) MessageBox.Show("MibeNix daytime LED current brightness setting failed.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                else
                {
                    ReadChar1 = byteReceiveBuffer[4];
                    ReadChar2 = byteReceiveBuffer[5];

                    // Reply bytes 4 and 5 form a big-endian 16-bit raw PWM count.
                    temp_var = ReadChar1;
                    temp_var <<= 8;
                    temp_var += ReadChar2;
                    // The arithmetic is integer math before the double is assigned, so the
                    // fraction is dropped. A raw value of 8000 gives 800000 / 15999 = 50, which
                    // the increment below makes 51.
                    temp_double = temp_var * 100 / 15999;
                    PWMValue = Convert.ToByte(temp_double);

                    // A full-scale raw value of 15999 gives exactly 100 and is not incremented.
                    // Raw values above about 16500 give a percentage over 255, and Convert.ToByte
                    // then throws into the general catch, returning 0.
                    if (temp_double != 100)
                    {
                        temp_double++;
                        PWMValue = Convert.ToByte(temp_double);
                    }
                }
            }
            catch (IOException ioe)
            {
                intLegend = 60;
                // Invoke runs the status update on the form's UI thread.
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { ioe.Message, intLegend, strLegend });
                strDeviceErrorMessage = "Failed";
            }
            catch (Exception ex)
            {
                intLegend = 60;
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { ex.Message, intLegend, strLegend });
                Thread.Sleep(500);
            }

            return PWMValue;
        }

        /// <summary>
        /// This method will verify the calcudated CRC to LED daytime value, and assist in insuring that the application is using
        /// a correct calculated result, and verifies that the MibeNix unit has successfuly set daytime LED brightness.
        /// </summary>
        public ushort VerifyDayTimePWMCRC()
        {
            // This is a double purpose method that is used to calculate the CRC and generate result.
            ushort crcResult;
            // Bytes 1-131 of the EEPROM request are covered, and the CRC is written to bytes
            // 132-133, high byte first.
            ushort numofbytes = 131;
            ushort prevcrc = 0x00;
            ushort par;
            ushort par1;

            // The number of bytes copied comes from byteCRCBufferInitialSetupInfo.Length. This
            // overwrites the same buffer used by the daytime brightness command.
            for (int i = 0; i < byteCRCBufferInitialSetupInfo.Length; i++)
            {
                byteCRCBufferDaytimeLED[i] = byteSendDayTimeEEPROMCmd[i + 1];
            }

            crcResult = CalculateDayTimeEEPROMCRC(numofbytes, prevcrc);
            par = crcResult;
            par >>= 8;
            byteCRCLEDDayTimeBrightnessValue1 = (byte)par;
            par1 = crcResult;
            par1 <<= 8;
            par1 >>= 8;
            byteCRCLEDDayTimeBrightnessValue2 = (byte)par1;
            byteSendDayTimeEEPROMCmd[132] = byteCRCLEDDayTimeBrightnessValue1;
            byteSendDayTimeEEPROMCmd[133] = byteCRCLEDDayTimeBrightnessValue2;

            return crcResult;
        }

        /// <summary>
        /// This method is used to calculate the day time LED brightness CRC value.  Please see documentation for method explanation.
        /// </summary>
        public ushort CalculateDayTimeEEPROMCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            ushort i;
            byte j = 0;
            byte queuecounter = 0;
            byte carry = 0;
            byte counter = 0;
            // For 131 bytes this gives 1048 bits. The byte index j limits the input to 255 bytes.
            int numofbits = (Number_of_bytes * 8);// Convert number of bytes to number of bits.
            ushort CRC_acc = prev_crc;
            ushort GENERATOR = 0x1021; // on the AVR, this was 0x8050 or x^15 + x^4 + 1, we're making 0x1021 to represent X^16 + x^12 + x^5 + 1, and we're ignoring the x^16, so this becomes 0x1021
            uint queue = 0;

            // This will Q up the bytes we need, the first in is the MSByte which should be shifted to the left most
            // parts of the queue. A queue size of 4 is used, and the loop will repeat up to 4 times until the queue
            // is full, or there is no more data left to be read. Data will always be read from queue[0] position.

            do
            {
                // Up to four bytes are preloaded, most significant first. At least one byte is
                // always read, so Number_of_bytes must be at least 1.
                queue <<= 8;
                queue = queue + byteCRCBufferDaytimeLED[j++];
                Number_of_bytes--;
                queuecounter++;
            } while (((Number_of_bytes != 0) && (queuecounter < 4)));

            // If we fall out of the do while because there is no more data left to read in but, queuecounter is
            // not filled up yet, we shift by 8 bits because the whole queue will be off by one byte.
            if (queuecounter < 4)
            {
                //This loop shifts data over one byte
                for (i = 0; i < (4 - queuecounter); i++) queue <<= 8;
            }


            // The computation loop essentially does a normal 32 bit arithmetic division on the queue.
            // The data is fed into the queue one byte at a time, but the exact same algorithm is followed as in the
            // traditional "long-hand" division algorithm. Each bit is checked to see if it is a 1, if that bit is
            // a 1, then the CRC polynomial is "divided" or XOR'ed with the queue. If the current bit is a 0, the
            // next bit is operated on in the same way. Since the queue can't handle an infinite number of bits, the
            // carry is used to check if the division has been completed which is identical however in the traditional
            // "long-hand" division.

            for (i = 0; i < numofbits; i++)
            {
                if ((CRC_acc & 0x8000) != 0) carry = 1; // Save msb state of the CRC_acc
                else carry = 0;
                CRC_acc <<= 1; // Shift crc left once per bit read from data
                if ((queue & 0x80000000) != 0) CRC_acc |= 1; // we shift out an MSb from Queue then check and shift this in as the LSb of the CRC
                queue <<= 1; // queue is shifted left once, essentially reading in the next bit.
                counter++;
                if ((counter == 8) && (Number_of_bytes != 0)) // queue has been shifted 8 times, so a byte is read in from the data.
                {
                    queue = queue + byteCRCBufferDaytimeLED[j++];
                    Number_of_bytes--;
                    counter = 0;
                }
                if (carry == 1) CRC_acc = (ushort)(CRC_acc ^ GENERATOR); // CRC_acc is XOR'ed with CRC Polynomial conditionally
                carry = 0;
            }

            return (CRC_acc);
        }

        /// <summary>
        /// This method is used to get the current nighttime LED PWM setting.
        /// </summary>
        public byte GetNightTimePWMValue()
        {
            int cmd_index = 0;
            int intLegend = 0;
            string strLegend = "";
            byte ReadChar1 = 0;
            byte ReadChar2 = 0;
            ushort temp_var = 0;
            double temp_double;
            byte PWMValue = 0;
 
            // This stamps the CRC into bytes 132-133 of the request, so it must run before the
            // write. It shares the nighttime CRC buffer and fields with the brightness-setting
            // CRC.
            VerifyNightTimePWMCRC();

            try
            {
                intReadBufferCounter = 0;
                serialPortMibeNix.Write(byteSendNightTimeEEPROMCmd, cmd_index, byteSendNightTimeEEPROMCmd.Length);
                // The reply is read after a fixed 500 ms wait, with no check that new bytes
                // arrived.
                Thread.Sleep(500);
                if (byteReceiveBuffer[1] == 5) MessageBox.Show("MibeNix nighttime LED current brightness setting failed.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                else
                {
                    ReadChar1 = byteReceiveBuffer[4];
                    ReadChar2 = byteReceiveBuffer[5];

                    // Reply bytes 4 and 5 form a big-endian raw count. It is scaled by integer
                    // math: 8000 gives 50, then 51 after the increment.
                    temp_var = ReadChar1;
                    temp_var <<= 8;
                    temp_var += ReadChar2;
                    temp_double = temp_var * 100 / 15999;
                    PWMValue = Convert.ToByte(temp_double);

                    // A value of exactly 100 is not incremented. Results over 255 make
                    // Convert.ToByte throw, and the method returns 0.
                    if (temp_double != 100)
                    {
                        temp_double++;
                        PWMValue = Convert.ToByte(temp_double);
                    }
                }
            }
            catch (IOException ioe)
            {
                intLegend = 60;
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { ioe.Message, intLegend, strLegend });
                strDeviceErrorMessage = "Failed";
            }
            catch (Exception ex)
            {
                intLegend = 60;
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(UpdateDeviceStatusFeedback), new object[] { ex.Message, intLegend, strLegend });
                Thread.Sleep(500);
            }

            return PWMValue;
        }

        /// <summary>
        /// This method will verify the calcudated CRC to LED nighttime value, and assist in insuring that the application is using
        /// a correct calculated result, and verifies that the MibeNix unit has successfuly set nighttime LED brightness.
        /// </summary>
        public ushort VerifyNightTimePWMCRC()
        {
            // This is a double purpose method that is used to calculate the CRC and generate result.
            ushort crcResult;
            // Bytes 1-131 of the nighttime EEPROM request are covered, and the CRC is written to
            // bytes 132-133, high byte first.
            ushort numofbytes = 131;
            ushort prevcrc = 0x00;
            ushort par;
            ushort par1;

            // The number of bytes copied comes from byteCRCBufferInitialSetupInfo.Length, so the
            // nighttime buffer and command must be sized to match.
            for(int i = 0; i < byteCRCBufferInitialSetupInfo.Length; i++)
            {
                byteCRCBufferNighttimeLED[i] = byteSendNightTimeEEPROMCmd[i + 1];
            }

            crcResult = CalculateNightTimeEEPROMCRC(numofbytes, prevcrc);
            par = crcResult;
            par >>= 8;
            byteCRCLEDNightTimeBrightnessValue1 = (byte)par;
            par1 = crcResult;
            par1 <<= 8;
            par1 >>= 8;
            byteCRCLEDNightTimeBrightnessValue2 = (byte)par1;
            byteSendNightTimeEEPROMCmd[132] = byteCRCLEDNightTimeBrightnessValue1;
            byteSendNightTimeEEPROMCmd[133] = byteCRCLEDNightTimeBrightnessValue2;

            return crcResult;
        }

        /// <summary>
        /// This method is used to calculate the night time LED brightness CRC value.  Please see documentation for method explanation.
        /// </summary>
        public ushort CalculateNightTimeEEPROMCRC(ushort Number_of_bytes, ushort prev_crc)
        {
            ushort i;
            byte j = 0;
            byte queuecounter = 0;
            byte carry = 0;
            byte counter = 0;
            // For 131 bytes this gives 1048 bits. The byte index j limits the input to 255 bytes.
            int numofbits = (Number_of_bytes*8);// Convert number of bytes to number of bits.
            ushort CRC_acc = prev_crc;
            ushort GENERATOR = 0x1021; // on the AVR, this was 0x8050 or x^15 + x^4 + 1, we're making 0x1021 to represent X^16 + x^12 + x^5 + 1, and we're ignoring the x^16, so this becomes 0x1021
            uint queue = 0;

            // This will Q up the bytes we need, the first in is the MSByte which should be shifted to the left most
            // parts of the queue. A queue size of 4 is used, and the loop will repeat up to 4 times until the queue
            // is full, or there is no more data left to be read. Data will always be read from queue[0] position.

            do
            {
                // Up to four bytes are preloaded, most significant first. At least one byte is
                // always read, so Number_of_bytes must be at least 1.
                queue <<= 8;
                queue = queue + byteCRCBufferNighttimeLED[j++];
                Number_of_bytes--;
                queuecounter++;
            } while (((Number_of_bytes != 0) && (queuecounter < 4)));

            // If we fall out of the do while because there is no more data left to read in but, queuecounter is
            // not filled up yet, we shift by 8 bits because the whole queue will be off by one byte.
            if (queuecounter < 4)
            {
                //This loop shifts data over one byte
                for (i = 0; i < (4 - queuecounter); i++) queue <<= 8;
            }


            // The computation loop essentially does a normal 32 bit arithmetic division on the queue.
            // The data is fed into the queue one byte at a time, but the exact same algorithm is followed as in the
            // traditional "long-hand" division algorithm. Each bit is checked to see if it is a 1, if that bit is
            // a 1, then the CRC polynomial is "divided" or XOR'ed with the queue. If the current bit is a 0, the
            // next bit is operated on in the same way. Since the queue can't handle an infinite number of bits, the
            // carry is used to check if the division has been completed which is identical however in the traditional
            // "long-hand" division.

            for (i = 0; i < numofbits; i++)
            {
                if ((CRC_acc & 0x8000) != 0) carry = 1; // Save msb state of the CRC_acc
                else carry = 0;
                CRC_acc <<= 1; // Shift crc left once per bit read from data
                if ((queue & 0x80000000) != 0) CRC_acc |= 1; // we shift out an MSb from Queue then check and shift this in as the LSb of the CRC
                queue <<= 1; // queue is shifted left once, essentially reading in the next bit.
                counter++;
                if ((counter == 8) && (Number_of_bytes != 0)) // queue has been shifted 8 times, so a byte is read in from the data.
                {
                    queue = queue + byteCRCBufferNighttimeLED[j++];
                    Number_of_bytes--;
                    counter = 0;
                }
                if (carry == 1) CRC_acc = (ushort)(CRC_acc ^ GENERATOR); // CRC_acc is XOR'ed with CRC Polynomial conditionally
                carry = 0;
            }

            return (CRC_acc);
        }
    }

}
