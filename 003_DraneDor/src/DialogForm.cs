using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneDor
{
	/// <summary>
	/// A fixed, centred dialog titled with the message of titleKey, with OK and Cancel in its
	/// lower right corner.
	/// </summary>
	public class DialogForm : Form
	{
		public DialogForm(string titleKey, int width, int height)
		{
			Text = LangUtils.GetMessage(titleKey);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(width, height);
			AcceptButton = AddButton("ok", DialogResult.OK, width - 170, height - 34);
			CancelButton = AddButton("cancel", DialogResult.Cancel, width - 85, height - 34);
		}

		private Button AddButton(string key, DialogResult result, int x, int y)
		{
			Button button = new Button();
			button.Text = LangUtils.GetMessage(key);
			button.DialogResult = result;
			button.SetBounds(x, y, 75, 24);
			Controls.Add(button);
			return button;
		}
	}
}
