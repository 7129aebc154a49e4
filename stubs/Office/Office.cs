// Stand-in for Office's command bars (office.dll, Microsoft.Office.Core): the toolbars, menus and
// buttons that an add-in adds to a host window. A bar's Parent is the window that holds it.
using System;
using System.Collections;

namespace Microsoft.Office.Core
{
	public enum MsoBarPosition { msoBarTop = 1 }

	public enum MsoControlType { msoControlButton = 1 }

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public class CommandBars : IEnumerable
	{
		private ArrayList bars = new ArrayList();
		private object parent;

		public CommandBars(object parent)
		{
			this.parent = parent;
		}

		/// <summary>Finds a bar by name; throws when there is none.</summary>
		public CommandBar this[object Index]
		{
			get {
				foreach (CommandBar bar in bars)
					if (bar.Name == (string)Index) return bar;
				throw new ArgumentException("Invalid index: " + Index);
			}
		}

		/// <summary>
		/// Position, MenuBar and Temporary are ignored here; in Office, Temporary bars are deleted
		/// when the host closes.
		/// </summary>
		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			CommandBar bar = new CommandBar((string)Name, parent);
			bars.Add(bar);
			return bar;
		}

		public IEnumerator GetEnumerator() { return bars.GetEnumerator(); }
	}

	public class CommandBar
	{
		private object parent;

		public CommandBar(string name, object parent)
		{
			Name = name;
			this.parent = parent;
			Controls = new CommandBarControls(this);
		}

		public string Name { get; set; }
		public bool Visible { get; set; }
		public CommandBarControls Controls { get; private set; }
		public object Parent { get { return parent; } }
	}

	public class CommandBarControls : IEnumerable
	{
		private ArrayList controls = new ArrayList();
		private CommandBar parent;

		public CommandBarControls(CommandBar parent)
		{
			this.parent = parent;
		}

		public int Count { get { return controls.Count; } }

		/// <summary>
		/// Always appends a button, ignoring Type and Before, unlike Office, which makes the
		/// requested control type at the Before position.
		/// </summary>
		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			CommandBarControl control = new CommandBarButton(parent);
			controls.Add(control);
			return control;
		}

		public IEnumerator GetEnumerator() { return controls.GetEnumerator(); }
	}

	public class CommandBarControl
	{
		private CommandBar parent;

		public CommandBarControl(CommandBar parent)
		{
			this.parent = parent;
			Enabled = true;
		}

		public string Caption { get; set; }
		public bool Enabled { get; set; }
		public CommandBar Parent { get { return parent; } }
	}

	public class CommandBarButton : CommandBarControl
	{
		public CommandBarButton(CommandBar parent) : base(parent) {}

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		/// <summary>Presses the button: raises Click.</summary>
		public void Execute()
		{
			bool cancel = false;
			if (Click != null) Click(this, ref cancel);
		}
	}
}
