using System;
using System.Collections;

namespace DraneDor
{
	/// <summary>
	/// The calls of this session, oldest first, offered in the dial dialog.
	/// </summary>
	public class CallsHistory
	{
		public class Call
		{
			public string phone;
			public bool incoming;

			public override string ToString()
			{
				return LangUtils.GetMessage(incoming ? "dial_incoming" : "dial_outgoing") + ": " + phone;
			}
		}

		public ArrayList calls = new ArrayList();

		public void Add(string phone, bool incoming)
		{
			Call call = new Call();
			call.phone = phone;
			call.incoming = incoming;
			calls.Add(call);
		}
	}
}
