using System;
using System.Windows.Forms;
using ValriVia;

namespace DraneDor
{
	/// <summary>
	/// The dial dialog: an editable list of numbers to dial and the calls of this session to pick
	/// one from. OK puts the chosen number in phone.
	/// </summary>
	public class DialForm2 : DialogForm
	{
		public ComboBox comboBox1;
		public string phone = "";
		private ListBox historyList;

		public DialForm2(DialPlan dialPlan, CallsHistory callsHistory) : base("main_dial", 280, 210)
		{
			comboBox1 = new ComboBox();
			AddLabelled("dial_number", "comboBox1", comboBox1, 10, 24);
			historyList = new ListBox();
			AddLabelled("dial_history", "historyList", historyList, 60, 84);
			// Newest first
			for (int i = callsHistory.calls.Count - 1; i >= 0; i--)
				historyList.Items.Add(callsHistory.calls[i]);
			historyList.SelectedIndexChanged += new EventHandler(historyList_SelectedIndexChanged);

			((Button)AcceptButton).Click += new EventHandler(okButton_Click);
		}

		/// <summary>A label with the message of key at y, and the control named name below it.</summary>
		private void AddLabelled(string key, string name, Control control, int y, int height)
		{
			Label label = new Label();
			label.Text = LangUtils.GetMessage(key);
			label.SetBounds(10, y, 260, 20);
			control.Name = name;
			control.SetBounds(10, y + 20, 260, height);
			Controls.Add(label);
			Controls.Add(control);
		}

		public void AddPhone(string phone)
		{
			comboBox1.Items.Add(phone);
		}

		private void historyList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (historyList.SelectedItem != null)
				comboBox1.Text = ((CallsHistory.Call)historyList.SelectedItem).phone;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			phone = comboBox1.Text;
		}
	}
}
