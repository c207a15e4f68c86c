namespace ReaderUtils
{
    using System;
    using BLSoft;
    using MySql.Data.MySqlClient;

    /// <summary>
    /// Reports the reader's heartbeat into the agent_status table, one row per ModuleName.
    /// </summary>
    public class AgentStatus
    {
        /// <summary>
        /// This is null only after the parameterless constructor, and HeartBeat uses that to do
        /// nothing.
        /// </summary>
        private readonly string connStr;

        public string ModuleName { get; set; }

        /// <summary>
        /// Reports nowhere: HeartBeat does nothing.
        /// </summary>
        public AgentStatus() { }

        public AgentStatus(string server, int port, string database, string user, string password)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = server;
            builder.Port = (uint)port;
            builder.Database = database;
            builder.UserID = user;
            builder.Password = password;
            connStr = builder.ConnectionString;
        }

        /// <summary>
        /// A failure is logged and never thrown.
        /// </summary>
        public void HeartBeat(bool running, string message, int minutesToNextRun)
        {
            if (connStr == null)
                return;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connStr))
                using (MySqlCommand cmd = conn.CreateCommand())
                {
                    conn.Open();
                    // Each module keeps one row only if module is a unique or primary key in
                    // agent_status. Each beat then overwrites that row.
                    cmd.CommandText = "INSERT INTO agent_status (module, running, message, next_run_minutes, updated) VALUES (@module, @running, @message, @next, NOW())"
                        + " ON DUPLICATE KEY UPDATE running = @running, message = @message, next_run_minutes = @next, updated = NOW()";
                    // Each parameter appears twice in the SQL but is bound once by name.
                    cmd.Parameters.AddWithValue("@module", ModuleName);
                    cmd.Parameters.AddWithValue("@running", running);
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.Parameters.AddWithValue("@next", minutesToNextRun);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a failure to open the connection, is logged under the
                // module name and swallowed. Callers never see it.
                ErrorLog.Log("AgentStatus " + ModuleName, ex);
            }
        }
    }
}
