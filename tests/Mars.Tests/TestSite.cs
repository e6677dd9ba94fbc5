using System;
using System.Configuration;
using System.Data.EntityClient;
using System.IO;
using Mars.Infrastructure.Cryptography;
using Mars.Repository.EF;
using MySql.Data.MySqlClient;

namespace Mars.Tests
{
    /// <summary>
    /// Points the tests at the site's own settings (the key pair in 005_MarsWebAPI/App_Data) and makes the rows a test
    /// needs in the MariaDB that scripts/db.sh started.
    /// </summary>
    public static class TestSite
    {
        public static readonly string WebRoot = Path.GetFullPath(Path.Combine(typeof(TestSite).Assembly.Location, "../../../../../../005_MarsWebAPI"));

        private static readonly string Connection = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EF30BookEntities"].ConnectionString).ProviderConnectionString;

        public static void SetKeys()
        {
            Cryptography.PublicKey = Path.Combine(WebRoot, "App_Data", "PublicKey.xml");
            Cryptography.PrivateKey = Path.Combine(WebRoot, "App_Data", "PrivateKey.xml");
        }

        /// <summary>
        /// A text no other row holds, to find a test's own rows.
        /// </summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Runs one statement with @p0, @p1... as values and answers the id it inserted; the next repository call
        /// starts from a fresh context, so it sees the row.
        /// </summary>
        public static int Insert(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(Connection))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
                DataContextFactory.Reset30BookModelDataContext();
                return (int)command.LastInsertedId;
            }
        }
    }
}
