// Stand-in for SQL Server, which cannot run here (invariant name "MariaEf", registered in <DbProviderFactories>):
// the classic EF ObjectContext (System.Data.Entity) keeps EF's own SQL Server generator (manifest "2008"), which
// writes T-SQL; this provider rewrites it to MariaDB SQL and runs it on MariaDB with MySql.Data 6.9.12.
using System; using System.Collections; using System.Collections.Generic; using System.Data; using System.Data.Common;
using System.Data.Common.CommandTrees; using System.Data.Common.CommandTrees.ExpressionBuilder; using System.Data.Metadata.Edm; using System.Data.Objects; using System.Globalization;
using System.IO; using System.Linq; using System.Reflection; using System.Text.RegularExpressions; using MySql.Data.MySqlClient;

namespace Mars.Stubs.SqlServer
{
    public sealed class MariaFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly MariaFactory Instance = new MariaFactory();
        static MariaFactory()
        {
            MonoResourceShim.Install();
            // MySql.Data 6.9 predates MariaDB 10.6's "utf8mb3" charset name (used by system variables, information_schema,
            // some expression columns) and throws "Character set 'utf8mb3' is not supported": alias it to its "utf8".
            var map = (IDictionary)typeof(MySqlConnection).Assembly.GetType("MySql.Data.MySqlClient.CharSetMap")
                .GetField("mapping", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            if (!map.Contains("utf8mb3")) map["utf8mb3"] = map["utf8"];
        }
        public override DbConnection CreateConnection() { return new MySqlConnection(); }
        public override DbCommand CreateCommand() { return new MariaCommand(new MySqlCommand(), null, null); }
        public override DbParameter CreateParameter() { return new MySqlParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new MySqlConnectionStringBuilder(); }
        public object GetService(Type t) { return t == typeof(DbProviderServices) ? MariaServices.Instance : null; }
    }

    // Mono builds System.Data.Entity.dll without its embedded XSD/XML resources. The .NET Framework 4.8 reference copy of
    // System.Data.Entity.dll (NuGet Microsoft.NETFramework.ReferenceAssemblies.net48, copied to the output as
    // SdeResources.dll by the csproj) carries all of them under the same names: hand those out when EF asks for one.
    static class MonoResourceShim
    {
        public static void Install()
        {
            Assembly sde = typeof(ObjectContext).Assembly;
            if (sde.GetManifestResourceNames().Length > 0) return;           // real .NET Framework: nothing to do
            string dir = Path.GetDirectoryName(new Uri(typeof(MonoResourceShim).Assembly.CodeBase).LocalPath);   // not the shadow copy's
            Assembly src = Assembly.ReflectionOnlyLoadFrom(Path.Combine(dir, "SdeResources.dll"));
            AppDomain.CurrentDomain.ResourceResolve += (s, e) =>
                e.RequestingAssembly == sde && src.GetManifestResourceInfo(e.Name) != null ? src : null;
        }
    }

    public sealed class MariaServices : DbProviderServices
    {
        public static readonly MariaServices Instance = new MariaServices();
        static readonly DbProviderServices Sql = (DbProviderServices)typeof(ObjectContext).Assembly
            .GetType("System.Data.SqlClient.SqlProviderServices")
            .GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        static readonly bool Log = Environment.GetEnvironmentVariable("MARIAEF_LOG") == "1";

