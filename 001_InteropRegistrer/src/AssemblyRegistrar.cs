/*
 * Registers or unregisters the assembly named by the second argument through the Publish class,
 * chosen by an -i or -u switch; bad arguments show usage, and any exception is shown in a message
 * box.
 */
using System;
using System.Windows.Forms;
using System.EnterpriseServices.Internal;

namespace InteropRegistrer
{
	class AssemblyRegistrar
	{
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// Exactly two arguments are required, so an extra or missing argument registers
				// nothing.
				if (args.Length != 2)
				{
					DisplayUsage();
					return;
				}
				
				if (args[0] == "-i")
				{
					Publish p = new Publish();
					p.RegisterAssembly(args[1]);
					Console.WriteLine("Install complete");
				}
				else if (args[0] == "-u")
				{
					Publish p = new Publish();
					p.UnRegisterAssembly(args[1]);
					Console.WriteLine("Uninstall complete");
				}
				else
				{
					DisplayUsage();
					return;
				}
			}
			catch (Exception e)
			{
				// Success is reported on the console, but failures only appear in a dialog.
				MessageBox.Show("Exception: " + e.Message);
			}
		}

		private static void DisplayUsage()
		{
			MessageBox.Show("usage:\nInteropRegistrer.exe -i assembly_name\nInteropRegistrer.exe -u assembly_name");
		}
	}
}
