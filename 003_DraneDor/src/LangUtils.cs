using System;
using System.Globalization;
using System.Resources;

namespace DraneDor
{
	public class LangUtils
	{
		private static ResourceManager messages = new ResourceManager(typeof(LangUtils));

		/// <summary>
		/// The message in the language chosen in the settings, English where it has none.
		/// </summary>
		public static string GetMessage(string key)
		{
			return messages.GetString(key, new CultureInfo(Connect.settings.language));
		}
	}
}