        /// <summary>
        /// Always reports the 2008 manifest, whatever server is connected, whereas the real SQL
        /// Server provider derives the token from the connected server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return "2008"; }
        protected override DbProviderManifest GetDbProviderManifest(string token) { return Sql.GetProviderManifest(token); }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            tree = ConcatToFunction.Rewrite(tree);
            DbCommand t = Sql.CreateCommandDefinition(manifest, tree).CreateCommand();   // EF's own SqlCommand (T-SQL)
            var my = new MySqlCommand(TSql.ToMaria(t.CommandText, t.CommandType)) { CommandType = t.CommandType };
            foreach (DbParameter p in t.Parameters)
                my.Parameters.Add(new MySqlParameter { ParameterName = p.ParameterName, DbType = MapDbType(p.DbType), Direction = p.Direction, Value = p.Value });
            // Writing the T-SQL, the rewritten SQL and the parameters to standard error when
            // MARIAEF_LOG is 1 has no counterpart in the SQL Server provider.
            if (Log) Console.Error.WriteLine("--- T-SQL ({0}):\n{1}\n--- MariaDB:\n{2}\n--- params: {3}\n", tree.GetType().Name, t.CommandText, my.CommandText,
                string.Join(", ", t.Parameters.Cast<DbParameter>().Select(p => p.ParameterName + ":" + p.DbType + ":" + p.Direction + ":" + (p.Value == null ? "null" : p.Value.GetType().Name))));
            var f = tree as DbFunctionCommandTree;   // a procedure's columns are matched by name, not by position
            return CreateCommandDefinition(new MariaCommand(my, ResultClrTypes(tree), f == null ? null : ResultNames(f.ResultType)));
        }

        // MySql.Data 6.9 does not know DateTime2/DateTimeOffset (EF's 2008 manifest uses DateTime2 for DateTime values)
        static DbType MapDbType(DbType t) { return t == DbType.DateTime2 || t == DbType.DateTimeOffset ? DbType.DateTime : t; }

