// Stand-in for MsiExec.exe, Windows Installer. It installs and removes nothing: it prints the
// operation, the product code or package and the UI level it was asked for, and exits 0.
using System;

namespace MsiExec
{
    class MsiExec
    {
        static int Main(string[] args)
        {
            string strOperation = "none";
            string strTarget = "";
            string strUILevel = "full";
            foreach (string strArg in args)
            {
                string strLower = strArg.ToLowerInvariant();
                if (strLower.StartsWith("/x") || strLower.StartsWith("/i"))
                {
                    strOperation = strLower.StartsWith("/x") ? "uninstall" : "install";
                    strTarget = strArg.Substring(2);
                }
                else if (strLower.StartsWith("/q"))
                {
                    strUILevel = strLower.Substring(1);
                }
                else
                {
                    // A package given on its own is opened for installation.
                    strOperation = "install";
                    strTarget = strArg;
                }
            }
            Console.WriteLine("MsiExec stand-in: operation " + strOperation + ", product or package " + strTarget + ", UI level " + strUILevel);
            return 0;
        }
    }
}
