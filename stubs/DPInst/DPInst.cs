// Stand-in for DPInst.exe, the Windows driver package installer. It installs nothing: it prints
// where it was started from and the driver package files (*.inf) beside it, and exits 0.
using System;
using System.IO;

namespace DPInst
{
    class DPInst
    {
        static int Main(string[] args)
        {
            // Started as \MibeNix\...\DPInst.exe under MONO_IOMAP=all, Mono reports the current
            // folder as the base folder, so the folder is taken from the path mono was given.
            string[] strMonoArgs = File.ReadAllText("/proc/self/cmdline").Split('\0');
            string strExe = Array.Find(strMonoArgs, a => a.EndsWith("DPInst.exe", StringComparison.OrdinalIgnoreCase));
            string strFolder = Path.GetDirectoryName(Path.GetFullPath(strExe.Replace('\\', '/'))) + "/";
            Console.WriteLine("DPInst stand-in started from: " + strFolder);
            foreach (string strInfFile in Directory.GetFiles(strFolder, "*.inf"))
            {
                Console.WriteLine("Driver package: " + Path.GetFileName(strInfFile));
            }
            return 0;
        }
    }
}
