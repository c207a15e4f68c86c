namespace ReaderUtils
{
    using System;
    using MySql.Data.MySqlClient;

    /// <summary>
    /// Finds or adds the data sources that imported rows are filed under, in the source table.
    /// </summary>
    public class SourceTracking
    {
        public enum SourceType
        {
            IBMS
        }

        private readonly MySqlConnection conn;
        private readonly string table;

        /// <summary>
        /// conn must be open. An empty database means the connection's own.
        /// </summary>
        public SourceTracking(MySqlConnection conn, string database)
        {
            this.conn = conn;
            table = string.IsNullOrEmpty(database) ? "source" : "`" + database + "`.source";
        }

        /// <summary>
        /// Returns the id of the source of this name and type, adding it first when missing.
        /// </summary>
        public int GetSourceId(string name, string description, SourceType type, string url, string notes)
        {
            using (MySqlCommand cmd = conn.CreateCommand())
            {
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@type", type.ToString());
                cmd.CommandText = "SELECT id FROM " + table + " WHERE name = @name AND type = @type";
                object id = cmd.ExecuteScalar();
                if (id != null)
                    return Convert.ToInt32(id);

                cmd.CommandText = "INSERT INTO " + table + " (name, description, type, url, notes) VALUES (@name, @description, @type, @url, @notes)";
                cmd.Parameters.AddWithValue("@description", description);
                cmd.Parameters.AddWithValue("@url", url);
                cmd.Parameters.AddWithValue("@notes", notes);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }
    }
}
