using System;
using System.Configuration;
using System.Data.EntityClient;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using Mars.Infrastructure.Cryptography;
using Mars.Repository.EF;
using MySql.Data.MySqlClient;

namespace Mars.Tests
{
    /// <summary>
    /// Points the tests at the site's own settings (the key pair in Mars.WebAPI/App_Data) and makes the rows a test
    /// needs in the MariaDB that scripts/db.sh started.
    /// </summary>
    public static class TestSite
    {
        public static readonly string WebRoot = Path.GetFullPath(Path.Combine(typeof(TestSite).Assembly.Location, "../../../../../../Mars.WebAPI"));

        private static readonly string Connection = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EF30BookEntities"].ConnectionString).ProviderConnectionString;

        /// <summary>
        /// Runs when the tests load. Mono's HttpRuntime, first touched by a controller, puts the web configuration
        /// system in place of the test's App.config, where the tests find no connection string: keep the test's own.
        /// </summary>
        [ModuleInitializer]
        internal static void Start()
        {
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            var own = configSystem.GetValue(null);
            var appPath = HttpRuntime.AppDomainAppPath;
            configSystem.SetValue(null, own);
            SetKeys();
        }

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

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
