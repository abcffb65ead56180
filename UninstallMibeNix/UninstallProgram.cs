/*
 * Runs Windows Installer to remove one installed product, waits for it to finish, and on a launch
 * error prints the message and waits for Enter so the console stays open.
 */
using System;
using System.Diagnostics;

namespace UninstallMibeNix {
	class UninstallProgram {
		static void Main(string[] args) {
			ProcessStartInfo uninstall = new ProcessStartInfo();
			uninstall.FileName = "MsiExec.exe";
			// /x uninstalls the product with this code; /qb shows only a basic progress window.
			uninstall.Arguments = "/x{34669A79-465D-4298-A667-C4BA62BFE1F4} /qb";
			uninstall.RedirectStandardOutput = false;
			uninstall.UseShellExecute = false;

			try {
				using (Process uninstallProcess = Process.Start(uninstall)) {
					uninstallProcess.WaitForExit();
				}
			} catch (Exception exception) {
				Console.WriteLine(exception.Message);
				Console.ReadLine();
			}
		}
	}
}
