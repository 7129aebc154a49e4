/*
 * The startup half of the add-in: the constructor makes the popup and call-history stores, and
 * OnStartupComplete wires the add-in into Outlook and then into the telephony component. The
 * Outlook steps come first: the explorer close hook, the contacts folders, the Daldaren bar with
 * Dial and Settings, the inspector and context menu hooks, and first-run help. Then a SollaDex
 * object is created by ProgID, its events are hooked, and it connects with the saved server, user
 * and password. One catch covers all of this, so a failure at any step logs it, shows a message
 * box and leaves every later step undone.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Office.Core;
using ValriVia;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace DraneDor
{
	public partial class Connect
	{
		public Connect()
		{
			popups = new Popups();
			callsHistory = new CallsHistory();
		}

		/// <summary>
		/// Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		/// Builds the buttons, hooks the handlers and connects to the exchange component.
		/// </summary>
		public void OnStartupComplete(ref System.Array custom)
		{
			try{
				explorer = applicationObject.ActiveExplorer();
				((Outlook.ExplorerEvents_10_Event)explorer).Close += new Outlook.ExplorerEvents_10_CloseEventHandler(Explorer_Close);

				contactsFolders = new ArrayList();
				GetContactsFolders(applicationObject.GetNamespace("MAPI").Folders, ref contactsFolders);

				CommandBar bar = GetOrCreateDaldarenBar();
				// With no bar, no buttons are made here, and dialButton and settingsButton keep
				// whatever they held before.
				if (bar != null){
					dialButton = AddButton(bar, "main_dial", new _CommandBarButtonEvents_ClickEventHandler(DialButtonClick));
					settingsButton = AddButton(bar, "settings_title", new _CommandBarButtonEvents_ClickEventHandler(settingsButton_Click));
				}
				myInspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(myInspectors_NewInspector);

				contextMenuItem = new ContextMenuItemClass(applicationObject);
				contextMenuItem.MenuClick += new EventHandler(contextMenuItem_MenuClick);

				FirstRunHelp();

				// Handlers are hooked before Connect is called, so notifications raised while
				// connecting already reach them.
				solladex = (SollaDex)Microsoft.VisualBasic.Interaction.CreateObject("ValriVia.SollaDex", "");
				solladex.NewCall += new _ISollaDexEvents_NewCallEventHandler(solladex_NewCall);
				solladex.CallInfoChanged += new _ISollaDexEvents_CallInfoChangedEventHandler(solladex_CallInfoChanged);
				solladex.CallStateChanged += new _ISollaDexEvents_CallStateChangedEventHandler(solladex_CallStateChanged);
				solladex.PbxConnectionStatusChanged += new _ISollaDexEvents_PbxConnectionStatusChangedEventHandler(solladex_PbxConnectionStatusChanged);
				solladex.ServerConnectionStatusChanged += new _ISollaDexEvents_ServerConnectionStatusChangedEventHandler(solladex_ServerConnectionStatusChanged);
				solladex.Connect(settings.server, settings.user, settings.password);
				connectTime = DateTime.Now;

				short need_more_clients;
				// Any nonzero result counts as registered.
				is_reg = solladex.CheckRegistration(out need_more_clients) != 0;
				dialPlan = solladex.GetDialPlan();
				EnDisableButton();
			}catch(Exception e){
				Log.WriteLine("Connect::OnStartupComplete: exception: "+e.Message);
				MessageBox.Show("OnStartupComplete::"+e.Message, "DraneDor");
			}
		}

		/// <summary>
		/// Contact inspectors get a Dial button of their own.
		/// </summary>
		private void myInspectors_NewInspector(Outlook.Inspector inspector)
		{
			try{
				if (inspector.CurrentItem is Outlook.ContactItem){
					// The last argument, Temporary, is true, so Office does not keep the bar after
					// Outlook closes; inspectorButton is overwritten by each new contact inspector
					// and holds only the newest one's button.
					CommandBar bar = inspector.CommandBars.Add("Daldaren", MsoBarPosition.msoBarTop, Type.Missing, true);
					bar.Visible = true;
					inspectorButton = AddButton(bar, "main_dial", new _CommandBarButtonEvents_ClickEventHandler(InspectorButtonClick));
				}
			}catch(Exception e){
				Log.WriteLine("Connect::NewInspector: exception: "+e.Message);
			}
		}

		/// <summary>
		/// Adds a temporary button, captioned with the message of key, that calls click.
		/// </summary>
		internal static CommandBarButton AddButton(CommandBar bar, string key, _CommandBarButtonEvents_ClickEventHandler click)
		{
			// Temporary is true here as well, and the caption is read in the current language, so
			// a later language change needs the buttons re-captioned.
			CommandBarButton button = (CommandBarButton)bar.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
			button.Caption = LangUtils.GetMessage(key);
			button.Click += click;
			return button;
		}
	}
}
