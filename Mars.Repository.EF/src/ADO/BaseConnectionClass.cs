/*
 * Opens SqlClient connections from a connection string, given either directly or through an
 * ADOSystemConnection. It also holds the stored procedure name that derived classes such as
 * LightPhlClass set and then run.
 */
using System;
using System.Data.SqlClient;

namespace Mars.Repository.EF.ADO
{
    public class BaseConnectionClass
    {
        public BaseConnectionClass(ADOSystemConnection adoSystemConnection)
        {
            _ADOSystemConnection = adoSystemConnection;
            this.ConnectionString = adoSystemConnection.ConnectionString;
        }

        public BaseConnectionClass(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public string DBName { get; set; }
        protected string StoredProcedureName
        {
            get { return _storedprocedureName; }
            set { _storedprocedureName = value; }
        }

        protected string ConnectionString { get; set; }

        public SqlConnection GetConnection()
        {
            var sqlConnection = new SqlConnection();
            // The wrappedProvider entry is removed because SqlConnection rejects connection-string
            // keywords it does not recognize. The match is exact text, including the semicolon, so
            // any other spelling passes through unchanged.
            sqlConnection.ConnectionString = this.ConnectionString.Replace("wrappedProvider=System.Data.SqlClient;", "");
            // The connection is returned already open, so the caller owns it and must close or
            // dispose it.
            sqlConnection.Open();
            return sqlConnection;
        }
        private ADOSystemConnection _ADOSystemConnection;
        private string _storedprocedureName;
    }
}
