/*
 * Builds, for each test, an Outlook application that holds a Contacts folder with Anna and Ben,
 * and an Inbox with a Suppliers contacts subfolder holding Clara and a mail sent from Clara's
 * third e-mail address. It then drives the add-in's Connect object through the calls that Outlook
 * makes on load and unload. Start must run before pbx is used, because pbx is read from
 * SollaDexServer.Current only after OnConnection. Field and SetField reach Connect's private
 * instance fields by reflection. Dispose unloads as a user close and closes every form that is
 * still open.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DraneDor;
using Extensibility;
using Microsoft.Office.Core;
using ValriVia;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>
/// The add-in as Outlook loads it, over a mailbox of three contacts (one in a subfolder) and a mail.
/// </summary>
class AddIn : IDisposable
{
	public Outlook.Application application = new Outlook.Application();
	public Connect connect = new Connect();
	public SollaDexServer pbx;
	public Outlook.ContactItem anna, ben, clara;
	public Outlook.MailItem mail;

	public AddIn(bool start = true)
	{
		// Connect.settings is static, so each new AddIn replaces whatever the previous test left
		// there; first_run false keeps the settings dialog from opening on Start.
		Connect.settings = new Settings { server = "pbx.test", first_run = false, popup_close_delay = 0 };
		Outlook.MAPIFolder contacts = application.GetNamespace("MAPI").Folders.Add("Contacts", Outlook.OlDefaultFolders.olFolderContacts);
		anna = Contact(contacts, "Anna Berg");
		anna.BusinessTelephoneNumber = "(555) 123-4567";
		anna.MobileTelephoneNumber = "+49 170 0101";
		anna.Email1Address = "anna@example.com";
		ben = Contact(contacts, "Ben Kurz");
		ben.PrimaryTelephoneNumber = "204";
		Outlook.MAPIFolder inbox = application.GetNamespace("MAPI").Folders.Add("Inbox", Outlook.OlDefaultFolders.olFolderInbox);
		// Clara sits in a nested folder, so finding her depends on the add-in also searching
		// subfolders of non-contact folders.
		clara = Contact(inbox.Folders.Add("Suppliers", Outlook.OlDefaultFolders.olFolderContacts), "Clara O'Neil");
		clara.HomeTelephoneNumber = "0301234";
		clara.Email3Address = "clara@example.org";
		mail = (Outlook.MailItem)inbox.Items.Add(Outlook.OlItemType.olMailItem);
		mail.SenderEmailAddress = "clara@example.org";
		// Passing false lets a test change Connect.settings before the add-in connects.
		if (start) Start(ext_ConnectMode.ext_cm_Startup);
	}

	static Outlook.ContactItem Contact(Outlook.MAPIFolder folder, string name)
	{
		Outlook.ContactItem contact = (Outlook.ContactItem)folder.Items.Add(Outlook.OlItemType.olContactItem);
		contact.FullName = name;
		return contact;
	}

	public void Start(ext_ConnectMode mode)
	{
		// OnConnection and OnDisconnection take the custom array by ref, so it must be held in a
		// variable.
		Array custom = new object[0];
		connect.OnConnection(application, mode, null, ref custom);
		// Only a startup load gets OnStartupComplete; a load after startup relies on OnConnection
		// alone.
		if (mode == ext_ConnectMode.ext_cm_Startup) connect.OnStartupComplete(ref custom);
		pbx = SollaDexServer.Current;
	}

	public void Unload(ext_DisconnectMode mode)
	{
		Array custom = new object[0];
		connect.OnDisconnection(mode, ref custom);
	}

	public object Field(string name)
	{
		// GetField gives null for a name that doesn't match a private instance field, and GetValue
		// then throws.
		return typeof(Connect).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connect);
	}

	public void SetField(string name, object value)
	{
		typeof(Connect).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(connect, value);
	}

	public CommandBarButton Button(string caption)
	{
		// Single throws when no button, or more than one, has the caption, so a caption in the
		// wrong language fails the lookup.
		return application.ActiveExplorer().CommandBars["Daldaren"].Controls.Cast<CommandBarButton>().Single(b => b.Caption == caption);
	}

	public void Select(object item)
	{
		application.ActiveExplorer().ClearSelection();
		// Null leaves the selection empty.
		if (item != null) application.ActiveExplorer().AddToSelection(item);
	}

	public void Dispose()
	{
		Unload(ext_DisconnectMode.ext_dm_UserClosed);
		// The open forms are copied first, because closing a form changes Application.OpenForms
		// during the loop.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
	}
}
