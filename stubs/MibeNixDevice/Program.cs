// Stand-in for the MibeNix logbook device, speaking shared/PROTOCOL.md.
//
// Usage: mono MibeNixDevice.exe STATE_DIR
//   Reads command frames (binary) on standard input and writes the replies on standard output;
//   one line per command goes to standard error. run-device.sh puts it behind a pseudo-terminal
//   with socat so that the program can open it as a serial port.
//
// STATE_DIR (created if missing; every file is optional):
//   setup.bin     stored initial setup, 81 raw bytes (command bytes 4..84 as they arrived);
//                 missing = never stored = all 255
//   led.txt       "day COUNT" and "night COUNT" lines, raw PWM counts 0..15999; missing = 50 % (7999)
//   version.txt   firmware version, 3 ASCII characters; missing = "100"
//   serial.txt    serial number, 10 ASCII characters; missing = "MN00000001"
//   logbook.txt   logbook memory, one 60-character record per line (# comments and blank lines
//                 skipped); used bytes = records * 60; missing = empty logbook
//   firmware.bin  the last firmware image loaded (written by the end-firmware-load command)
//   refuse.txt    command codes (whitespace-separated) that the device answers with a NACK
//   split.txt     milliseconds the device pauses halfway through each reply longer than one
//                 135-byte frame (ping, logged data); missing = no pause
// Commands that change something (store/clear setup, format, set LED, end firmware load) save
// the matching file straight away.
using System;
using System.IO;
using System.Text;

namespace MibeNixDevice
{
    internal static class Program
    {
        private const int FrameLength = 135;
        private const int PacketLength = 1031;
        private const int PacketData = 1024;
        private const byte Ack = 4;
        private const byte Nack = 5;
        private const byte EndOfData = 3;
        private const int MaxFirmwarePackets = 1024;

        private const byte CmdPing = 1;
        private const byte CmdStoreSetup = 2;
        private const byte CmdClearSetup = 6;
        private const byte CmdRequestData = 7;
        private const byte CmdAckNext = 8;
        private const byte CmdFormat = 9;
        private const byte CmdSetDayLed = 10;
        private const byte CmdSetNightLed = 11;
        private const byte CmdReadDayPwm = 12;
        private const byte CmdReadNightPwm = 13;
        private const byte CmdFirmwareStart = 14;
        private const byte CmdFirmwarePacket = 15;
        private const byte CmdFirmwareEnd = 16;

        private static DeviceState state;
        private static Stream output;

        // Logged-data download: the packet the next ACK brings, 0 when no download is running.
        private static int nextPacket;

        // Firmware load in progress.
        private static bool firmwareLoading;
        private static string firmwareVersion;
        private static byte[] firmwareImage;
        private static int firmwareLength;

        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono MibeNixDevice.exe STATE_DIR");
                return 2;
            }

            state = new DeviceState(args[0]);
            state.Load();
            Log("ready, state in " + Path.GetFullPath(args[0]) + ": " + state.Describe());

            Stream input = Console.OpenStandardInput();
            output = Console.OpenStandardOutput();

