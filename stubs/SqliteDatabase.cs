// Replacement for the missing piece of the SQLite kit whose DataTable and SqliteException are in
// src: opens persistentDataPath/NAME (made from StreamingAssets/ohajiki.sql when absent) and runs
// queries through Microsoft.Data.Sqlite.
using System.IO;
using UnityEngine;
using Sql = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
	public class SqliteDatabase
	{
		readonly string connection;

		public SqliteDatabase(string dbName)
		{
			string path = Path.Combine(Application.persistentDataPath, dbName);
			connection = new Sql.SqliteConnectionStringBuilder { DataSource = path }.ToString();
			if (File.Exists(path)) return;
			Directory.CreateDirectory(Application.persistentDataPath);
			ExecuteQuery(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "ohajiki.sql")));
		}

		/// <summary>Every row of the last statement's result; INTEGER comes back as int, NULL as null.</summary>
		public DataTable ExecuteQuery(string query)
		{
			DataTable table = new DataTable();
			try
			{
				using (Sql.SqliteConnection db = new Sql.SqliteConnection(connection))
				{
					db.Open();
					Sql.SqliteCommand command = db.CreateCommand();
					command.CommandText = query;
					using (Sql.SqliteDataReader reader = command.ExecuteReader())
					{
						for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(reader.GetName(i));
						while (reader.Read())
						{
							object[] row = new object[reader.FieldCount];
							for (int i = 0; i < row.Length; i++)
							{
								object value = reader.GetValue(i);
								row[i] = value is long ? (int)(long)value : value is System.DBNull ? null : value;
							}
							table.AddRow(row);
						}
					}
				}
			}
			catch (Sql.SqliteException e)
			{
				throw new global::SqliteException(e.Message);
			}
			return table;
		}
	}
}
