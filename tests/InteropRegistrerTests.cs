/*
 * Tests the registrar's command line by invoking its non-public static Main through reflection
 * with console output captured. It then checks the classes-root registry keys for the add-in after
 * install and after uninstall.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

public class InteropRegistrerTests
{
	static readonly string DraneDor = Path.GetFullPath("DraneDor.dll");

	/// <summary>
	/// The real console is restored in finally, so a throwing Main leaves no redirected output. The
	/// trimmed text lets exact-match asserts ignore trailing newlines.
	/// </summary>
	static string Main(params string[] args)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			Assembly.Load("InteropRegistrer").GetType("InteropRegistrer.AssemblyRegistrar")
				.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
		} finally {
			Console.SetOut(console);
		}
		return output.ToString().Trim();
	}

	static RegistryKey Key(string name)
	{
		return Registry.ClassesRoot.OpenSubKey(name);
	}

	[Fact]
	public void InstallRegistersTheAddInForTheHostAndUninstallRemovesIt()
	{
		Assert.Equal("Install complete", Main("-i", DraneDor));
		// The ProgID's CLSID default value supplies the class id that the later key paths are
		// built from.
		string clsid = (string)Key("DraneDor.Connect\\CLSID").GetValue("");
		Assert.Equal("{0D3EB911-2563-4AEB-81EA-18CB641A49E3}", clsid);
		RegistryKey server = Key("CLSID\\" + clsid + "\\InprocServer32");
		Assert.Equal("DraneDor.Connect", server.GetValue("Class"));
		// CodeBase is stored as a URI, and LocalPath turns it back into a file path to compare.
		Assert.Equal(DraneDor, new Uri((string)server.GetValue("CodeBase")).LocalPath);
		Assert.Equal("DraneDor.Connect", Key("CLSID\\" + clsid + "\\ProgId").GetValue(""));

		Assert.Equal("Uninstall complete", Main("-u", DraneDor));
		Assert.Null(Key("DraneDor.Connect"));
		Assert.Null(Key("CLSID\\" + clsid));
	}

	[Fact]
	public void WrongArgumentsShowUsageAndFailuresShowTheException()
	{
		List<string> boxes = new List<string>();
		Ui.Answer(() => {
			Main();
			Main("-x", DraneDor);
			Main("-i", "/no/such/assembly.dll");
		}, Ui.Message(boxes), Ui.Message(boxes), Ui.Message(boxes));
		Assert.StartsWith("usage:", boxes[0]);
		Assert.StartsWith("usage:", boxes[1]);
		Assert.StartsWith("Exception: ", boxes[2]);
		// After all three failing calls, no ProgID key may exist.
		Assert.Null(Key("DraneDor.Connect"));
	}
}
