/*
 * Handles the logbook form's LED-brightness, initial-setup and progress-bar events. Each
 * brightness track bar writes its step times ten into byte 4 of its own command array and has the
 * matching Verify...CRC method refresh the checksum. It then sends the array over
 * serialPortMibeNix and, after a half-second pause, reads byte 1 of byteReceiveBuffer. The
 * clear-setup menu item uses the same send, wait and check steps with one resend, then pings the
 * device and requires a run of 81 bytes of 255 in the reply. Key-press handlers limit what each
 * setup text box accepts, and a background worker moves a 0–100 status bar over about 15 seconds.
 * Every serial handler zeroes intReadBufferCounter before each write and never writes
 * byteReceiveBuffer itself; serial exceptions go to UpdateDeviceStatusFeedback through Invoke, and
 * an IOException also closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO.Ports;
using System.ComponentModel;
using System.Threading;

namespace ZenleNix
{
    public partial class fclsFormMibeNixLogbook : Form
    {
        /// <summary>
        /// Runs on every change of the daytime track bar's value, whether from the user or from
        /// code, and sends one complete brightness command per change.
        /// </summary>
        private void trackBarLEDDayTimeBrightness_ValueChanged(object sender, EventArgs e)
        {
            Int32 iLength = 0;
            Int32 iCtrl = 0;
            String strMessageTemp = "";

            int intLEDBrightnessLevel = trackBarLEDDayTimeBrightness.Value;
            byte byteLEDBrightnessDivisionLevel = 0;

            // Set the cursor as hourglass
            this.UseWaitCursor = true;

            // The label shows the step times ten with a percent sign, so step 7 appears as "70%"
            // and step 10 as "100%"; Math.Round has no fraction to remove because the product is a
            // whole number.
            lblLEDDayTimeBrightnessFeedback.Text = Math.Round(trackBarLEDDayTimeBrightness.Value * 10d).ToString() + "%";

            // Only steps 1 to 10 patch the command. Any other value matches no case, so byte 4 and
            // the checksum keep what the previous call left, and that command array is still sent
            // below.
            switch (intLEDBrightnessLevel)
            {
                case 1:
                    // Step 1 becomes the byte 10; the largest case, step 10, gives 100, which fits
                    // in a byte, so Convert.ToByte does not overflow for any case here.
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    // Byte 4 is written before VerifyDayTimeLEDBrightnessCRC runs, so that call
                    // sees the new brightness value rather than the previous one.
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                // Cases 2 to 10 repeat case 1 with their own step; step 4, for example, stores 40
                // in byte 4.
                case 2:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 3:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 4:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 5:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 6:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 7:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 8:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                case 9:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;

                // Step 10 stores 100, the highest value this handler ever places in byte 4.
                case 10:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDDayTimeBrightness.Value * 10d));
                    byteSendLEDDayTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyDayTimeLEDBrightnessCRC();
                    break;
            } // switch

            try
            {
                intReadBufferCounter = 0;
                // Write takes buffer, offset and count; iLength is still 0 here, so the whole
                // array goes out from its first byte. SerialPort.Write throws
                // InvalidOperationException when the port is not open, and a catch below turns
                // that into status feedback.
                serialPortMibeNix.Write(byteSendLEDDayTimeBrightnessCmd, iLength, byteSendLEDDayTimeBrightnessCmd.Length);
                // The pause lets the device's reply arrive before the check below; every movement
                // of the track bar sends a separate command.
                System.Threading.Thread.Sleep(500);

                // The cursor is reset before the reply check, so an error dialog appears with the
                // normal arrow.
                this.UseWaitCursor = false;

                // Index 1 of the device's reply is 5 when it refused the brightness.
                if (byteReceiveBuffer[1] == 5)
                {
                     // The track bar keeps its new position after this dialog, so the user has to
                     // move it again to send another command.
                     MessageBox.Show("MibeNix daytime LED brightness adjust failed. Please set the daytime brightness again.",
                                     "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
                }
            }

            catch (IndexOutOfRangeException exIndex)
            {
                // An IndexOutOfRangeException here can come from the byteReceiveBuffer[1] read.
                // Invoke runs UpdateDeviceStatusFeedback on the form's thread with the exception
                // text, a length of 0 and the "Device Connect" tag.
                iLength = 0;
                strMessageTemp = "Device Connect";
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exIndex.Message, iLength, strMessageTemp });
            }

            catch (InvalidOperationException exInvalidOperation)
            {
                // InvalidOperationException, for example from writing to a closed port, is
                // reported the same way, and the form stays open.
                iLength = 0;
                strMessageTemp = "Device Connect";
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exInvalidOperation.Message, iLength, strMessageTemp });
            }

            catch (UnauthorizedAccessException exUnauthorized)
            {
                // Access to the port being refused is reported like the two cases above, with the
                // same tag.
                iLength = 0;
                strMessageTemp = "Device Connect";
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exUnauthorized.Message, iLength, strMessageTemp });
            }

            catch (System.IO.IOException exIO)
            {
                iLength = 0;
                // Unlike the other catches, this one passes strMessageTemp with the empty string
                // it was given at declaration.
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exIO.Message, iLength, strMessageTemp });

                // The failure is recorded in strDeviceErrorMessage before the dialog and the
                // closing of the form.
                strDeviceErrorMessage = "Failed";

                MessageBox.Show("Daytime LED brightness setting error. Restart the application to establish a device connection.",
                                "Device Daytime LED Brightness Adjust Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Close() is the last step of this catch; the cursor reset after the catch still
                // runs once it returns.
                Close();
            }
            // A failed write skips the reset in the try block.
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Mirrors the daytime handler, with the nighttime track bar, label and command array,
        /// VerifyNightTimeLEDBrightnessCRC and nighttime wording in the messages.
        /// </summary>
        private void trackBarLEDNightTimeBrightness_ValueChanged(object sender, EventArgs e)
        {
            Int32 iLength = 0;
            Int32 iCtrl = 0;
            String strMessageTemp = "";

            int intLEDBrightnessLevel = trackBarLEDNightTimeBrightness.Value;
            byte byteLEDBrightnessDivisionLevel = 0;

            // Set the cursor as hourglass
            this.UseWaitCursor = true;

            // Same scaling as the daytime label: step 3 shows "30%".
            lblLEDNightTimeBrightnessFeedback.Text = Math.Round(trackBarLEDNightTimeBrightness.Value * 10d).ToString() + "%";

            // As in the daytime handler, a value outside 1 to 10 leaves byte 4 and the checksum
            // unchanged, and the array is still sent.
            switch (intLEDBrightnessLevel)
            {
                case 1:
                    // Step 3 becomes 30; the value must be in byte 4 before
                    // VerifyNightTimeLEDBrightnessCRC runs.
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                // Cases 2 to 10 differ only in the step; step 8 stores 80.
                case 2:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 3:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 4:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 5:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 6:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 7:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 8:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                case 9:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;

                // Step 10 stores 100, the largest brightness byte this handler sends.
                case 10:
                    byteLEDBrightnessDivisionLevel = Convert.ToByte(Math.Round(trackBarLEDNightTimeBrightness.Value * 10d));
                    byteSendLEDNightTimeBrightnessCmd[4] = byteLEDBrightnessDivisionLevel;

                    // Verify and setup CRC (16) for transmit transaction. Refer to source files
                    // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                    VerifyNightTimeLEDBrightnessCRC();
                    break;
            } // switch

            try
            {
                // The whole nighttime command array is sent from offset 0, followed by a pause for
                // the device's reply.
                intReadBufferCounter = 0;
                // iLength is still 0, so the offset is 0 and the count is the full array length.
                serialPortMibeNix.Write(byteSendLEDNightTimeBrightnessCmd, iLength, byteSendLEDNightTimeBrightnessCmd.Length);
                System.Threading.Thread.Sleep(500);

                // Reset here so a refusal dialog shows the normal cursor; the line after the
                // catches covers a failed write.
                this.UseWaitCursor = false;

                // A value of 5 in byte 1 of the reply is the refusal case, as in the daytime
                // handler; any other value counts as accepted and shows nothing.
                if (byteReceiveBuffer[1] == 5)
                {
                    MessageBox.Show("MibeNix nighttime LED brightness adjust failed. Please set the nighttime brightness again.",
                                    "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
                }
            }

            catch (IndexOutOfRangeException exIndex)
            {
                // A bad index, for example in the byteReceiveBuffer[1] read, goes to status
                // feedback with length 0 and the "Device Connect" tag.
                iLength = 0;
                strMessageTemp = "Device Connect";
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exIndex.Message, iLength, strMessageTemp });
            }

            catch (InvalidOperationException exInvalidOperation)
            {
                // A write to a port that is not open ends here; the form stays open.
                iLength = 0;
                strMessageTemp = "Device Connect";
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exInvalidOperation.Message, iLength, strMessageTemp });
            }

            catch (UnauthorizedAccessException exUnauthorized)
            {
                // Refused access to the port is reported the same way as the two cases above.
                iLength = 0;
                strMessageTemp = "Device Connect";
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exUnauthorized.Message, iLength, strMessageTemp });
            }

            catch (System.IO.IOException exIO)
            {
                iLength = 0;
                // The tag argument is the empty strMessageTemp, unlike the other three catches.
                this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback), new Object[] { exIO.Message, iLength, strMessageTemp });

                // Records the failure before the dialog and Close(), as in the daytime handler.
                strDeviceErrorMessage = "Failed";

                MessageBox.Show("Nighttime LED brightness setting error. Restart the application to establish a device connection.",
                                "Device Nighttime LED Brightness Adjust Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Closes the form once the user has dismissed the error dialog.
                Close();
            }
            // A failed write skips the reset in the try block.
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Drops every listed ASCII punctuation mark from the registration box. Letters, digits,
        /// space, Backspace and any character not in the list, non-ASCII ones included, still reach
        /// the text.
        /// </summary>
        private void txtbInitialSetupRegNr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '!' || e.KeyChar == '"' || e.KeyChar == '#' || e.KeyChar == '$' ||
                                               e.KeyChar == '%' || e.KeyChar == '&' || e.KeyChar == '\'' || e.KeyChar == '(' || e.KeyChar == ')' ||
                                               e.KeyChar == '*' || e.KeyChar == '+' || e.KeyChar == ',' || e.KeyChar == '-' ||
                                               e.KeyChar == '.' || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == ';' ||
                                               e.KeyChar == '<' || e.KeyChar == '=' || e.KeyChar == '>' || e.KeyChar == '?' ||
                                               e.KeyChar == '@' || e.KeyChar == '[' || e.KeyChar == '\\' || e.KeyChar == ']' || 
                                               e.KeyChar == '^' || e.KeyChar == '_' || e.KeyChar == '`' ||
                                               e.KeyChar == '{' || e.KeyChar == '|' || e.KeyChar == '}' || e.KeyChar == '~')
            {
                // Setting Handled tells the TextBox not to insert the character, so it never
                // appears in the box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Blocks space, the ASCII punctuation marks and A–Z/a–z, so of the printable ASCII
        /// characters only digits pass; typing "12a.5" leaves "125". Backspace and other control
        /// keys are not in the list and still work.
        /// </summary>
        private void txtbInitialSetupOdoReading_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' || e.KeyChar == '!' || e.KeyChar == '"' || e.KeyChar == '#' || e.KeyChar == '$' ||
                                            e.KeyChar == '%' || e.KeyChar == '&' || e.KeyChar == '\'' || e.KeyChar == '(' || e.KeyChar == ')' ||
                                            e.KeyChar == '*' || e.KeyChar == '+' || e.KeyChar == ',' || e.KeyChar == '-' ||
                                            e.KeyChar == '.' || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == ';' ||
                                            e.KeyChar == '<' || e.KeyChar == '=' || e.KeyChar == '>' || e.KeyChar == '?' ||
                                            e.KeyChar == '@' || e.KeyChar == '[' || e.KeyChar == '\\' || e.KeyChar == ']' ||
                                            e.KeyChar == '^' || e.KeyChar == '_' || e.KeyChar == '`' ||
                                            e.KeyChar == '{' || e.KeyChar == '|' || e.KeyChar == '}' || e.KeyChar == '~' ||
                                            e.KeyChar == 'A' || e.KeyChar == 'B' || e.KeyChar == 'C' || e.KeyChar == 'D' ||
                                            e.KeyChar == 'E' || e.KeyChar == 'F' || e.KeyChar == 'G' || e.KeyChar == 'H' ||
                                            e.KeyChar == 'I' || e.KeyChar == 'J' || e.KeyChar == 'K' || e.KeyChar == 'L' ||
                                            e.KeyChar == 'M' || e.KeyChar == 'N' || e.KeyChar == 'O' || e.KeyChar == 'P' ||
                                            e.KeyChar == 'Q' || e.KeyChar == 'R' || e.KeyChar == 'S' || e.KeyChar == 'T' ||
                                            e.KeyChar == 'U' || e.KeyChar == 'V' || e.KeyChar == 'W' || e.KeyChar == 'X' ||
                                            e.KeyChar == 'Y' || e.KeyChar == 'Z' || e.KeyChar == 'a' || e.KeyChar == 'b' ||
                                            e.KeyChar == 'c' || e.KeyChar == 'd' || e.KeyChar == 'e' || e.KeyChar == 'f' ||
                                            e.KeyChar == 'g' || e.KeyChar == 'h' || e.KeyChar == 'i' || e.KeyChar == 'j' ||
                                            e.KeyChar == 'k' || e.KeyChar == 'l' || e.KeyChar == 'm' || e.KeyChar == 'n' ||
                                            e.KeyChar == 'o' || e.KeyChar == 'p' || e.KeyChar == 'q' || e.KeyChar == 'r' ||
                                            e.KeyChar == 's' || e.KeyChar == 't' || e.KeyChar == 'u' || e.KeyChar == 'v' ||
                                            e.KeyChar == 'w' || e.KeyChar == 'x' || e.KeyChar == 'y' || e.KeyChar == 'z')
            {
                // The key is consumed and the odometer box is left unchanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same list as the odometer box except that '/' is missing, so digits and slashes
        /// get through; typing "1/2-3" leaves "1/23".
        /// </summary>
        private void txtbInitialSetupDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' || e.KeyChar == '!' || e.KeyChar == '"' || e.KeyChar == '#' || e.KeyChar == '$' ||
                                            e.KeyChar == '%' || e.KeyChar == '&' || e.KeyChar == '\'' || e.KeyChar == '(' || e.KeyChar == ')' ||
                                            e.KeyChar == '*' || e.KeyChar == '+' || e.KeyChar == ',' || e.KeyChar == '-' ||
                                            e.KeyChar == '.' || e.KeyChar == ':' || e.KeyChar == ';' ||
                                            e.KeyChar == '<' || e.KeyChar == '=' || e.KeyChar == '>' || e.KeyChar == '?' ||
                                            e.KeyChar == '@' || e.KeyChar == '[' || e.KeyChar == '\\' || e.KeyChar == ']' ||
                                            e.KeyChar == '^' || e.KeyChar == '_' || e.KeyChar == '`' ||
                                            e.KeyChar == '{' || e.KeyChar == '|' || e.KeyChar == '}' || e.KeyChar == '~' ||
                                            e.KeyChar == 'A' || e.KeyChar == 'B' || e.KeyChar == 'C' || e.KeyChar == 'D' ||
                                            e.KeyChar == 'E' || e.KeyChar == 'F' || e.KeyChar == 'G' || e.KeyChar == 'H' ||
                                            e.KeyChar == 'I' || e.KeyChar == 'J' || e.KeyChar == 'K' || e.KeyChar == 'L' ||
                                            e.KeyChar == 'M' || e.KeyChar == 'N' || e.KeyChar == 'O' || e.KeyChar == 'P' ||
                                            e.KeyChar == 'Q' || e.KeyChar == 'R' || e.KeyChar == 'S' || e.KeyChar == 'T' ||
                                            e.KeyChar == 'U' || e.KeyChar == 'V' || e.KeyChar == 'W' || e.KeyChar == 'X' ||
                                            e.KeyChar == 'Y' || e.KeyChar == 'Z' || e.KeyChar == 'a' || e.KeyChar == 'b' ||
                                            e.KeyChar == 'c' || e.KeyChar == 'd' || e.KeyChar == 'e' || e.KeyChar == 'f' ||
                                            e.KeyChar == 'g' || e.KeyChar == 'h' || e.KeyChar == 'i' || e.KeyChar == 'j' ||
                                            e.KeyChar == 'k' || e.KeyChar == 'l' || e.KeyChar == 'm' || e.KeyChar == 'n' ||
                                            e.KeyChar == 'o' || e.KeyChar == 'p' || e.KeyChar == 'q' || e.KeyChar == 'r' ||
                                            e.KeyChar == 's' || e.KeyChar == 't' || e.KeyChar == 'u' || e.KeyChar == 'v' ||
                                            e.KeyChar == 'w' || e.KeyChar == 'x' || e.KeyChar == 'y' || e.KeyChar == 'z')
            {
                // The key is consumed and the date box is left unchanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlike the registration box, '.' and ':' and space are not in this list, so letters,
        /// digits, space, period and colon all pass; "A4 2.0" is kept whole, while "-" and "/" are
        /// dropped.
        /// </summary>
        private void txtbInitialSetupMakeType_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '!' || e.KeyChar == '"' || e.KeyChar == '#' || e.KeyChar == '$' ||
                                            e.KeyChar == '%' || e.KeyChar == '&' || e.KeyChar == '\'' || e.KeyChar == '(' || e.KeyChar == ')' ||
                                            e.KeyChar == '*' || e.KeyChar == '+' || e.KeyChar == ',' || e.KeyChar == '-' ||
                                            e.KeyChar == '/' || e.KeyChar == ';' || e.KeyChar == '<' ||
                                            e.KeyChar == '=' || e.KeyChar == '>' || e.KeyChar == '?' ||
                                            e.KeyChar == '@' || e.KeyChar == '[' || e.KeyChar == '\\' || e.KeyChar == ']' ||
                                            e.KeyChar == '^' || e.KeyChar == '_' || e.KeyChar == '`' ||
                                            e.KeyChar == '{' || e.KeyChar == '|' || e.KeyChar == '}' || e.KeyChar == '~')
            {
                // The key is consumed and the make-and-type box is left unchanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same list as the odometer box: space, punctuation and ASCII letters are blocked, so
        /// "1,250.50" typed here leaves "125050" because the comma and period are dropped.
        /// </summary>
        private void txtbInitialSetupValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' || e.KeyChar == '!' || e.KeyChar == '"' || e.KeyChar == '#' || e.KeyChar == '$' ||
                                            e.KeyChar == '%' || e.KeyChar == '&' || e.KeyChar == '\'' || e.KeyChar == '(' || e.KeyChar == ')' ||
                                            e.KeyChar == '*' || e.KeyChar == '+' || e.KeyChar == ',' || e.KeyChar == '-' ||
                                            e.KeyChar == '.' || e.KeyChar == '/' || e.KeyChar == ':' || e.KeyChar == ';' ||
                                            e.KeyChar == '<' || e.KeyChar == '=' || e.KeyChar == '>' || e.KeyChar == '?' ||
                                            e.KeyChar == '@' || e.KeyChar == '[' || e.KeyChar == '\\' || e.KeyChar == ']' ||
                                            e.KeyChar == '^' || e.KeyChar == '_' || e.KeyChar == '`' ||
                                            e.KeyChar == '{' || e.KeyChar == '|' || e.KeyChar == '}' || e.KeyChar == '~' ||
                                            e.KeyChar == 'A' || e.KeyChar == 'B' || e.KeyChar == 'C' || e.KeyChar == 'D' ||
                                            e.KeyChar == 'E' || e.KeyChar == 'F' || e.KeyChar == 'G' || e.KeyChar == 'H' ||
                                            e.KeyChar == 'I' || e.KeyChar == 'J' || e.KeyChar == 'K' || e.KeyChar == 'L' ||
                                            e.KeyChar == 'M' || e.KeyChar == 'N' || e.KeyChar == 'O' || e.KeyChar == 'P' ||
                                            e.KeyChar == 'Q' || e.KeyChar == 'R' || e.KeyChar == 'S' || e.KeyChar == 'T' ||
                                            e.KeyChar == 'U' || e.KeyChar == 'V' || e.KeyChar == 'W' || e.KeyChar == 'X' ||
                                            e.KeyChar == 'Y' || e.KeyChar == 'Z' || e.KeyChar == 'a' || e.KeyChar == 'b' ||
                                            e.KeyChar == 'c' || e.KeyChar == 'd' || e.KeyChar == 'e' || e.KeyChar == 'f' ||
                                            e.KeyChar == 'g' || e.KeyChar == 'h' || e.KeyChar == 'i' || e.KeyChar == 'j' ||
                                            e.KeyChar == 'k' || e.KeyChar == 'l' || e.KeyChar == 'm' || e.KeyChar == 'n' ||
                                            e.KeyChar == 'o' || e.KeyChar == 'p' || e.KeyChar == 'q' || e.KeyChar == 'r' ||
                                            e.KeyChar == 's' || e.KeyChar == 't' || e.KeyChar == 'u' || e.KeyChar == 'v' ||
                                            e.KeyChar == 'w' || e.KeyChar == 'x' || e.KeyChar == 'y' || e.KeyChar == 'z')
            {
                // The key is consumed and the value box is left unchanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on the worker's background thread and only paces the progress display; it sends
        /// nothing to the device. With 100 steps of 150 ms it reports for about 15 seconds.
        /// </summary>
        private void bwDeviceStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cast result is used without a null check, so this handler expects to be attached
            // only to a BackgroundWorker.
            BackgroundWorker bw = sender as BackgroundWorker;
            // progress will be on a scale of 0-100
            for (int i = 1; i <= 100; i++)
            {
                // Checked at the start of each step, so a cancel request stops the loop before the
                // next pause; setting e.Cancel marks the run as cancelled for its completion
                // event.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // 150 ms per step times 100 steps gives the roughly 15-second run.
                System.Threading.Thread.Sleep(150);

                // Report progress
                bw.ReportProgress(i);

                // Test for completion
                switch (i)
                {
                    // After step 100 has been reported, the worker calls CancelAsync on itself and
                    // returns. e.Cancel stays false on this path, so the run completes as finished
                    // rather than cancelled.
                    case 100:
                        bwDeviceStatus.CancelAsync();
                        return;
                } // switch
            } // for
        }

        /// <summary>
        /// Raised for each ReportProgress call; step 37 sets the label to "FORMATTING MibeNix.
        /// PLEASE WAIT... 37%" and the bar to 37.
        /// </summary>
        private void bwDeviceStatus_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                toolStripLabelDeviceStatusDescription.Text = "FORMATTING MibeNix. PLEASE WAIT... " +
                                                              e.ProgressPercentage.ToString() + "%";
                // Maximum is set to 100 before Value is assigned, so any step from 1 to 100 is in
                // range. A value outside Minimum..Maximum makes the setter throw
                // ArgumentOutOfRangeException, and that catch closes the form, as a null reference
                // does.
                toolStripProgressBarStatus.Maximum = 100;
                toolStripProgressBarStatus.Value = e.ProgressPercentage;
            }

            catch (ArgumentOutOfRangeException)
            {   Close(); }

            catch (NullReferenceException)
            {   Close(); }
        }
        
        /// <summary>
        /// Asks for confirmation, sends the clear command up to twice until byte 1 of the reply is
        /// 4, then pings the device and accepts the clear only if bytes 139–219 of the reply are
        /// all 255.
        /// </summary>
        private void clearInitialSetupInfoMenuItem_Click(object sender, EventArgs e)
        {
            Int32 iLength = 0;
            Int32 iCtrl = 0;
            String strMessageTemp = "";

            // Button2, Cancel, is the default button, so pressing Enter cancels instead of
            // clearing.
            if (MessageBox.Show("Clearing the device will delete all initial setup information data (registration number, " +
                                "odometer reading, date, vehicle make and type, vehicle value).",
                                 "Warning Message", MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // The result flag is set to true as soon as the user confirms, before any device
                // reply; the cancel branch below sets it to false.
                bClearInitialSetupInformationResult = true;

                toolStripLabelDeviceStatusDescription.Text = "CLEARING INITIAL SETUP INFORMATION. PLEASE WAIT...";

                // The configured-message label is emptied before sending, so it stays blank
                // whether or not the clear succeeds.
                lblISIConfiguredMessage.Text = "";

                // Verify and setup CRC (16) for transmit transaction. Refer to source files
                // CRC16.c for more detail on the CRC-CCITT(0xFFFF) algorithm.
                VerifyClearInitialSetupInfoCRC();

                try
                {
                    // Set the cursor as hourglass
                    this.UseWaitCursor = true;

                    // Transmit clear initial setup information command
                    intReadBufferCounter = 0;
                    // The first attempt sends the whole clear command from offset 0, which iLength
                    // still holds, and then waits half a second.
                    serialPortMibeNix.Write(byteSendClearInitialSetupInformationCmd, iLength, byteSendClearInitialSetupInformationCmd.Length);
                    System.Threading.Thread.Sleep(500);

                    // A value of 4 in byte 1 of the reply counts as an acknowledgment; any other
                    // value leads to exactly one resend before giving up.
                    if (byteReceiveBuffer[1] != 4)
                    {
                        // Set false before the resend, so the flag ends true only if the second
                        // reply carries 4.
                        bInitialSetupInformationACK = false;

                        // Transmit clear initial setup information command
                        intReadBufferCounter = 0;
                        // The same array is sent again unchanged, so its checksum from
                        // VerifyClearInitialSetupInfoCRC still applies.
                        serialPortMibeNix.Write(byteSendClearInitialSetupInformationCmd, iLength, byteSendClearInitialSetupInformationCmd.Length);
                        System.Threading.Thread.Sleep(500);

                        // Only the second reply decides the flag now; a third attempt is never
                        // made.
                        if (byteReceiveBuffer[1] != 4)
                        {
                            bInitialSetupInformationACK = false;
                        }

                        else
                        {
                            bInitialSetupInformationACK = true;
                        }

                        // This extra pause applies only on the resend path.
                        System.Threading.Thread.Sleep(500);
                    }

                    else
                    {
                        bInitialSetupInformationACK = true;
                    }

                    // Counting the pauses, an acknowledged first try reaches the ping after 1 s
                    // and the resend path after 2 s; the ping adds another 0.5 s.
                    System.Threading.Thread.Sleep(500);


                    // Check for ACK (to Add, Remove odometer, registration number, etc. command)
                    if (bInitialSetupInformationACK == true)
                    {
                        // Transmit ping command
                        intReadBufferCounter = 0;
                        // The ping is sent only after an acknowledgment, and its reply replaces
                        // the one checked above in byteReceiveBuffer.
                        serialPortMibeNix.Write(byteSendPingCmd, iLength, byteSendPingCmd.Length);
                        System.Threading.Thread.Sleep(500);

                        // All 81 bytes from index 139 to 219 must equal 255. One other value, for
                        // example 0 at index 150, sends control to the unsuccessful branch, and
                        // the buffer must hold at least 220 bytes or the IndexOutOfRangeException
                        // catch runs.
                        if (byteReceiveBuffer[139] == 255 && byteReceiveBuffer[140] == 255 && byteReceiveBuffer[141] == 255 &&
                                             byteReceiveBuffer[142] == 255 && byteReceiveBuffer[143] == 255 && byteReceiveBuffer[144] == 255 &&
                                             byteReceiveBuffer[145] == 255 && byteReceiveBuffer[146] == 255 && byteReceiveBuffer[147] == 255 &&
                                             byteReceiveBuffer[148] == 255 && byteReceiveBuffer[149] == 255 && byteReceiveBuffer[150] == 255 &&
                                             byteReceiveBuffer[151] == 255 && byteReceiveBuffer[152] == 255 && byteReceiveBuffer[153] == 255 &&
                                             byteReceiveBuffer[154] == 255 && byteReceiveBuffer[155] == 255 && byteReceiveBuffer[156] == 255 &&
                                             byteReceiveBuffer[157] == 255 && byteReceiveBuffer[158] == 255 && byteReceiveBuffer[159] == 255 &&
                                             byteReceiveBuffer[160] == 255 && byteReceiveBuffer[161] == 255 && byteReceiveBuffer[162] == 255 &&
                                             byteReceiveBuffer[163] == 255 && byteReceiveBuffer[164] == 255 && byteReceiveBuffer[165] == 255 &&
                                             byteReceiveBuffer[166] == 255 && byteReceiveBuffer[167] == 255 && byteReceiveBuffer[168] == 255 &&
                                             byteReceiveBuffer[169] == 255 && byteReceiveBuffer[170] == 255 && byteReceiveBuffer[171] == 255 &&
                                             byteReceiveBuffer[172] == 255 && byteReceiveBuffer[173] == 255 && byteReceiveBuffer[174] == 255 && 
                                             byteReceiveBuffer[175] == 255 && byteReceiveBuffer[176] == 255 && byteReceiveBuffer[177] == 255 && 
                                             byteReceiveBuffer[178] == 255 && byteReceiveBuffer[179] == 255 && byteReceiveBuffer[180] == 255 && 
                                             byteReceiveBuffer[181] == 255 && byteReceiveBuffer[182] == 255 && byteReceiveBuffer[183] == 255 && 
                                             byteReceiveBuffer[184] == 255 && byteReceiveBuffer[185] == 255 && byteReceiveBuffer[186] == 255 && 
                                             byteReceiveBuffer[187] == 255 && byteReceiveBuffer[188] == 255 && byteReceiveBuffer[189] == 255 && 
                                             byteReceiveBuffer[190] == 255 && byteReceiveBuffer[191] == 255 && byteReceiveBuffer[192] == 255 && 
                                             byteReceiveBuffer[193] == 255 && byteReceiveBuffer[194] == 255 && byteReceiveBuffer[195] == 255 && 
                                             byteReceiveBuffer[196] == 255 && byteReceiveBuffer[197] == 255 && byteReceiveBuffer[198] == 255 && 
                                             byteReceiveBuffer[199] == 255 && byteReceiveBuffer[200] == 255 && byteReceiveBuffer[201] == 255 && 
                                             byteReceiveBuffer[202] == 255 && byteReceiveBuffer[203] == 255 && byteReceiveBuffer[204] == 255 && 
                                             byteReceiveBuffer[205] == 255 && byteReceiveBuffer[206] == 255 && byteReceiveBuffer[207] == 255 && 
                                             byteReceiveBuffer[208] == 255 && byteReceiveBuffer[209] == 255 && byteReceiveBuffer[210] == 255 && 
                                             byteReceiveBuffer[211] == 255 && byteReceiveBuffer[212] == 255 && byteReceiveBuffer[213] == 255 && 
                                             byteReceiveBuffer[214] == 255 && byteReceiveBuffer[215] == 255 && byteReceiveBuffer[216] == 255 && 
                                             byteReceiveBuffer[217] == 255 && byteReceiveBuffer[218] == 255 && byteReceiveBuffer[219] == 255)
                        {
                            // Reached only when both the clear acknowledgment and the all-255 ping
                            // check succeeded.
                            toolStripLabelDeviceStatusDescription.Text = "INITIAL SETUP INFORMATION CLEARED";

                            // Switches to tabPage2 and shows the entry group so that setup data
                            // can be entered again at once.
                            tabControl1.SelectedTab = tabPage2;
                            gbEnterInitialSetupInfo.Visible = true;

                            // Set the cursor as default arrow
                            this.UseWaitCursor = false;

                            // Routine to pack initial setup information items in drop down list box
                            toolStripComboBoxInitialSetupInformation.Items.Clear();
                            // The list was emptied just above, so it ends up with exactly these
                            // five prompts and no duplicates from earlier runs.
                            toolStripComboBoxInitialSetupInformation.Items.Add("Registration Number: ");
                            toolStripComboBoxInitialSetupInformation.Items.Add("Odometer Reading: ");
                            toolStripComboBoxInitialSetupInformation.Items.Add("Date: ");
                            toolStripComboBoxInitialSetupInformation.Items.Add("Vehicle Make and Type: ");
                            toolStripComboBoxInitialSetupInformation.Items.Add("Vehicle Value: ");
                        }

                        else
                        {
                            // The wait cursor is reset here, on the success path and when the
                            // clear is not acknowledged.
                            toolStripLabelDeviceStatusDescription.Text = "INITIAL SETUP INFORMATION DATA CLEAR UNSUCCESSFUL";

                            // Set the cursor as default arrow
                            this.UseWaitCursor = false;
                        }
                    }
                    else
                    {
                        // Reached when neither of the two clear attempts got a reply with 4 in
                        // byte 1; the ping is never sent in this case.
                        toolStripLabelDeviceStatusDescription.Text = "INITIAL SETUP INFORMATION DATA CLEAR UNSUCCESSFUL";
                        this.UseWaitCursor = false;
                    }
                }   // try
                
                catch (IndexOutOfRangeException exIndex)
                {
                    // A bad index, most likely from the reply checks such as
                    // byteReceiveBuffer[219], is reported through UpdateDeviceStatusFeedback with
                    // the "Device Connect" tag.
                    iLength = 0;
                    strMessageTemp = "Device Connect";
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback),
                                                                      new Object[] { exIndex.Message, iLength, strMessageTemp });
                }

                catch (InvalidOperationException exInvalidOperation)
                {
                    // A write to a port that is not open is reported the same way, and the form
                    // stays open.
                    iLength = 0;
                    strMessageTemp = "Device Connect";
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback),
                                                                      new Object[] { exInvalidOperation.Message, iLength, strMessageTemp });
                }

                catch (UnauthorizedAccessException exUnauthorized)
                {
                    // Refused access to the port is reported like the cases above.
                    iLength = 0;
                    strMessageTemp = "Device Connect";
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback),
                                                                      new Object[] { exUnauthorized.Message, iLength, strMessageTemp });
                }

                catch (System.IO.IOException exIO)
                {
                    iLength = 0;

                    // As in the brightness handlers, the tag here is the empty strMessageTemp.
                    this.Invoke(new UpdateDeviceStatusFeedbackHandler(this.UpdateDeviceStatusFeedback),
                                                                      new Object[] { exIO.Message, iLength, strMessageTemp });

                    // Records the failure before the dialog and closing the form.
                    strDeviceErrorMessage = "Failed";

                    MessageBox.Show("Clear initial setup information error. Restart the application to establish a device connection.",
                                    "Clear Initial Setup Information Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Ends the form after the user dismisses the error dialog.
                    Close();
                }
            }

            else
            {
                // The user cancelled, so the flag is set to false and nothing is sent to the
                // device.
                bClearInitialSetupInformationResult = false;
                toolStripLabelDeviceStatusDescription.Text = "CLEAR INITIAL SETUP INFORMATION DATA CANCELED";

                // Set the cursor as default arrow
                this.UseWaitCursor = false;
            }
        }

        private void fclsFormMibeNixLogbook_SizeChanged(object sender, EventArgs e)
        {
        }
    }
}
