// Example host: plays Outlook for the DraneDor add-in. It loads a mailbox from an XML file,
// creates the add-in from the registry as COM would, runs the message loop and takes typed
// commands, one a line, from standard input ("help" lists them).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using ValriVia;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
	static class Program
	{
		const string Help = @"select [name]         select a contact or mail by name (none: clear the selection)
open <name>           open an item in an inspector
menu                  show the item context menu of the selection
press <caption>       press a button: in the open dialog, else the context menu, else the newest inspector, else the explorer
fill <field> <text>   type into a field of the open dialog
ring <number>         an incoming call rings
caller <id> <number>  the caller of a call changes
hangup <id>           a call ends
pbx down|up           the PBX link goes down or up
show                  list the buttons and the open windows
unload                unload the add-in
quit                  close Outlook";

		static Outlook.Application application = new Outlook.Application();
		static Dictionary<string, object> items = new Dictionary<string, object>();
		static List<Outlook.Inspector> inspectors = new List<Outlook.Inspector>();
		static CommandBar contextMenu;
		static IDTExtensibility2 addIn;
		static Control ui = new Control();
		static int running = 1;

		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length != 1) {
				Console.Error.WriteLine("usage: OutlookHost.exe mailbox.xml");
				return 2;
			}
			LoadMailbox(XDocument.Load(args[0]).Root, application.GetNamespace("MAPI").Folders);
			application.Inspectors.NewInspector += inspector => inspectors.Add(inspector);
			ui.CreateControl();
			ui.BeginInvoke(new MethodInvoker(() => Run("load", LoadAddIn)));
			new Thread(ReadCommands) { IsBackground = true }.Start();
			Application.Run();
			return 0;
		}

		static void LoadMailbox(XElement parent, Outlook.Folders folders)
		{
			foreach (XElement f in parent.Elements("folder")) {
				Outlook.MAPIFolder folder = folders.Add((string)f.Attribute("name"), (string)f.Attribute("type") == "contacts" ? Outlook.OlDefaultFolders.olFolderContacts : Outlook.OlDefaultFolders.olFolderInbox);
				foreach (XElement e in f.Elements().Where(e => e.Name != "folder")) {
					object item = folder.Items.Add(e.Name == "contact" ? Outlook.OlItemType.olContactItem : Outlook.OlItemType.olMailItem);
					foreach (XAttribute a in e.Attributes())
						item.GetType().GetProperty(a.Name.LocalName).SetValue(item, a.Value, null);
					items[(string)e.Attribute("FullName") ?? (string)e.Attribute("Subject")] = item;
				}
				LoadMailbox(f, folder.Folders);
			}
		}

		/// <summary>Creates the add-in as COM does: ProgId to CLSID to InprocServer32's CodeBase and Class.</summary>
		static void LoadAddIn()
		{
			// Outlook loads every add-in listed under its Office Addins registry key by
			// LoadBehavior; this host loads only DraneDor.Connect, and it reads CodeBase and Class
			// itself instead of going through the runtime's COM activation.
			RegistryKey progId = Registry.ClassesRoot.OpenSubKey("DraneDor.Connect\\CLSID");
			if (progId == null) throw new Exception("DraneDor.Connect is not registered: run InteropRegistrer.exe -i DraneDor.dll");
			RegistryKey server = Registry.ClassesRoot.OpenSubKey("CLSID\\" + progId.GetValue("") + "\\InprocServer32");
			Assembly assembly = Assembly.LoadFrom(new Uri((string)server.GetValue("CodeBase")).LocalPath);
			addIn = (IDTExtensibility2)Activator.CreateInstance(assembly.GetType((string)server.GetValue("Class"), true));
			Array custom = new object[0];
			// addIn itself is passed as AddInInst, where Outlook passes the add-in's COMAddIn
			// object.
			addIn.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
			addIn.OnStartupComplete(ref custom);
			Show();
		}

		static void ReadCommands()
		{
			for (string read; (read = Console.ReadLine()) != null; ) {
				string line = read;
				string[] words = line.Trim().Split(new char[] { ' ' }, 2);
				string rest = words.Length > 1 ? words[1].Trim() : "";
				if (words[0] == "quit") break;
				// Waits until all commands have run, or a dialog waits for the next ones: one that
				// this command opened, or one that stays open after it.
				bool wasOpen = DialogOpen();
				Interlocked.Increment(ref running);
				IAsyncResult done = ui.BeginInvoke(new MethodInvoker(() => Run(line, () => Command(words[0], rest))));
				while (running > 0 && !(DialogOpen() && (done.IsCompleted || !wasOpen))) Thread.Sleep(50);
			}
			ui.BeginInvoke(new MethodInvoker(() => Run("quit", () => Command("quit", ""))));
		}

		static bool DialogOpen()
		{
			try {
				return Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
			} catch (InvalidOperationException) {
				return false;
			}
		}

		static void Run(string line, Action action)
		{
			try {
				action();
			} catch (Exception e) {
				Console.WriteLine(line + ": " + e.Message);
			}
			Interlocked.Decrement(ref running);
		}

		static void Command(string command, string rest)
		{
			Array custom = new object[0];
			string[] args = rest.Split(new char[] { ' ' }, 2);
			Outlook.Explorer explorer = application.ActiveExplorer();
			switch (command) {
			case "": break;
			case "select":
				explorer.ClearSelection();
				if (rest != "") explorer.AddToSelection(items[rest]);
				break;
			case "open": application.Inspectors.Add(items[rest]); break;
			case "menu": contextMenu = application.ShowItemContextMenu(); break;
			case "press": Press(rest); break;
			case "fill": Fill(args[0], args.Length > 1 ? args[1] : ""); break;
			case "ring": Console.WriteLine("Call " + SollaDexServer.Current.Ring(rest)); break;
			case "caller": SollaDexServer.Current.ChangeCaller(int.Parse(args[0]), args[1]); break;
			case "hangup": SollaDexServer.Current.HangUp(int.Parse(rest)); break;
			case "pbx": SollaDexServer.Current.SetPbxLink(rest == "up"); break;
			case "show": Show(); break;
			case "unload": addIn.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom); break;
			case "quit":
				explorer.Close();
				addIn.OnBeginShutdown(ref custom);
				addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
				Application.Exit();
				break;
			default: Console.WriteLine(Help); break;
			}
		}

		static IEnumerable<Control> AllControls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
		}

		static IEnumerable<Form> Windows()
		{
			return Application.OpenForms.Cast<Form>().Reverse().ToList();
		}

		/// <summary>The command bars from the topmost down: context menu, inspectors newest first, explorer.</summary>
		static IEnumerable<CommandBar> Bars()
		{
			IEnumerable<CommandBar> bars = contextMenu == null ? new CommandBar[0] : new[] { contextMenu };
			for (int i = inspectors.Count - 1; i >= 0; i--)
				bars = bars.Concat(inspectors[i].CommandBars.Cast<CommandBar>());
			return bars.Concat(application.ActiveExplorer().CommandBars.Cast<CommandBar>());
		}

		static void Press(string caption)
		{
			Button button = Windows().SelectMany(AllControls).OfType<Button>().FirstOrDefault(b => b.Text == caption);
			if (button != null) {
				button.PerformClick();
				return;
			}
			CommandBarButton barButton = Bars().SelectMany(b => b.Controls.Cast<CommandBarButton>()).FirstOrDefault(b => b.Caption == caption);
			if (barButton == null) throw new Exception("no button " + caption);
			if (!barButton.Enabled) throw new Exception(caption + " is disabled");
			if (barButton.Parent == contextMenu) contextMenu = null;
			barButton.Execute();
		}

		static void Fill(string name, string text)
		{
			Control control = Windows().SelectMany(AllControls).First(c => c.Name == name);
			if (control is CheckBox) ((CheckBox)control).Checked = text == "on";
			else if (control is NumericUpDown) ((NumericUpDown)control).Value = decimal.Parse(text);
			else if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDownList) ((ComboBox)control).SelectedIndex = ((ComboBox)control).FindStringExact(text);
			else control.Text = text;
		}

		static void Show()
		{
			foreach (CommandBar bar in Bars())
				Console.WriteLine(((bar.Parent is Outlook.Inspector) ? "Inspector " : "Explorer ") + bar.Name + ": " + string.Join(", ", bar.Controls.Cast<CommandBarButton>().Select(b => b.Caption + (b.Enabled ? "" : " (disabled)"))));
			foreach (Form form in Windows()) {
				Console.WriteLine("Window \"" + form.Text + "\"");
				foreach (Control c in AllControls(form)) {
					string list = c is ComboBox ? string.Join(" | ", ((ComboBox)c).Items.Cast<object>()) : c is ListBox ? string.Join(" | ", ((ListBox)c).Items.Cast<object>()) : "";
					Console.WriteLine("  " + (c.Name != "" ? c.Name : c.GetType().Name) + ": " + (c is CheckBox ? (((CheckBox)c).Checked ? "on" : "off") : c.Text) + (list != "" ? " [" + list + "]" : ""));
				}
			}
		}
	}
}
