/*
 * Connects a telephony client to Outlook so calls can be dialed from contacts and incoming calls
 * pop up with the caller's contact. The solladex event handlers drive the call popups, the call
 * history and the contact lookup. A ringing incoming call opens a popup with the dialable number
 * and the first contact FindContacts returns, and the Idle state closes that popup at once or
 * after a delay taken from settings. The toolbar button, the inspector button and the context menu
 * each find a contact and pass it to DisplayDialForm2, which lists the contact's numbers and dials
 * the one chosen. Settings live in one static object that UninitHandlers saves before it releases
 * the Outlook COM objects. Most handlers dereference solladex, popups and contactsFolders without
 * null checks, so these must be set before events arrive.
 */
using Extensibility;
using System;
using System.Runtime.InteropServices;
using ValriVia;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Xml.Serialization;

namespace DraneDor
{
	[GuidAttribute("0D3EB911-2563-4AEB-81EA-18CB641A49E3"), ProgIdAttribute("DraneDor.Connect")]
	public partial class Connect : Object, Extensibility.IDTExtensibility2
	{
		/// <summary>
		/// Static, so it is loaded once when the class is first used and every handler shares it;
		/// SettingsForm receives this same instance, and UninitHandlers writes it back to the file.
		/// </summary>
		public static Settings settings = SettingsSaver.LoadSettingsFromFile();

		//Daldaren ///////////////////////////////////////////////////////////// 
		private Outlook.Application applicationObject;
		/// <summary>
		/// Set in OnConnection and released in UninitHandlers.
		/// </summary>
		private object     addInInstance;
		private SollaDex     solladex;
		private Popups     popups;
		private DialPlan   dialPlan;
		private CommandBarButton dialButton;
		private CommandBarButton settingsButton;
		private ContextMenuItemClass contextMenuItem;
		private CallsHistory callsHistory;
		/// <summary>
		/// Set in OnConnection and dropped in UninitHandlers.
		/// </summary>
		private Outlook.Inspectors myInspectors;
		private Outlook.Explorer explorer;
		/// <summary>
		/// While false, solladex_CallStateChanged applies the demo period check.
		/// </summary>
		private bool is_reg;
		/// <summary>
		/// Start of the demo period; the value DateTime.MinValue turns the demo check off.
		/// </summary>
		private DateTime connectTime;
		/// <summary>
		/// Contact folders that FindContacts searches; UninitHandlers releases each entry.
		/// </summary>
		private ArrayList contactsFolders;// list of contact folders

		//Inspector button
		private CommandBarButton inspectorButton;
		/// <summary>
		/// Compared against elapsed TotalMinutes in solladex_CallStateChanged, so this value is in
		/// minutes.
		/// </summary>
		private int demoPeriod = 10000;
		
/////////////////////////////////////////////////////////// 
// Outlook events
///////////////////////////////////////////////////////////
		/// <summary>
		/// Implements the OnConnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-in is being loaded.
		/// </summary>
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
                {
                        // The host passes the application as an object; this cast throws if it is
                        // not an Outlook application.
                        applicationObject = (Outlook.Application)application;
                        addInInstance = addInInst;

                        // popups is dereferenced here without a null check, so it must already
                        // exist when the host connects.
                        popups.outlookObject = applicationObject;

                        // Daldaren:
                        // Store Inspectors:
                        myInspectors = applicationObject.Inspectors;

                        // The host calls OnStartupComplete itself only when the add-in loads at
                        // startup; if it is loaded later, for example from the add-in list, that
                        // call never comes, so it is made here.
                        if (connectMode != ext_ConnectMode.ext_cm_Startup)
			{
				OnStartupComplete(ref custom);
            		}
        	}

