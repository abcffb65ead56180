namespace ConsoleAppMSIUpdates
{
    class InstallMSIFileUpdates
    {
        static void Main(string[] args)
        {
            // Shell association opens the package; Main exits without awaiting installation.
            System.Diagnostics.Process.Start(@"C:\Users\jdoe.EXAMPLEDOMAIN\Documents\MibeNix\TempMSIDownload\MibeNixSetup.msi", "/qb");
        }
    }
}
