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
			Label numberLabel = new Label();
			numberLabel.Text = LangUtils.GetMessage("dial_number");
			numberLabel.SetBounds(10, 10, 260, 20);
			comboBox1 = new ComboBox();
			comboBox1.Name = "comboBox1";
			comboBox1.SetBounds(10, 30, 260, 24);

			Label historyLabel = new Label();
			historyLabel.Text = LangUtils.GetMessage("dial_history");
			historyLabel.SetBounds(10, 60, 260, 20);
			historyList = new ListBox();
			historyList.Name = "historyList";
			historyList.SetBounds(10, 80, 260, 84);
			// Newest first
			for (int i = callsHistory.calls.Count - 1; i >= 0; i--)
				historyList.Items.Add(callsHistory.calls[i]);
			historyList.SelectedIndexChanged += new EventHandler(historyList_SelectedIndexChanged);

			((Button)AcceptButton).Click += new EventHandler(okButton_Click);

			Controls.AddRange(new Control[] { numberLabel, comboBox1, historyLabel, historyList });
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
