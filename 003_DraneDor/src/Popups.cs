/*
 * Keeps one PopupForm per call id in a Hashtable. Add creates the window hidden, and the other
 * methods act only when the id has a window and do nothing otherwise. Close drops the entry before
 * closing, so a later Add for the same id builds a new window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace DraneDor
{
	/// <summary>
	/// The call popups, one a call id: small top-most windows with the caller's number and contact.
	/// </summary>
	public class Popups
	{
		public Outlook.Application outlookObject;
		private Hashtable forms = new Hashtable();

		private class PopupForm : Form
		{
			public Label phone = new Label();
			public Label contact = new Label();
			public Timer closeTimer = new Timer();

			public PopupForm()
			{
				Text = LangUtils.GetMessage("popup_title");
				FormBorderStyle = FormBorderStyle.FixedToolWindow;
				TopMost = true;
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.Manual;
				ClientSize = new Size(240, 60);
				Rectangle area = Screen.PrimaryScreen.WorkingArea;
				// Width and Height are the outer size that follows from the 240x60 client area, so
				// the window sits 10 pixels in from the lower right of the primary screen's
				// working area.
				Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10);
				phone.Name = "phone";
				phone.SetBounds(10, 8, 220, 20);
				phone.Font = new Font(Font, FontStyle.Bold);
				contact.Name = "contact";
				contact.SetBounds(10, 32, 220, 20);
				Controls.Add(phone);
				Controls.Add(contact);
			}
		}

		private PopupForm Get(int call_id)
		{
			// A Hashtable gives null for a missing key, so Get returns null instead of throwing.
			return (PopupForm)forms[call_id];
		}

		public void Add(int call_id)
		{
			if (Get(call_id) == null) forms[call_id] = new PopupForm();
		}

		public void Display(int call_id)
		{
			if (Get(call_id) != null) Get(call_id).Show();
		}

		public void SetPhone(int call_id, string phone)
		{
			if (Get(call_id) != null) Get(call_id).phone.Text = phone;
		}

		/// <summary>The number the popup shows, null when the call has no popup.</summary>
		public string GetPhone(int call_id)
		{
			return Get(call_id) == null ? null : Get(call_id).phone.Text;
		}

		public void SetContact(int call_id, Outlook.ContactItem contact)
		{
			if (Get(call_id) != null) Get(call_id).contact.Text = contact.FullName;
		}

		public void Close(int call_id)
		{
			PopupForm form = Get(call_id);
			if (form != null) {
				forms.Remove(call_id);
				// The timer is not owned by the form; left running, it would tick again and close
				// a later popup that reuses this call id.
				form.closeTimer.Stop();
				form.Close();
			}
		}

		/// <summary>Closes the call's popup once time has come.</summary>
		public void CloseAt(int call_id, DateTime time)
		{
			PopupForm form = Get(call_id);
			if (form != null) {
				// For a time 5 seconds ahead, Interval is 5000; for a time already past, the
				// negative span is raised to 1, since a Windows Forms Timer rejects intervals
				// below 1.
				form.closeTimer.Interval = Math.Max(1, (int)(time - DateTime.Now).TotalMilliseconds);
				// A second CloseAt on the same popup adds another handler and resets the interval;
				// the first Close removes the entry, so the other handler finds nothing.
				form.closeTimer.Tick += delegate { Close(call_id); };
				form.closeTimer.Start();
			}
		}

		public void CleanUp()
		{
			// The keys are copied first, because Close removes entries and changing the table
			// while enumerating it throws.
			foreach (int call_id in new ArrayList(forms.Keys)) Close(call_id);
		}
	}
}
