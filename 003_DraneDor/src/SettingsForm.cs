/*
 * Shows one labelled row per setting, filled from the Settings object passed in. On OK it copies
 * every row back into that same object, which LangUtils and the rest of the add-in read directly;
 * Cancel leaves the object unchanged.
 */
using System;
using System.Windows.Forms;

namespace DraneDor
{
	/// <summary>
	/// Edits the settings; OK writes them back, and a change of language re-captions the add-in's
	/// buttons through connect.
	/// </summary>
	public class SettingsForm : DialogForm
	{
		/// <summary>
		/// The two arrays run in parallel: entry i of the combo box names languages[i], so both
		/// must keep the same order and length.
		/// </summary>
		private static readonly string[] languages = { "en", "de" };
		private static readonly string[] languageNames = { "English", "Deutsch" };

		private Settings settings;
		private Connect connect;
		private TextBox server = new TextBox();
		private TextBox user = new TextBox();
		private TextBox password = new TextBox();
		private CheckBox show_popup = new CheckBox();
		private NumericUpDown popup_close_delay = new NumericUpDown();
		private ComboBox language = new ComboBox();

		public SettingsForm(Settings settings, Popups popups, Connect connect) : base("settings_title", 420, 230)
		{
			this.settings = settings;
			this.connect = connect;

			server.Text = settings.server;
			user.Text = settings.user;
			password.Text = settings.password;
			password.PasswordChar = '*';
			show_popup.Checked = settings.show_popup;
			// Maximum is raised before Value is set, because NumericUpDown throws when Value
			// leaves its range (0 to 100 by default); a stored delay above 3600 or below 0 still
			// throws here.
			popup_close_delay.Maximum = 3600;
			popup_close_delay.Value = settings.popup_close_delay;
			language.DropDownStyle = ComboBoxStyle.DropDownList;
			language.Items.AddRange(languageNames);
			// An unknown stored language gives IndexOf -1, so English (index 0) is shown, and
			// pressing OK then changes the setting to en.
			language.SelectedIndex = Math.Max(0, Array.IndexOf(languages, settings.language));

			AddRow(0, "server", server);
			AddRow(1, "user", user);
			AddRow(2, "password", password);
			AddRow(3, "show_popup", show_popup);
			AddRow(4, "popup_close_delay", popup_close_delay);
			AddRow(5, "language", language);

			((Button)AcceptButton).Click += new EventHandler(okButton_Click);
		}

		/// <summary>A label with the message settings_name, and the control named name beside it.</summary>
		private void AddRow(int row, string name, Control control)
		{
			Label label = new Label();
			label.Text = LangUtils.GetMessage("settings_" + name);
			// Rows are 30 pixels apart: row 2 puts the label at y 72 and its control at y 70.
			label.SetBounds(10, 12 + row * 30, 220, 20);
			control.Name = name;
			control.SetBounds(240, 10 + row * 30, 170, 24);
			Controls.Add(label);
			Controls.Add(control);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			settings.server = server.Text;
			settings.user = user.Text;
			settings.password = password.Text;
			settings.show_popup = show_popup.Checked;
			settings.popup_close_delay = (int)popup_close_delay.Value;
			string lang = languages[language.SelectedIndex];
			// ChangeLang runs only on an actual change, after the new code is stored, since
			// captions are read from settings.language.
			if (lang != settings.language) {
				settings.language = lang;
				connect.ChangeLang();
			}
		}
	}
}
