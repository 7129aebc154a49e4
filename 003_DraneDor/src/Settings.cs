using System;
using System.IO;
using System.Xml.Serialization;

namespace DraneDor
{
	public class Settings
	{
		public string server = "";
		public string user = "";
		public string password = "";
		public bool show_popup = true;
		/// <summary>Seconds a popup stays after its call goes idle; 0 closes it at once.</summary>
		public int popup_close_delay = 5;
		public string language = "en";
		public bool first_run = true;
	}

	/// <summary>
	/// Keeps the settings as XML in ApplicationData\Daldaren, the folder the log is written to.
	/// </summary>
	public class SettingsSaver
	{
		private static string Folder
		{
			get {
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Daldaren";
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		/// <summary>Defaults when there is no settings file or it cannot be read.</summary>
		public static Settings LoadSettingsFromFile()
		{
			try{
				using (StreamReader reader = new StreamReader(Folder + "\\settings.xml")) {
					return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
				}
			}catch{
				return new Settings();
			}
		}

		public static void SaveSettingsToFile(Settings settings)
		{
			using (StreamWriter writer = new StreamWriter(Folder + "\\settings.xml")) {
				new XmlSerializer(typeof(Settings)).Serialize(writer, settings);
			}
		}
	}
}
