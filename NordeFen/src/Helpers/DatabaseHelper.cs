/*
 * Opens a new SQLite connection to the app's database file in local application data, creating
 * that folder first if absent.
 */
using System;
using System.IO;
using SQLite;

namespace NordeFen.Helpers
{
	public static class DatabaseHelper
	{
		public static SQLiteConnection GetConnection()
		{
			var pasta = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Directory.CreateDirectory(pasta);
			return new SQLiteConnection(Path.Combine(pasta, GlobalSettings.DbName + ".db3"));
		}
	}
}