        // CLR types EF expects per result column (store row type of the tree), used by MariaReader to convert values.
        static Type[] ResultClrTypes(DbCommandTree tree)
        {
            var q = tree as DbQueryCommandTree; var i = tree as DbInsertCommandTree; var u = tree as DbUpdateCommandTree; var f = tree as DbFunctionCommandTree;
            DbExpression e = q != null ? q.Query : i != null ? i.Returning : u != null ? u.Returning : null;
            var row = Row(e != null ? e.ResultType : f != null ? f.ResultType : null);
            return row == null ? null : row.Properties.Select(p => p.TypeUsage.EdmType is PrimitiveType ? ((PrimitiveType)p.TypeUsage.EdmType).ClrEquivalentType : null).ToArray();
        }
        static string[] ResultNames(TypeUsage t) { var row = Row(t); return row == null ? null : row.Properties.Select(p => p.Name).ToArray(); }
        static RowType Row(TypeUsage t)
        {
            EdmType et = t == null ? null : t.EdmType;
            if (et is CollectionType) et = ((CollectionType)et).TypeUsage.EdmType;
            return et as RowType;
        }
    }

    // T-SQL "a + b" string concatenation is numeric addition in MariaDB: swap Edm.Concat for the store function concat
    // (declared once in the SSDL as BuiltIn function "concat": EF special-cases the upper-case name) before EF's SQL Server generator sees the tree.
    sealed class ConcatToFunction : DefaultExpressionVisitor
    {
        readonly EdmFunction concat; bool changed;
        ConcatToFunction(EdmFunction concat) { this.concat = concat; }
        public override DbExpression Visit(DbFunctionExpression e)
        {
            var f = base.Visit(e) as DbFunctionExpression;
            if (f == null || f.Function.NamespaceName != "Edm" || f.Function.Name != "Concat") return f;
            changed = true;   // CAST(CONCAT(CAST(a AS nvarchar(max)), ...) AS <original type>): arguments of a store function need store types
            return concat.Invoke(f.Arguments.Select((a, i) => a.CastTo(concat.Parameters[i].TypeUsage))).CastTo(f.ResultType);
        }
        public static DbCommandTree Rewrite(DbCommandTree tree)
        {
            var q = tree as DbQueryCommandTree; if (q == null) return tree;
            var ws = (MetadataWorkspace)typeof(DbCommandTree).GetProperty("MetadataWorkspace", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(q, null);
            var fn = ws.GetItems<EdmFunction>(DataSpace.SSpace).FirstOrDefault(x => x.Name == "concat"); if (fn == null) return tree;
            var v = new ConcatToFunction(fn); DbExpression body = v.VisitExpression(q.Query);
            return !v.changed ? tree : (DbCommandTree)Activator.CreateInstance(typeof(DbQueryCommandTree),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { ws, DataSpace.SSpace, body }, null);
        }
    }

    static class TSql
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        static readonly Regex Literal = new Regex(@"(?:\bN)?'(?:[^']|'')*'");
        static readonly Regex Cast = new Regex(@"\bAS\s+(\w+)\s*(\(\s*\w+\s*(?:,\s*\d+\s*)?\))?\s*\)", I);
        static readonly Regex Top = new Regex(@"\bTOP\s*\(\s*([^)]+?)\s*\)\s*", I);

        public static string ToMaria(string sql, CommandType type)
        {
            if (type == CommandType.StoredProcedure) return sql.Replace("[", "").Replace("]", "");   // [dbo].[Proc] -> dbo.Proc
            var lits = new List<string>();   // protect string literals: N'x' -> 'x', MariaDB treats \ as escape
            string s = Literal.Replace(sql, m => { lits.Add(m.Value.TrimStart('N', 'n').Replace(@"\", @"\\")); return "\u0001" + (lits.Count - 1) + "\u0002"; });
            // A query whose T-SQL uses OUTER or CROSS APPLY throws NotSupportedException here,
            // while SQL Server runs it, so a LINQ query that EF turns into APPLY fails only under
            // this stub.
            if (Regex.IsMatch(s, @"\b(?:OUTER|CROSS)\s+APPLY\b", I))
                throw new NotSupportedException("MariaDB has no APPLY/LATERAL; restructure this LINQ query (e.g. First()/Take() nested in a projection):\n" + sql);
            s = Regex.Replace(s, @"\[([^\]]*)\]", "`$1`");
            s = Cast.Replace(s, m => { string t = CastType(m.Groups[1].Value.ToLowerInvariant(), m.Groups[2].Value); return t == null ? m.Value : "AS " + t + ")"; });
            s = Regex.Replace(s, @"@@ROWCOUNT", "ROW_COUNT()", I);
            s = Regex.Replace(s, @"\bscope_identity\(\)", "LAST_INSERT_ID()", I);
            s = Regex.Replace(s, @"^(\s*delete)\s+(?!from\b)", "$1 FROM ", I);
            s = Regex.Replace(s, @"^(\s*(?:insert|update)\b[\s\S]*?)\r?\n(\s*select\b)", "$1;\n$2", I);   // DML + returning select
            s = Regex.Replace(s, @"\bCHARINDEX\(", "LOCATE(", I);
            s = Regex.Replace(s, @"\bLEN\(", "CHAR_LENGTH(", I);
            s = Regex.Replace(s, @"\bCOUNT_BIG\(", "COUNT(", I);
            s = Regex.Replace(s, @"\bGETDATE\(\)|\bSYSDATETIME\(\)", "NOW()", I);
            for (Match m; (m = Top.Match(s)).Success; )
            {   // SELECT TOP (n) ... -> SELECT ... LIMIT n, at the end of the same parenthesis level
                int depth = 0, end = m.Index + m.Length;
                for (; end < s.Length; end++) { if (s[end] == '(') depth++; else if (s[end] == ')' && --depth < 0) break; }
                s = s.Substring(0, m.Index) + s.Substring(m.Index + m.Length, end - m.Index - m.Length).TrimEnd() + " LIMIT " + m.Groups[1].Value + s.Substring(end);
            }
            return Regex.Replace(s, "\u0001(\\d+)\u0002", m => lits[int.Parse(m.Groups[1].Value)]);
        }

        static string CastType(string t, string args)
        {
            switch (t)
            {
                case "bit": case "tinyint": case "smallint": case "int": case "bigint": return "SIGNED";
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "xml": return "CHAR";
                case "datetime": case "datetime2": case "smalldatetime": return "DATETIME";
                case "date": return "DATE";
                case "time": return "TIME";
                case "decimal": case "numeric": return "DECIMAL" + (args.Length > 0 ? args : "(18,0)");
                case "money": return "DECIMAL(19,4)";
                case "float": return "DOUBLE";
                case "real": return "FLOAT";
                case "uniqueidentifier": return "CHAR(36)";
                case "varbinary": case "binary": case "image": return "BINARY";
                default: return null;
            }
        }
    }

    public sealed class MariaCommand : DbCommand, ICloneable
    {
        readonly MySqlCommand c; readonly Type[] types; readonly string[] names;
        public MariaCommand(MySqlCommand c, Type[] types, string[] names) { this.c = c; this.types = types; this.names = names; }
        public override string CommandText { get { return c.CommandText; } set { c.CommandText = value; } }
        public override int CommandTimeout { get { return c.CommandTimeout; } set { c.CommandTimeout = value; } }
        public override CommandType CommandType { get { return c.CommandType; } set { c.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return c.UpdatedRowSource; } set { c.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return c.Connection; } set { c.Connection = (MySqlConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return c.Parameters; } }
        protected override DbTransaction DbTransaction { get { return c.Transaction; } set { c.Transaction = (MySqlTransaction)value; } }
        public override void Cancel() { c.Cancel(); }
        public override int ExecuteNonQuery() { return c.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return c.ExecuteScalar(); }
        public override void Prepare() { c.Prepare(); }
        protected override DbParameter CreateDbParameter() { return c.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior b) { return new MariaReader(c.ExecuteReader(b), types, names); }
        public object Clone() { return new MariaCommand(c.Clone(), types, names); }
        protected override void Dispose(bool disposing) { if (disposing) c.Dispose(); base.Dispose(disposing); }
    }

    public sealed class MariaReader : DbDataReader
    {
        readonly DbDataReader r; readonly Type[] types;
        public MariaReader(DbDataReader r, Type[] types, string[] names)
        {   // names: result columns of a procedure, put in the reader's order
            this.r = r; this.types = names == null ? types : Enumerable.Range(0, r.FieldCount)
                .Select(i => { int k = Array.FindIndex(names, n => string.Equals(n, r.GetName(i), StringComparison.OrdinalIgnoreCase)); return k < 0 ? null : types[k]; }).ToArray();
        }
        Type Want(int i) { return types != null && i < types.Length ? types[i] : null; }
        public override object GetValue(int i)
        {
            object v = r.GetValue(i); Type w = Want(i);
            if (w == null || v is DBNull || w.IsInstanceOfType(v)) return v;
            if (w == typeof(bool)) return Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;   // bigint/bit(1)/tinyint -> bool
            if (w == typeof(Guid)) return v is byte[] ? new Guid((byte[])v) : new Guid(v.ToString());
            return Convert.ChangeType(v, w, CultureInfo.InvariantCulture);                           // e.g. COUNT() Int64 -> Int32
        }
        public override int GetValues(object[] values) { int n = Math.Min(values.Length, r.FieldCount); for (int i = 0; i < n; i++) values[i] = GetValue(i); return n; }
        public override Type GetFieldType(int i) { return Want(i) ?? r.GetFieldType(i); }
        public override bool GetBoolean(int i) { return (bool)GetValue(i); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override string GetString(int i) { return Convert.ToString(GetValue(i), CultureInfo.InvariantCulture); }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(r.GetOrdinal(name)); } }
        public override long GetBytes(int i, long o, byte[] b, int bo, int n) { return r.GetBytes(i, o, b, bo, n); }
        public override long GetChars(int i, long o, char[] b, int bo, int n) { return r.GetChars(i, o, b, bo, n); }
        public override string GetDataTypeName(int i) { return r.GetDataTypeName(i); }
        public override string GetName(int i) { return r.GetName(i); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override bool IsDBNull(int i) { return r.IsDBNull(i); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override int Depth { get { return r.Depth; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override bool NextResult() { return r.NextResult(); }
        public override bool Read() { return r.Read(); }
        public override void Close() { r.Close(); }   // MySql.Data fills OUT parameters of a CALL here
        protected override void Dispose(bool disposing) { if (disposing) r.Dispose(); base.Dispose(disposing); }
    }
}