            while (true)
            {
                int first = input.ReadByte();
                if (first < 0)
                {
                    Log("input closed, stopping");
                    return 0;
                }
                if (!IsCommand(first))
                {
                    Log(string.Format("skipping stray byte 0x{0:X2} (no command has that code)", first));
                    continue;
                }

                byte[] frame = new byte[first == CmdFirmwarePacket ? PacketLength : FrameLength];
                frame[0] = (byte)first;
                if (!ReadExactly(input, frame, 1, frame.Length - 1))
                {
                    Log("input closed inside a frame with code " + first + ", stopping");
                    return 0;
                }
                Handle(frame);
            }
        }

        public static void Log(string message)
        {
            Console.Error.WriteLine("[MibeNixDevice " + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + message);
        }

        private static bool IsCommand(int code)
        {
            return (code >= CmdPing && code <= CmdStoreSetup) || (code >= CmdClearSetup && code <= CmdFirmwareEnd);
        }

        private static bool ReadExactly(Stream input, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = input.Read(buffer, offset, count);
                if (n <= 0) return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        // CRC-16, polynomial 0x1021, register from `crc`, message bits shifted in MSB first,
        // no zero bits appended (PROTOCOL.md "CRC").
        public static ushort Crc(byte[] data, int offset, int count, ushort crc = 0)
        {
            for (int i = offset; i < offset + count; i++)
            {
                for (int bit = 7; bit >= 0; bit--)
                {
                    bool top = (crc & 0x8000) != 0;
                    crc = (ushort)((crc << 1) | ((data[i] >> bit) & 1));
                    if (top) crc ^= 0x1021;
                }
            }
            return crc;
        }

        private static ushort StoredCrc(byte[] buffer, int at)
        {
            return (ushort)((buffer[at] << 8) | buffer[at + 1]);
        }

        private static void PutCrc(byte[] buffer, int at, ushort crc)
        {
            buffer[at] = (byte)(crc >> 8);
            buffer[at + 1] = (byte)crc;
        }

        // Finishes the 135-byte frame starting at `offset`: CRC over offset+1..offset+131 at
        // offset+132..133, end of data at offset+134.
        private static void SealFrame(byte[] buffer, int offset)
        {
            PutCrc(buffer, offset + 132, Crc(buffer, offset + 1, 131));
            buffer[offset + 134] = EndOfData;
        }

        private static byte[] NewReply(byte code, byte ackOrNack)
        {
            byte[] reply = new byte[FrameLength];
            reply[0] = code;
            reply[1] = ackOrNack;
            return reply;
        }

        private static void Send(byte[] reply)
        {
            int half = state.SplitPause > 0 && reply.Length > FrameLength ? reply.Length / 2 : 0;
            if (half > 0)
            {
                output.Write(reply, 0, half);
                output.Flush();
                System.Threading.Thread.Sleep(state.SplitPause);
            }
            output.Write(reply, half, reply.Length - half);
            output.Flush();
        }

        private static void SendReply(byte code, byte ackOrNack)
        {
            byte[] reply = NewReply(code, ackOrNack);
            SealFrame(reply, 0);
            Send(reply);
        }

        private static void Handle(byte[] frame)
        {
            byte code = frame[0];
            int n = frame.Length;
            ushort expected = StoredCrc(frame, n - 3);
            ushort computed = Crc(frame, 1, n - 4);
            if (expected != computed)
            {
                Log(string.Format("code {0} ({1}): CRC mismatch, frame says 0x{2:X4}, computed 0x{3:X4} -> NACK",
                    code, Name(code), expected, computed));
                SendReply(code, Nack);
                return;
            }
            if (frame[n - 1] != EndOfData)
                Log(string.Format("code {0} ({1}): warning, last byte is {2}, not 3 (end of data)", code, Name(code), frame[n - 1]));

            if (state.Refused.Contains(code))
            {
                Log(string.Format("code {0} ({1}): refused (refuse.txt) -> NACK", code, Name(code)));
                SendReply(code, Nack);
                return;
            }
            if (code != CmdAckNext) nextPacket = 0;

            switch (code)
            {
                case CmdPing: Ping(); break;
                case CmdStoreSetup: StoreSetup(frame); break;
                case CmdClearSetup: ClearSetup(); break;
                case CmdRequestData: RequestData(); break;
                case CmdAckNext: AckNext(); break;
                case CmdFormat: Format(); break;
                case CmdSetDayLed: SetLed(code, frame[4], true); break;
                case CmdSetNightLed: SetLed(code, frame[4], false); break;
                case CmdReadDayPwm: ReadPwm(code, state.DayPwm, "daytime"); break;
                case CmdReadNightPwm: ReadPwm(code, state.NightPwm, "nighttime"); break;
                case CmdFirmwareStart: FirmwareStart(frame); break;
                case CmdFirmwarePacket: FirmwarePacket(frame); break;
                case CmdFirmwareEnd: FirmwareEnd(); break;
            }
        }

        private static string Name(byte code)
        {
            switch (code)
            {
                case CmdPing: return "ping";
                case CmdStoreSetup: return "store setup";
                case CmdClearSetup: return "clear setup";
                case CmdRequestData: return "request logged data";
                case CmdAckNext: return "ACK/next packet";
                case CmdFormat: return "format";
                case CmdSetDayLed: return "set daytime LED";
                case CmdSetNightLed: return "set nighttime LED";
                case CmdReadDayPwm: return "read daytime PWM";
                case CmdReadNightPwm: return "read nighttime PWM";
                case CmdFirmwareStart: return "start firmware load";
                case CmdFirmwarePacket: return "firmware packet";
                case CmdFirmwareEnd: return "end firmware load";
                default: return "unknown";
            }
        }

        // Ping: three frames back to back, 405 bytes (PROTOCOL.md "Ping reply").
        private static void Ping()
        {
            byte[] reply = new byte[3 * FrameLength];

            reply[0] = CmdPing;
            reply[1] = Ack;
            Encoding.ASCII.GetBytes("MibeNix", 0, 7, reply, 4);
            SealFrame(reply, 0);

            reply[135] = CmdPing;
            reply[136] = Ack;
            Array.Copy(state.Setup, 0, reply, 139, DeviceState.SetupLength);
            SealFrame(reply, 135);

            reply[270] = CmdPing;
            reply[271] = Ack;
            Encoding.ASCII.GetBytes(state.Version, 0, 3, reply, 274);
            Encoding.ASCII.GetBytes(state.Serial, 0, 10, reply, 277);
            reply[287] = (byte)(state.Used >> 24);
            reply[288] = (byte)(state.Used >> 16);
            reply[289] = (byte)(state.Used >> 8);
            reply[290] = (byte)state.Used;
            SealFrame(reply, 270);

            Log("ping -> 405-byte reply: " + state.Describe());
            Send(reply);
        }

        private static void StoreSetup(byte[] frame)
        {
            Array.Copy(frame, 4, state.Setup, 0, DeviceState.SetupLength);
            state.SaveSetup();
            Log("store setup: registration \"" + Field(4, 10) + "\", odometer \"" + Field(14, 6) + "\", date \""
                + Field(20, 8) + "\", make/type \"" + Field(28, 50) + "\", value \"" + Field(78, 7) + "\" -> ACK");
            SendReply(CmdStoreSetup, Ack);
        }

        // A setup field as text for the log, by its offset in the command frame.
        private static string Field(int frameOffset, int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                byte b = state.Setup[frameOffset - 4 + i];
                if (b >= 32 && b < 127) sb.Append((char)b);
                else if (b != 0) sb.Append(string.Format("\\x{0:X2}", b));
            }
            return sb.ToString();
        }

        private static void ClearSetup()
        {
            state.ClearSetup();
            state.SaveSetup();
            Log("clear setup: bytes 139..219 of the ping reply now all 255 -> ACK");
            SendReply(CmdClearSetup, Ack);
        }

        private static void RequestData()
        {
            if (state.Used == 0)
            {
                Log("request logged data: no memory used -> NACK");
                SendReply(CmdRequestData, Nack);
                return;
            }
            SendPacket(1);
        }

        private static void AckNext()
        {
            if (nextPacket == 0)
            {
                Log("ACK/next packet: no download running -> NACK");
                SendReply(CmdAckNext, Nack);
                return;
            }
            if ((nextPacket - 1) * PacketData >= DeviceState.MemorySize)
            {
                Log("ACK/next packet: packet " + nextPacket + " is past the end of memory -> NACK");
                nextPacket = 0;
                SendReply(CmdAckNext, Nack);
                return;
            }
            SendPacket(nextPacket);
        }

        // Logged-data packet `number` (from 1): memory bytes (number-1)*1024 .. +1023.
        private static void SendPacket(int number)
        {
            byte[] packet = new byte[PacketLength];
            packet[0] = CmdRequestData;
            packet[1] = (byte)(number >> 16);
            packet[2] = (byte)(number >> 8);
            packet[3] = (byte)number;
            int start = (number - 1) * PacketData;
            Array.Copy(state.Memory, start, packet, 4, PacketData);
            PutCrc(packet, 1028, Crc(packet, 1, 1027));
            packet[1030] = EndOfData;

            int usedHere = Math.Max(0, Math.Min(PacketData, state.Used - start));
            Log("logged data packet " + number + " (memory " + start + ".." + (start + PacketData - 1) + ", "
                + usedHere + " used bytes) -> 1031 bytes");
            nextPacket = number + 1;
            Send(packet);
        }

        private static void Format()
        {
            int records = state.Used / DeviceState.RecordLength;
            state.Format();
            Log("format: " + records + " records erased, used count 0 -> ACK");
            SendReply(CmdFormat, Ack);
        }

        private static void SetLed(byte code, int percent, bool day)
        {
            string which = day ? "daytime" : "nighttime";
            if (percent < 10 || percent > 100)
            {
                Log("set " + which + " LED: " + percent + " % is outside 10..100 -> NACK");
                SendReply(code, Nack);
                return;
            }
            int pwm = DeviceState.PercentToPwm(percent);
            if (day) state.DayPwm = pwm;
            else state.NightPwm = pwm;
            state.SaveLed();
            Log("set " + which + " LED: " + percent + " % -> PWM count " + pwm + " -> ACK");
            SendReply(code, Ack);
        }

        private static void ReadPwm(byte code, int pwm, string which)
        {
            byte[] reply = NewReply(code, Ack);
            reply[4] = (byte)(pwm >> 8);
            reply[5] = (byte)pwm;
            SealFrame(reply, 0);
            int shown = pwm * 100 / DeviceState.PwmFull;
            if (shown != 100) shown++;
            Log("read " + which + " PWM: count " + pwm + " (the program shows " + shown + " %) -> ACK");
            Send(reply);
        }

        private static void FirmwareStart(byte[] frame)
        {
            for (int i = 4; i < 7; i++)
            {
                if (frame[i] < 33 || frame[i] > 126)
                {
                    Log("start firmware load: version bytes 4..6 are not printable ASCII -> NACK");
                    firmwareLoading = false;
                    SendReply(CmdFirmwareStart, Nack);
                    return;
                }
            }
            firmwareVersion = Encoding.ASCII.GetString(frame, 4, 3);
            firmwareImage = new byte[MaxFirmwarePackets * PacketData];
            firmwareLength = 0;
            firmwareLoading = true;
            Log("start firmware load: new version \"" + firmwareVersion + "\" (now " + state.Version + ") -> ACK");
            SendReply(CmdFirmwareStart, Ack);
        }

        private static void FirmwarePacket(byte[] frame)
        {
            int number = (frame[1] << 16) | (frame[2] << 8) | frame[3];
            if (!firmwareLoading)
            {
                Log("firmware packet " + number + ": no firmware load started -> NACK");
                SendReply(CmdFirmwarePacket, Nack);
                return;
            }
            if (number < 1 || number > MaxFirmwarePackets)
            {
                Log("firmware packet " + number + ": number outside 1.." + MaxFirmwarePackets + " -> NACK");
                SendReply(CmdFirmwarePacket, Nack);
                return;
            }
            int start = (number - 1) * PacketData;
            Array.Copy(frame, 4, firmwareImage, start, PacketData);
            firmwareLength = Math.Max(firmwareLength, start + PacketData);
            Log("firmware packet " + number + " stored at " + start + " -> ACK");
            SendReply(CmdFirmwarePacket, Ack);
        }

        private static void FirmwareEnd()
        {
            if (!firmwareLoading)
            {
                Log("end firmware load: no firmware load started -> NACK");
                SendReply(CmdFirmwareEnd, Nack);
                return;
            }
            firmwareLoading = false;
            state.SaveFirmware(firmwareVersion, firmwareImage, firmwareLength);
            Log("end firmware load: " + firmwareLength + "-byte image saved, version now " + state.Version + " -> ACK");
            firmwareImage = null;
            SendReply(CmdFirmwareEnd, Ack);
        }
    }
}