		/// <summary>
		/// Implements the OnDisconnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-in is being unloaded.
		/// </summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection( ext_DisconnectMode disconnectMode, ref Array custom )
		{
        		try
        		{
        		        // On host shutdown OnBeginShutdown has already run UninitHandlers, so
        		        // teardown is called here only for the other unload modes, such as a user
        		        // disabling the add-in.
        		        if (disconnectMode != ext_DisconnectMode.ext_dm_HostShutdown)
        		        {
        		                OnBeginShutdown(ref custom);
        		        }
        		}
		        catch (Exception e){
		                Log.WriteLine("Connect::OnDisconnection: exception: "+e.Message);
		        }
		}
		
		
		/// <summary>
		/// Order matters: solladex is disconnected before settings are saved, and both happen before
		/// the COM references are dropped. Every step shares one try, so the first exception skips
		/// all the steps after it.
		/// </summary>
		private void UninitHandlers(){

		        try{
				if (solladex != null){
					solladex.Disconnect();
				}

				// Salve settings to file
				SettingsSaver.SaveSettingsToFile(settings);
                                // If contextMenuItem is null this throws, and none of the releases
                                // after this step run.
                                contextMenuItem.CleanUp();

                                solladex = null;

                                myInspectors = null;

                                StringUtils.CleanupObject2(settingsButton);
                                settingsButton = null;
                                StringUtils.CleanupObject2(dialButton);
                                dialButton = null;
                                StringUtils.CleanupObject2(inspectorButton);
                                inspectorButton = null;
                                applicationObject = null;
                                StringUtils.CleanupObject2(addInInstance);
                                addInInstance = null;

                                StringUtils.CleanupObject2(explorer);
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(explorer);
                                explorer = null;
                                popups.CleanUp();
                                // Each entry is released and set to null but stays in the list, so
                                // Count does not change.
                                for(int i=0;i<contactsFolders.Count;i++){
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(contactsFolders[i]);
                                        contactsFolders[i] = null;
                                }

                                // Forces a collection so that wrappers still waiting for
                                // finalization release their Outlook objects before the host
                                // unloads.
                                System.GC.Collect();

		        }catch(Exception e){
	        	        Log.WriteLine("UninitHandlers:exception: "+e.Message);
		        }

		}

		/// <summary>
		///        Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
		/// Receives notification when the collection of Add-ins has changed.
		/// </summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate ( ref System.Array custom ) {}
		
		
		//Daldaren////////////////////////////////////////
		private void Explorer_Close()
		{
		        // Closing the explorer runs the same teardown as a shutdown.
		        UninitHandlers();
            	        }
		//////////////////////////////////////////////

		/// <summary>
		///        Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
		/// Receives notification that the host application is being unloaded.
		/// </summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown ( ref System.Array custom )
		{
		        UninitHandlers();
		}
		
		/// <summary>
		/// Toolbar handler; any exception from DialClick is shown in a message box and does not
		/// reach Office.
		/// </summary>
		private void DialButtonClick(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel){
                        try{
                                DialClick();
			}catch(Exception e){
				System.Windows.Forms.MessageBox.Show("DialButtonClick::"+e.Message, "DraneDor");
			}
		}

		private void InspectorButtonClick(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel){
                        try{
                                // The code takes the button's grandparent to be the Inspector
                                // window; the cast throws for an item that is not a contact, and
                                // the catch below shows that error.
                                Outlook.ContactItem myContact = (Outlook.ContactItem)((Outlook.Inspector)cmdBarbutton.Parent.Parent).CurrentItem;
                                DisplayDialForm2(myContact);
				StringUtils.CleanupObject2(myContact);
				myContact = null;
			}catch(Exception e){
				System.Windows.Forms.MessageBox.Show("InspectorButtonClick::"+e.Message, "DraneDor");
			}
		}
		
