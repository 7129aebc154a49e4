/*
 * Outlook raises ItemContextMenuDisplay each time the item context menu opens, and the handler
 * adds a fresh Dial button to that menu every time, keeping only the newest in menuButton. A click
 * on it is passed on as MenuClick.
 */
using System;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace DraneDor
{
	/// <summary>
	/// Adds a Dial item to the context menu of Outlook items and raises MenuClick when it is
	/// chosen. CleanUp stops adding it.
	/// </summary>
	public class ContextMenuItemClass
	{
		public event EventHandler MenuClick;

		private Outlook.Application application;
		private CommandBarButton menuButton;

		public ContextMenuItemClass(Outlook.Application application)
		{
			this.application = application;
			application.ItemContextMenuDisplay += new Outlook.ApplicationEvents_11_ItemContextMenuDisplayEventHandler(ItemContextMenuDisplay);
		}

		private void ItemContextMenuDisplay(CommandBar commandBar, Outlook.Selection selection)
		{
			menuButton = Connect.AddButton(commandBar, "main_dial", new _CommandBarButtonEvents_ClickEventHandler(MenuButtonClick));
		}

		private void MenuButtonClick(CommandBarButton ctrl, ref bool cancel)
		{
			if (MenuClick != null) MenuClick(this, EventArgs.Empty);
		}

		public void CleanUp()
		{
			if (application != null) {
				// A new delegate on the same method and target compares equal, so this removes the
				// handler added in the constructor.
				application.ItemContextMenuDisplay -= new Outlook.ApplicationEvents_11_ItemContextMenuDisplayEventHandler(ItemContextMenuDisplay);
				application = null;
			}
			StringUtils.CleanupObject2(menuButton);
			menuButton = null;
		}
	}
}
