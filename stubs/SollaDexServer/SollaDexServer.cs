// Stand-in for the telephone exchange component, the COM server behind ValriVia, and for the
// PBX behind it. It keeps its calls in memory; the Ring, ChangeCaller, HangUp and SetPbxLink
// members do the PBX's part for the example host and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ValriVia
{
	[ProgId("ValriVia.SollaDex")]
	public class SollaDexServer : SollaDex
	{
		/// <summary>The component that was created last, for the host's part.</summary>
		public static SollaDexServer Current;

		private class DialPlanObject : DialPlan {}

		private Dictionary<int, CallInfo> calls = new Dictionary<int, CallInfo>();
		private int lastCallId;
		private bool serverUp, pbxUp;

		public event _ISollaDexEvents_NewCallEventHandler NewCall;
		public event _ISollaDexEvents_CallInfoChangedEventHandler CallInfoChanged;
		public event _ISollaDexEvents_CallStateChangedEventHandler CallStateChanged;
		public event _ISollaDexEvents_PbxConnectionStatusChangedEventHandler PbxConnectionStatusChanged;
		public event _ISollaDexEvents_ServerConnectionStatusChangedEventHandler ServerConnectionStatusChanged;
		public event _ISollaDexEvents_NewCall2EventHandler NewCall2;
		public event _ISollaDexEvents_DigitDetectedEventHandler DigitDetected;
		public event _ISollaDexEvents_CallStateChanged2EventHandler CallStateChanged2;
		public event _ISollaDexEvents_OperationCompleteEventHandler OperationComplete;

		public SollaDexServer()
		{
			Current = this;
		}

		/// <summary>Only a non-empty server name brings the server and PBX links up.</summary>
		public void Connect(string server, string username, string password)
		{
			if (!string.IsNullOrEmpty(server)) {
				SetServerLink(true);
				SetPbxLink(true);
			}
		}

		public void Disconnect()
		{
			SetPbxLink(false);
			SetServerLink(false);
		}

		public bool IsConnectedToServer() { return serverUp; }

		public bool IsConnectedToPbx() { return pbxUp; }

		public string ToDialable(string phone_in)
		{
			return new string((phone_in ?? "").Where(char.IsDigit).ToArray());
		}

		/// <summary>Places an outgoing call; fails while the PBX link is down.</summary>
		public void Dial(string number)
		{
			if (!pbxUp) throw new COMException("No PBX connection");
			Console.WriteLine("Dial " + number);
			StartCall(number, 0);
		}

		public CallInfo GetCallInfo(int call_id)
		{
			if (!calls.ContainsKey(call_id)) throw new COMException("No call " + call_id);
			return calls[call_id];
		}

		public DialPlan GetDialPlan() { return new DialPlanObject(); }

		/// <summary>Answers unregistered, always, as a licence server that refuses.</summary>
		public short CheckRegistration(out short need_more_clients)
		{
			need_more_clients = 0;
			return 0;
		}

		// The PBX's part

		/// <summary>An incoming call from phone starts ringing, then its info is known; returns its call id.</summary>
		public int Ring(string phone)
		{
			return StartCall(phone, 1);
		}

		public void ChangeCaller(int call_id, string phone)
		{
			CallInfo info = GetCallInfo(call_id);
			info.Phone = phone;
			calls[call_id] = info;
			if (CallInfoChanged != null) CallInfoChanged(call_id);
		}

		public void HangUp(int call_id)
		{
			GetCallInfo(call_id);
			if (CallStateChanged != null) CallStateChanged(call_id, CallState.Idle);
			calls.Remove(call_id);
		}

		public void SetPbxLink(bool up)
		{
			if (pbxUp == up) return;
			pbxUp = up;
			if (PbxConnectionStatusChanged != null) PbxConnectionStatusChanged(up);
		}

		private void SetServerLink(bool up)
		{
			if (serverUp == up) return;
			serverUp = up;
			if (ServerConnectionStatusChanged != null) ServerConnectionStatusChanged(up);
		}

		private int StartCall(string phone, int isIncoming)
		{
			int call_id = ++lastCallId;
			calls[call_id] = new CallInfo { Phone = phone, IsIncoming = isIncoming };
			if (NewCall != null) NewCall(call_id);
			if (CallStateChanged != null) CallStateChanged(call_id, CallState.Ringing);
			if (CallInfoChanged != null) CallInfoChanged(call_id);
			return call_id;
		}

		// Members that nothing calls
		public void ConnectUnsec(string server, string username, string password, string my_line_name) { throw new NotImplementedException(); }
		public void Drop(int call_id) { throw new NotImplementedException(); }
		public object GetNewCalls(int line_id) { throw new NotImplementedException(); }
		public void Answer(int call_id) { throw new NotImplementedException(); }
		public void Hold(int call_id) { throw new NotImplementedException(); }
		public void Unhold(int call_id) { throw new NotImplementedException(); }
		public void Transfer(int call_id, string Phone) { throw new NotImplementedException(); }
		public int OpenLine(string linename) { throw new NotImplementedException(); }
		public void Dial2(int line_id, string Phone) { throw new NotImplementedException(); }
		public object GetLineNames() { throw new NotImplementedException(); }
		public void CloseLine(int line_id) { throw new NotImplementedException(); }
		public string GetCallInfoStr(int call_id, string query) { throw new NotImplementedException(); }
		public int RunTests() { throw new NotImplementedException(); }
		public object GetCalls(int line_id) { throw new NotImplementedException(); }
		public string GetCallsStr(int line_id) { throw new NotImplementedException(); }
		public void Redirect(int call_id, string Phone) { throw new NotImplementedException(); }
		public void SetACDMode(int line_id, int time) { throw new NotImplementedException(); }
		public void PlayOGM(int call_id, int OGM_id) { throw new NotImplementedException(); }
		public void PlayPBXSound(int call_id, int sound_id) { throw new NotImplementedException(); }
		public void SetClientType(string type) { throw new NotImplementedException(); }
		public void MonitorDigits(int call_id, int mode) { throw new NotImplementedException(); }
		public void SetReminder(int line_id, int year, int month, int day, int hour, int minute, int type) { throw new NotImplementedException(); }
		public void SetCOS(int line_id, int COS) { throw new NotImplementedException(); }
		public void SetMW(int line_id, string number) { throw new NotImplementedException(); }
		public void ClearMW(int line_id, string number) { throw new NotImplementedException(); }
		public object GetMWQueueList(int line_id) { throw new NotImplementedException(); }
		public int GetSpeedDial(int line_id, int start_position, int entries_count, int tenant) { throw new NotImplementedException(); }
		public string GetSpeedDialResultXml(int request_id) { throw new NotImplementedException(); }
		public int SetSpeedDial(int line_id, int position, string number, string name, int tenant) { throw new NotImplementedException(); }
		public int SetACDDelay(int line_id, int delay) { throw new NotImplementedException(); }
		public int SetACD(int line_id, bool enable) { throw new NotImplementedException(); }
		public CallInfo2 GetCallInfo2(int call_id) { throw new NotImplementedException(); }
	}
}
