using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace XamlDocer
{
	/// <summary>
	/// The settings the program keeps between runs (the chosen DLL and XML file paths), read from
	/// and written to 'XamlDocer/settings.xml' in the user's application data folder (~/.config),
	/// shared through Instance.
	/// </summary>
	public class SystemSettings
	{
		static SystemSettings _instance = null;
		/// <summary>The settings file.</summary>
		string _filePath;
		Dictionary<string, string> _settings = new Dictionary<string, string>();
		/// <summary>
		/// Reads the settings file; a missing or unreadable file gives empty settings.
		/// </summary>
		SystemSettings()
		{
			_filePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				"XamlDocer"), "settings.xml");
			if(!File.Exists(_filePath))
				return;
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(_filePath);
				foreach(XmlNode n in doc.DocumentElement.ChildNodes) {
					string name = n.AttributeValue("name");
					if(n.Name == "setting" && !string.IsNullOrEmpty(name))
						_settings[name] = n.AttributeValue("value", "");
				}
			} catch(Exception e) {
				Console.WriteLine("Unable to read settings file '" + _filePath + "': " + e.Message);
			}
		}
		/// <summary>
		/// Created on first access, so the settings file is read once per run.
		/// </summary>
		public static SystemSettings Instance {
			get {
				if(_instance == null)
					_instance = new SystemSettings();
				return _instance;
			}
		}
		/// <summary>
		/// The value of a setting; "" for a setting never set. Setting a value keeps it in memory
		/// only, until WriteSettings.
		/// </summary>
		public string this[string name] {
			get {
				string value;
				return _settings.TryGetValue(name, out value) && value != null ? value : "";
			}
			set {
				_settings[name] = value;
			}
		}
		/// <summary>
		/// Writes all settings to the settings file, creating its folder if needed. A failure is
		/// reported on the console and the settings stay in memory.
		/// </summary>
		public void WriteSettings()
		{
			try {
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("settings");
				doc.AppendChild(root);
				foreach(KeyValuePair<string, string> setting in _settings) {
					XmlElement e = doc.CreateElement("setting");
					e.SetAttribute("name", setting.Key);
					e.SetAttribute("value", setting.Value ?? "");
					root.AppendChild(e);
				}
				Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
				doc.Save(_filePath);
			} catch(Exception e) {
				Console.WriteLine("Unable to write settings file '" + _filePath + "': " + e.Message);
			}
		}
	}
}
