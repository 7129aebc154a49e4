using System;
using System.Drawing;
using System.Windows.Forms;
using ValriVia;

namespace DraneDor
{
	/// <summary>
	/// The dial dialog: an editable list of numbers to dial and the calls of this session to pick
	/// one from. OK puts the chosen number in phone.
	/// </summary>
	public class DialForm2 : Form
	{
		public ComboBox comboBox1;
		public string phone = "";
		private ListBox historyList;

		public DialForm2(DialPlan dialPlan, CallsHistory callsHistory)
		{
			Text = LangUtils.GetMessage("main_dial");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(280, 210);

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

			Button okButton = new Button();
			okButton.Text = LangUtils.GetMessage("ok");
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(110, 176, 75, 24);
			okButton.Click += new EventHandler(okButton_Click);
			Button cancelButton = new Button();
			cancelButton.Text = LangUtils.GetMessage("cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(195, 176, 75, 24);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			Controls.AddRange(new Control[] { numberLabel, comboBox1, historyLabel, historyList, okButton, cancelButton });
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
