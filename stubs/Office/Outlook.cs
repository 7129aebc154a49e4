// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): a mailbox of folders,
// contacts and mails held in memory, the explorer with its selection, inspectors and the item
// context menu. Items.Restrict filters for real, for the DASL (@SQL=) and [Property] forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType { olMailItem = 0, olContactItem = 2 }

	public enum OlDefaultFolders { olFolderInbox = 6, olFolderContacts = 10 }

	public delegate void ExplorerEvents_10_CloseEventHandler();

	public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);

	public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler(CommandBar CommandBar, Selection Selection);

	public class Application
	{
		private NameSpace session = new NameSpace();
		private Explorer explorer = new Explorer();

		public Application()
		{
			Inspectors = new Inspectors();
		}

		public Inspectors Inspectors { get; private set; }

		public event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;

		public Explorer ActiveExplorer() { return explorer; }

		/// <summary>
		/// Type is ignored and the same NameSpace comes back for any string; Outlook accepts only
		/// "MAPI".
		/// </summary>
		public NameSpace GetNamespace(string Type) { return session; }

		/// <summary>The host's part: a right click on the selection opens the item context menu.</summary>
		public CommandBar ShowItemContextMenu()
		{
			CommandBar menu = new CommandBar("Context Menu", explorer);
			if (ItemContextMenuDisplay != null) ItemContextMenuDisplay(menu, explorer.Selection);
			return menu;
		}
	}

	public class NameSpace
	{
		public NameSpace()
		{
			Folders = new Folders();
		}

		public Folders Folders { get; private set; }
	}

	public class Folders : IEnumerable
	{
		private ArrayList folders = new ArrayList();

		public MAPIFolder Add(string Name, object Type)
		{
			MAPIFolder folder = new MAPIFolder(Name, (OlDefaultFolders)Type == OlDefaultFolders.olFolderContacts ? OlItemType.olContactItem : OlItemType.olMailItem);
			folders.Add(folder);
			return folder;
		}

		public IEnumerator GetEnumerator() { return folders.GetEnumerator(); }
	}

	public class MAPIFolder
	{
		public MAPIFolder(string name, OlItemType defaultItemType)
		{
			Name = name;
			DefaultItemType = defaultItemType;
			Folders = new Folders();
			Items = new Items();
		}

		public string Name { get; private set; }
		public OlItemType DefaultItemType { get; private set; }
		public Folders Folders { get; private set; }
		public Items Items { get; private set; }
	}

	/// <summary>A list of items, counted from 1 as Outlook counts.</summary>
	public class ItemList : IEnumerable
	{
		protected ArrayList items = new ArrayList();

		public int Count { get { return items.Count; } }
		public object this[object Index] { get { return items[(int)Index - 1]; } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public class Selection : ItemList
	{
		internal void Add(object item) { items.Add(item); }
		internal void Clear() { items.Clear(); }
	}

	public class Items : ItemList
	{
		private static readonly Regex Condition = new Regex(@"\G\s*(OR\s+)?(""(?<name>[^""]+)""|\[(?<name>[^\]]+)\])\s*(?<op>=|like)\s*'(?<value>([^']|'')*)'\s*", RegexOptions.IgnoreCase);

		/// <summary>The ContactItem property behind each DASL name, by the name's last part.</summary>
		private static readonly Dictionary<string, string> DaslNames = new Dictionary<string, string> {
			{ "organizationmainphone", "CompanyMainTelephoneNumber" },
			{ "officetelephonenumber", "BusinessTelephoneNumber" },
			{ "office2telephonenumber", "Business2TelephoneNumber" },
			{ "homephone", "HomeTelephoneNumber" },
			{ "homephone2", "Home2TelephoneNumber" },
			{ "0x3a1c001e", "MobileTelephoneNumber" },
			{ "secretaryphone", "AssistantTelephoneNumber" },
			{ "callbackphone", "CallbackTelephoneNumber" },
			{ "othertelephone", "OtherTelephoneNumber" },
			{ "facsimiletelephonenumber", "BusinessFaxNumber" },
			{ "homefax", "HomeFaxNumber" },
			{ "telexnumber", "TelexNumber" },
			{ "otherfax", "OtherFaxNumber" },
			{ "othermobile", "CarTelephoneNumber" },
			{ "telephonenumber", "PrimaryTelephoneNumber" },
			{ "telephonenumber2", "Business2TelephoneNumber" },
		};

		public object Add(object Type)
		{
			object item = (OlItemType)Type == OlItemType.olContactItem ? (object)new ContactItem() : new MailItem();
			items.Add(item);
			return item;
		}

		/// <summary>
		/// The items that match any of the filter's conditions, joined by OR: "name" or [Name],
		/// then = or like, then a quoted value where '' stands for a quote and % for any text.
		/// </summary>
		public Items Restrict(string Filter)
		{
			bool dasl = Filter.StartsWith("@SQL=");
			string rest = dasl ? Filter.Substring(5) : Filter;
			List<KeyValuePair<string, Regex>> conditions = new List<KeyValuePair<string, Regex>>();
			int at = 0;
			for (Match m = Condition.Match(rest); m.Success && m.Index == at; m = m.NextMatch()) {
				string name = m.Groups["name"].Value;
				if (dasl && !DaslNames.TryGetValue(name.Substring(name.LastIndexOfAny(new char[] { ':', '/' }) + 1).ToLowerInvariant(), out name))
					throw new ArgumentException("Unknown property: " + m.Groups["name"].Value);
				string value = Regex.Escape(m.Groups["value"].Value.Replace("''", "'"));
				if (m.Groups["op"].Value.ToLowerInvariant() == "like") value = value.Replace("%", ".*");
				conditions.Add(new KeyValuePair<string, Regex>(name, new Regex("^" + value + "$", RegexOptions.IgnoreCase)));
				at += m.Length;
			}
			// Only OR joins conditions here, so a filter using AND or NOT fails to parse and
			// throws, whereas Outlook's Restrict accepts them.
			if (at != rest.Length || conditions.Count == 0) throw new ArgumentException("Cannot parse the filter: " + Filter);

			Items res = new Items();
			foreach (object item in items) {
				foreach (KeyValuePair<string, Regex> condition in conditions) {
					System.Reflection.PropertyInfo property = item.GetType().GetProperty(condition.Key);
					if (property != null && condition.Value.IsMatch((string)property.GetValue(item, null) ?? "")) {
						res.items.Add(item);
						break;
					}
				}
			}
			return res;
		}
	}

	public interface ExplorerEvents_10_Event
	{
		event ExplorerEvents_10_CloseEventHandler Close;
	}

	public class Explorer : ExplorerEvents_10_Event
	{
		private ExplorerEvents_10_CloseEventHandler close;

		public Explorer()
		{
			// Bars start empty here, while Outlook's explorer already holds its built-in command
			// bars.
			CommandBars = new CommandBars(this);
			Selection = new Selection();
		}

		public CommandBars CommandBars { get; private set; }
		public Selection Selection { get; private set; }

		event ExplorerEvents_10_CloseEventHandler ExplorerEvents_10_Event.Close {
			add { close += value; }
			remove { close -= value; }
		}

		public void AddToSelection(object Item) { Selection.Add(Item); }

		public void ClearSelection() { Selection.Clear(); }

		/// <summary>
		/// This only raises Close; Outlook's Close also shuts the explorer window.
		/// </summary>
		public void Close()
		{
			if (close != null) close();
		}
	}

	public class Inspectors
	{
		public event InspectorsEvents_NewInspectorEventHandler NewInspector;

		/// <summary>Opens a window on the item.</summary>
		public Inspector Add(object Item)
		{
			Inspector inspector = new Inspector(Item);
			if (NewInspector != null) NewInspector(inspector);
			return inspector;
		}
	}

	public class Inspector
	{
		public Inspector(object item)
		{
			CurrentItem = item;
			CommandBars = new CommandBars(this);
		}

		public object CurrentItem { get; private set; }
		public CommandBars CommandBars { get; private set; }
	}

	public class _ContactItem
	{
		public string FullName { get; set; }
		public string PrimaryTelephoneNumber { get; set; }
		public string CompanyMainTelephoneNumber { get; set; }
		public string BusinessTelephoneNumber { get; set; }
		public string Business2TelephoneNumber { get; set; }
		public string HomeTelephoneNumber { get; set; }
		public string Home2TelephoneNumber { get; set; }
		public string MobileTelephoneNumber { get; set; }
		public string AssistantTelephoneNumber { get; set; }
		public string CallbackTelephoneNumber { get; set; }
		public string CarTelephoneNumber { get; set; }
		public string OtherTelephoneNumber { get; set; }
		public string RadioTelephoneNumber { get; set; }
		public string TTYTDDTelephoneNumber { get; set; }
		public string BusinessFaxNumber { get; set; }
		public string HomeFaxNumber { get; set; }
		public string OtherFaxNumber { get; set; }
		public string TelexNumber { get; set; }
		public string Email1Address { get; set; }
		public string Email2Address { get; set; }
		public string Email3Address { get; set; }
	}

	public class ContactItem : _ContactItem {}

	public class MailItem
	{
		public string Subject { get; set; }
		public string SenderEmailAddress { get; set; }
	}
}
