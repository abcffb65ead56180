/*
 * Starts a previously downloaded MSI installer from the user's Personal folder and returns without
 * waiting for it.
 */
namespace ConsoleAppMSIUpdates
{
    class InstallMSIFileUpdates
    {
        static void Main(string[] args)
        {
            // The shell opens the .msi with its associated program and passes it /qb as the
            // arguments.
            System.Diagnostics.Process.Start(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MibeNix\TempMSIDownload\MibeNixSetup.msi", "/qb");
        }
    }
}
