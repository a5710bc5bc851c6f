using System;
using System.Data;
using Mono.Data.Sqlite;

namespace fenvavik.utils.Database
{
	/// <summary>
	/// Base de datos local de la aplicación. No hay motor de Access en este sistema: el fichero es
	/// una base de datos SQLite, a través de Mono.Data.Sqlite. Los valores de cada consulta van como
	/// parámetros @p0, @p1...
	/// </summary>
	public class AccessDatabase : IDisposable
	{
		private SqliteConnection connection;

		/// <summary>
		/// Abre la base de datos del fichero indicado; si no existe, la crea vacía.
		/// </summary>
		public AccessDatabase(string path)
		{
			connection = new SqliteConnection("Data Source=" + path);
			connection.Open();
		}

		private SqliteCommand Command(string sql, object[] values)
		{
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue("@p" + i, values[i]);
			return command;
		}

		/// <summary>
		/// Devuelve las filas de la consulta.
		/// </summary>
		public DataTable Query(string sql, params object[] values)
		{
			using (SqliteCommand command = Command(sql, values))
			using (IDataReader reader = command.ExecuteReader())
			{
				DataTable table = new DataTable();
				table.Load(reader);
				return table;
			}
		}

		/// <summary>
		/// Ejecuta una o varias sentencias y devuelve las filas afectadas.
		/// </summary>
		public int Execute(string sql, params object[] values)
		{
			using (SqliteCommand command = Command(sql, values))
				return command.ExecuteNonQuery();
		}

		public void Close()
		{
			connection.Close();
		}

		void IDisposable.Dispose()
		{
			Close();
		}
	}
}
