// Stand-in for the Plugin.Settings package: each value kept in a small file in
// LocalApplicationData/Settings, so it survives a restart.
using System;
using System.IO;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
	public interface ISettings
	{
		string GetValueOrDefault(string key, string defaultValue);
		bool AddOrUpdateValue(string key, string value);
	}
}

namespace Plugin.Settings
{
	public class CrossSettings : ISettings
	{
		public static ISettings Current { get; } = new CrossSettings();

		static string Arquivo(string key) => Path.Combine(Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Settings")).FullName, key);

		public string GetValueOrDefault(string key, string defaultValue)
		{
			var arquivo = Arquivo(key);
			return File.Exists(arquivo) ? File.ReadAllText(arquivo) : defaultValue;
		}

		public bool AddOrUpdateValue(string key, string value)
		{
			File.WriteAllText(Arquivo(key), value);
			return true;
		}
	}
}
