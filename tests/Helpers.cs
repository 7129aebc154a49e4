using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
	/// <summary>
	/// Runs action; each modal window that it opens goes, in order, to the next of answers,
	/// which must close it. Every answer must have been used.
	/// </summary>
	public static void Answer(Action action, params Action<Form>[] answers)
	{
		Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
		HashSet<Form> seen = new HashSet<Form>();
		Timer timer = new Timer { Interval = 50 };
		timer.Tick += delegate {
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				if (form.Modal && form.Visible && seen.Add(form) && queue.Count > 0)
					queue.Dequeue()(form);
		};
		timer.Start();
		try {
			action();
		} finally {
			timer.Dispose();
		}
		Assert.Empty(queue);
	}

	/// <summary>An answer that keeps a message box's text and closes it.</summary>
	public static Action<Form> Message(List<string> texts)
	{
		return box => {
			texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
			box.DialogResult = DialogResult.OK;
		};
	}

	public static Control Find(Form form, string name)
	{
		return form.Controls.Find(name, true).Single();
	}

	public static void Press(Form form, string text)
	{
		form.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
	}

	/// <summary>The open call popups, by the number they show, with the contact they show.</summary>
	public static Dictionary<string, string> Popups()
	{
		return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "PopupForm")
			.ToDictionary(f => Find(f, "phone").Text, f => Find(f, "contact").Text);
	}
}
