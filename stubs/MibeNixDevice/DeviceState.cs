// Stand-in for the MibeNix logbook device, speaking shared/PROTOCOL.md: the state the device keeps
// between runs, loaded from and saved to plain files in the state folder (formats in Program.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MibeNixDevice
{
    internal class DeviceState
    {
        public const int MemorySize = 524288;
        public const int RecordLength = 60;
        public const int SetupLength = 81;
        public const int PwmFull = 15999;
        public const int DefaultPercent = 50;

        private const string SetupFile = "setup.bin";
        private const string LedFile = "led.txt";
        private const string VersionFile = "version.txt";
        private const string SerialFile = "serial.txt";
        private const string FirmwareFile = "firmware.bin";
        private const string LogbookFile = "logbook.txt";
        private const string RefuseFile = "refuse.txt";
        private const string SplitFile = "split.txt";

        private readonly string dir;

        public byte[] Setup = new byte[SetupLength];
        public int DayPwm;
        public int NightPwm;
        public string Version;
        public string Serial;
        public byte[] Memory = new byte[MemorySize];
        public int Used;
        public List<int> Refused = new List<int>();
        public int SplitPause;

        public DeviceState(string dir)
        {
            this.dir = dir;
        }

        public static int PercentToPwm(int percent)
        {
            return percent * PwmFull / 100;
        }

        public bool SetupStored
        {
            get
            {
                foreach (byte b in Setup)
                    if (b != 255) return true;
                return false;
            }
        }

        public void Load()
        {
            Directory.CreateDirectory(dir);

            // Stored setup: 81 raw bytes, exactly as they arrived in command bytes 4..84.
            string setupPath = Path.Combine(dir, SetupFile);
            ClearSetup();
            if (File.Exists(setupPath))
            {
                byte[] bytes = File.ReadAllBytes(setupPath);
                if (bytes.Length != SetupLength)
                    Program.Log(SetupFile + " holds " + bytes.Length + " bytes, expected " + SetupLength + "; using what fits");
                Array.Copy(bytes, Setup, Math.Min(bytes.Length, SetupLength));
            }

            Version = ReadFixedText(VersionFile, 3, "100");
            Serial = ReadFixedText(SerialFile, 10, "MN00000001");
            LoadLed();
            LoadLogbook();
            if (File.Exists(Path.Combine(dir, RefuseFile)))
                foreach (string code in File.ReadAllText(Path.Combine(dir, RefuseFile)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                    Refused.Add(int.Parse(code, CultureInfo.InvariantCulture));
            if (File.Exists(Path.Combine(dir, SplitFile)))
                SplitPause = int.Parse(File.ReadAllText(Path.Combine(dir, SplitFile)).Trim(), CultureInfo.InvariantCulture);
        }

        public void ClearSetup()
        {
            for (int i = 0; i < Setup.Length; i++) Setup[i] = 255;
        }

        public void SaveSetup()
        {
            File.WriteAllBytes(Path.Combine(dir, SetupFile), Setup);
        }

        public void SaveLed()
        {
            File.WriteAllText(Path.Combine(dir, LedFile), "day " + DayPwm + "\nnight " + NightPwm + "\n");
        }

        public void SaveFirmware(string version, byte[] image, int length)
        {
            using (FileStream fs = new FileStream(Path.Combine(dir, FirmwareFile), FileMode.Create))
                fs.Write(image, 0, length);
            Version = version;
            File.WriteAllText(Path.Combine(dir, VersionFile), version + "\n");
        }

        public void Format()
        {
            for (int i = 0; i < Memory.Length; i++) Memory[i] = (byte)'0';
            Used = 0;
            File.WriteAllText(Path.Combine(dir, LogbookFile), "");
        }

        public string Describe()
        {
            return "version " + Version + ", serial " + Serial + ", setup " + (SetupStored ? "stored" : "not stored")
                + ", " + Used / RecordLength + " records (" + Used + " bytes used), LED day " + DayPwm + " night " + NightPwm;
        }

        // version.txt / serial.txt: the ASCII text on the first line, exactly `length` characters.
        private string ReadFixedText(string name, int length, string fallback)
        {
            string path = Path.Combine(dir, name);
            if (!File.Exists(path)) return fallback;
            string text = File.ReadAllText(path, Encoding.ASCII).Trim();
            if (text.Length != length)
            {
                Program.Log(name + " should hold " + length + " characters, found \"" + text + "\"; padding/cutting it");
                text = text.PadRight(length, ' ').Substring(0, length);
            }
            return text;
        }

        // led.txt: lines "day COUNT" and "night COUNT", raw PWM counts 0..15999.
        private void LoadLed()
        {
            DayPwm = PercentToPwm(DefaultPercent);
            NightPwm = PercentToPwm(DefaultPercent);
            string path = Path.Combine(dir, LedFile);
            if (!File.Exists(path)) return;
            foreach (string raw in File.ReadAllLines(path))
            {
                string[] parts = raw.Split(new[] { ' ', '\t', '=' }, StringSplitOptions.RemoveEmptyEntries);
                int value;
                if (parts.Length != 2 || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out value) || value > PwmFull)
                {
                    if (raw.Trim().Length > 0) Program.Log(LedFile + ": ignoring line \"" + raw + "\"");
                    continue;
                }
                if (parts[0] == "day") DayPwm = value;
                else if (parts[0] == "night") NightPwm = value;
                else Program.Log(LedFile + ": ignoring line \"" + raw + "\"");
            }
        }

        // logbook.txt: one 60-character record per line; blank lines and lines starting with # are skipped.
        private void LoadLogbook()
        {
            for (int i = 0; i < Memory.Length; i++) Memory[i] = (byte)'0';
            Used = 0;
            string path = Path.Combine(dir, LogbookFile);
            if (!File.Exists(path)) return;
            int lineNumber = 0;
            foreach (string raw in File.ReadAllLines(path, Encoding.ASCII))
            {
                lineNumber++;
                string line = raw.TrimEnd('\r', ' ', '\t');
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.Length != RecordLength)
                {
                    Program.Log(LogbookFile + " line " + lineNumber + ": " + line.Length + " characters, expected " + RecordLength + "; skipped");
                    continue;
                }
                if (Used + RecordLength > MemorySize)
                {
                    Program.Log(LogbookFile + ": memory full at line " + lineNumber + "; the rest is ignored");
                    break;
                }
                Encoding.ASCII.GetBytes(line, 0, RecordLength, Memory, Used);
                Used += RecordLength;
            }
        }
    }
}
