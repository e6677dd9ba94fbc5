/*
 * Runs SQL commands or stored procedures through ADO.NET and returns the rows affected, a filled
 * DataSet, a reader or a scalar. Each overload that takes a connection string opens its own
 * connection and disposes it when done, except ExecuteReader, which leaves the open connection to
 * the reader. Overloads taking a transaction use that transaction's connection. Every path builds
 * its SqlCommand through one of the two Command helpers and, apart from the reader, runs it
 * through Execute, which disposes the command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Mars.Repository.EF.ADO
{
    /// <summary>
    /// Static ADO.NET helper: runs a command on a connection string, an open connection or a
    /// transaction, and returns the affected rows, a data set, a reader or a scalar.
    /// </summary>
    public static class PhlClass
    {
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // The connection is disposed once the inner call returns; the count it yields needs
            // nothing left open.
            using (var connection = Open(connectionString))
                return ExecuteNonQuery(connection, commandType, commandText, commandParameters);
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Execute(Command(connection, null, commandType, commandText, commandParameters), c => c.ExecuteNonQuery());
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // The transaction's own connection is used, since a command enlisted in a transaction
            // must run on that transaction's connection.
            return Execute(Command(transaction.Connection, transaction, commandType, commandText, commandParameters), c => c.ExecuteNonQuery());
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var connection = Open(connectionString))
                return ExecuteDataset(connection, commandType, commandText, commandParameters);
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Execute(Command(connection, null, commandType, commandText, commandParameters), Fill);
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Execute(Command(transaction.Connection, transaction, commandType, commandText, commandParameters), Fill);
        }

        /// <summary>
        /// Takes plain values for a stored procedure; the second Command helper maps them to its
        /// parameters by position.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, string spName, params object[] parameterValues)
        {
            using (var connection = Open(connectionString))
                return ExecuteDataset(connection, spName, parameterValues);
        }

        public static DataSet ExecuteDataset(SqlConnection connection, string spName, params object[] parameterValues)
        {
            return Execute(Command(connection, null, spName, parameterValues), Fill);
        }

        /// <summary>
        /// The reader closes its connection when it is disposed.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // The connection is opened here and left open for the caller; disposing the returned
            // reader is what closes it.
            return Command(Open(connectionString), null, commandType, commandText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
        {
            using (var connection = Open(connectionString))
                return Execute(Command(connection, null, spName, parameterValues), c => c.ExecuteScalar());
        }

        public static object ExecuteScalar(SqlTransaction transaction, string spName, params object[] parameterValues)
        {
            return Execute(Command(transaction.Connection, transaction, spName, parameterValues), c => c.ExecuteScalar());
        }

        private static SqlConnection Open(string connectionString)
        {
            var connection = new SqlConnection(connectionString);
            // Open throws if the server cannot be reached, before any command is built.
            connection.Open();
            return connection;
        }

        private static SqlCommand Command(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            var command = new SqlCommand(commandText, connection, transaction) { CommandType = commandType };
            // A null array leaves the command without parameters instead of failing inside
            // AddRange, which throws on null.
            if (commandParameters != null)
                command.Parameters.AddRange(commandParameters);
            return command;
        }

        /// <summary>
        /// The values go to the stored procedure's parameters in order; SqlParameter items are
        /// taken as they are.
        /// </summary>
        private static SqlCommand Command(SqlConnection connection, SqlTransaction transaction, string spName, object[] parameterValues)
        {
            // When no values are given, or every value is already a SqlParameter, they are added
            // as they are and no parameter discovery is done. An empty array takes this path too,
            // since All over no items is true. A mix of SqlParameter objects and plain values goes
            // down the positional path.
            if (parameterValues == null || parameterValues.All(v => v is SqlParameter))
                return Command(connection, transaction, CommandType.StoredProcedure, spName, parameterValues?.Cast<SqlParameter>().ToArray());
            var command = Command(connection, transaction, CommandType.StoredProcedure, spName, null);
            // DeriveParameters asks the server for the procedure's declared parameters, which
            // costs a round trip on every call.
            SqlCommandBuilder.DeriveParameters(command);
            // The return-value parameter is dropped so that index 0 matches the first declared
            // parameter: for values (5, "x"), the first two declared parameters get 5 and "x".
            var parameters = command.Parameters.Cast<SqlParameter>().Where(p => p.Direction != ParameterDirection.ReturnValue).ToList();
            for (int i = 0; i < parameterValues.Length; i++)
                parameters[i].Value = parameterValues[i] ?? DBNull.Value;
            return command;
        }

        /// <summary>
        /// Detaches the parameters after the run so the caller can pass them again.
        /// </summary>
        private static T Execute<T>(SqlCommand command, Func<SqlCommand, T> run)
        {
            using (command)
            {
                T result = run(command);
                // A SqlParameter can belong to only one command at a time, so without this clear,
                // passing the same objects to another command would throw.
                command.Parameters.Clear();
                return result;
            }
        }

        private static DataSet Fill(SqlCommand command)
        {
            var dataSet = new DataSet();
            // Fill leaves the connection in the state it found it, here already open, and puts
            // each result set into its own table.
            using (var adapter = new SqlDataAdapter(command))
                adapter.Fill(dataSet);
            return dataSet;
        }
    }
}