		/// <summary>
		/// Adds each non-empty phone field of the contact, converted by solladex.ToDialable, in a
		/// fixed order with the primary number first, then opens the form modally. A null contact
		/// opens the form with an empty list.
		/// </summary>
		private void DisplayDialForm2(Outlook.ContactItem myContact){
		        try{
                                DialForm2 form = new DialForm2(dialPlan, callsHistory);
                                
                                form.comboBox1.Items.Clear();

				if ( myContact !=null )
				{

                                        // Empty and null values are both skipped, so only fields
                                        // that hold a number reach ToDialable.
                                        if ( ((Outlook._ContactItem) myContact).PrimaryTelephoneNumber != "" && ((Outlook._ContactItem) myContact).PrimaryTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).PrimaryTelephoneNumber));
                                        if ( ((Outlook._ContactItem) myContact).CompanyMainTelephoneNumber != "" && ((Outlook._ContactItem) myContact).CompanyMainTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).CompanyMainTelephoneNumber));

                                        if ( ((Outlook._ContactItem) myContact).BusinessTelephoneNumber != "" && ((Outlook._ContactItem) myContact).BusinessTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).BusinessTelephoneNumber));

                                        if ( ((Outlook._ContactItem) myContact).Business2TelephoneNumber != "" && ((Outlook._ContactItem) myContact).Business2TelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).Business2TelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).HomeTelephoneNumber != "" && ((Outlook._ContactItem) myContact).HomeTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).HomeTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).Home2TelephoneNumber != "" && ((Outlook._ContactItem) myContact).Home2TelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).Home2TelephoneNumber));

                                        if ( ((Outlook._ContactItem) myContact).MobileTelephoneNumber != "" && ((Outlook._ContactItem) myContact).MobileTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).MobileTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).AssistantTelephoneNumber != "" && ((Outlook._ContactItem) myContact).AssistantTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).AssistantTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).CallbackTelephoneNumber != "" && ((Outlook._ContactItem) myContact).CallbackTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).CallbackTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).CarTelephoneNumber != "" && ((Outlook._ContactItem) myContact).CarTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).CarTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).OtherTelephoneNumber != "" && ((Outlook._ContactItem) myContact).OtherTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).OtherTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).RadioTelephoneNumber != "" && ((Outlook._ContactItem) myContact).RadioTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).RadioTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).TTYTDDTelephoneNumber != "" && ((Outlook._ContactItem) myContact).TTYTDDTelephoneNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).TTYTDDTelephoneNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).BusinessFaxNumber != "" && ((Outlook._ContactItem) myContact).BusinessFaxNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).BusinessFaxNumber));
					
                                        if ( ((Outlook._ContactItem) myContact).HomeFaxNumber != "" && ((Outlook._ContactItem) myContact).HomeFaxNumber != null ) form.AddPhone(solladex.ToDialable(((Outlook._ContactItem) myContact).HomeFaxNumber));
					
				}
				// Preselects the first number added, which is the primary number when the contact
				// has one.
				if ( form.comboBox1.Items.Count > 0 ) form.comboBox1.Text = (string) form.comboBox1.Items[0];
                                form.ShowDialog();
                                // Dials only on OK with a non-empty number; a dial failure gets
                                // its own localized message rather than the generic error box.
                                if (form.DialogResult == DialogResult.OK && form.phone != "")
                                {
                                        try{
                                                solladex.Dial(form.phone);
                                        }catch{
					        MessageBox.Show(LangUtils.GetMessage("main_dialfailed"));
                                        }
                                }
		        }catch(Exception e){
			        Log.WriteLine("DisplayDialForm2:exception: "+e.Message);
				MessageBox.Show("DisplayDialForm2::"+e.Message, "DraneDor");
			}
		}
		
		
		/// <summary>
		/// Does nothing; popups are created from the Ringing state in solladex_CallStateChanged.
		/// </summary>
		private void solladex_NewCall(int call_id)
		{ 
		}

                /// <summary>
                /// Builds the popup for call_id in order: Add, then Display, then the number, then
                /// the first matching contact if there is one. Returns at once when popups are
                /// turned off in settings.
                /// </summary>
                private void DisplayPopup(string phone, int call_id)
                {
		        try{
		                if (!settings.show_popup) {
		                        return;
		                }

			        // The number is converted once, so the popup and the contact search both use
			        // the same form of it.
			        string dial_phone = solladex.ToDialable(phone);

			        // Add new popup form if needed
			        popups.Add(call_id);
			        // Display popup form
			        popups.Display(call_id);
			        // OL2007 Workaround: It continue to display empty if there is not sleep
			        System.Threading.Thread.Sleep(100);
			        // Set known info with non-empty phone
			        popups.SetPhone(call_id, dial_phone);

				// We should move from main thread to other one. However if main thread is busy Outlook tries to execute
				// this code there by itself blocking all Outlook. It should be cheked before Outlook 12 release

				ArrayList contactsCollection = FindContacts(dial_phone);
				// When several contacts share the number, only the first is shown; with no match,
				// the popup shows just the number.
				if (contactsCollection.Count > 0){
				        Outlook.ContactItem myContact = (Outlook.ContactItem) contactsCollection[0];
				        popups.SetContact(call_id, myContact);
				}
		        }catch(Exception e){
			        Log.WriteLine("Connect:DisplayPopup:Exception: "+e.Message);
			        MessageBox.Show("DisplayPopup::"+e.Message, "DraneDor");
			}
                }

		
		/// <summary>
		/// Runs the demo check first, then opens a popup when an incoming call rings and closes or
		/// schedules closing the popup when the call goes Idle.
		/// </summary>
		private void solladex_CallStateChanged(int call_id, ValriVia.CallState call_state)
		{
		        try{
		                // Show demo message
		                if (!is_reg && connectTime != DateTime.MinValue){
                                        // Example: with demoPeriod 10000, the check trips once
                                        // more than 10000 minutes (about 6.9 days) have passed
                                        // since connectTime.
                                        if ( (DateTime.Now - connectTime).TotalMinutes > demoPeriod ){
				                MessageBox.Show(LangUtils.GetMessage("main_demo_time_elapsed"), "DraneDor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				                // After this, solladex is null, so later handlers that use it see
				                // null.
				                solladex.Disconnect();
				                solladex = null;
				                // The return skips the popup handling for this event.
				                return;
				        }
		                }

		                if (call_state == CallState.Ringing)
                		{
                		        CallInfo callInfo = solladex.GetCallInfo(call_id);
                		        // IsIncoming is an int, and any non-zero value counts as incoming.
                		        if (callInfo.IsIncoming != 0)
					{
					        DisplayPopup(callInfo.Phone, call_id);
					}
				}
				if (call_state == CallState.Idle)
                		{
				        // A delay of 0 closes the popup at once; a delay of 5 schedules it to
				        // close 5 seconds from now.
				        if (settings.popup_close_delay == 0) {
				                popups.Close(call_id);
				        } else {
				                popups.CloseAt(call_id, DateTime.Now.AddSeconds(settings.popup_close_delay));
				        }
				}
			}catch(Exception e){
				MessageBox.Show("solladex_CallStateChanged::"+e.Message, "DraneDor");
			}
		}
		
		/// <summary>
		/// Opens the settings dialog modally on the shared settings object and passes this instance
		/// to the form.
		/// </summary>
		private void settingsButton_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault )
		{
		        try{
                                SettingsForm settingsForm = new SettingsForm(settings, popups, this);
                                settingsForm.ShowDialog();
		        }catch(Exception e){
				MessageBox.Show("settingsButton_Click::"+e.Message, "DraneDor");
			}
		}
		
		/// <summary>
		/// Records the call in the history on every info change. It repeats the contact search only
		/// when the dialable number differs from the one the popup already shows, so repeated
		/// updates with the same number skip the folder search. Errors are only logged.
		/// </summary>
		private void solladex_CallInfoChanged(int call_id)
		{
		        try{
                		CallInfo callInfo = solladex.GetCallInfo(call_id);
                		string phone = solladex.ToDialable(callInfo.Phone);
				// IsIncoming equal to 1 records the entry as incoming; any other value records it
				// as outgoing.
				callsHistory.Add(phone, callInfo.IsIncoming == 1);
                		if (phone != popups.GetPhone(call_id)){
				
				        // We should move from main thread to other one. However if main thread is busy Outlook tries to execute
				        // this code there by itself blocking all Outlook. It should be cheked before Outlook 12 release

                                        ArrayList contactsCollection = FindContacts(phone);
                                        if (contactsCollection.Count > 0){
                                                Outlook.ContactItem myContact = (Outlook.ContactItem) contactsCollection[0];
                                                popups.SetContact(call_id, myContact);
                                        }
				}
				// Set after the comparison above, so the next event compares against this number.
				popups.SetPhone(call_id, phone);
  	                }catch(Exception e){
				Log.WriteLine("solladex_CallInfoChanged::"+e.Message+"\ncall_id="+call_id.ToString());
			}
	        }
		
		/// <summary>
		/// Walks the folder tree depth first. It adds each folder whose default item type is
		/// contacts, then recurses into that folder's subfolders whatever their type.
		/// </summary>
		private void GetContactsFolders(Outlook.Folders folders, ref ArrayList contactsFolders){

                		foreach (Outlook.MAPIFolder folder in folders)
                		{
                		        if (folder.DefaultItemType == Outlook.OlItemType.olContactItem){
				                contactsFolders.Add(folder);
				        }
                		        GetContactsFolders(folder.Folders, ref contactsFolders);
                		}

		}

		/// <summary>
		/// Runs one DASL filter over the contact phone properties in every folder of
		/// contactsFolders and returns all matching items from all folders. Returns an empty list
		/// for empty or null input or a number starting with "CO"; after an error it returns
		/// whatever was found before the failure.
		/// </summary>
		public ArrayList FindContacts(string phone){
                        ArrayList res = new ArrayList();

		        try{
				Log.WriteLine("FindContacts 1 phone="+phone);
				if (phone == "" || phone == null || phone.StartsWith("CO")) return res;

				// Single quotes are doubled so the number can sit inside the quoted filter
				// literals.
				phone = phone.Replace("'", "''");

				string filter;
				// Numbers of up to 4 characters, such as extension 1234, must equal a field
				// exactly. Longer numbers match as a suffix, so 5551234 also finds a field holding
				// +1 555 5551234.
				if(phone.Length <= 4){
					// Exact compare the whole phone fields
					filter = "\"urn:schemas:contacts:organizationmainphone\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:officetelephonenumber\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:office2telephonenumber\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:homePhone\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:homephone2\" = '"+phone+"'";
					filter += " OR \"http://schemas.microsoft.com/mapi/proptag/0x3A1C001E\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:secretaryphone\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:callbackphone\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:otherTelephone\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:facsimiletelephonenumber\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:homefax\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:telexnumber\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:otherfax\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:othermobile\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:telephoneNumber\" = '"+phone+"'";
					filter += " OR \"urn:schemas:contacts:telephonenumber2\" = '"+phone+"'";
				}else{
					filter = "\"urn:schemas:contacts:organizationmainphone\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:officetelephonenumber\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:office2telephonenumber\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:homePhone\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:homephone2\" like '%"+phone+"'";
					filter += " OR \"http://schemas.microsoft.com/mapi/proptag/0x3A1C001E\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:secretaryphone\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:callbackphone\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:otherTelephone\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:facsimiletelephonenumber\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:homefax\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:telexnumber\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:otherfax\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:othermobile\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:telephoneNumber\" like '%"+phone+"'";
					filter += " OR \"urn:schemas:contacts:telephonenumber2\" like '%"+phone+"'";
					
					// A 10-character number is also tried in the (xxx) xxx-xxxx layout: 2125551234
					// becomes (212) 555-1234, so stored numbers written that way match too.
					if(phone.Length == 10){
						string phoneCode = phone.Substring(0, 3);
						string phoneSegment1 = phone.Substring(3, 3);
						string phoneSegment2 = phone.Substring(6, 4);
						string specificPhoneStandartFormated = "(" + phoneCode + ") " + phoneSegment1 + "-" + phoneSegment2;
						
						filter += " OR \"urn:schemas:contacts:officetelephonenumber\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:office2telephonenumber\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:homePhone\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:homephone2\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"http://schemas.microsoft.com/mapi/proptag/0x3A1C001E\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:secretaryphone\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:callbackphone\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:otherTelephone\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:facsimiletelephonenumber\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:homefax\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:telexnumber\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:otherfax\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:othermobile\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:telephoneNumber\" like '%"+specificPhoneStandartFormated+"'";
						filter += " OR \"urn:schemas:contacts:telephonenumber2\" like '%"+specificPhoneStandartFormated+"'";
					}
				}
				
				// The @SQL= prefix makes Restrict read the string as a DASL query and not as Jet
				// syntax.
				filter = "@SQL="+filter;
				
				foreach(Outlook.MAPIFolder cFolder in contactsFolders){
						Outlook.Items items = cFolder.Items.Restrict(filter);
						// Matching items are kept for the caller and not released here; only the
						// Items collection is released.
						foreach(object item in items)
							res.Add(item);
									
						StringUtils.CleanupObject2(items);
						items = null;
				}

		        }catch(Exception e){
			        // The error is shown and logged, and the results collected before the failure
			        // are still returned.
			        string msg = "Connect: FindContacts: exception:\n"+e.Message+"\nTarget:"+e.TargetSite.ToString();
				MessageBox.Show(msg, "DraneDor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.WriteLine(msg);
		        }
		      
                        return res;
		}
		

		/// <summary>
		/// Refreshes the button captions after a language change; a button that has not been
		/// created yet is skipped.
		/// </summary>
		public void ChangeLang()
		{
		        if (dialButton != null)
		                dialButton.Caption = LangUtils.GetMessage("main_dial");
		        if (settingsButton != null)
		                settingsButton.Caption = LangUtils.GetMessage("settings_title");
		}
		
		private void contextMenuItem_MenuClick(object sender, EventArgs e)
		{
                        DialClick();
		}

		/// <summary>
		/// Builds its own list of folders from the MAPI namespace rather than using
		/// contactsFolders. It looks for an exact match in Email1 to Email3 and returns the first
		/// hit in folder order, or null.
		/// </summary>
		private Outlook.ContactItem GetContactByEmail(string email){
                     Outlook.ContactItem contact = null;

        	     // 1. Get a list of all contact folders
                     ArrayList contactFolderList = new ArrayList();
        	     Outlook.NameSpace ns = applicationObject.GetNamespace("MAPI");
                     GetContactsFolders(ns.Folders, ref contactFolderList);

                     // A null email stays null and becomes an empty literal when concatenated into
                     // the filter.
                     string safeEmail = (email == null) ? email : email.Replace("'", "''");
                     string filterStr = "[Email1Address] = '" + safeEmail + "' OR [Email2Address] = '" + safeEmail + "' OR [Email3Address] = '" + safeEmail + "'";

        	     // 2. Search all folders
                     foreach ( Outlook.MAPIFolder cItem in contactFolderList )
                     {
                     	     // 3. Search a folder 
                             Outlook.Items filtered = cItem.Items.Restrict(filterStr);
                             // Items collections are indexed from 1.
                             if ( filtered.Count > 0 ) 
                             {
                             	     // 3. Retrieve the selected contact
				     contact = (Outlook.ContactItem) filtered[1];
                                     // Stops at the first folder that has a match, so folder order
                                     // decides which contact is returned.
                                     break; // Select the first within the prefered "search over all folders" method
                             }
		     	     StringUtils.CleanupObject2(filtered);
                             filtered = null;
                     }
		     StringUtils.CleanupObject2(ns);
		     ns = null;

                     //  Release contact folders
                     for ( int i = 0; i < contactFolderList.Count; i++ )
                     {
		     	// Each folder is released after the search; the returned contact is not released
		     	// here, and DialClick releases it.
		     	StringUtils.CleanupObject2(contactFolderList[i]);
                        contactFolderList[i] = null;
                     }

		     return contact;
		}

		/// <summary>
		/// Picks the contact to dial: a selected contact is used directly, and for a selected mail
		/// the sender's contact is found by email address. Any failure in this lookup is swallowed,
		/// and the form opens with no contact.
		/// </summary>
		private void DialClick()
		{
                        try{
                                Outlook.ContactItem myContact = null;
				try{
				        // Selection is indexed from 1, and only the first selected item is
				        // checked.
				        if (applicationObject.ActiveExplorer().Selection.Count>0 && applicationObject.ActiveExplorer().Selection[1] is Outlook.ContactItem)
				                myContact=(Outlook.ContactItem)applicationObject.ActiveExplorer().Selection[1];
				        if (applicationObject.ActiveExplorer().Selection.Count>0 && applicationObject.ActiveExplorer().Selection[1] is Outlook.MailItem) {
				                Outlook.MailItem myMail = (Outlook.MailItem)applicationObject.ActiveExplorer().Selection[1];
				                myContact = GetContactByEmail(myMail.SenderEmailAddress);
				        }
			        }catch(Exception){}
			        DisplayDialForm2(myContact);
				StringUtils.CleanupObject2(myContact);
				myContact = null;
			}catch(Exception e){
				System.Windows.Forms.MessageBox.Show("DialClick::"+e.Message, "DraneDor");
			}
		}
		
		/// <summary>
		/// Returns the toolbar named Daldaren on the active explorer, and creates and shows it when
		/// the lookup by name throws. Returns null when there is no explorer or the bar cannot be
		/// created.
		/// </summary>
		private CommandBar GetOrCreateDaldarenBar(){
		        Outlook.Explorer myExplorer = applicationObject.ActiveExplorer();
		        if (myExplorer == null){
			        StringUtils.CleanupObject2(myExplorer);
			        myExplorer = null;
		                return null;
		        }
		        CommandBars myCommandBars = myExplorer.CommandBars;
		        CommandBar res = null;
		        try{
                		res = myCommandBars["Daldaren"];

			}catch(Exception){
				// Not found - we create this bar
				try{
                        		// With Temporary set to false the bar persists across sessions, so
                        		// later runs find it by name.
                        		res = myCommandBars.Add("Daldaren", MsoBarPosition.msoBarTop, Type.Missing, false);
                                }catch(Exception ex){
                                        MessageBox.Show("Exception "+ex.Message);
                                }
                		if (res != null) res.Visible = true;
			}
			StringUtils.CleanupObject2(myCommandBars);
			myCommandBars = null;
			StringUtils.CleanupObject2(myExplorer); 
			myExplorer = null;
			
                        return res;
		}

		/// <summary>
		/// Opens the settings dialog only once. The flag is cleared before the dialog is shown, so
		/// it stays cleared even if the dialog throws, and it is kept when the settings are saved.
		/// </summary>
		private void FirstRunHelp()
                {
                        if (settings.first_run) {
                                settings.first_run = false;
                                SettingsForm settingsForm = new SettingsForm(settings, popups, this);
                                settingsForm.ShowDialog();
                        }
                }
                
                
                private void solladex_PbxConnectionStatusChanged(bool status)
                {
                	EnDisableButton();
                }
                
                private void solladex_ServerConnectionStatusChanged(bool status)
                {
                	EnDisableButton();
                }

		/// <summary>
		/// Both connection events recompute the state from solladex and ignore the status argument.
		/// Dialing is enabled only while solladex reports a PBX connection.
		/// </summary>
		private void EnDisableButton()
		{
		        if (solladex.IsConnectedToPbx()) {
		                dialButton.Enabled = true;
		        }else{
		                dialButton.Enabled = false;
		        }
		}

	}
}
