/*
 * Drives the add-in end to end through the AddIn fixture. The exchange's events are raised through
 * the stub's Ring, ChangeCaller, HangUp and SetPbxLink, and dialogs are answered through
 * Ui.Answer, which closes each modal window as it opens. Every test works inside a using block, so
 * Dispose unloads the add-in and closes leftover windows before the next test replaces the static
 * Connect.settings. Dialed records outgoing calls from the moment it is called, and Dial answers
 * the dial dialog while capturing what it offered. Some tests read and delete settings.xml and
 * outlook.log in the shared application-data folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DraneDor;
using Extensibility;
using Microsoft.Office.Core;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

public class AddInTests
{
	/// <summary>
	/// Folder in which the add-in writes settings.xml and outlook.log.
	/// </summary>
	static readonly string Folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Daldaren/";

	/// <summary>The numbers that the exchange dials from now on.</summary>
	static List<string> Dialed(AddIn a)
	{
		List<string> dialed = new List<string>();
		// Outgoing calls reach the stub through Dial with isIncoming 0, while Ring uses 1. The
		// call info is stored before NewCall fires, so it can be read inside the handler.
		a.pbx.NewCall += id => { if (a.pbx.GetCallInfo(id).IsIncoming == 0) dialed.Add(a.pbx.GetCallInfo(id).Phone); };
		return dialed;
	}

	/// <summary>
	/// press opens the dial dialog, which is confirmed with number (null keeps the preselected
	/// one); more answers the windows that follow.
	/// </summary>
	static (string preselected, string[] offered) Dial(Action press, string number, params Action<Form>[] more)
	{
		(string, string[]) shown = (null, null);
		// The text and items are captured before number overwrites the text, so preselected shows
		// the dialog's own choice; a null number confirms that choice unchanged.
		Action<Form> answer = f => {
			DialForm2 form = (DialForm2)f;
			shown = (form.comboBox1.Text, form.comboBox1.Items.Cast<string>().ToArray());
			if (number != null) form.comboBox1.Text = number;
			form.AcceptButton.PerformClick();
		};
		// The dial dialog must be the first modal window; the extra answers take the windows that
		// open after it, in order.
		Ui.Answer(press, new[] { answer }.Concat(more).ToArray());
		return shown;
	}

	[Fact]
	public void LoadAfterStartupBuildsTheToolbarInTheChosenLanguageAndConnects()
	{
		using (AddIn a = new AddIn(false)) {
			// The language is set before Start, because the toolbar captions come out in German
			// ("Wählen", "Einstellungen") only when it is built.
			Connect.settings.language = "de";
			a.Start(ext_ConnectMode.ext_cm_AfterStartup);
			Assert.True(a.Button("Wählen").Enabled);
			Assert.NotNull(a.Button("Einstellungen"));
			Assert.True(a.pbx.IsConnectedToServer());
			// Two folders are expected: Contacts and the Suppliers subfolder, which both hold
			// contacts.
			Assert.Equal(2, ((ArrayList)a.Field("contactsFolders")).Count);
			// The stub's CheckRegistration always returns 0.
			Assert.False((bool)a.Field("is_reg"));
			Assert.NotNull(a.Field("dialPlan"));
			Assert.NotEqual(DateTime.MinValue, a.Field("connectTime"));
		}
	}

	[Fact]
	public void OnTheFirstRunTheSettingsComeBeforeConnecting()
	{
		using (AddIn a = new AddIn(false)) {
			Connect.settings.first_run = true;
			// The stub connects only to a non-empty server name, so a live connection shows that
			// the name typed in the first-run dialog was used.
			Connect.settings.server = "";
			Ui.Answer(() => a.Start(ext_ConnectMode.ext_cm_Startup), f => {
				Ui.Find(f, "server").Text = "pbx.first";
				Ui.Press(f, "OK");
			});
			Assert.False(Connect.settings.first_run);
			Assert.Equal("pbx.first", Connect.settings.server);
			Assert.True(a.pbx.IsConnectedToServer());
		}
	}

	[Fact]
	public void DialOffersTheSelectedContactsNumbersAndDialsTheChosenOne()
	{
		using (AddIn a = new AddIn()) {
			List<string> dialed = Dialed(a);
			a.Select(a.anna);
			var shown = Dial(() => a.Button("Dial").Execute(), null);
			// Only the digits of the business number "(555) 123-4567" are kept; the mobile number
			// "+49 170 0101" becomes "491700101" and is offered second.
			Assert.Equal("5551234567", shown.preselected);
			Assert.Equal(new[] { "5551234567", "491700101" }, shown.offered);
			Assert.Equal(new[] { "5551234567" }, dialed);
		}
	}

	[Fact]
	public void DialFindsAMailsSenderDialsNoEmptyNumberAndReportsAFailedDial()
	{
		using (AddIn a = new AddIn()) {
			List<string> dialed = Dialed(a);
			a.Select(a.mail);
			// The mail's sender address matches Clara's third e-mail address, so her home number
			// is offered; confirming with an empty text dials nothing.
			Assert.Equal(new[] { "0301234" }, Dial(() => a.Button("Dial").Execute(), "").offered);
			a.Select(null);
			// With nothing selected, no numbers are offered.
			Assert.Empty(Dial(() => a.Button("Dial").Execute(), null).offered);
			Assert.Empty(dialed);

			// With the PBX link down, the stub's Dial throws, and the add-in reports the failure
			// in a message box that Ui.Message answers as the second window.
			a.pbx.SetPbxLink(false);
			List<string> boxes = new List<string>();
			Dial(() => a.Button("Dial").Execute(), "204", Ui.Message(boxes));
			Assert.Equal(new[] { "The number could not be dialed." }, boxes);
		}
	}

	[Fact]
	public void DialFromAnOpenContactsWindow()
	{
		using (AddIn a = new AddIn()) {
			List<string> dialed = Dialed(a);
			// An open contact window gets a Daldaren bar with a single button, while a mail window
			// gets no bars at all.
			CommandBar bar = a.application.Inspectors.Add(a.ben).CommandBars["Daldaren"];
			Dial(() => bar.Controls.Cast<CommandBarButton>().Single().Execute(), null);
			Assert.Equal(new[] { "204" }, dialed);
			Assert.Empty(a.application.Inspectors.Add(a.mail).CommandBars.Cast<CommandBar>());
		}
	}

	[Fact]
	public void DialFromTheItemContextMenu()
	{
		using (AddIn a = new AddIn()) {
			a.Select(a.ben);
			CommandBar menu = a.application.ShowItemContextMenu();
			Assert.Equal(new[] { "204" }, Dial(() => menu.Controls.Cast<CommandBarButton>().Single().Execute(), "").offered);
		}
	}

	[Fact]
	public void AnIncomingCallPopsUpTheCallersContactAndOutgoingOrUnwantedOnesDoNot()
	{
		using (AddIn a = new AddIn()) {
			// A caller of "555-123-4567" is matched to Anna by its digits, and the popup is keyed
			// by the number it shows, "5551234567".
			a.pbx.Ring("555-123-4567");
			Assert.Equal("Anna Berg", Ui.Popups()["5551234567"]);
			// The outgoing call and then the incoming call made with show_popup off add no popup,
			// so only Anna's remains.
			a.pbx.Dial("204");
			Connect.settings.show_popup = false;
			a.pbx.Ring("0301234");
			Assert.Single(Ui.Popups());
		}
	}

	[Fact]
	public void ACallerChangeGoesToTheHistoryAndShowsTheNewCaller()
	{
		using (AddIn a = new AddIn()) {
			int call = a.pbx.Ring("204");
			Assert.Equal("Ben Kurz", Ui.Popups()["204"]);
			// The new caller "030 1234" is shown as "0301234", which matches Clara's home number;
			// the history keeps both callers in order.
			a.pbx.ChangeCaller(call, "030 1234");
			Assert.Equal("Clara O'Neil", Ui.Popups()["0301234"]);
			Assert.Equal(new[] { "204", "0301234" }, ((CallsHistory)a.Field("callsHistory")).calls.Cast<CallsHistory.Call>().Select(c => c.phone));
		}
	}

	[Fact]
	public void APopupClosesWhenTheCallEndsOrAfterTheSetDelay()
	{
		using (AddIn a = new AddIn()) {
			// With popup_close_delay 0, the hang-up closes the popup at once.
			a.pbx.HangUp(a.pbx.Ring("204"));
			Assert.Empty(Ui.Popups());

			// With a one-second delay the popup outlives the hang-up and is closed later on the
			// message loop. The loop pumps events for up to 2.5 s, and the last assert checks that
			// it did not close before about 0.9 s.
			Connect.settings.popup_close_delay = 1;
			DateTime hungUp = DateTime.Now;
			a.pbx.HangUp(a.pbx.Ring("204"));
			Assert.Single(Ui.Popups());
			while (Ui.Popups().Count > 0 && DateTime.Now < hungUp.AddSeconds(2.5)) {
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.Empty(Ui.Popups());
			Assert.True(DateTime.Now - hungUp >= TimeSpan.FromSeconds(0.9));
		}
	}

	[Fact]
	public void DialIsEnabledOnlyWhileThePbxLinkIsUp()
	{
		using (AddIn a = new AddIn()) {
			// Each SetPbxLink change raises PbxConnectionStatusChanged, which must enable or
			// disable the Dial button.
			a.pbx.SetPbxLink(false);
			Assert.False(a.Button("Dial").Enabled);
			a.pbx.SetPbxLink(true);
			Assert.True(a.Button("Dial").Enabled);
		}
		using (AddIn a = new AddIn(false)) {
			// With an empty server the stub brings no link up, so Dial is disabled from the start.
			Connect.settings.server = "";
			a.Start(ext_ConnectMode.ext_cm_Startup);
			Assert.False(a.Button("Dial").Enabled);
		}
	}

	[Fact]
	public void SettingsAreEditedRecaptionedSavedOnUnloadAndReadBack()
	{
		using (AddIn a = new AddIn()) {
			Ui.Answer(() => a.Button("Settings").Execute(), f => {
				Ui.Find(f, "server").Text = "cancelled";
				Ui.Press(f, "Cancel");
			});
			// Cancel leaves the server unchanged.
			Assert.Equal("pbx.test", Connect.settings.server);
			Ui.Answer(() => a.Button("Settings").Execute(), f => {
				Ui.Find(f, "server").Text = "pbx2";
				Ui.Find(f, "user").Text = "anna";
				((CheckBox)Ui.Find(f, "show_popup")).Checked = false;
				((NumericUpDown)Ui.Find(f, "popup_close_delay")).Value = 7;
				((ComboBox)Ui.Find(f, "language")).SelectedIndex = 1;
				Ui.Press(f, "OK");
			});
			// Choosing the second language recaptions the toolbar as soon as OK is pressed,
			// without a reload.
			Assert.True(a.Button("Wählen").Enabled);
			Assert.NotNull(a.Button("Einstellungen"));

			// The settings are saved only on unload, so the file is read back after unloading.
			a.Unload(ext_DisconnectMode.ext_dm_UserClosed);
			Settings saved = SettingsSaver.LoadSettingsFromFile();
			Assert.Equal(new object[] { "pbx2", "anna", false, 7, "de" }, new object[] { saved.server, saved.user, saved.show_popup, saved.popup_close_delay, saved.language });
		}
	}

	[Fact]
	public void AfterTheDemoPeriodTheNextCallEventDisconnects()
	{
		using (AddIn a = new AddIn()) {
			// Moving connectTime 10001 minutes into the past puts it beyond the demo period; the
			// check only runs on the next call event, here Ring.
			a.SetField("connectTime", DateTime.Now.AddMinutes(-10001));
			List<string> boxes = new List<string>();
			Ui.Answer(() => a.pbx.Ring("204"), Ui.Message(boxes));
			Assert.Equal(new[] { "The demo period has elapsed. Daldaren disconnects from the exchange." }, boxes);
			Assert.False(a.pbx.IsConnectedToServer());
			Assert.False(a.Button("Dial").Enabled);
			// The call that triggered the disconnect shows no popup.
			Assert.Empty(Ui.Popups());
		}
	}

	[Fact]
	public void UnloadDisconnectsSavesAndDropsTheMenuItemButNotOnHostShutdown()
	{
		// The file is deleted first, so its presence later proves that the unload wrote it.
		File.Delete(Folder + "settings.xml");
		using (AddIn a = new AddIn()) {
			// A host shutdown leaves the connection up.
			a.Unload(ext_DisconnectMode.ext_dm_HostShutdown);
			Assert.True(a.pbx.IsConnectedToServer());
			a.Unload(ext_DisconnectMode.ext_dm_UserClosed);
			Assert.False(a.pbx.IsConnectedToServer());
			Assert.True(File.Exists(Folder + "settings.xml"));
			// A user-closed unload also removes the item from the context menu.
			Assert.Empty(a.application.ShowItemContextMenu().Controls.Cast<object>());
		}
		using (AddIn a = new AddIn()) {
			// Closing the explorer disconnects from the exchange without an explicit unload.
			a.application.ActiveExplorer().Close();
			Assert.False(a.pbx.IsConnectedToServer());
		}
	}

	[Fact]
	public void TheLogGetsTheContactLookups()
	{
		using (AddIn a = new AddIn()) {
			a.connect.FindContacts("4711");
			// FileShare.ReadWrite lets the read succeed while the add-in may still have the log
			// open for writing.
			using (StreamReader log = new StreamReader(new FileStream(Folder + "outlook.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				Assert.Contains("FindContacts 1 phone=4711", log.ReadToEnd());
		}
	}

	[Fact]
	public void TheDialDialogOffersPastCallsToPickFrom()
	{
		using (AddIn a = new AddIn()) {
			// The history lists the newest call first. Dialed starts recording only after these
			// two calls, so the single dialed number comes from picking index 1, "Incoming: 204".
			a.pbx.Ring("204");
			a.pbx.Dial("0301234");
			List<string> dialed = Dialed(a);
			string[] history = null;
			Ui.Answer(() => a.Button("Dial").Execute(), f => {
				ListBox list = (ListBox)Ui.Find(f, "historyList");
				history = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
				list.SelectedIndex = 1;
				f.AcceptButton.PerformClick();
			});
			Assert.Equal(new[] { "Outgoing: 0301234", "Incoming: 204" }, history);
			Assert.Equal(new[] { "204" }, dialed);
		}
	}

	[Fact]
	public void FindContactsMatchesShortNumbersWholeAndLongOnesBySuffix()
	{
		using (AddIn a = new AddIn()) {
			// "1204" ends in "204", yet "204" finds only Ben, so short numbers must match whole.
			// "01234" finds Clara as the end of "0301234", and "7'7" matches as stored. "CO1204",
			// an empty number and null find no one.
			a.clara.OtherTelephoneNumber = "1204";
			a.clara.CarTelephoneNumber = "7'7";
			Func<string, string[]> find = phone => a.connect.FindContacts(phone).Cast<Outlook.ContactItem>().Select(c => c.FullName).ToArray();
			Assert.Equal(new[] { "Ben Kurz" }, find("204"));
			Assert.Equal(new[] { "Clara O'Neil" }, find("1204"));
			Assert.Equal(new[] { "Clara O'Neil" }, find("01234"));
			Assert.Equal(new[] { "Anna Berg" }, find("5551234567"));
			Assert.Equal(new[] { "Clara O'Neil" }, find("7'7"));
			Assert.Empty(find(""));
			Assert.Empty(find(null));
			Assert.Empty(find("CO1204"));
		}
	}
}
