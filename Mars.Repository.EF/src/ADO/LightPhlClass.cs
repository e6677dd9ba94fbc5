/*
 * Forwards stored procedure and text commands to PhlClass, with the overload choosing the target:
 * the inherited connection string, a caller's connection string, an open SqlConnection or a
 * SqlTransaction. Overloads without a name argument use StoredProcedureName, which only the
 * three-argument constructor sets. Several overloads also read Parameters, so both must be
 * assigned before those calls. Depending on the overload, the result is nothing, a DataSet, a
 * SqlDataReader or an untyped scalar.
 */
using System.Data;
using System.Data.SqlClient;


namespace Mars.Repository.EF.ADO
{
    public class LightPhlClass : BaseConnectionClass
    {
        public LightPhlClass(string connectionString)
            : base(connectionString)
        {

        }
        internal LightPhlClass(ADOSystemConnection adoSystemConnection)
            : base(adoSystemConnection)
        {

        }
        /// <summary>
        /// This is the only constructor that sets StoredProcedureName. Instances built with the
        /// other two keep it null unless a derived class assigns it.
        /// </summary>
        public LightPhlClass(ADOSystemConnection adoSystemConnection, string storedprocedurename)
            : base(adoSystemConnection)
        {
            this.StoredProcedureName = storedprocedurename;
        }

        /// <summary>
        /// Uses the inherited ConnectionString and the Parameters property, so assign Parameters
        /// before calling this.
        /// </summary>
        public void Run()
        {
            PhlClass.ExecuteNonQuery(ConnectionString, CommandType.StoredProcedure, this.StoredProcedureName, this.Parameters);
        }
        /// <summary>
        /// Runs raw SQL text inside the transaction with no parameters, and StoredProcedureName is
        /// ignored.
        /// </summary>
        public void Run(SqlTransaction transaction, string CommandText)
        {
            PhlClass.ExecuteNonQuery(transaction, CommandType.Text, CommandText);
        }
        public void Run(SqlTransaction transaction)
        {
            PhlClass.ExecuteNonQuery(transaction, CommandType.StoredProcedure, this.StoredProcedureName, this.Parameters);
        }
        /// <summary>
        /// The array passed in is used instead of the Parameters property.
        /// </summary>
        public void Run(SqlTransaction transaction, SqlParameter[] parameters)
        {
            PhlClass.ExecuteNonQuery(transaction, CommandType.StoredProcedure, this.StoredProcedureName, parameters);
        }
        public DataSet Run(string connectionstring, SqlParameter[] parameters)
        {
            // The cast to object[] picks the ExecuteDataset overload whose last argument is an
            // object array. Unlike the neighbouring overloads, no CommandType is passed here.
            return PhlClass.ExecuteDataset(connectionstring, this.StoredProcedureName, (object[])parameters);
        }
        public DataSet Run(SqlConnection connection, SqlParameter[] parameters)
        {
            return PhlClass.ExecuteDataset(connection, this.StoredProcedureName, (object[])parameters);
        }
        public DataSet Run(string connectionstring)
        {
            return PhlClass.ExecuteDataset(connectionstring, CommandType.StoredProcedure, this.StoredProcedureName);
        }
        public DataSet Run(SqlConnection connection)
        {
            return PhlClass.ExecuteDataset(connection, CommandType.StoredProcedure, this.StoredProcedureName);
        }

        /// <summary>
        /// Forwards the caller's command type and text, and uses neither StoredProcedureName nor
        /// Parameters.
        /// </summary>
        public void ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            PhlClass.ExecuteNonQuery(connection, commandType, commandText, commandParameters);
        }
        public void ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText)
        {
            PhlClass.ExecuteNonQuery(connection, commandType, commandText);
        }


        public DataSet Run(SqlConnection connection, CommandType commandType, string commandText)
        {
            return PhlClass.ExecuteDataset(connection, commandType, commandText);
        }

        public DataSet Run(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            return PhlClass.ExecuteDataset(connection, commandType, commandText, commandParameters);
        }
        /// <summary>
        /// Takes the procedure name as an argument, so it works even when StoredProcedureName was
        /// never set.
        /// </summary>
        public DataSet Run(SqlTransaction transaction, string storedProcedureName, SqlParameter[] commandParameters)
        {
            return PhlClass.ExecuteDataset(transaction, CommandType.StoredProcedure, storedProcedureName, commandParameters);
        }
        /// <summary>
        /// Unlike Run(), this reads its parameters from the argument rather than from the
        /// Parameters property.
        /// </summary>
        public SqlDataReader Run(SqlParameter[] parameters)
        {
            return PhlClass.ExecuteReader(ConnectionString, CommandType.StoredProcedure, this.StoredProcedureName, parameters);
        }

        /// <summary>
        /// The scalar comes back untyped as object, so callers must cast it.
        /// </summary>
        public object RunScalar(SqlTransaction transaction, SqlParameter[] parameters)
        {
            return PhlClass.ExecuteScalar(transaction, this.StoredProcedureName, (object[])parameters);
        }
        public object RunScalar(SqlTransaction transaction, string storedProcedureName, SqlParameter[] parameters)
        {
            return PhlClass.ExecuteScalar(transaction, storedProcedureName, (object[])parameters);
        }
        public object RunScalar(string connectionstring, SqlParameter[] parameters)
        {
            return PhlClass.ExecuteScalar(connectionstring, this.StoredProcedureName, (object[])parameters);
        }
        /// <summary>
        /// The setter stores the array reference itself, so changes made to that array later are
        /// seen by the next Run call that reads Parameters.
        /// </summary>
        public SqlParameter[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        private SqlParameter[] _parameters;
    }
}
