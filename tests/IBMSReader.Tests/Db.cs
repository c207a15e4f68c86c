/*
 * Gives every test the same MySQL database: Reset rebuilds its tables from schema.sql in the
 * working folder, Settings aims an instance at it, and Execute and Scalar each run one statement
 * on a new connection, binding extra arguments in order as @p0, @p1 and so on.
 */
namespace IBMSReader.Tests
{
    using System.IO;
    using MySql.Data.MySqlClient;

    /// <summary>
    /// The test database that .ci/run creates (see the README), emptied from src/schema.sql.
    /// </summary>
    static class Db
    {
        public const string Server = "localhost", Name = "ibmsreader_test", User = "reader", Password = "reader";

        public static MultiInstance Settings(string instanceName)
        {
            return new MultiInstance() { InstanceName = instanceName, MySQLServer = Server, DatabaseName = Name, MySQLUserid = User, MySQLPassword = Password };
        }

        public static void Reset()
        {
            // Dropping the tables first lets schema.sql create each one again with no rows left
            // from an earlier test.
            Execute("DROP TABLE IF EXISTS sr_users_hub, channel, program_rating, program, program_episode, program_schedule_master, program_schedule, source, agent_status");
            Execute(File.ReadAllText("schema.sql"));
        }

        public static void Execute(string sql, params object[] values)
        {
            Scalar(sql, values);
        }

        public static object Scalar(string sql, params object[] values)
        {
            // Allow User Variables lets the SQL use its own @variables without the connector
            // treating them as missing parameters.
            using (MySqlConnection conn = new MySqlConnection(string.Format("server={0};database={1};user id={2};password={3};Allow User Variables=true", Server, Name, User, Password)))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
