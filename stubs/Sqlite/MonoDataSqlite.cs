// Stands in for Mono.Data.Sqlite, the SQLite provider Unity games ship, by handing on to the served
// Microsoft.Data.Sqlite package: the connection takes the game's "URI=file:<path>" connection strings,
// commands and their Parameters.AddWithValue are Microsoft.Data.Sqlite's own, and the reader gives
// the typed getters the game reads with.
using MS = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : MS.SqliteConnection
    {
        /// <summary>"URI=file:&lt;path&gt;" opens that database file; like Mono's provider, Close really closes it (no pooling).</summary>
        public SqliteConnection(string connectionString) : base(Convert(connectionString)) { }

        static string Convert(string connectionString) =>
            new MS.SqliteConnectionStringBuilder { DataSource = connectionString.Substring("URI=file:".Length), Pooling = false }.ToString();
    }

    public class SqliteCommand : MS.SqliteCommand
    {
        public SqliteCommand(string commandText, SqliteConnection connection) : base(commandText, connection) { }

        public new SqliteDataReader ExecuteReader() => new SqliteDataReader(base.ExecuteReader());
    }

    public class SqliteDataReader
    {
        readonly MS.SqliteDataReader reader;
        internal SqliteDataReader(MS.SqliteDataReader reader) { this.reader = reader; }

        public bool Read() => reader.Read();
        public int GetInt32(int i) => reader.GetInt32(i);
        public float GetFloat(int i) => reader.GetFloat(i);
        public string GetString(int i) => reader.GetString(i);
        public void Close() => reader.Close();
    }
}
