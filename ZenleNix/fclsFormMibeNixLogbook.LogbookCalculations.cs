/*
 * Computes and displays a vehicle logbook's figures for the form. It builds a 16-bit
 * shift-register CRC over the bytes of a request header buffer, looks up per-kilometre fuel and
 * repair costs by vehicle-value band, and divides kilometre readings by ten and formats them. The
 * divide-by-ten methods keep their parsed numbers in form fields that CalculateTotalkms adds, so
 * they must run first for a total to reflect the current row. Coordinate strings get separators
 * from ModifyCoordinatesFormat, whose two results WriteAllCoordinatesToComboBox adds to the
 * selection list, and the populate and display methods append rows to three grids. Network status
 * reaches the form's thread through Invoke, map controls are switched on connectivity, and error
 * code descriptions can be saved to a timestamped CSV file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Configuration.Install;

namespace ZenleNix
{
    public partial class fclsFormMibeNixLogbook : Form
    {
        /*===================================================================================
        ==========================  Calculates Data Header CRC                 =============
        ==================================================================================*/
        public ushort CalculateReqDataCRCHeader(ushort Number_of_bytes, ushort prev_crc)
        {
            /*
             * This function calculates the 16-Bit CRC of the latest 4 bytes of the
             * the SERIAL COMMUNICATION PROTOCOL. The calculated CRC bits are send
             * together with the bytes to which it was done at the end of the
             * last byte of a frame.
             * 
             * This function goes through every bit of the data package and performs
             * the CRC calculation  according to the following two rules:
             * 1.) If the left most bit is 1 then the data stream is XOR'ed with the
             * 16 bit CRC calculation field.
             * 2.)If the left most bit of the data stream is 0 there will be no action
             * The data stream is then shifted one step to the left.
             * 3.) New input bits is shifted unto right most bit of the data stream
             * when we exhausted all bytes.
             * 
             * The calculation field used with the CCITT 16 bit CRC is the combined
             * polynomial is X^(16)+X^(12)+X^(5)+1. The binary form to is 1 0001 0000
             * 0010 0001. The calculation of the CRC is done by means of a shift
             * register.
             * 
             */
            byte outer_count = 0, bit_count = 0, bytes_processed = 0, left_most_bit = 0;
            ushort n;
            // The bit total is taken from the caller's byte count before the fill loop decrements
            // Number_of_bytes, so it covers every byte requested; for 6 bytes the bit loop below
            // runs 48 times.
            int number_of_bits = Number_of_bytes * 8;
            // The register starts from prev_crc rather than a fixed value, so the result of one
            // call can be passed in as the seed of another.
            ushort register_crc = prev_crc;
            // The polynomial is applied as a plain 16-bit XOR mask; its x^16 term is the bit
            // pushed out of bit 15, which is why that bit is tested before the shift in the loop
            // below.
            ushort poly = 0x1021;
            // data is a 32-bit window holding up to four pending bytes, with the next bit to feed
            // always sitting in bit 31.
            uint data = 0;
            /*
             * Fill input data bits.
             */
            do
            {
                // Each new byte enters from the right, so after the loop the first byte read is
                // the most significant one loaded.
                data <<= 8;
                // outer_count reads byteCRCBufferReqDataHeader from index 0 in order and keeps
                // that position for the refill inside the bit loop, so Number_of_bytes entries are
                // consumed in total.
                data += byteCRCBufferReqDataHeader[outer_count++];
                // From here Number_of_bytes counts the bytes not yet loaded into the window; the
                // refill step in the bit loop stops adding bytes when it reaches zero.
                Number_of_bytes--;
                bytes_processed++;

            } while ((Number_of_bytes != 0) && (bytes_processed < 4));
            /*
             * When less  than 4 bytes is in input field, left shift with 8 bits.
             */
            if (bytes_processed < 4)
            {
                // Left-justifies a short input so its first byte lands in bits 31 to 24; for 2
                // bytes B0 B1 the window holds B0 B1 00 00 after two extra 8-bit shifts, and only
                // the 16 real bits are then fed.
                for (n = 0; n < (4 - bytes_processed); n++)
                    data <<= 8;
            }
            /*
             * Start calculating
             */
            for (n = 0; n < number_of_bits; n++)
            {
                /*
                 * Test for MSB of data stream  and set bit in register accordingly.
                 */
                if ((register_crc & 0x8000) != 0)
                    left_most_bit = 1;
                else
                    left_most_bit = 0;
                /*
                 * 	Shift the data stream one step to the left.
                 */
                register_crc = (ushort)(register_crc << 1);
                /*
                 * Add new data bit to stream.
                 */
                if ((data & 0x80000000) != 0)
                    register_crc |= 0x1;
                /*
                 * Shift input bits one to the left for next data bit.
                 */
                data <<= 1;
                /*
                 * Add new byte to data_in.
                 */
                bit_count++;
                // After every 8 shifts the low byte of the window is empty, so the next unread
                // byte is added there and the window stays full. With 6 bytes, bytes 4 and 5 enter
                // after bits 8 and 16; after bit 24 nothing is left to load, and bits 25 to 48
                // consume what is still in the window, so exactly the message bits are fed and no
                // padding.
                if ((bit_count == 8) && (Number_of_bytes != 0))
                {
                    // bit_count is reset only when a byte is added; once the bytes run out it
                    // keeps counting, and the Number_of_bytes test keeps this branch closed.
                    data += byteCRCBufferReqDataHeader[outer_count++];
                    Number_of_bytes--;
                    bit_count = 0;
                }
                /*
                 * Check for XOR
                 */
                if (left_most_bit == 1)
                    register_crc ^= poly;
                left_most_bit = 0;

            }
            // The result is the register after the last message bit, with no final XOR, bit
            // reversal or appended zero bits, so it depends on this exact scheme of feeding
            // message bits straight into the register's low end.
            return (register_crc);
        }
        /*===========================================================================
        ==========================    NETWORK AVAILABILITY EVENT HANDLER     ========
        ===========================================================================*/
        public void ReportAvailability()
        {
            // IsAvailable is read afresh on each call; both branches set the progress value to
            // 100, so the handler receives a full progress value together with the status text.
            if (NetworkStatus.IsAvailable)
            {
                // The outcome is kept in bNetworkConnection for other code in the form, and each
                // state's text goes into its own string field.
                bNetworkConnection = true;
                strNetworkAvailable = ("NETWORK AVAILABLE");
                intProgressValue = 100;
                // Control.Invoke runs NAvailibilityHandler on the thread that owns the form and
                // blocks until it returns, so this method can be called from a thread other than
                // the UI thread; Invoke throws if the form's handle has not been created.
                this.Invoke(new NetworkAvailabilityHandler(NAvailibilityHandler), intProgressValue, strNetworkAvailable);
            }
            else
            {
                bNetworkConnection = false;
                strNetworkUnavailable = ("NETWORK NOT AVAILABLE");
                intProgressValue = 100;
                this.Invoke(new NetworkAvailabilityHandler(NAvailibilityHandler), intProgressValue, strNetworkUnavailable);
            }
        }
        /// <summary>
        /// Has the sender-and-arguments shape of a status-changed handler; the arguments are
        /// ignored and the current status is read again through ReportAvailability.
        /// </summary>
        public void DoAvailabilityChanged(object sender, NetworkStatusChangedArgs e)
        {
            ReportAvailability();
        }
        /*===================================================================================
       =============  CONFIGURE MIBENIX fclsFormMibeNixLogbook FORM FOR INTERNET CONNECTIVITY ========
       ==================================================================================*/
        public void SetupMibeNixFormNetworkConnectionSettings(bool bNetworkConnection)
        {
            int intCount = 0;
            // The parameter shadows the field of the same name, so the caller's value decides the
            // layout, not the value ReportAvailability last stored.
            if (bNetworkConnection)
            {
                // With a connection both map group boxes are enabled and both browsers shown, the
                // reverse of the disconnected branch.
                gbGoogleMapsStartLocation.Enabled = true;
                gbGoogleMapsEndLocation.Enabled = true;
                webBrowserGoogleMapsStartLocation.Visible = true;
                webBrowserGoogleMapsEndLocation.Visible = true;
                // A grid with no rows means no logged data has been loaded yet, so the status
                // label says so; with rows present the label is left as it is.
                intCount = LogbookDataGridView.Rows.Count;
                if(intCount == 0)
                {
                    toolStripLabelDeviceStatusDescription.Text = ("NO DATA DOWNLOAD PERFORMED.");
                }
            }
            else
            {
                gbGoogleMapsStartLocation.Enabled = false;
                gbGoogleMapsEndLocation.Enabled = false;
                webBrowserGoogleMapsStartLocation.Visible = false;
                webBrowserGoogleMapsEndLocation.Visible = false;
                // Without a connection the map controls are turned off first, then the user
                // chooses; Yes, the default button, switches the form to manual entry.
                if (MessageBox.Show("Internet connection unavailable. It is recommended to update the travel logbook automatically by using an internet connection. Do you want to update the travel logbook manually?", "Question Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    ConfigureManualGUIUpdating();
                }
                else
                {
                    // Answering No shows a notice and closes the form; Close returns to this
                    // method, so code after the call that reached here still runs.
                    MessageBox.Show("Establish an internet connection and restart the application. The application will now close.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.Close();   
                }
            }
        }
        /*===================================================================================
        ==========================  Calculate the KMS At The Colsing of The Day ============
        ==================================================================================*/
        public double CalculateClosingkms(double dblOpeningkms, double dblPrivatekms, double dblBusinesskms)
        {
            double dblClosingkmsResult;
            // The closing reading is the opening reading plus both trip distances; with 1000.0
            // opening, 12.5 private and 30.0 business the result is 1042.5.
            dblClosingkmsResult = dblOpeningkms + dblPrivatekms + dblBusinesskms;
            return dblClosingkmsResult;
        }
        /*===================================================================================
        ==========================  Calculate the Fuel And Oil (Cost Model A)    ============
        ==================================================================================*/
        public double CalculateFuelOilCost(double dblVehicleValue, double dblTotalkmsValue)
        {
            // Zero stays the result when the vehicle value falls in no configured band.
            double dblFuelOilpkm = 0;
            double dblFuelOilCostsResult = 0;
            // Parameters 0 to 39 are twenty lower and upper bounds, one pair per band, and 40 to
            // 59 are the rates in band order, so band k uses bounds 2k and 2k+1 and rate 40+k. A
            // band with either bound empty is skipped, and the bounds are inclusive. Every band is
            // tested with no early return, so where bands overlap the last match wins: a value
            // equal to band 0's upper bound and band 1's lower bound gets band 1's rate.
            if (strDeviceSARSParameters[0] != "" && strDeviceSARSParameters[1] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[0]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[1]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[40]))/100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            // Only a matching band's rate is parsed, so malformed text in another band's rate does
            // not throw here; the bound strings of each non-empty pair are parsed until the &&
            // chain stops early.
            if (strDeviceSARSParameters[2] != "" && strDeviceSARSParameters[3] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[2]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[3]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[41]))/100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[4] != "" && strDeviceSARSParameters[5] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[4]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[5]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[42])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[6] != "" && strDeviceSARSParameters[7] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[6]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[7]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[43])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[8] != "" && strDeviceSARSParameters[9] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[8]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[9]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[44])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[10] != "" && strDeviceSARSParameters[11] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[10]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[11]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[45])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[12] != "" && strDeviceSARSParameters[13] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[12]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[13]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[46]))/100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[14] != "" && strDeviceSARSParameters[15] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[14]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[15]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[47])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[16] != "" && strDeviceSARSParameters[17] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[16]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[17]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[48])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[18] != "" && strDeviceSARSParameters[19] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[18]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[19]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[49])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[20] != "" && strDeviceSARSParameters[21] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[20]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[21]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[50])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[22] != "" && strDeviceSARSParameters[23] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[22]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[23]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[51])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[24] != "" && strDeviceSARSParameters[25] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[24]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[25]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[52])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[26] != "" && strDeviceSARSParameters[27] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[26]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[27]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[53])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[28] != "" && strDeviceSARSParameters[29] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[28]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[29]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[54])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[30] != "" && strDeviceSARSParameters[31] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[30]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[31]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[55])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[32] != "" && strDeviceSARSParameters[33] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[32]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[33]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[56])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[34] != "" && strDeviceSARSParameters[35] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[34]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[35]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[57])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[36] != "" && strDeviceSARSParameters[37] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[36]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[37]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[58])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            if (strDeviceSARSParameters[38] != "" && strDeviceSARSParameters[39] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[38]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[39]))
            {
                dblFuelOilpkm = (Convert.ToDouble(strDeviceSARSParameters[59])) / 100;
                dblFuelOilCostsResult = (dblTotalkmsValue) * (dblFuelOilpkm);
            }
            // Returns the value computed for the last matching band, or 0 if none matched.
            return dblFuelOilCostsResult;
        }
        /*===================================================================================
        ==========================  Calculate the Repairs And Maintenance(Cost Model A)  ===
        ==================================================================================*/
        public double CalculateRepairsMaintenanceCost(double dblVehicleValue, double dblTotalkmsValue)
        {
            double dblRepairsMaintenancepkm = 0;
            double dblRepairsMaintenanceCostsResult = 0;

            // Uses the same twenty bands as CalculateFuelOilCost but reads its rates from
            // parameters 60 to 79, so band k uses rate 60+k, with the same inclusive bounds,
            // skipping of empty pairs and last-match-wins order.
            if (strDeviceSARSParameters[0] != "" && strDeviceSARSParameters[1] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[0]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[1]))
            {
                // With the same scaling, a stored rate of 30 and 500 km give 0.30 times 500, that
                // is 150.
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[60])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[2] != "" && strDeviceSARSParameters[3] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[2]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[3]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[61])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[4] != "" && strDeviceSARSParameters[5] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[4]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[5]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[62])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[6] != "" && strDeviceSARSParameters[7] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[6]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[7]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[63])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[8] != "" && strDeviceSARSParameters[9] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[8]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[9]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[64])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[10] != "" && strDeviceSARSParameters[11] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[10]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[11]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[65])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[12] != "" && strDeviceSARSParameters[13] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[12]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[13]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[66])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[14] != "" && strDeviceSARSParameters[15] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[14]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[15]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[67])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[16] != "" && strDeviceSARSParameters[17] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[16]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[17]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[68])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[18] != "" && strDeviceSARSParameters[19] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[18]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[19]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[69])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[20] != "" && strDeviceSARSParameters[21] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[20]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[21]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[70])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[22] != "" && strDeviceSARSParameters[23] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[22]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[23]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[71])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[24] != "" && strDeviceSARSParameters[25] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[24]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[25]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[72])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[26] != "" && strDeviceSARSParameters[27] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[26]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[27]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[73])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[28] != "" && strDeviceSARSParameters[29] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[28]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[29]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[74])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[30] != "" && strDeviceSARSParameters[31] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[30]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[31]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[75])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[32] != "" && strDeviceSARSParameters[33] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[32]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[33]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[76])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[34] != "" && strDeviceSARSParameters[35] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[34]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[35]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[77])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[36] != "" && strDeviceSARSParameters[37] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[36]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[37]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[78])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            if (strDeviceSARSParameters[38] != "" && strDeviceSARSParameters[39] != "" && dblVehicleValue >= Convert.ToDouble(strDeviceSARSParameters[38]) && dblVehicleValue <= Convert.ToDouble(strDeviceSARSParameters[39]))
            {
                dblRepairsMaintenancepkm = (Convert.ToDouble(strDeviceSARSParameters[79])) / 100;
                dblRepairsMaintenanceCostsResult = (dblTotalkmsValue) * (dblRepairsMaintenancepkm);
            }
            // As with the fuel and oil figure, zero comes back when the vehicle value lies in no
            // configured band.
            return dblRepairsMaintenanceCostsResult;
        }
        /*===================================================================================
        ==========================  Calculate the Total      ================================
        ==================================================================================*/
        public double CalculateTotalkms()
        {
            // Adds the private and business fields set by the divide-by-ten methods, stores the
            // sum in dblTotalkmsResult and returns it; called before both have parsed the current
            // row, it totals values left from an earlier row.
            return dblTotalkmsResult = dblPrivatekms + dblBusinesskms;
        }
        /*===================================================================================
        ==========================  DEVIDES BUSINESS KMS ON LOGBOOK GRID VIEW BY TEN         =============
        ==================================================================================*/
        public string DevideBusinessKMSByTen(string strLogBusinesskms)
        {
            try
            {
                // Dividing by ten turns a logged "12345" into 1234.5, shown as "1,234.5" with the
                // current culture's separators; the number stays in dblBusinesskms for
                // CalculateTotalkms. A null string converts to 0 and gives "0.0".
                dblBusinesskms = Convert.ToDouble(strLogBusinesskms)/ 10;
                strdblStringBusinesskms = dblBusinesskms.ToString("#,0.0");
            }
            catch (FormatException)
            {
                // On text that is not a number the flag is raised and both fields keep their
                // previous values, so the returned string is the one formatted for the last good
                // input. This method only ever sets the flag to true, and exceptions other than
                // FormatException reach the caller.
                bBusinesskmsFormatResult = true;
            }
            return strdblStringBusinesskms;
        }
        /*===================================================================================
        =========================  DEVIDES PRIVATE KMS ON LOGBOOK GRID VIEW BY TEN         ==========
        ==================================================================================*/
        public string DevidePrivateKMSByTen(string strLogPrivatekms)
        {
            try
            {
                // Same scaling as the business figure: "250" becomes 25.0, shown as "25.0", and
                // the number stays in dblPrivatekms for the total.
                dblPrivatekms = Convert.ToDouble(strLogPrivatekms) / 10;
                strdblStringPrivatekms = dblPrivatekms.ToString("#,0.0");
            }
            catch (FormatException)
            {
                // Only the private flag is raised here, and the returned string and dblPrivatekms
                // keep their last good values.
                bPrivatekmsFormatResult = true;
            } 
            return strdblStringPrivatekms;
        }
        /*===================================================================================
        ==========================  DISPLAYS THE TOTAL ON THE LOGBOOK         =============
        ==================================================================================*/
        public string[] DisplayTotalLogbookResults(string[] strarrayGTotalRowResults)
        {
            // Rows.Add takes the string array as its params object array, so element i fills
            // column i; the DisplayIndex assignments then put the first nine columns back in
            // declared order, undoing any reordering. The grid needs at least nine columns or the
            // indexer throws, and the array is returned unchanged.
            LogbookDataGridView.Rows.Add(strarrayGTotalRowResults);
            LogbookDataGridView.Columns[(0)].DisplayIndex = 0;
            LogbookDataGridView.Columns[(1)].DisplayIndex = 1;
            LogbookDataGridView.Columns[(2)].DisplayIndex = 2;
            LogbookDataGridView.Columns[(3)].DisplayIndex = 3;
            LogbookDataGridView.Columns[(4)].DisplayIndex = 4;
            LogbookDataGridView.Columns[(5)].DisplayIndex = 5;
            LogbookDataGridView.Columns[(6)].DisplayIndex = 6;
            LogbookDataGridView.Columns[(7)].DisplayIndex = 7;
            LogbookDataGridView.Columns[(8)].DisplayIndex = 8;
            return (strarrayGTotalRowResults);
        }
        /*===================================================================================
        ==========================  DISPLAYS THE TOTAL ON THE DEFAULT VALUES LOGBOOK         =============
        ==================================================================================*/
        public string[] DisplayDefaultTotalLogbookResults(string[] strarrayGTotalRowResults)
        {
            // Same row append and column ordering as DisplayTotalLogbookResults, applied to the
            // default values grid.
            LogbookDefaultDataGridView.Rows.Add(strarrayGTotalRowResults);
            LogbookDefaultDataGridView.Columns[(0)].DisplayIndex = 0;
            LogbookDefaultDataGridView.Columns[(1)].DisplayIndex = 1;
            LogbookDefaultDataGridView.Columns[(2)].DisplayIndex = 2;
            LogbookDefaultDataGridView.Columns[(3)].DisplayIndex = 3;
            LogbookDefaultDataGridView.Columns[(4)].DisplayIndex = 4;
            LogbookDefaultDataGridView.Columns[(5)].DisplayIndex = 5;
            LogbookDefaultDataGridView.Columns[(6)].DisplayIndex = 6;
            LogbookDefaultDataGridView.Columns[(7)].DisplayIndex = 7;
            LogbookDefaultDataGridView.Columns[(8)].DisplayIndex = 8;
            return (strarrayGTotalRowResults);
        }
        /*===================================================================================
        ==========================  MODIFIES THE LOGBOOK LATITUDE AND LONGITUDE ==========
        ==========================  TO DECIMAL FORMAT                = =============
        ==================================================================================*/
        public string[] ModifyCoordinatesFormat(string strLogStartCoordinate, string strLogEndCoordinate)
        {
            // The parameters are local copies, so the caller's strings are unchanged and the
            // formatted ones are returned in this array.
            string[] strarrayLogStartEndCoordinates = new string[2];
            // Each Insert index refers to the string as it stands after the insertions before it.
            // The 20-character input "01234567890123456789" becomes "01 23.45678' 9;012 34.56789'
            // ". The last two insertions need at least 28 characters after the earlier ones, so
            // input shorter than 20 characters throws ArgumentOutOfRangeException, and a null
            // input throws NullReferenceException.
            strLogStartCoordinate = strLogStartCoordinate.Insert(2, " ");
            strLogStartCoordinate = strLogStartCoordinate.Insert(5, ".");
            strLogStartCoordinate = strLogStartCoordinate.Insert(11, "'");
            strLogStartCoordinate = strLogStartCoordinate.Insert(12, " ");
            strLogStartCoordinate = strLogStartCoordinate.Insert(14, ";");
            strLogStartCoordinate = strLogStartCoordinate.Insert(18, " ");
            strLogStartCoordinate = strLogStartCoordinate.Insert(21, ".");
            strLogStartCoordinate = strLogStartCoordinate.Insert(27, "'");
            strLogStartCoordinate = strLogStartCoordinate.Insert(28, " ");
            
            // The end coordinate gets the same nine insertions, so both results share one layout.
            strLogEndCoordinate = strLogEndCoordinate.Insert(2, " ");
            strLogEndCoordinate = strLogEndCoordinate.Insert(5, ".");
            strLogEndCoordinate = strLogEndCoordinate.Insert(11, "'");
            strLogEndCoordinate = strLogEndCoordinate.Insert(12, " ");
            strLogEndCoordinate = strLogEndCoordinate.Insert(14, ";");
            strLogEndCoordinate = strLogEndCoordinate.Insert(18, " ");
            strLogEndCoordinate = strLogEndCoordinate.Insert(21, ".");
            strLogEndCoordinate = strLogEndCoordinate.Insert(27, "'");
            strLogEndCoordinate = strLogEndCoordinate.Insert(28, " ");
            // Index 0 holds the start and index 1 the end, the order in which
            // WriteAllCoordinatesToComboBox reads them.
            strarrayLogStartEndCoordinates[0] = strLogStartCoordinate;
            strarrayLogStartEndCoordinates[1] = strLogEndCoordinate;
            return strarrayLogStartEndCoordinates;
        }
        /*===================================================================================
        ==========================  POPULATE THE DATA GRID VIEW ==========
        ==========================  CONTAINING THE LOGGED DATA   =============
        ==================================================================================*/
        public void PopulateLoggedDataInDataGridView(string[] strarrayLoggedData)
        {
            // Appends one logged record to the main grid, element i into column i, then restores
            // the declared display order of the first nine columns; unlike
            // DisplayTotalLogbookResults it returns nothing.
            LogbookDataGridView.Rows.Add(strarrayLoggedData);
            LogbookDataGridView.Columns[(0)].DisplayIndex = 0;
            LogbookDataGridView.Columns[(1)].DisplayIndex = 1;
            LogbookDataGridView.Columns[(2)].DisplayIndex = 2;
            LogbookDataGridView.Columns[(3)].DisplayIndex = 3;
            LogbookDataGridView.Columns[(4)].DisplayIndex = 4;
            LogbookDataGridView.Columns[(5)].DisplayIndex = 5;
            LogbookDataGridView.Columns[(6)].DisplayIndex = 6;
            LogbookDataGridView.Columns[(7)].DisplayIndex = 7;
            LogbookDataGridView.Columns[(8)].DisplayIndex = 8;
        }
        /*===================================================================================
        ========    POPULATE THE DEFAULT VALUES DATA GRID VIEW ==========
        ==========================  CONTAINING THE LOGGED DATA   =============
        ==================================================================================*/
        public void PopulateDefaultLoggedDataInDataGridView(string[] strarrayLoggedData)
        {
            // Same row append and column ordering as the main grid, applied to the default values
            // grid.
            LogbookDefaultDataGridView.Rows.Add(strarrayLoggedData);
            LogbookDefaultDataGridView.Columns[(0)].DisplayIndex = 0;
            LogbookDefaultDataGridView.Columns[(1)].DisplayIndex = 1;
            LogbookDefaultDataGridView.Columns[(2)].DisplayIndex = 2;
            LogbookDefaultDataGridView.Columns[(3)].DisplayIndex = 3;
            LogbookDefaultDataGridView.Columns[(4)].DisplayIndex = 4;
            LogbookDefaultDataGridView.Columns[(5)].DisplayIndex = 5;
            LogbookDefaultDataGridView.Columns[(6)].DisplayIndex = 6;
            LogbookDefaultDataGridView.Columns[(7)].DisplayIndex = 7;
            LogbookDefaultDataGridView.Columns[(8)].DisplayIndex = 8;
        }
        /*===================================================================================
        ==========================  POPULATE THE DATA GRID VIEW ==========
        ==========================  CONTAINING THE STARTNED ENDED COORDINATES   =============
        ==================================================================================*/
        public void PopulateStartEndCoordinatesInDataGridView(string[] strarrayStartCoordinateData)
        {
            // Only four columns are reordered here; Rows.Add throws if the array holds more
            // elements than the grid has columns.
            CoordinateAssignerDataGridView.Rows.Add(strarrayStartCoordinateData);
            CoordinateAssignerDataGridView.Columns[(0)].DisplayIndex = 0;
            CoordinateAssignerDataGridView.Columns[(1)].DisplayIndex = 1;
            CoordinateAssignerDataGridView.Columns[(2)].DisplayIndex = 2;
            CoordinateAssignerDataGridView.Columns[(3)].DisplayIndex = 3;
        }
        /*===========================================================================================
        ==== SAVE ERROR CODE DESCRIPTIONS TO A CSV FILE ==========
        ==========================================================================================*/
        public string[] SaveCommandErrorCodeDescriptionsToFile(string[] strCommandErrorCodeBuffer)
        {
            try 
            {
                // Entry 9 of the path table names the output folder; it is created when missing,
                // since CreateText cannot create folders.
                string strErrorCodeDestinationPath = strDevicePathDirectories[9];
                DirectoryInfo infoDir = new DirectoryInfo(strErrorCodeDestinationPath);
                string strLine = null;
                string strErrorCodeHeader = null;
                string strPath = strDevicePathDirectories[9];
                string strPathName = null;
                string strPathModifier1 = null;
                char chrchr1 = '/';
                char chrchr2 = ':';

                if (!infoDir.Exists)
                {
                    infoDir.Create();
                }
                /*
                    * Replace all "/" found.
                    */
                int ichrIndice1;
                // The file name comes from the current time in the culture's default text form;
                // the two loops below remove every '/' and ':' one at a time, since neither may
                // appear in a Windows file name, while spaces remain.
                DateTime temp = DateTime.Now;
                strPathName = Convert.ToString(temp);
                while (strPathName.Contains(chrchr1))
                {
                    // Each pass removes the first remaining slash; the loop test and the inner
                    // check both end the loop once none are left.
                    ichrIndice1 = strPathName.IndexOf(chrchr1);
                    strPathModifier1 = strPathName.Remove(ichrIndice1, 1);
                    strPathName = strPathModifier1;
                    if(!strPathName.Contains(chrchr1))
                    {
                        break;
                    }
                }
                /*
                    * Replace all ":" found.
                    */
                while (strPathName.Contains(chrchr2))
                {
                    // The same one-at-a-time removal for colons.
                    ichrIndice1 = strPathName.IndexOf(chrchr2);
                    strPathModifier1 = strPathName.Remove(ichrIndice1, 1);
                    strPathName = strPathModifier1;
                    if (!strPathName.Contains(chrchr2))
                    {
                        break;
                    }
                }
                // The path is the folder, a backslash, "ErrorCodes", the stripped time stamp and
                // ".csv"; two saves with the same stamp produce the same name.
                strPath = strPath + "\\ErrorCodes" + strPathName + ".csv";
                strErrorCodeHeader = ("SERIAL COMMUNICATION PROTOCOL ERROR CODE DESCRIPTIONS");
                // An existing file with that name is left untouched, and nothing is written for
                // this call.
                if (!File.Exists(strPath))
                {
                    //  Create a file to write to.
                    using (StreamWriter sw = File.CreateText(strPath))
                    {
                        int i = 0;
                        sw.WriteLine(strErrorCodeHeader);
                        // Lines are written up to the first null entry, so the array must hold a
                        // null after its last description. If every entry is non-null, the index
                        // runs past the end and the IndexOutOfRangeException is caught below,
                        // after disposing the writer has flushed the lines written so far. A null
                        // at index 0 gives a file holding only the header.
                        while (strCommandErrorCodeBuffer[i] != null)
                        {
                            if (strCommandErrorCodeBuffer[i] == null)
                            {
                                break;
                            }
                            strLine = string.Empty;
                            strLine += strCommandErrorCodeBuffer[i];
                            sw.WriteLine(strLine);
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the folder, the file or the loop, is shown on the status label
                // instead of being thrown, and the buffer is returned unchanged either way.
                toolStripLabelDeviceStatusDescription.Text = ex.Message;
            }
            return strCommandErrorCodeBuffer;
        }
        /*===================================================================================
        ==========================  Writes ALl The Coordinates To Combo Box =============
        ==================================================================================*/
        public string[] WriteAllCoordinatesToComboBox(string[] strarrayStartEndCoordinatesResult)
        {
            // Adds the start and end coordinates as two separate items; the array needs at least
            // two elements, and Items.Add does not check for duplicates, so repeated coordinates
            // appear again.
            comboBoxSelectCoordinate.Items.Add(strarrayStartEndCoordinatesResult[0]);
            comboBoxSelectCoordinate.Items.Add(strarrayStartEndCoordinatesResult[1]);
            return strarrayStartEndCoordinatesResult;
        }
    }
}
