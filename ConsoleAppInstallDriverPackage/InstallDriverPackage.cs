/*
 * Prints a banner, pauses, builds MibeNix install paths under two program-files folders, then
 * launches one DPInst.exe chosen by whether the operating system is 64-bit. A 64-bit OS uses the
 * folder built from ProgramFilesX86 with Driver64, and any other OS uses the ProgramFiles folder
 * with Driver32. Any exception is shown in red, and the console then waits for Enter.
 */
using System;
using System.Threading;
using System.Diagnostics;
namespace ConsoleAppInstallDriverPackage
{
    class InstallDriverPackage
    {
        static void Main(string[] args)
        {
            try
            {
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("PRODUCT NAME          : MibeNix\r");
                Console.WriteLine("SOFTWARE APPLICATION  : USB Driver Package Pre-Installer\r");
                Console.WriteLine("SUPPORTED OS PLATFORMS: 32-Bit and 64-Bit Driver Support\r\n");
                // The four-second pause keeps the banner on screen before the paths are printed.
                Thread.Sleep(4000);

                // OS: X86 is the standard 32 Bit Program Files Directory.
                // OS: X64 is the an additional 64 Bit Program Files Directory.
                string App_PFiles32Bit = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                // Both paths get the same MibeNix subfolder and differ only in the special folder
                // they start from.
                App_PFiles32Bit = App_PFiles32Bit + "\\" + "MibeNix";
                string App_PFiles64Bit = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                App_PFiles64Bit = App_PFiles64Bit + "\\" + "MibeNix";

                Console.WriteLine("PROGRAM FILES DIRECTORY: " + App_PFiles32Bit);
                Console.WriteLine("PROGRAM FILES (X86) DIRECTORY: " + App_PFiles64Bit);

                bool OS_64_bit = false;
                OS_64_bit = Environment.Is64BitOperatingSystem;                
                bool BIN_64_bit = Environment.Is64BitProcess;                
                // The branch depends on the operating system alone, so a 32-bit process on a
                // 64-bit OS still takes the Driver64 path.
                if (OS_64_bit == true)
                {                    
                    string App_DPInst64Dir = App_PFiles64Bit + "\\DeviceUSBDrivers\\Driver64\\DPInst.exe";
                    Console.WriteLine("64-BIT OPERATING SYSTEM: " + OS_64_bit);             
                    Console.WriteLine("64-BIT DRIVER PACKAGE INSTALLATION:\r\n" + App_DPInst64Dir + "\r\n");
                    // Process.Start does not wait for DPInst.exe to finish, so the messages below
                    // confirm only the launch and not the install. A missing file throws here and
                    // jumps to the catch before any green text appears.
                    Process.Start(App_DPInst64Dir);
                    Console.ForegroundColor = ConsoleColor.DarkGreen;
                    Console.WriteLine("64-Bit DPInst.exe application launched...\r");
                    Console.WriteLine("64-BIT OPERATING SYSTEM PLATFORM CONFIGURATION PERFORMED WITH NO ERRORS.\r\n");
                    // The colour goes back to white so the closing line is not printed in green.
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.WriteLine("Closing ConsoleAppInstallDriverPackage.exe...\r\n");
                }
                else
                {
                    string App_DPInst32Dir = App_PFiles32Bit + "\\DeviceUSBDrivers\\Driver32\\DPInst.exe";
                    Console.WriteLine("64-BIT OPERATING SYSTEM: " + OS_64_bit);
                    Console.WriteLine("32-BIT DRIVER PACKAGE INSTALLATION:\r\n" + App_DPInst32Dir + "\r\n");
                    Process.Start(App_DPInst32Dir);
                    Console.ForegroundColor = ConsoleColor.DarkGreen;
                    Console.WriteLine("32-Bit DPInst.exe application launched...\r");
                    Console.WriteLine("32-BIT OPERATING SYSTEM PLATFORM CONFIGURATION PERFORMED WITH NO ERRORS.\r\n");
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.WriteLine("Closing ConsoleAppInstallDriverPackage.exe...\r\n");
                }
            }
            catch (Exception ConsoleError)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("DEVICE USB DRIVER PRE-INSTALLATION ERROR:\r");                
                // A period is appended to the exception message for display.
                Console.WriteLine(ConsoleError.Message + ".\r\n");
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("<ENTER>: Close Application\r\n");
                // ReadLine holds the window open so the error can be read, while the success path
                // exits at once.
                Console.ReadLine();
            }            
        }
    }
}
